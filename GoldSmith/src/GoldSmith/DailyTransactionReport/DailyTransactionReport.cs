/*
 * Shows transactions between two dates, optionally narrowed by transaction type, customer name and
 * invoice number, in a read-only grid with a total below it, and exports the grid to Excel, PDF or
 * a printer. On load the form styles the grid, fills the three filter combo boxes, bounds both
 * date pickers by the date range the injected service reports, then runs the first query.
 * LoadTransactions is the one path that queries the service, rebinds the grid and refreshes the
 * total; search, reset and each date change call it. Keyboard overrides replace normal tab order
 * with a fixed Enter/Tab focus cycle.
 */
using DataAccessLayer.Models;
using GoldSmith.Helpers;
using iTextSharp.text.pdf;
using ServiceAccessLayer.Interfaces;

namespace GoldSmith {
    public partial class DailyTransactionReport : BaseForm {
        /// <summary>
        /// Supplies the filter lists, the date bounds and the transaction rows; it is set once in
        /// the constructor and used for the rest of the form's life.
        /// </summary>
        private readonly IDailyTransactionService _dailyTransactionService;

        /// <summary>
        /// InitializeComponent runs first so every control field exists before the grid KeyDown
        /// handler and tab settings touch them. The tab indexes here restate the designer's values;
        /// the order the keyboard follows between controls comes from MoveNext and MovePrevious,
        /// because ProcessDialogKey takes Enter, Tab and Shift+Tab before default tab navigation
        /// runs.
        /// </summary>
        public DailyTransactionReport(IDailyTransactionService dailyTransactionService) {

            InitializeComponent();
            this._dailyTransactionService = dailyTransactionService;
            // Moves the current cell on Enter, Tab, Left and Right, and hands focus to Reset
            // Filters after the last cell of the last row.
            dgvDailyTransaction.KeyDown += new KeyEventHandler(dgvDailyTransaction_KeyDown);
            this.KeyPreview = true;
            dtpStartDate.TabIndex = 0;
            dtpEndDate.TabIndex = 1;
            cmbbxCustomerName.TabIndex = 3;
            cmbbxInvoiceNo.TabIndex = 4;
            cmbbxTransactionType.TabIndex = 2;
            btnSearch.TabIndex = 5;
            btnResetFilter.TabIndex = 7;
            btnExportExcel.TabIndex = 9;
            btnExportPdf.TabIndex = 10;
            btnPrint.TabIndex = 8;
            dgvDailyTransaction.TabIndex = 6;
            btnSearch.TabStop = true;
            btnResetFilter.TabStop = true;
            btnExportExcel.TabStop = true;
            btnExportPdf.TabStop = true;
            btnPrint.TabStop = true;
            dgvDailyTransaction.TabStop = true;
            this.MainMenuStrip = null!;


        }

        /// <summary>
        /// A blank entry is inserted at index 0 so the list can show no customer; LoadTransactions
        /// turns blank text into a null filter. The list the service returns is changed in place,
        /// so it must accept Insert.
        /// </summary>
        private void LoadCustomerDropdown() {
            var customers = _dailyTransactionService.GetCustomerNames();
            customers.Insert(0, "");
            cmbbxCustomerName.DataSource = customers;
        }
        /// <summary>
        /// Same pattern as the customer list: the leading blank entry stands for no invoice filter.
        /// </summary>
        private void LoadInvoiceDropdown() {
            var invoice = _dailyTransactionService.GetInvoiceNumbers();
            invoice.Insert(0, "");
            cmbbxInvoiceNo.DataSource = invoice;
        }
        /// <summary>
        /// The items are fixed here rather than read from the service, and the chosen text is
        /// passed to the service unchanged. Selecting index 0 starts the filter blank.
        /// </summary>
        private void LoadTransactionType() {
            cmbbxTransactionType.Items.Clear();
            cmbbxTransactionType.Items.Add("");
            cmbbxTransactionType.Items.Add("Sale");
            cmbbxTransactionType.Items.Add("Purchase");
            cmbbxTransactionType.SelectedIndex = 0;
        }

        /// <summary>
        /// Step order matters: grid styling and event hookups come first, the combo boxes are
        /// filled before the date pickers get values because each date change reruns
        /// LoadTransactions, which reads the combo text, and column formats are set after the first
        /// bind because the grid only generates its columns when data is bound.
        /// </summary>
        private void DailyTransactionReport_Load(object sender, EventArgs e) {
            dgvDailyTransaction.DataBindingComplete += dgvDailyTransaction_DataBindingComplete;
            lblTotalAmount.AutoSize = true;
            lblTotalAmount.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.WindowState = FormWindowState.Maximized;
            this.AutoScroll = true;
            this.ActiveControl = dtpStartDate;
            BackColor = System.Drawing.ColorTranslator.FromHtml("#F9EEE5");
            if (this.MdiParent != null && this.WindowState != FormWindowState.Maximized) {
                var clientArea = this.MdiParent.MdiClientArea();
                int taskbarHeight = this.Px(70);
                int marginX = this.Px(10);
                int marginY = this.Px(5);
                this.Location = new Point(marginX, marginY);
                this.Size = new Size(
                    clientArea.Width - (marginX * 2),
                    clientArea.Height - (marginY + taskbarHeight)
                );
            }
            dtpStartDate.Format = DateTimePickerFormat.Custom;
            dtpStartDate.CustomFormat = "dd-MM-yyyy";
            dtpEndDate.Format = DateTimePickerFormat.Custom;
            dtpEndDate.CustomFormat = "dd-MM-yyyy";
            // Columns are generated from the bound row type's properties, so every column name
            // used in this file (Date, InvoiceNumber, CustomerName, ItemName, TransactionType,
            // FineGold, FineSilver, Amount) must match a property name exactly, or the lookups by
            // name fail.
            dgvDailyTransaction.AutoGenerateColumns = true;
            dgvDailyTransaction.RowHeadersVisible = true;
            dgvDailyTransaction.RowHeadersWidth = this.Px(50);
            dgvDailyTransaction.ReadOnly = true;
            dgvDailyTransaction.AllowUserToAddRows = false;
            dgvDailyTransaction.AllowUserToResizeRows = false;
            dgvDailyTransaction.MultiSelect = false;
            // Automatic sizing stays off so the fixed widths set in DataBindingComplete are kept.
            dgvDailyTransaction.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvDailyTransaction.BackgroundColor = Color.White;
            dgvDailyTransaction.BorderStyle = BorderStyle.FixedSingle;
            dgvDailyTransaction.EnableHeadersVisualStyles = false;
            dgvDailyTransaction.ColumnHeadersDefaultCellStyle.Font =
            new Font("Segoe UI", 9, FontStyle.Bold);
            dgvDailyTransaction.ColumnHeadersDefaultCellStyle.BackColor =
            Color.FromArgb(249, 238, 229);
            dgvDailyTransaction.ColumnHeadersDefaultCellStyle.ForeColor =
            Color.Black;
            dgvDailyTransaction.ColumnHeadersDefaultCellStyle.Alignment =
            DataGridViewContentAlignment.MiddleCenter;
            dgvDailyTransaction.ColumnHeadersHeight = this.Px(35);
            dgvDailyTransaction.DefaultCellStyle.Font =
            new Font("Segoe UI", 9);
            dgvDailyTransaction.DefaultCellStyle.Padding =
            new Padding(
            this.Px(8),
            this.Px(4),
            this.Px(8),
            this.Px(4)
            );
            // Selection colours equal the normal ones, so a selected row looks like any other.
            dgvDailyTransaction.DefaultCellStyle.SelectionBackColor = Color.White;
            dgvDailyTransaction.DefaultCellStyle.SelectionForeColor = Color.Black;
            dgvDailyTransaction.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            dgvDailyTransaction.CellBorderStyle =
            DataGridViewCellBorderStyle.Single;
            dgvDailyTransaction.RowTemplate.Height = this.Px(32);
            dgvDailyTransaction.Location = new Point(
            this.Px(20),
            this.Px(130)
            );
            // This width holds only until the first bind: DataBindingComplete resets Width to the
            // sum of the column widths plus a margin.
            dgvDailyTransaction.Size = new Size(
            this.ClientSize.Width - this.Px(40),
            this.Px(600)
            );
            // Not anchored right: BaseForm's layout already widens the grid with the form, and both ran it off the screen.
            dgvDailyTransaction.Anchor =
            AnchorStyles.Top |
            AnchorStyles.Left;
            // Numbers each row in its header after the row is painted.
            dgvDailyTransaction.RowPostPaint +=
                new DataGridViewRowPostPaintEventHandler(
                    dgvDailyTransaction_RowPostPaint);
            // Writes the S.No caption into the top-left corner cell above those numbers.
            dgvDailyTransaction.CellPainting +=
                new DataGridViewCellPaintingEventHandler(
                    dgvDailyTransaction_CellPainting);
            dgvDailyTransaction.CellFormatting +=
                new DataGridViewCellFormattingEventHandler(
                    dgvDailyTransaction_CellFormatting);
            // Filled before the date bounds are applied, since setting the picker values below
            // reruns LoadTransactions, which reads these combos' text.
            LoadCustomerDropdown();
            LoadInvoiceDropdown();
            LoadTransactionType();
            // Makes each combo editable, with its own prefix matching in place of the built-in
            // autocomplete.
            EnableComboAutoSelect(cmbbxCustomerName);
            EnableComboAutoSelect(cmbbxInvoiceNo);
            EnableComboAutoSelect(cmbbxTransactionType);

            // Focusing a combo by mouse or keyboard opens its list at once.
            cmbbxCustomerName.Enter += new EventHandler(ComboBox_Enter_Open);
            cmbbxInvoiceNo.Enter += new EventHandler(ComboBox_Enter_Open);
            cmbbxTransactionType.Enter += new EventHandler(ComboBox_Enter_Open);

            // Apply database date bounds to pickers
            var range = _dailyTransactionService.GetTransactionDateRange();
            DateTime dbMin = range.minDate;
            DateTime dbMax = range.maxDate;

            // Protect against DBNull / empty table where SQL returns MinValue/0001
            // (SqlDateTime only goes from 1753, so anything earlier is invalid)
            if (dbMin.Year < 1753) dbMin = DateTime.Today;
            // Keeps MinDate no later than MaxDate. If both ends come back as year 0001, the
            // minimum becomes today while the maximum is still earlier, so it is raised to today
            // and both pickers allow that single day.
            if (dbMax < dbMin) dbMax = dbMin;

            // Bounds go on before values, because a Value outside MinDate and MaxDate throws;
            // assigning a bound can also move the current Value into range and raise ValueChanged,
            // which reruns LoadTransactions.
            dtpStartDate.MinDate = dbMin;
            dtpStartDate.MaxDate = dbMax;
            dtpEndDate.MinDate = dbMin;
            dtpEndDate.MaxDate = dbMax;

            // Start and end are set to the earliest and latest reported dates, so the first view
            // covers the whole range. Each change reruns LoadTransactions, so the grid can be
            // queried several times while the form loads.
            dtpStartDate.Value = dbMin;
            dtpEndDate.Value = dbMax;
            // Called even if neither date changed, so the grid is bound before the column lookups
            // that follow.
            LoadTransactions();
            dgvDailyTransaction.Columns["Date"]!.DefaultCellStyle.Format = "dd-MM-yyyy";
            dgvDailyTransaction.Columns["InvoiceNumber"]!.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvDailyTransaction.Columns["Date"]!.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvDailyTransaction.Columns["TransactionType"]!.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Keeps the total label under the grid's right edge as the form changes size.
            this.Resize += DailyTransactionReport_Resize;
            dgvDailyTransaction.DefaultCellStyle.ForeColor = Color.Black;
            dtpStartDate.Focus();
        }
        /// <summary>
        /// The number is the zero-based row index plus one, so the first row shows 1; it is centred
        /// in a rectangle as wide as the row header and drawn over the header after the row has
        /// painted.
        /// </summary>
        private void dgvDailyTransaction_RowPostPaint(
            object sender,
            DataGridViewRowPostPaintEventArgs e) {
            var grid = (DataGridView)sender;

            string rowNumber = (e.RowIndex + 1).ToString();

            using (var sf = new StringFormat {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            }) {
                var rect = new Rectangle(
                    e.RowBounds.Left,
                    e.RowBounds.Top,
                    grid.RowHeadersWidth,
                    e.RowBounds.Height);

                e.Graphics.DrawString(
                    rowNumber,
                    this.Font,
                    SystemBrushes.ControlText,
                    rect,
                    sf);
            }
        }

        /// <summary>
        /// Only the corner cell, where row and column index are both -1, is custom-painted:
        /// background first, then the caption, and Handled stops the grid painting over it. Every
        /// other cell keeps default painting.
        /// </summary>
        private void dgvDailyTransaction_CellPainting(
            object? sender,
            DataGridViewCellPaintingEventArgs e) {
            if (e.RowIndex == -1 && e.ColumnIndex == -1) {
                e.PaintBackground(e.ClipBounds, true);

                using (var sf = new StringFormat {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                }) {
                    e.Graphics.DrawString(
                        "S.No",
                        e.CellStyle.Font,
                        Brushes.Black,
                        e.CellBounds,
                        sf);
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Each name must belong to a generated column; a missing one makes the lookup fail. Runs
        /// after every bind, since regenerated columns lose these headers.
        /// </summary>
        private void SetHeaderText() {
            dgvDailyTransaction.Columns["InvoiceNumber"].HeaderText = "Invoice No";
            dgvDailyTransaction.Columns["CustomerName"].HeaderText = "Customer Name";
            dgvDailyTransaction.Columns["ItemName"].HeaderText = "Item Name";
            dgvDailyTransaction.Columns["TransactionType"].HeaderText = "Transaction Type";
            dgvDailyTransaction.Columns["FineGold"].HeaderText = "Fine Gold /gm (Cr/Dr)";
            dgvDailyTransaction.Columns["FineSilver"].HeaderText = "Fine Silver /gm (Cr/Dr)";
            dgvDailyTransaction.Columns["Amount"].HeaderText = "Amount";
            dgvDailyTransaction.Columns["Date"].HeaderText = "Date";
        }

        /// <summary>
        /// Dates lose their time part, and each combo's Text, not its selected item, becomes a
        /// filter, so partly typed text is sent as is; blank or whitespace text becomes null.
        /// </summary>
        private void LoadTransactions() {
            DateTime startDate = dtpStartDate.Value.Date;
            DateTime endDate = dtpEndDate.Value.Date;

            string? transactionType = string.IsNullOrWhiteSpace(cmbbxTransactionType.Text)
                ? null
                : cmbbxTransactionType.Text;

            string? customerName = string.IsNullOrWhiteSpace(cmbbxCustomerName.Text)
                ? null
                : cmbbxCustomerName.Text;

            string? invoiceNo = string.IsNullOrWhiteSpace(cmbbxInvoiceNo.Text)
                ? null
                : cmbbxInvoiceNo.Text;

            var dt = _dailyTransactionService.GetDailyTransactions(
                startDate, endDate, transactionType, customerName, invoiceNo);

            // Clearing first makes the grid rebind and regenerate its columns even when the
            // service hands back the same list object.
            dgvDailyTransaction.DataSource = null;
            dgvDailyTransaction.DataSource = dt;

            SetHeaderText();
            SetColumnOrder();

            // Rows with no amount count as 0, and sales and purchases are added alike, since the
            // Dr/Cr split exists only in cell formatting. Amounts 1500.50, null and 250 give Total
            // Amount: 1,750.50 under N2 in a culture that groups thousands with commas.
            decimal total = dt.Sum(x => x.Amount ?? 0);
            lblTotalAmount.Text = $"Total Amount: {total:N2}";
            // Placed after the bind, so the grid width already comes from DataBindingComplete, and
            // after the text, so the auto-sized label width is current.
            SetTotalAmountPosition();
        }
        /// <summary>
        /// Right-aligns the label with the grid: its left edge is the grid's right edge minus its
        /// own width, and it sits Px(10) below the grid.
        /// </summary>
        private void SetTotalAmountPosition() {
            int gridBottom = dgvDailyTransaction.Bottom;

            lblTotalAmount.Location = new Point(
                dgvDailyTransaction.Right - lblTotalAmount.Width,
                gridBottom + this.Px(10));
        }
        private void DailyTransactionReport_Resize(object? sender, EventArgs e) {
            SetTotalAmountPosition();
        }
        private void dgvDailyTransaction_CellContentClick(object sender, DataGridViewCellEventArgs e) {

        }

        /// <summary>
        /// DisplayIndex changes only the on-screen order; column Index stays in generated order,
        /// and the exports and the grid's key handling walk columns by Index.
        /// </summary>
        private void SetColumnOrder() {
            dgvDailyTransaction.Columns["InvoiceNumber"].DisplayIndex = 0;
            dgvDailyTransaction.Columns["CustomerName"].DisplayIndex = 1;
            dgvDailyTransaction.Columns["Date"].DisplayIndex = 2;
            dgvDailyTransaction.Columns["TransactionType"].DisplayIndex = 3;
            dgvDailyTransaction.Columns["ItemName"].DisplayIndex = 4;
            dgvDailyTransaction.Columns["FineGold"].DisplayIndex = 5;
            dgvDailyTransaction.Columns["FineSilver"].DisplayIndex = 6;
            dgvDailyTransaction.Columns["Amount"].DisplayIndex = 7;
        }

        /// <summary>
        /// Reloads with the current filters, then puts focus on the first row so the arrow keys
        /// work in the results.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e) {
            LoadTransactions();
            FocusDailyTransactionGrid();
        }

        /// <summary>
        /// Row 1 takes the header texts and data starts at row 2. Cells are written as strings from
        /// their raw values, so the Dr/Cr text and blanked zeros from CellFormatting do not appear
        /// and numbers land as text. The workbook is built before the save dialog and discarded if
        /// it is cancelled.
        /// </summary>
        private void btnExportExcel_Click(object sender, EventArgs e) {
            using (var workbook = new ClosedXML.Excel.XLWorkbook()) {
                var ws = workbook.Worksheets.Add("Daily Transactions");

                for (int i = 0; i < dgvDailyTransaction.Columns.Count; i++) {
                    ws.Cell(1, i + 1).Value = dgvDailyTransaction.Columns[i].HeaderText;
                }

                for (int i = 0; i < dgvDailyTransaction.Rows.Count; i++) {
                    for (int j = 0; j < dgvDailyTransaction.Columns.Count; j++) {
                        ws.Cell(i + 2, j + 1).Value =
                            dgvDailyTransaction.Rows[i].Cells[j].Value?.ToString();
                    }
                }
                var sfd = new SaveFileDialog();
                sfd.Filter = "Excel Files|*.xlsx";
                if (sfd.ShowDialog() == DialogResult.OK) {
                    workbook.SaveAs(sfd.FileName);
                    MessageBox.Show("Excel Export Successful!");
                }
            }
        }

        /// <summary>
        /// Writes an A4 landscape page with 10-point margins, a title, the export date and a table
        /// of raw cell values in column Index order.
        /// </summary>
        private void btnExportPdf_Click(object sender, EventArgs e) {
            try {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "PDF (*.pdf)|*.pdf";
                sfd.FileName = "DailyTransactionReport.pdf";

                if (sfd.ShowDialog() == DialogResult.OK) {
                    // FileMode.Create replaces an existing file of the same name.
                    FileStream fs = new FileStream(sfd.FileName, FileMode.Create);

                    iTextSharp.text.Document document = new iTextSharp.text.Document(
                        iTextSharp.text.PageSize.A4.Rotate(), 10, 10, 10, 10);

                    PdfWriter.GetInstance(document, fs);
                    document.Open();

                    // Title
                    var title = new iTextSharp.text.Paragraph(
                        "Daily Transaction Report",
                        iTextSharp.text.FontFactory.GetFont("Helvetica-Bold", 16));

                    title.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
                    title.SpacingAfter = 5;
                    document.Add(title);

                    // Date
                    var date = new iTextSharp.text.Paragraph(
                        "Date: " + DateTime.Now.ToString("yyyy-MM-dd"));

                    // This date line shows the day of export, not the filtered range.
                    date.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
                    date.SpacingAfter = 10;
                    document.Add(date);

                    // Table
                    PdfPTable table = new PdfPTable(dgvDailyTransaction.Columns.Count);
                    table.WidthPercentage = 100;

                    // Relative widths with eight entries, which must equal the grid's column count
                    // or SetWidths throws into the catch below. They total 130, so the first
                    // column gets 12/130, about 9% of the page width.
                    float[] widths = { 12, 18, 14, 16, 18, 18, 18, 16 };
                    table.SetWidths(widths);

                    // ===== Header =====
                    foreach (DataGridViewColumn col in dgvDailyTransaction.Columns) {
                        PdfPCell headerCell = new PdfPCell(
                            new iTextSharp.text.Phrase(col.HeaderText,
                            iTextSharp.text.FontFactory.GetFont("Helvetica-Bold", 9)));

                        headerCell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                        headerCell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                        headerCell.BackgroundColor = iTextSharp.text.BaseColor.LightGray;
                        headerCell.Padding = 5;

                        table.AddCell(headerCell);
                    }

                    // ===== Data =====
                    foreach (DataGridViewRow row in dgvDailyTransaction.Rows) {
                        if (!row.IsNewRow) {
                            foreach (DataGridViewCell cell in row.Cells) {
                                // Raw values again, as in the Excel export, centred in 8-point
                                // Helvetica.
                                PdfPCell dataCell = new PdfPCell(
                                    new iTextSharp.text.Phrase(
                                        cell.Value?.ToString(),
                                        iTextSharp.text.FontFactory.GetFont("Helvetica", 8)));

                                dataCell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                                dataCell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                                dataCell.Padding = 4;
                                table.AddCell(dataCell);
                            }
                        }
                    }

                    document.Add(table);
                    document.Close();
                    fs.Close();

                    MessageBox.Show(
                        "PDF Exported Successfully ✅",
                        "Success",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            } catch (Exception ex) {
                // Any failure from the dialog, the file or the PDF library ends here as a message
                // box; nothing is rethrown.
                MessageBox.Show("Error: " + ex.Message);
            }
        }
        /// <summary>
        /// PrintGridRows is handed the document before the dialog opens, and the dialog is given
        /// that document, so the printer choices apply to it; nothing prints unless the user
        /// presses OK.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e) {
            PrintDialog printDialog = new PrintDialog();
            System.Drawing.Printing.PrintDocument printDocument =
                new System.Drawing.Printing.PrintDocument();

            printDialog.Document = printDocument;

            UtilityHelper.PrintGridRows(printDocument, dgvDailyTransaction);

            if (printDialog.ShowDialog() == DialogResult.OK) {
                printDocument.Print();
            }
        }

        /// <summary>
        /// Dates go back to the picker bounds set on load, which are the reported transaction
        /// range. Each date change and the final call reload the grid, so one reset can query more
        /// than once.
        /// </summary>
        private void btnResetFilter_Click(object sender, EventArgs e) {
            dtpStartDate.Value = dtpStartDate.MinDate;
            dtpEndDate.Value = dtpEndDate.MaxDate;
            cmbbxCustomerName.SelectedIndex = -1;
            cmbbxInvoiceNo.SelectedIndex = -1;
            cmbbxTransactionType.SelectedIndex = -1;
            LoadTransactions();
        }

        /// <summary>
        /// Every date change reloads at once, including changes made by Load and by Reset Filters.
        /// </summary>
        private void dtpStartDate_ValueChanged(object sender, EventArgs e) {
            LoadTransactions();
        }

        private void dtpEndDate_ValueChanged(object sender, EventArgs e) {
            LoadTransactions();
        }
        /// <summary>
        /// Per row, a TransactionType of exactly Sale marks values Dr and anything else, including
        /// Purchase or an empty cell, marks them Cr. Weights get three decimals and amounts two,
        /// and zero shows blank: a Sale with FineGold 12.5 shows 12.500 Dr, a Purchase with Amount
        /// 2500 shows 2500.00 Cr.
        /// </summary>
        private void dgvDailyTransaction_CellFormatting(object? sender, DataGridViewCellFormattingEventArgs e) {
            var grid = dgvDailyTransaction;
            string colName = grid.Columns[e.ColumnIndex].Name;

            string transType = grid.Rows[e.RowIndex].Cells["TransactionType"].Value?.ToString() == "Sale" ? "Dr" : "Cr";
            if (colName == "FineGold" || colName == "FineSilver") {
                // Values that do not parse keep the grid's default formatting; FormattingApplied
                // tells the grid the new text is final.
                if (e.Value != null && decimal.TryParse(e.Value.ToString(), out decimal val)) {
                    if (val == 0)
                        e.Value = "";
                    else
                        e.Value = $"{val:0.000} {transType}";
                    e.FormattingApplied = true;
                }
            }
            if (colName == "Amount" && e.Value != null && decimal.TryParse(e.Value.ToString(), out decimal amt)) {
                if (amt == 0)
                    e.Value = "";
                else
                    e.Value = $"{amt:0.00} {transType}";
                e.FormattingApplied = true;
            }
        }
        /// <summary>
        /// Runs after every bind. Widths are fixed per column and the grid is resized to their sum
        /// plus Px(20); the eight values passed to Px total 1265, and the margin adds 20 more.
        /// </summary>
        private void dgvDailyTransaction_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e) {
            SetHeaderText();
            SetColumnOrder();
            dgvDailyTransaction.Columns["Date"]!.DefaultCellStyle.Format = "dd-MM-yyyy";
            dgvDailyTransaction.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvDailyTransaction.Columns["InvoiceNumber"].Width = this.Px(110);
            dgvDailyTransaction.Columns["CustomerName"].Width = this.Px(150);
            dgvDailyTransaction.Columns["Date"].Width = this.Px(115);
            dgvDailyTransaction.Columns["TransactionType"].Width = this.Px(170);
            dgvDailyTransaction.Columns["ItemName"].Width = this.Px(180);
            dgvDailyTransaction.Columns["FineGold"].Width = this.Px(180);
            dgvDailyTransaction.Columns["FineSilver"].Width = this.Px(180);
            dgvDailyTransaction.Columns["Amount"].Width = this.Px(180);
            int totalWidth = 0;

            // Sums every column's width, whether or not it is visible.
            foreach (DataGridViewColumn col in dgvDailyTransaction.Columns) {
                totalWidth += col.Width;
            }
            dgvDailyTransaction.Width = totalWidth + this.Px(20);
        }
        /// <summary>
        /// Esc closes the form from any control, ahead of that control's own handling. F2 clicks
        /// the focused button if there is one, otherwise Search; returning true stops further
        /// processing of the key.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {

            // ===== ESC → CLOSE FORM =====
            if (keyData == Keys.Escape) {
                Close();
                return true;
            }

            // ===== F2 → BUTTON CLICK (Context Based) =====
            if (keyData == Keys.F2) {
                // If focus is on a button → click that button
                if (this.ActiveControl is Button focusedButton) {
                    focusedButton.PerformClick();
                    return true;
                }

                // Otherwise → Default F2 action (Search)
                btnSearch.PerformClick();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Enter and Tab both move forward and Shift+Tab moves back through MoveNext and
        /// MovePrevious; returning true stops the default tab navigation.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData) {
            if (keyData == Keys.Enter || keyData == Keys.Tab) {
                MoveNext();
                return true;
            }

            if (keyData == (Keys.Shift | Keys.Tab)) {
                MovePrevious();
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }
        /// <summary>
        /// Forward cycle: start date, end date, transaction type, customer, invoice, Search, then
        /// the grid with its first row selected. Reset, Excel, PDF and Print lead back to the start
        /// date; the grid is left through its own KeyDown handler. Open combo lists are closed
        /// before leaving them, and from any other control nothing moves.
        /// </summary>
        private void MoveNext() {
            if (dtpStartDate.ContainsFocus) {
                dtpEndDate.Focus();
            } else if (dtpEndDate.ContainsFocus) {
                cmbbxTransactionType.Focus();
            } else if (cmbbxTransactionType.ContainsFocus) {
                cmbbxTransactionType.DroppedDown = false;
                cmbbxCustomerName.Focus();
            } else if (cmbbxCustomerName.ContainsFocus) {
                cmbbxCustomerName.DroppedDown = false;
                cmbbxInvoiceNo.Focus();
            } else if (cmbbxInvoiceNo.ContainsFocus) {
                cmbbxInvoiceNo.DroppedDown = false;
                btnSearch.Focus();
            } else if (btnSearch.ContainsFocus) {
                FocusDailyTransactionGrid();
            } else if (btnResetFilter.ContainsFocus) {
                btnExportExcel.Focus();
            } else if (btnExportExcel.ContainsFocus) {
                btnExportPdf.Focus();
            } else if (btnExportPdf.ContainsFocus) {
                btnPrint.Focus();
            } else if (btnPrint.ContainsFocus) {
                dtpStartDate.Focus();
            }
        }
        /// <summary>
        /// Steps back through the same chain; the start date has no predecessor, and from the grid
        /// focus goes back to Print.
        /// </summary>
        private void MovePrevious() {
            if (dtpEndDate.ContainsFocus) {
                dtpStartDate.Focus();
            } else if (cmbbxTransactionType.ContainsFocus) {
                dtpEndDate.Focus();
            } else if (cmbbxCustomerName.ContainsFocus) {
                cmbbxTransactionType.Focus();
            } else if (cmbbxInvoiceNo.ContainsFocus) {
                cmbbxCustomerName.Focus();
            } else if (btnSearch.ContainsFocus) {
                cmbbxInvoiceNo.Focus();
            } else if (btnResetFilter.ContainsFocus) {
                btnSearch.Focus();
            } else if (btnExportExcel.ContainsFocus) {
                btnResetFilter.Focus();
            } else if (btnExportPdf.ContainsFocus) {
                btnExportExcel.Focus();
            } else if (btnPrint.ContainsFocus) {
                btnExportPdf.Focus();
            } else if (dgvDailyTransaction.ContainsFocus) {
                btnPrint.Focus();
            }
        }
        /// <summary>
        /// With rows present, the current cell is row 0 in the lowest-index visible column, which
        /// after SetColumnOrder need not be the leftmost one on screen. With no rows the grid just
        /// takes focus.
        /// </summary>
        private void FocusDailyTransactionGrid() {

            if (dgvDailyTransaction.Rows.Count > 0 &&
                dgvDailyTransaction.Columns.Count > 0) {
                dgvDailyTransaction.Focus();
                dgvDailyTransaction.ClearSelection();
                int firstVisibleIndex = dgvDailyTransaction.Columns
                    .Cast<DataGridViewColumn>()
                    .First(c => c.Visible)
                    .Index;
                dgvDailyTransaction.CurrentCell =
                    dgvDailyTransaction.Rows[0].Cells[firstVisibleIndex];
                dgvDailyTransaction.Rows[0].Selected = true;
            } else {
                dgvDailyTransaction.Focus();
            }
        }

        /// <summary>
        /// Target when Enter or Tab passes the last cell of the last row.
        /// </summary>
        private void MoveOutOfGrid() {
            btnResetFilter.Focus();
        }
        private void ComboBox_Enter_Open(object sender, EventArgs e) {
            ComboBox? cmb = sender as ComboBox;
            if (cmb != null) {
                cmb.DroppedDown = true;
            }
        }
        /// <summary>
        /// DropDown style keeps the text editable, built-in autocomplete is turned off so only
        /// ComboBox_KeyUp_Common completes, and removing the handler before adding it leaves one
        /// subscription however often this runs.
        /// </summary>
        private void EnableComboAutoSelect(ComboBox cmb) {
            if (cmb == null) return;
            cmb.AutoCompleteMode = AutoCompleteMode.None;
            cmb.AutoCompleteSource = AutoCompleteSource.None;
            cmb.DropDownStyle = ComboBoxStyle.DropDown;
            cmb.KeyUp -= new KeyEventHandler(ComboBox_KeyUp_Common);
            cmb.KeyUp += new KeyEventHandler(ComboBox_KeyUp_Common);
        }

        /// <summary>
        /// Arrow, Enter, Tab, Back and Delete are skipped so moving or erasing does not re-complete
        /// the text. Otherwise it finds the first item starting with the typed text, ignoring case,
        /// selects it and highlights the untyped tail so the next keystroke replaces it: with items
        /// Sale and Purchase, typing pu selects Purchase with selection start 2 and length 6.
        /// </summary>
        private void ComboBox_KeyUp_Common(object? sender, KeyEventArgs e) {
            ComboBox? cmb = sender as ComboBox;
            if (cmb == null) return;
            // Shift let go after a capital letter: its KeyUp took the whole match as typed and put the caret at its end.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down ||
                e.KeyCode == Keys.Left || e.KeyCode == Keys.Right ||
                e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab || e.KeyCode == Keys.ShiftKey ||
                e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete) {
                return;
            }
            string typed = cmb.Text;
            if (string.IsNullOrWhiteSpace(typed)) return;
            int matchIndex = -1;
            for (int i = 0; i < cmb.Items.Count; i++) {
                string text = cmb.GetItemText(cmb.Items[i]);
                if (text.StartsWith(typed, StringComparison.OrdinalIgnoreCase)) {
                    matchIndex = i;
                    break;
                }
            }
            if (matchIndex >= 0) {
                cmb.SelectedIndex = matchIndex;
                cmb.SelectionStart = typed.Length;
                cmb.SelectionLength = cmb.Text.Length - typed.Length;
                cmb.DroppedDown = true;
            }
        }
        /// <summary>
        /// Enter and Tab step right and wrap to column 0 of the next row; SuppressKeyPress keeps
        /// the grid's own Enter move-down from also running. Left and Right stop at the row's ends.
        /// All moves use column Index, not display order.
        /// </summary>
        private void dgvDailyTransaction_KeyDown(object sender, KeyEventArgs e) {
            if (dgvDailyTransaction.CurrentCell == null)
                return;

            int row = dgvDailyTransaction.CurrentCell.RowIndex;
            int col = dgvDailyTransaction.CurrentCell.ColumnIndex;

            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab) {
                e.Handled = true;
                e.SuppressKeyPress = true;

                // If last column → move to first column of next row
                if (col == dgvDailyTransaction.Columns.Count - 1) {
                    // Rows.Count - 1 is the last data row because the grid allows no new-row
                    // placeholder.
                    if (row == dgvDailyTransaction.Rows.Count - 1) {
                        MoveOutOfGrid();
                    } else {
                        dgvDailyTransaction.CurrentCell =
                            dgvDailyTransaction.Rows[row + 1].Cells[0];
                    }
                } else {
                    // Move right (same row)
                    dgvDailyTransaction.CurrentCell =
                        dgvDailyTransaction.Rows[row].Cells[col + 1];
                }

            } else if (e.KeyCode == Keys.Right) {
                e.Handled = true;

                if (col < dgvDailyTransaction.Columns.Count - 1) {
                    dgvDailyTransaction.CurrentCell =
                        dgvDailyTransaction[col + 1, row];
                }

            } else if (e.KeyCode == Keys.Left) {
                e.Handled = true;

                if (col > 0) {
                    dgvDailyTransaction.CurrentCell =
                        dgvDailyTransaction[col - 1, row];
                }
            }
        }
    }
}
