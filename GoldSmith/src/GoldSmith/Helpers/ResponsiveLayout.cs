using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GoldSmith.Helpers
{
    /// <summary>
    /// Keeps a form's layout responsive to its size.
    ///
    /// <para>
    /// The layout the form was designed at is captured once; whenever the form
    /// is resized every tracked control's bounds are recomputed from that
    /// baseline:
    /// </para>
    /// <list type="bullet">
    /// <item><description>
    ///   Wide controls that can stretch (grids, lists, panels, multi-line text)
    ///   grow or shrink with the free width.
    /// </description></item>
    /// <item><description>
    ///   Controls on the same row that sit close together, and a label with the
    ///   nearest field to its right, form a group that moves as one. Each group
    ///   takes a fraction of the free width depending on where it sits.
    /// </description></item>
    /// <item><description>
    ///   The largest control that can stretch in height takes the free height,
    ///   and the controls below it move down with it.
    /// </description></item>
    /// <item><description>
    ///   Headings are recentered horizontally.
    /// </description></item>
    /// </list>
    /// </summary>
    public sealed class ResponsiveLayout
    {
        private readonly Container _root;
        /// <summary>
        /// This is set for the length of a pass. Moving controls can raise resize events that call
        /// Apply again, and such nested calls return at once.
        /// </summary>
        private bool _applying;

        private ResponsiveLayout(Container root)
        {
            _root = root;
        }

        /// <summary>
        /// Marks the form's headings for recentering and returns them: large
        /// labels near the top of the form that are either not anchored top-left
        /// or roughly centred already. Their anchor is reset to top-left.
        /// </summary>
        public static List<Control> PrepareHeadings(Form form)
        {
            var result = new List<Control>();
            var clientSize = form.ClientSize;

            foreach (Control child in form.Controls)
            {
                if (!(child is Label label)) continue;
                if (label.Dock != DockStyle.None) continue;
                // Only labels of 13 points or more count as headings, and only in the top 35% of
                // the client area.
                if (label.Font.SizeInPoints < 13f) continue;
                if (label.Top > clientSize.Height * 0.35) continue;

                bool anchoredElsewhere = label.Anchor != (AnchorStyles.Top | AnchorStyles.Left);
                // With a client width of 800, the label's centre must lie within 120 pixels of x =
                // 400.
                bool roughlyCentred = Math.Abs(label.Left + label.Width / 2.0 - clientSize.Width / 2.0) <= clientSize.Width * 0.15;
                if (anchoredElsewhere || roughlyCentred)
                {
                    // Anchoring top-left stops the form's own anchoring from moving the label,
                    // leaving the centring to Apply.
                    label.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    result.Add(label);
                }
            }
            return result;
        }

        /// <summary>
        /// Captures the form's designed layout. Controls listed as headings are
        /// recentered by <see cref="Apply"/> instead of being grouped.
        /// </summary>
        public static ResponsiveLayout Capture(Form form, Size designClientSize, IEnumerable<Control> headings = null)
        {
            // When no headings are given, none are recentered.
            var hs = headings != null ? new HashSet<Control>(headings) : new HashSet<Control>();
            return new ResponsiveLayout(CaptureContainer(form, designClientSize, hs));
        }

        /// <summary>
        /// Recomputes the bounds of every tracked control from the captured
        /// layout and the form's current size.
        /// </summary>
        public void Apply()
        {
            if (_applying) return;
            _applying = true;
            try
            {
                ApplyContainer(_root);
            }
            catch
            {
                // A control may be disposed during the walk; the next pass starts over.
            }
            finally
            {
                _applying = false;
            }
        }

        private const int MIN_COLUMN_GAP = 16;
        private const int MIN_BUTTON_GAP = 60;
        private const int MAX_PAIR_PIXELS = 220;

        // ---------------------------------------------------------------
        // Capture
        // ---------------------------------------------------------------

        private static Container CaptureContainer(Control container, Size knownBaseSize, HashSet<Control> headings)
        {
            var node = new Container { Control = container };
            var scroll = ScrollOffset(container);
            // An empty size means the container's current client size serves as the baseline.
            var baseSize = knownBaseSize.IsEmpty ? container.ClientSize : knownBaseSize;

            int rightEdge = 0, bottomEdge = 0, leftMost = int.MaxValue;

            foreach (Control child in container.Controls)
            {
                // A sub-container gets its own node for its children and is still tracked below as
                // an item of this one. For a tab control, each page is captured rather than the
                // control.
                if (IsSubContainer(child))
                {
                    switch (child)
                    {
                        case TabControl tabs:
                            foreach (TabPage page in tabs.TabPages)
                                node.Children.Add(CaptureContainer(page, page.ClientSize, headings));
                            break;
                        default:
                            node.Children.Add(CaptureContainer(child, child.ClientSize, headings));
                            break;
                    }
                }

                // A heading is only recentered. It is never tracked and never counted in the
                // edges.
                if (headings.Contains(child)) { node.Headings.Add(child); continue; }
                if (!ShouldTrack(child)) continue;

                var bounds = child.Bounds;
                // AutoScrollPosition is negative when scrolled. A control shown at Y 10 with the
                // view scrolled 50 down gets a baseline Y of 60, because baselines are kept
                // unscrolled.
                bounds.Offset(-scroll.X, -scroll.Y);
                node.Items.Add(new Item { Control = child, Baseline = bounds });

                // Wide stretchable controls take the free width anyway, so they do not push out
                // the right edge.
                if (!(CanStretchWidth(child) && bounds.Width >= baseSize.Width / 2))
                    rightEdge = Math.Max(rightEdge, bounds.Right);
                bottomEdge = Math.Max(bottomEdge, bounds.Bottom);
                leftMost = Math.Min(leftMost, bounds.Left);
            }

            // The left margin is capped at 40 design pixels. A leftmost control at 12 gives 12;
            // one at 90 gives Px(40).
            int leftMargin = leftMost == int.MaxValue
                ? 0
                : Math.Max(0, Math.Min(leftMost, container.Px(40)));

            // The base size never falls below the given size. It grows to cover the rightmost
            // control plus the left margin, and the lowest control plus 10 design pixels.
            node.BaseSize = new Size(
                Math.Max(baseSize.Width, rightEdge + leftMargin),
                Math.Max(baseSize.Height, bottomEdge + container.Px(10)));
            return node;
        }

        private static bool IsSubContainer(Control c) => c is TabControl
            || c is GroupBox || c is TabPage || c is SplitterPanel
            || (c is Panel && !(c is TableLayoutPanel) && !(c is FlowLayoutPanel));

        private static bool ShouldTrack(Control c)
        {
            if (c is MdiClient || c is ToolStrip || c is Splitter) return false;
            // Docked controls, and those anchored other than top-left, are left to Windows Forms'
            // own layout.
            if (c.Dock != DockStyle.None) return false;
            if (c.Anchor != (AnchorStyles.Top | AnchorStyles.Left)) return false;
            if (c is ListBox && !c.Visible) return false;
            if (c.Name != null && c.Name.IndexOf("Suggestion", StringComparison.OrdinalIgnoreCase) >= 0) return false;
            if (c.Name != null && c.Name.StartsWith("asterisk_")) return false;   // follows its label (UtilityHelper)

            // Everything else is tracked, including single-line labels and text
            // boxes: they all have a fixed size in the designer.
            return true;
        }

        private static bool CanStretchWidth(Control c)
            => c is DataGridView || c is ListView || c is TreeView || c is TabControl || c is GroupBox
            || c is RichTextBox || (c is TextBox tb && tb.Multiline)
            || (c is Panel && !(c is FlowLayoutPanel));

        /// <summary>
        /// A control whose height can follow the window: a grid, list, tree or
        /// tab control, or a panel or group box that contains a grid or list.
        /// </summary>
        private static bool CanStretchHeight(Control c)
            => c is DataGridView || c is ListView || c is TreeView || c is TabControl
            || ((c is Panel || c is GroupBox) && ContainsGrid(c));

        private static bool ContainsGrid(Control c)
        {
            foreach (Control child in c.Controls)
            {
                if (child is DataGridView || child is ListView) return true;
                if (ContainsGrid(child)) return true;
            }
            return false;
        }

        private static Point ScrollOffset(Control c)
            => c is ScrollableControl sc && sc.AutoScroll ? sc.AutoScrollPosition : Point.Empty;

        // ---------------------------------------------------------------
        // Apply
        // ---------------------------------------------------------------

        private void ApplyContainer(Container c)
        {
            // If the node's control is disposed, its children are skipped as well.
            if (c.Control.IsDisposed) return;

            var host = c.Control;
            var scroll = ScrollOffset(host);
            // This must run before the bounds below are computed, so that moves made by other code
            // become the new baseline.
            RebaselineMovedControls(c, scroll);

            var items = c.Items.Where(i => !i.Control.IsDisposed).ToList();
            var size = host.ClientSize;
            int W0 = Math.Max(1, c.BaseSize.Width);
            int H0 = Math.Max(1, c.BaseSize.Height);
            int freeW = size.Width - W0;
            int freeH = size.Height - H0;

            // Wide controls that can stretch take the free width; everything
            // else is grouped and moved.
            var stretch = items
                .Where(i => CanStretchWidth(i.Control) && i.Baseline.Width >= W0 / 2).ToList();
            var stretchSet = new HashSet<Item>(stretch);
            var others = items.Where(i => !stretchSet.Contains(i)).ToList();
            // This is the right edge of everything that moves. Stretch controls use it to reach
            // the moved right-hand column.
            int othersRight = others.Count > 0 ? others.Max(i => i.Baseline.Right) : 0;

            var groups = BuildGroups(others, W0, host, stretch);
            foreach (var g in groups)
                g.P = GroupFraction(g, W0, stretch);

            int dx;
            if (freeW >= 0)
            {
                dx = freeW;
            }
            else
            {
                // A narrower form shrinks only as far as the stretch controls can
                // give up width and as far as neighbouring groups moving at
                // different fractions do not run into each other.
                dx = 0;
                // Each stretch control keeps at least 320 design pixels, so a 500-pixel grid at
                // 120 DPI lets dx go down to -180. When only groups exist, int.MinValue marks that
                // no limit has been set yet.
                if (stretch.Count > 0)
                    dx = -stretch.Min(s => Math.Max(0, s.Baseline.Width - host.Px(320)));
                else if (groups.Count > 0)
                    dx = int.MinValue;

                int columnGap = host.Px(12);
                foreach (var a in groups)
                {
                    foreach (var b in groups)
                    {
                        // Only some pairs can close their gap: a must lie left of b, they must
                        // share a row, and b must move left faster (have a larger fraction).
                        if (ReferenceEquals(a, b) || a.R > b.L) continue;
                        if (b.P <= a.P) continue;
                        if (!a.Members.Any(m => b.Members.Any(n => VOverlap(m.Baseline, n.Baseline)))) continue;
                        int gap = b.L - a.R;
                        // With a gap of 100, a column gap of 12 and fractions 0 and 0.5, dx may go
                        // no lower than -floor(88 / 0.5) = -176.
                        int cap = gap <= columnGap
                            ? 0
                            : -(int)Math.Floor((gap - columnGap) / (b.P - a.P));
                        dx = Math.Max(dx, cap);
                    }
                }
                if (dx == int.MinValue) dx = freeW;
                // dx never goes below freeW, so nothing moves by more than the missing width.
                dx = Math.Max(freeW, dx);
            }

            // Vertical: the largest control that can stretch in height takes the
            // free height; without one the layout gets no room beyond its
            // captured footprint.
            var heightStretch = items.Where(i => CanStretchHeight(i.Control) && i.Baseline.Height >= host.Px(100))
                .OrderByDescending(i => (long)i.Baseline.Width * i.Baseline.Height).FirstOrDefault();
            int dy;
            if (freeH >= 0)
            {
                dy = heightStretch == null ? Math.Max(0, freeH) : freeH;
            }
            else
            {
                // The height-stretch control keeps at least 140 design pixels, so a 400-pixel grid
                // at 120 DPI can give up 260.
                dy = heightStretch == null
                    ? Math.Max(0, freeH)
                    : Math.Max(freeH, -Math.Max(0, heightStretch.Baseline.Height - host.Px(140)));
            }

            var groupShift = new Dictionary<Item, int>();
            foreach (var g in groups)
                foreach (var m in g.Members)
                    groupShift[m] = (int)Math.Round(g.P * dx);

            // Suspending layout gives one layout pass for the whole batch instead of one per
            // control.
            host.SuspendLayout();
            try
            {
                foreach (var item in items)
                {
                    var b = item.Baseline;
                    int ddx = 0, ddy = 0, ddw = 0, ddh = 0;

                    if (stretchSet.Contains(item))
                    {
                        // The stretch control reaches as far right as the moved right-hand column.
                        // It still leaves a margin to the client edge equal to its left offset,
                        // clamped between 10 and 20 design pixels.
                        int rightEdge = Math.Max(othersRight, b.Right) + dx;
                        int maxRight = size.Width - Math.Min(Math.Max(b.Left, host.Px(10)), host.Px(20));
                        rightEdge = Math.Min(rightEdge, maxRight);
                        // The width never drops below 320 design pixels unless it was narrower to
                        // begin with.
                        ddw = Math.Max(Math.Min(b.Width, host.Px(320)), rightEdge - b.Left) - b.Width;
                    }
                    else
                    {
                        ddx = groupShift.TryGetValue(item, out var v) ? v : 0;
                        // A multi-line text box near the right edge takes the rest
                        // of the free width beyond its group's move.
                        if (item.Control is TextBox tb && tb.Multiline && W0 - b.Right <= W0 * 0.25)
                            ddw = Math.Max(-b.Width / 2, dx - ddx);
                    }

                    // Controls whose top is at or below the stretch control's bottom (with 2
                    // pixels' tolerance) move down by dy; the others keep their Y.
                    if (heightStretch != null && dy != 0)
                    {
                        if (item == heightStretch) ddh = dy;
                        else if (b.Top >= heightStretch.Baseline.Bottom - 2) ddy = dy;
                    }

                    // The scroll offset is added back to turn the unscrolled baseline into display
                    // coordinates.
                    var newBounds = new Rectangle(
                        b.X + ddx + scroll.X, b.Y + ddy + scroll.Y,
                        Math.Max(1, b.Width + ddw), Math.Max(1, b.Height + ddh));
                    // Assigning only changed bounds avoids needless layout events.
                    if (item.Control.Bounds != newBounds) item.Control.Bounds = newBounds;
                    item.Dx = ddx;
                    item.Dy = ddy;
                    item.Dw = ddw;
                    item.Dh = ddh;
                    // The bounds are read back from the control, since it may not take them
                    // exactly as set. RebaselineMovedControls compares against this value.
                    var last = item.Control.Bounds;
                    last.Offset(-scroll.X, -scroll.Y);
                    item.LastApplied = last;
                    item.HasApplied = true;

                    // Only a grid that grew gets a fill column.
                    if (ddw > 0 && item.Control is DataGridView dgv)
                        EnsureFillColumn(dgv);
                }
                foreach (var h in c.Headings)
                {
                    if (h.IsDisposed) continue;
                    // A heading wider than the client area stays at the left edge.
                    var centredLeft = Math.Max(0, (size.Width - h.Width) / 2) + scroll.X;
                    if (h.Left != centredLeft) h.Left = centredLeft;
                }
            }
            finally
            {
                host.ResumeLayout(true);
            }

            // Children are laid out after their parent, so their client sizes are already final.
            foreach (var child in c.Children)
                ApplyContainer(child);
        }

        /// <summary>
        /// Holds a control moved or resized by other code at its new place. A
        /// tracked control whose bounds differ from the last applied position
        /// gets its baseline recomputed from those bounds.
        /// </summary>
        private static void RebaselineMovedControls(Container c, Point scroll)
        {
            foreach (var item in c.Items)
            {
                // Before the first pass there is nothing to compare against.
                if (item.Control.IsDisposed || !item.HasApplied) continue;
                var cur = item.Control.Bounds;
                cur.Offset(-scroll.X, -scroll.Y);
                if (cur == item.LastApplied) continue;   // we moved it last time

                var b = item.Baseline;
                // Each coordinate is handled on its own. If it is unchanged since the last pass,
                // or back at the baseline, the baseline is kept; otherwise the layout's own offset
                // is taken off. A control moved to X 300 with Dx 40 gets a baseline X of 260.
                int x = cur.X == item.LastApplied.X ? b.X : (cur.X == b.X ? b.X : cur.X - item.Dx);
                int y = cur.Y == item.LastApplied.Y ? b.Y : (cur.Y == b.Y ? b.Y : cur.Y - item.Dy);
                int w = cur.Width == item.LastApplied.Width ? b.Width : (cur.Width == b.Width ? b.Width : cur.Width - item.Dw);
                int h = cur.Height == item.LastApplied.Height ? b.Height : (cur.Height == b.Height ? b.Height : cur.Height - item.Dh);
                item.Baseline = new Rectangle(x, y, Math.Max(1, w), Math.Max(1, h));
            }
        }

        private readonly HashSet<DataGridView> _fillColumnSet = new();

        /// <summary>
        /// Makes a grid's last visible column the one that takes up the extra
        /// width, unless the grid sizes its columns itself or a column already
        /// fills.
        /// </summary>
        private void EnsureFillColumn(DataGridView dgv)
        {
            // Each grid is changed only once. A grid with no visible columns is tried again on a
            // later pass.
            if (_fillColumnSet.Contains(dgv)) return;
            try
            {
                if (dgv.AutoSizeColumnsMode != DataGridViewAutoSizeColumnsMode.None)
                {
                    _fillColumnSet.Add(dgv);
                    return;
                }

                var visible = dgv.Columns.Cast<DataGridViewColumn>().Where(col => col.Visible).ToList();
                if (visible.Count == 0) return;
                _fillColumnSet.Add(dgv);
                if (visible.Any(col => col.InheritedAutoSizeMode == DataGridViewAutoSizeColumnMode.Fill))
                    return;
                var last = visible.OrderBy(col => col.DisplayIndex).Last();
                // Raising MinimumWidth means the fill column never gets narrower than it was
                // designed.
                last.MinimumWidth = Math.Max(last.MinimumWidth, last.Width);
                last.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch
            {
                // The grid keeps its columns as they are.
            }
        }

        /// <summary>
        /// Edges that only touch do not count as overlapping.
        /// </summary>
        private static bool VOverlap(Rectangle a, Rectangle b) => a.Top < b.Bottom && b.Top < a.Bottom;

        private static List<Group> BuildGroups(List<Item> items, int W0, Control host, List<Item> stretch)
        {
            int n = items.Count;
            var parent = Enumerable.Range(0, n).ToArray();
            // This is union-find with path halving over the item indices.
            int Find(int i) { while (parent[i] != i) { parent[i] = parent[parent[i]]; i = parent[i]; } return i; }
            void Union(int a, int b)
            {
                a = Find(a); b = Find(b);
                if (a != b) parent[a] = b;
            }

            int columnGap = host.Px(MIN_COLUMN_GAP);
            int buttonGap = host.Px(MIN_BUTTON_GAP);
            int maxPair = host.Px(MAX_PAIR_PIXELS);

            for (int i = 0; i < n; i++)
            {
                var ri = items[i].Baseline;
                int nearestField = -1;
                int bestGap = int.MaxValue;
                for (int j = 0; j < n; j++)
                {
                    if (i == j) continue;
                    var rj = items[j].Baseline;
                    if (!VOverlap(ri, rj)) continue;
                    // Overlapping controls give a negative gap, which is always within the column
                    // gap, so they join.
                    int gap = ri.Left <= rj.Left ? rj.Left - ri.Right : ri.Left - rj.Right;   // negative: overlapping
                    bool bothButtons = items[i].Control is ButtonBase && items[j].Control is ButtonBase;
                    // The j > i check unions each pair once. Two buttons join across a wider gap
                    // than other controls do.
                    if (j > i && (gap <= columnGap || (bothButtons && gap <= buttonGap)))
                        Union(i, j);
                    // A label stays with the nearest field to its right.
                    if (items[i].Control is Label && !(items[j].Control is Label)
                        && rj.Left >= ri.Right - 2 && gap <= maxPair && gap < bestGap)
                    { nearestField = j; bestGap = gap; }
                }
                // A label joins only its nearest field on the right, and only within
                // MAX_PAIR_PIXELS.
                if (nearestField >= 0)
                    Union(i, nearestField);
            }

            // Each union-find root becomes one cluster.
            var clusterItems = items.Select((it, idx) => (Item: it, Root: Find(idx)))
                .GroupBy(t => t.Root).Select(g => g.Select(t => t.Item).ToList()).ToList();
            int m = clusterItems.Count;
            var par = Enumerable.Range(0, m).ToArray();
            int FindC(int i) { while (par[i] != i) { par[i] = par[par[i]]; i = par[i]; } return i; }

            var span = clusterItems.Select(cl => (L: cl.Min(i => i.Baseline.Left), R: cl.Max(i => i.Baseline.Right))).ToList();
            int pairGap = host.Px(6);
            for (int i = 0; i < m; i++)
                for (int j = i + 1; j < m; j++)
                {
                    var (iL, iR) = span[i];
                    var (jL, jR) = span[j];
                    // Two narrow clusters that overlap horizontally join, as do clusters whose
                    // left edges lie within 6 design pixels. Neither joins if a stretch control
                    // lies between them.
                    bool buttonPair = iR - iL < W0 / 2 && jR - jL < W0 / 2;
                    bool overlap = iL < jR && jL < iR;
                    bool equalLefts = Math.Abs(iL - jL) <= pairGap;
                    if (!SeparatedByStretch(clusterItems[i], clusterItems[j], stretch)
                        && ((buttonPair && overlap) || equalLefts))
                    {
                        // Union the current roots: a cluster may already have been
                        // merged into another one.
                        int ai = FindC(i), aj = FindC(j);
                        if (ai != aj) par[ai] = aj;
                    }
                }

            var result = new Dictionary<int, Group>();
            for (int i = 0; i < m; i++)
            {
                var root = FindC(i);
                if (!result.TryGetValue(root, out var group))
                    result[root] = group = new Group();
                group.Members.AddRange(clusterItems[i]);
            }
            foreach (var g in result.Values)
            {
                // L and R span all members; they are used for the fractions and the gap checks.
                g.L = g.Members.Min(i => i.Baseline.Left);
                g.R = g.Members.Max(i => i.Baseline.Right);
            }

            return result.Values.ToList();
        }

        /// <summary>
        /// Two clusters are separated by a stretched control when one sits wholly
        /// above it and the other wholly below it; the caller keeps them separate.
        /// </summary>
        private static bool SeparatedByStretch(List<Item> a, List<Item> b, List<Item> stretch)
        {
            foreach (var s in stretch)
            {
                var sb = s.Baseline;
                bool aAbove = a.All(i => i.Baseline.Bottom <= sb.Top + 2);
                bool aBelow = a.All(i => i.Baseline.Top >= sb.Bottom - 2);
                bool bAbove = b.All(i => i.Baseline.Bottom <= sb.Top + 2);
                bool bBelow = b.All(i => i.Baseline.Top >= sb.Bottom - 2);
                if (aAbove && bBelow || aBelow && bAbove) return true;
            }
            return false;
        }

        /// <summary>
        /// The fraction of the spare width a movable group takes: 1.0 when it
        /// follows the form's right edge, 0.0 when it stays where it is, and
        /// otherwise the share of the free space that lies to its left.
        /// </summary>
        private static double GroupFraction(Group g, int W0, List<Item> stretch)
        {
            // A group on the row of a stretch control and to its right follows
            // the right edge.
            bool anyRightOfStretch = g.Members
                .Any(m => stretch.Any(s => VOverlap(s.Baseline, m.Baseline)
                                           && m.Baseline.Left >= s.Baseline.Right - 2));
            if (anyRightOfStretch) return 1.0;

            // A group near the right edge and in the right half follows it too.
            if (W0 - g.R <= W0 * 0.25 && g.L >= W0 * 0.5) return 1.0;

            // A group wholly below a stretch control and within its columns stays.
            foreach (var s in stretch)
            {
                var sb = s.Baseline;
                if (g.Members.All(m => m.Baseline.Top >= sb.Bottom - 2)
                    && g.L >= sb.Left - 2 && g.R <= sb.Right + 2)
                    return 0.0;
            }

            // Negative offsets count as zero.
            int fromL = Math.Max(0, g.L);
            int fromR = Math.Max(0, W0 - g.R);
            // A group spanning the whole width stays where it is.
            if (fromL + fromR == 0) return 0.0;

            // L 100 and R 300 in a width of 800 give 100 / 600 ≈ 0.17. Below 0.1 the fraction
            // snaps to 0, and above 0.9 it snaps to 1.
            var p = (double)fromL / (fromL + fromR);
            if (p < 0.1) return 0.0;
            if (p > 0.9) return 1.0;
            return p;
        }

        /// <summary>
        /// Baseline is in unscrolled coordinates against the container's BaseSize. Dx to Dh are the
        /// offsets applied by the last pass.
        /// </summary>
        private sealed class Item
        {
            public Control Control;
            public Rectangle Baseline;
            public Rectangle LastApplied;
            public bool HasApplied;
            public int Dx, Dy, Dw, Dh;
        }

        private sealed class Container
        {
            public Control Control;
            public Size BaseSize;
            public readonly List<Item> Items = new();
            public readonly List<Container> Children = new();
            public readonly List<Control> Headings = new();
        }

        private sealed class Group
        {
            public int L;
            public int R;
            public double P;
            public readonly List<Item> Members = new();
        }
    }
}
