/*
 * Holds the shared pieces of the screens: required-field markers, print preview and page drawing
 * for grids and vouchers, title-casing of text boxes, password hashing, and format checks for
 * voucher amounts and Indian identifiers. PrintGridRows only wires handlers onto a PrintDocument,
 * so ShowPrintPreview or a direct Print call must follow it for anything to be drawn. DrawInvoice
 * draws a whole voucher onto one Graphics, typically inside a PrintPage handler. The validators
 * all go through Matches, so a null, empty or blank value is always invalid.
 */
using System.Drawing.Printing;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace GoldSmith.Helpers
{
    /// <summary>Shared checks and small UI helpers of the screens.</summary>
    public static class UtilityHelper
    {
        /// <summary>Marks a required field: a red asterisk just right of its label's text, in the label's own parent.</summary>
        public static void AddAsteriskToLabel(Control parent, Label label)
        {
            // The star is added to the label's own parent so both share one coordinate space; the
            // passed parent is used only while the label has none.
            parent = label.Parent ?? parent;
            string name = "asterisk_" + label.Name;
            // Looking the star up by name makes repeated calls reuse one star instead of stacking
            // new ones.
            var star = parent.Controls[name] as Label;
            if (star == null)
            {
                star = new Label { Name = name, Text = "*", ForeColor = Color.Red, AutoSize = true, BackColor = Color.Transparent };
                parent.Controls.Add(star);
                // The layout and Mono's fonts move and size the (auto-sized) label after this: the star follows it.
                label.LocationChanged += (s, e) => PlaceAsterisk(star, label);
                label.SizeChanged += (s, e) => PlaceAsterisk(star, label);
            }
            PlaceAsterisk(star, label);
        }

        private static void PlaceAsterisk(Label star, Label label)
        {
            // The star's top-left corner sits at the label's right edge: a label at (30, 80) that
            // is 70 wide puts the star at (100, 80).
            star.Location = new Point(label.Right, label.Top);
            // Brings the star above any sibling that overlaps the label's right edge.
            star.BringToFront();
        }

        /// <summary>
        /// Shows a document in a print preview whose Print button prints it. Mono's preview only logs that
        /// click and keeps the document on its preview controller; Windows' preview has no ToolBar.
        /// </summary>
        public static void ShowPrintPreview(PrintDocument document)
        {
            var preview = new PrintPreviewDialog { Document = document, WindowState = FormWindowState.Maximized };
            // Windows' dialog has no ToolBar, so this loop attaches nothing there and its own
            // Print button works unchanged.
            foreach (var toolBar in preview.Controls.OfType<ToolBar>())
                toolBar.ButtonClick += (s, e) =>
                {
                    if (!Equals(e.Button.Tag, 0)) return;   // the Print button
                    // A StandardPrintController sends the pages to the printer rather than to the
                    // preview's controller.
                    document.PrintController = new StandardPrintController();
                    document.Print();
                };
            preview.ShowDialog();
        }

        /// <summary>Prints a grid's visible columns and all its rows, on as many pages as they need.</summary>
        public static void PrintGridRows(PrintDocument document, DataGridView grid)
        {
            // The row position lives in this closure and is shared across the pages of one print
            // job, so each PrintPage call continues where the previous one stopped.
            int printRowIndex = 0;
            // Resetting on BeginPrint lets the same document be previewed and then printed, each
            // time starting at the first row.
            document.BeginPrint += (s, ev) => printRowIndex = 0;

            document.PrintPage += (s, ev) =>
            {
                var cols = grid.Columns.Cast<DataGridViewColumn>()
                    .Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
                // in points, as Mono prints text whatever the page unit; the margins are in hundredths of an inch
                ev.Graphics.PageUnit = GraphicsUnit.Point;
                // Converts the margins to points at 0.72 points per hundredth of an inch: a margin
                // width of 650 becomes 468 points.
                var m = new RectangleF(ev.MarginBounds.X * 0.72f, ev.MarginBounds.Y * 0.72f, ev.MarginBounds.Width * 0.72f, ev.MarginBounds.Height * 0.72f);
                int totalWidth = cols.Sum(c => c.Width);
                // Columns that are too wide are shrunk evenly, and narrower ones are never
                // stretched; columns totalling 936 in a 468-point margin get a scale of 0.5.
                float scale = totalWidth > m.Width ? m.Width / totalWidth : 1f;
                Font font = grid.Font;
                float rowHeight = font.GetHeight(ev.Graphics) + 8;
                float y = m.Top;

                // The header row is drawn at the top of every page.
                float x = m.Left;
                foreach (var c in cols)
                {
                    float w = c.Width * scale;
                    ev.Graphics.DrawRectangle(Pens.Black, x, y, w, rowHeight);
                    ev.Graphics.DrawString(c.HeaderText, font, Brushes.Black,
                        new RectangleF(x, y, w, rowHeight));
                    x += w;
                }
                y += rowHeight;

                while (printRowIndex < grid.Rows.Count)
                {
                    // The fit check comes before the index is advanced, so a row that does not fit
                    // is printed first on the next page.
                    if (y + rowHeight > m.Bottom)
                    {
                        ev.HasMorePages = true;
                        return;
                    }

                    var row = grid.Rows[printRowIndex];
                    printRowIndex++;
                    // The grid's blank new-entry row is skipped, but the index still moves past
                    // it.
                    if (row.IsNewRow) continue;

                    x = m.Left;
                    foreach (var c in cols)
                    {
                        float w = c.Width * scale;
                        ev.Graphics.DrawRectangle(Pens.Black, x, y, w, rowHeight);
                        ev.Graphics.DrawString(row.Cells[c.Index].FormattedValue?.ToString() ?? "",
                            font, Brushes.Black, new RectangleF(x, y, w, rowHeight));
                        x += w;
                    }
                    y += rowHeight;
                }

                // Reached only once every row is drawn, which ends the job.
                ev.HasMorePages = false;
            };
        }

        /// <summary>Draws a sales or purchase voucher: its title and heading, item lines, bill sundries and totals.</summary>
        public static void DrawInvoice(Graphics graphics, string title, IEnumerable<string> heading, DataGridView items, DataGridView sundries, IEnumerable<string> totals)
        {
            // y advances down the page as rows are drawn; the local DrawRow function changes it
            // too, because it captures y.
            int left = 40, y = 50, rowHeight = 22;
            Font headingFont = new Font("Consolas", 14, FontStyle.Bold);
            Font rowFont = new Font("Consolas", 8);
            Brush brush = Brushes.Black;
            string[] columns = { "SerialNumb", "Product", "PurityStamp", "Unit", "Quantity", "Rate", "Amount", "HSN", "TaxRate", "TaxAmount", "AmountInclTax" };
            // Eleven widths, one per entry in columns, add up to 720, which is why the rule lines
            // run from left to left + 720.
            int[] colW = { 30, 130, 55, 45, 60, 60, 80, 40, 75, 65, 80 };

            // Each string is drawn at the next column offset, so a single-string row such as a
            // heading line uses only the first offset.
            void DrawRow(IEnumerable<string> cells)
            {
                int x = left, i = 0;
                foreach (var text in cells)
                {
                    graphics.DrawString(text, rowFont, brush, x, y);
                    x += colW[i++];
                }
                y += rowHeight;
            }

            graphics.DrawString(title, headingFont, brush, left + 280, y);
            y += rowHeight * 2;
            foreach (var line in heading)
                DrawRow(new[] { line });
            y += 10;

            DrawRow(new[] { "S.N.", "Product", "Purity", "Unit", "Qty", "Rate", "Amount", "HSN", "Tax %", "Tax Amt", "Incl. Tax" });
            graphics.DrawLine(Pens.Black, left, y, left + 720, y);
            // Rows with a blank Product, such as the grid's empty new row, are left off the
            // voucher.
            foreach (DataGridViewRow row in items.Rows)
                if (!string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["Product"].Value)))
                    DrawRow(columns.Select(c => Convert.ToString(row.Cells[c].Value)));
            graphics.DrawLine(Pens.Black, left, y, left + 720, y);
            y += 10;

            // Sundries use their own offsets of 0, 250 and 350 from the left margin rather than
            // the item columns.
            foreach (DataGridViewRow row in sundries.Rows)
                if (!string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["Particulars"].Value)))
                {
                    graphics.DrawString(Convert.ToString(row.Cells["Particulars"].Value), rowFont, brush, left, y);
                    graphics.DrawString(Convert.ToString(row.Cells["Percentage"].Value) + " %", rowFont, brush, left + 250, y);
                    graphics.DrawString(Convert.ToString(row.Cells["SundaryAmount"].Value), rowFont, brush, left + 350, y);
                    y += rowHeight;
                }
            y += 10;

            foreach (var line in totals)
                DrawRow(new[] { line });
        }

        /// <summary>TextChanged handler: capitalizes the first letter of each word, keeping the caret.</summary>
        public static void CapitalizeEachWord(object sender)
        {
            if (!(sender is TextBox textBox) || string.IsNullOrEmpty(textBox.Text))
                return;

            // Lower-casing first matters because ToTitleCase leaves all-capital words as they are:
            // "rAM KUMAR" becomes "Ram Kumar".
            string capitalized = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(textBox.Text.ToLower());
            // Setting Text raises TextChanged again; this equality check ends that second call
            // without another change.
            if (capitalized == textBox.Text)
                return;

            int caret = textBox.SelectionStart;
            textBox.Text = capitalized;
            // Clamped so the caret stays inside the text even if the new text is shorter.
            textBox.SelectionStart = Math.Min(caret, textBox.Text.Length);
        }

        /// <summary>SHA-256 of the password, as lower-case hex.</summary>
        public static string HashPassword(string password)
        {
            using (var sha = SHA256.Create())
            {
                // A null password hashes the same as an empty one.
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty));
                // Two lower-case hex digits per byte give a 64-character string.
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }

        /// <summary>Whether a voucher line has a debit or credit amount.</summary>
        public static bool HasAmount(DataGridViewRow row) =>
            (decimal.TryParse(Convert.ToString(row.Cells["Debit"].Value), out decimal debit) && debit > 0) ||
            (decimal.TryParse(Convert.ToString(row.Cells["Credit"].Value), out decimal credit) && credit > 0);

        /// <summary>
        /// Requires one @ with a dot somewhere after it and no whitespace anywhere.
        /// </summary>
        public static bool IsValidEmail(string email) =>
            Matches(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        /// <summary>A 10-digit Indian mobile number, optionally with +91 or 0 before it.</summary>
        public static bool IsValidPhoneNumber(string phone) =>
            Matches(phone, @"^(\+91[\-\s]?|0)?[6-9]\d{9}$");

        /// <summary>
        /// Input is upper-cased first, so "abcde1234f" is accepted.
        /// </summary>
        public static bool IsValidPAN(string pan) =>
            Matches(pan?.ToUpperInvariant(), @"^[A-Z]{5}[0-9]{4}[A-Z]$");

        public static bool IsValidCIN(string cin) =>
            Matches(cin?.ToUpperInvariant(), @"^[LU][0-9]{5}[A-Z]{2}[0-9]{4}[A-Z]{3}[0-9]{6}$");

        public static bool IsValidGST(string gst) =>
            Matches(gst?.ToUpperInvariant(), @"^[0-9]{2}[A-Z]{5}[0-9]{4}[A-Z][1-9A-Z]Z[0-9A-Z]$");

        public static bool IsValidIFSC(string ifsc) =>
            Matches(ifsc?.ToUpperInvariant(), @"^[A-Z]{4}0[A-Z0-9]{6}$");

        /// <summary>
        /// Surrounding spaces are trimmed before matching, so " 9876543210 " is a valid phone
        /// number.
        /// </summary>
        private static bool Matches(string? value, string pattern) =>
            !string.IsNullOrWhiteSpace(value) && Regex.IsMatch(value.Trim(), pattern);
    }
}
