/*
 * Records returns of purchased products against an earlier purchase invoice. Picking an invoice,
 * either directly or after an account narrows the list, fetches that purchase voucher and opens a
 * popup to choose its lines. The chosen lines are copied into the grid locked, with only the
 * Select tick editable; ticking a line unlocks its Pc, weights and rate. Every cell edit flows
 * through dgvSalesVoucher_CellEndEdit and RecalculateRow into RecalculateTotals, which sums ticked
 * rows only and applies discount, then tax. Saving sends the header and the ticked lines to the
 * returns service, while F10, Previous and Next reload stored return vouchers through
 * LoadVoucherByNo, whose flag stops the invoice handler from rebuilding the grid meanwhile.
 */
using DataAccessLayer.Models;
using DataAccessLayer.Models.Base;
using GoldSmith.Helpers;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using ServiceAccessLayer;
using ServiceAccessLayer.Interfaces;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Globalization;

namespace GoldSmith
{
    public partial class PurchaseProductsReturnForm : BaseForm
    {
        /// <summary>
        /// Services injected by the container. The two voucher services differ:
        /// _purchaseProductVoucherService reads the original purchase invoices, while
        /// _purchaseProductReturnsService numbers, reads and writes the return vouchers.
        /// </summary>
        private readonly IAccountService _accountService;
        private readonly IProductService _productService;
        private readonly IConfiguration _config;
        private readonly IServiceProvider _serviceProvider;
        private readonly IPurityStampService _purityStampService;
        private readonly IPurchaseProductVoucherService _purchaseProductVoucherService;
        private readonly IPurchaseProductReturnsService _purchaseProductReturnsService;
        /// <summary>
        /// Lookup lists filled once in PurchaseProductsReturnForm_Load. They are reused as combo
        /// sources, for product lookups by Id, and for the metal type that the rate and fine
        /// calculations depend on.
        /// </summary>
        List<Accounts> _accounts;

        List<Products> _products;

        List<PurityStamp> _purityStamps;

        List<UnitDetails> _unitDetailsList;

        List<ProductGroups> _productGroups;

        /// <summary>
        /// Read in the constructor from AppSettings:DefaultVoucherRowCount, falling back to 40 when
        /// the setting is missing or is not an integer.
        /// </summary>
        private readonly int _defaultRowCount;

        /// <summary>
        /// True while LoadVoucherByNo fills the form. FillGridFromInvoice consumes it once, so that
        /// selecting the stored invoice number does not open the product popup and replace the
        /// loaded lines.
        /// </summary>
        private bool _isLoadingVoucher;
        private int productColumnIndex = 1;
        /// <summary>
        /// Stays true until the end of the Load handler, so that cmbInvoiceNo_SelectedIndexChanged
        /// ignores selections made while the combos are being bound.
        /// </summary>
        private bool _isLoading = true;
        /// <summary>
        /// Set when type-ahead in the invoice box changes the selection with its handler detached.
        /// The Enter key in ProcessCmdKey then runs the invoice handler once to perform the
        /// deferred load.
        /// </summary>
        private bool _invoiceTypedPending;

        /// <summary>
        /// Its PrintPage handler draws the voucher; btnPrint_Click passes it to
        /// UtilityHelper.ShowPrintPreview.
        /// </summary>
        private PrintDocument printDocument1 = new PrintDocument();
        /// <summary>
        /// Wires events and stores the services. No data is loaded here: the lookup lists and combo
        /// sources are only filled in PurchaseProductsReturnForm_Load, so nothing may read them
        /// before the form loads.
        /// </summary>
        public PurchaseProductsReturnForm(IProductService productService, IConfiguration config, IPurityStampService purityStampService, IAccountService accountService, IServiceProvider serviceProvider, IPurchaseProductVoucherService purchaseProductVoucherService, IPurchaseProductReturnsService purchaseProductReturnsService)
        {
            InitializeComponent();
            // Recentres the heading whenever the form is resized.
            this.Resize += (s, e) => PositionHeading();
            this.cmbAccount.Enter += ComboBox_Enter_Open;
            this.cmbInvoiceNo.Enter += ComboBox_Enter_Open;
            this.btnPrint.Click += btnPrint_Click;
            printDocument1.PrintPage += PrintDocument1_PrintPage;

            _config = config;
            _serviceProvider = serviceProvider;
            _accountService = accountService;
            _productService = productService;
            _purityStampService = purityStampService;
            _purchaseProductVoucherService = purchaseProductVoucherService;
            _purchaseProductReturnsService = purchaseProductReturnsService;
            _defaultRowCount = int.TryParse(_config["AppSettings:DefaultVoucherRowCount"], out int count) ? count : 40;
            // Created here rather than in InitializeComponent, and kept invisible. It holds the Id
            // of a loaded return voucher; btnSave_Click reads it to choose between updating (Id
            // above 0) and creating.
            txtHiddenVoucherId = new TextBox();
            txtHiddenVoucherId.Visible = false;
            this.Controls.Add(txtHiddenVoucherId);

           

            // Header styling: visual styles are switched off so that the MistyRose header
            // background set next actually shows.
            dgvSalesVoucher.RowHeadersWidth = 4;
            dgvSalesVoucher.EnableHeadersVisualStyles = false;
            dgvSalesVoucher.ColumnHeadersDefaultCellStyle.BackColor = Color.MistyRose;
            dgvSalesVoucher.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            dgvSalesVoucher.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            dgvSalesVoucher.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            cmbAccount.AutoCompleteSource = AutoCompleteSource.CustomSource;
            cmbAccount.DropDownStyle = ComboBoxStyle.DropDown;

            // ✅ Cache column index for safe usage everywhere
            productColumnIndex = dgvSalesVoucher.Columns["Product"].Index;



            // Dirty-state commit makes checkbox ticks reach CellValueChanged at once.
            // CellContentClick locks or unlocks a row when Select is ticked, and CellEndEdit does
            // the row arithmetic.
            dgvSalesVoucher.CurrentCellDirtyStateChanged += dgvSalesVoucher_CurrentCellDirtyStateChanged;
            dgvSalesVoucher.CellContentClick += dgvSalesVoucher_CellContentClick;
            dgvSalesVoucher.CellValueChanged += dgvSalesVoucher_CellValueChanged;
            dgvSalesVoucher.CellEndEdit += dgvSalesVoucher_CellEndEdit;
            // Removing each KeyDown handler before adding it keeps a single KeyDown subscription
            // per header combo, even if this code runs again.
            cmbAccount.KeyDown -= ComboBox_KeyDown;
            cmbAccount.KeyDown += ComboBox_KeyDown;
            cmbAccount.Enter -= ComboBox_Enter_Open;
            cmbAccount.Enter += ComboBox_Enter_Open;
            cmbInvoiceNo.KeyDown -= ComboBox_KeyDown;
            cmbInvoiceNo.KeyDown += ComboBox_KeyDown;
            cmbInvoiceNo.Enter -= ComboBox_Enter_Open;
            cmbInvoiceNo.Enter += ComboBox_Enter_Open;

        }
        /// <summary>
        /// Changes only the displayed Rate text. A parseable value such as 65000 shows as "65000.00
        /// /gm" while the cell value stays unchanged, so the arithmetic, which parses Value or Tag,
        /// never sees the suffix. Text that already contains "/gm" or does not parse is shown as it
        /// is.
        /// </summary>
        private void dgvSalesVoucher_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dgvSalesVoucher.Columns[e.ColumnIndex].Name == "Rate" && e.Value != null)
            {
                var val = e.Value.ToString();

                // Only add "/gm" if not already there
                if (!val.Contains("/gm") && decimal.TryParse(val, out decimal rateValue))
                {
                    e.Value = rateValue.ToString("0.00") + " /gm";
                    e.FormattingApplied = true;
                }
            }
        }
        /// <summary>
        /// Swallows grid data errors instead of letting the grid throw, for instance a combo cell
        /// whose stored Id is not in its list.
        /// </summary>
        private void dgvSalesVoucher_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;  // prevent crash on bad values
        }


        /// <summary>
        /// Builds the layout, loads every lookup list from the services, binds the combo columns
        /// and header combos, and shows the next return number. _isLoading is cleared only near the
        /// end, after all combos are bound, so no invoice loads during setup.
        /// </summary>
        private void PurchaseProductsReturnForm_Load(object sender, EventArgs e)
        {

            dgvSalesVoucher.CellFormatting += dgvSalesVoucher_CellFormatting;
            dgvSalesVoucher.DataError += dgvSalesVoucher_DataError;



            this.WindowState = FormWindowState.Maximized;
            this.AutoScroll = true;


            // ✅ Make sure DataGridView will actually apply widths
            dgvSalesVoucher.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            // Grid size and column widths are passed through Px instead of using the designer
            // values. The grid's Right and Bottom, used below for the summary positions, depend on
            // them.
            dgvSalesVoucher.Width = this.Px(1530);
            dgvSalesVoucher.Height = this.Px(250);
            // Make the rows a little taller
            dgvSalesVoucher.RowTemplate.Height = this.Px(22);





            // ✅ Apply matching column widths from Designer.cs
            dgvSalesVoucher.Columns["Select"].Width = this.Px(60);              // Checkbox
            dgvSalesVoucher.Columns["SerialNumb"].Width = this.Px(50);            // S.N
            dgvSalesVoucher.Columns["ProductGroup"].Width = this.Px(90);          // Product Group
            dgvSalesVoucher.Columns["Product"].Width = this.Px(80);               // Product
            dgvSalesVoucher.Columns["PurityStamp"].Width = this.Px(100);          // Purity/Stamp
            dgvSalesVoucher.Columns["Unit"].Width = this.Px(60);                  // Unit
            dgvSalesVoucher.Columns["Pc"].Width = this.Px(50);                    // Pc
            dgvSalesVoucher.Columns["GrossWt"].Width = this.Px(80);               // Gross Wt
            dgvSalesVoucher.Columns["LessWt"].Width = this.Px(80);                // Less Wt
            dgvSalesVoucher.Columns["NetWt"].Width = this.Px(80);                 // Net Wt
            dgvSalesVoucher.Columns["Tounch"].Width = this.Px(80);                // Tounch
            dgvSalesVoucher.Columns["Wastage"].Width = this.Px(80);               // Wastage
            dgvSalesVoucher.Columns["LaborCharge"].Width = this.Px(80);           // Labor Charge
            dgvSalesVoucher.Columns["LaborOn"].Width = this.Px(80);               // Labor On
            dgvSalesVoucher.Columns["TotalLaborCharge"].Width = this.Px(90);      // Total Labor Charge
            dgvSalesVoucher.Columns["Rate"].Width = this.Px(90);                  // Rate
            dgvSalesVoucher.Columns["FineGold"].Width = this.Px(90);              // Fine Gold
            dgvSalesVoucher.Columns["FineSilver"].Width = this.Px(90);            // Fine Silver
            dgvSalesVoucher.Columns["Amount"].Width = this.Px(110);               // Amount

            // First placement of the summary boxes relative to the grid. PositionSummaryControls,
            // at the end of this method, places them again from the form's client width, so those
            // later positions are the ones shown.
            int gridRightEdge = dgvSalesVoucher.Right - this.Px(290);  // Right edge of grid
            int summaryY = dgvSalesVoucher.Bottom + this.Px(15);    // Just below grid

            lblTotalFineGold.Location = new System.Drawing.Point(gridRightEdge, summaryY);
            txtTotalFineGold.Location = new System.Drawing.Point(gridRightEdge + this.Px(130), summaryY - this.Px(3));

            lblTotalFineSilver.Location = new System.Drawing.Point(gridRightEdge, summaryY + this.Px(45));
            txtTotalFineSilver.Location = new System.Drawing.Point(gridRightEdge + this.Px(130), summaryY + this.Px(42));

            lblTotalAmount.Location = new System.Drawing.Point(gridRightEdge, summaryY + this.Px(90));
            txtTotalAmount.Location = new System.Drawing.Point(gridRightEdge + this.Px(130), summaryY + this.Px(87));

            lblDiscount.Location = new System.Drawing.Point(gridRightEdge, summaryY + this.Px(135));
            txtDiscount.Location = new System.Drawing.Point(gridRightEdge + this.Px(130), summaryY + this.Px(132));
            lblTaxCharges.Location = new System.Drawing.Point(gridRightEdge, summaryY + this.Px(180));
            txtTaxCharges.Location = new System.Drawing.Point(gridRightEdge + this.Px(130), summaryY + this.Px(177));
            lblFinalAmount.Location = new System.Drawing.Point(gridRightEdge, summaryY + this.Px(225));
            txtFinalAmount.Location = new System.Drawing.Point(gridRightEdge + this.Px(130), summaryY + this.Px(222));




            // Runs only when the form sits in an MDI parent and is not maximized. It fills the
            // parent's client area less the margins: with margins of 10, 5 and 70 after Px, a
            // 1600×900 area gives a form 1580 wide and 825 high at (10, 5).
            if (this.MdiParent != null && this.WindowState != FormWindowState.Maximized)
            {
                var area = this.MdiParent.MdiClientArea();

                int sideMargin = this.Px(10);     // left/right spacing only
                int topMargin = this.Px(5);      // slightly higher up
                int bottomMargin = this.Px(70);   // more space at bottom

                int width = area.Width - sideMargin * 2;
                int height = area.Height - (topMargin + bottomMargin);

                this.Location = new Point(sideMargin, topMargin);
                this.Size = new Size(width, height);
            }




            // Rows come only from an invoice or a stored voucher, so the blank new row is
            // disabled. The lists loaded next feed the combo columns and the lookups by Id.
            dgvSalesVoucher.AllowUserToAddRows = false;
            _accounts = _accountService.GetAllAccounts().ToList();
            _products = _productService.GetAllProducts();
            _unitDetailsList = _productService.GetUnits().ToList();
            _purityStamps = _purityStampService
                .GetAll().ToList();
            _productGroups = _productService.GetProductGroups();



            // Single-cell selection with EditOnEnter puts each focused cell straight into edit.
            // StandardTab false leaves Tab to the grid, where dgvSalesVoucher_KeyDown handles it.
            dgvSalesVoucher.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvSalesVoucher.MultiSelect = false;
            dgvSalesVoucher.EditMode = DataGridViewEditMode.EditOnEnter;
            dgvSalesVoucher.StandardTab = false;

            dgvSalesVoucher.KeyDown -= dgvSalesVoucher_KeyDown;
            dgvSalesVoucher.KeyDown += dgvSalesVoucher_KeyDown;
            dgvSalesVoucher.EditingControlShowing -= dgvSalesVoucher_EditingControlShowing;
            dgvSalesVoucher.EditingControlShowing += dgvSalesVoucher_EditingControlShowing;


            // Column-wide sources show names but store Ids. FillGridFromInvoice later narrows
            // Product and PurityStamp, cell by cell, to the row's product group.
            if (dgvSalesVoucher.Columns["ProductGroup"] is DataGridViewComboBoxColumn cmbProductGroup)
            {
                cmbProductGroup.DataSource = _productGroups;
                cmbProductGroup.DisplayMember = "Name";  // Show product name
                cmbProductGroup.ValueMember = "Id";      // Store ProductGroups ID
            }
            if (dgvSalesVoucher.Columns["Product"] is DataGridViewComboBoxColumn cmbProductColumn)
            {
                cmbProductColumn.DataSource = _products;
                cmbProductColumn.DisplayMember = "Name";  // Show product name
                cmbProductColumn.ValueMember = "Id";      // Store product ID



            }
            if (dgvSalesVoucher.Columns["PurityStamp"] is DataGridViewComboBoxColumn cmbPurityColumn)
            {
                cmbPurityColumn.DataSource = _purityStamps;
                cmbPurityColumn.DisplayMember = "PurityName";
                cmbPurityColumn.ValueMember = "Id";
            }


            if (dgvSalesVoucher.Columns["Unit"] is DataGridViewComboBoxColumn cmbUnitColumn)
            {
                cmbUnitColumn.DataSource = _unitDetailsList;
                cmbUnitColumn.DisplayMember = "Unit";
                cmbUnitColumn.ValueMember = "Id";

            }

            // Shows the number a new return would get. btnSave_Click reuses this text as the
            // voucher number when it parses.
            txtVoucherNo.Text = _purchaseProductReturnsService.GenerateNextVoucherNo().ToString();
            // Selection colours match the normal cell colours, so the focused cell is not
            // highlighted.
            dgvSalesVoucher.DefaultCellStyle.SelectionBackColor = dgvSalesVoucher.DefaultCellStyle.BackColor;
            dgvSalesVoucher.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;


            // DisplayMember and ValueMember are set before DataSource so the bound items show
            // names at once. SelectedIndex -1 leaves no account chosen.
            cmbAccount.DisplayMember = "Name";
            cmbAccount.ValueMember = "Id";

            cmbAccount.DataSource = _accounts;
            cmbAccount.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbAccount.SelectedIndex = -1;
            // The invoice handler is detached while every purchase voucher is bound, so binding
            // cannot load an invoice. This runs after the account was cleared, so the box starts
            // with all invoices rather than one account's.
            this.cmbInvoiceNo.SelectedIndexChanged -= new System.EventHandler(this.cmbInvoiceNo_SelectedIndexChanged);
            LoadAllInvoices();
            this.cmbInvoiceNo.SelectedIndexChanged += new System.EventHandler(this.cmbInvoiceNo_SelectedIndexChanged);


            UtilityHelper.AddAsteriskToLabel(this, lblDate);
            UtilityHelper.AddAsteriskToLabel(this, lblAccount);
            UtilityHelper.AddAsteriskToLabel(this, lblInvoiceNumber);
            // From here on, selecting an invoice loads it.
            _isLoading = false;
            this.dtpDate.Focus();

            EnableComboAutoSelect(cmbAccount);
            EnableComboAutoSelect(cmbInvoiceNo);

            // Final placement of the heading and summary controls, after the window has been
            // maximized.
            PositionHeading();
            PositionSummaryControls();
        }
        /// <summary>
        /// Places the six summary labels in one column, starting Px(420) left of the client's right
        /// edge and Px(20) below the grid. Each text box sits Px(150) right of its label, and rows
        /// are Px(40) apart, so the Final Return Amt row ends up Px(200) below the first.
        /// </summary>
        private void PositionSummaryControls()
        {
            // Move down-left a bit to keep visual balance
            int gridRightEdge = this.ClientSize.Width - this.Px(420); // Shifted left
            int summaryY = dgvSalesVoucher.Bottom + this.Px(20);   // Slightly lower to avoid overlap

            // Total Fine Gold
            lblTotalFineGold.Location = new System.Drawing.Point(gridRightEdge, summaryY);
            txtTotalFineGold.Location = new System.Drawing.Point(gridRightEdge + this.Px(150), summaryY);

            // Total Fine Silver
            lblTotalFineSilver.Location = new System.Drawing.Point(gridRightEdge, summaryY + this.Px(40));
            txtTotalFineSilver.Location = new System.Drawing.Point(gridRightEdge + this.Px(150), summaryY + this.Px(40));

            // Total Amount
            lblTotalAmount.Location = new System.Drawing.Point(gridRightEdge, summaryY + this.Px(80));
            txtTotalAmount.Location = new System.Drawing.Point(gridRightEdge + this.Px(150), summaryY + this.Px(80));

            // Discount
            lblDiscount.Location = new System.Drawing.Point(gridRightEdge, summaryY + this.Px(120));
            txtDiscount.Location = new System.Drawing.Point(gridRightEdge + this.Px(150), summaryY + this.Px(120));

            // Tax Charges
            lblTaxCharges.Location = new System.Drawing.Point(gridRightEdge, summaryY + this.Px(160));
            txtTaxCharges.Location = new System.Drawing.Point(gridRightEdge + this.Px(150), summaryY + this.Px(160));

            // Final Return Amount
            lblFinalAmount.Location = new System.Drawing.Point(gridRightEdge, summaryY + this.Px(200));
            txtFinalAmount.Location = new System.Drawing.Point(gridRightEdge + this.Px(150), summaryY + this.Px(200));
        }


        /// <summary>
        /// Opens the drop-down as soon as a header combo gets focus.
        /// </summary>
        private void ComboBox_Enter_Open(object sender, EventArgs e)
        {
            if (sender is ComboBox combo)
            {
                // Auto open dropdown on enter
                combo.DroppedDown = true;
            }
        }

        /// <summary>
        /// Draws the return at fixed positions: the title, then voucher number, date and account,
        /// then a Product/Wt/Rate/Amount table and the final amount. Each table row adds 25 to y,
        /// and all output goes onto a single page.
        /// </summary>
        private void PrintDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            Font titleFont = new Font("Segoe UI", 18, FontStyle.Bold);
            Font normalFont = new Font("Segoe UI", 10, FontStyle.Regular);
            Font boldFont = new Font("Segoe UI", 10, FontStyle.Bold);

            int y = 40;

            // Header
            g.DrawString("PURCHASE PRODUCT RETURN", titleFont, Brushes.Black, 250, y);
            y += 50;



            // Voucher Info
            g.DrawString("Voucher No : " + txtVoucherNo.Text, boldFont, Brushes.Black, 50, y);
            g.DrawString("Date : " + dtpDate.Text, boldFont, Brushes.Black, 500, y);
            y += 30;
            g.DrawString("Account : " + cmbAccount.Text, boldFont, Brushes.Black, 50, y);


            y += 40;

            // Table Header
            g.DrawString("Product", boldFont, Brushes.Black, 50, y);
            g.DrawString("Wt", boldFont, Brushes.Black, 250, y);
            g.DrawString("Rate", boldFont, Brushes.Black, 350, y);
            g.DrawString("Amount", boldFont, Brushes.Black, 500, y);
            y += 25;

            g.DrawLine(Pens.Black, 40, y, 700, y);
            y += 10;
            // Table Rows
            bool anyTicked = dgvSalesVoucher.Rows.Cast<DataGridViewRow>().Any(r => !r.IsNewRow && Convert.ToBoolean(r.Cells["Select"].Value));

            foreach (DataGridViewRow row in dgvSalesVoucher.Rows)
            {
                if (row.IsNewRow) continue;
                if (anyTicked && !Convert.ToBoolean(row.Cells["Select"].Value)) continue; // only the lines ticked for return

                if (row.Cells["Product"].Value != null)
                {



                    // FormattedValue gives the product name the combo cell shows, not its stored
                    // Id. Weight, rate and amount print as their raw cell values.
                    string product = Convert.ToString(row.Cells["Product"].FormattedValue);
                    string wt = Convert.ToString(row.Cells["NetWt"].Value);

                    string rate = Convert.ToString(row.Cells["Rate"].Value);

                    string amount = Convert.ToString(row.Cells["Amount"].Value);

                    g.DrawString(product, normalFont, Brushes.Black, 50, y);
                    g.DrawString(wt, normalFont, Brushes.Black, 250, y);
                    g.DrawString(rate, normalFont, Brushes.Black, 350, y);
                    g.DrawString(amount, normalFont, Brushes.Black, 500, y);

                    y += 25;
                }
            }

            y += 20;
            g.DrawLine(Pens.Black, 40, y, 700, y);

            // Footer
            y += 20;
            g.DrawString("Final Amount : " + txtFinalAmount.Text, titleFont, Brushes.Black, 400, y);
        }

        /// <summary>
        /// Binds every purchase voucher to the invoice box, showing and storing VoucherNo, with
        /// nothing selected. When the service returns null or an empty list, the box keeps whatever
        /// it held before.
        /// </summary>
        private void LoadAllInvoices()
        {
            var vouchers = _purchaseProductVoucherService.GetAllVouchers();

            if (vouchers != null && vouchers.Any())
            {
                cmbInvoiceNo.DataSource = vouchers;
                cmbInvoiceNo.DisplayMember = "VoucherNo";   // shown in dropdown
                cmbInvoiceNo.ValueMember = "VoucherNo";     // stored value
                cmbInvoiceNo.SelectedIndex = -1;
                EnableComboAutoSelect(cmbAccount);
                EnableComboAutoSelect(cmbInvoiceNo);

            }


        }
        /// <summary>
        /// Replaces the built-in autocomplete with the ComboBox_KeyUp_Common type-ahead. The
        /// handler is removed before it is added, so repeated calls, as from Load and
        /// LoadAllInvoices, keep one subscription.
        /// </summary>
        private void EnableComboAutoSelect(System.Windows.Forms.ComboBox cmb)
        {
            if (cmb == null) return;

            cmb.KeyUp -= ComboBox_KeyUp_Common;
            cmb.KeyUp += ComboBox_KeyUp_Common;

            cmb.DropDownStyle = ComboBoxStyle.DropDown;
            cmb.AutoCompleteMode = AutoCompleteMode.None;
            cmb.AutoCompleteSource = AutoCompleteSource.None;
        }


        /// <summary>
        /// Prefix type-ahead: FindString returns the first item starting with the typed text. The
        /// code selects that item, then selects its untyped remainder so the next key overwrites
        /// it. For example, with items "101" and "1025", typing "10" selects "101" with
        /// SelectionStart 2 and SelectionLength 1.
        /// </summary>
        private void ComboBox_KeyUp_Common(object sender, KeyEventArgs e)
        {
            try
            {
                if (!(sender is ComboBox cmb))
                    return;

                if (cmb.IsDisposed || !cmb.IsHandleCreated)
                    return;

                // Navigation and deletion keys are skipped, so arrows and Backspace are not undone
                // by a fresh match.
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down ||
                    e.KeyCode == Keys.Left || e.KeyCode == Keys.Right ||
                    e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab ||
                    e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
                    return;

                string typed = cmb.Text;
                if (string.IsNullOrWhiteSpace(typed))
                    return;

                int index = cmb.FindString(typed);
                if (index >= 0)
                {

                    // For the invoice box, the selection changes with its handler detached, so
                    // type-ahead does not fetch an invoice and open the popup on every keystroke.
                    // _invoiceTypedPending records that a load is owed when the match differs from
                    // the current selection.
                    bool isInvoice = cmb == cmbInvoiceNo;
                    if (isInvoice && cmb.SelectedIndex != index) _invoiceTypedPending = true;
                    if (isInvoice) cmb.SelectedIndexChanged -= cmbInvoiceNo_SelectedIndexChanged;
                    cmb.SelectedIndex = index;
                    if (isInvoice) cmb.SelectedIndexChanged += cmbInvoiceNo_SelectedIndexChanged;

                    // keep typed characters highlighted
                    cmb.SelectionStart = typed.Length;
                    cmb.SelectionLength = cmb.Text.Length - typed.Length;

                    if (!cmb.DroppedDown)
                        cmb.DroppedDown = true;
                }

            }
            catch (ObjectDisposedException)
            {
                // safe to ignore for MDI-based forms
            }
            catch (InvalidOperationException)
            {
                // control may be closing — ignore
            }
        }

        /// <summary>
        /// Form-level keys. Enter and Tab walk a fixed chain: date, invoice, account, grid, the six
        /// summary boxes, then Save. Escape closes the form, and F2 commits any grid edit and
        /// clicks Save; every other key goes to the base form.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // ENTER → move to next control or jump to Total Fine Gold
            if (keyData == Keys.Enter || keyData == Keys.Tab)
            {

                // If active field is the grid
                if (dgvSalesVoucher.ContainsFocus)
                {
                    // The edit is committed first so that CellEndEdit recalculates before focus
                    // moves. The move is queued with BeginInvoke so it runs after the current key
                    // has been handled.
                    dgvSalesVoucher.EndEdit();
                    dgvSalesVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    this.BeginInvoke(new Action(() => MoveToNextCellOrControl()));
                    return true;
                }

                // Date → Invoice
                if (dtpDate.Focused)
                {
                    cmbInvoiceNo.Focus();
                    cmbInvoiceNo.DroppedDown = true;
                    return true;
                }
                // Leaving the invoice box requires a selection. If the choice came from
                // type-ahead, the invoice handler is called here, once, to load the invoice before
                // focus moves to the account.
                if (cmbInvoiceNo.Focused)
                {
                    if (cmbInvoiceNo.SelectedIndex == -1)
                    {
                        MessageBox.Show("Please Select Invoice");
                        cmbInvoiceNo.Focus();
                        return true;
                    }
                    if (_invoiceTypedPending)
                    {
                        _invoiceTypedPending = false;
                        cmbInvoiceNo_SelectedIndexChanged(cmbInvoiceNo, EventArgs.Empty);
                    }
                    cmbAccount.Focus();
                    cmbAccount.DroppedDown = true;
                    return true;
                }

                // Leaving the account box also requires a selection; the grid then takes focus on
                // its first editable cell.
                if (cmbAccount.Focused)
                {
                    if (cmbAccount.SelectedIndex == -1)
                    {
                        MessageBox.Show("Please Select Account");
                        cmbAccount.Focus();
                        return true;
                    }

                    // move into grid first
                    MoveFocusToGridFirstCell();
                    return true;
                }

                // After summary section → Move linearly to Save button
                if (txtTotalFineGold.Focused) { txtTotalFineSilver.Focus(); return true; }
                if (txtTotalFineSilver.Focused) { txtTotalAmount.Focus(); return true; }
                if (txtTotalAmount.Focused) { txtDiscount.Focus(); return true; }
                if (txtDiscount.Focused) { txtTaxCharges.Focus(); return true; }
                if (txtTaxCharges.Focused) { txtFinalAmount.Focus(); return true; }
                if (txtFinalAmount.Focused) { btnSave.Focus(); return true; }



                // Default action
                SelectNextControl(ActiveControl, true, true, true, true);
                return true;
            }

            // ESC → Close form
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }

            if (keyData == Keys.F2)
            {
                if (dgvSalesVoucher.ContainsFocus)
                {
                    dgvSalesVoucher.EndEdit();
                    dgvSalesVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
                btnSave.PerformClick();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Scans rows, then columns, for the first cell that IsEditableCell accepts. After an
        /// invoice load only Select cells are editable, so this is usually row 0's Select cell. An
        /// empty grid sends the user back to the invoice box, and a grid with no editable cell
        /// sends focus to Save.
        /// </summary>
        private void MoveFocusToGridFirstCell()
        {
            if (dgvSalesVoucher.Rows.Count == 0)
            {
                MessageBox.Show("No products found for this invoice.");
                cmbInvoiceNo.Focus();
                return;
            }

            for (int r = 0; r < dgvSalesVoucher.Rows.Count; r++)
            {
                for (int c = 0; c < dgvSalesVoucher.Columns.Count; c++)
                {
                    if (IsEditableCell(r, c))
                    {
                        dgvSalesVoucher.Focus();
                        dgvSalesVoucher.CurrentCell = dgvSalesVoucher.Rows[r].Cells[c];
                        dgvSalesVoucher.BeginEdit(true);
                        return;
                    }
                }
            }

            // If no editable cell, safely move to next control (Save)
            btnSave.Focus(); 
        }

        /// <summary>
        /// Moves to the next editable cell to the right in the current row, else to the first
        /// editable cell of the next row, else out of the grid to txtTotalFineGold. It looks only
        /// one row ahead, so a row with no editable cell ends the walk even when rows below it have
        /// some.
        /// </summary>
        private void MoveToNextCellOrControl()
        {
            if (dgvSalesVoucher.CurrentCell == null)
                return;

            int rowIndex = dgvSalesVoucher.CurrentCell.RowIndex;

            // 1️⃣ Move right in the current row
            for (int colIndex = dgvSalesVoucher.CurrentCell.ColumnIndex + 1;
                 colIndex < dgvSalesVoucher.Columns.Count;
                 colIndex++)
            {
                if (IsEditableCell(rowIndex, colIndex))
                {
                    dgvSalesVoucher.CurrentCell = dgvSalesVoucher.Rows[rowIndex].Cells[colIndex];
                    dgvSalesVoucher.BeginEdit(true);
                    return;
                }
            }

            // 2️⃣ Move to next row (first editable cell)
            if (rowIndex + 1 < dgvSalesVoucher.Rows.Count)
            {
                for (int colIndex = 0; colIndex < dgvSalesVoucher.Columns.Count; colIndex++)
                {
                    if (IsEditableCell(rowIndex + 1, colIndex))
                    {
                        dgvSalesVoucher.CurrentCell = dgvSalesVoucher.Rows[rowIndex + 1].Cells[colIndex];
                        dgvSalesVoucher.BeginEdit(true);
                        return;
                    }
                }
            }

            // 3️⃣ No more editable cells → Exit grid → Focus to Total Fine Gold
            this.ActiveControl = null;
            txtTotalFineGold.Focus();
            txtTotalFineGold.SelectAll();
        }

        /// <summary>
        /// Checks if a grid cell is visible,
        /// editable, enabled, and not read-only.
        /// </summary>
        private bool IsEditableCell(int rowIndex, int colIndex)
        {
            if (rowIndex < 0 || colIndex < 0)
                return false;

            var col = dgvSalesVoucher.Columns[colIndex];
            var cell = dgvSalesVoucher.Rows[rowIndex].Cells[colIndex];

            if (!col.Visible)
                return false;
            if (col.ReadOnly || cell.ReadOnly)
                return false;

            return true;
        }

        /// <summary>
        /// Triggered whenever the editing control is
        /// displayed. Automatically opens the dropdown list.
        /// </summary>
        private void dgvSalesVoucher_EditingControlShowing(
            object sender,
            DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses its editing combo, so KeyDown is removed before being added to keep
            // one subscription. The drop-down opens as soon as a combo cell enters edit.
            if (e.Control is ComboBox combo
                && dgvSalesVoucher.CurrentCell is DataGridViewComboBoxCell)
            {
                combo.DroppedDown = true;
                combo.Focus();
                combo.KeyDown -= GridComboBox_KeyDown;
                combo.KeyDown += GridComboBox_KeyDown;
            }
        }

        /// <summary>
        /// Handles Enter key inside combo popup selection.
        /// Saves value, closes dropdown and moves to next cell.
        /// </summary>
        private void GridComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // SuppressKeyPress stops the Enter or Tab from also reaching the grid, which would
            // move the cell a second time. The queued move runs after the commit.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;

                if (sender is ComboBox combo)
                    combo.DroppedDown = false;

                dgvSalesVoucher.EndEdit();
                dgvSalesVoucher.CommitEdit(
                    DataGridViewDataErrorContexts.Commit);

                this.BeginInvoke(new Action(() =>
                {
                    MoveToNextCellOrControl();
                }));
            }
        }

        /// <summary>
        /// Enter key logic for normal grid cells.
        /// </summary>
        private void dgvSalesVoucher_KeyDown(object sender, KeyEventArgs e)
        {
            // The same commit-then-queued-move as in ProcessCmdKey, for keys that reach the grid
            // itself.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                dgvSalesVoucher.EndEdit();
                dgvSalesVoucher.CommitEdit(
                    DataGridViewDataErrorContexts.Commit);

                this.BeginInvoke(new Action(() =>
                {
                    MoveToNextCellOrControl();
                }));

                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Enter in a header combo ends any open grid edit so the grid's value is committed;
        /// Handled stops the combo from processing the key further.
        /// </summary>
        private void ComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                dgvSalesVoucher.EndEdit(); // << critical
                e.Handled = true;
            }
        }












        /// <summary>
        /// Centres the title across the client area. For example, a client width of 1684 and a
        /// label width of 650 after Px give Left = 517. The designer places the label above the top
        /// edge, so this method must run for the title to be seen; it runs on Load and on every
        /// resize.
        /// </summary>
        private void PositionHeading()
        {
            lblVousher.AutoSize = false;
            lblVousher.TextAlign = ContentAlignment.MiddleCenter;

            // Size
            lblVousher.Width = this.Px(650); // wide enough for "PURCHASE PRODUCT RETURNS"
            lblVousher.Height = this.Px(40);

            // Center horizontally
            lblVousher.Left = (this.ClientSize.Width - lblVousher.Width) / 2;

            // Place above the DataGridView
            lblVousher.Top = this.Px(10);
            // small offset from top

            // Bold font & visible color
            lblVousher.Font = new System.Drawing.Font("Segoe UI", 18, FontStyle.Bold);
            lblVousher.ForeColor = System.Drawing.Color.Black;
            lblVousher.BackColor = System.Drawing.Color.Transparent;

            // Bring to front so it's visible above other panels/grid
            lblVousher.BringToFront();
            lblVousher.Visible = true;
        }




        /// <summary>
        /// Any exception from preview or printing is shown as a message instead of escaping the
        /// click.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                UtilityHelper.ShowPrintPreview(printDocument1);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Print Error : " + ex.Message);
            }
        }
        /// <summary>
        /// Returns the form to a new voucher: hidden Id 0 so the next save creates, a freshly
        /// generated number, today's date, an empty grid and zero totals. Clearing an account that
        /// was selected runs the null branch of cmbAccount_SelectedIndexChanged, which unbinds the
        /// invoice list.
        /// </summary>
        private void ClearForm()
        {

            txtHiddenVoucherId.Text = "0";
            txtVoucherNo.Text = _purchaseProductReturnsService.GenerateNextVoucherNo().ToString();
            dtpDate.Value = DateTime.Today;

            dgvSalesVoucher.Rows.Clear();

            txtTotalAmount.Text = "0.00";
            txtTotalFineGold.Text = "0.00";
            txtTotalFineSilver.Text = "0.00";
            txtDiscount.Text = "0.00";
            txtTaxCharges.Text = "0.00";
            txtFinalAmount.Text = "0.00";

            cmbAccount.SelectedIndex = -1;
            dtpDate.Focus();

        }


        /// <summary>
        /// F10 in the voucher number box loads the stored return with that number; non-numeric text
        /// is ignored. The box is read-only but still receives keys.
        /// </summary>
        private void txtVoucherNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F10)
            {
                if (int.TryParse(txtVoucherNo.Text, out int voucherNo))
                {

                    LoadVoucherByNo(voucherNo);
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Shows a stored return voucher: its header, its non-deleted lines with Select cleared,
        /// and its saved totals rather than recalculated ones. _isLoadingVoucher stays set for the
        /// whole load, so that selecting the invoice number below makes FillGridFromInvoice return
        /// without the popup. The finally block clears the flag even when the voucher is missing.
        /// </summary>
        private void LoadVoucherByNo(int voucherNo)
        {
            _isLoadingVoucher = true;
            try
            {
                var voucher = _purchaseProductReturnsService
                                .GetVoucherByNumber(voucherNo);

                if (voucher == null)
                {
                    MessageBox.Show("Voucher not found.");
                    return;
                }

                dgvSalesVoucher.Rows.Clear();

                txtHiddenVoucherId.Text = voucher.Id.ToString();
                txtVoucherNo.Text = voucher.VoucherNo.ToString();
                dtpDate.Value = voucher.VoucherDate;

                // Setting the account can run the account handler, which rebinds the invoice list
                // to that account's vouchers and clears the grid. The invoice number is set
                // afterwards so it is looked up in that list, and the rows are added after both.
                cmbAccount.SelectedValue = voucher.AccountId;
                cmbInvoiceNo.SelectedValue = voucher.InvoiceNo;

                foreach (var entry in voucher.Details.Where(e => !e.IsDeleted))
                {
                    int rowIndex = dgvSalesVoucher.Rows.Add();
                    var row = dgvSalesVoucher.Rows[rowIndex];
                    var product = _products
                        .FirstOrDefault(p => p.Id == entry.ProductId);


                    // Rows start unticked, so totals stay 0 until the user ticks lines. The S.N.
                    // cell keeps grey selection colours.
                    row.Cells["Select"].Value = false;
                    row.Cells["SerialNumb"].Value = entry.SN;
                    row.Cells["SerialNumb"].Style.SelectionBackColor = System.Drawing.Color.LightGray;
                    row.Cells["SerialNumb"].Style.SelectionForeColor = System.Drawing.Color.Black;
                    row.Cells["Product"].Value = entry.ProductId;
                    row.Cells["ProductGroup"].Value = entry.ProductGroupId;
                    row.Cells["PurityStamp"].Value = entry.PurityId;
                    row.Cells["Unit"].Value = entry.UnitId;
                    row.Cells["Pc"].Value = entry.Pc;
                    row.Cells["GrossWt"].Value = entry.GrossWt.ToString("0.000");
                    row.Cells["LessWt"].Value = entry.LessWt.ToString("0.000");
                    row.Cells["NetWt"].Value = entry.NetWt.ToString("0.000");
                    row.Cells["Tounch"].Value = entry.Tounch.ToString("0.00");
                    row.Cells["Wastage"].Value = entry.Wastage.ToString("0.00");

                    row.Cells["LaborCharge"].Value = entry.Labor?.ToString("0.00");
                    row.Cells["LaborOn"].Value = entry.LaborOn;
                    row.Cells["TotalLaborCharge"].Value = entry.TotalLaborCharge?.ToString("0.00");
                    row.Cells["Rate"].Value = entry.Rate.ToString("0.00");
                    row.Cells["FineGold"].Value = entry.FineGold?.ToString("0.000");
                    row.Cells["FineSilver"].Value = entry.FineSilver?.ToString("0.000");
                    row.Cells["Amount"].Value = entry.Amount.ToString("0.00");



                }
                dgvSalesVoucher.RefreshEdit(); // Mono: the first row's S.N. cell went into edit before its value was set; New Voucher then failed
                txtTotalAmount.Text = voucher.TotalAmount?.ToString("N2");
                txtTotalFineGold.Text = voucher.TotalFineGold?.ToString("N3");
                txtTotalFineSilver.Text = voucher.TotalFineSilver?.ToString("N3");
                txtDiscount.Text = voucher.Discount?.ToString("N2");
                txtTaxCharges.Text = voucher.TaxCharges?.ToString("N3");
                txtFinalAmount.Text = voucher.FinalReturnAmount?.ToString("N3");

                // Locks whole columns here, leaving only Select editable, whereas
                // FillGridFromInvoice locks cell by cell.
                foreach (DataGridViewColumn col in dgvSalesVoucher.Columns)
                {
                    if (col.Name == "Select")  // the checkbox column must stay editable
                        col.ReadOnly = false;
                    else
                        col.ReadOnly = true;
                }
            }
            finally
            {
                _isLoadingVoucher = false;
            }
        }



        private void btnCancel_Click(object sender, EventArgs e)
        {
            ClearForm();
        }

        private void btnNewVoucher_Click(object sender, EventArgs e)
        {

            ClearForm();
        }

        /// <summary>
        /// Narrows invoices by account. With no account, the invoice box is emptied. Otherwise it
        /// is rebound to that account's purchase vouchers with its handler detached, so rebinding
        /// loads nothing. The grid and totals are reset because rows from another party's invoice
        /// no longer apply.
        /// </summary>
        private void cmbAccount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbAccount.SelectedValue == null)
            {
                cmbInvoiceNo.DataSource = null;
                cmbInvoiceNo.SelectedIndex = -1;
                return;
            }

            int accountId = Convert.ToInt32(cmbAccount.SelectedValue);

            // get invoices for this account
            var invoices = _purchaseProductVoucherService.GetVouchersByAccount(accountId);

            cmbInvoiceNo.SelectedIndexChanged -= cmbInvoiceNo_SelectedIndexChanged;

            cmbInvoiceNo.DataSource = null;
            cmbInvoiceNo.DataSource = invoices;
            cmbInvoiceNo.DisplayMember = "VoucherNo";
            cmbInvoiceNo.ValueMember = "VoucherNo";
            cmbInvoiceNo.SelectedIndex = -1;

            cmbInvoiceNo.SelectedIndexChanged += cmbInvoiceNo_SelectedIndexChanged;

            dgvSalesVoucher.Rows.Clear();  // Remove previous invoice rows if user changes party
            txtTotalAmount.Text = "0.00";
            txtTotalFineGold.Text = "0.000";
            txtTotalFineSilver.Text = "0.000";
            txtDiscount.Text = "0.00";
            txtTaxCharges.Text = "0.00";
            txtFinalAmount.Text = "0.00";
        }

        /// <summary>
        /// Loads the chosen purchase invoice. It first clears the type-ahead flag, since a load is
        /// now either happening or not needed, and does nothing during form load or when no invoice
        /// is selected.
        /// </summary>
        private void cmbInvoiceNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _invoiceTypedPending = false;
            if (_isLoading) return;
            if (cmbInvoiceNo.SelectedValue == null)
                return;

            int voucherNo = Convert.ToInt32(cmbInvoiceNo.SelectedValue);
            var voucher = _purchaseProductVoucherService.GetVoucherByNumber(voucherNo);

            // The account is set with its handler detached, because that handler would rebind the
            // invoice list and clear the grid, losing the invoice just chosen. FillGridFromInvoice
            // then opens the product popup.
            if (voucher != null)
            {
                // 🔥 Unsubscribe AccountChange temporarily
                cmbAccount.SelectedIndexChanged -= cmbAccount_SelectedIndexChanged;

                // ✅ Set Account but do NOT trigger cmbAccount_SelectedIndexChanged
                cmbAccount.SelectedValue = voucher.AccountId;

                // 🔥 Subscribe AccountChange again
                cmbAccount.SelectedIndexChanged += cmbAccount_SelectedIndexChanged;

                // Now safely load grid
                FillGridFromInvoice(voucherNo);
            }
        }

        /// <summary>
        /// Commits a checkbox or combo change immediately, so CellValueChanged sees the new value
        /// without waiting for the cell to lose focus.
        /// </summary>
        private void dgvSalesVoucher_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgvSalesVoucher.IsCurrentCellDirty)
            {
                dgvSalesVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
        /// <summary>
        /// Ticking Select unlocks the row's Pc, GrossWt, LessWt and Rate cells, tints them
        /// LightYellow, and starts editing Pc. Unticking locks them again on white. Other cells,
        /// including Tounch and Wastage, keep their state.
        /// </summary>
        private void dgvSalesVoucher_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            var grid = dgvSalesVoucher;
            var row = grid.Rows[e.RowIndex];

            if (grid.Columns[e.ColumnIndex].Name == "Select")
            {
                // EndEdit runs first so that the checkbox value read next is the new state.
                grid.EndEdit();

                bool isChecked = Convert.ToBoolean(row.Cells["Select"].Value);

                row.Cells["Pc"].ReadOnly =
                row.Cells["GrossWt"].ReadOnly =
                row.Cells["LessWt"].ReadOnly =
                row.Cells["Rate"].ReadOnly = !isChecked;

                Color bg = isChecked ? System.Drawing.Color.LightYellow : System.Drawing.Color.White;
                row.Cells["Pc"].Style.BackColor =
                row.Cells["GrossWt"].Style.BackColor =
                row.Cells["LessWt"].Style.BackColor =
                row.Cells["Rate"].Style.BackColor = bg;

                if (isChecked)
                {
                    grid.CurrentCell = row.Cells["Pc"];
                    grid.BeginEdit(true);
                }
            }
        }


        /// <summary>
        /// Recomputes one row's derived cells depending on which column was edited; an edit to
        /// Select runs every branch. It ends by recalculating the row's Amount and the form totals.
        /// FillGridFromInvoice also calls it directly with the Rate column, to set each row's
        /// per-gram rate.
        /// </summary>
        private void dgvSalesVoucher_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            var row = dgvSalesVoucher.Rows[e.RowIndex];
            string columnName = dgvSalesVoucher.Columns[e.ColumnIndex].Name;

            // 🧮 NetWt
            if (columnName == "GrossWt" || columnName == "LessWt" || columnName == "Select")
            {
                // NetWt = GrossWt − LessWt, each rounded to 3 places, computed only when both
                // parse: 10.5 and 0.5 give 10.000. NetWt is then locked and shown grey.
                if (decimal.TryParse(Convert.ToString(row.Cells["GrossWt"].Value), out decimal gross) &&
                    decimal.TryParse(Convert.ToString(row.Cells["LessWt"].Value), out decimal less))
                {
                    row.Cells["GrossWt"].Value = Math.Round(gross, 3);
                    row.Cells["LessWt"].Value = Math.Round(less, 3);
                    decimal net = gross - less;
                    row.Cells["NetWt"].Value = Math.Round(net, 3);
                    row.Cells["NetWt"].ReadOnly = true;
                    row.Cells["NetWt"].Style.BackColor = Color.LightGray;
                }
            }

            // 🔹 Tounch & Wastage 
            if (columnName == "Tounch" || columnName == "Wastage" || columnName == "Select")
            {
                // Only the edited column is rounded. When the trigger is Select, the check box
                // text "True" or "False" does not parse, so nothing changes.
                if (decimal.TryParse(Convert.ToString(row.Cells[columnName].Value), out decimal val))
                {
                    row.Cells[columnName].Value = Math.Round(val, 2);
                }
            }

            // 💰 Rate
            if (columnName == "Rate" || columnName == "Select")
            {
                // The rate used for Amount goes into the Rate cell's Tag, which RecalculateRow
                // prefers over the displayed value. For a Gold or Silver product whose unit is
                // "gm" or "gram", the entered rate is divided by 10, so 65000 becomes 6500. Any
                // other product or unit keeps the rate as entered.
                if (decimal.TryParse(Convert.ToString(row.Cells["Rate"].Value), out decimal enteredRate))
                {
                    string selectedUnit = "";
                    if (row.Cells["Unit"] is DataGridViewComboBoxCell unitCell && unitCell.Value != null)
                    {
                        // The (int) cast unboxes the cell value, so the Unit cell must hold an int
                        // Id.
                        var unitObj = _unitDetailsList.FirstOrDefault(u => u.Id == (int)unitCell.Value);
                        if (unitObj != null) selectedUnit = unitObj.Unit;
                    }

                    // ✅ Get Metal Type from ProductGroups
                    int productId = 0;
                    int.TryParse(Convert.ToString(row.Cells["Product"].Value), out productId);
                    var prod = _products.FirstOrDefault(p => p.Id == productId);
                    string metalType = prod?.ProductGroups?.MetalType ?? "";

                    decimal finalRate = enteredRate;

                    if (!string.IsNullOrEmpty(metalType) &&
                        (metalType.Equals("Gold", StringComparison.OrdinalIgnoreCase) ||
                         metalType.Equals("Silver", StringComparison.OrdinalIgnoreCase)))
                    {
                        if (selectedUnit.Equals("gm", StringComparison.OrdinalIgnoreCase) ||
                            selectedUnit.Equals("gram", StringComparison.OrdinalIgnoreCase))
                        {
                            finalRate = enteredRate / 10m;
                        }
                    }

                    row.Cells["Rate"].Tag = finalRate; // ✅ Store true rate internally without messing UI
                }
            }


            // ✅ Recalculate Total Labor Charge
            if (columnName == "LaborCharge" || columnName == "LaborOn" || columnName == "GrossWt" || columnName == "LessWt" || columnName == "Pc" || columnName == "Select")
            {
                // Total labor is NetWt × rate when LaborOn is exactly "Wt.", and Pc × rate when it
                // is exactly "Pc". The other list items, "Wt" and "Pc.", and an empty LaborOn give
                // 0. For example, 10.000 g at 50 with "Wt." gives 500.00.
                decimal.TryParse(Convert.ToString(row.Cells["LaborCharge"].Value), out decimal lacRate);
                var laborOn = Convert.ToString(row.Cells["LaborOn"].Value);

                decimal.TryParse(Convert.ToString(row.Cells["NetWt"].Value), out decimal netWt);
                decimal.TryParse(Convert.ToString(row.Cells["Pc"].Value), out decimal pc);

                decimal totalLabor = 0;

                if (!string.IsNullOrEmpty(laborOn))
                {
                    if (laborOn == "Wt.") totalLabor = netWt * lacRate;
                    else if (laborOn == "Pc") totalLabor = pc * lacRate;
                }

                row.Cells["TotalLaborCharge"].Value = Math.Round(totalLabor, 2);
            }

            // 🔹 FineGold & FineSilver — correct conversion
            if (columnName == "GrossWt" || columnName == "LessWt" || columnName == "Tounch" || columnName == "Wastage" || columnName == "Select")
            {
                // Fine metal = NetWt × (Tounch + Wastage) / 100, rounded to 3 places; a blank
                // Tounch counts as 100 and a blank Wastage as 0. For example, 10.000 g at 91.6 and
                // 2 gives 9.360. This goes to FineGold with FineSilver set to 0 for a Gold group,
                // or the reverse for Silver; any other metal type leaves both cells unchanged.
                decimal.TryParse(Convert.ToString(row.Cells["NetWt"].Value), out decimal netWt);
                decimal tounch = 100m;
                if (decimal.TryParse(Convert.ToString(row.Cells["Tounch"].Value), out decimal tVal)) tounch = tVal;

                decimal wastage = 0m;
                decimal.TryParse(Convert.ToString(row.Cells["Wastage"].Value), out wastage);

                decimal totalPurity = tounch + wastage;


                // ✅ Metal type of the product's group
                int productId = 0;
                int.TryParse(Convert.ToString(row.Cells["Product"].Value), out productId);
                var product = _products.FirstOrDefault(p => p.Id == productId);
                string metalType = product?.ProductGroups?.MetalType ?? "";

                if (!string.IsNullOrEmpty(metalType))
                {
                    decimal fine = Math.Round(netWt * (totalPurity / 100m), 3);

                    if (metalType.Equals("Gold", StringComparison.OrdinalIgnoreCase))
                    {
                        row.Cells["FineGold"].Value = fine;
                        row.Cells["FineSilver"].Value = 0;
                    }
                    else if (metalType.Equals("Silver", StringComparison.OrdinalIgnoreCase))
                    {
                        row.Cells["FineSilver"].Value = fine;
                        row.Cells["FineGold"].Value = 0;
                    }
                }
            }




            // Runs after every edited column, so Amount and the totals reflect the latest row
            // values.
            RecalculateRow(dgvSalesVoucher.Rows[e.RowIndex]);
            RecalculateTotals();
        }


        /// <summary>
        /// Recalculates when a quantity, rate or tick changes by any route, including the immediate
        /// checkbox commit and values written by code while rows are filled. The Select case is
        /// what brings a newly ticked row into the totals.
        /// </summary>
        private void dgvSalesVoucher_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                var columnName = dgvSalesVoucher.Columns[e.ColumnIndex].Name;
                if (columnName == "Pc" || columnName == "GrossWt" || columnName == "LessWt" || columnName == "Rate" || columnName == "Select")
                {
                    RecalculateRow(dgvSalesVoucher.Rows[e.RowIndex]);
                    RecalculateTotals();
                }
            }
        }

        /// <summary>
        /// Amount = fine × rate + total labor. Fine is FineGold when above 0, otherwise FineSilver;
        /// rate is the Rate Tag when set, otherwise the parsed Rate text. For example, 9.360 fine
        /// at 6500 plus 500 labor gives 61340.00. Amount is then locked and shown grey; cells that
        /// do not parse count as 0, and any exception is swallowed.
        /// </summary>
        private void RecalculateRow(DataGridViewRow row)
        {
            try
            {
                decimal fineGold = 0;
                decimal fineSilver = 0;
                decimal totalLabor = 0;

                decimal.TryParse(Convert.ToString(row.Cells["FineGold"].Value), out fineGold);
                decimal.TryParse(Convert.ToString(row.Cells["FineSilver"].Value), out fineSilver);
                decimal.TryParse(Convert.ToString(row.Cells["TotalLaborCharge"].Value), out totalLabor);

                decimal effectiveRate = 0;
                if (row.Cells["Rate"].Tag != null)
                    effectiveRate = Convert.ToDecimal(row.Cells["Rate"].Tag);
                else
                    decimal.TryParse(Convert.ToString(row.Cells["Rate"].Value), out effectiveRate);

                decimal amount = ((fineGold > 0 ? fineGold : fineSilver) * effectiveRate) + totalLabor;

                row.Cells["Amount"].Value = Math.Round(amount, 2);
                row.Cells["Amount"].ReadOnly = true;
                row.Cells["Amount"].Style.BackColor = Color.LightGray;
            }
            catch { }
        }





        // ✅ Recalculates the overall totals (amounts + fine values)
        private void RecalculateTotals()
        {
            // Only ticked rows count, so with nothing ticked every total is 0, whatever the grid
            // shows.
            decimal totalAmount = 0m;
            decimal totalFineGold = 0m;
            decimal totalFineSilver = 0m;

            foreach (DataGridViewRow row in dgvSalesVoucher.Rows)
            {
                if (!row.IsNewRow && Convert.ToBoolean(row.Cells["Select"].Value))
                {
                    decimal.TryParse(Convert.ToString(row.Cells["Amount"].Value), out decimal amt);
                    decimal.TryParse(Convert.ToString(row.Cells["FineGold"].Value), out decimal fg);
                    decimal.TryParse(Convert.ToString(row.Cells["FineSilver"].Value), out decimal fs);

                    totalAmount += amt;
                    totalFineGold += fg;
                    totalFineSilver += fs;
                }
            }

            txtTotalAmount.Text = totalAmount.ToString("0.00");
            txtTotalFineGold.Text = totalFineGold.ToString("0.000");   // keep 3 decimals for fine
            txtTotalFineSilver.Text = totalFineSilver.ToString("0.000"); // keep 3 decimals for fine

            // Compute final amount
            decimal discountPercent = decimal.TryParse(txtDiscount.Text, out var dPct) ? dPct : 0m;
            decimal taxPercent = decimal.TryParse(txtTaxCharges.Text, out var tPct) ? tPct : 0m;

            // Discount applies first and tax is charged on the discounted amount. For example,
            // 10000 with a 2% discount gives 9800, plus 3% tax of 294 gives 10094.00. The discount
            // and tax boxes are read-only and filled from the invoice; text that does not parse
            // counts as 0.
            decimal discountAmt = totalAmount * discountPercent / 100m;
            decimal net = totalAmount - discountAmt;
            decimal taxAmt = net * taxPercent / 100m;
            decimal final = net + taxAmt;

            txtFinalAmount.Text = final.ToString("0.00");
        }

        /// <summary>
        /// Reopens the product popup for the selected invoice, passing the grid's Product cell
        /// values, which hold product Ids, as strings to preselect. The popup's choice then
        /// replaces all current rows.
        /// </summary>
        private void btnAddProducts_Click(object sender, EventArgs e)
        {
            if (cmbInvoiceNo.SelectedValue == null)
                return;

            int voucherNo = Convert.ToInt32(cmbInvoiceNo.SelectedValue);

            // ✅ Get products already added
            var existingProducts = dgvSalesVoucher.Rows
                .Cast<DataGridViewRow>()
                .Where(r => r.Cells["Product"].Value != null)
                .Select(r => r.Cells["Product"].Value.ToString())
                .ToList();

            FillGridFromInvoice(voucherNo, existingProducts);
        }
        /// Fills DataGridView based on selected voucher (Purchase Bill).
        /// Also considers previously selected products from previous vouchers (if passed).
        private void FillGridFromInvoice(int voucherNo, List<string> preSelectedProducts = null)
        {

            // One-shot guard: when LoadVoucherByNo has set the flag, the invoice selection it
            // makes ends here and the flag is cleared, so the stored return's lines are not
            // replaced by a popup.
            if (_isLoadingVoucher)
            {
                _isLoadingVoucher = false;
                return;
            }
            var parentVoucher = _purchaseProductVoucherService.GetVoucherByNumber(voucherNo);

            if (parentVoucher == null)
            {
                MessageBox.Show("Voucher not found.");
                return;
            }
            // Voucher Header
            dtpDate.Value = parentVoucher.VoucherDate;

            // The return takes the invoice's date, and its discount and tax percentages, which
            // RecalculateTotals applies.
            txtDiscount.Text = parentVoucher.Discount?.ToString("N2");
            txtTaxCharges.Text = parentVoucher.TaxCharges?.ToString("N3");

            // Filter active and valid product detail rows
            var productList = parentVoucher.Details
                .Where(d => !d.IsDeleted)
                .ToList();

            // When all of an invoice's lines are deleted, a message is shown and the grid is left
            // untouched.
            if (productList.Count == 0)
            {
                MessageBox.Show("Product Not Found.");
                return;
            }
            // ✅ Preselected products list
            var selectedList = preSelectedProducts ?? new List<string>();

            // The popup lists one name per invoice line, so a product bought on two lines appears
            // twice. Only DialogResult.Yes applies the choice; any other result leaves the grid as
            // it was.
            using (var popup = new InvoiceProductsPopupForm(productList.Select(d => d.Product != null ? d.Product.Name : $"ProductId-{d.ProductId}").ToList(), selectedList))
            {
                if (popup.ShowDialog() == DialogResult.Yes)
                {
                    dgvSalesVoucher.Rows.Clear();

                    // ✅ Get selected product names from popup
                    var usedEntries = new HashSet<object>();
                    // Each selected name takes the first invoice line with that name not yet used,
                    // so duplicate names map to successive lines in invoice order.
                    foreach (var selectedProductName in popup.SelectedProducts)
                    {
                        // ✅ Find the detail with this product name
                        var entry = productList.FirstOrDefault(d => d.Product != null && d.Product.Name == selectedProductName && !usedEntries.Contains(d));
                        if (entry != null)
                        {
                            usedEntries.Add(entry);

                            int rowIndex = dgvSalesVoucher.Rows.Add();
                            var row = dgvSalesVoucher.Rows[rowIndex];
                            var product = _products.FirstOrDefault(p => p.Id == entry.ProductId);


                            row.Cells["Select"].Value = false;
                            row.Cells["SerialNumb"].Value = entry.SN;
                            row.Cells["SerialNumb"].Style.SelectionBackColor = System.Drawing.Color.LightGray;
                            row.Cells["SerialNumb"].Style.SelectionForeColor = System.Drawing.Color.Black;
                            if (product != null)
                            {
                                row.Cells["ProductGroup"].Value = product.ProductGroupId;


                                // This cell's product and purity lists are narrowed to the
                                // product's group. A purity qualifies when any of its
                                // PurityStampProductGroups links names that group.
                                var filteredProducts = _products.Where(p => p.ProductGroupId == product.ProductGroupId).ToList();
                                var productCell = (DataGridViewComboBoxCell)row.Cells["Product"];
                                productCell.DataSource = filteredProducts;
                                productCell.DisplayMember = "Name";
                                productCell.ValueMember = "Id";

                                row.Cells["Product"].Value = entry.ProductId;

                                var filteredPurities = _purityStamps.Where(p => p.PurityStampProductGroups.Any(pg => pg.ProductGroupId == product.ProductGroupId)).ToList();
                                var purityCell = (DataGridViewComboBoxCell)row.Cells["PurityStamp"];
                                purityCell.DataSource = filteredPurities;
                                purityCell.DisplayMember = "PurityName";
                                purityCell.ValueMember = "Id";

                                // Can assign saved Purity
                                row.Cells["PurityStamp"].Value = entry.PurityId;
                            }
                            row.Cells["Unit"].Value = entry.UnitId;
                            row.Cells["Pc"].Value = entry.Pc;
                            row.Cells["GrossWt"].Value = entry.GrossWt.ToString("0.000");
                            row.Cells["LessWt"].Value = entry.LessWt.ToString("0.000");
                            row.Cells["NetWt"].Value = entry.NetWt.ToString("0.000");
                            row.Cells["Tounch"].Value = entry.Tounch.ToString("0.00");
                            row.Cells["Wastage"].Value = entry.Wastage.ToString("0.00");
                            row.Cells["LaborCharge"].Value = entry.Labor?.ToString("0.00");
                            row.Cells["LaborOn"].Value = entry.LaborOn;
                            row.Cells["TotalLaborCharge"].Value = entry.TotalLaborCharge?.ToString("0.00");
                            row.Cells["Rate"].Value = entry.Rate.ToString("0.00");
                            row.Cells["FineGold"].Value = entry.FineGold?.ToString("0.000");
                            row.Cells["FineSilver"].Value = entry.FineSilver?.ToString("0.000");
                            row.Cells["Amount"].Value = entry.Amount.ToString("0.00");
                            dgvSalesVoucher_CellEndEdit(dgvSalesVoucher, new DataGridViewCellEventArgs(dgvSalesVoucher.Columns["Rate"].Index, rowIndex)); // the per-gram rate, as when Rate is typed





                        }
                    }
                    dgvSalesVoucher.RefreshEdit(); // Mono: the first row's S.N. cell went into edit before its value was set


                    foreach (DataGridViewColumn col in dgvSalesVoucher.Columns)
                    {
                        col.ReadOnly = false; // locked per cell, so that a tick can unlock its line
                        foreach (DataGridViewRow row in dgvSalesVoucher.Rows)
                            row.Cells[col.Index].ReadOnly = col.Name != "Select";
                    }
                }
            }
        }
        /// <summary>
        /// Builds a return voucher from the header and the ticked rows, and saves it through the
        /// returns service. A positive hidden Id updates the loaded voucher; otherwise a new one is
        /// created. The voucher number is the txtVoucherNo text, or a freshly generated number if
        /// that text does not parse. On success the form is cleared for the next voucher; on
        /// failure the message is shown and the form is kept.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!ValidateFormInputs())
                return;

            // Logic for update OR create
            int existingId = int.TryParse(txtHiddenVoucherId.Text, out var id) ? id : 0;
            bool isEditMode = existingId > 0;
            int voucherNo = int.TryParse(txtVoucherNo.Text, out var no) ? no : _purchaseProductReturnsService.GenerateNextVoucherNo();

            // ====== Voucher Header ======
            var voucher = new PurchaseProductReturnVoucher
            {

                Id = isEditMode ? existingId : 0,
                VoucherDate = dtpDate.Value,
                AccountId = ((Accounts)cmbAccount.SelectedItem).Id,
                VoucherNo = voucherNo,
                InvoiceNo = Convert.ToInt32(cmbInvoiceNo.SelectedValue),
                Discount = decimal.TryParse(txtDiscount.Text, out var d) ? d : 0,
                TaxCharges = decimal.TryParse(txtTaxCharges.Text, out var tx) ? tx : 0,
                IsDeleted = false,
            };

            var details = new List<PurchaseProductReturnVoucherDetail>();

            foreach (DataGridViewRow row in dgvSalesVoucher.Rows)
            {
                if (row.IsNewRow) continue;
                // An unticked row is skipped. A ticked row without a product stops the loop, so
                // ticked rows after it are not saved.
                if (!Convert.ToBoolean(row.Cells["Select"].Value)) continue; // only the lines ticked for return
                if (row.Cells["Product"].Value == null ||
                    string.IsNullOrWhiteSpace(row.Cells["Product"].Value.ToString()))
                    break;
                // ===== Product =====
                int productId = IntOrNull(row.Cells["Product"].Value) ?? 0;
                var product = _products.FirstOrDefault(p => p.Id == productId);

                // SN falls back to the number of lines collected so far plus one. The saved Rate
                // is the rounded cell value, not the per-gram Tag used for Amount.
                var detail = new PurchaseProductReturnVoucherDetail
                {
                    SN = IntOrNull(row.Cells["SerialNumb"].Value) ?? (details.Count + 1),
                    ProductId = product?.Id ?? 0,
                    ProductGroupId = product?.ProductGroupId ?? 0,   // ✅ correct mapping
                    PurityId = IntOrNull(row.Cells["PurityStamp"].Value) ?? 0,
                    UnitId = IntOrNull(row.Cells["Unit"].Value) ?? 0,
                    Pc = IntOrNull(row.Cells["Pc"].Value),
                    GrossWt = DecimalOrZero(row.Cells["GrossWt"].Value, 3),
                    LessWt = DecimalOrZero(row.Cells["LessWt"].Value, 3),
                    NetWt = DecimalOrZero(row.Cells["NetWt"].Value, 3),
                    Tounch = DecimalOrZero(row.Cells["Tounch"].Value, 2),
                    Wastage = DecimalOrZero(row.Cells["Wastage"].Value, 2),
                    Labor = row.Cells["LaborCharge"].Value != null ? Math.Round(Convert.ToDecimal(row.Cells["LaborCharge"].Value), 2) : null,
                    LaborOn = row.Cells["LaborOn"].Value?.ToString(),
                    TotalLaborCharge = row.Cells["TotalLaborCharge"].Value != null ? Math.Round(Convert.ToDecimal(row.Cells["TotalLaborCharge"].Value), 2) : null,
                    Rate = Math.Round(Convert.ToDecimal(row.Cells["Rate"].Value), 2),
                    FineGold = row.Cells["FineGold"].Value != null ? Math.Round(Convert.ToDecimal(row.Cells["FineGold"].Value), 3) : null,
                    FineSilver = row.Cells["FineSilver"].Value != null ? Math.Round(Convert.ToDecimal(row.Cells["FineSilver"].Value), 3) : null,
                    Amount = Math.Round(Convert.ToDecimal(row.Cells["Amount"].Value), 2),
                    IsDeleted = false



                };

                details.Add(detail);


            }





            try
            {

                _purchaseProductReturnsService.SaveVoucher(voucher, details);
                MessageBox.Show("Voucher saved successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.ClearForm();


            }
            catch (Exception ex)
            {
                MessageBox.Show("Error while saving: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Requires an account, an invoice and at least one ticked line. At the first failure it
        /// shows a message and returns false; for the first two checks it also moves focus to the
        /// missing combo.
        /// </summary>
        private bool ValidateFormInputs()
        {

            if (cmbAccount.SelectedValue == null || cmbAccount.SelectedIndex == -1)
            {
                MessageBox.Show("Please select an Account.");
                cmbAccount.Focus();
                return false;
            }
            if (cmbInvoiceNo.SelectedValue == null)
            {
                MessageBox.Show("Please select an Invoice Number");
                cmbInvoiceNo.Focus();
                return false;
            }
            bool anyChecked = System.Linq.Enumerable.Cast<DataGridViewRow>(dgvSalesVoucher.Rows)
                                   .Any(r => Convert.ToBoolean(r.Cells["Select"].Value));

            if (!anyChecked)
            {
                MessageBox.Show("Please select at least one Item.");
                return false;
            }


            return true;
        }



        /// <summary>
        /// Asks the returns service for the voucher before the displayed number and loads it; a
        /// result of 0 or below means there is none. It works from whatever number is shown,
        /// including the next unsaved number.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (int.TryParse(txtVoucherNo.Text, out int currentVoucherNo))
            {
                int prevVoucherNo = _purchaseProductReturnsService.GetPreviousVoucherNo(currentVoucherNo);

                if (prevVoucherNo > 0)
                {
                    LoadVoucherByNo(prevVoucherNo);
                }
                else
                {
                    MessageBox.Show("No previous voucher found.");
                }
            }
        }

        /// <summary>
        /// Mirror of btnPrevious_Click, going forward from the displayed number.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (int.TryParse(txtVoucherNo.Text, out int currentVoucherNo))
            {
                int nextVoucherNo = _purchaseProductReturnsService.GetNextVoucherNo(currentVoucherNo);

                if (nextVoucherNo > 0)
                {
                    LoadVoucherByNo(nextVoucherNo);
                }
                else
                {
                    MessageBox.Show("No next voucher found.");
                }
            }
        }

        /// <summary>
        /// Opens the purchase entry form, resolved from the service provider, as a modal dialog;
        /// this form waits until it closes.
        /// </summary>
        private void btnSaleReturn_Click(object sender, EventArgs e)
        {
            var form = _serviceProvider.GetRequiredService<PurchaseProductsForm>();
            form.ShowDialog();
        }

        /// <summary>
        /// Opens the receipt voucher form the same way, modally, from the service provider.
        /// </summary>
        private void btnReceipt_Click(object sender, EventArgs e)
        {
            var form = _serviceProvider.GetRequiredService<ReceiptVoucherForm>();
            form.ShowDialog();
        }

        /// <summary>
        /// Null or blank text gives null. Anything else goes through Convert.ToInt32, so "5" gives
        /// 5, while text such as "abc" throws FormatException.
        /// </summary>
        internal static int? IntOrNull(object value)
        {
            if (value != null && !string.IsNullOrWhiteSpace(value.ToString()))
                return Convert.ToInt32(value);

            return null;
        }

        /// <summary>
        /// Null or blank text gives 0. Otherwise the value is converted using the current culture
        /// and rounded to scale places: "10.5678" with scale 3 gives 10.568 in a culture that uses
        /// '.' as the decimal separator.
        /// </summary>
        internal static decimal DecimalOrZero(object value, int scale = 3)
        {
            if (value == null || string.IsNullOrWhiteSpace(value.ToString()))
                return 0m;

            return Math.Round(Convert.ToDecimal(value, CultureInfo.CurrentCulture), scale);
        }
    }
}
