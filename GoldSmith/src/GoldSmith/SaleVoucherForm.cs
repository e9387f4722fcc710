/*
 * Edits one sales voucher: a header (number, date, account, narration), an item grid that works
 * out amount, tax and amount including tax for each row, and a bill-sundry grid of taxes, charges,
 * discounts and round-offs that feed a final total. Load fills the accounts, products, HSN codes
 * and units once and keeps them in fields; the cell end-edit handlers then recompute in a fixed
 * order: the row, the three grand totals, the percentage-based sundries, and the final total. That
 * order matters because each step parses the text boxes written by the step before it. Floating
 * list boxes give type-ahead suggestions for the Product and Particulars cells, and ProcessCmdKey
 * routes Enter, Down and Escape between the cell editor and its list. Save turns the grids into a
 * voucher with entries and sundries for the service, and Previous, Next and F10 load a stored
 * voucher back into the grids.
 */
using DataAccessLayer.Models;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using GoldSmith.Helpers;
using ServiceAccessLayer.Interfaces;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace GoldSmith
{
    public partial class SaleVoucherForm : BaseForm
    {
        /// <summary>
        /// Supplies the product list, HSN details and units that the grids look up by name, code or
        /// id.
        /// </summary>
        private readonly IProductService _productService;
        private readonly IAccountService _accountService;
        /// <summary>
        /// Read only in the constructor, to get the number of blank rows each grid starts with.
        /// </summary>
        private readonly IConfiguration _config;
        /// <summary>
        /// Resolves the other forms (accounts, receipts, sale returns) that the buttons open as
        /// modal dialogs.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;
        /// <summary>
        /// Gives the next voucher number, moves to the previous or next stored number, loads a
        /// voucher by number and saves a new one.
        /// </summary>
        private readonly ISalesVoucherService _salesVoucherService;
        private readonly IPurityStampService _purityStampService;
        /// <summary>
        /// Bound as the DataSource of cmbAccount in Load, so cmbAccount.SelectedValue is an account
        /// Id. It stays null until Load runs.
        /// </summary>
        private List<Accounts> _accounts;
        /// <summary>
        /// Product suggestions, auto-fill and the stock check look products up here by name, Save
        /// matches names without regard to case, and LoadVoucherByNo looks them up by Id. Nothing
        /// in this form reloads the list after Load.
        /// </summary>
        private List<Products> _products;
        /// <summary>
        /// Matched by integer HSN code when a cell is edited or saved, and by Id when a voucher is
        /// loaded.
        /// </summary>
        private List<HSNDetails> _hsnList;
        private List<PurityStamp> _purityStamps;
        /// <summary>
        /// Save matches units by their name in the Unit cell without regard to case. A row whose
        /// unit text is not found here is left out of the saved voucher.
        /// </summary>
        private List<UnitDetails> _unitDetailsList;
        /// <summary>
        /// The fixed choices for the Particulars column. The totals code classifies rows by
        /// lowercase substrings of these names ("discount", "rounded off (-)", "rounded off (+)"),
        /// and GetBaseAmountForParticular compares two of them exactly, so renaming an entry
        /// changes how it is counted.
        /// </summary>
        private List<string> _billSundryParticulars;
        /// <summary>
        /// How many blank rows each grid is built with and padded back to. It is 40 when the
        /// setting is missing or is not a whole number.
        /// </summary>
        private readonly int _defaultRowCount;

        //variable for suggestion
        private ListBox lstProductSuggestions;
        /// <summary>
        /// True only while the active editor is a TextBox in the Product column. ProductTextChanged
        /// ignores text changes at any other time.
        /// </summary>
        private bool isProductEditing = false;
        /// <summary>
        /// The TextBox that the grid hands out as the Product cell editor. The grid can reuse one
        /// editor across cells, so the handler is always detached from the old reference before it
        /// is attached again, which keeps exactly one subscription.
        /// </summary>
        private TextBox? txtProductEditBox;
        /// <summary>
        /// Set while code writes a chosen product name into the cell or editor, so the resulting
        /// TextChanged does not reopen the suggestion list.
        /// </summary>
        private bool _isProgrammaticChange = false;
        /// <summary>
        /// Row in which Product editing last started, or -1 before any. FillSelectedProduct and the
        /// deferred move to Quantity use it, and they do nothing when the current cell has left
        /// this row.
        /// </summary>
        private int currentProductRow = -1;
        /// <summary>
        /// Placeholder until the constructor replaces it with the real index of the Product column.
        /// </summary>
        private int productColumnIndex = 1;
        private bool _isCustomEnterPending;

        /// <summary>
        /// Works like the product suggestion list, but the choices come from the fixed bill-sundry
        /// names.
        /// </summary>
        private ListBox lstParticularSuggestions;
        private TextBox txtParticularsEditBox;
        /// <summary>
        /// Row in which Particulars editing last started. It is -1 until then, and
        /// FillSelectedParticulars refuses to write while it is negative.
        /// </summary>
        private int currentParticularsRow = -1;
        /// <summary>
        /// Set in the constructor from the column named Particulars.
        /// </summary>
        private int particularsColumnIndex;
        private bool _isProgrammaticParticularsChange = false;

        /// <summary>
        /// The services arrive through dependency injection. InitializeComponent must run first so
        /// that every grid, column and box referenced below exists.
        /// </summary>
        public SaleVoucherForm(IProductService productService, IAccountService accountService, ISalesVoucherService salesVoucherService, IConfiguration config, IServiceProvider serviceProvider, IPurityStampService purityStampService)
        {
            InitializeComponent();

            _config = config;

            _accountService = accountService;
            _serviceProvider = serviceProvider;
            _productService = productService;
            _salesVoucherService = salesVoucherService;
            _purityStampService = purityStampService;

            // Example: a setting of "25" gives 25 rows per grid, and a missing or non-numeric
            // setting gives 40.
            _defaultRowCount = int.TryParse(_config["AppSettings:DefaultVoucherRowCount"], out var val) ? val : 40;


            // A four-pixel row header hides the header column almost completely. The same styling
            // is applied to both grids.
            dgvSalesVoucher.RowHeadersWidth = 4;
            // Header visual styles are turned off so the custom header back colour and font set
            // below are used.
            dgvSalesVoucher.EnableHeadersVisualStyles = false;

            dgvSalesVoucher.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.MistyRose;
            dgvSalesVoucher.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            dgvSalesVoucher.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 10, System.Drawing.FontStyle.Bold);
            dgvSalesVoucher.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dgvBillSundry.RowHeadersWidth = 4;
            dgvBillSundry.EnableHeadersVisualStyles = false;

            dgvBillSundry.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.MistyRose;
            dgvBillSundry.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            dgvBillSundry.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 10, System.Drawing.FontStyle.Bold);
            dgvBillSundry.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // This auto-complete setup is temporary. Load binds the account list and switches the
            // source to the list items.
            cmbAccount.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbAccount.AutoCompleteSource = AutoCompleteSource.CustomSource;
            cmbAccount.DropDownStyle = ComboBoxStyle.DropDown;

            // The rows are built here, before Load. AllowUserToAddRows is still true at this
            // point, so the grids also hold an empty new row until Load turns that option off.
            InitializeSalesVoucherRows();

            // Initialize ListBox
            lstProductSuggestions = new ListBox();
            // The list box starts hidden. ProductTextChanged shows it under the edited cell once
            // there are matches.
            lstProductSuggestions.Visible = false;
            lstProductSuggestions.Font = new System.Drawing.Font("Segoe UI", 10);
            // Enter reaches this KeyDown handler only because the PreviewKeyDown handler below
            // marks it as an input key.
            lstProductSuggestions.KeyDown += LstProductSuggestions_KeyDown;
            lstProductSuggestions.Click += LstProductSuggestions_Click;
            lstProductSuggestions.DoubleClick += LstProductSuggestions_DoubleClick;
            lstProductSuggestions.PreviewKeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    e.IsInputKey = true; // Enables KeyDown to receive Enter
                }
            };
            // The list is added to the form, not to the grid, so its bounds are in form
            // coordinates. The suggestion code therefore adds the grid's Location to the cell
            // rectangle.
            this.Controls.Add(lstProductSuggestions);

            // CELL EDIT EVENTS
            dgvSalesVoucher.EditingControlShowing += dgvSalesVoucher_EditingControlShowing;
            // CellEndEdit is where a committed cell value triggers auto-fill, validation and every
            // recalculation of the item grid.
            dgvSalesVoucher.CellEndEdit += dgvSalesVoucher_CellEndEdit;

            // BILL SUNDRY CELL EDIT EVENTS
            dgvBillSundry.CellEndEdit += dgvBillSundry_CellEndEdit;

            //for suggestion
            lstParticularSuggestions = new ListBox();
            lstParticularSuggestions.Visible = false;
            lstParticularSuggestions.Font = new System.Drawing.Font("Segoe UI", 10);
            lstParticularSuggestions.KeyDown += LstParticularSuggestions_KeyDown;
            lstParticularSuggestions.Click += LstParticularSuggestions_Click;
            lstParticularSuggestions.DoubleClick += LstParticularSuggestions_DoubleClick;
            lstParticularSuggestions.PreviewKeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    e.IsInputKey = true;
                }
            };
            this.Controls.Add(lstParticularSuggestions);
            // Editing shown hone par
            dgvBillSundry.EditingControlShowing += dgvBillSundry_EditingControlShowing;

            // The indexes are looked up by column name so that the comparisons in ProcessCmdKey
            // and the editing handlers follow the designer's column order.
            productColumnIndex = dgvSalesVoucher.Columns["Product"].Index;
            particularsColumnIndex = dgvBillSundry.Columns["Particulars"].Index;

        }

        /// <summary>
        /// Loads the reference data, sizes both grids to the default row count, and binds the
        /// account combo. It runs once, when the form is first shown.
        /// </summary>
        private void SaleVoucherForm_Load(object sender, EventArgs e)
        {
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.AutoScroll = true;

            if (this.MdiParent != null && this.WindowState != FormWindowState.Maximized)
            {
                var area = this.MdiParent.MdiClientArea();
                int margin = this.Px(10);
                int titleBarHeight = this.Px(5);
                int bottomMargin = this.Px(70);
                int formWidth = area.Width - (margin * 2);
                int formHeight = area.Height - (titleBarHeight + bottomMargin);

                this.Location = new Point(margin, titleBarHeight);
                this.Size = new Size(formWidth, formHeight);
            }

            // Turning off AllowUserToAddRows removes the trailing new row added in the
            // constructor, so each grid holds exactly _defaultRowCount rows. Setting RowCount to
            // the same value then leaves the grid unchanged.
            dgvSalesVoucher.AllowUserToAddRows = false;
            dgvSalesVoucher.RowCount = _defaultRowCount;

            dgvBillSundry.AllowUserToAddRows = false;
            dgvBillSundry.RowCount = _defaultRowCount;

            // All reference lists are fetched once here. An account created through the New
            // Account button is not added to this list by the code shown.
            _accounts = _accountService.GetAllAccounts().ToList();
            _products = _productService.GetAllProducts();
            _hsnList = _productService.GetHSNDetails().ToList();
            _unitDetailsList = _productService.GetUnits().ToList();
            // The text box starts with the service's next number. Save parses this text and falls
            // back to asking the service again if it is not a number.
            txtVoucherNo.Text = _salesVoucherService.GetNextVoucherNo().ToString();

            // The order of this list is the order shown in the combo column and used for
            // suggestions.
            _billSundryParticulars = new List<string>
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

   
            // Setting the selection colours to the normal colours makes selected cells look
            // unselected in both grids.
            dgvSalesVoucher.DefaultCellStyle.SelectionBackColor = dgvSalesVoucher.DefaultCellStyle.BackColor;
            dgvSalesVoucher.DefaultCellStyle.SelectionForeColor = dgvSalesVoucher.DefaultCellStyle.ForeColor;

            dgvBillSundry.DefaultCellStyle.SelectionBackColor = dgvBillSundry.DefaultCellStyle.BackColor;
            dgvBillSundry.DefaultCellStyle.SelectionForeColor = dgvBillSundry.DefaultCellStyle.ForeColor;

            // DisplayMember and ValueMember are set before DataSource, so the bound combo shows
            // Name and its SelectedValue is the account Id that Save casts to int.
            cmbAccount.DisplayMember = "Name";
            cmbAccount.ValueMember = "Id";
            cmbAccount.DataSource = _accounts;

            cmbAccount.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbAccount.AutoCompleteSource = AutoCompleteSource.ListItems;
            // Starting with no account selected means ValidateFormInputs blocks Save until the
            // user picks one.
            cmbAccount.SelectedIndex = -1;

            // The cell values of the combo column are drawn from this Items collection, which
            // holds the same names as _billSundryParticulars.
            if (dgvBillSundry.Columns["Particulars"] is DataGridViewComboBoxColumn combo)
            {
                combo.Items.Clear();
                combo.Items.AddRange(_billSundryParticulars.ToArray());
                combo.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
            }
        }
        /// <summary>
        /// Gives both grids the same number of rows, each numbered 1..N in a read-only, grey, bold
        /// serial cell. Save reads these serial cells as the SNo of each entry and sundry.
        /// </summary>
        private void InitializeSalesVoucherRows()
        {
            // Clearing first lets ClearForm call this again without ending up with twice the rows.
            dgvSalesVoucher.Rows.Clear();
            dgvBillSundry.Rows.Clear();

            for (int i = 0; i < _defaultRowCount; i++)
            {
                var rowIndex = dgvSalesVoucher.Rows.Add();
                var row = dgvSalesVoucher.Rows[rowIndex];
                row.Cells["SerialNumb"].Value = (i + 1).ToString();
                row.Cells["SerialNumb"].ReadOnly = true;
                row.Cells["SerialNumb"].Style.BackColor = System.Drawing.Color.LightGray;
                // A bold copy of the grid's default font is made for each serial cell.
                row.Cells["SerialNumb"].Style.Font = new System.Drawing.Font(dgvSalesVoucher.DefaultCellStyle.Font, System.Drawing.FontStyle.Bold);

                var sundryIndex = dgvBillSundry.Rows.Add();
                var sundryRow = dgvBillSundry.Rows[sundryIndex];
                sundryRow.Cells["SeriealNumber"].Value = (i + 1).ToString();
                sundryRow.Cells["SeriealNumber"].ReadOnly = true;
                sundryRow.Cells["SeriealNumber"].Style.BackColor = System.Drawing.Color.LightGray;
                sundryRow.Cells["SeriealNumber"].Style.Font = new System.Drawing.Font(dgvBillSundry.DefaultCellStyle.Font, System.Drawing.FontStyle.Bold);
            }
        }

        /// <summary>
        /// Runs each time a cell editor appears in the item grid. It hooks the type-ahead handler
        /// only for the Product column and turns suggestions off for every other column.
        /// </summary>
        private void dgvSalesVoucher_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The old editor is detached first, because the grid may pass the same TextBox again
            // and a second subscription would fire ProductTextChanged twice for each key.
            if (txtProductEditBox != null)
            {
                txtProductEditBox.TextChanged -= ProductTextChanged;
            }

            // Text columns supply a TextBox editor, so only the Product column passes this check.
            if (e.Control is TextBox textBox && dgvSalesVoucher.CurrentCell.ColumnIndex == productColumnIndex)
            {
                txtProductEditBox = textBox;
                txtProductEditBox.TextChanged += ProductTextChanged;

                isProductEditing = true;
                currentProductRow = dgvSalesVoucher.CurrentCell.RowIndex;
            }
            else
            {
                // Moving to any other column hides a list left open from the Product cell and
                // forgets the editor.
                lstProductSuggestions.Visible = false;
                isProductEditing = false;
                txtProductEditBox = null;
            }
        }

        /// <summary>
        /// Filters product names by case-insensitive substring and places up to ten distinct
        /// matches just under the edited cell. Example: typing "ring" matches both "Gold Ring" and
        /// "Earring".
        /// </summary>
        private void ProductTextChanged(object? sender, EventArgs e)
        {
            if (_isProgrammaticChange)
                return;
            if (!isProductEditing)
                return;

            var textBox = sender as TextBox;
            // Clearing the text, or typing text with no match below, hides the list instead of
            // showing it empty.
            if (textBox == null || string.IsNullOrWhiteSpace(textBox.Text))
            {
                lstProductSuggestions.Visible = false;
                return;
            }

            string searchText = textBox.Text.ToLower();

            // Distinct keeps products that share a name from appearing twice, and Take(10) limits
            // the list to ten names.
            var filtered = _products
                .Where(p => p.Name.ToLower().Contains(searchText))
                .Select(p => p.Name)
                .Distinct()
                .Take(10)
                .ToList();

            if (!filtered.Any())
            {
                lstProductSuggestions.Visible = false;
                return;
            }

            // The rectangle is relative to the grid, so the grid's Location is added to turn it
            // into form coordinates for the list box.
            var cellRect = dgvSalesVoucher.GetCellDisplayRectangle(
                dgvSalesVoucher.CurrentCell.ColumnIndex,
                dgvSalesVoucher.CurrentCell.RowIndex,
                true);

            var dgvLocation = dgvSalesVoucher.Location;

            int visibleItems = 5;
            // The list is at least five rows tall and at most 450 pixels. Example with an
            // ItemHeight of 20: 3 matches give max(3,5)*20+4 = 104 pixels, 10 matches give 204,
            // and the cap applies only from about 23 rows.
            int height = Math.Min(Math.Max(filtered.Count, visibleItems) * lstProductSuggestions.ItemHeight + 4, 450);

            lstProductSuggestions.SetBounds(
                dgvLocation.X + cellRect.X,
                dgvLocation.Y + cellRect.Y + cellRect.Height,
                cellRect.Width,
                height);

            // The list is rebuilt on every keystroke. Leaving nothing selected makes Enter fall
            // back to the typed text unless the user arrows into the list first.
            lstProductSuggestions.DataSource = filtered;
            lstProductSuggestions.SelectedIndex = -1;
            lstProductSuggestions.BringToFront();
            lstProductSuggestions.Visible = true;
        }

        /// <summary>
        /// Catches key-downs before the grid sees them. It checks first for special keys while the
        /// Product or Particulars editor has focus, then for Escape while a suggestion list has
        /// focus, and then for the form-wide shortcuts. Returning true stops the key there, so
        /// handled keys never reach the grid or the base form.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == 0x0100) // WM_KEYDOWN
            {
                // ENHANCED HANDLING FOR PRODUCT EDITING
                if (dgvSalesVoucher.EditingControl != null &&
                    dgvSalesVoucher.EditingControl == this.ActiveControl &&
                    dgvSalesVoucher.CurrentCell != null &&
                    dgvSalesVoucher.CurrentCell.ColumnIndex == productColumnIndex)
                {
                    // HANDLE ENTER KEY TO SELECT FROM LIST
                    if (keyData == Keys.Enter)
                    {
                        // With no list visible, Enter is not handled here and falls through to the
                        // base handling of the grid.
                        if (lstProductSuggestions.Visible)
                        {
                            // The product is chosen in this order: the highlighted item, then an
                            // item equal to the typed text ignoring case, then the first
                            // suggestion. Example: typing "gold" with suggestions "Gold Chain" and
                            // "Gold" picks "Gold", while typing "go" picks "Gold Chain".
                            string selectedProductName = null;

                            // Try to get selected item from ListBox
                            if (lstProductSuggestions.SelectedItem != null)
                            {
                                selectedProductName = lstProductSuggestions.SelectedItem.ToString();
                            }
                            else
                            {
                                // If no selection, try to match what user typed
                                string typedText = txtProductEditBox.Text.Trim().ToLower();

                                // First, check for exact match in suggestions
                                var exactMatch = lstProductSuggestions.Items.Cast<string>()
                                    .FirstOrDefault(item => item.ToLower() == typedText);

                                if (exactMatch != null)
                                {
                                    selectedProductName = exactMatch;
                                }
                                else if (lstProductSuggestions.Items.Count > 0)
                                {
                                    // If no exact match, use the first suggestion
                                    selectedProductName = lstProductSuggestions.Items[0].ToString();
                                }
                            }

                            // If we found something to select
                            if (selectedProductName != null)
                            {
                                // Temporarily unsubscribe to prevent the ProductTextChanged event
                                if (txtProductEditBox != null)
                                    txtProductEditBox.TextChanged -= ProductTextChanged;

                                // Set the programmatic change flag
                                _isProgrammaticChange = true;

                                // Set the cell value
                                dgvSalesVoucher.CurrentCell.Value = selectedProductName;
                                if (txtProductEditBox != null) txtProductEditBox.Text = selectedProductName; // Mono commits the editor's text over the value on EndEdit

                                // Reset the flag
                                _isProgrammaticChange = false;

                                // Resubscribe to the event
                                if (txtProductEditBox != null)
                                    txtProductEditBox.TextChanged += ProductTextChanged;
                            }

                            // Commit the edit
                            if (dgvSalesVoucher.IsCurrentCellInEditMode)
                            {
                                // Committing the edit raises CellEndEdit for the Product column,
                                // which fills purity, unit, HSN and tax rate from the chosen
                                // product.
                                dgvSalesVoucher.EndEdit();
                            }

                            // Hide the suggestion list
                            BeginInvoke((MethodInvoker)(() =>
                            {
                                // This runs after the current key message has finished, so the
                                // grid's own handling cannot undo the move. It is skipped when the
                                // current cell has already left the row being edited.
                                lstProductSuggestions.Visible = false;

                                // Only proceed if we're still in the same row
                                if (dgvSalesVoucher.CurrentCell != null && dgvSalesVoucher.CurrentCell.RowIndex == currentProductRow)
                                {
                                    // Move to the next cell to continue entry
                                    dgvSalesVoucher.CurrentCell = dgvSalesVoucher.Rows[currentProductRow].Cells["Quantity"];
                                    // BeginEdit(true) selects the whole cell text, so typing
                                    // replaces the "0.00" that the auto-fill left in Quantity.
                                    dgvSalesVoucher.BeginEdit(true);
                                }
                            }));

                            // Mark the key as handled
                            return true;
                        }
                    }

                    // Handle down arrow to move to the list
                    else if (keyData == Keys.Down && lstProductSuggestions.Visible)
                    {
                        // Down moves focus into the list and highlights the first item, so a later
                        // Enter is handled by LstProductSuggestions_KeyDown.
                        lstProductSuggestions.Focus();
                        if (lstProductSuggestions.Items.Count > 0)
                        {
                            lstProductSuggestions.SelectedIndex = 0;
                        }
                        return true;
                    }

                    // Handle escape to close the list
                    else if (keyData == Keys.Escape && lstProductSuggestions.Visible)
                    {
                        // Handling Escape here hides the list but keeps the cell in edit.
                        // Returning true keeps the key from reaching the later Escape branch that
                        // closes the form.
                        lstProductSuggestions.Visible = false;
                        return true;
                    }
                }
                // PARTICULARS EDITING HANDLING - similar enhanced approach
                else if (dgvBillSundry.EditingControl != null &&
                         dgvBillSundry.EditingControl == this.ActiveControl &&
                         dgvBillSundry.CurrentCell != null &&
                         dgvBillSundry.CurrentCell.ColumnIndex == particularsColumnIndex)
                {
                    // HANDLE ENTER
                    if (keyData == Keys.Enter)
                    {
                        // The Particulars flow matches the Product flow: commit the chosen name,
                        // then move to Percentage once the key message has finished.
                        if (lstParticularSuggestions.Visible)
                        {
                            string selected = null;

                            // Check if an item is selected in the listbox
                            if (lstParticularSuggestions.SelectedItem != null)
                            {
                                selected = lstParticularSuggestions.SelectedItem.ToString();
                            }
                            else
                            {
                                // Try to find a matching item based on typed text
                                string typedText = txtParticularsEditBox?.Text.Trim().ToLower() ?? "";

                                // Try exact match first
                                var exactMatch = lstParticularSuggestions.Items.Cast<string>()
                                    .FirstOrDefault(item => item.ToLower() == typedText);

                                if (exactMatch != null)
                                {
                                    selected = exactMatch;
                                }
                                else if (lstParticularSuggestions.Items.Count > 0)
                                {
                                    // If no exact match, use the first item in the list
                                    selected = lstParticularSuggestions.Items[0].ToString();
                                }
                            }

                            // If we found something to select
                            if (selected != null)
                            {
                                // Temporarily unsubscribe to prevent triggering suggestions again
                                if (txtParticularsEditBox != null)
                                {
                                    // All three editor handlers are detached while the value is
                                    // written, so the write cannot retrigger suggestions or key
                                    // handling.
                                    txtParticularsEditBox.TextChanged -= ParticularsTextBox_TextChanged;
                                    txtParticularsEditBox.KeyDown -= ParticularsTextBox_KeyDown;
                                    txtParticularsEditBox.PreviewKeyDown -= ParticularsTextBox_PreviewKeyDown;
                                }

                                // Set the programmatic flag
                                _isProgrammaticParticularsChange = true;

                                // Set the value in the cell
                                dgvBillSundry.CurrentCell.Value = selected;

                                // Reset the flag
                                _isProgrammaticParticularsChange = false;

                                // Resubscribe to events
                                if (txtParticularsEditBox != null)
                                {
                                    txtParticularsEditBox.TextChanged += ParticularsTextBox_TextChanged;
                                    txtParticularsEditBox.KeyDown += ParticularsTextBox_KeyDown;
                                    txtParticularsEditBox.PreviewKeyDown += ParticularsTextBox_PreviewKeyDown;
                                }
                            }

                            // Complete the editing
                            if (dgvBillSundry.IsCurrentCellInEditMode)
                            {
                                // Committing raises dgvBillSundry_CellEndEdit, which recomputes
                                // the final total.
                                dgvBillSundry.EndEdit();
                            }

                            BeginInvoke((MethodInvoker)(() =>
                            {
                                // Hide the suggestion box
                                lstParticularSuggestions.Visible = false;

                                // Only proceed if we're still in the same row
                                if (dgvBillSundry.CurrentCell != null && dgvBillSundry.CurrentCell.RowIndex == currentParticularsRow)
                                {
                                    // Move to the next cell
                                    dgvBillSundry.CurrentCell = dgvBillSundry.Rows[currentParticularsRow].Cells["Percentage"];
                                    // The user continues in Percentage with its text selected.
                                    dgvBillSundry.BeginEdit(true);
                                }
                            }));

                            // Mark the key as handled
                            return true;
                        }
                    }

                    // Additional key handling for down arrow and escape
                    else if (keyData == Keys.Down && lstParticularSuggestions.Visible)
                    {
                        // Down hands focus to the suggestion list with the first entry
                        // highlighted, just as it does for products.
                        lstParticularSuggestions.Focus();
                        if (lstParticularSuggestions.Items.Count > 0)
                        {
                            lstParticularSuggestions.SelectedIndex = 0;
                        }
                        return true;
                    }

                    else if (keyData == Keys.Escape && lstParticularSuggestions.Visible)
                    {
                        lstParticularSuggestions.Visible = false;
                        return true;
                    }
                }
            }

            // This case happens after Down has moved focus into the list. Escape closes the list
            // and returns focus to the cell editor.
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

            // Any Escape not used above closes the form.
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }

            // F4 runs the same path as the Clear button.
            if (keyData == Keys.F4)
            {
                btnCancel.PerformClick();
                return true;
            }

            // Ctrl+R and Ctrl+N step to the previous and next voucher, Ctrl+S saves and Ctrl+P
            // prints, each by clicking the matching button so that the button handler is the only
            // code path.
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

            // Every other key goes on to the base form and then the focused control.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// One click on a suggestion fills the product at once; the user does not need to
        /// double-click.
        /// </summary>
        private void LstProductSuggestions_Click(object? sender, EventArgs e)
        {
            if (lstProductSuggestions.SelectedItem != null)
            {
                FillSelectedProduct();
            }
        }

        private void LstProductSuggestions_DoubleClick(object? sender, EventArgs e)
        {
            if (lstProductSuggestions.SelectedItem != null)
            {
                FillSelectedProduct();
            }
        }

        /// <summary>
        /// Handles keys once focus is inside the product list. Enter with a highlighted item fills
        /// the product, and Escape returns to the editor. SuppressKeyPress keeps the key from also
        /// acting as a normal key press.
        /// </summary>
        private void LstProductSuggestions_KeyDown(object? sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (lstProductSuggestions.SelectedItem != null)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    FillSelectedProduct();
                    return;
                }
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
        /// Writes the highlighted product into the row being edited and commits it. It then runs
        /// the Product end-edit logic directly, so auto-fill happens whether or not the cell was
        /// still in edit mode, and finally starts editing Quantity in the same row.
        /// </summary>
        private void FillSelectedProduct()
        {
            // With nothing highlighted, or with no row recorded yet, the list is just hidden.
            if (lstProductSuggestions.SelectedItem == null || currentProductRow < 0)
            {
                lstProductSuggestions.Visible = false;
                return;
            }

            string selectedProductName = lstProductSuggestions.SelectedItem.ToString();

            // Temporarily unsubscribe from the TextChanged event
            if (txtProductEditBox != null)
                txtProductEditBox.TextChanged -= ProductTextChanged;

            // Set the programmatic change flag
            _isProgrammaticChange = true;

            // Set the cell value and commit the edit
            dgvSalesVoucher.Rows[currentProductRow].Cells["Product"].Value = selectedProductName;
            if (txtProductEditBox != null) txtProductEditBox.Text = selectedProductName; // Mono commits the editor's text over the value on EndEdit

            // If the cell is still in edit mode, EndEdit also raises CellEndEdit. The direct call
            // below then repeats the same auto-fill, which writes the same values again.
            if (dgvSalesVoucher.IsCurrentCellInEditMode)
            {
                dgvSalesVoucher.EndEdit();
            }

            // Reset the flag
            _isProgrammaticChange = false;

            // Hide the suggestion list
            lstProductSuggestions.Visible = false;
            // Until the next EditingControlShowing sets the flag again, stray text changes in the
            // editor do not reopen suggestions.
            isProductEditing = false;

            // Process product selection
            dgvSalesVoucher_CellEndEdit(this, new DataGridViewCellEventArgs(productColumnIndex, currentProductRow));

            // Resubscribe to the event
            if (txtProductEditBox != null)
                txtProductEditBox.TextChanged += ProductTextChanged;

            // Move to next editable column
            int quantityColumnIndex = dgvSalesVoucher.Columns["Quantity"].Index;

            // The bounds check keeps the Rows and Cells indexers from throwing if the grid has
            // fewer rows than the recorded row.
            if (currentProductRow < dgvSalesVoucher.RowCount &&
                quantityColumnIndex < dgvSalesVoucher.ColumnCount)
            {
                dgvSalesVoucher.CurrentCell = dgvSalesVoucher.Rows[currentProductRow].Cells[quantityColumnIndex];
                dgvSalesVoucher.BeginEdit(true);
            }
        }

        /// <summary>
        /// Handles a committed cell according to its column, and every branch ends by recomputing
        /// the row, the totals and the sundries. Editing Product to a known name also resets that
        /// row's quantity, rate and amounts to 0.00.
        /// </summary>
        private void dgvSalesVoucher_CellEndEdit(object? sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            var row = dgvSalesVoucher.Rows[e.RowIndex];
            string colName = dgvSalesVoucher.Columns[e.ColumnIndex].Name;

            if (colName == "Product")
            {
                // Check if product exists in the product list
                var productCell = row.Cells["Product"];
                // A blank Product cell, or a name not in _products, leaves the rest of the row as
                // it was.
                if (productCell.Value != null)
                {
                    string productName = productCell.Value.ToString();
                    // This match is exact and case-sensitive, while Save matches product names
                    // ignoring case.
                    var product = _products.FirstOrDefault(p => p.Name == productName);

                    if (product != null)
                    {
                        // Auto-fill related fields
                        row.Cells["PurityStamp"].Value = product.PurityStamp?.PurityName;
                        row.Cells["Unit"].Value = product.Unit?.Unit;
                        row.Cells["HSN"].Value = product.HSN?.HSN;
                        // The HSN tax rate is shown as two equal halves joined by " + ", which
                        // CalculateAmount and Save add back together. Example: a rate of 18 gives
                        // halves of 9, shown as "9 + 9".
                        var taxRate = product.HSN?.TaxRate ?? 0;

                        if (taxRate == 0)
                        {
                            row.Cells["TaxRate"].Value = "0";
                        }
                        else
                        {
                            decimal half = Math.Round(taxRate / 2, 2);
                            row.Cells["TaxRate"].Value = $"{half} + {half}";
                        }

                        // A new product starts with zero quantity and rate, so the row contributes
                        // nothing to the totals until both are entered.
                        row.Cells["Quantity"].Value = "0.00";
                        row.Cells["Rate"].Value = "0.00";
                        row.Cells["Amount"].Value = "0.00";
                        row.Cells["TaxAmount"].Value = "0.00";
                        row.Cells["AmountInclTax"].Value = "0.00";
                        // Grand totals come first, because the sundry bases read the total text
                        // boxes. The final total comes last, after the sundry amounts are up to
                        // date.
                        CalculateTotalAmounts();
                        RecalculateAllBillSundryAmounts();
                        CalculateFinalTotal();
                    }
                }
            }

            if (colName == "Quantity")
            {
                // An empty cell reaches TryParse as an empty string and fails, so it is treated
                // the same as non-numeric text.
                bool isValid = decimal.TryParse(Convert.ToString(row.Cells["Quantity"].Value), out decimal qty);

                // Negative or non-numeric input is reset to 0.00 and the row is recalculated, so
                // no stale amount stays on screen.
                if (!isValid || qty < 0)
                {
                    MessageBox.Show("Please enter a valid quantity greater than 0.", "Invalid Quantity", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    row.Cells["Quantity"].Value = "0.00"; // Reset to 0 instead of blank
                    CalculateAmount(row);
                    RecalculateAllBillSundryAmounts();
                    CalculateFinalTotal();
                    return;
                }

                string productName = Convert.ToString(row.Cells["Product"].Value);
                var product = _products.FirstOrDefault(p => p.Name == productName);

                // Stock is checked against OpeningStockQty, with null counted as zero. Example:
                // with a stock of 5, a quantity of 6 is rejected and reset to 0.00. A product with
                // no stock figure rejects any positive quantity.
                if (product != null && qty > (product.OpeningStockQty ?? 0))
                {
                    MessageBox.Show($"Quantity exceeds available stock ({product.OpeningStockQty}).", "Stock Limit", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    row.Cells["Quantity"].Value = "0.00"; // Reset to 0 instead of blank
                    CalculateAmount(row);
                    RecalculateAllBillSundryAmounts();
                    CalculateFinalTotal();
                    return;
                }

                // A valid quantity is rewritten with two decimals, so "2" becomes "2.00".
                row.Cells["Quantity"].Value = qty.ToString("0.00");
                CalculateAmount(row);
                RecalculateAllBillSundryAmounts();
                CalculateFinalTotal();
            }

            if (colName == "Rate")
            {
                // Non-numeric rate text becomes 0.00, so the row's amounts become zero rather than
                // keeping the old figures.
                if (decimal.TryParse(Convert.ToString(row.Cells["Rate"].Value), out decimal rate))
                {
                    row.Cells["Rate"].Value = rate.ToString("0.00");
                }
                else
                {
                    row.Cells["Rate"].Value = "0.00"; // Reset to 0 instead of blank
                }
                CalculateAmount(row);
                RecalculateAllBillSundryAmounts();
                CalculateFinalTotal();
            }

            // Only numeric HSN text is acted on. Text that is not a whole number leaves the tax
            // rate and amounts as they were, with no message.
            if (colName == "HSN")
            {
                if (int.TryParse(Convert.ToString(row.Cells["HSN"].Value), out int hsnCode))
                {
                    var hsn = _hsnList.FirstOrDefault(h => h.HSN == hsnCode);
                    // A known code replaces the tax rate with the halves of that code's rate, the
                    // same way Product auto-fill does.
                    if (hsn != null)
                    {
                        var taxRate = hsn.TaxRate ?? 0;           
                        if (taxRate == 0)
                        {
                            row.Cells["TaxRate"].Value = "0";
                        }
                        else
                        {
                            decimal half = Math.Round(taxRate / 2, 2);
                            row.Cells["TaxRate"].Value = $"{half} + {half}";
                        }
                        CalculateAmount(row);
                        RecalculateAllBillSundryAmounts();
                        CalculateFinalTotal();
                    }
                    else
                    {
                        // An unknown code sets the tax rate to 0, so the row is recalculated with
                        // no tax.
                        MessageBox.Show("Enter a valid HSN code.", "Invalid HSN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        row.Cells["TaxRate"].Value = "0"; // Reset to 0
                        CalculateAmount(row);
                        RecalculateAllBillSundryAmounts();
                        CalculateFinalTotal();
                    }
                }
            }

            if (colName == "TaxRate")
            {
                decimal taxRate = 0;

                string taxInput = Convert.ToString(row.Cells["TaxRate"].Value);
                if (!string.IsNullOrWhiteSpace(taxInput))
                {
                    if (taxInput.Contains("+"))
                    {
                        string[] parts = taxInput.Split('+');
                        foreach (string part in parts)
                        {
                            if (decimal.TryParse(part.Trim(), out decimal partVal))
                                taxRate += partVal;
                        }
                    }
                    else
                    {
                        decimal.TryParse(taxInput, out taxRate);
                    }
                }

                // Typed rates may be a single number or several parts joined by "+".
                // CalculateAmount parses the cell in either form.
                CalculateAmount(row);
                RecalculateAllBillSundryAmounts();
                CalculateFinalTotal();
            }

        }

        /// <summary>
        /// Works out amount = quantity × rate, tax = amount × summed tax rate / 100, and amount
        /// including tax, then refreshes the grand totals. Example: quantity 2, rate 5000 and tax
        /// "1.5 + 1.5" give 10000.00, 300.00 and 10300.00. If quantity or rate does not parse,
        /// nothing in the row or the totals changes.
        /// </summary>
        private void CalculateAmount(DataGridViewRow row)
        {
            if (decimal.TryParse(Convert.ToString(row.Cells["Quantity"].Value), out decimal qty) &&
                decimal.TryParse(Convert.ToString(row.Cells["Rate"].Value), out decimal rate))
            {
                // Update the values in the cells to show two decimal places
                row.Cells["Quantity"].Value = qty.ToString("0.00");
                row.Cells["Rate"].Value = rate.ToString("0.00");

                decimal amount = qty * rate;
                row.Cells["Amount"].Value = amount.ToString("0.00");

                string taxRateStr = Convert.ToString(row.Cells["TaxRate"].Value);
                decimal totalTaxRate = 0;

                if (!string.IsNullOrWhiteSpace(taxRateStr))
                {
                    if (taxRateStr.Contains("+"))
                    {
                        // Each part that parses is added to the rate and the rest are ignored.
                        // Example: "9 + 9" gives 18, "9 + x" gives 9, and text with no "+" that
                        // does not parse gives 0.
                        string[] parts = taxRateStr.Split('+');
                        foreach (string part in parts)
                        {
                            if (decimal.TryParse(part.Trim(), out decimal partVal))
                                totalTaxRate += partVal;
                        }
                    }
                    else
                    {
                        decimal.TryParse(taxRateStr, out totalTaxRate);
                    }
                }

                // The tax is kept unrounded here; only the stored text is formatted to two
                // decimals.
                decimal taxAmount = amount * totalTaxRate / 100;
                row.Cells["TaxAmount"].Value = taxAmount.ToString("0.00");
                row.Cells["AmountInclTax"].Value = (amount + taxAmount).ToString("0.00");

                CalculateTotalAmounts();
            }
        }

        /// <summary>
        /// Adds up the displayed Amount, TaxAmount and AmountInclTax text of every row into the
        /// three read-only total boxes. Blank rows fail to parse and add nothing, so the totals are
        /// sums of the already-formatted row values.
        /// </summary>
        private void CalculateTotalAmounts()
        {
            decimal totalNet = 0;
            decimal totalTax = 0;
            decimal totalFinal = 0;

            foreach (DataGridViewRow r in dgvSalesVoucher.Rows)
            {
                if (r.IsNewRow) continue;

                if (decimal.TryParse(Convert.ToString(r.Cells["Amount"].Value), out decimal net))
                    totalNet += net;

                if (decimal.TryParse(Convert.ToString(r.Cells["TaxAmount"].Value), out decimal tax))
                    totalTax += tax;

                if (decimal.TryParse(Convert.ToString(r.Cells["AmountInclTax"].Value), out decimal final))
                    totalFinal += final;
            }

            txtTotalAmountExclTax.Text = totalNet.ToString("0.00");
            txtTotalTaxAmount.Text = totalTax.ToString("0.00");
            txtTotalAmountInclTax.Text = totalFinal.ToString("0.00");
        }

        /// <summary>
        /// Works out the final total as the sum of the item amounts including tax, plus every
        /// sundry amount, minus Discount and Rounded Off (-) rows. Example: items 10300.00, CGST
        /// 100.00, Discount 50.00 and Rounded Off (-) 0.40 give 10349.60. Any other name, including
        /// Rounded Off (+), freight and the taxes, is added.
        /// </summary>
        private void CalculateFinalTotal()
        {
            decimal sumAmountInclTax = 0;
            // The item sum is taken again from the grid rather than from txtTotalAmountInclTax, so
            // this method also works when the total box is out of date.
            foreach (DataGridViewRow row in dgvSalesVoucher.Rows)
            {
                if (row.IsNewRow) continue;
                if (decimal.TryParse(row.Cells["AmountInclTax"].Value?.ToString(), out decimal val))
                    sumAmountInclTax += val;
            }

            decimal otherAdditions = 0, discount = 0, roundOffNegative = 0;
            foreach (DataGridViewRow row in dgvBillSundry.Rows)
            {
                if (row.IsNewRow) continue;

                string particulars = row.Cells["Particulars"].Value?.ToString()?.ToLower();
                // Sundry rows need both a particular and a numeric amount to count. Amounts are
                // used with the sign they have, so a negative discount raises the total.
                if (decimal.TryParse(row.Cells["SundaryAmount"].Value?.ToString(), out decimal val) && !string.IsNullOrEmpty(particulars))
                {
                    if (particulars.Contains("discount"))
                        discount += val;
                    else if (particulars.Contains("rounded off (-)"))
                        roundOffNegative += val;
                    else
                        otherAdditions += val;
                }
            }

            decimal finalAmount = sumAmountInclTax + otherAdditions - discount - roundOffNegative;
            txtFinalTotal.Text = finalAmount.ToString("0.00");
        }

        /// <summary>
        /// Refreshes the amount of every percentage-based sundry row after the item totals change.
        /// Discount and round-off rows are skipped, so their amounts stay as last computed or
        /// typed. A row whose percentage does not parse keeps its amount.
        /// </summary>
        private void RecalculateAllBillSundryAmounts()
        {
            for (int i = 0; i < dgvBillSundry.Rows.Count; i++)
            {
                var sundryRow = dgvBillSundry.Rows[i];
                if (sundryRow.IsNewRow) continue;

                string particulars = Convert.ToString(sundryRow.Cells["Particulars"].Value)?.ToLower();

                if (string.IsNullOrWhiteSpace(particulars) ||
                    particulars.Contains("discount") ||
                    particulars.Contains("rounded off (-)") ||
                    particulars.Contains("rounded off (+)")
                   )
                    continue;

                // The row index is passed because the Discount base depends on the rows above it.
                // Particulars are trimmed here because GetBaseAmountForParticular compares names
                // exactly.
                decimal baseAmount = GetBaseAmountForParticular(Convert.ToString(sundryRow.Cells["Particulars"].Value)?.Trim(), i);

                if (decimal.TryParse(Convert.ToString(sundryRow.Cells["Percentage"].Value), out decimal percentage))
                {
                    // Example: a base of 10300.00 at 1.5 percent gives 154.50. The amount is
                    // formatted to two decimals but not rounded first.
                    decimal calcAmt = baseAmount * percentage / 100;
                    sundryRow.Cells["SundaryAmount"].Value = calcAmt.ToString("0.00");
                }
            }
        }

        /// <summary>
        /// Keeps Percentage and Amount of a sundry row in step, in whichever direction the user
        /// edited, and then refreshes the final total. Example on a base of 10000: a percentage of
        /// 2 gives an amount of 200.00, and an amount of 150 gives 1.50 percent.
        /// </summary>
        private void dgvBillSundry_CellEndEdit(object? sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            var row = dgvBillSundry.Rows[e.RowIndex];
            string particulars = Convert.ToString(row.Cells["Particulars"].Value)?.Trim();
            var percentCell = row.Cells["Percentage"];
            var amountCell = row.Cells["SundaryAmount"];

            bool percentHasValue = decimal.TryParse(Convert.ToString(percentCell.Value), out decimal percentVal);
            bool amtHasValue = decimal.TryParse(Convert.ToString(amountCell.Value), out decimal amtVal);

            // Check for empty Particulars
            if (string.IsNullOrEmpty(particulars))
            {
                // A row with no particular cannot hold numbers, so both cells are cleared and the
                // final total is not recomputed.
                if (percentHasValue || amtHasValue)
                {
                    MessageBox.Show("Please select a valid Particular before entering amount or percentage.",
                                    "Missing Particular", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    percentCell.Value = null;
                    amountCell.Value = null;
                    return;
                }
            }


            // The edited column decides the direction. Editing Particulars itself changes neither
            // number and only refreshes the final total.
            if (dgvBillSundry.Columns[e.ColumnIndex].Name == "Percentage" && percentHasValue)
            {
                decimal baseAmt = GetBaseAmountForParticular(particulars, e.RowIndex);

                // The computed amount is rounded to two decimals here.
                // RecalculateAllBillSundryAmounts only formats its result.
                decimal calculatedAmt = Math.Round(baseAmt * percentVal / 100, 2);
                amountCell.Value = calculatedAmt.ToString("0.00");
                percentCell.Value = percentVal.ToString("0.00");   // <-- format percentage
            }
            else if (dgvBillSundry.Columns[e.ColumnIndex].Name == "SundaryAmount" && amtHasValue)
            {
                decimal baseAmt = GetBaseAmountForParticular(particulars, e.RowIndex);

                // A zero base would mean dividing by zero, so the percentage is set to 0.00 and
                // the typed amount is kept as entered.
                if (baseAmt != 0)
                {
                    decimal calculatedPercent = Math.Round(amtVal * 100 / baseAmt, 2);
                    percentCell.Value = calculatedPercent.ToString("0.00");
                    amountCell.Value = amtVal.ToString("0.00");   // <-- format amount
                }
                else
                {
                    percentCell.Value = "0.00";
                }
            }

            // Only the final total is refreshed here. Other sundry rows, such as a Discount whose
            // base depends on the rows above it, are recalculated only when an item cell changes.
            CalculateFinalTotal();
        }

        /// <summary>
        /// Sets up the Particulars editor each time it appears. The cell editor is a ComboBox,
        /// switched to DropDown so it can be typed in and given auto-complete over the sundry
        /// names. The floating suggestion list is driven by a TextBox child of that combo when one
        /// is found.
        /// </summary>
        private void dgvBillSundry_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Unsubscribe previous handlers
            if (txtParticularsEditBox != null)
            {
                // The old editor's handlers are always removed first, so leaving the Particulars
                // column leaves no handler attached to a stale editor.
                txtParticularsEditBox.TextChanged -= ParticularsTextBox_TextChanged;
                txtParticularsEditBox.KeyDown -= ParticularsTextBox_KeyDown;
                txtParticularsEditBox.PreviewKeyDown -= ParticularsTextBox_PreviewKeyDown;
            }

            // The method reads CurrentCell without a null check, so it depends on a current cell
            // existing whenever an editor is shown.
            if (dgvBillSundry.CurrentCell.ColumnIndex == particularsColumnIndex)
            {
                if (e.Control is ComboBox combo)
                {
                    combo.DropDownStyle = ComboBoxStyle.DropDown;
                    combo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    combo.AutoCompleteSource = AutoCompleteSource.CustomSource;

                    var collection = new AutoCompleteStringCollection();
                    collection.AddRange(_billSundryParticulars.ToArray());
                    combo.AutoCompleteCustomSource = collection;

                    // Remove any event handlers from previous TextBox controls (clean up from other cells)
                    txtParticularsEditBox = combo.Controls.OfType<TextBox>().FirstOrDefault();

                    if (txtParticularsEditBox != null)
                    {
                        // Removing the handlers before adding them keeps exactly one subscription
                        // each when the same TextBox comes back for another cell.
                        txtParticularsEditBox.TextChanged -= ParticularsTextBox_TextChanged;
                        txtParticularsEditBox.KeyDown -= ParticularsTextBox_KeyDown;
                        txtParticularsEditBox.PreviewKeyDown -= ParticularsTextBox_PreviewKeyDown;

                        // Re-subscribe to events only for this specific Particulars cell
                        txtParticularsEditBox.TextChanged += ParticularsTextBox_TextChanged;
                        txtParticularsEditBox.KeyDown += ParticularsTextBox_KeyDown;
                        txtParticularsEditBox.PreviewKeyDown += ParticularsTextBox_PreviewKeyDown;
                    }

                    // The row is recorded so that later positioning and filling target the row
                    // where editing began, even if the current cell moves.
                    currentParticularsRow = dgvBillSundry.CurrentCell.RowIndex;

                    // Ensure ListBox from another cell is not visible
                    lstParticularSuggestions.Visible = false;
                }
            }
            else
            {
                // If not on Particulars column, hide ListBox and clear reference
                lstParticularSuggestions.Visible = false;
                // Outside the Particulars column the reference is cleared, so the Escape handling
                // in ProcessCmdKey has no editor to return focus to.
                txtParticularsEditBox = null;
            }
        }

        /// <summary>
        /// Ignores text written by FillSelectedParticulars or the Enter handling. Otherwise
        /// non-blank text refreshes the suggestions, and blank text hides them.
        /// </summary>
        private void ParticularsTextBox_TextChanged(object? sender, EventArgs e)
        {
            if (_isProgrammaticParticularsChange)
                return; // skip if programmatically set

            if (sender is TextBox textBox && !string.IsNullOrWhiteSpace(textBox.Text))
            {
                HandleParticularsTextChanged(textBox.Text);
            }
            else
            {
                lstParticularSuggestions.Visible = false;
            }
        }

        /// <summary>
        /// Filters the fixed sundry names by case-insensitive substring and shows up to ten under
        /// the Particulars cell of the recorded row. Example: "gst" matches eight names, so the
        /// list is eight rows tall.
        /// </summary>
        private void HandleParticularsTextChanged(string searchText)
        {
            string searchTextLower = searchText.ToLower();

            var filteredList = _billSundryParticulars
                .Where(p => p.ToLower().Contains(searchTextLower))
                .Distinct()
                .Take(10)
                .ToList();

            if (filteredList.Any())
            {
                lstParticularSuggestions.DataSource = filteredList;
                lstParticularSuggestions.SelectedIndex = -1;

                var cellRect = dgvBillSundry.GetCellDisplayRectangle(particularsColumnIndex, currentParticularsRow, true);
                var dgvLocation = dgvBillSundry.Location;

                int visibleItems = 5;
                // The same height rule as the product list: at least five rows, plus four pixels,
                // capped at 450 pixels.
                int height = Math.Min(Math.Max(filteredList.Count, visibleItems) * lstParticularSuggestions.ItemHeight + 4, 450);

                lstParticularSuggestions.SetBounds(
                    dgvLocation.X + cellRect.X,
                    dgvLocation.Y + cellRect.Y + cellRect.Height,
                    cellRect.Width,
                    height
                );

                lstParticularSuggestions.BringToFront();
                lstParticularSuggestions.Visible = true;
            }
            else
            {
                lstParticularSuggestions.Visible = false;
            }
        }


        private void ParticularsTextBox_KeyDown(object? sender, KeyEventArgs e) { }



        /// <summary>
        /// A single click commits the highlighted particular, the same as Enter.
        /// </summary>
        private void LstParticularSuggestions_Click(object? sender, EventArgs e)
        {
            if (lstParticularSuggestions.SelectedItem != null)
            {
                FillSelectedParticulars(lstParticularSuggestions.SelectedItem.ToString());
            }
        }

        private void LstParticularSuggestions_DoubleClick(object? sender, EventArgs e)
        {
            if (lstParticularSuggestions.SelectedItem != null)
            {
                FillSelectedParticulars(lstParticularSuggestions.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// Handles keys once focus is inside the particulars list. Enter with a highlighted item
        /// commits it, and Escape hides the list and returns to the editor.
        /// </summary>
        private void LstParticularSuggestions_KeyDown(object? sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (lstParticularSuggestions.SelectedItem != null)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    FillSelectedParticulars(lstParticularSuggestions.SelectedItem.ToString());
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                lstParticularSuggestions.Visible = false;
                if (txtParticularsEditBox != null)
                    txtParticularsEditBox.Focus();
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Writes the chosen particular into the recorded row and commits it, then starts editing
        /// Percentage in the same row. Unlike the product path, it does not run the end-edit
        /// handler itself, so the final total is refreshed only when EndEdit actually raises
        /// CellEndEdit.
        /// </summary>
        private void FillSelectedParticulars(string particularsName)
        {
            // The guard checks the list's highlighted item rather than the argument, so a call
            // while nothing is highlighted does nothing except hide the list.
            if (lstParticularSuggestions.SelectedItem == null || currentParticularsRow < 0)
            {
                lstParticularSuggestions.Visible = false;
                return;
            }

            // Unsubscribe first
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

            // Resubscribe
            if (txtParticularsEditBox != null)
            {
                txtParticularsEditBox.TextChanged += ParticularsTextBox_TextChanged;
                txtParticularsEditBox.KeyDown += ParticularsTextBox_KeyDown;
                txtParticularsEditBox.PreviewKeyDown += ParticularsTextBox_PreviewKeyDown;
            }

            int percentageColumnIndex = dgvBillSundry.Columns["Percentage"].Index;

            // The bounds check keeps the Rows and Cells indexers from throwing before the current
            // cell is set.
            if (currentParticularsRow < dgvBillSundry.RowCount && percentageColumnIndex < dgvBillSundry.ColumnCount)
            {
                dgvBillSundry.CurrentCell = dgvBillSundry.Rows[currentParticularsRow].Cells[percentageColumnIndex];
                dgvBillSundry.BeginEdit(true);
            }
        }


        /// <summary>
        /// Marks the arrow keys, Enter and Escape as input keys for the Particulars editor, so they
        /// are delivered to the text box instead of being taken as navigation keys first.
        /// </summary>
        private void ParticularsTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                e.IsInputKey = true;
            }
        }


        /// <summary>
        /// Returns the amount a sundry percentage applies to. It depends on CalculateTotalAmounts
        /// having already filled the total boxes, and an empty or non-numeric box counts as zero.
        /// Cess uses the total tax, Discount uses the total including tax plus the amounts of all
        /// rows above it, and every other name uses the total including tax.
        /// </summary>
        private decimal GetBaseAmountForParticular(string particulars, int currentRowIndex)
        {
            decimal totalExTax, totalTax, totalInclTax;


            decimal.TryParse(txtTotalAmountExclTax.Text, out totalExTax);
            decimal.TryParse(txtTotalTaxAmount.Text, out totalTax);
            decimal.TryParse(txtTotalAmountInclTax.Text, out totalInclTax);

            if (particulars == "Cess on GST (ITC-None)")
                return totalTax;

            if (particulars == "Discount")
            {
                decimal cumulative = totalInclTax;
                for (int i = 0; i < currentRowIndex; i++)
                {
                    var r = dgvBillSundry.Rows[i];

                    // Each earlier row that is not exactly "Discount" and has a numeric amount
                    // adds to the base, round-off rows included. Example: total 10000, CGST 90 and
                    // SGST 90 above a Discount row give a base of 10180, so 5 percent is 509.00.
                    if (Convert.ToString(r.Cells["Particulars"].Value) != "Discount" &&
                        decimal.TryParse(Convert.ToString(r.Cells["SundaryAmount"].Value), out decimal amt))
                    {
                        cumulative += amt;
                    }
                }
                return cumulative;
            }

            return totalInclTax; // default for CGST, SGST, IGST, etc.
        }

        /// <summary>
        /// Opens the account form as a modal dialog, resolved from the service provider.
        /// </summary>
        private void btnNewAccount_Click(object sender, EventArgs e)
        {
            var accfrm = _serviceProvider.GetRequiredService<AccountsForm>();
            accfrm.ShowDialog();
        }

        /// <summary>
        /// Saves a new voucher. It validates the header, builds the voucher from the header
        /// controls and total boxes, collects the complete item rows and the named sundry rows, and
        /// passes all three to the service. After a successful save the form is cleared for the
        /// next voucher; on failure the error is shown and the entries stay on screen.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!ValidateFormInputs()) return;

            // Voucher No
            int voucherNo = int.TryParse(txtVoucherNo.Text, out var vno) ? vno : _salesVoucherService.GetNextVoucherNo();

            // The header totals are parsed from the total boxes exactly as displayed. The account
            // cast depends on ValidateFormInputs having confirmed a selection.
            var voucher = new SalesVoucher
            {
                Voucher_InvoiceNo = voucherNo,
                Date = dtpDate.Value.Date,
                AccountId = (int)cmbAccount.SelectedValue,
                TotalAmountExclTax = Convert.ToDecimal(txtTotalAmountExclTax.Text),
                TotalTaxAmount = Convert.ToDecimal(txtTotalTaxAmount.Text),
                TotalAmountInclTax = Convert.ToDecimal(txtTotalAmountInclTax.Text),
                FinalTotal = Convert.ToDecimal(txtFinalTotal.Text),
                Narration = txtNarration.Text,
                IsDeleted = false
            };

            var entries = new List<SalesVoucherEntries>();
            var sundries = new List<SalesVoucherBillSundry>();

            // A row is saved only if it has a product name, a quantity above zero, and a product,
            // unit and HSN code that all resolve. Any other row is skipped without a message.
            // Example: a row with quantity 0.00 is left out even though it has a product.
            foreach (DataGridViewRow row in dgvSalesVoucher.Rows)
            {
                if (row.IsNewRow) continue;
                var productObj = row.Cells["Product"].Value;
                if (productObj == null) continue;
                if (string.IsNullOrWhiteSpace(productObj.ToString())) continue;

                if (!decimal.TryParse(Convert.ToString(row.Cells["Quantity"].Value), out decimal qty) || qty <= 0) continue;

                string productName = Convert.ToString(productObj);
                // The product match ignores case here, unlike the exact match used for auto-fill
                // and the stock check.
                var productObj1 = _products.FirstOrDefault(p => p.Name.Equals(productName, StringComparison.OrdinalIgnoreCase));
                if (productObj1 == null) continue;

                string unitName = Convert.ToString(row.Cells["Unit"].Value);
                var unit = _unitDetailsList.FirstOrDefault(u => u.Unit.Equals(unitName, StringComparison.OrdinalIgnoreCase));
                if (unit == null) continue;

                if (row.Cells["HSN"].Value == null || !int.TryParse(row.Cells["HSN"].Value.ToString(), out int hsnCode)) continue;
                var hsn = _hsnList.FirstOrDefault(h => h.HSN == hsnCode);
                if (hsn == null) continue;

                // The stored rate is the sum of the displayed halves. Example: "9 + 9" is saved as
                // 18, and LoadVoucherByNo splits it back into halves.
                decimal calculatedTaxRate = 0;
                string taxInput = Convert.ToString(row.Cells["TaxRate"].Value);
                if (!string.IsNullOrWhiteSpace(taxInput))
                {
                    if (taxInput.Contains("+"))
                    {
                        string[] parts = taxInput.Split('+');
                        foreach (string part in parts)
                        {
                            if (decimal.TryParse(part.Trim(), out decimal partVal))
                                calculatedTaxRate += partVal;
                        }
                    }
                    else
                    {
                        decimal.TryParse(taxInput, out calculatedTaxRate);
                    }
                }

                // The purity stamp is saved from the product record, not from the PurityStamp cell
                // text.
                entries.Add(new SalesVoucherEntries
                {
                    SNo = Convert.ToInt32(row.Cells["SerialNumb"].Value),
                    ProductId = productObj1.Id,
                    Quantity = qty,
                    Rate = Convert.ToDecimal(row.Cells["Rate"].Value),
                    AmountExclTax = Convert.ToDecimal(row.Cells["Amount"].Value),
                    TaxRate = calculatedTaxRate,
                    TaxAmount = Convert.ToDecimal(row.Cells["TaxAmount"].Value),
                    AmountInclTax = Convert.ToDecimal(row.Cells["AmountInclTax"].Value),
                    UnitId = unit.Id,
                    PurityStampId = productObj1.PurityStampId,
                    HSNId = hsn.Id,
                    IsDeleted = false
                });
            }

            // Every sundry row with a particular is saved. A percentage or amount that does not
            // parse is stored as 0.
            foreach (DataGridViewRow row in dgvBillSundry.Rows)
            {
                if (row.IsNewRow) continue;

                var pObj = row.Cells["Particulars"].Value;
                if (pObj == null) continue;
                if (string.IsNullOrWhiteSpace(pObj.ToString())) continue;

                sundries.Add(new SalesVoucherBillSundry
                {
                    SNo = Convert.ToInt32(row.Cells["SeriealNumber"].Value),
                    Particulars = Convert.ToString(row.Cells["Particulars"].Value),
                    Percentage = decimal.TryParse(Convert.ToString(row.Cells["Percentage"].Value), out var pct) ? pct : 0,
                    Amount = decimal.TryParse(Convert.ToString(row.Cells["SundaryAmount"].Value), out var sundryAmt) ? sundryAmt : 0,
                    IsDeleted = false
                });
            }

            // Only the service call is inside the try block. The message shown is the exception's
            // message.
            try
            {
                _salesVoucherService.SaveSalesVoucher(voucher, entries, sundries);
                MessageBox.Show("Sales Voucher saved successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ClearForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error while saving: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Requires an account selection and at least one row with a Product value. Blank rows hold
        /// null, so any typed product passes, even if Save later skips that row as incomplete.
        /// </summary>
        private bool ValidateFormInputs()
        {

            if (cmbAccount.SelectedValue == null || cmbAccount.SelectedIndex == -1)
            {
                MessageBox.Show("Please select an Account.");
                cmbAccount.Focus();
                return false;
            }

            bool hasValidProduct = dgvSalesVoucher.Rows.Cast<DataGridViewRow>()
                .Any(r => !r.IsNewRow && r.Cells["Product"].Value != null); // minimal check

            if (!hasValidProduct)
            {
                MessageBox.Show("At least one product entry is required.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resets the form for a new voucher: the next number from the service, today's date, no
        /// account, empty narration, zero totals, and freshly numbered blank rows in both grids.
        /// </summary>
        private void ClearForm()
        {
            txtVoucherNo.Text = _salesVoucherService.GetNextVoucherNo().ToString();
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

            InitializeSalesVoucherRows(); // re-adds the default empty rows for each grid
        }

        /// <summary>
        /// Moves to the voucher before the number in the text box. The service's answer counts as
        /// "no previous voucher" when it is zero or less. Non-numeric text in the box makes the
        /// button do nothing.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (int.TryParse(txtVoucherNo.Text, out int currentVoucherNo))
            {
                int prevVoucher = _salesVoucherService.GetPreviousVoucherNo(currentVoucherNo);
                if (prevVoucher > 0)
                {
                    LoadVoucherByNo(prevVoucher);
                }
                else
                {
                    MessageBox.Show("No previous voucher found.");
                }
            }
        }

        /// <summary>
        /// The forward counterpart: it asks the service for the number after the one shown and
        /// loads it if that number is positive.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (int.TryParse(txtVoucherNo.Text, out int currentVoucherNo))
            {
                int nextVoucher = _salesVoucherService.GetNextVoucherNo(currentVoucherNo);
                if (nextVoucher > 0)
                {
                    LoadVoucherByNo(nextVoucher);
                }
                else
                {
                    MessageBox.Show("No next voucher found.");
                }
            }
        }

        /// <summary>
        /// F10 in the voucher-number box loads whichever number has been typed there.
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
        /// Replaces the header and both grids with a stored voucher, leaving out entries and
        /// sundries marked deleted, and then pads each grid with blank rows up to the default
        /// count. The header totals are taken from the stored voucher, not recomputed. Padding rows
        /// are added without serial numbers or the grey styling that InitializeSalesVoucherRows
        /// gives its rows.
        /// </summary>
        private void LoadVoucherByNo(int voucherNo)
        {
            var voucher = _salesVoucherService.GetSalesVoucherByNo(voucherNo);
            if (voucher == null)
            {
                MessageBox.Show("Voucher not found.");
                return;
            }

            // Load header
            txtVoucherNo.Text = voucher.Voucher_InvoiceNo.ToString();
            dtpDate.Value = voucher.Date;
            // The account is selected through the bound list's Id values.
            cmbAccount.SelectedValue = voucher.AccountId;
            txtNarration.Text = voucher.Narration ?? "";
            txtTotalAmountExclTax.Text = voucher.TotalAmountExclTax.ToString("0.00");
            txtTotalTaxAmount.Text = voucher.TotalTaxAmount.ToString("0.00");
            txtTotalAmountInclTax.Text = voucher.TotalAmountInclTax.ToString("0.00");
            txtFinalTotal.Text = voucher.FinalTotal.ToString("0.00");


            // Load entries
            dgvSalesVoucher.Rows.Clear();
            dgvBillSundry.Rows.Clear();

            foreach (var entry in voucher.Entries.Where(e => !e.IsDeleted))
            {
                var rowIndex = dgvSalesVoucher.Rows.Add();
                var row = dgvSalesVoucher.Rows[rowIndex];

                // Products, units and HSN codes are looked up by Id in the cached lists, so an Id
                // not found there leaves that cell empty.
                var product = _products.FirstOrDefault(p => p.Id == entry.ProductId);
                var unit = _unitDetailsList.FirstOrDefault(u => u.Id == entry.UnitId);
                var hsn = _hsnList.FirstOrDefault(h => h.Id == entry.HSNId);

                row.Cells["SerialNumb"].Value = entry.SNo;
                row.Cells["Product"].Value = product?.Name;
                row.Cells["PurityStamp"].Value = product?.PurityStamp?.PurityName;
                row.Cells["Unit"].Value = unit?.Unit;
                row.Cells["HSN"].Value = hsn?.HSN.ToString();

                // The stored total rate is split back into two halves with two decimals. Example:
                // 18 is shown as "9.00 + 9.00", and a rate of zero or below is shown as "0".
                var halfTax = entry.TaxRate > 0 ? $"{entry.TaxRate / 2:0.00} + {entry.TaxRate / 2:0.00}" : "0";
                row.Cells["TaxRate"].Value = halfTax;
                row.Cells["Quantity"].Value = entry.Quantity.ToString("0.00");
                row.Cells["Rate"].Value = entry.Rate.ToString("0.00");
                row.Cells["Amount"].Value = entry.AmountExclTax.ToString("0.00");
                row.Cells["TaxAmount"].Value = entry.TaxAmount.ToString("0.00");
                row.Cells["AmountInclTax"].Value = entry.AmountInclTax.ToString("0.00");
            }

            // Load bill sundries
            foreach (var sundry in voucher.BillSundries.Where(b => !b.IsDeleted))
            {
                var rowIndex = dgvBillSundry.Rows.Add();
                var row = dgvBillSundry.Rows[rowIndex];

                row.Cells["SeriealNumber"].Value = sundry.SNo;
                row.Cells["Particulars"].Value = sundry.Particulars;
                row.Cells["Percentage"].Value = sundry.Percentage.ToString("0.00");
                row.Cells["SundaryAmount"].Value = sundry.Amount.ToString("0.00");
            }

            // Fill empty grid rows if needed (optional)
            while (dgvSalesVoucher.Rows.Count < _defaultRowCount) dgvSalesVoucher.Rows.Add();
            while (dgvBillSundry.Rows.Count < _defaultRowCount) dgvBillSundry.Rows.Add();
        }

        /// <summary>
        /// Prints the voucher through a print preview. The header lines, both grids and the total
        /// lines are handed to UtilityHelper.DrawInvoice from the PrintPage handler.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintDocument printDocument = new PrintDocument();
            // The handler reads the controls when each page is drawn, so the output shows the form
            // as it stands at print time.
            printDocument.PrintPage += (s, a) => UtilityHelper.DrawInvoice(a.Graphics, "SALES VOUCHER",
                new[] { "Voucher No : " + txtVoucherNo.Text, "Date       : " + dtpDate.Value.ToString("dd-MM-yyyy"), "Account    : " + cmbAccount.Text },
                dgvSalesVoucher, dgvBillSundry,
                new[] { "Total Amount (Excl. Tax) : " + txtTotalAmountExclTax.Text, "Total Tax Amount         : " + txtTotalTaxAmount.Text,
                        "Total Amount (Incl. Tax) : " + txtTotalAmountInclTax.Text, lblFinalTotalAmount.Text + " : " + txtFinalTotal.Text });
            UtilityHelper.ShowPrintPreview(printDocument);
        }

        /// <summary>
        /// Clear throws away the current entries and fetches a new voucher number. It is the same
        /// path that F4 takes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            ClearForm();
        }

        /// <summary>
        /// Starting a new voucher goes through the same ClearForm reset as the Clear button.
        /// </summary>
        private void btnNewVoucher_Click(object sender, EventArgs e)
        {
            ClearForm();
        }

        /// <summary>
        /// Opens the receipt form as a modal dialog, resolved from the service provider.
        /// </summary>
        private void btnReceipt_Click(object sender, EventArgs e)
        {
            var receiptForm = _serviceProvider.GetRequiredService<ReceiptVoucherForm>();
            receiptForm.ShowDialog();
        }

        /// <summary>
        /// Opens the sale return form as a modal dialog, resolved from the service provider.
        /// </summary>
        private void btnSaleReturn_Click(object sender, EventArgs e)
        {
            var saleReturnForm = _serviceProvider.GetRequiredService<SaleProductReturnsForm>();
            saleReturnForm.ShowDialog();
        }
    }
}
