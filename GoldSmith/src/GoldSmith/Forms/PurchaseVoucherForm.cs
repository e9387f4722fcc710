/*
 * Drives a purchase voucher screen: a fixed-length product grid and a bill-sundry grid, each with
 * an inline suggestion ListBox floated over the cell being edited, plus save, load, navigation and
 * print. Catalogue lists, the particulars list and the account binding are filled in
 * PurchaseVoucherForm_Load, so the editing and saving handlers depend on Load having run after the
 * constructor. Every product-row edit runs one chain: CalculateAmount fills the row,
 * CalculateTotalAmounts writes the three summary text boxes, RecalculateAllBillSundryAmounts reads
 * those boxes through GetBaseAmountForParticular, and CalculateFinalTotal sums everything into
 * txtFinalTotal. Keyboard flow is centralised in ProcessCmdKey, which intercepts Enter, Down and
 * Escape while a suggestion list is open and maps function and Ctrl shortcuts to the buttons.
 */
using DataAccessLayer.Models;
using GoldSmith.Helpers;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using ServiceAccessLayer.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace GoldSmith
{
    public partial class PurchaseVoucherForm : BaseForm
    {
        /// <summary>
        /// Supplies the product catalogue, HSN details and units, all read once in
        /// PurchaseVoucherForm_Load and kept in the lists below.
        /// </summary>
        private readonly IProductService _productService;
        private readonly IAccountService _accountService;
        /// <summary>
        /// Read only for AppSettings:DefaultVoucherRowCount.
        /// </summary>
        private readonly IConfiguration _config;
        /// <summary>
        /// Resolves AccountsForm, ReceiptVoucherForm and SaleProductReturnsForm, each shown as a
        /// modal dialog.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;
        /// <summary>
        /// Issues voucher numbers, finds previous and next numbers, loads a voucher by number and
        /// saves a voucher with its entries and sundries.
        /// </summary>
        private readonly IPurchaseVoucherService _purchaseVoucherService;
        private readonly IPurityStampService _purityStampService;
        /// <summary>
        /// Null until Load; becomes cmbAccount's DataSource, so SelectedValue is an account Id.
        /// </summary>
        private List<Accounts> _accounts;
        /// <summary>
        /// In-memory product catalogue; CellEndEdit looks a name up with a case-sensitive match,
        /// while btnSave_Click matches names ignoring case.
        /// </summary>
        private List<Products> _products;
        /// <summary>
        /// HSN rows matched by HSN code when a cell is edited or a voucher saved, and by Id when a
        /// saved voucher is loaded.
        /// </summary>
        private List<HSNDetails> _hsnList;
        private List<PurityStamp> _purityStamps;
        /// <summary>
        /// Units matched by name when saving and by Id when loading.
        /// </summary>
        private List<UnitDetails> _unitDetailsList;
        /// <summary>
        /// Fixed particulars list used for the combo column items, the combo autocomplete and the
        /// suggestion filter; the substrings "discount" and "rounded off (-)" in these names decide
        /// the sign each sundry row gets in CalculateFinalTotal.
        /// </summary>
        private List<string> _billSundryParticulars;
        /// <summary>
        /// Number of rows each grid is built or padded to.
        /// </summary>
        private readonly int _defaultRowCount;

        // Replace the ComboBox with ListBox for suggestions
        private ListBox lstProductSuggestions;

        // Improved inline edit variables
        private bool isProductEditing = false;
        /// <summary>
        /// The grid's current editing TextBox for the Product column; replaced each time an editor
        /// is shown, and the only box ProductTextChanged is attached to.
        /// </summary>
        private TextBox txtProductEditBox = null;
        /// <summary>
        /// While true, ProductTextChanged ignores text changes made by code writing a chosen name
        /// into the editor.
        /// </summary>
        private bool _isProgrammaticChange = false;
        /// <summary>
        /// Row where product editing started; -1 until then. FillSelectedProduct and the deferred
        /// focus move after Enter both target this row.
        /// </summary>
        private int currentProductRow = -1;
        private int productColumnIndex = 1; // Product is now column 1 after S.N. is 0
        private bool _isCustomEnterPending = false;

        // Add fields for Particulars inline editing
        private ListBox lstParticularSuggestions;
        /// <summary>
        /// TextBox found inside the particulars combo editor, if any; null when no child TextBox
        /// exists or another column is being edited.
        /// </summary>
        private TextBox txtParticularsEditBox;
        /// <summary>
        /// Row where particulars editing started; used to place the suggestion list and to return
        /// to the Percentage cell.
        /// </summary>
        private int currentParticularsRow = -1;
        private int particularsColumnIndex = 1; // Will be set in constructor
        /// <summary>
        /// While true, ParticularsTextBox_TextChanged ignores changes made by code.
        /// </summary>
        private bool _isProgrammaticParticularsChange = false;

        /// <summary>
        /// Services arrive by constructor injection. InitializeComponent must run first because
        /// every later step touches designer controls, and the row count must be read before
        /// InitializeSalesVoucherRows, which loops that many times.
        /// </summary>
        public PurchaseVoucherForm(IProductService productService, IAccountService accountService, IPurchaseVoucherService purchaseVoucherService, IConfiguration config, IServiceProvider serviceProvider, IPurityStampService purityStampService)
        {
            InitializeComponent();
            _config = config;
            _accountService = accountService;
            _serviceProvider = serviceProvider;
            _productService = productService;
            _purchaseVoucherService = purchaseVoucherService;
            _purityStampService = purityStampService;

            // Read default row count from config
            _defaultRowCount = int.TryParse(_config["AppSettings:DefaultVoucherRowCount"], out var cnt) ? cnt : 40;

            // A 4-pixel row header leaves almost no selector strip to the left of the serial
            // column.
            dgvSalesVoucher.RowHeadersWidth = 4;
            // With header visual styles on, WinForms ignores ColumnHeadersDefaultCellStyle
            // colours, so this must be off for the MistyRose headers below to show.
            dgvSalesVoucher.EnableHeadersVisualStyles = false;
            // 2. Set column header background color
            dgvSalesVoucher.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.MistyRose;   // Replace with your theme color
            dgvSalesVoucher.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.Black; // Optional: set header text color
            dgvSalesVoucher.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 10, System.Drawing.FontStyle.Bold); // Optional
            dgvSalesVoucher.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; // Optional
            // Same header treatment for the bill-sundry grid so both grids look alike.
            dgvBillSundry.RowHeadersWidth = 4;
            dgvBillSundry.EnableHeadersVisualStyles = false;

            dgvBillSundry.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.MistyRose;
            dgvBillSundry.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            dgvBillSundry.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 10, System.Drawing.FontStyle.Bold);
            dgvBillSundry.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //Account ComboBox
            cmbAccount.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbAccount.AutoCompleteSource = AutoCompleteSource.CustomSource;
            cmbAccount.DropDownStyle = ComboBoxStyle.DropDown; // Allow text input

            // Builds the serial-numbered rows in both grids before any data is loaded.
            InitializeSalesVoucherRows();

            // Replace ComboBox with ListBox for product suggestions
            lstProductSuggestions = new ListBox();
            lstProductSuggestions.Visible = false;
            lstProductSuggestions.Font = new System.Drawing.Font("Segoe UI", 10);
            lstProductSuggestions.KeyDown += LstProductSuggestions_KeyDown;
            lstProductSuggestions.Click += LstProductSuggestions_Click;
            lstProductSuggestions.DoubleClick += LstProductSuggestions_DoubleClick;
            // Marking Enter as an input key lets LstProductSuggestions_KeyDown receive Enter
            // instead of the form treating it as a dialog key.
            lstProductSuggestions.PreviewKeyDown += (s, e) => {
                if (e.KeyCode == Keys.Enter) e.IsInputKey = true;
            };
            // Added after the designer controls; BringToFront is still called each time it is
            // shown so it sits above the grid.
            this.Controls.Add(lstProductSuggestions);

            // Setup DataGridView events for improved editing
            dgvSalesVoucher.EditingControlShowing += dgvSalesVoucher_EditingControlShowing;
            dgvSalesVoucher.CellEndEdit += dgvSalesVoucher_CellEndEdit;
            // Bill-sundry edits keep Percentage and Amount in step and refresh the final total.
            dgvBillSundry.CellEndEdit += dgvBillSundry_CellEndEdit;

            // Initialize ListBox for particulars suggestions
            lstParticularSuggestions = new ListBox();
            lstParticularSuggestions.Visible = false;
            lstParticularSuggestions.Font = new System.Drawing.Font("Segoe UI", 10);
            lstParticularSuggestions.KeyDown += LstParticularSuggestions_KeyDown;
            lstParticularSuggestions.Click += LstParticularSuggestions_Click;
            lstParticularSuggestions.DoubleClick += LstParticularSuggestions_DoubleClick;
            // Same Enter handling as the product list, so LstParticularSuggestions_KeyDown sees
            // Enter.
            lstParticularSuggestions.PreviewKeyDown += (s, e) => {
                if (e.KeyCode == Keys.Enter) e.IsInputKey = true;
            };
            this.Controls.Add(lstParticularSuggestions);

            dgvBillSundry.EditingControlShowing += dgvBillSundry_EditingControlShowing;

            // Find product column
            productColumnIndex = dgvSalesVoucher.Columns["Product"].Index;
            particularsColumnIndex = dgvBillSundry.Columns["Particulars"].Index;
        }

        /// <summary>
        /// Runs after the constructor and loads all reference data, so every handler that reads
        /// _products, _hsnList, _unitDetailsList, _accounts or _billSundryParticulars relies on
        /// this having completed.
        /// </summary>
        private void PurchaseVoucherForm_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
            this.AutoScroll = true;

            // Add this block to set form bounds to MDI child area
            if (this.MdiParent != null && this.WindowState != FormWindowState.Maximized)
            {
                int mdiClientWidth = this.MdiParent.MdiClientArea().Width;
                int mdiClientHeight = this.MdiParent.MdiClientArea().Height;
                int margin = this.Px(10);
                int topOffset = this.Px(5);
                int statusBarHeight = this.Px(70);

                int width = mdiClientWidth - margin * 2;
                int height = mdiClientHeight - (topOffset + statusBarHeight);

                this.Location = new System.Drawing.Point(margin, topOffset);
                this.Size = new System.Drawing.Size(width, height);
            }
            // With AllowUserToAddRows off there is no trailing placeholder row, so RowCount sets
            // exactly _defaultRowCount rows and the IsNewRow checks elsewhere find nothing to
            // skip.
            dgvSalesVoucher.AllowUserToAddRows = false;
            dgvSalesVoucher.RowCount = _defaultRowCount;
            dgvBillSundry.AllowUserToAddRows = false;
            dgvBillSundry.RowCount = _defaultRowCount;

            // Load data
            _accounts = _accountService.GetAllAccounts().ToList();
            _products = _productService.GetAllProducts();
            _hsnList = _productService.GetHSNDetails().ToList();
            _unitDetailsList = _productService.GetUnits().ToList();
            // Pre-fills the next voucher number; btnSave_Click saves whatever integer is in this
            // box.
            txtVoucherNo.Text = _purchaseVoucherService.GetNextVoucherNo().ToString();
            // Exact spelling matters: CalculateFinalTotal and RecalculateAllBillSundryAmounts test
            // lower-cased substrings, and GetBaseAmountForParticular compares against "Discount"
            // and the cess name.
            _billSundryParticulars = new List<string>()
{
     "Cess on GST (ITC-None)",
    "CGST",
    "CGST (ITC-None)",
    "Discount",
    "Freight & Forwarding Charges",
    "IGST",
    "IGST (Export/SEZ Unit)",
    "IGST (ITC-None)",
    "Labor",
    "Rounded Off (-)",
    "Rounded Off (+)",
    "SGST",
    "SGST (ITC-None)"
};

            // Remove grid highlight colors upon load as well for robustness
            dgvSalesVoucher.DefaultCellStyle.SelectionBackColor = dgvSalesVoucher.DefaultCellStyle.BackColor;
            dgvSalesVoucher.DefaultCellStyle.SelectionForeColor = dgvSalesVoucher.DefaultCellStyle.ForeColor;
            dgvBillSundry.DefaultCellStyle.SelectionBackColor = dgvBillSundry.DefaultCellStyle.BackColor;
            dgvBillSundry.DefaultCellStyle.SelectionForeColor = dgvBillSundry.DefaultCellStyle.ForeColor;

            // Bind combo boxes
            cmbAccount.DisplayMember = "Name";
            cmbAccount.ValueMember = "Id";
            cmbAccount.DataSource = _accounts;
            cmbAccount.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            // Autocomplete now draws on the bound account names.
            cmbAccount.AutoCompleteSource = AutoCompleteSource.ListItems;
            // Starts with no account chosen; ValidateFormInputs blocks saving until one is picked.
            cmbAccount.SelectedIndex = -1;

            // Bind Particulars combo box in Bill Sundry grid
            var particularsComboColumn = dgvBillSundry.Columns["Particulars"] as DataGridViewComboBoxColumn;
            if (particularsComboColumn != null)
            {
                // Clearing first keeps the items from doubling if Load runs again.
                particularsComboColumn.Items.Clear();
                particularsComboColumn.Items.AddRange(_billSundryParticulars.ToArray());
                particularsComboColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
            }
        }

        /// <summary>
        /// Clears both grids and adds _defaultRowCount rows to each in the same loop, so both grids
        /// always have equal length after this call. Serial cells get "1", "2" and so on as
        /// strings, set read-only with a grey bold style; btnSave_Click later converts them with
        /// Convert.ToInt32.
        /// </summary>
        private void InitializeSalesVoucherRows()
        {
            dgvSalesVoucher.Rows.Clear();
            dgvBillSundry.Rows.Clear();

            for (int i = 0; i < _defaultRowCount; i++)
            {
                int newRowIndex = dgvSalesVoucher.Rows.Add();
                var row = dgvSalesVoucher.Rows[newRowIndex];
                row.Cells["SerialNumb"].Value = (i + 1).ToString();
                row.Cells["SerialNumb"].ReadOnly = true;
                row.Cells["SerialNumb"].Style.BackColor = System.Drawing.Color.LightGray;
                // Each serial cell gets its own bold Font derived from the grid's default font.
                row.Cells["SerialNumb"].Style.Font = new System.Drawing.Font(dgvSalesVoucher.DefaultCellStyle.Font, System.Drawing.FontStyle.Bold);
                int newBillRowIndex = dgvBillSundry.Rows.Add();
                var billRow = dgvBillSundry.Rows[newBillRowIndex];
                billRow.Cells["SeriealNumber"].Value = (i + 1).ToString();
                billRow.Cells["SeriealNumber"].ReadOnly = true;
                billRow.Cells["SeriealNumber"].Style.BackColor = System.Drawing.Color.LightGray;
                billRow.Cells["SeriealNumber"].Style.Font = new System.Drawing.Font(dgvBillSundry.DefaultCellStyle.Font, System.Drawing.FontStyle.Bold);
            }
        }

        #region Improved Product Inline Editing Logic

        // Completely revamped editor events
        private void dgvSalesVoucher_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Clean up previous textbox events
            if (txtProductEditBox != null)
            {
                txtProductEditBox.TextChanged -= ProductTextChanged;
            }

            // Only text editors on the Product column take part in suggestions; any other editor
            // hides the list and clears the product state.
            if (e.Control is TextBox txt && dgvSalesVoucher.CurrentCell.ColumnIndex == productColumnIndex)
            {
                txtProductEditBox = txt;
                txtProductEditBox.TextChanged += ProductTextChanged;

                isProductEditing = true;
                // Recorded so the later fill and focus move target this row even if CurrentCell
                // changes.
                currentProductRow = dgvSalesVoucher.CurrentCell.RowIndex;
            }
            else
            {
                // Hide suggestions if we're not editing product column
                lstProductSuggestions.Visible = false;
                isProductEditing = false;
                txtProductEditBox = null;
            }
        }

        /// <summary>
        /// Ignores code-driven changes and changes outside product editing. Empty or whitespace
        /// text hides the list; otherwise it keeps up to ten distinct product names containing the
        /// typed text, ignoring case, in catalogue order.
        /// </summary>
        private void ProductTextChanged(object sender, EventArgs e)
        {
            if (_isProgrammaticChange)
                return;
            if (!isProductEditing) return;
            var txt = sender as TextBox;
            if (txt == null || string.IsNullOrWhiteSpace(txt.Text))
            {
                lstProductSuggestions.Visible = false;
                return;
            }

            // Get filtered product suggestions
            string searchText = txt.Text.ToLower();
            var filteredProducts = _products
                .Where(p => p.Name.ToLower().Contains(searchText))
                .Select(p => p.Name)
                .Distinct()
                .Take(10)
                .ToList();

            if (filteredProducts.Any())
            {
                // Position the list box under the cell
                Rectangle cellRect = dgvSalesVoucher.GetCellDisplayRectangle(dgvSalesVoucher.CurrentCell.ColumnIndex,
                                                    dgvSalesVoucher.CurrentCell.RowIndex, true);

                // Fix position calculation by using the parent form's coordinates
                Point gridLocation = dgvSalesVoucher.Location;

                // Calculate height based on number of items (at least 5 rows, capped at 450)
                int minVisibleItems = 5;
                // Space for at least five items, capped at 450 pixels. With an ItemHeight of 20
                // and three matches: max(3,5)=5, 5*20+4=104 pixels.
                int listHeight = Math.Min(Math.Max(filteredProducts.Count, minVisibleItems) * lstProductSuggestions.ItemHeight + 4, 450);

                // Set exact position relative to the grid
                lstProductSuggestions.SetBounds(
                    gridLocation.X + cellRect.X,
                    gridLocation.Y + cellRect.Y + cellRect.Height,
                    cellRect.Width,
                    listHeight);

                // Populate the list box
                lstProductSuggestions.DataSource = filteredProducts;
                lstProductSuggestions.SelectedIndex = -1;

                // Make sure we show the list on top of other controls
                lstProductSuggestions.BringToFront();
                lstProductSuggestions.Visible = true;
            }
            else
            {
                lstProductSuggestions.Visible = false;
            }
        }

        // Custom handling of keys for both the datagridview and product suggestions
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Handle special key presses for product select/enter
            if (msg.Msg == 0x100) // WM_KEYDOWN
            {
                // When editing product cell and pressing Enter
                if (dgvSalesVoucher.EditingControl != null &&
                    dgvSalesVoucher.EditingControl == this.ActiveControl &&
                    dgvSalesVoucher.CurrentCell != null &&
                    dgvSalesVoucher.CurrentCell.ColumnIndex == productColumnIndex)
                {
                    // If user presses Enter while in product edit mode
                    if (keyData == Keys.Enter && lstProductSuggestions.Visible)
                    {
                        // Get text value - prioritize selected item in dropdown, otherwise use text box
                        string productName = null;

                        // Choice order: the highlighted item, then an item equal to the typed text
                        // ignoring case, then the first suggestion. Typing "gold ring" with items
                        // "Gold Ring Set" and "Gold Ring" picks "Gold Ring".
                        if (lstProductSuggestions.SelectedItem != null)
                        {
                            productName = lstProductSuggestions.SelectedItem.ToString();
                        }
                        else
                        {
                            // Try to match with current text box content
                            string typedText = txtProductEditBox.Text.Trim().ToLower();
                            var exactMatch = lstProductSuggestions.Items.Cast<string>()
                                .FirstOrDefault(item => item.ToLower() == typedText);

                            if (exactMatch != null)
                                productName = exactMatch;
                            else if (lstProductSuggestions.Items.Count > 0)
                                productName = lstProductSuggestions.Items[0].ToString();
                        }

                        // Both the cell and the editor text receive the name while the handler is
                        // detached and the flag is set, so the write does not re-filter the list.
                        if (productName != null)
                        {
                            // Important: detach event first
                            txtProductEditBox.TextChanged -= ProductTextChanged;
                            // Also set a flag so ProductTextChanged is not triggered if local method doesn't detach
                            _isProgrammaticChange = true;
                            dgvSalesVoucher.CurrentCell.Value = productName;
                            txtProductEditBox.Text = productName; // Mono commits the editor's text over the value on EndEdit
                            _isProgrammaticChange = false;
                            // Re-attach
                            txtProductEditBox.TextChanged += ProductTextChanged;
                        }

                        // Always move editor focus (regardless of dropdown state)
                        if (dgvSalesVoucher.IsCurrentCellInEditMode)
                            dgvSalesVoucher.EndEdit();

                        // Move focus deterministically on next UI tick so DataGridView doesn't advance by itself
                        BeginInvoke(new MethodInvoker(() =>
                        {
                            lstProductSuggestions.Visible = false;

                            if (dgvSalesVoucher.CurrentCell != null && dgvSalesVoucher.CurrentCell.RowIndex == currentProductRow)
                            {
                                dgvSalesVoucher.CurrentCell = dgvSalesVoucher.Rows[currentProductRow].Cells["Quantity"];
                                dgvSalesVoucher.BeginEdit(true);
                            }
                        }));
                        // Consuming Enter stops the grid from advancing to the next row.
                        return true;
                    }

                    // If user presses down arrow while in edit mode
                    else if (keyData == Keys.Down && lstProductSuggestions.Visible)
                    {
                        // Move focus to the list
                        lstProductSuggestions.Focus();
                        if (lstProductSuggestions.Items.Count > 0)
                            lstProductSuggestions.SelectedIndex = 0;
                        return true;
                    }

                    // If user presses Escape
                    else if (keyData == Keys.Escape && lstProductSuggestions.Visible)
                    {
                        lstProductSuggestions.Visible = false;
                        return true;
                    }
                }
                else if (dgvBillSundry.EditingControl != null && dgvBillSundry.EditingControl == this.ActiveControl &&
                        dgvBillSundry.CurrentCell != null && dgvBillSundry.CurrentCell.ColumnIndex == particularsColumnIndex)
                {
                    if (keyData == Keys.Enter && lstParticularSuggestions.Visible)
                    {
                        string selectedParticulars = null;
                        if (lstParticularSuggestions.SelectedItem != null)
                        {
                            selectedParticulars = lstParticularSuggestions.SelectedItem.ToString();
                        }
                        else
                        {
                            // With no child TextBox found the typed text counts as empty, so
                            // unless an item is highlighted the first suggestion is used.
                            string typedText = txtParticularsEditBox != null ? txtParticularsEditBox.Text.Trim().ToLower() : "";
                            var exactMatch = lstParticularSuggestions.Items.Cast<string>()
                                .FirstOrDefault(item => item.ToLower() == typedText);
                            if (exactMatch != null)
                                selectedParticulars = exactMatch;
                            else if (lstParticularSuggestions.Items.Count > 0)
                                selectedParticulars = lstParticularSuggestions.Items[0].ToString();
                        }

                        // All three editor handlers are detached so writing the cell value cannot
                        // re-trigger filtering or key handling.
                        if (selectedParticulars != null)
                        {
                            // Detach events before programmatic change
                            if (txtParticularsEditBox != null)
                            {
                                txtParticularsEditBox.TextChanged -= ParticularsTextBox_TextChanged;
                                txtParticularsEditBox.KeyDown -= ParticularsTextBox_KeyDown;
                                txtParticularsEditBox.PreviewKeyDown -= ParticularsTextBox_PreviewKeyDown;
                            }
                            _isProgrammaticParticularsChange = true;
                            dgvBillSundry.CurrentCell.Value = selectedParticulars;
                            _isProgrammaticParticularsChange = false;
                            // Re-attach events
                            if (txtParticularsEditBox != null)
                            {
                                txtParticularsEditBox.TextChanged += ParticularsTextBox_TextChanged;
                                txtParticularsEditBox.KeyDown += ParticularsTextBox_KeyDown;
                                txtParticularsEditBox.PreviewKeyDown += ParticularsTextBox_PreviewKeyDown;
                            }
                        }

                        if (dgvBillSundry.IsCurrentCellInEditMode)
                            dgvBillSundry.EndEdit();

                        // Deferred move to the Percentage cell of the same row, mirroring the
                        // product flow that moves to Quantity.
                        BeginInvoke(new MethodInvoker(() =>
                        {
                            lstParticularSuggestions.Visible = false;
                            if (dgvBillSundry.CurrentCell != null && dgvBillSundry.CurrentCell.RowIndex == currentParticularsRow)
                            {
                                dgvBillSundry.CurrentCell = dgvBillSundry.Rows[currentParticularsRow].Cells["Percentage"];
                                dgvBillSundry.BeginEdit(true);
                            }
                        }));
                        return true;
                    }
                    else if (keyData == Keys.Down && lstParticularSuggestions.Visible)
                    {
                        lstParticularSuggestions.Focus();
                        if (lstParticularSuggestions.Items.Count > 0)
                            lstParticularSuggestions.SelectedIndex = 0;
                        return true;
                    }
                    else if (keyData == Keys.Escape && lstParticularSuggestions.Visible)
                    {
                        lstParticularSuggestions.Visible = false;
                        return true;
                    }
                }
            }

            // Keyboard Shortcuts
            if (keyData == Keys.Escape && lstProductSuggestions.Focused)
            {
                lstProductSuggestions.Visible = false;
                txtProductEditBox?.Focus();
                return true;
            }

            if (keyData == Keys.Escape && lstParticularSuggestions.Focused)
            {
                lstParticularSuggestions.Visible = false;
                txtParticularsEditBox?.Focus();
                return true;
            }

            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }

            // F4 clears, Ctrl+R and Ctrl+N move to the previous and next voucher, Ctrl+S saves and
            // Ctrl+P prints; PerformClick runs the same handler as clicking the button.
            if (keyData == Keys.F4)
            {
                btnCancel.PerformClick();
                return true;
            }
            if (keyData == (Keys.Control | Keys.R))
            {
                btnPrevious.PerformClick();
                return true;
            }

            if (keyData == (Keys.Control | Keys.N))
            {
                btnNext.PerformClick();
                return true;
            }
            if (keyData == (Keys.Control | Keys.S))
            {
                btnSave.PerformClick();
                return true;
            }
            if (keyData == (Keys.Control | Keys.P))
            {
                btnPrint.PerformClick();
                return true;
            }

            // Any other key continues through normal processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// A single click commits the highlighted name at once.
        /// </summary>
        private void LstProductSuggestions_Click(object sender, EventArgs e)
        {
            if (lstProductSuggestions.SelectedItem != null)
            {
                FillSelectedProduct();
            }
        }

        /// <summary>
        /// Routes to the same fill as a single click.
        /// </summary>
        private void LstProductSuggestions_DoubleClick(object sender, EventArgs e)
        {
            if (lstProductSuggestions.SelectedItem != null)
            {
                FillSelectedProduct();
            }
        }

        /// <summary>
        /// SuppressKeyPress stops the Enter or Escape from also producing a KeyPress in the list.
        /// </summary>
        private void LstProductSuggestions_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && lstProductSuggestions.SelectedItem != null)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                FillSelectedProduct();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                lstProductSuggestions.Visible = false;
                if (txtProductEditBox != null)
                    txtProductEditBox.Focus();
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Commits the highlighted suggestion into the row recorded in currentProductRow. Nothing
        /// is done without a highlighted item or a recorded row, apart from hiding the list.
        /// </summary>
        private void FillSelectedProduct()
        {
            if (lstProductSuggestions.SelectedItem == null || currentProductRow < 0)
            {
                lstProductSuggestions.Visible = false;
                return;
            }

            string selectedProduct = lstProductSuggestions.SelectedItem.ToString();

            // Temporarily detach the text change event to prevent re-filtering
            if (txtProductEditBox != null)
            {
                txtProductEditBox.TextChanged -= ProductTextChanged;
            }

            // The flag is cleared only after EndEdit, so any TextChanged raised while the edit
            // ends is ignored as well.
            _isProgrammaticChange = true;
            dgvSalesVoucher.Rows[currentProductRow].Cells["Product"].Value = selectedProduct;
            if (txtProductEditBox != null) txtProductEditBox.Text = selectedProduct; // Mono commits the editor's text over the value on EndEdit

            // Explicitly end edit mode to commit the value
            if (dgvSalesVoucher.IsCurrentCellInEditMode)
                dgvSalesVoucher.EndEdit();
            _isProgrammaticChange = false;

            // Hide the suggestions list
            lstProductSuggestions.Visible = false;
            // Cleared so ProductTextChanged ignores typing until EditingControlShowing starts a
            // new product edit.
            isProductEditing = false;

            // Populate other fields based on selected product
            dgvSalesVoucher_CellEndEdit(this, new DataGridViewCellEventArgs(productColumnIndex, currentProductRow));

            // Reattach the event after programmatic changes
            if (txtProductEditBox != null)
            {
                txtProductEditBox.TextChanged += ProductTextChanged;
            }

            // Move to Quantity cell
            int quantityColIndex = dgvSalesVoucher.Columns["Quantity"].Index;
            if (currentProductRow < dgvSalesVoucher.RowCount && quantityColIndex < dgvSalesVoucher.ColumnCount)
            {
                dgvSalesVoucher.CurrentCell = dgvSalesVoucher.Rows[currentProductRow].Cells[quantityColIndex];
                dgvSalesVoucher.BeginEdit(true);
            }
        }

        /// <summary>
        /// Recomputes whatever depends on the edited column. Every branch that recalculates ends
        /// with the chain row amount, summary boxes, sundry amounts and then final total; this
        /// order matters because the sundry bases are read from the summary boxes.
        /// </summary>
        private void dgvSalesVoucher_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Guards header cells and direct calls with invalid positions.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            var row = dgvSalesVoucher.Rows[e.RowIndex];
            string colName = dgvSalesVoucher.Columns[e.ColumnIndex].Name;

            if (colName == "Product")
            {
                var productCell = row.Cells["Product"];
                if (productCell.Value == null) return;

                string productName = productCell.Value.ToString();
                // Exact, case-sensitive name match; a name not in the catalogue leaves the row as
                // it is.
                var product = _products.FirstOrDefault(p => p.Name == productName);
                if (product != null)
                {
                    row.Cells["PurityStamp"].Value = product.PurityStamp?.PurityName;
                    row.Cells["Unit"].Value = product.Unit?.Unit;
                    row.Cells["HSN"].Value = product.HSN?.HSN;
                    // Set Tax Rate when product is selected
                    var taxRateVal = product.HSN?.TaxRate ?? 0;
                    if (taxRateVal == 0)
                    {
                        row.Cells["TaxRate"].Value = "0";
                    }
                    else
                    {
                        var halfRate = Math.Round(taxRateVal / 2, 2);
                        row.Cells["TaxRate"].Value = $"{halfRate} + {halfRate}";
                    }

                    // Clear quantity, rate, amount when product changes
                    row.Cells["Quantity"].Value = "0.00";
                    row.Cells["Rate"].Value = "0.00";
                    row.Cells["Amount"].Value = "0.00";
                    row.Cells["TaxAmount"].Value = "0.00";
                    row.Cells["AmountInclTax"].Value = "0.00";
                    CalculateTotalAmounts();
                    RecalculateAllBillSundryAmounts();
                    CalculateFinalTotal();
                }
            }
            else if (colName == "Quantity")
            {
                decimal quantity;
                // Text that doesn't parse, or a negative value, resets the quantity to 0.00 and
                // recalculates with it.
                if (!decimal.TryParse(Convert.ToString(row.Cells["Quantity"].Value), out quantity) || quantity < 0)
                {
                    MessageBox.Show("Please enter a valid quantity greater than 0.", "Invalid Quantity", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    row.Cells["Quantity"].Value = "0.00";
                    CalculateAmount(row);
                    RecalculateAllBillSundryAmounts();
                    CalculateFinalTotal();
                    return;
                }

                // Normalised to two decimals, so "2" is shown as "2.00".
                row.Cells["Quantity"].Value = quantity.ToString("0.00");
                CalculateAmount(row);
                RecalculateAllBillSundryAmounts(); // Force recalculate percentages and amounts
                CalculateFinalTotal();
            }

            else if (colName == "Rate")
            {
                decimal rate;
                // Non-numeric rate text becomes 0.00 before the row is recalculated.
                if (decimal.TryParse(Convert.ToString(row.Cells["Rate"].Value), out rate))
                {
                    row.Cells["Rate"].Value = rate.ToString("0.00");
                }
                else
                {
                    row.Cells["Rate"].Value = "0.00";
                }
                CalculateAmount(row);
                RecalculateAllBillSundryAmounts();
                CalculateFinalTotal();
            }

            else if (colName == "HSN")
            {
                // Also update tax rate when HSN is changed
                int hsnCode;
                // Text that isn't an integer skips the whole branch, so tax rate and amounts stay
                // unchanged.
                if (int.TryParse(Convert.ToString(row.Cells["HSN"].Value), out hsnCode))
                {
                    var hsn = _hsnList.FirstOrDefault(h => h.HSN == hsnCode);
                    if (hsn != null)
                    {
                        // Same half-and-half display as for product selection; an unknown code
                        // sets the rate to 0 after the warning.
                        var taxRateVal = hsn.TaxRate ?? 0;
                        if (taxRateVal == 0)
                        {
                            row.Cells["TaxRate"].Value = "0";
                        }
                        else
                        {
                            var halfRate = Math.Round(taxRateVal / 2, 2);
                            row.Cells["TaxRate"].Value = $"{halfRate} + {halfRate}";
                        }

                        CalculateAmount(row);
                        RecalculateAllBillSundryAmounts();
                        CalculateFinalTotal();
                    }
                    else
                    {
                        MessageBox.Show("Enter a valid HSN code.", "Invalid HSN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        row.Cells["TaxRate"].Value = "0";
                        CalculateAmount(row);
                        RecalculateAllBillSundryAmounts();
                        CalculateFinalTotal();
                    }
                }
            }

            else if (colName == "TaxRate")
            {
                decimal taxRate = 0;
                string taxRateStr = Convert.ToString(row.Cells["TaxRate"].Value);

                // Handle combined rates (split + combined)
                if (!string.IsNullOrWhiteSpace(taxRateStr))
                {
                    // A rate written as "1.5 + 1.5" is summed part by part to 3; parts that don't
                    // parse are dropped.
                    if (taxRateStr.Contains("+"))
                    {
                        var parts = taxRateStr.Split('+');
                        foreach (var part in parts)
                        {
                            if (decimal.TryParse(part.Trim(), out decimal partRate))
                            {
                                taxRate += partRate;
                            }
                        }
                    }
                    else
                    {
                        decimal.TryParse(taxRateStr, out taxRate);
                    }
                }

                // CalculateAmount parses the TaxRate cell text itself when computing the row.
                CalculateAmount(row);
                RecalculateAllBillSundryAmounts();
                CalculateFinalTotal();
            }
        }

        /// <summary>
        /// Works only when both Quantity and Rate parse; otherwise the row and the summary boxes
        /// stay unchanged. Example: quantity 2, rate 1500, tax "1.5 + 1.5" gives amount 3000.00,
        /// tax 90.00 and amount including tax 3090.00.
        /// </summary>
        private void CalculateAmount(DataGridViewRow row)
        {
            decimal qty, rate;

            if (decimal.TryParse(Convert.ToString(row.Cells["Quantity"].Value), out qty) &&
                decimal.TryParse(Convert.ToString(row.Cells["Rate"].Value), out rate))
            {
                // Update row only if values can be parsed
                row.Cells["Quantity"].Value = qty.ToString("0.00");
                row.Cells["Rate"].Value = rate.ToString("0.00");

                // The product is not rounded here; rounding to two places happens in the text
                // stored in the cell, and those rounded texts are what the totals add up.
                decimal amount = qty * rate;
                row.Cells["Amount"].Value = amount.ToString("0.00");

                string taxRateStr = Convert.ToString(row.Cells["TaxRate"].Value);
                decimal taxRate = 0;

                // Handle combined rates
                if (!string.IsNullOrWhiteSpace(taxRateStr))
                {
                    // Split rates are summed, so "2.5 + 2.5" becomes 5; a plain "18" parses
                    // directly, and an empty or unparsable cell counts as 0.
                    if (taxRateStr.Contains("+"))
                    {
                        var parts = taxRateStr.Split('+');
                        foreach (var part in parts)
                        {
                            if (decimal.TryParse(part.Trim(), out decimal partRate))
                            {
                                taxRate += partRate;
                            }
                        }
                    }
                    else
                    {
                        decimal.TryParse(taxRateStr, out taxRate);
                    }
                }

                // Calculate tax amount
                decimal taxAmount = amount * taxRate / 100;
                row.Cells["TaxAmount"].Value = taxAmount.ToString("0.00");
                row.Cells["AmountInclTax"].Value = (amount + taxAmount).ToString("0.00");

                // Refreshes the summary boxes after every row, since the sundry bases read them.
                CalculateTotalAmounts();
            }
        }

        /// <summary>
        /// Sums Amount, TaxAmount and AmountInclTax over all rows, skipping cells that are blank or
        /// don't parse, so untouched padding rows add nothing. The three boxes it writes feed
        /// GetBaseAmountForParticular and are saved as the voucher totals by btnSave_Click.
        /// </summary>
        private void CalculateTotalAmounts()
        {
            decimal totalAmount = 0, totalTax = 0, totalInclTax = 0;

            foreach (DataGridViewRow row in dgvSalesVoucher.Rows)
            {
                if (!row.IsNewRow)
                {
                    if (decimal.TryParse(Convert.ToString(row.Cells["Amount"].Value), out decimal amount))
                    {
                        totalAmount += amount;
                    }

                    if (decimal.TryParse(Convert.ToString(row.Cells["TaxAmount"].Value), out decimal taxAmount))
                    {
                        totalTax += taxAmount;
                    }

                    if (decimal.TryParse(Convert.ToString(row.Cells["AmountInclTax"].Value), out decimal inclTax))
                    {
                        totalInclTax += inclTax;
                    }
                }
            }

            // Update summary fields
            txtTotalAmountExclTax.Text = totalAmount.ToString("0.00");
            txtTotalTaxAmount.Text = totalTax.ToString("0.00");
            txtTotalAmountInclTax.Text = totalInclTax.ToString("0.00");
        }

        /// <summary>
        /// Sums AmountInclTax straight from the grid rather than reading txtTotalAmountInclTax,
        /// then applies each sundry row by its particulars, matched case-insensitively on
        /// substrings. Example: 3090 including tax, CGST 10, Discount 100 and Rounded Off (-) 0.50
        /// gives 3090 + 10 - 100 - 0.50 = 2999.50.
        /// </summary>
        private void CalculateFinalTotal()
        {
            decimal totalAmount = 0; // From product rows (Amount Incl. Tax)
            decimal totalSundryAdditions = 0;
            decimal totalSundryDiscounts = 0;
            decimal totalRoundedOff = 0;

            // Sum all product rows
            foreach (DataGridViewRow row in dgvSalesVoucher.Rows)
            {
                if (!row.IsNewRow)
                {
                    decimal amtIncl;
                    if (decimal.TryParse(row.Cells["AmountInclTax"].Value?.ToString(), out amtIncl))
                        totalAmount += amtIncl;
                }
            }

            // Sum bill sundry rows
            foreach (DataGridViewRow sundryRow in dgvBillSundry.Rows)
            {
                if (!sundryRow.IsNewRow)
                {
                    string particulars = sundryRow.Cells["Particulars"].Value?.ToString()?.ToLower();
                    decimal amount;
                    // A sundry row counts only when it has both particulars and a parsable amount.
                    if (decimal.TryParse(sundryRow.Cells["SundaryAmount"].Value?.ToString(), out amount) && !string.IsNullOrEmpty(particulars))
                    {
                        // Anything not containing "discount" or "rounded off (-)" adds, including
                        // "Rounded Off (+)", the tax lines, labour and freight.
                        if (particulars.Contains("discount"))
                            totalSundryDiscounts += amount; // discount subtracted
                        else if (particulars.Contains("rounded off (-)"))
                            totalRoundedOff += amount; // subtract rounded off (-)
                        else
                            totalSundryAdditions += amount; // anything else adds (+)
                    }
                }
            }

            // Final logic: Total = sum(product amts incl tax) + sum(Adds) - sum(Discounts) - sum(Round Off (-))
            decimal finalTotal = totalAmount + totalSundryAdditions - totalSundryDiscounts - totalRoundedOff;

            txtFinalTotal.Text = finalTotal.ToString("0.00");
        }

        /// <summary>
        /// Rebuilds each percentage-based sundry amount from its stored percentage against the
        /// current base, so changing product rows keeps sundry lines in proportion. Discount and
        /// rounded-off rows keep their typed amounts, and a row whose percentage doesn't parse
        /// keeps its amount. Example: base 3090 and CGST at 1.5% gives 46.35.
        /// </summary>
        private void RecalculateAllBillSundryAmounts()
        {
            for (int i = 0; i < dgvBillSundry.Rows.Count; i++)
            {
                var row = dgvBillSundry.Rows[i];
                if (row.IsNewRow) continue;

                // The name is lower-cased before the lookup; GetBaseAmountForParticular compares
                // the cess name ignoring case, so cess rows still use the total tax as their base.
                string particulars = Convert.ToString(row.Cells["Particulars"].Value)?.ToLower();

                // Skip 'Discount' and 'Round Off' rows for recalculation
                if (string.IsNullOrWhiteSpace(particulars)) continue;
                if (particulars.Contains("discount")) continue;
                if (particulars.Contains("rounded off (-)") || particulars.Contains("rounded off (+)")) continue; // Exclude from recalculations

                // Determine which total to use as basis
                decimal baseAmount = GetBaseAmountForParticular(particulars, i);

                decimal percentage;
                if (decimal.TryParse(Convert.ToString(row.Cells["Percentage"].Value), out percentage))
                {
                    // Do not reset percentage, only recalc amount based on new base
                    decimal newAmount = (baseAmount * percentage) / 100;
                    row.Cells["SundaryAmount"].Value = newAmount.ToString("0.00");
                }
            }
        }

        /// <summary>
        /// Keeps Percentage and Amount consistent for the edited bill-sundry row, then refreshes
        /// the final total. Other sundry rows are not recomputed here.
        /// </summary>
        private void dgvBillSundry_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var row = dgvBillSundry.Rows[e.RowIndex];
            string particulars = Convert.ToString(row.Cells["Particulars"].Value)?.Trim();
            var percCell = row.Cells["Percentage"];
            var amtCell = row.Cells["SundaryAmount"];

            bool hasPerc = decimal.TryParse(Convert.ToString(percCell.Value), out decimal perc);
            bool hasAmt = decimal.TryParse(Convert.ToString(amtCell.Value), out decimal amt);

            // A percentage or amount without particulars is refused and both cells are emptied.
            if (string.IsNullOrEmpty(particulars) && (hasPerc || hasAmt))
            {
                MessageBox.Show(
                    "Please select a valid Particular before entering amount or percentage.",
                    "Missing Particular",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                percCell.Value = null;
                amtCell.Value = null;
                return;
            }

            // Percentage to amount, rounded to two places: Labour at 2% on a base of 3090 gives
            // 61.80.
            if (dgvBillSundry.Columns[e.ColumnIndex].Name == "Percentage" && hasPerc)
            {
                // Particulars are passed trimmed in their original case, so a "Discount" row gets
                // the discount base that includes earlier sundry rows.
                decimal baseAmt = Math.Round(GetBaseAmountForParticular(particulars, e.RowIndex) * perc / 100.0m, 2);
                amtCell.Value = baseAmt.ToString("0.00");
                percCell.Value = perc.ToString("0.00");
            }
            else if (dgvBillSundry.Columns[e.ColumnIndex].Name == "SundaryAmount" && hasAmt)
            {
                decimal baseAmt = GetBaseAmountForParticular(particulars, e.RowIndex);
                if (baseAmt != 0)
                {
                    decimal newPerc = Math.Round((amt * 100) / baseAmt, 2);
                    percCell.Value = newPerc.ToString("0.00");
                    amtCell.Value = amt.ToString("0.00");
                }
                else
                {
                    percCell.Value = "0.00";
                }
            }
            CalculateFinalTotal();
        }

        /// <summary>
        /// Prepares the Particulars combo editor: free typing, autocomplete from the particulars
        /// list rebuilt on every show, and typing-driven suggestions if a child TextBox can be
        /// found inside the combo. When none is found, txtParticularsEditBox stays null and only
        /// the combo's own autocomplete helps.
        /// </summary>
        private void dgvBillSundry_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Clean up previous textbox events
            if (txtParticularsEditBox != null)
            {
                // The previous editor box is unhooked before a new one is taken, so an editor that
                // is reused does not collect duplicate handlers.
                txtParticularsEditBox.TextChanged -= ParticularsTextBox_TextChanged;
                txtParticularsEditBox.KeyDown -= ParticularsTextBox_KeyDown;
                txtParticularsEditBox.PreviewKeyDown -= ParticularsTextBox_PreviewKeyDown;
            }

            if (dgvBillSundry.CurrentCell.ColumnIndex == particularsColumnIndex)
            {
                var combo = e.Control as ComboBox;
                if (combo != null)
                {
                    combo.DropDownStyle = ComboBoxStyle.DropDown;
                    combo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    combo.AutoCompleteSource = AutoCompleteSource.CustomSource;

                    // Use AutoCompleteStringCollection instead of Clear()
                    AutoCompleteStringCollection collection = new AutoCompleteStringCollection();
                    collection.AddRange(_billSundryParticulars.ToArray());
                    combo.AutoCompleteCustomSource = collection;

                    txtParticularsEditBox = combo.Controls.OfType<TextBox>().FirstOrDefault();
                    if (txtParticularsEditBox != null)
                    {
                        // Detaching before attaching makes this safe when the same TextBox
                        // instance comes back, so each handler is attached only once and Enter is
                        // not handled twice.
                        txtParticularsEditBox.TextChanged -= ParticularsTextBox_TextChanged;
                        txtParticularsEditBox.KeyDown -= ParticularsTextBox_KeyDown; // Prevent double Enter processing
                        txtParticularsEditBox.PreviewKeyDown -= ParticularsTextBox_PreviewKeyDown;
                        txtParticularsEditBox.TextChanged += ParticularsTextBox_TextChanged;
                        txtParticularsEditBox.KeyDown += ParticularsTextBox_KeyDown;
                        txtParticularsEditBox.PreviewKeyDown += ParticularsTextBox_PreviewKeyDown; // To ensure Enter is treated as input
                    }

                    // Remembered so the suggestion list is placed under this row and the later
                    // move goes to its Percentage cell.
                    currentParticularsRow = dgvBillSundry.CurrentCell.RowIndex;
                    lstParticularSuggestions.Visible = false;
                }
            }
            else
            {
                lstParticularSuggestions.Visible = false;
                txtParticularsEditBox = null;
            }
        }

        /// <summary>
        /// Mirrors ProductTextChanged: code-driven changes are ignored and empty text hides the
        /// list.
        /// </summary>
        private void ParticularsTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_isProgrammaticParticularsChange)
                return;
            var txt = sender as TextBox;
            if (txt == null || string.IsNullOrWhiteSpace(txt.Text))
            {
                lstParticularSuggestions.Visible = false;
                return;
            }
            HandleParticularsTextChanged(txt.Text);
        }

        /// <summary>
        /// Keeps up to ten particulars containing the text, ignoring case. Typing "gst" matches
        /// eight names: the cess line, the CGST, IGST and SGST lines and their variants.
        /// </summary>
        private void HandleParticularsTextChanged(string searchText)
        {
            string lowerSearch = searchText.ToLower();
            var filtered = _billSundryParticulars
                .Where(p => p.ToLower().Contains(lowerSearch))
                .Distinct()
                .Take(10)
                .ToList();

            if (filtered.Any())
            {
                lstParticularSuggestions.DataSource = filtered;
                lstParticularSuggestions.SelectedIndex = -1;

                // Placed under the row recorded in EditingControlShowing, using the same
                // grid-to-form offset as the product list.
                Rectangle cellRect = dgvBillSundry.GetCellDisplayRectangle(particularsColumnIndex, currentParticularsRow, true);
                Point gridLocation = dgvBillSundry.Location;
                int minVisibleItems = 5;
                int listHeight = Math.Min(Math.Max(filtered.Count, minVisibleItems) * lstParticularSuggestions.ItemHeight + 4, 450);
                lstParticularSuggestions.SetBounds(
                    gridLocation.X + cellRect.X,
                    gridLocation.Y + cellRect.Y + cellRect.Height,
                    cellRect.Width,
                    listHeight);

                lstParticularSuggestions.BringToFront(); // ensure visible
                lstParticularSuggestions.Visible = true;
            }
            else
            {
                lstParticularSuggestions.Visible = false;
            }
        }

        private void ParticularsTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Handled in ProcessCmdKey
        }

        /// <summary>
        /// A single click commits the highlighted particular at once.
        /// </summary>
        private void LstParticularSuggestions_Click(object sender, EventArgs e)
        {
            if (lstParticularSuggestions.SelectedItem != null)
                FillSelectedParticulars(lstParticularSuggestions.SelectedItem.ToString());
        }

        private void LstParticularSuggestions_DoubleClick(object sender, EventArgs e)
        {
            if (lstParticularSuggestions.SelectedItem != null)
                FillSelectedParticulars(lstParticularSuggestions.SelectedItem.ToString());
        }

        /// <summary>
        /// Enter commits the highlight; Escape hides the list and returns focus to the combo's text
        /// box when there is one.
        /// </summary>
        private void LstParticularSuggestions_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && lstParticularSuggestions.SelectedItem != null)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                FillSelectedParticulars(lstParticularSuggestions.SelectedItem.ToString());
            }
            else if (e.KeyCode == Keys.Escape)
            {
                lstParticularSuggestions.Visible = false;
                if (txtParticularsEditBox != null) txtParticularsEditBox.Focus();
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Writes the given name into the recorded row's Particulars cell and commits it. Ending
        /// the edit raises dgvBillSundry_CellEndEdit, which refreshes the final total, before focus
        /// moves to the Percentage cell of the same row.
        /// </summary>
        private void FillSelectedParticulars(string particularsName)
        {
            // The guard checks the list's highlight, not the argument, so a call without a
            // highlighted item only hides the list.
            if (lstParticularSuggestions.SelectedItem == null || currentParticularsRow < 0)
            {
                lstParticularSuggestions.Visible = false;
                return;
            }

            if (txtParticularsEditBox != null)
            {
                txtParticularsEditBox.TextChanged -= ParticularsTextBox_TextChanged;
                txtParticularsEditBox.KeyDown -= ParticularsTextBox_KeyDown;
                txtParticularsEditBox.PreviewKeyDown -= ParticularsTextBox_PreviewKeyDown;
            }

            _isProgrammaticParticularsChange = true;
            dgvBillSundry.Rows[currentParticularsRow].Cells["Particulars"].Value = particularsName;
            if (dgvBillSundry.IsCurrentCellInEditMode)
                dgvBillSundry.EndEdit();
            _isProgrammaticParticularsChange = false;

            lstParticularSuggestions.Visible = false;

            if (txtParticularsEditBox != null)
            {
                txtParticularsEditBox.TextChanged += ParticularsTextBox_TextChanged;
                txtParticularsEditBox.KeyDown += ParticularsTextBox_KeyDown;
                txtParticularsEditBox.PreviewKeyDown += ParticularsTextBox_PreviewKeyDown;
            }

            int percentageColIndex = dgvBillSundry.Columns["Percentage"].Index;
            if (currentParticularsRow < dgvBillSundry.RowCount && percentageColIndex < dgvBillSundry.ColumnCount)
            {
                dgvBillSundry.CurrentCell = dgvBillSundry.Rows[currentParticularsRow].Cells[percentageColIndex];
                dgvBillSundry.BeginEdit(true);
            }
        }

        /// <summary>
        /// Marks navigation keys as input keys so the editor receives them instead of focus moving
        /// to another control.
        /// </summary>
        private void ParticularsTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                e.IsInputKey = true;
            }
        }

        /// <summary>
        /// Chooses the amount a sundry percentage applies to, reading the summary text boxes, so
        /// CalculateTotalAmounts must have refreshed them first; unparsable text counts as 0. Cess
        /// uses the total tax, "Discount" (exact case) uses the total including tax plus every
        /// earlier row's amount whose particulars aren't exactly "Discount", and everything else
        /// uses the total including tax.
        /// </summary>
        private decimal GetBaseAmountForParticular(string particulars, int currentRowIndex)
        {
            // These are from your financial summary boxes:
            decimal.TryParse(txtTotalAmountExclTax.Text, out decimal totalExclTax);
            decimal totalTax = decimal.TryParse(txtTotalTaxAmount.Text, out var tt) ? tt : 0;
            decimal totalInclTax = decimal.TryParse(txtTotalAmountInclTax.Text, out var ti) ? ti : 0;

            if (string.Equals(particulars, "Cess on GST (ITC-None)", StringComparison.OrdinalIgnoreCase))
            {
                // Use total tax amount as the base
                return totalTax;
            }
            else if (particulars == "Discount")
            {
                // Use total amount incl tax + previous sundry adds, excluding previous discounts
                decimal sundaryBase = totalInclTax;
                // Only rows above the current one count. Example: total 3090, CGST 46.35 and SGST
                // 46.35 in rows above give a discount base of 3182.70; 5% of that, rounded, is
                // 159.14.
                for (int i = 0; i < currentRowIndex; i++)
                {
                    var prevRow = dgvBillSundry.Rows[i];
                    string prevPartic = Convert.ToString(prevRow.Cells["Particulars"].Value);
                    decimal prevAmt;
                    // Only include non-discount particulars
                    if (prevPartic != "Discount" && decimal.TryParse(Convert.ToString(prevRow.Cells["SundaryAmount"].Value), out prevAmt))
                    {
                        sundaryBase += prevAmt;
                    }
                }
                return sundaryBase;
            }
            else
            {
                // All other particulars: use total amount incl tax for percentage calculation
                return totalInclTax;
            }
        }
        #endregion

        /// <summary>
        /// Opens the account editor as a modal dialog resolved from the service provider.
        /// </summary>
        private void btnNewAccount_Click(object sender, EventArgs e)
        {
            var accountsForm = _serviceProvider.GetRequiredService<AccountsForm>();
            accountsForm.ShowDialog();
        }

        /// <summary>
        /// Builds a voucher from the header fields and summary boxes, then one entry per product
        /// row that passes every lookup and one sundry per row with particulars, and saves them in
        /// one service call. Product rows with blank product, quantity not above zero, an unknown
        /// product, unit or HSN are left out without a message. A successful save clears the form;
        /// a failed one shows the error and keeps the entered data.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!ValidateFormInputs())
                return;

            // Parse Voucher No (InvoiceNo)
            int invoiceNo = int.TryParse(txtVoucherNo.Text, out var tmpVoucher) ? tmpVoucher : _purchaseVoucherService.GetNextVoucherNo();

            // Create Purchase Voucher Model
            var purchaseVoucher = new PurchaseVoucher
            {
                Voucher_InvoiceNo = invoiceNo,
                Date = dtpDate.Value.Date,
                AccountId = (int)cmbAccount.SelectedValue,
                TotalAmountExclTax = Convert.ToDecimal(txtTotalAmountExclTax.Text),
                TotalTaxAmount = Convert.ToDecimal(txtTotalTaxAmount.Text),
                TotalAmountInclTax = Convert.ToDecimal(txtTotalAmountInclTax.Text),
                FinalTotal = Convert.ToDecimal(txtFinalTotal.Text),
                Narration = txtNarration.Text,
                IsDeleted = false
            };

            var entries = new List<PurchaseVoucherEntries>();
            var billSundries = new List<PurchaseVoucherBillSundry>();

            // Build entries from dgvSalesVoucher
            foreach (DataGridViewRow row in dgvSalesVoucher.Rows)
            {
                if (row.IsNewRow) continue;

                var productObj = row.Cells["Product"].Value;
                if (productObj == null || string.IsNullOrWhiteSpace(productObj.ToString()))
                    continue;

                decimal quantity;
                if (!decimal.TryParse(Convert.ToString(row.Cells["Quantity"].Value), out quantity))
                    continue;
                if (quantity <= 0)
                    continue;

                string productName = Convert.ToString(productObj);
                // Unlike CellEndEdit, this lookup ignores case.
                var product = _products.FirstOrDefault(p => p.Name.Equals(productName, StringComparison.OrdinalIgnoreCase));
                if (product == null)
                    continue;

                string unitName = Convert.ToString(row.Cells["Unit"].Value);
                var unit = _unitDetailsList.FirstOrDefault(u => u.Unit.Equals(unitName, StringComparison.OrdinalIgnoreCase));
                if (unit == null)
                    continue;

                int hsnCode;
                if (row.Cells["HSN"].Value == null || !int.TryParse(row.Cells["HSN"].Value.ToString(), out hsnCode))
                    continue;
                var hsn = _hsnList.FirstOrDefault(h => h.HSN == hsnCode);
                if (hsn == null)
                    continue;

                // Parse TaxRate NOT from HSN.TaxRate, but from grid's cell, so user/manual value is saved
                decimal taxRateToSave = 0;
                if (row.Cells["TaxRate"].Value != null)
                {
                    string taxRateStr = Convert.ToString(row.Cells["TaxRate"].Value);
                    if (!string.IsNullOrWhiteSpace(taxRateStr))
                    {
                        if (taxRateStr.Contains("+"))
                        {
                            var parts = taxRateStr.Split('+');
                            foreach (var part in parts)
                            {
                                if (decimal.TryParse(part.Trim(), out decimal r))
                                    taxRateToSave += r;
                            }
                        }
                        else
                        {
                            decimal.TryParse(taxRateStr, out taxRateToSave);
                        }
                    }
                }

                entries.Add(new PurchaseVoucherEntries
                {
                    SNo = Convert.ToInt32(row.Cells["SerialNumb"].Value),
                    ProductId = product.Id,
                    Quantity = quantity,
                    Rate = Convert.ToDecimal(row.Cells["Rate"].Value),
                    AmountExclTax = Convert.ToDecimal(row.Cells["Amount"].Value),
                    TaxRate = taxRateToSave,   // *** Use the GRID value, not HSN table ***
                    TaxAmount = Convert.ToDecimal(row.Cells["TaxAmount"].Value),
                    AmountInclTax = Convert.ToDecimal(row.Cells["AmountInclTax"].Value),
                    UnitId = unit.Id,
                    PurityStampId = product.PurityStampId,
                    HSNId = hsn.Id,
                    IsDeleted = false
                });
            }

            // Bill Sundry Entries
            foreach (DataGridViewRow row in dgvBillSundry.Rows)
            {
                if (row.IsNewRow) continue;

                var particularsObj = row.Cells["Particulars"].Value;
                if (particularsObj == null || string.IsNullOrWhiteSpace(particularsObj.ToString()))
                    continue;

                // Percentage and amount that don't parse are saved as 0.
                billSundries.Add(new PurchaseVoucherBillSundry
                {
                    SNo = Convert.ToInt32(row.Cells["SeriealNumber"].Value),
                    Particulars = Convert.ToString(row.Cells["Particulars"].Value),
                    Percentage = decimal.TryParse(Convert.ToString(row.Cells["Percentage"].Value), out var pct) ? pct : 0,
                    Amount = decimal.TryParse(Convert.ToString(row.Cells["SundaryAmount"].Value), out var sundryAmt) ? sundryAmt : 0,
                    IsDeleted = false
                });
            }

            try
            {
                // The voucher, its entries and its sundries are handed over together.
                _purchaseVoucherService.SavePurchaseVoucher(purchaseVoucher, entries, billSundries);
                MessageBox.Show("Purchase Voucher saved successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ClearForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error while saving: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Requires a chosen account and at least one row with a non-null Product value; further
        /// row filtering happens while btnSave_Click builds the entries.
        /// </summary>
        private bool ValidateFormInputs()
        {
            if (cmbAccount.SelectedValue == null || cmbAccount.SelectedIndex == -1)
            {
                MessageBox.Show("Please select an Account.");
                cmbAccount.Focus();
                return false;
            }

            // optional: check table not empty
            if (dgvSalesVoucher.Rows.Cast<DataGridViewRow>().All(r => r.IsNewRow || r.Cells["Product"].Value == null))
            {
                MessageBox.Show("At least one product entry is required.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resets the form for a new voucher: next number, today's date, no account, empty
        /// narration, zero totals, and freshly numbered rows in both grids.
        /// </summary>
        private void ClearForm()
        {
            txtVoucherNo.Text = _purchaseVoucherService.GetNextVoucherNo().ToString();
            dtpDate.Value = DateTime.Today;
            cmbAccount.SelectedIndex = -1; // Mono: a bound combo box goes to its first item on the first -1
            cmbAccount.SelectedIndex = -1;
            txtNarration.Clear();
            txtTotalAmountExclTax.Text = "0.00";
            txtTotalTaxAmount.Text = "0.00";
            txtTotalAmountInclTax.Text = "0.00";
            txtFinalTotal.Text = "0.00";

            dgvSalesVoucher.Rows.Clear();
            dgvBillSundry.Rows.Clear();
            InitializeSalesVoucherRows();
        }

        /// <summary>
        /// Works only when the voucher box holds an integer; a result of 0 or less from the service
        /// means there is no earlier voucher.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (int.TryParse(txtVoucherNo.Text, out int currentNo))
            {
                int prevNo = _purchaseVoucherService.GetPreviousVoucherNo(currentNo);
                if (prevNo > 0)
                {
                    LoadVoucherByNo(prevNo);
                }
                else
                {
                    MessageBox.Show("No previous voucher found.");
                }
            }
        }

        /// <summary>
        /// The overload taking a number finds the voucher after it; the parameterless
        /// GetNextVoucherNo issues the number for a new voucher.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (int.TryParse(txtVoucherNo.Text, out int currentNo))
            {
                int nextNo = _purchaseVoucherService.GetNextVoucherNo(currentNo);
                if (nextNo > 0)
                {
                    LoadVoucherByNo(nextNo);
                }
                else
                {
                    MessageBox.Show("No next voucher found.");
                }
            }
        }

        /// <summary>
        /// F10 in the voucher box loads the typed number directly.
        /// </summary>
        private void txtVoucherNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F10 && int.TryParse(txtVoucherNo.Text, out int voucherNo))
            {
                LoadVoucherByNo(voucherNo);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Replaces the form's contents with a saved voucher. Summary boxes show the stored totals
        /// rather than recomputed ones, and the grids are rebuilt from non-deleted entries and
        /// sundries, with products, units and HSN found by Id; a missing lookup leaves its cell
        /// empty.
        /// </summary>
        private void LoadVoucherByNo(int voucherNo)
        {
            var purchaseVoucher = _purchaseVoucherService.GetPurchaseVoucherByNo(voucherNo);
            if (purchaseVoucher == null)
            {
                MessageBox.Show("Voucher not found.");
                return;
            }

            // Set master fields
            txtVoucherNo.Text = purchaseVoucher.Voucher_InvoiceNo.ToString();
            dtpDate.Value = purchaseVoucher.Date;
            // Selecting by value picks the bound account whose Id matches.
            cmbAccount.SelectedValue = purchaseVoucher.AccountId;
            txtNarration.Text = purchaseVoucher.Narration ?? "";
            txtTotalAmountExclTax.Text = purchaseVoucher.TotalAmountExclTax.ToString("0.00");
            txtTotalTaxAmount.Text = purchaseVoucher.TotalTaxAmount.ToString("0.00");
            txtTotalAmountInclTax.Text = purchaseVoucher.TotalAmountInclTax.ToString("0.00");
            txtFinalTotal.Text = purchaseVoucher.FinalTotal.ToString("0.00");

            // Populate grids
            dgvSalesVoucher.Rows.Clear();
            dgvBillSundry.Rows.Clear();

            // Entries
            foreach (var entry in purchaseVoucher.Entries.Where(e => !e.IsDeleted))
            {
                int idx = dgvSalesVoucher.Rows.Add();
                var row = dgvSalesVoucher.Rows[idx];

                var product = _products.FirstOrDefault(p => p.Id == entry.ProductId);
                var unit = _unitDetailsList.FirstOrDefault(u => u.Id == entry.UnitId);
                var hsn = _hsnList.FirstOrDefault(h => h.Id == entry.HSNId);

                // Serial numbers are restored from the stored SNo values.
                row.Cells["SerialNumb"].Value = entry.SNo;
                row.Cells["Product"].Value = product?.Name;
                row.Cells["PurityStamp"].Value = product?.PurityStamp?.PurityName;
                row.Cells["Unit"].Value = unit?.Unit;
                row.Cells["HSN"].Value = hsn?.HSN.ToString();
                // A saved rate of 3 is shown as "1.50 + 1.50"; zero or less is shown as "0".
                string taxRate = entry.TaxRate > 0
        ? $"{entry.TaxRate / 2:0.00} + {entry.TaxRate / 2:0.00}"
        : "0";
                row.Cells["TaxRate"].Value = taxRate;
                row.Cells["Quantity"].Value = entry.Quantity.ToString("0.00");
                row.Cells["Rate"].Value = entry.Rate.ToString("0.00");
                row.Cells["Amount"].Value = entry.AmountExclTax.ToString("0.00");
                row.Cells["TaxAmount"].Value = entry.TaxAmount.ToString("0.00");
                row.Cells["AmountInclTax"].Value = entry.AmountInclTax.ToString("0.00");
            }

            // BillSundries
            foreach (var bill in purchaseVoucher.BillSundries.Where(b => !b.IsDeleted))
            {
                int idx = dgvBillSundry.Rows.Add();
                var row = dgvBillSundry.Rows[idx];
                row.Cells["SeriealNumber"].Value = bill.SNo;
                row.Cells["Particulars"].Value = bill.Particulars;
                row.Cells["Percentage"].Value = bill.Percentage.ToString("0.00");
                row.Cells["SundaryAmount"].Value = bill.Amount.ToString("0.00");
            }

            // You may want to append blank rows to keep the grid filling desired row count:
            while (dgvSalesVoucher.Rows.Count < _defaultRowCount)
                dgvSalesVoucher.Rows.Add();
            while (dgvBillSundry.Rows.Count < _defaultRowCount)
                dgvBillSundry.Rows.Add();
        }

        /// <summary>
        /// The PrintPage handler reads the controls when the page is drawn, so the preview reflects
        /// the form's state at that moment. Header lines, both grids and the totals are passed to
        /// UtilityHelper.DrawInvoice.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintDocument printDocument = new PrintDocument();
            printDocument.PrintPage += (s, a) => UtilityHelper.DrawInvoice(a.Graphics, "PURCHASE VOUCHER",
                new[] { "Voucher No : " + txtVoucherNo.Text, "Date       : " + dtpDate.Value.ToString("dd-MM-yyyy"), "Account    : " + cmbAccount.Text },
                dgvSalesVoucher, dgvBillSundry,
                new[] { "Total Amount (Excl. Tax) : " + txtTotalAmountExclTax.Text, "Total Tax Amount         : " + txtTotalTaxAmount.Text,
                        "Total Amount (Incl. Tax) : " + txtTotalAmountInclTax.Text, lblFinalTotalAmount.Text + " : " + txtFinalTotal.Text });
            UtilityHelper.ShowPrintPreview(printDocument);
        }

        /// <summary>
        /// Clear and New Voucher both reset the form through ClearForm.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            ClearForm();
        }

        private void btnNewVoucher_Click(object sender, EventArgs e)
        {
            ClearForm();
        }

        /// <summary>
        /// Opens the receipt screen as a modal dialog resolved from the service provider.
        /// </summary>
        private void btnReceipt_Click(object sender, EventArgs e)
        {
            var receiptForm = _serviceProvider.GetRequiredService<ReceiptVoucherForm>();
            receiptForm.ShowDialog();
        }

        /// <summary>
        /// Opens the sale return screen as a modal dialog resolved from the service provider.
        /// </summary>
        private void btnSaleReturn_Click(object sender, EventArgs e)
        {
            var saleReturnForm = _serviceProvider.GetRequiredService<SaleProductReturnsForm>();
            saleReturnForm.ShowDialog();
        }
    }
}
