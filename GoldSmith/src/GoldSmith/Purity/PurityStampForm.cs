/*
 * Lets the user create, edit, list and delete purity stamps, each linked to a set of checked
 * product groups, through IPurityStampService and IProductService. The constructor fixes the tab
 * order, builds the pager controls in code and fills the group list, and Load then styles the grid
 * and fills it through LoadGrid, which rebuilds the current page from the full service list on
 * every call. The Edit cell or Enter in the grid copies a stamp into the inputs and sets
 * _selectedId; Save uses that field to choose update over add, and ClearForm resets it.
 * ShowCaratCalculation reruns after the name, the carat checkbox or a group check changes, while
 * ProcessCmdKey and the KeyDown handlers map Enter, Tab, Space and function keys to focus moves
 * and button clicks.
 */
using DataAccessLayer.Models;
using GoldSmith.Helpers;
using GoldSmith.Localization;
using ServiceAccessLayer.Interfaces;

namespace GoldSmith
{
    public partial class PurityStampForm : BaseForm
    {
        /// <summary>
        /// Supplies the grid rows, single stamps by id, and the add, update, delete and
        /// name-uniqueness operations that Save and the grid handlers call.
        /// </summary>
        private readonly IPurityStampService _purityStampService;
        /// <summary>
        /// Used only by LoadProductGroups to fill the Applies To list with ProductGroups objects.
        /// </summary>
        private readonly IProductService _productService;

        /// <summary>
        /// One-based page shown by LoadGrid. Only the pager handlers change it, and they keep it
        /// between 1 and _totalPages.
        /// </summary>
        private int _currentPage = 1;
        private int _pageSize = 50;
        /// <summary>
        /// Null means Save adds a new stamp. The grid Edit cell or Enter key sets it to the loaded
        /// stamp's id so Save updates instead, and ClearForm sets it back to null.
        /// </summary>
        private int? _selectedId = null;
        /// <summary>
        /// Both totals are recomputed on every LoadGrid call and read by the pager handlers and the
        /// Next button's enabled state.
        /// </summary>
        private int _totalRecords;
        private int _totalPages;

        /// <summary>
        /// The pager controls are built in code, not in the designer, and PositionControlsBelowGrid
        /// places them under the grid.
        /// </summary>
        private Button btnPrevious;
        private Button btnNext;
        private Label lblPageInfo;

        public PurityStampForm(
            IPurityStampService purityStampService,
            IProductService productService)
        {
            // Must run first, because every designer control used below is created here.
            InitializeComponent();

            clbProductGroups.CheckOnClick = true;   // toggles on spacebar when focused
            clbProductGroups.TabStop = true;        // ensure it can receive focus during Tab cycle
            chkShowCarat.TabStop = true;            // ensure checkbox tab

            // Replace any accidental multiple handler attach pattern:
            clbProductGroups.KeyDown -= clbProductGroups_KeyDown;
            // Removing before adding leaves exactly one subscription from this constructor, so a
            // Space press toggles an item once and not twice.
            clbProductGroups.KeyDown += clbProductGroups_KeyDown;

            chkShowCarat.KeyDown -= chkShowCarat_KeyDown;
            chkShowCarat.KeyDown += chkShowCarat_KeyDown;

            // Puts the entry fields in the order name, groups, carat checkbox, description, which
            // is the order ProcessCmdKey's SelectNextControl walks.
            txtPurityName.TabIndex = 0;
            clbProductGroups.TabIndex = 1;
            chkShowCarat.TabIndex = 2;
            txtDescription.TabIndex = 3;
            chkShowCarat.TabStop = true;   // IMPORTANT
            chkShowCarat.Enabled = true;

            // The services have to be assigned before LoadProductGroups, which calls
            // _productService.
            _purityStampService = purityStampService;
            _productService = productService;

            SetLanguageText();
            LoadProductGroups();

            // Initialize Buttons
            btnPrevious = new Button
            {
                ForeColor = Color.Black,
                Text = LanguageManager.GetString("Previous"),
                Size = new Size(this.Px(75), this.Px(30)),
                BackColor = ColorTranslator.FromHtml("#F1F3F5"),
                Font = new Font("Segoe UI", 8, FontStyle.Bold)
            };

            // Same look as the Previous button. Both are enabled or disabled by LoadGrid according
            // to the current page.
            btnNext = new Button
            {
                ForeColor = Color.Black,
                Text = LanguageManager.GetString("Next"),
                Size = new Size(this.Px(75), this.Px(30)),
                BackColor = ColorTranslator.FromHtml("#F1F3F5"),
                Font = new Font("Segoe UI", 8, FontStyle.Bold)
            };

            // Initialize label
            lblPageInfo = new Label
            {
                ForeColor = Color.Black,
                Name = "lblPageInfo",
                AutoSize = true,
                Font = new Font("Segoe UI", 8, FontStyle.Bold)
            };

            // Optional: set localized text explicitly
            btnPrevious.Text = LanguageManager.GetString("Previous");
            btnNext.Text = LanguageManager.GetString("Next");

            // Lets the form see keys before the focused control does, so the shortcuts in
            // ProcessCmdKey and the form-level key handling apply whichever input has focus.
            KeyPreview = true;
            Controls.Add(btnPrevious);
            Controls.Add(btnNext);
            Controls.Add(lblPageInfo);

            // Enable TabStop for buttons
            btnSave.TabStop = true;
            btnCancel.TabStop = true;
            btnPrevious.TabStop = true;
            btnNext.TabStop = true;

            // The Resize handler added below keeps the pager under the grid whenever the form size
            // changes.
            btnPrevious.Click += BtnPrevious_Click;
            btnNext.Click += BtnNext_Click;
            Load += PurityStampForm_Load;
            this.Resize += new System.EventHandler(this.PurityStampForm_Resize);
        }

        /// <summary>
        /// Maximizes and colors the form, loads the first page, then sets the grid's behavior and
        /// look. The grid is placed Px(60) below the Save button's bottom and spans the client
        /// width less Px(40), and the pager and title are positioned only after that, because both
        /// depend on the grid's final bounds and the client width.
        /// </summary>
        private void PurityStampForm_Load(object? sender, EventArgs e)
        {
            this.BackColor = ColorTranslator.FromHtml("#F9EEE5");
            WindowState = FormWindowState.Maximized;
            AutoScroll = true;

            // If opened with an explicit size, force header area = 70px
            if (MdiParent != null && WindowState != FormWindowState.Maximized)
            {
                // Fits the form inside the MDI client area: it is inset by the side padding on
                // left and right and shortened by the header allowance, then placed at x = sidePad
                // and y = header allowance minus Px(70).
                int mdiClientW = MdiParent.MdiClientArea().Width;
                int mdiClientH = MdiParent.MdiClientArea().Height;
                int sidePad = this.Px(20);
                int taskbarServicesH = this.Px(5) + this.Px(70); // fixed 70 header/nav row
                int initW = mdiClientW - (sidePad * 2);
                int initH = mdiClientH - taskbarServicesH;
                Location = new Point(sidePad, taskbarServicesH - this.Px(70));
                Size = new Size(initW, initH);
            }

            // Loading before the styling means the generated columns exist when the column and
            // header styles are applied.
            LoadGrid();
            purityDataGrid.DefaultCellStyle.SelectionBackColor = purityDataGrid.DefaultCellStyle.BackColor;
            purityDataGrid.DefaultCellStyle.SelectionForeColor = purityDataGrid.DefaultCellStyle.ForeColor;
            purityDataGrid.CellPainting += purityDataGrid_CellPainting;
            purityDataGrid.Paint += purityDataGrid_Paint; // draw headers
            purityDataGrid.RowHeadersVisible = false;  // removes leading arrow column
            purityDataGrid.ReadOnly = true;            // disables editing
            purityDataGrid.AllowUserToAddRows = false; // hides blank row
            purityDataGrid.AllowUserToResizeRows = false;
            purityDataGrid.MultiSelect = false;
            purityDataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;

            // Grid UI
            purityDataGrid.BackgroundColor = Color.White;
            purityDataGrid.BorderStyle = BorderStyle.FixedSingle;
            purityDataGrid.EnableHeadersVisualStyles = false;
            purityDataGrid.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 10, FontStyle.Bold);
            purityDataGrid.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(249, 238, 229);
            purityDataGrid.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            purityDataGrid.ColumnHeadersHeight = this.Px(30);
            purityDataGrid.DefaultCellStyle.Font = new Font("Segoe UI", 9);
            purityDataGrid.DefaultCellStyle.Padding = new Padding(this.Px(8), 0, this.Px(8), 0);
            purityDataGrid.DefaultCellStyle.SelectionBackColor = Color.White;
            purityDataGrid.DefaultCellStyle.SelectionForeColor = Color.Black;
            purityDataGrid.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            purityDataGrid.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            purityDataGrid.RowTemplate.Height = this.Px(30);
            // The grid's top depends on btnSave.Bottom, so it is measured after the designer
            // layout has placed the buttons.
            purityDataGrid.Location = new Point(this.Px(20), btnSave.Bottom + this.Px(60)); // fixed 20px padding
            purityDataGrid.Size = new Size(
    ClientSize.Width - this.Px(40),
    this.Px(350)
);
            purityDataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            // Adds the grid only if it is not already on the form, so the same control is never
            // added twice.
            if (!Controls.Contains(purityDataGrid))
            {
                Controls.Add(purityDataGrid);
            }

            // The pager's top is computed from the grid's new location and height, so this has to
            // follow the grid sizing above.
            PositionControlsBelowGrid();
            SetHeader();
        }

        /// <summary>
        /// Centers the title across the current client width. With AutoSize on, the label's Width
        /// already reflects the new font; for example, a client width of 1234 and a label width of
        /// 227 give Left = (1234 - 227) / 2 = 503.
        /// </summary>
        private void SetHeader()
        {
            PurityStamplbl.Text = "Create Purity Stamp";
            PurityStamplbl.Font = new Font("Segoe UI", 16, FontStyle.Bold);
            PurityStamplbl.AutoSize = true;
            PurityStamplbl.Left = (this.ClientSize.Width - PurityStamplbl.Width) / 2;
            PurityStamplbl.Top = this.Px(10); // Position it above the label
        }

        /// <summary>
        /// Handles Space itself so the current item flips exactly once, and uses Enter or Tab to
        /// update the carat display and then move focus to the carat checkbox if it is visible and
        /// enabled, otherwise to the description.
        /// </summary>
        private void clbProductGroups_KeyDown(object? sender, KeyEventArgs e)
        {
            // Spacebar toggles current item
            if (e.KeyCode == Keys.Space)
            {
                e.SuppressKeyPress = true;  // kills re-entrancy immediately
                e.Handled = true;
                // With no selected item, Space selects and toggles the first item. An empty list
                // leaves idx at -1 and nothing changes.
                int idx = clbProductGroups.SelectedIndex;
                if (idx < 0 && clbProductGroups.Items.Count > 0) // if nothing selected, select first
                {
                    idx = 0;
                    clbProductGroups.SelectedIndex = 0;
                }
                if (idx >= 0)
                {
                    // SetItemChecked raises ItemCheck, which queues a ShowCaratCalculation call,
                    // so the carat display follows the toggle.
                    bool current = clbProductGroups.GetItemChecked(idx);
                    clbProductGroups.SetItemChecked(idx, !current);
                }
                return;
            }

            // Enter: only act on the Enter key itself (ignore extra Enter generated by same KeyDown)
            if ((e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab))
            {
                // prevent the same physical key from duplicating
                e.SuppressKeyPress = true;
                e.Handled = true;

                // Runs before the focus check below, because this call decides whether the carat
                // checkbox is visible at all.
                ShowCaratCalculation();

                if (chkShowCarat.Visible && chkShowCarat.Enabled)
                {
                    chkShowCarat.Focus();
                    return;
                }

                txtDescription.Focus();
                return;
            }
        }

        /// <summary>
        /// Space flips Checked by hand, which raises CheckedChanged and recalculates the carat.
        /// Enter or Tab skips ahead to the description field.
        /// </summary>
        private void chkShowCarat_KeyDown(object? sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                // Manually toggle
                chkShowCarat.Checked = !chkShowCarat.Checked;

                // Prevent double toggle or sound beep
                e.SuppressKeyPress = true;
                e.Handled = true;
                return;
            }

            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;

                // Move to description
                txtDescription.Focus();
                return;
            }
        }

        /// <summary>
        /// Rebuilds the carat display from scratch on each call. Both controls are hidden first,
        /// the checkbox is shown only when the name is not blank and at least one checked group has
        /// MetalType "Gold", and the karat label is shown only when the box is also checked and the
        /// trimmed name parses as a decimal.
        /// </summary>
        private void ShowCaratCalculation()
        {
            // Hide by default
            lblCarat.Visible = false;
            chkShowCarat.Visible = false;

            // Name text is trimmed before both the blank check and the parse, so a name like " 916
            // " still gives a result.
            string purityText = txtPurityName.Text.Trim();

            // If purity is empty -> don't show anything
            if (string.IsNullOrWhiteSpace(purityText))
                return;

            // Ensure at least one selected group is GOLD
            bool isGoldSelected = clbProductGroups.CheckedItems
                .Cast<DataAccessLayer.Models.ProductGroups>()
                .ToList()
                .Any(g => g.MetalType != null &&
                          g.MetalType.Equals("Gold", StringComparison.OrdinalIgnoreCase));

            // A name with no checked Gold group leaves both carat controls hidden, whatever the
            // checkbox state.
            if (!isGoldSelected)
                return;

            // Show checkbox
            chkShowCarat.Visible = true;

            // An unchecked box keeps the label hidden, while the checkbox itself stays visible so
            // the user can turn it on.
            if (!chkShowCarat.Checked)
                return;

            // Parse purity like "915" / "750"
            if (!decimal.TryParse(purityText, out decimal purity))
                return;

            // Karat formula: purity/1000 * 24
            decimal karat = (purity / 1000m) * 24m;

            // Math.Round on a decimal rounds halves to the even neighbour: 916 gives 21.984 and
            // "22K Gold", 750 gives exactly 18 and "18K Gold", and 937.5 gives 22.5 and rounds to
            // "22K Gold".
            lblCarat.Text = $"{Math.Round(karat)}K Gold";
            lblCarat.Visible = true;
        }

        /// <summary>
        /// Puts localized text on the labels, the two designer buttons and the window title, and
        /// marks the stamp name label as required through UtilityHelper.
        /// </summary>
        private void SetLanguageText()
        {
            lblPurityStampName.Text = LanguageManager.GetString("Purity/Stamp_Name");
            UtilityHelper.AddAsteriskToLabel(this, lblPurityStampName);
            lblAppliesTo.Text = LanguageManager.GetString("Applies_To");
            lblDescription.Text = LanguageManager.GetString("Description");
            btnSave.Text = LanguageManager.GetString("Save");
            btnCancel.Text = LanguageManager.GetString("Clear");
            Text = LanguageManager.GetString("Create_New_Purity");
        }

        /// <summary>
        /// Fills the checklist with the ProductGroups objects themselves, not just their names, so
        /// Save and ShowCaratCalculation can cast CheckedItems back to ProductGroups and read Id,
        /// Name and MetalType.
        /// </summary>
        private void LoadProductGroups()
        {
            var productGroups = _productService.GetProductGroups(); // returns List<ProductGroups>
            clbProductGroups.Items.Clear();
            foreach (var group in productGroups)
            {
                // Items are added in the order the service returns them. The Edit and Enter
                // handlers match checks by group Id, so this order does not affect which items
                // they check.
                clbProductGroups.Items.Add(group);
            }

            // Display the Name property
            clbProductGroups.DisplayMember = "Name";
        }

        /// <summary>
        /// Fetches every stamp, keeps the page for _currentPage, and rebinds the grid with
        /// generated columns plus Edit and Delete button columns. It then refreshes the page label
        /// and the pager buttons, and is called again after each save, delete and page change.
        /// </summary>
        private void LoadGrid()
        {
            // Each row keeps Id, name and a comma-joined list of group names. Groups with a null
            // or empty name are dropped from the list, and sorting by Id descending puts the
            // highest Id first.
            var allPurities = _purityStampService.GetAll()
                .Select(p => new
                {
                    p.Id,
                    p.PurityName,
                    GroupNames = string.Join(", ", p.PurityStampProductGroups
                        .Select(pg => pg.ProductGroup?.Name)
                        .Where(n => !string.IsNullOrEmpty(n)))
                })
                .OrderByDescending(p => p.Id)
                .ToList();

            // Paging is done in memory over the full list, so every page change queries the
            // service for all stamps again.
            _totalRecords = allPurities.Count;
            // Rounds up, so 120 records at 50 per page give 3 pages, and 0 records give 0 pages.
            _totalPages = (int)Math.Ceiling(_totalRecords / (double)_pageSize);

            // Page 3 of 120 records skips (3 - 1) * 50 = 100 rows and takes the last 20.
            var pagedPurities = allPurities
                .Skip((_currentPage - 1) * _pageSize)
                .Take(_pageSize)
                .ToList();
            // Mono lets go of a pressed button cell only after its click: leave it before its column goes.
            purityDataGrid.CurrentCell = null;
            // Clearing before rebinding stops the Edit and Delete columns added below from piling
            // up on each reload. The bound columns are then generated again from the new data
            // source.
            purityDataGrid.Columns.Clear();
            purityDataGrid.DataSource = pagedPurities;
            // Id stays in the grid, hidden, because the click and key handlers read
            // row.Cells["Id"] to find the stamp.
            purityDataGrid.Columns["Id"].Visible = false;
            purityDataGrid.Columns["PurityName"].HeaderText = LanguageManager.GetString("Purity/Stamp_Name");
            purityDataGrid.Columns["GroupNames"].HeaderText = LanguageManager.GetString("Applies_To");

            // These cells are drawn by purityDataGrid_CellPainting, and their header is drawn by
            // purityDataGrid_Paint, which finds them by the names "Edit" and "Delete".
            var editButton = new DataGridViewButtonColumn
            {
                HeaderText = "",
                Text = LanguageManager.GetString("Edit"),
                Name = "Edit",
                UseColumnTextForButtonValue = false,
                Width = this.Px(50)
            };

            var deleteButton = new DataGridViewButtonColumn
            {
                HeaderText = "",
                Text = LanguageManager.GetString("Delete"),
                Name = "Delete",
                UseColumnTextForButtonValue = false,
                Width = this.Px(50)
            };

            // Delete is added right after Edit, so the two columns sit side by side, as the
            // combined Action header in purityDataGrid_Paint requires.
            purityDataGrid.Columns.Add(editButton);
            purityDataGrid.Columns.Add(deleteButton);
            purityDataGrid.Columns["Edit"].Width = this.Px(50);
            purityDataGrid.Columns["Delete"].Width = this.Px(80);
            // With no records this reads "Page 1 of 0", and the checks below then disable both
            // pager buttons.
            lblPageInfo.Text = $"{LanguageManager.GetString("Page")} {_currentPage} {LanguageManager.GetString("of")} {_totalPages}"; // e.g., "Page 1 of 1"
            // Disabling at the edges matches the guards in the pager click handlers, so the Ctrl+N
            // and Ctrl+P shortcuts cannot move past the first or last page.
            btnPrevious.Enabled = _currentPage > 1;
            btnNext.Enabled = _currentPage < _totalPages;
        }

        /// <summary>
        /// Bound to the designer's CellContentClick event. Header cells and rows without an Id are
        /// ignored, and the clicked column's name chooses delete with confirmation or loading the
        /// stamp into the inputs for editing.
        /// </summary>
        private void purityDataGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var row = purityDataGrid.Rows[e.RowIndex];
            if (row.Cells["Id"].Value == null) return;
            // The id is read before the column is checked, so both actions use the hidden Id cell
            // of the clicked row.
            int id = Convert.ToInt32(row.Cells["Id"].Value);
            string columnName = purityDataGrid.Columns[e.ColumnIndex].Name;

            if (columnName == "Delete")
            {
                // Nothing is deleted unless the user answers Yes. An InvalidOperationException
                // from the service shows the localized cannot-delete warning, and any other
                // exception shows its message.
                if (MessageBox.Show(LanguageManager.GetString("Delete_ConfirmMessage"), LanguageManager.GetString("Delete_ConfirmTitle"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    try
                    {
                        // The grid is reloaded only when Delete returns normally, so a refused
                        // delete leaves the current page as it was.
                        _purityStampService.Delete(id);
                        LoadGrid();
                    }
                    catch (InvalidOperationException)
                    {
                        MessageBox.Show(LanguageManager.GetString("CanNotDelete"),
                                        LanguageManager.GetString("Validation_Title"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Unexpected error: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else if (columnName == "Edit")
            {
                // A null result changes nothing. Otherwise the stamp's id, name and description
                // are copied in, so the next Save updates this stamp.
                var purity = _purityStampService.GetById(id);
                if (purity != null)
                {
                    _selectedId = purity.Id;
                    txtPurityName.Text = purity.PurityName;
                    txtDescription.Text = purity.Description;

                    // Check product groups
                    for (int i = 0; i < clbProductGroups.Items.Count; i++)
                    {
                        var item = (ProductGroups)clbProductGroups.Items[i];
                        // Each item is checked exactly when the stamp has a link with the same
                        // ProductGroupId, which also unchecks groups left over from an earlier
                        // edit. Each call raises ItemCheck, and through it a carat recalculation.
                        clbProductGroups.SetItemChecked(i, purity.PurityStampProductGroups.Any(pg => pg.ProductGroupId == item.Id));
                    }
                }
            }
        }

        /// <summary>
        /// Draws one "Action" header across the Edit and Delete columns, since both have empty
        /// header text. It returns early while those columns are missing.
        /// </summary>
        private void purityDataGrid_Paint(object sender, PaintEventArgs e)
        {
            if (!purityDataGrid.Columns.Contains("Edit") || !purityDataGrid.Columns.Contains("Delete"))
                return;

            // Row index -1 gives the header cell's rectangle, and passing true asks for only the
            // visible part of the cell.
            var firstColRect = purityDataGrid.GetCellDisplayRectangle(purityDataGrid.Columns["Edit"].Index, -1, true);
            var lastColRect = purityDataGrid.GetCellDisplayRectangle(purityDataGrid.Columns["Delete"].Index, -1, true);

            // Starts at the Edit header's left edge and adds both widths, which covers both cells
            // only because Delete directly follows Edit.
            Rectangle headerBounds = new Rectangle(
                firstColRect.X,
                firstColRect.Y,
                firstColRect.Width + lastColRect.Width,
                firstColRect.Height
            );

            using (SolidBrush backBrush = new SolidBrush(Color.FromArgb(249, 238, 229)))
            {
                e.Graphics.FillRectangle(backBrush, headerBounds);
            }

            e.Graphics.DrawRectangle(Pens.Gray, headerBounds);

            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                e.Graphics.DrawString(LanguageManager.GetString("Action"),
                                      purityDataGrid.ColumnHeadersDefaultCellStyle.Font,
                                      Brushes.Black,
                                      headerBounds,
                                      format);
            }
        }

        /// <summary>
        /// Replaces the default button look in the Edit and Delete cells with a flat Px(50) by
        /// Px(20) box centered in the cell, wheat for Edit and rosy brown for Delete. Header cells
        /// and all other columns keep their default painting.
        /// </summary>
        private void purityDataGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            string columnName = purityDataGrid.Columns[e.ColumnIndex].Name;
            if (columnName == "Edit" || columnName == "Delete")
            {
                // Paints only the cell's background and border, so the box below is drawn on a
                // clean cell without the default button.
                e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);

                int btnWidth = this.Px(50);
                int btnHeight = this.Px(20);
                // Centers the box, so a 90 by 30 cell with a 50 by 20 box puts it 20 in from the
                // left and 5 down from the top.
                Rectangle btnRect = new Rectangle(
                    e.CellBounds.X + (e.CellBounds.Width - btnWidth) / 2,
                    e.CellBounds.Y + (e.CellBounds.Height - btnHeight) / 2,
                    btnWidth,
                    btnHeight
                );

                Color btnColor = columnName == "Edit" ? Color.Wheat : Color.RosyBrown;
                e.Graphics.FillRectangle(new SolidBrush(btnColor), btnRect);
                e.Graphics.DrawRectangle(Pens.Black, btnRect);

                using (var brush = new SolidBrush(Color.Black))
                using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    string btnText = LanguageManager.GetString(columnName);
                    e.Graphics.DrawString(btnText, purityDataGrid.Font, brush, btnRect, format);
                }

                // Marks the cell as painted so the grid does not draw its own button on top of
                // this one.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Validates, then adds or updates depending on _selectedId, and finally clears the inputs
        /// and reloads the grid. Each validation failure shows a warning and returns with the
        /// inputs kept.
        /// </summary>
        private void btnSave_Click(object? sender, EventArgs e)
        {
            var purityName = txtPurityName.Text.Trim();
            var description = txtDescription.Text.Trim();

            // Only the name is required. Description may be empty and no product group has to be
            // checked.
            if (string.IsNullOrWhiteSpace(purityName))
            {
                MessageBox.Show(
                    LanguageManager.GetString("Validation_MandatoryFields"),
                    LanguageManager.GetString("Validation_Title"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            //  Get selected product groups FIRST
            var selectedGroupsCheck = clbProductGroups.CheckedItems.Cast<ProductGroups>().ToList();

            //  Validate rule: numeric only for Gold/Silver
            bool hasGoldOrSilver = selectedGroupsCheck.Any(g =>
                g.Name.Equals("Gold", StringComparison.OrdinalIgnoreCase) ||
                g.Name.Equals("Silver", StringComparison.OrdinalIgnoreCase));

            // The digits-only rule applies when any checked group's Name (not MetalType) is Gold
            // or Silver: "916" passes and "22K" is rejected.
            if (hasGoldOrSilver)
            {
                if (!System.Text.RegularExpressions.Regex.IsMatch(purityName, @"^\d+$"))
                {
                    MessageBox.Show("For Gold/Silver, Purity Stamp must be numeric only (e.g., 916, 750).", "Validation",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            //  Collect product groups
            var selectedGroups = clbProductGroups.CheckedItems.Cast<ProductGroups>()
                                                                .Select(g => g.Id)
                                                                .ToList();

            // Id is 0 for a new stamp, otherwise the id of the stamp loaded for editing.
            var purityModel = new PurityStamp
            {
                Id = _selectedId ?? 0,   //  VERY IMPORTANT
                PurityName = purityName,
                Description = description
            };

            // Updates skip the uniqueness check that is applied to new stamps below.
            if (_selectedId.HasValue)
            {
                _purityStampService.UpdatePurityStamp(purityModel, selectedGroups);

                MessageBox.Show(
                    LanguageManager.GetString("RecordUpdatedSuccess"),
                    LanguageManager.GetString("UpdatedTitle"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            else
            {
                // Uniqueness is checked against the name together with the checked group ids, and
                // a duplicate stops the save before anything is written.
                if (!_purityStampService.IsNameUnique(purityName, selectedGroups))
                {
                    MessageBox.Show("This purity stamp already exists for the selected product group.", "Validation",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                _purityStampService.AddPurityStamp(purityModel, selectedGroups);

                MessageBox.Show(
                    LanguageManager.GetString("RecordAddedSuccess"),
                    LanguageManager.GetString("SuccessTitle"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }

            // Clearing resets _selectedId to null, so the next Save adds a new stamp unless
            // another row is loaded for editing.
            ClearForm();
            LoadGrid();
        }


        /// <summary>
        /// Empties both text boxes, leaves edit mode and unchecks and deselects every group, then
        /// puts focus back on the name field. Unchecking raises ItemCheck, and the queued
        /// recalculation hides the carat controls because the name is now blank.
        /// </summary>
        private void ClearForm()
        {
            txtPurityName.Clear();
            txtDescription.Clear();
            _selectedId = null;

            // BeginUpdate and EndUpdate hold back repainting while every item is unchecked, and
            // the list is refreshed once at the end.
            clbProductGroups.BeginUpdate();
            for (int i = 0; i < clbProductGroups.Items.Count; i++)
            {
                clbProductGroups.SetItemChecked(i, false);
                if (clbProductGroups.GetSelected(i))
                    clbProductGroups.SetSelected(i, false);
            }
            clbProductGroups.ClearSelected(); // safe now
            clbProductGroups.EndUpdate();

            this.ActiveControl = txtPurityName;
            txtPurityName.Focus();
            clbProductGroups.Refresh();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ClearForm();
        }

        /// <summary>
        /// Reloads only if there is an earlier page, so a click or Ctrl+P on page 1 does nothing.
        /// </summary>
        private void BtnPrevious_Click(object? sender, EventArgs e)
        {
            if (_currentPage > 1)
            {
                _currentPage--;
                LoadGrid();
            }
        }

        private void BtnNext_Click(object? sender, EventArgs e)
        {
            if (_currentPage < _totalPages)
            {
                _currentPage++;
                LoadGrid();
            }
        }

        /// <summary>
        /// Only the pager is moved here. The grid's width follows the form through its Left and
        /// Right anchors.
        /// </summary>
        private void PurityStampForm_Resize(object? sender, EventArgs e)
        {
            PositionControlsBelowGrid();
        }

        /// <summary>
        /// Puts the pager Px(10) below the grid's bottom edge, using the grid's current location
        /// and height, with Previous at Px(20), Next at Px(110) and the page label at Px(200)
        /// nudged down to line up with the buttons.
        /// </summary>
        private void PositionControlsBelowGrid()
        {
            // Set position for pagination buttons and label
            int topPosition = purityDataGrid.Location.Y + purityDataGrid.Height + this.Px(10);
            btnPrevious.Location = new Point(this.Px(20), topPosition);
            btnNext.Location = new Point(this.Px(110), topPosition);
            lblPageInfo.Location = new Point(this.Px(200), topPosition + this.Px(5)); // Slightly lower to align with buttons
        }

        /// <summary>
        /// Form-wide shortcuts: Escape closes, F2 clicks the focused button or Save, F4 clears, and
        /// Ctrl+N and Ctrl+P page forward and back. Returning true marks the key as handled so the
        /// focused control does not also get it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }

            // A focused button is clicked instead of Save, and in the grid F2 goes to normal
            // processing; from any other control F2 saves.
            if (keyData == Keys.F2)
            {
                if (ActiveControl is Button btn)
                {
                    btn.PerformClick();
                    return true;
                }
                else if (ActiveControl is DataGridView)
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }
                else
                {
                    btnSave.PerformClick();
                    return true;
                }
            }

            if (keyData == Keys.F4)
            {
                btnCancel.PerformClick();
                return true;
            }

            if (keyData == (Keys.Control | Keys.N))
            {
                btnNext.PerformClick();
                return true;
            }

            if (keyData == (Keys.Control | Keys.P))
            {
                btnPrevious.PerformClick();
                return true;
            }

            // In the grid, on a button or in the multiline description, Enter and Tab keep their
            // normal behavior. From any other control they move focus forward in tab order,
            // wrapping past the last control.
            if (keyData == Keys.Enter || keyData == Keys.Tab)
            {
                // Let the control handle Enter if it's a DataGridView
                if (ActiveControl is DataGridView)
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }

                // Allow Enter and Tab to trigger button if focused
                if (ActiveControl is Button)
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }

                // Allow Enter or Tab in multiline TextBox
                if (ActiveControl == txtDescription)
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }

                // The arguments move forward, select only tab-stop controls, include nested
                // controls and wrap around at the end.
                SelectNextControl(ActiveControl, true, true, true, true);
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Keyboard counterpart of the cell click on the current row: Enter loads the stamp for
        /// editing and Delete removes it after a Yes. Here any exception from the delete shows the
        /// localized cannot-delete warning.
        /// </summary>
        private void purityDataGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (purityDataGrid.CurrentRow == null)
                return;

            int rowIndex = purityDataGrid.CurrentRow.Index;
            if (rowIndex < 0) return;

            var row = purityDataGrid.Rows[rowIndex];
            // The id is read before the key is checked, so it is read for every key press that
            // reaches this handler while a row is current.
            int purityId = Convert.ToInt32(row.Cells["Id"].Value);

            // Fills the inputs and group checks the same way as the Edit cell, and marks the key
            // as handled.
            if (e.KeyCode == Keys.Enter)
            {
                var purity = _purityStampService.GetById(purityId);
                if (purity != null)
                {
                    _selectedId = purity.Id;
                    txtPurityName.Text = purity.PurityName;
                    txtDescription.Text = purity.Description;

                    for (int i = 0; i < clbProductGroups.Items.Count; i++)
                    {
                        var item = (ProductGroups)clbProductGroups.Items[i];
                        clbProductGroups.SetItemChecked(i, purity.PurityStampProductGroups.Any(pg => pg.ProductGroupId == item.Id));
                    }
                }

                e.Handled = true;
                return;
            }

            // On failure the grid is not reloaded and the rows stay as they were.
            if (e.KeyCode == Keys.Delete)
            {
                var result = MessageBox.Show(
                    LanguageManager.GetString("Delete_ConfirmMessage"),
                    LanguageManager.GetString("Delete_ConfirmTitle"),
                    MessageBoxButtons.YesNo
                );

                if (result == DialogResult.Yes)
                {
                    try
                    {
                        _purityStampService.Delete(purityId);
                        LoadGrid();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(
                            LanguageManager.GetString("CanNotDelete"),
                            LanguageManager.GetString("Validation_Title"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Recalculates on each keystroke, so the karat label follows the name as it is typed.
        /// </summary>
        private void txtPurityName_TextChanged(object sender, EventArgs e)
        {
            ShowCaratCalculation();
        }

        private void chkShowCarat_CheckedChanged(object sender, EventArgs e)
        {
            ShowCaratCalculation();
        }

        private void clbProductGroups_SelectedIndexChanged(object? sender, EventArgs e)
        {
            // Do NOT call ShowCaratCalculation here anymore
        }

        /// <summary>
        /// ItemCheck fires before the item's new state is applied, so the recalculation is queued
        /// with BeginInvoke to run after CheckedItems includes the change.
        /// </summary>
        private void clbProductGroups_ItemCheck(object? sender, ItemCheckEventArgs e)
        {
            // Recalculate once the check state has been applied
            BeginInvoke(new MethodInvoker(() =>
            {
                ShowCaratCalculation();
            }));
        }
        private void PurityStampForm_MouseDown(object sender, MouseEventArgs e)
        {
        }


    }
}
