/*
 * A Windows Forms screen for entering, browsing, saving and printing opening-stock vouchers, where
 * each grid row holds one product line with weights, touch and wastage percentages, a labor charge
 * and the fine gold or silver derived from them. Lookup lists for products, groups, purity stamps
 * and units are read once in Load and bound to the grid's combo columns, and choosing a product
 * group narrows that row's Product and Purity/Stamp choices. Cell edits pass through CellEndEdit,
 * which derives net weight, total labor and fine metal and then refreshes the footer totals.
 * Keyboard handling in ProcessCmdKey and the grid handlers walks Enter and Tab through editable
 * cells and then a fixed button cycle. Saving turns every row that has a product into a detail
 * record and hands it, with a header, to the opening voucher service; LoadVoucherByNo rebuilds the
 * grid from a stored voucher while the _isLoadingVoucher flag keeps the change and error handlers
 * quiet.
 */
using DataAccessLayer.Models;
using GoldSmith.Helpers;
using Microsoft.Extensions.Configuration;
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
    /// <summary>
    /// The expected order is the constructor, then optionally SetVoucherNo, then showing the form
    /// so that Load runs. Load reads _voucherNo to choose between opening a stored voucher and
    /// numbering a new one.
    /// </summary>
    public class ProductOpeningVoucherForm : BaseForm
    {
        private readonly IProductService _productService;
        private readonly IConfiguration _config;
        private readonly IPurchaseVoucherService _purchaseVoucherService;
        private readonly IPurityStampService _purityStampService;
        private readonly IOpeningVoucherService _openingVoucherService;
        /// <summary>
        /// Zero or less means a new voucher. It is written only by SetVoucherNo and read only in
        /// Load, so setting it after the form has loaded does not change what is displayed.
        /// </summary>
        private int _voucherNo = 0;
        /// <summary>
        /// Filled once in Load and never refreshed. Product filtering per group, the group fallback
        /// during save and the metal-type lookup in CalculateFineMetal all read this list, so
        /// products added elsewhere appear only after the form is reopened.
        /// </summary>
        private List<Products> _products;
        /// <summary>
        /// Filtered per row in CellValueChanged through each stamp's PurityStampProductGroups
        /// links, so a row offers only the stamps tied to its chosen group.
        /// </summary>
        private List<PurityStamp> _purityStamps;
        /// <summary>
        /// Bound as the Unit column's item list with Id as the value, so Unit cells hold unit Ids
        /// rather than names.
        /// </summary>
        private List<UnitDetails> _unitDetailsList;
        /// <summary>
        /// Used as the ProductGroup item source. ValidateCurrentCell also looks up a row's group
        /// here to test its name for Gold or Silver.
        /// </summary>
        private List<ProductGroups> _productGroups;
        /// <summary>
        /// Added to the grid's own Controls collection, so its Location is in grid coordinates. Its
        /// Visible flag is what ProcessCmdKey and the grid KeyDown handler test to decide whether
        /// Enter should pick a suggestion instead of moving on.
        /// </summary>
        private ListBox lstProductSuggestions = new ListBox();
        /// <summary>
        /// True only inside the try block of LoadVoucherByNo. While it is set, DataError swallows
        /// every error and CellValueChanged returns at once, so assigning a ProductGroup during a
        /// load does not clear the Product, PurityStamp and Unit values set next to it.
        /// </summary>
        private bool _isLoadingVoucher = false;
        /// <summary>
        /// Its PrintPage handler is attached in the constructor and draws from the current grid and
        /// textboxes each time, so a preview shows unsaved edits as well.
        /// </summary>
        private PrintDocument printDocument1 = new PrintDocument();

        /// <summary>
        /// Fixed for the lifetime of the form. It sets how many numbered rows a fresh grid gets and
        /// the minimum row count after a voucher is loaded.
        /// </summary>
        private readonly int _defaultRowCount;
        private System.ComponentModel.IContainer components;
        private Label lblVousher;
        private Label lblDate;
        private DateTimePicker dtpDate;
        private Label label2;
        private TextBox txtVoucherNo;
        private DataGridView dgvSalesVoucher;
        private Button btnSave;
        private Button btnCancel;
        private Button btnPrint;
        private Button btnPrevious;
        private Button btnNext;
        private TextBox txtTotalFineSilver;
        private TextBox txtTotalFineGold;
        private Button btnNewVoucher;
        private Label lblFineGold;
        private Label lblFineSilver;
        private TextBox txtCurrentFineGold;
        private TextBox txtCurrentFineSilver;
        private Label lblTotalFineGold;
        private Label lblTotalFineSilver;
        private Label lblStockSummary;
        /// <summary>
        /// Created in code rather than by the designer and never shown. Its text is empty at first,
        /// becomes the stored voucher Id after a load and is reset to "0" by ClearForm.
        /// btnSave_Click treats only a value above 0 as an edit of an existing voucher.
        /// </summary>
        private TextBox txtHiddenVoucherId;
        private DataGridViewTextBoxColumn SerialNumb;
        private DataGridViewComboBoxColumn ProductGroup;
        private DataGridViewComboBoxColumn Product;
        private DataGridViewComboBoxColumn PurityStamp;
        private DataGridViewComboBoxColumn Unit;
        private DataGridViewTextBoxColumn Pc;
        private DataGridViewTextBoxColumn GrossWt;
        private DataGridViewTextBoxColumn LessWt;
        private DataGridViewTextBoxColumn NetWt;
        private DataGridViewTextBoxColumn Tounch;
        private DataGridViewTextBoxColumn Wastage;
        private DataGridViewTextBoxColumn LaborCharge;
        private DataGridViewComboBoxColumn LaborOn;
        private DataGridViewTextBoxColumn TotalLaborCharge;
        private DataGridViewTextBoxColumn FineGold;
        private DataGridViewTextBoxColumn FineSilver;

        /// <summary>
        /// InitializeComponent has to run first because every control field is null until it
        /// creates them. Lookup data is not fetched here but in Load, so the combo columns have no
        /// items until the form loads.
        /// </summary>
        public ProductOpeningVoucherForm(IProductService productService,
            IPurchaseVoucherService purchaseVoucherService, IConfiguration config, IPurityStampService purityStampService, IOpeningVoucherService openingVoucherService)
        {
            InitializeComponent();

            this.KeyPreview = true;

            // EditOnEnter opens the editing control as soon as a cell becomes current. Combo cells
            // therefore get their editing ComboBox, and EditingControlShowing fires, without an
            // extra keystroke.
            dgvSalesVoucher.EditMode = DataGridViewEditMode.EditOnEnter;
            dgvSalesVoucher.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvSalesVoucher.MultiSelect = false;
            // With StandardTab off, Tab moves between cells instead of leaving the grid, which
            // lets the custom Enter/Tab navigation treat both keys the same way.
            dgvSalesVoucher.StandardTab = false;
            _config = config;
            _productService = productService;
            _purchaseVoucherService = purchaseVoucherService;
            _purityStampService = purityStampService;
            _openingVoucherService = openingVoucherService;
            dgvSalesVoucher.KeyDown += dgvSalesVoucher_KeyDown_Navigation;
            dgvSalesVoucher.PreviewKeyDown += dgvSalesVoucher_PreviewKeyDown;
            dgvSalesVoucher.KeyDown += dgvSalesVoucher_DownKey;
            // The row count has to be known before InitializeSalesVoucherRows runs below. A
            // setting of "15" gives 15 rows, while a missing or non-numeric setting such as "abc"
            // falls back to 40; "0" yields a grid with no rows.
            _defaultRowCount = int.TryParse(
        _config["AppSettings:DefaultVoucherRowCount"],
        out int rowCount)
        ? rowCount
        : 40; // fallback default

            // Prepare hidden textbox for edit mode
            txtHiddenVoucherId = new TextBox();
            // Kept out of sight but added to Controls so it lives and is disposed with the form.
            txtHiddenVoucherId.Visible = false;
            this.Controls.Add(txtHiddenVoucherId);

            // DataGridView visual setup
            dgvSalesVoucher.RowHeadersWidth = 4; // make the row header narrower
            dgvSalesVoucher.EnableHeadersVisualStyles = false;
            dgvSalesVoucher.ColumnHeadersDefaultCellStyle.BackColor = Color.MistyRose;
            dgvSalesVoucher.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            dgvSalesVoucher.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            dgvSalesVoucher.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Rows are filled before any cell handler is attached, so writing the serial numbers
            // raises no CellValueChanged or CellEndEdit work.
            InitializeSalesVoucherRows();
            SetupProductSuggestion();
            dgvSalesVoucher.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgvSalesVoucher_EditingControlShowing);
            dgvSalesVoucher.CellEndEdit += new DataGridViewCellEventHandler(dgvSalesVoucher_CellEndEdit);
            dgvSalesVoucher.RowValidating += new DataGridViewCellCancelEventHandler(dgvSalesVoucher_RowValidating);
            dgvSalesVoucher.CellValueChanged += new DataGridViewCellEventHandler(dgvSalesVoucher_CellValueChanged);
            // Committing on every dirty change makes a combo pick raise CellValueChanged at once,
            // so group filtering happens while the user is still in the cell rather than only when
            // they leave it.
            dgvSalesVoucher.CurrentCellDirtyStateChanged += new EventHandler(dgvSalesVoucher_CurrentCellDirtyStateChanged);
            dgvSalesVoucher.CellValidating += new DataGridViewCellValidatingEventHandler(dgvSalesVoucher_CellValidating);

            // Handle data errors globally to avoid crash
            dgvSalesVoucher.DataError += new DataGridViewDataErrorEventHandler(dgvSalesVoucher_DataError);
            printDocument1.PrintPage += PrintDocument1_PrintPage;
        }

        private void LoadVoucher(int voucherNo)
        {
            var voucher = _openingVoucherService.GetVoucherByNumber(voucherNo);
            if (voucher == null) return;

            txtVoucherNo.Text = voucher.VoucherNo.ToString();
            dtpDate.Value = voucher.VoucherDate;

            dgvSalesVoucher.DataSource = voucher.OpeningVoucherDetails;
        }
        /// <summary>
        /// Load runs after the constructor and after any SetVoucherNo call. It binds the lookup
        /// data, decides between loading and numbering a voucher, and sizes the columns.
        /// </summary>
        private void ProductOpeningVoucherForm_Load(object sender, EventArgs e)
        {
            // Maximize & set location only if not already maximized
            this.WindowState = FormWindowState.Maximized;
            this.AutoScroll = true;
            if (this.MdiParent != null && this.WindowState != FormWindowState.Maximized)
            {
                // Calculate dynamic MDI height minus taskbar or toolbar if any
                int mdiWidth = this.MdiParent.MdiClientArea().Width;
                int mdiHeight = this.MdiParent.MdiClientArea().Height;

                // Offset from MDI top-left corner (adjust according to your layout)
                int offsetX = this.Px(10);
                int offsetY = this.Px(5);

                // Keep some space at bottom (adjust based on actual taskbar or custom panel)
                int bottomMargin = this.Px(70);

                int formWidth = mdiWidth - offsetX * 2;
                int formHeight = mdiHeight - (offsetY + bottomMargin);

                this.Location = new Point(offsetX, offsetY);
                this.Size = new Size(formWidth, formHeight);
            }

            // Turning off AllowUserToAddRows drops the grid's placeholder row, so from here on the
            // grid holds only the numbered rows and no row reports IsNewRow.
            dgvSalesVoucher.AllowUserToAddRows = false;

            dgvSalesVoucher.RowCount = _defaultRowCount;

            // All four lookups are fetched once here. The lists are kept in fields because later
            // filtering and saving read them without calling the services again.
            _products = _productService.GetAllProducts();
            _unitDetailsList = _productService.GetUnits().ToList();
            _purityStamps = _purityStampService.GetAll().ToList();
            _productGroups = _productService.GetProductGroups().ToList();

            // Bind ComboBox columns
            if (dgvSalesVoucher.Columns["Product"] is DataGridViewComboBoxColumn productCol)
            {
                productCol.DataSource = _products;
                productCol.DisplayMember = "Name";
                productCol.ValueMember = "Id";
            }
            if (dgvSalesVoucher.Columns["ProductGroup"] is DataGridViewComboBoxColumn pgCol)
            {
                pgCol.DataSource = _productGroups;
                pgCol.DisplayMember = "Name";
                pgCol.ValueMember = "Id";
            }
            if (dgvSalesVoucher.Columns["PurityStamp"] is DataGridViewComboBoxColumn purityCol)
            {
                purityCol.DataSource = _purityStamps;   // List<PurityStamp>
                purityCol.DisplayMember = "PurityName";
                purityCol.ValueMember = "Id";
            }
            if (dgvSalesVoucher.Columns["Unit"] is DataGridViewComboBoxColumn unitCol)
            {
                unitCol.DataSource = _unitDetailsList;
                unitCol.DisplayMember = "Unit";
                unitCol.ValueMember = "Id";
            }

            // The LaborOn list is rebuilt so that it holds exactly the two strings
            // NormalizeLaborOn can return; a cell value outside the Items list would raise
            // DataError.
            if (dgvSalesVoucher.Columns["LaborOn"] is DataGridViewComboBoxColumn laborCol)
            {
                laborCol.Items.Clear();
                laborCol.Items.Add("Wt");
                laborCol.Items.Add("Pc");
            }

            // Load voucher if needed
            if (_voucherNo > 0)
            {
                LoadVoucherByNo(_voucherNo);
            }
            else
            {
                txtVoucherNo.Text = _openingVoucherService.GenerateNextVoucherNo().ToString();
            }

            // The selection colours are made the same as the normal colours, so the current cell
            // is not painted as highlighted while the user moves through the grid.
            dgvSalesVoucher.DefaultCellStyle.SelectionBackColor =
            dgvSalesVoucher.DefaultCellStyle.BackColor;

            dgvSalesVoucher.DefaultCellStyle.SelectionForeColor = Color.Black;

            // The date is marked as required and given focus first, because Enter from the date
            // picker leads into the grid through HandleEnterTabNavigation.
            this.AddAsteriskToLabel(lblDate);
            this.ActiveControl = dtpDate;
            dtpDate.Focus();

            // The sizes are design-time pixels passed through Px, so the grid and its columns
            // scale with the screen the same way as the rest of the form.
            dgvSalesVoucher.Width = this.Px(1400);
            dgvSalesVoucher.Height = this.Px(250);
            dgvSalesVoucher.RowTemplate.Height = this.Px(22);

            dgvSalesVoucher.Columns["SerialNumb"].Width = this.Px(40);
            dgvSalesVoucher.Columns["ProductGroup"].Width = this.Px(100);
            dgvSalesVoucher.Columns["Product"].Width = this.Px(80);
            dgvSalesVoucher.Columns["PurityStamp"].Width = this.Px(110);
            dgvSalesVoucher.Columns["Unit"].Width = this.Px(60);
            dgvSalesVoucher.Columns["Pc"].Width = this.Px(50);
            dgvSalesVoucher.Columns["GrossWt"].Width = this.Px(90);
            dgvSalesVoucher.Columns["LessWt"].Width = this.Px(90);
            dgvSalesVoucher.Columns["NetWt"].Width = this.Px(90);
            dgvSalesVoucher.Columns["Tounch"].Width = this.Px(80);
            dgvSalesVoucher.Columns["Wastage"].Width = this.Px(90);
            dgvSalesVoucher.Columns["LaborCharge"].Width = this.Px(90);
            dgvSalesVoucher.Columns["LaborOn"].Width = this.Px(80);
            dgvSalesVoucher.Columns["TotalLaborCharge"].Width = this.Px(100);
            dgvSalesVoucher.Columns["FineGold"].Width = this.Px(110);
            dgvSalesVoucher.Columns["FineSilver"].Width = this.Px(110);

            this.MainMenuStrip = null;
            dgvSalesVoucher.StandardTab = false;

            dtpDate.TabStop = true;
            dgvSalesVoucher.TabStop = true;
            btnSave.TabStop = true;
            btnCancel.TabStop = true;
            btnPrint.TabStop = true;
            btnPrevious.TabStop = true;
            btnNext.TabStop = true;
            // This runs only for a new voucher. Setting ProductGroup to DBNull raises
            // CellValueChanged, which clears the row's child cells and then stops, because the
            // empty text of DBNull does not parse as a group id.
            foreach (DataGridViewRow row in dgvSalesVoucher.Rows)
            {
                if (!row.IsNewRow && _voucherNo <= 0)
                {
                    row.Cells["ProductGroup"].Value = DBNull.Value;
                    row.Cells["Product"].Value = DBNull.Value;
                    row.Cells["PurityStamp"].Value = DBNull.Value;
                    row.Cells["Unit"].Value = DBNull.Value;
                    row.Cells["LaborOn"].Value = DBNull.Value;
                }
            }
            // Totals calculation
            UpdateCurrentOpeningStock();
        }

        private void OpenComboIfEditing(DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is ComboBox c)
                c.DroppedDown = true;
        }
        /// <summary>
        /// Call this before the form is shown. The value is only read in Load, and a number of 0 or
        /// less means a new voucher.
        /// </summary>
        public void SetVoucherNo(int voucherNo)
        {
            _voucherNo = voucherNo;
        }

        /// <summary>
        /// Marking Enter and Tab as input keys stops the form from treating them as dialog
        /// navigation before the grid's KeyDown handler sees them.
        /// </summary>
        private void dgvSalesVoucher_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                e.IsInputKey = true;
            }
        }
        /// <summary>
        /// Leaves the current cell for the next one on Enter or Tab, unless the suggestion list is
        /// open, in which case the keys belong to the list.
        /// </summary>
        private void dgvSalesVoucher_KeyDown_Navigation(object sender, KeyEventArgs e)
        {
            if (dgvSalesVoucher.CurrentCell == null)
                return;

            // 🔹 If product suggestion popup is open → let ProductTextChanged handle Enter
            if (lstProductSuggestions.Visible)
                return;

            // 🔹 Enter OR Tab → move to next grid cell OR button
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;

                // Commit current cell edit
                dgvSalesVoucher.EndEdit();

                // Smooth & safe navigation
                BeginInvoke(new Action(() =>
                {
                    MoveToNextGridCellOrButton();
                }));

                return;
            }

        }

        private void Touch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allow only digits and control keys
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }

            // Prevent values greater than 100
            TextBox txt = sender as TextBox;
            if (!string.IsNullOrEmpty(txt.Text))
            {
                string newValue = txt.Text + e.KeyChar;

                if (int.TryParse(newValue, out int number))
                {
                    if (number > 100)
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        private void Wastage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allow only digits and control keys
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }

            // Prevent values greater than 100
            TextBox txt = sender as TextBox;
            if (!string.IsNullOrEmpty(txt.Text))
            {
                string newValue = txt.Text + e.KeyChar;

                if (int.TryParse(newValue, out int number))
                {
                    if (number > 100)
                    {
                        e.Handled = true;
                    }
                }
            }
        }
        private void MoveToNextEditableCell()
        {
            if (dgvSalesVoucher.CurrentCell == null) return;

            int currentRow = dgvSalesVoucher.CurrentCell.RowIndex;
            int currentCol = dgvSalesVoucher.CurrentCell.ColumnIndex;

            // Commit current cell edit
            dgvSalesVoucher.EndEdit();

            // Try to find next editable cell
            int nextCol = currentCol + 1;
            int nextRow = currentRow;

            // Search for next editable cell in current row
            for (int col = nextCol; col < dgvSalesVoucher.Columns.Count; col++)
            {
                DataGridViewCell cell = dgvSalesVoucher.Rows[nextRow].Cells[col];
                if (cell.Visible && !cell.ReadOnly)
                {
                    dgvSalesVoucher.CurrentCell = cell;
                    dgvSalesVoucher.BeginEdit(true);
                    return;
                }
            }

            // If no cell found in current row, move to next row
            for (int row = nextRow + 1; row < dgvSalesVoucher.Rows.Count; row++)
            {
                for (int col = 0; col < dgvSalesVoucher.Columns.Count; col++)
                {
                    DataGridViewCell cell = dgvSalesVoucher.Rows[row].Cells[col];
                    if (cell.Visible && !cell.ReadOnly)
                    {
                        dgvSalesVoucher.CurrentCell = cell;
                        dgvSalesVoucher.BeginEdit(true);
                        return;
                    }
                }
            }

            // We're at the end, focus stays at current position
        }

        private void MoveToPreviousEditableCell()
        {
            if (dgvSalesVoucher.CurrentCell == null) return;

            int currentRow = dgvSalesVoucher.CurrentCell.RowIndex;
            int currentCol = dgvSalesVoucher.CurrentCell.ColumnIndex;

            // Commit current cell edit
            dgvSalesVoucher.EndEdit();

            // Try to find previous editable cell
            int prevCol = currentCol - 1;
            int prevRow = currentRow;

            // Search for previous editable cell in current row
            for (int col = prevCol; col >= 0; col--)
            {
                DataGridViewCell cell = dgvSalesVoucher.Rows[prevRow].Cells[col];
                if (cell.Visible && !cell.ReadOnly)
                {
                    dgvSalesVoucher.CurrentCell = cell;
                    dgvSalesVoucher.BeginEdit(true);
                    return;
                }
            }

            // If no cell found in current row, move to previous row
            for (int row = prevRow - 1; row >= 0; row--)
            {
                for (int col = dgvSalesVoucher.Columns.Count - 1; col >= 0; col--)
                {
                    DataGridViewCell cell = dgvSalesVoucher.Rows[row].Cells[col];
                    if (cell.Visible && !cell.ReadOnly)
                    {
                        dgvSalesVoucher.CurrentCell = cell;
                        dgvSalesVoucher.BeginEdit(true);
                        return;
                    }
                }
            }

            // We're at the beginning, focus stays at current position
        }

        /// <summary>
        /// GetTotals returns three values, of which only the gold and silver totals are shown,
        /// formatted to two decimals. This is called at load and after every successful save so
        /// that the header reflects stored stock rather than the open grid.
        /// </summary>
        private void UpdateCurrentOpeningStock()
        {
            var (totalGold, totalSilver, totalValue) = _openingVoucherService.GetTotals();
            txtCurrentFineGold.Text = totalGold.ToString("0.00");
            txtCurrentFineSilver.Text = totalSilver.ToString("0.00");
        }

        /// <summary>
        /// Hides and unbinds the list, commits any open cell edit, clears the grid selection and
        /// takes focus off every control. Any exception raised along the way is swallowed, so the
        /// callers, ClearForm and the Previous/Next buttons, always go on with their work.
        /// </summary>
        private void HideProductSuggestions() // jaha pe bhi redirect krega vaha pe hide kr dega
        {
            try
            {
                lstProductSuggestions.Visible = false;
                lstProductSuggestions.DataSource = null;

                if (dgvSalesVoucher.IsCurrentCellInEditMode)
                    dgvSalesVoucher.EndEdit();

                dgvSalesVoucher.ClearSelection();
                this.ActiveControl = null;
            }
            catch { }
        }


        /// <summary>
        /// Maps any input to one of the two LaborOn items, comparing without regard to case after
        /// trimming. For example " pc " becomes "Pc", while null, blank or an unknown value such as
        /// "kg" becomes "Wt".
        /// </summary>
        private string NormalizeLaborOn(string laborOn)
        {
            laborOn = laborOn?.Trim();
            if (string.IsNullOrWhiteSpace(laborOn))
                return "Wt";

            if (laborOn.Equals("Wt", StringComparison.OrdinalIgnoreCase))
                return "Wt";

            if (laborOn.Equals("Pc", StringComparison.OrdinalIgnoreCase))
                return "Pc";

            // default fallback
            return "Wt";
        }

        /// <summary>
        /// Rebuilds the grid as _defaultRowCount empty rows numbered from 1. The serial cells are
        /// read-only, so every navigation loop that looks for a visible, non-read-only cell skips
        /// column 0 and starts at ProductGroup.
        /// </summary>
        private void InitializeSalesVoucherRows()
        {
            dgvSalesVoucher.Rows.Clear();
            for (int i = 0; i < _defaultRowCount; i++)
            {
                int newRowIndex = dgvSalesVoucher.Rows.Add();
                var row = dgvSalesVoucher.Rows[newRowIndex];

                // SerialNumber as readonly and center
                row.Cells["SerialNumb"].Value = (i + 1).ToString();
                row.Cells["SerialNumb"].ReadOnly = true;
                row.Cells["SerialNumb"].Style.BackColor = Color.LightGray;
                row.Cells["SerialNumb"].Style.Font =
                new Font(dgvSalesVoucher.DefaultCellStyle.Font, FontStyle.Bold);
            }
            dgvSalesVoucher.RefreshEdit(); // Mono: row 1's S.N. cell went into edit before its value was set
        }
        /// <summary>
        /// The list is created hidden and parented to the grid once, in the constructor. A mouse
        /// click and Enter both commit the highlighted product, while Escape only hides the list
        /// and keeps the typed text in the cell.
        /// </summary>
        private void SetupProductSuggestion()
        {
            // Setup the ListBox for product suggestions
            lstProductSuggestions.Visible = false;
            // With IntegralHeight on, the requested height is trimmed to a whole number of items,
            // so no partial row shows at the bottom.
            lstProductSuggestions.IntegralHeight = true;
            lstProductSuggestions.Height = this.Px(100);
            dgvSalesVoucher.Controls.Add(lstProductSuggestions); 
            lstProductSuggestions.Click += (s, e) =>
            {
                SelectProductFromListBox();
            };

            // Handle Enter and Escape keys
            lstProductSuggestions.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    SelectProductFromListBox();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    lstProductSuggestions.Visible = false;
                    e.Handled = true;
                }
            };
        }

        /// <summary>
        /// Only the five combo columns get the extra handlers. Other columns get text editing
        /// controls that these handlers do not expect.
        /// </summary>
        private void dgvSalesVoucher_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (dgvSalesVoucher.CurrentCell == null) return;

            string colName = dgvSalesVoucher.CurrentCell.OwningColumn.Name;

            if (colName == "ProductGroup" ||
                colName == "Product" ||
                colName == "PurityStamp" ||
                colName == "Unit" ||
                colName == "LaborOn")
            {
                if (e.Control is ComboBox cmb)
                {
                    // The grid reuses one editing ComboBox across cells, so each handler is
                    // removed before it is added again; without the removal, every cell entered
                    // would stack another copy and one keystroke would run the handler several
                    // times.
                    cmb.KeyDown -= GridComboBox_KeyDown;
                    cmb.KeyDown += GridComboBox_KeyDown;
                    cmb.Enter -= GridCombo_Enter;
                    cmb.Enter += GridCombo_Enter;
                }
            }
        }

        /// <summary>
        /// Opens the dropdown whenever a combo cell gets focus. For an empty cell it first clears
        /// the selection and text, so the reused editing control does not show a value left over
        /// from the previous cell.
        /// </summary>
        private void GridCombo_Enter(object sender, EventArgs e)
        {
            if (sender is ComboBox cmb)
            {
                // The work is posted because, during Enter, the editing control is not yet fully
                // placed and bound; setting DroppedDown at that moment may not take effect.
                BeginInvoke(new Action(() =>
                {
                    if (cmb == null || cmb.IsDisposed)
                        return;

                    // Check if we're in a new row or if the value is null
                    if (dgvSalesVoucher.CurrentCell?.Value == null ||
                        string.IsNullOrWhiteSpace(dgvSalesVoucher.CurrentCell.Value.ToString()))
                    {
                        cmb.SelectedIndex = -1;
                        cmb.Text = "";
                    }

                    cmb.DroppedDown = true;
                }));
            }
        }

        /// <summary>
        /// Down opens a closed dropdown instead of changing the value. Enter commits the pick, then
        /// checks the cell and moves on only if the check passes.
        /// </summary>
        private void GridComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            var cb = sender as ComboBox;

            if (e.KeyCode == Keys.Down && !cb.DroppedDown)
            {
                cb.DroppedDown = true;
                e.Handled = true;
            }

            // Enter key handling
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;

                // 1. Commit edit
                dgvSalesVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);
                dgvSalesVoucher.EndEdit();

                // 2. Wait for WinForms to settle (VERY IMPORTANT)
                BeginInvoke(new Action(() =>
                {
                    if (!ValidateCurrentCell())
                        return;
                    // 3. Move to next cell / button
                    MoveToNextGridCellOrButton();
                }));
            }

        }
        private void UnitCombo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (dgvSalesVoucher.CurrentCell == null)
                return;

            if (dgvSalesVoucher.CurrentCell.OwningColumn.Name != "Unit")
                return;

            var row = dgvSalesVoucher.CurrentRow;
            if (row == null) return;

            UpdateRateCell(row, false);

            CalculateRowAmount(row);
        }

        /// <summary>
        /// Decides which grid data errors reach the user. ThrowException is cleared on every path,
        /// so no DataError ever becomes an unhandled exception.
        /// </summary>
        private void dgvSalesVoucher_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Ignore all errors during voucher loading
            if (_isLoadingVoucher)
            {
                e.ThrowException = false;
                return;
            }

            // 🛡️ Guard invalid indexes
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                e.ThrowException = false;
                return;
            }

            var cell = dgvSalesVoucher.Rows[e.RowIndex].Cells[e.ColumnIndex];

            // Ignore normal / empty cell values
            if (cell.Value == null ||
                cell.Value == DBNull.Value ||
                string.IsNullOrWhiteSpace(Convert.ToString(cell.Value)))
            {
                e.ThrowException = false;
                return;
            }

            // Only real errors should come here
            MessageBox.Show(
                $"Grid Error at Row {e.RowIndex + 1}, " +
                $"Column {dgvSalesVoucher.Columns[e.ColumnIndex].Name}\n\n" +
                $"{e.Exception?.Message}",
                "Data Error",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);

            e.ThrowException = false;
        }
        private void ProductTextChanged(object sender, EventArgs e)
        {
            if (dgvSalesVoucher.CurrentCell == null)
            {
                lstProductSuggestions.Visible = false;
                return;
            }

            // Only handle Product column
            if (dgvSalesVoucher.CurrentCell.OwningColumn.Name != "Product")
            {
                lstProductSuggestions.Visible = false;
                return;
            }

            int rowIndex = dgvSalesVoucher.CurrentCell.RowIndex;
            var row = dgvSalesVoucher.Rows[rowIndex];
            string searchText = (sender as TextBox).Text;

            // Use selected ProductGroup to filter
            if (row.Cells["ProductGroup"].Value == null)
            {
                lstProductSuggestions.Visible = false;
                return;
            }
            int selectedGroupId = Convert.ToInt32(row.Cells["ProductGroup"].Value);

            var filteredProducts = _products
                .Where(p => p.ProductGroupId == selectedGroupId && p.Name.Contains(searchText, StringComparison.OrdinalIgnoreCase))
                .ToList();

            if (filteredProducts.Any())
            {
                lstProductSuggestions.DataSource = filteredProducts;
                lstProductSuggestions.DisplayMember = "Name";
                lstProductSuggestions.ValueMember = "Id";

                var rect = dgvSalesVoucher.GetCellDisplayRectangle(dgvSalesVoucher.CurrentCell.ColumnIndex, dgvSalesVoucher.CurrentCell.RowIndex, true);
                lstProductSuggestions.Location = new Point(rect.X, rect.Bottom);
                lstProductSuggestions.Width = rect.Width;
                lstProductSuggestions.BringToFront();
                lstProductSuggestions.Visible = true;
                lstProductSuggestions.SelectedIndex = 0;
            }
            else
            {
                lstProductSuggestions.Visible = false;
            }
        }

        private void ProductCell_KeyDown(object sender, KeyEventArgs e)
        {
            if (!lstProductSuggestions.Visible)
                return;

            if (e.KeyCode == Keys.Down)
            {
                if (lstProductSuggestions.SelectedIndex < lstProductSuggestions.Items.Count - 1)
                    lstProductSuggestions.SelectedIndex++;

                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Up)
            {
                if (lstProductSuggestions.SelectedIndex > 0)
                    lstProductSuggestions.SelectedIndex--;

                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                SelectProductFromListBox();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                lstProductSuggestions.Visible = false;
                e.Handled = true;
            }
        }


        /// <summary>
        /// Copies the chosen product's Id, purity stamp and unit into the current row and hides the
        /// list. It then steps to the column right after the current one; from the Product column
        /// that is Purity/Stamp.
        /// </summary>
        private void SelectProductFromListBox()
        {
            if (lstProductSuggestions.SelectedItem != null && dgvSalesVoucher.CurrentCell != null)
            {
                // The list is bound to Products objects in the shown code, so the selected item is
                // cast straight back to that type.
                var selectedProduct = (Products)lstProductSuggestions.SelectedItem;
                var row = dgvSalesVoucher.Rows[dgvSalesVoucher.CurrentCell.RowIndex];

                row.Cells["Product"].Value = selectedProduct.Id;
                row.Cells["PurityStamp"].Value = selectedProduct.PurityStampId;
                row.Cells["Unit"].Value = selectedProduct.UnitId;

                lstProductSuggestions.Visible = false;

                // Manually move to next cell (Pc)
                int nextColIndex = dgvSalesVoucher.CurrentCell.ColumnIndex + 1;
                if (nextColIndex < dgvSalesVoucher.Columns.Count)
                {
                    dgvSalesVoucher.CurrentCell = row.Cells[nextColIndex]; // Move to Pc
                    dgvSalesVoucher.BeginEdit(true);
                }
            }
        }

        /// <summary>
        /// The fallback used by ProcessCmdKey once no named button has claimed the key. The date
        /// picker leads to the first editable grid cell, each button in the chain leads to the next
        /// one, and any other focus returns to the date.
        /// </summary>
        private void HandleEnterTabNavigation()
        {
            // 1. Date Picker → Focus first grid cell
            if (dtpDate.ContainsFocus)
            {
                dgvSalesVoucher.Focus();
                // SetFirstEditableGridCell lands on row 0's ProductGroup, because the serial
                // column is read-only.
                SetFirstEditableGridCell();
                return;
            }

            // 2. Grid (LAST cell: Labour On) → Save
            if (dgvSalesVoucher.ContainsFocus)
            {
                MoveToNextGridCellOrButton();
                return;
            }

            // 3. Save Button → Cancel
            if (btnSave.ContainsFocus)
            {
                btnCancel.Focus();
                return;
            }

            // 4. Cancel Button → Print
            if (btnCancel.ContainsFocus)
            {
                btnPrint.Focus();
                return;
            }

            // 5. Print Button → Go to Previous button (END LOOP STARTER)
            if (btnPrint.ContainsFocus)
            {
                btnPrevious.Focus();
                return;
            }

            // 6. Previous Button → Next button
            if (btnPrevious.ContainsFocus)
            {
                btnNext.Focus();
                return;
            }

            // 7. Default fallback → Go back to Date
            dtpDate.Focus();
        }
        /// <summary>
        /// Handles form-wide shortcuts before the focused control sees them. Escape closes the form
        /// with no prompt, F2 saves, Enter/Tab navigate, Down moves to the next grid row, and
        /// Ctrl+N / Ctrl+P step through vouchers.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // ESC → Close
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }

            // F2 → Save
            if (keyData == Keys.F2)
            {
                // F2 clicks whichever button has focus, so with Print focused it prints rather
                // than saves; from any other control it clicks Save.
                if (ActiveControl is Button b)
                {
                    b.PerformClick();
                    return true;
                }

                // fallback (useful when grid is selected)
                btnSave.PerformClick();
                return true;
            }

            // ENTER or TAB
            if (keyData == Keys.Enter || keyData == Keys.Tab)
            {
                // 1️⃣ Grid combo open → close & move
                if (dgvSalesVoucher.EditingControl is ComboBox cb && cb.DroppedDown)
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }

                if (dgvSalesVoucher.EditingControl is ComboBox activeCmb && activeCmb.DroppedDown)
                {
                    activeCmb.DroppedDown = false;
                    MoveToNextGridCell();
                    return true; // 🔥 SKIP normal processing
                }

                // 2️⃣ If ComboBox is closed → let default handle it
                if (dgvSalesVoucher.EditingControl is ComboBox)
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }
                // 2️⃣ Product suggestion open
                if (lstProductSuggestions.Visible)
                {
                    SelectProductFromListBox();
                    return true;
                }

                // 3️⃣ GRID → button navigation
                if (dgvSalesVoucher.ContainsFocus)
                {
                    dgvSalesVoucher.EndEdit();
                    dgvSalesVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);

                    BeginInvoke(new Action(() =>
                    {
                        if (!ValidateCurrentCell())
                            return;
                        MoveToNextGridCellOrButton();
                    }));

                    return true;
                }

                // 4️⃣ Button → button navigation
                if (btnSave.Focused)
                {
                    btnCancel.Focus();
                    return true;
                }

                if (btnCancel.Focused)
                {
                    btnPrint.Focus();
                    return true;
                }

                if (btnPrint.Focused)
                {
                    btnPrevious.Focus();
                    return true;
                }

                if (btnPrevious.Focused)
                {
                    btnNext.Focus();
                    return true;
                }

                if (btnNext.Focused)
                {
                    txtVoucherNo.Focus();
                    return true;
                }

                if (txtVoucherNo.Focused)
                {
                    btnNewVoucher.Focus();
                    return true;
                }

                if (btnNewVoucher.Focused)
                {
                    dtpDate.Focus();
                    return true;
                }


                // 5️⃣ Last control → loop safe
                HandleEnterTabNavigation();
                return true;
            }
            // Down moves the highlight when a dropdown is open. Otherwise it jumps to the next
            // row's Product Group cell, whichever control has focus, provided the grid has a
            // current cell.
            if (keyData == Keys.Down)
            {
                if (dgvSalesVoucher.EditingControl is ComboBox cmb && cmb.DroppedDown)
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }

                MoveDownInGrid();
                return true;
            }
            // Ctrl + N → Next
            if (keyData == (Keys.Control | Keys.N))
            {
                btnNext.PerformClick();
                return true;
            }

            // Ctrl + P → Previous
            if (keyData == (Keys.Control | Keys.P))
            {
                btnPrevious.PerformClick();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }



        // Helpers
        private void SetFirstEditableGridCell()
        {
            // An empty grid, for example with a configured row count of 0, leaves focus where it
            // is. Otherwise the first visible, editable cell of row 0 becomes current and opens
            // for editing.
            if (dgvSalesVoucher.Rows.Count == 0) return;

            for (int col = 0; col < dgvSalesVoucher.Columns.Count; col++)
            {
                var cell = dgvSalesVoucher.Rows[0].Cells[col];
                if (cell.Visible && !cell.ReadOnly)
                {
                    dgvSalesVoucher.CurrentCell = cell;
                    dgvSalesVoucher.BeginEdit(true);
                    return;
                }
            }
        }


        /// <summary>
        /// Moves right along the current row only and never wraps to the next row. When no editable
        /// cell is left to the right, focus goes to Save. Everything runs in a posted callback, so
        /// it uses the current cell as it stands after pending events.
        /// </summary>
        private void MoveToNextGridCellOrButton()
        {
            BeginInvoke(new Action(() =>
            {
                if (dgvSalesVoucher.CurrentCell == null)
                {
                    btnSave.Focus();
                    return;
                }

                // For example, from Wastage the next target is LaborCharge. From LaborOn, the
                // three columns to its right are read-only, so focus goes to Save; from LessWt it
                // skips NetWt once CellEndEdit has made that cell read-only.
                int row = dgvSalesVoucher.CurrentCell.RowIndex;

                // LEFT → RIGHT navigation
                for (int col = dgvSalesVoucher.CurrentCell.ColumnIndex + 1;
                         col < dgvSalesVoucher.Columns.Count;
                         col++)
                {
                    // Both Visible and ReadOnly are read at cell level, so a NetWt cell locked per
                    // row by CellEndEdit is skipped in that row only.
                    var cell = dgvSalesVoucher.Rows[row].Cells[col];
                    if (cell.Visible && !cell.ReadOnly)
                    {
                        dgvSalesVoucher.CurrentCell = cell;
                        dgvSalesVoucher.BeginEdit(true);
                        return;
                    }
                }

                // Nothing found → Save button
                btnSave.Focus();
            }));
        }

        private bool IsGridRowEmpty(DataGridViewRow row)
        {
            return string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["ProductGroup"].Value))
                && string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["Product"].Value))
                && string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["GrossWt"].Value))
                && string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["Pc"].Value));
        }
        private void dgvSalesVoucher_KeyDown(object sender, KeyEventArgs e)
        {
            if (dgvSalesVoucher.CurrentCell is DataGridViewComboBoxCell && e.KeyCode == Keys.Enter)
            {
                dgvSalesVoucher.EndEdit();
                e.Handled = true;  // We handle the Enter key
            }
        }

        private void ComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Press Enter → close dropdown & select
                dgvSalesVoucher.EndEdit();
                e.Handled = true;  // We handle the Enter key
            }
        }

        private void ComboBox_Enter_Open(object sender, EventArgs e)
        {
            if (sender is ComboBox cmb)
            {
                cmb.DroppedDown = true;
            }
        }


        private void Combo_Enter(object sender, EventArgs e)
        {
            var cmb = sender as ComboBox;

            BeginInvoke(new Action(() =>
            {
                if (cmb == null || cmb.IsDisposed)
                    return;

                dgvSalesVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);
                cmb.DroppedDown = true;
                cmb.DroppedDown = true;
                cmb.SelectedIndex = -1;
            }));
        }



        private void MoveToNextGridCell()
        {
            if (dgvSalesVoucher.CurrentCell == null) return;

            int currentRow = dgvSalesVoucher.CurrentCell.RowIndex;
            int currentCol = dgvSalesVoucher.CurrentCell.ColumnIndex;

            dgvSalesVoucher.EndEdit();

            for (int row = currentRow; row < dgvSalesVoucher.Rows.Count; row++)
            {
                int startCol = (row == currentRow) ? currentCol + 1 : 0;

                for (int col = startCol; col < dgvSalesVoucher.Columns.Count; col++)
                {
                    var cell = dgvSalesVoucher.Rows[row].Cells[col];

                    if (cell.Visible && !cell.ReadOnly)
                    {
                        dgvSalesVoucher.CurrentCell = cell;
                        dgvSalesVoucher.BeginEdit(true);
                        return;
                    }
                }
            }
        }
        private void MoveToPreviousGridCell()
        {
            if (dgvSalesVoucher.CurrentCell == null) return;

            int currentRow = dgvSalesVoucher.CurrentCell.RowIndex;
            int currentCol = dgvSalesVoucher.CurrentCell.ColumnIndex;

            dgvSalesVoucher.EndEdit();

            int prevCol = currentCol - 1;
            int prevRow = currentRow;

            // Search same row (right → left)
            for (int col = prevCol; col >= 0; col--)
            {
                var cell = dgvSalesVoucher.Rows[prevRow].Cells[col];
                if (cell.Visible && !cell.ReadOnly)
                {
                    dgvSalesVoucher.CurrentCell = cell;
                    dgvSalesVoucher.BeginEdit(true);
                    return;
                }
            }

            // Go to previous rows
            for (int row = prevRow - 1; row >= 0; row--)
            {
                for (int col = dgvSalesVoucher.Columns.Count - 1; col >= 0; col--)
                {
                    var cell = dgvSalesVoucher.Rows[row].Cells[col];
                    if (cell.Visible && !cell.ReadOnly)
                    {
                        dgvSalesVoucher.CurrentCell = cell;
                        dgvSalesVoucher.BeginEdit(true);
                        return;
                    }
                }
            }
        }

        private void CalculateRowAmount(DataGridViewRow row)
        {
            decimal fineGold = 0;
            decimal fineSilver = 0;
            decimal totalLabor = 0;

            decimal.TryParse(Convert.ToString(row.Cells["FineGold"].Value), out fineGold);
            decimal.TryParse(Convert.ToString(row.Cells["FineSilver"].Value), out fineSilver);
            decimal.TryParse(Convert.ToString(row.Cells["TotalLaborCharge"].Value), out totalLabor);
        }

        /// <summary>
        /// Sums fine gold and fine silver over the rows that have a product and writes the results
        /// with three decimals. N3 also adds group separators, so 1234.5 shows as 1,234.500 under
        /// an en-US culture.
        /// </summary>
        private void UpdateTotals()
        {
            decimal totalFineGold = 0;
            decimal totalFineSilver = 0;

            foreach (DataGridViewRow row in dgvSalesVoucher.Rows)
            {
                if (row.IsNewRow)
                    continue;

                // Skip rows without a product
                if (string.IsNullOrEmpty(Convert.ToString(row.Cells["Product"].Value)?.Trim()))
                    continue;

                // Rows with a blank or text fine value count as 0 through ToDec, so one bad cell
                // does not stop the total.
                totalFineGold += ToDec(row.Cells["FineGold"].Value);
                totalFineSilver += ToDec(row.Cells["FineSilver"].Value);
            }

            txtTotalFineGold.Text = totalFineGold.ToString("N3");
            txtTotalFineSilver.Text = totalFineSilver.ToString("N3");
        }

        /// <summary>
        /// Turns a cell value into a decimal, giving 0 for null or for text that does not parse.
        /// For example, "13.572" gives 13.572 and "abc" gives 0.
        /// </summary>
        private decimal ToDec(object value)
        {
            if (value == null)
                return 0m;

            if (!decimal.TryParse(value.ToString(), out decimal result))
                return 0m;

            return result;
        }

        /// <summary>
        /// Reacts to committed cell changes. A group change narrows the product and purity choices
        /// for that row, and does nothing while a voucher is loading or for header cells.
        /// </summary>
        private void dgvSalesVoucher_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_isLoadingVoucher) return;
            if (e.RowIndex < 0) return;

            string colName = dgvSalesVoucher.Columns[e.ColumnIndex].Name;
            var row = dgvSalesVoucher.Rows[e.RowIndex];

            if (colName == "ProductGroup")
            {
                // Clear child fields only
                row.Cells["Product"].Value = null;
                // The child values are cleared before the row's item sources are replaced, so a
                // product from the old group never stays in a cell whose list no longer contains
                // it.
                row.Cells["PurityStamp"].Value = null;
                row.Cells["Unit"].Value = null;
                lstProductSuggestions.Visible = false;

                // A group cleared to null stops here with the child cells already emptied; DBNull
                // passes this test but fails the int.TryParse below.
                if (row.Cells["ProductGroup"].Value == null)
                    return;

                if (!int.TryParse(
                        row.Cells["ProductGroup"].Value.ToString(),
                        out int selectedGroupId))
                    return;

                // Filter Products
                var filteredProducts = _products
                    .Where(x => x.ProductGroupId == selectedGroupId && !x.IsDeleted)
                    .ToList();

                // Bind Product ComboBox
                var productCell =
                    (DataGridViewComboBoxCell)row.Cells["Product"];

                // This sets a per-cell item source, so only this row's Product list shrinks to the
                // non-deleted products of the chosen group. Other rows keep the column-level list.
                productCell.DataSource = filteredProducts;
                productCell.DisplayMember = "Name";
                productCell.ValueMember = "Id";

                // Filter PurityStamp by product group
                var filteredPurity = _purityStamps
                    .Where(x =>
                        x.PurityStampProductGroups
                         .Any(pg => pg.ProductGroupId == selectedGroupId))
                    .ToList();

                // Bind PurityStamp ComboBox
                var purityCell =
                    (DataGridViewComboBoxCell)row.Cells["PurityStamp"];

                // A purity stamp is offered when any of its group links matches the chosen group.
                // A stamp with no links matches no group and is never offered here.
                purityCell.DataSource = filteredPurity;
                purityCell.DisplayMember = "PurityName";
                purityCell.ValueMember = "Id";
                // When a group has exactly one product, that product, its stamp and its unit are
                // filled in automatically. With two or more products the Product cell stays empty
                // for the user to choose.
                if (filteredProducts.Count == 1)
                {
                    var p = filteredProducts[0];
                    row.Cells["Product"].Value = p.Id;
                    row.Cells["PurityStamp"].Value = p.PurityStampId;
                    row.Cells["Unit"].Value = p.UnitId;

                    UpdateRateCell(row, false);
                    CalculateRowAmount(row);
                }
            }

            // Update Rate when Unit changes
            if (colName == "Unit")
            {
                UpdateRateCell(row, false);
                CalculateRowAmount(row);
            }
        }


        // Save voucher
        private void btnSave_Click(object sender, EventArgs e)
        {
            // This first check only confirms that some row has a non-null Product value. The loop
            // below repeats a stricter test that also skips blank and DBNull values, and it aborts
            // when no row is left.
            if (!ValidateFormInputs()) return;

            try
            {
                // An Id above 0 in the hidden box, set when a voucher was loaded, marks an update.
                // An empty box or "0" after ClearForm marks a new voucher and sends Id 0 in the
                // header.
                var isEdit = int.TryParse(txtHiddenVoucherId.Text, out int voucherId) && voucherId > 0;
                // The displayed number is saved as it is. A non-numeric box falls back to a
                // freshly generated number.
                var voucherNo = int.TryParse(txtVoucherNo.Text, out int vn) ? vn : _openingVoucherService.GenerateNextVoucherNo();

                // Parent voucher
                var voucher = new OpeningVoucher
                {
                    Id = isEdit ? voucherId : 0,
                    VoucherDate = dtpDate.Value,
                    VoucherNo = voucherNo,
                    IsDeleted = false
                };

                // Child details
                var details = new List<OpeningVoucherDetail>();

                // Rows are visited in grid order, and only rows with a product become details, so
                // empty numbered rows between filled ones are dropped.
                foreach (DataGridViewRow row in dgvSalesVoucher.Rows)
                {
                    if (row.IsNewRow) continue;

                    // Validate productId
                    var productVal = row.Cells["Product"].Value;
                    if (productVal == null || string.IsNullOrWhiteSpace(productVal.ToString()))
                        continue; // skip empty rows

                    // Turns null, DBNull and blank values into null and passes anything else to
                    // Convert.ToInt32. Text that is not an integer, such as "3.5" in Pc, throws,
                    // and the catch below reports it as a save error.
                    int? ToInt(object value) =>
                            value == null || value == DBNull.Value || string.IsNullOrWhiteSpace(value.ToString())
                                ? (int?)null
                                : Convert.ToInt32(value);
                    int? productId = ToInt(row.Cells["Product"].Value);
                    var product = _products.FirstOrDefault(p => p.Id == productId);
                    // The group comes from the cell first, then from the product's own group, then
                    // falls back to 0. For example, an empty group cell with product Id 7 in group
                    // 2 yields 2.
                    int? groupId = ToInt(row.Cells["ProductGroup"].Value) ?? product?.ProductGroupId ?? 0;
                    // A product Id of 0 is treated like an empty row and skipped.
                    if (productId == 0)
                        continue;

                    // A missing group stops the whole save at this row, so none of the rows are
                    // saved and the grid stays as it was.
                    if (groupId == 0)
                    {
                        MessageBox.Show("Product Group is missing for selected product.",
     "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Weights are rounded to three decimals, and touch, wastage and labor to two.
                    // SN keeps the grid's serial number, or takes the next position when that cell
                    // is blank. Empty purity and unit become 0, LaborOn is normalized, and Amount
                    // is always saved as 0.
                    var detail = new OpeningVoucherDetail
                    {
                        SN = ToInt(row.Cells["SerialNumb"].Value) ?? details.Count + 1,
                        ProductId = productId.Value,
                        ProductGroupId = groupId.Value,
                        PurityId = ToInt(row.Cells["PurityStamp"].Value) ?? 0,
                        UnitId = ToInt(row.Cells["Unit"].Value) ?? 0,
                        Pc = ToInt(row.Cells["Pc"].Value),
                        GrossWt = ToRoundedDecimal(row.Cells["GrossWt"].Value),
                        LessWt = ToRoundedDecimal(row.Cells["LessWt"].Value),
                        NetWt = ToRoundedDecimal(row.Cells["NetWt"].Value),
                        Tounch = ToRoundedDecimal(row.Cells["Tounch"].Value, 2),
                        Wastage = ToRoundedDecimal(row.Cells["Wastage"].Value, 2),

                        Labor = row.Cells["LaborCharge"].Value != null
                            ? Math.Round(Convert.ToDecimal(row.Cells["LaborCharge"].Value), 2)
                            : null,

                        LaborOn = NormalizeLaborOn(row.Cells["LaborOn"].Value?.ToString()),

                        TotalLaborCharge = row.Cells["TotalLaborCharge"].Value != null
                            ? Math.Round(Convert.ToDecimal(row.Cells["TotalLaborCharge"].Value), 2)
                            : null,

                        FineGold = row.Cells["FineGold"].Value != null
                            ? Math.Round(Convert.ToDecimal(row.Cells["FineGold"].Value), 3)
                            : null,

                        FineSilver = row.Cells["FineSilver"].Value != null
                            ? Math.Round(Convert.ToDecimal(row.Cells["FineSilver"].Value), 3)
                            : null,

                        Amount = 0,
                        IsDeleted = false
                    };

                    details.Add(detail);
                }

                // This is reached when every row was skipped, for example when the combo cells
                // hold only DBNull from Load.
                if (details.Count == 0)
                {
                    MessageBox.Show("At least one product entry is required.",
                        "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // 🔑 Voucher-level totals
                voucher.TotalFineGold = details.Sum(x => x.FineGold ?? 0);
                voucher.TotalFineSilver = details.Sum(x => x.FineSilver ?? 0);

                // Any exception from the service lands in the catch below, and the form keeps its
                // rows, so the user can retry.
                _openingVoucherService.SaveVoucher(voucher, details);

                MessageBox.Show(
                    isEdit ? "Voucher updated successfully!" : "Voucher saved successfully!",
                    "Success",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                // After a successful save the form resets to a new voucher, and the header stock
                // totals are read again so they include what was just saved.
                ClearForm();
                UpdateCurrentOpeningStock();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Error while saving: " + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Parses a cell value and rounds it to the given number of decimals, three by default.
        /// Null, DBNull, blank or unparsable input gives 0. Math.Round on a decimal rounds a
        /// midpoint to even, so "1.2345" becomes 1.234 and "1.2355" becomes 1.236.
        /// </summary>
        internal static decimal ToRoundedDecimal(object value, int scale = 3)
        {
            if (value == null || value == DBNull.Value)
                return 0m;

            string s = value.ToString();

            if (string.IsNullOrWhiteSpace(s))
                return 0m;

            if (decimal.TryParse(s, out decimal result))
                return Math.Round(result, scale);

            return 0m;
        }

        /// <summary>
        /// Only the grid is checked here; the date is read but never tested, since the picker
        /// always holds some date. A row counts as an entry when its Product cell is anything other
        /// than null.
        /// </summary>
        private bool ValidateFormInputs()
        {
            DateTime date = dtpDate.Value;

            var hasEntries = dgvSalesVoucher.Rows
                .Cast<DataGridViewRow>()
                .Any(r => !r.IsNewRow && r.Cells["Product"].Value != null);

            if (!hasEntries)
            {
                MessageBox.Show("At least one product entry is required.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resets the screen to a new voucher. The hidden Id goes to "0", so the next save inserts
        /// rather than updates, and the grid gets fresh numbered rows; the header stock boxes are
        /// left alone.
        /// </summary>
        private void ClearForm()
        {
            HideProductSuggestions();

            txtVoucherNo.Text = _openingVoucherService.GenerateNextVoucherNo().ToString();
            dtpDate.Value = DateTime.Today;
            txtHiddenVoucherId.Text = "0";

            dgvSalesVoucher.Rows.Clear();
            InitializeSalesVoucherRows();
            txtTotalFineGold.Text = "0.00";
            txtTotalFineSilver.Text = "0.00";
            dtpDate.Focus();
        }
        /// <summary>
        /// Asks the service for the voucher number before the one shown and loads it. A result of 0
        /// or less means there is none, and a non-numeric box does nothing.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            HideProductSuggestions();

            if (int.TryParse(txtVoucherNo.Text, out int currentVoucherNo))
            {
                int prevVoucherNo = _openingVoucherService.GetPreviousVoucherNo(currentVoucherNo);
                if (prevVoucherNo > 0)
                {
                    LoadVoucherByNo(prevVoucherNo);
                    dtpDate.Focus();
                }
                else
                {
                    MessageBox.Show("No previous voucher found.");
                }
            }
        }
        /// <summary>
        /// The mirror of btnPrevious_Click. Any unsaved edits on screen are replaced by the loaded
        /// voucher without a prompt.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            HideProductSuggestions();

            if (int.TryParse(txtVoucherNo.Text, out int currentVoucherNo))
            {
                int nextVoucherNo = _openingVoucherService.GetNextVoucherNo(currentVoucherNo);
                if (nextVoucherNo > 0)
                {
                    LoadVoucherByNo(nextVoucherNo);
                    dtpDate.Focus();
                }
                else
                {
                    MessageBox.Show("No next voucher found.");
                }
            }
        }

        /// <summary>
        /// F10 reloads the voucher whose number is in the box. Other keys pass through untouched,
        /// and non-numeric text does nothing.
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
        /// Replaces the whole screen with a stored voucher. A missing voucher only shows a message
        /// and leaves the current screen as it is.
        /// </summary>
        private void LoadVoucherByNo(int voucherNo)
        {
            var voucher = _openingVoucherService.GetVoucherByNumber(voucherNo);
            if (voucher == null)
            {
                MessageBox.Show("Voucher not found.");
                return;
            }
            // The flag is set after the null check and cleared in finally, so an exception part
            // way through the rebuild cannot leave the change and error handlers silenced.
            _isLoadingVoucher = true;
            try
            {
                // Clear current grid
                dgvSalesVoucher.Rows.Clear();

                // Populate header
                txtVoucherNo.Text = voucher.VoucherNo.ToString();
                dtpDate.Value = voucher.VoucherDate;
                // Storing the Id here is what turns the next save into an update of this voucher.
                txtHiddenVoucherId.Text = voucher.Id.ToString();

                // Totals
                txtTotalFineGold.Text = voucher.TotalFineGold?.ToString("0.000") ?? "0.000";
                txtTotalFineSilver.Text = voucher.TotalFineSilver?.ToString("0.000") ?? "0.000";

                // Populate grid
                foreach (var entry in voucher.OpeningVoucherDetails.Where(x => !x.IsDeleted).OrderBy(x => x.SN))
                {
                    // Each non-deleted detail gets its own row, in SN order. For example, stored
                    // serials 3, 1, 2 appear in the order 1, 2, 3.
                    int rowIndex = dgvSalesVoucher.Rows.Add();
                    var row = dgvSalesVoucher.Rows[rowIndex];

                    // Set serial number
                    row.Cells["SerialNumb"].Value = entry.SN;
                    var productGroupCell = row.Cells["ProductGroup"] as DataGridViewComboBoxCell;

                    if (productGroupCell != null)
                    {
                        // bind proper source for this row
                        productGroupCell.DataSource = null;
                        // Clearing the item source first and then assigning a new list gives this
                        // cell its own list of non-deleted groups.
                        productGroupCell.DataSource =
                            _productGroups
                                .Where(x => !x.IsDeleted)
                                .ToList();

                        productGroupCell.DisplayMember = "Name";
                        productGroupCell.ValueMember = "Id";

                        // set value explicitly
                        var pg = _productGroups.FirstOrDefault(x => x.Id == entry.ProductGroupId && !x.IsDeleted);
                        // A group that has since been deleted, or that is unknown, leaves the cell
                        // empty instead of holding an Id that is not in its list.
                        productGroupCell.Value = pg != null ? pg.Id : (object?)null;
                    }

                    // The product list is narrowed to the stored group, as CellValueChanged would
                    // do, so the row opens with the same choices the user had when it was entered.
                    var filteredProducts = _products
                       .Where(x => x.ProductGroupId == entry.ProductGroupId && !x.IsDeleted)
                       .ToList();

                    // PRODUCT COMBOBOX
                    var productCell = row.Cells["Product"] as DataGridViewComboBoxCell;
                    if (productCell != null)
                    {
                        productCell.DataSource = null;
                        productCell.DataSource = filteredProducts;
                        productCell.DisplayMember = "Name";
                        productCell.ValueMember = "Id";

                        // A product that is deleted or has moved to another group is not in the
                        // filtered list, so the cell is left empty rather than raising a
                        // DataError.
                        var prod = filteredProducts.FirstOrDefault(x => x.Id == entry.ProductId);
                        productCell.Value = prod != null ? prod.Id : (object?)null;
                    }

                    // PURITY STAMP
                    var purityCell = row.Cells["PurityStamp"] as DataGridViewComboBoxCell;
                    // Purity and unit are set straight from the stored Ids against the
                    // column-level lists. An Id of 0 or an unknown Id raises a DataError, which is
                    // suppressed while loading.
                    if (purityCell != null)
                        purityCell.Value = entry.PurityId;

                    // UNIT
                    var unitCell = row.Cells["Unit"] as DataGridViewComboBoxCell;
                    if (unitCell != null)
                        unitCell.Value = entry.UnitId;

                    // Numeric columns
                    row.Cells["Pc"].Value = entry.Pc;
                    // The numbers are written as formatted strings, so the cells show fixed
                    // decimals, and later parsing in CellEndEdit and btnSave_Click reads them back
                    // unchanged.
                    row.Cells["GrossWt"].Value = entry.GrossWt.ToString("0.000");
                    row.Cells["LessWt"].Value = entry.LessWt.ToString("0.000");
                    row.Cells["NetWt"].Value = entry.NetWt.ToString("0.000");
                    row.Cells["Tounch"].Value = entry.Tounch.ToString("0.00");
                    row.Cells["Wastage"].Value = entry.Wastage.ToString("0.00");
                    row.Cells["LaborCharge"].Value = entry.Labor?.ToString("0.00") ?? "0.00";
                    // NormalizeLaborOn always returns "Wt" or "Pc", so a blank or unknown stored
                    // value shows as "Wt".
                    var laborOn = NormalizeLaborOn(entry.LaborOn);

                    var laborCell = row.Cells["LaborOn"] as DataGridViewComboBoxCell;

                    if (laborCell != null)
                    {
                        // Only assign if valid (MUST match control Items)
                        if (laborOn == "Wt" || laborOn == "Pc")
                        {
                            laborCell.Value = laborOn;
                        }
                    }
                    row.Cells["TotalLaborCharge"].Value = entry.TotalLaborCharge?.ToString("0.00") ?? "0.00";
                    row.Cells["FineGold"].Value = entry.FineGold?.ToString("0.000") ?? "0.000";
                    row.Cells["FineSilver"].Value = entry.FineSilver?.ToString("0.000") ?? "0.000";
                }
                // Empty rows are added up to the configured count and numbered from the position
                // they land on. For example, 3 details with a count of 40 add rows 4 to 40; with
                // 45 details, nothing is added.
                while (dgvSalesVoucher.Rows.Count < _defaultRowCount)
                {
                    var emptyIndex = dgvSalesVoucher.Rows.Add();
                    dgvSalesVoucher.Rows[emptyIndex].Cells["SerialNumb"].Value = emptyIndex + 1;
                }
                // RefreshEdit redraws a cell that was already in edit mode with the value just
                // written, instead of its old editor content.
                dgvSalesVoucher.RefreshEdit();
            }
            finally
            {
                // The flag is cleared before UpdateTotals, which runs only when the load got this
                // far without an exception.
                _isLoadingVoucher = false;
            }

            // Refresh totals
            UpdateTotals();
        }

        private class RateInfo
        {
            public decimal Entered { get; set; }
            public decimal PerUnit { get; set; }
        }

        /// <summary>
        /// Clear and New Voucher both go through ClearForm, so both discard the rows on screen
        /// without asking.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            ClearForm();
        }

        private void btnNewVoucher_Click(object sender, EventArgs e)
        {
            ClearForm();
        }

        private string GetUnitName(DataGridViewRow row)
        {
            var unitCell = row.Cells["Unit"] as DataGridViewComboBoxCell;
            if (unitCell != null && unitCell.Value != null)
            {
                return _unitDetailsList.FirstOrDefault(x => x.Id == (int)unitCell.Value)?.Unit ?? "";
            }
            return "";
        }

        private string GetMetalType(DataGridViewRow row)
        {
            string productName = Convert.ToString(row.Cells["Product"].Value);
            var product = _products.FirstOrDefault(p => p.Name == productName);
            return product?.ProductGroups?.MetalType ?? "";
        }

        private bool IsGoldSilverGram(string metalType, string unitName)
        {
            // Gold/Silver + Gram
            if (!string.IsNullOrEmpty(metalType) &&
                (metalType.Equals("Gold", StringComparison.OrdinalIgnoreCase) ||
                 metalType.Equals("Silver", StringComparison.OrdinalIgnoreCase)))
            {
                return unitName.Equals("gm", StringComparison.OrdinalIgnoreCase) ||
                       unitName.Equals("gram", StringComparison.OrdinalIgnoreCase);
            }
            return false;
        }

        private void UpdateRateCell(DataGridViewRow row, bool preferValueIfNumeric = true)
        {
        }

        /// <summary>
        /// Space opens the calendar by sending F4, the DateTimePicker's key for dropping it down;
        /// the space itself is suppressed so it is not typed.
        /// </summary>
        private void dtpDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                // Prevent space from being typed
                e.SuppressKeyPress = true;

                // Simulate F4 key
                SendKeys.Send("{F4}");
            }
        }
        private void dgvSalesVoucher_DownKey(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Moves to the ProductGroup cell of the next row and opens it. On the last row, or with no
        /// current cell, nothing happens.
        /// </summary>
        private void MoveDownInGrid()
        {
            if (dgvSalesVoucher.CurrentCell == null) return;

            int currentRow = dgvSalesVoucher.CurrentCell.RowIndex;
            // The row count check keeps Rows[nextRow] in range on the last row.
            if (currentRow >= dgvSalesVoucher.Rows.Count - 1) return;

            int nextRow = currentRow + 1;

            // The open edit is ended first, so its value is committed to the old row and not
            // carried into the new cell's editor.
            dgvSalesVoucher.EndEdit();  // ⛔ prevents leftover value

            dgvSalesVoucher.CurrentCell =
                dgvSalesVoucher.Rows[nextRow].Cells["ProductGroup"];

            // Focus is given back to the grid, since Down can arrive while another control has
            // focus; BeginEdit only shows an editor inside a focused grid.
            dgvSalesVoucher.Focus(); // 🔥 REQUIRED for combobox editing

            // BeginEdit is posted so that it runs after the change of current cell has finished;
            // for a combo cell this is what brings up its editing control.
            BeginInvoke(new Action(() =>
            {
                dgvSalesVoucher.BeginEdit(true);
            }));
        }
        /// <summary>
        /// Marking Space as an input key makes sure dtpDate_KeyDown receives it.
        /// </summary>
        private void dtpDate_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                e.IsInputKey = true; // tell Windows "this key is handled"
            }
        }

        /// <summary>
        /// Checks only the current cell and returns false after it has shown a message and put
        /// focus back on that cell. A missing current cell, or a column with no rule, returns true.
        /// </summary>
        private bool ValidateCurrentCell()
        {
            // No active cell → nothing to validate
            if (dgvSalesVoucher.CurrentCell == null)
                return true;

            var cell = dgvSalesVoucher.CurrentCell;
            var row = cell.OwningRow;
            string colName = cell.OwningColumn.Name;

            // 🔹 Get ProductGroup
            int? productGroupId = null;
            // The row's group value is converted with Convert.ToInt32; DBNull and null leave the
            // Id null, so no group is found and the row is not treated as gold or silver.
            var pgValue = row.Cells["ProductGroup"].Value;
            if (pgValue != null && pgValue != DBNull.Value)
            {
                productGroupId = Convert.ToInt32(pgValue);
            }

            var productgroup = _productGroups
                .FirstOrDefault(x => x.Id == productGroupId);

            bool isGoldOrSilver = false;

            if (productgroup != null)
            {
                string pgName = productgroup.Name ?? "";

                // The metal test uses the group's name and ignores case. For example, "Silver
                // Ornaments" counts while "Diamond" does not, so a Diamond row can leave Gross Wt
                // empty.
                isGoldOrSilver =
                    pgName.IndexOf("Gold", StringComparison.OrdinalIgnoreCase) >= 0 ||
                    pgName.IndexOf("Golden", StringComparison.OrdinalIgnoreCase) >= 0 ||
                    pgName.IndexOf("Silver", StringComparison.OrdinalIgnoreCase) >= 0;
            }

            // 🔹 Mandatory columns for Gold / Silver
            string[] mandatoryColumns =
            {
        "ProductGroup",
        "Product",
        "Unit",
        "Tounch"
    };
            // ✅ Gross Wt ONLY required for Gold / Silver
            if (colName == "GrossWt")
            {
                // For a row that is not gold or silver, Gross Wt passes whatever it holds,
                // including blank.
                if (!isGoldOrSilver)
                    return true;

                string val = Convert.ToString(cell.Value)?.Trim();

                if (string.IsNullOrWhiteSpace(val))
                {
                    MessageBox.Show(
                        "Gross Weight is required.",
                        "Validation",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    dgvSalesVoucher.CurrentCell = cell;
                    dgvSalesVoucher.BeginEdit(true);
                    return false;
                }

                // Gross Wt must parse as a number above zero, so "0", "-1" and "abc" are all
                // refused with the same message.
                if (!decimal.TryParse(val, out decimal num) || num <= 0)
                {
                    MessageBox.Show(
                        "Gross Weight must be greater than 0.",
                        "Validation",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    dgvSalesVoucher.CurrentCell = cell;
                    dgvSalesVoucher.BeginEdit(true);
                    return false;
                }

                return true;
            }
            // 🔹 Not mandatory column → allow
            if (!mandatoryColumns.Contains(colName))
                return true;

            // ProductGroup, Product, Unit and Tounch must be non-blank on every row, whatever the
            // metal. Blank means null, empty or whitespace once turned into text.
            bool isInvalid =
                string.IsNullOrWhiteSpace(
                    Convert.ToString(cell.Value)?.Trim());

            // If empty → block
            if (isInvalid)
            {
                MessageBox.Show(
                    $"{cell.OwningColumn.HeaderText} is required.",
                    "Validation",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                dgvSalesVoucher.CurrentCell = cell;
                dgvSalesVoucher.BeginEdit(true);

                // 🔥 Re-open dropdown if it's a ComboBox
                if (dgvSalesVoucher.EditingControl is ComboBox cmb)
                {
                    // The dropdown is reopened in a posted callback, so it opens after the message
                    // box has closed and BeginEdit has set up the editor.
                    BeginInvoke(new Action(() =>
                    {
                        cmb.DroppedDown = true;
                    }));
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Computes fine metal as net weight times touch plus wastage, divided by 100 and rounded
        /// to three places. The result goes into the column matching the metal type of the
        /// product's group, and the footer totals are then refreshed.
        /// </summary>
        private void CalculateFineMetal(DataGridViewRow row)
        {
            // ============================
            // 1️⃣ KT / Tounch Logic
            // ============================

            decimal netWt = 0m;
            decimal.TryParse(Convert.ToString(row.Cells["NetWt"].Value), out netWt);

            // A touch cell that is empty or unparsable counts as 100 percent, while a missing
            // wastage counts as 0.
            decimal tounch = 100m; // default KT
            decimal parsed;

            if (decimal.TryParse(Convert.ToString(row.Cells["Tounch"].Value), out parsed))
            {
                tounch = parsed;
            }

            decimal wastage = 0m;
            decimal.TryParse(Convert.ToString(row.Cells["Wastage"].Value), out wastage);

            // ✅ Correct Fine Logic
            decimal totalPercent = tounch + wastage;

            // ============================
            // 2️⃣ Product / Metal Logic
            // ============================

            int productId;
            // The Product cell holds an Id, so a row without a product, or whose product is not in
            // _products, returns before any fine cell is written or totals are refreshed.
            if (!int.TryParse(Convert.ToString(row.Cells["Product"].Value), out productId))
                return;

            var product = _products.FirstOrDefault(p => p.Id == productId);
            if (product == null)
                return;

            // For example, NetWt 14.50 with Tounch 91.60 and Wastage 2.00 gives 93.60 percent, and
            // 14.50 times 0.936 is 13.572. That goes to FineGold, and FineSilver is set to 0, for
            // a group whose MetalType is Gold.
            string metalType = product.ProductGroups?.MetalType ?? "";

            // ✅ Correct Fine Calculation
            decimal fine = Math.Round(netWt * (totalPercent / 100m), 3);

            // A metal type other than Gold or Silver, compared without regard to case, leaves both
            // fine cells as they were.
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

            // The totals are refreshed here as well as by the caller, so this method keeps the
            // footer right when used on its own.
            UpdateTotals();
        }




        /// <summary>
        /// Draws a single page: a title, the voucher number and date, one line per row that has a
        /// product, and the two footer totals as they are shown on screen. The positions are fixed
        /// page coordinates, 25 units apart per row.
        /// </summary>
        private void PrintDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;

            Font headerFont = new Font("Segoe UI", 18, FontStyle.Bold);
            Font bodyFont = new Font("Segoe UI", 10);
            Font boldFont = new Font("Segoe UI", 10, FontStyle.Bold);

            int y = 40;

            g.DrawString("PRODUCT OPENING VOUCHER", headerFont, Brushes.Black, 200, y);
            y += 50;

            g.DrawString("Voucher No : " + txtVoucherNo.Text, boldFont, Brushes.Black, 50, y);
            g.DrawString("Date : " + dtpDate.Text, boldFont, Brushes.Black, 500, y);
            y += 40;

            g.DrawString("S.N.", boldFont, Brushes.Black, 50, y);
            g.DrawString("Product", boldFont, Brushes.Black, 100, y);
            g.DrawString("Net Wt", boldFont, Brushes.Black, 300, y);
            g.DrawString("Fine Gold", boldFont, Brushes.Black, 420, y);
            g.DrawString("Fine Silver", boldFont, Brushes.Black, 560, y);
            y += 25;

            g.DrawLine(Pens.Black, 40, y, 700, y);
            y += 10;

            foreach (DataGridViewRow row in dgvSalesVoucher.Rows)
            {
                if (row.IsNewRow) continue;
                if (string.IsNullOrEmpty(Convert.ToString(row.Cells["Product"].Value))) continue;

                g.DrawString(Convert.ToString(row.Cells["SerialNumb"].Value), bodyFont, Brushes.Black, 50, y);
                // FormattedValue gives the product name shown in the combo cell, whereas Value
                // would print the stored Id.
                g.DrawString(Convert.ToString(row.Cells["Product"].FormattedValue), bodyFont, Brushes.Black, 100, y);
                g.DrawString(Convert.ToString(row.Cells["NetWt"].Value), bodyFont, Brushes.Black, 300, y);
                g.DrawString(Convert.ToString(row.Cells["FineGold"].Value), bodyFont, Brushes.Black, 420, y);
                g.DrawString(Convert.ToString(row.Cells["FineSilver"].Value), bodyFont, Brushes.Black, 560, y);

                y += 25;
            }

            y += 20;
            g.DrawLine(Pens.Black, 40, y, 700, y);
            y += 20;

            // The totals are copied from the footer textboxes, so the print matches the screen
            // even before the voucher is saved.
            g.DrawString("Total Fine Gold : " + txtTotalFineGold.Text, boldFont, Brushes.Black, 300, y);
            y += 25;
            g.DrawString("Total Fine Silver : " + txtTotalFineSilver.Text, boldFont, Brushes.Black, 300, y);
        }

        /// <summary>
        /// Shows the preview through UtilityHelper, and any exception from building or showing it
        /// becomes a message instead of ending the form.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                UtilityHelper.ShowPrintPreview(printDocument1);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Print Error : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgvSalesVoucher_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }


        /// <summary>
        /// Leaving a row refreshes the footer totals, so they follow the grid even when a row's
        /// edits did not go through CellEndEdit.
        /// </summary>
        private void dgvSalesVoucher_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.RowIndex < 0) return;

            var row = dgvSalesVoucher.Rows[e.RowIndex];

            CalculateRowAmount(row);
            UpdateTotals();
        }

        /// <summary>
        /// Rejects bad text before it reaches a cell, for LaborCharge and Tounch only. Setting
        /// e.Cancel keeps the user in the cell. Rows with no product skip every check here, so
        /// CellEndEdit's own range handling is all they get.
        /// </summary>
        private void dgvSalesVoucher_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            var row = dgvSalesVoucher.Rows[e.RowIndex];
            string colName = dgvSalesVoucher.Columns[e.ColumnIndex].Name;

            // Skip validation for empty new rows
            if (string.IsNullOrWhiteSpace(row.Cells["Product"].Value?.ToString()))
                return;
            //===============
            // LABOUR CHARGE VALIDATION
            //===============
            if (colName == "LaborCharge")
            {
                // The proposed text is read from FormattedValue, because the cell value has not
                // been updated yet while validating.
                string val = Convert.ToString(e.FormattedValue)?.Trim();

                if (string.IsNullOrWhiteSpace(val))
                    return;

                if (!decimal.TryParse(val, out decimal num))
                {
                    MessageBox.Show("Labor Charge must be a valid number.",
                        "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }

                // The amount must be between 0 and 999999.99. For example, "1234567" is refused,
                // and "-5" is refused with the same maximum message.
                if (num < 0 || num > 999999.99m)
                {
                    MessageBox.Show("Maximum Labor Charge is 999999.99",
                        "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }

                // LIMIT DECIMAL TO 2 DIGITS
                if (val.Contains("."))
                {
                    // A number with more than two digits after the point, such as "12.345", is
                    // refused, while "12.34" passes.
                    string[] parts = val.Split('.');
                    if (parts.Length > 2 || parts[1].Length > 2)
                    {
                        MessageBox.Show("Only 2 digits allowed after decimal.",
                            "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        return;
                    }
                }
                return;
            }
            // Tounch column validation for decimal and value limit
            if (colName == "Tounch")
            {
                // A blank touch becomes 100, text is refused, and anything above 100 is refused. A
                // valid value is written back rounded to two places, so "91.666" is stored as
                // 91.67.
                string val = Convert.ToString(e.FormattedValue)?.Trim();

                // Empty → set default 100
                if (string.IsNullOrWhiteSpace(val))
                {
                    row.Cells["Tounch"].Value = 100;
                    return;
                }

                // Must be numeric
                if (!decimal.TryParse(val, out decimal num))
                {
                    MessageBox.Show("Touch must be numeric.",
                        "Validation",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }

                // Max limit
                if (num > 100m)
                {
                    MessageBox.Show("Touch cannot be more than 100.",
                        "Validation",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }

                // Always format to 2 decimals
                row.Cells["Tounch"].Value = Math.Round(num, 2);
            }

        }
        /// <summary>
        /// Runs after every cell edit. It formats the entered value, derives net weight, total
        /// labor and fine metal in that order, and finally refreshes the totals. The order matters,
        /// because labor on weight and fine metal both read the NetWt written earlier in the same
        /// call.
        /// </summary>
        private void dgvSalesVoucher_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // Leaving the Product cell always hides the suggestion list, so it cannot remain over
            // another cell.
            if (e.ColumnIndex == dgvSalesVoucher.Columns["Product"].Index)
                lstProductSuggestions.Visible = false;

            var row = dgvSalesVoucher.Rows[e.RowIndex];
            string colName = dgvSalesVoucher.Columns[e.ColumnIndex].Name;


            //==========labour charges=========


            if (colName == "LaborCharge")
            {
                // A blank labor charge becomes "0.00", and a number is written back with two
                // decimals. Text that does not parse stays as typed and counts as 0 in the labor
                // calculation below.
                string val = Convert.ToString(row.Cells["LaborCharge"].Value)?.Trim();

                if (string.IsNullOrWhiteSpace(val))
                {
                    row.Cells["LaborCharge"].Value = "0.00";
                }
                else
                {
                    if (decimal.TryParse(val, out decimal num))
                    {
                        row.Cells["LaborCharge"].Value = num.ToString("0.00");
                    }
                }
            }


            //=============GROSS + LESS==============

            if (colName == "GrossWt" || colName == "LessWt")
            {
                decimal gross;
                decimal.TryParse(Convert.ToString(row.Cells["GrossWt"].Value), out gross);

                decimal less = 0;
                decimal.TryParse(Convert.ToString(row.Cells["LessWt"].Value), out less);


                // Gross is always rounded back into its cell, so a blank or invalid gross becomes
                // 0. Less is rounded only when non-blank, so an empty Less Wt stays empty and
                // counts as 0.
                row.Cells["GrossWt"].Value = Math.Round(gross, 3);

                // << KEY PART
                if (!string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["LessWt"].Value)))
                {
                    row.Cells["LessWt"].Value = Math.Round(less, 3);
                }

                // For example, Gross 15.25 and Less 0.75 give NetWt 14.50. Less is not capped, so
                // a larger Less gives a negative NetWt.
                decimal net = gross - less;
                row.Cells["NetWt"].Value = Math.Round(net, 3);


                // After the first gross or less edit in a row, NetWt becomes read-only and grey
                // for that row only, and the navigation methods skip it from then on.
                row.Cells["NetWt"].ReadOnly = true;
                row.Cells["NetWt"].Style.BackColor = Color.LightGray;
            }

            //=========KT / WASTAGE VALIDATION=========
            if (colName == "Tounch" || colName == "Wastage")
            {
                // A blank touch becomes "100.00" and a blank wastage becomes "0.00". A value
                // outside 0–100, or text that does not parse, is replaced with "0.00" after a
                // warning, so touch can end up as 0.
                string val = Convert.ToString(row.Cells[colName].Value);

                if (string.IsNullOrWhiteSpace(val))
                {
                    row.Cells[colName].Value = colName == "Tounch" ? "100.00" : "0.00";
                }
                else
                {
                    if (decimal.TryParse(val, out decimal num))
                    {
                        if (num < 0 || num > 100)
                        {
                            MessageBox.Show($"{colName} must be between 0.00 and 100.00.",
                                "Invalid Value",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            row.Cells[colName].Value = "0.00";
                        }
                        else
                        {
                            row.Cells[colName].Value = num.ToString("0.00");
                        }
                    }
                    else
                    {
                        MessageBox.Show("Please enter a valid numeric value.",
                            "Invalid Value",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        row.Cells[colName].Value = "0.00";
                    }
                }
            }

            //=========LABOR CALCULATION=========
            if (colName == "LaborCharge" ||
                colName == "LaborOn" ||
                colName == "GrossWt" ||
                colName == "LessWt" ||
                colName == "Pc")
            {
                // Labor on weight multiplies NetWt by the rate, and labor on pieces multiplies Pc
                // by it. For example, 14.50 at 50 gives 725.00, and 3 pieces at 200 give 600.00.
                // The result is rounded to two places.
                decimal laborRate = 0;
                decimal.TryParse(Convert.ToString(row.Cells["LaborCharge"].Value), out laborRate);

                // The normalized value is written back, so a blank LaborOn cell shows "Wt" after
                // any of these edits.
                string laborOn = NormalizeLaborOn(Convert.ToString(row.Cells["LaborOn"].Value));
                row.Cells["LaborOn"].Value = laborOn;

                decimal netWt = 0;
                decimal.TryParse(Convert.ToString(row.Cells["NetWt"].Value), out netWt);

                decimal pc = 0;
                decimal.TryParse(Convert.ToString(row.Cells["Pc"].Value), out pc);

                decimal totalLabor = 0;

                if (!string.IsNullOrEmpty(laborOn))
                {
                    if (laborOn == "Wt")
                    {
                        totalLabor = netWt * laborRate;
                    }
                    else if (laborOn == "Pc")
                    {
                        totalLabor = pc * laborRate;
                    }
                }

                row.Cells["TotalLaborCharge"].Value = Math.Round(totalLabor, 2);
            }

            // =========FINE METAL=========
            // Recalculate Fine Metal when Tounch or Wastage changes
            if (colName == "GrossWt" ||
                colName == "LessWt" ||
                colName == "Tounch" ||
                colName == "Wastage")
            {
                // Fine metal is recomputed only after weight, touch or wastage edits. Choosing a
                // different product leaves the fine columns as they were until one of those cells
                // is edited again.
                CalculateFineMetal(row);
            }
            CalculateRowAmount(row);
            UpdateTotals();
        }


        /// <summary>
        /// Committing on each dirty change means a combo selection becomes the cell value at once,
        /// raising CellValueChanged before the user leaves the cell.
        /// </summary>
        private void dgvSalesVoucher_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgvSalesVoucher.IsCurrentCellDirty)
                dgvSalesVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls. The order of Columns.AddRange fixes the column
        /// indexes the navigation code walks: SerialNumb at 0 through FineSilver at 15.
        /// TotalLaborCharge, FineGold and FineSilver are read-only, so no navigation path stops on
        /// them, and the Load handler is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            lblVousher = new Label();
            lblDate = new Label();
            dtpDate = new DateTimePicker();
            label2 = new Label();
            txtVoucherNo = new TextBox();
            dgvSalesVoucher = new DataGridView();
            btnSave = new Button();
            btnCancel = new Button();
            btnPrint = new Button();
            btnPrevious = new Button();
            btnNext = new Button();
            txtTotalFineSilver = new TextBox();
            txtTotalFineGold = new TextBox();
            btnNewVoucher = new Button();
            lblFineGold = new Label();
            lblFineSilver = new Label();
            txtCurrentFineGold = new TextBox();
            txtCurrentFineSilver = new TextBox();
            lblTotalFineGold = new Label();
            lblTotalFineSilver = new Label();
            lblStockSummary = new Label();
            SerialNumb = new DataGridViewTextBoxColumn();
            ProductGroup = new DataGridViewComboBoxColumn();
            this.Product = new DataGridViewComboBoxColumn();
            PurityStamp = new DataGridViewComboBoxColumn();
            Unit = new DataGridViewComboBoxColumn();
            Pc = new DataGridViewTextBoxColumn();
            GrossWt = new DataGridViewTextBoxColumn();
            LessWt = new DataGridViewTextBoxColumn();
            NetWt = new DataGridViewTextBoxColumn();
            Tounch = new DataGridViewTextBoxColumn();
            Wastage = new DataGridViewTextBoxColumn();
            LaborCharge = new DataGridViewTextBoxColumn();
            LaborOn = new DataGridViewComboBoxColumn();
            TotalLaborCharge = new DataGridViewTextBoxColumn();
            FineGold = new DataGridViewTextBoxColumn();
            FineSilver = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dgvSalesVoucher).BeginInit();
            SuspendLayout();
            // 
            // lblVousher
            // 
            lblVousher.Anchor = AnchorStyles.None;
            lblVousher.AutoSize = true;
            lblVousher.Font = new Font("Segoe UI", 13.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblVousher.ForeColor = Color.Black;
            lblVousher.Location = new Point(726, 20);
            lblVousher.Name = "lblVousher";
            lblVousher.Size = new Size(343, 31);
            lblVousher.TabIndex = 0;
            lblVousher.Text = "PRODUCT OPENING VOUCHER";
            lblVousher.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDate
            // 
            lblDate.AutoSize = true;
            lblDate.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDate.ForeColor = Color.Black;
            lblDate.Location = new Point(12, 120);
            lblDate.Name = "lblDate";
            lblDate.Size = new Size(42, 20);
            lblDate.TabIndex = 2;
            lblDate.Text = "Date";
            // 
            // dtpDate
            // 
            dtpDate.CustomFormat = "dd/MM/yyyy";
            dtpDate.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dtpDate.Format = DateTimePickerFormat.Custom;
            dtpDate.Location = new Point(83, 117);
            dtpDate.Name = "dtpDate";
            dtpDate.Size = new Size(120, 27);
            dtpDate.TabIndex = 0;
            dtpDate.KeyDown += dtpDate_KeyDown;
            dtpDate.PreviewKeyDown += dtpDate_PreviewKeyDown;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label2.ForeColor = Color.Black;
            label2.Location = new Point(1135, 117);
            label2.Name = "label2";
            label2.Size = new Size(152, 20);
            label2.TabIndex = 6;
            label2.Text = "Voucher/Invoice No.";
            // 
            // txtVoucherNo
            // 
            txtVoucherNo.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtVoucherNo.Location = new Point(1293, 113);
            txtVoucherNo.Name = "txtVoucherNo";
            txtVoucherNo.ReadOnly = true;
            txtVoucherNo.Size = new Size(152, 27);
            txtVoucherNo.TabIndex = 40;
            txtVoucherNo.KeyDown += txtVoucherNo_KeyDown;
            // 
            // dgvSalesVoucher
            // 
            dgvSalesVoucher.BackgroundColor = Color.MistyRose;
            dgvSalesVoucher.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSalesVoucher.Columns.AddRange(new DataGridViewColumn[] { SerialNumb, ProductGroup, this.Product, PurityStamp, Unit, Pc, GrossWt, LessWt, NetWt, Tounch, Wastage, LaborCharge, LaborOn, TotalLaborCharge, FineGold, FineSilver });
            dgvSalesVoucher.GridColor = Color.MistyRose;
            dgvSalesVoucher.Location = new Point(12, 181);
            dgvSalesVoucher.Name = "dgvSalesVoucher";
            dgvSalesVoucher.RowHeadersWidth = 30;
            dgvSalesVoucher.Size = new Size(1670, 240);
            dgvSalesVoucher.TabIndex = 3;
            dgvSalesVoucher.CellContentClick += dgvSalesVoucher_CellContentClick;
            dgvSalesVoucher.KeyDown += dgvSalesVoucher_KeyDown_Navigation;
            // 
            // btnSave
            // 
            btnSave.BackColor = Color.RoyalBlue;
            btnSave.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSave.ForeColor = Color.White;
            btnSave.Location = new Point(23, 721);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(80, 40);
            btnSave.TabIndex = 4;
            btnSave.Text = "💾 Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // btnCancel
            // 
            btnCancel.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnCancel.ForeColor = Color.Black;
            btnCancel.Location = new Point(124, 721);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 40);
            btnCancel.TabIndex = 5;
            btnCancel.Text = " Clear";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnPrint
            // 
            btnPrint.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnPrint.ForeColor = Color.Black;
            btnPrint.Location = new Point(247, 721);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new Size(80, 40);
            btnPrint.TabIndex = 6;
            btnPrint.Text = "🖨 Print";
            btnPrint.UseVisualStyleBackColor = true;
            btnPrint.Click += btnPrint_Click;
            // 
            // btnPrevious
            // 
            btnPrevious.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnPrevious.ForeColor = Color.Black;
            btnPrevious.Location = new Point(355, 721);
            btnPrevious.Name = "btnPrevious";
            btnPrevious.Size = new Size(100, 40);
            btnPrevious.TabIndex = 7;
            btnPrevious.Text = "« Previous";
            btnPrevious.UseVisualStyleBackColor = true;
            btnPrevious.Click += btnPrevious_Click;
            // 
            // btnNext
            // 
            btnNext.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnNext.ForeColor = Color.Black;
            btnNext.Location = new Point(479, 721);
            btnNext.Name = "btnNext";
            btnNext.Size = new Size(100, 40);
            btnNext.TabIndex = 8;
            btnNext.Text = "Next »";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += btnNext_Click;
            // 
            // txtTotalFineSilver
            // 
            txtTotalFineSilver.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtTotalFineSilver.Location = new Point(1292, 579);
            txtTotalFineSilver.Name = "txtTotalFineSilver";
            txtTotalFineSilver.ReadOnly = true;
            txtTotalFineSilver.Size = new Size(119, 27);
            txtTotalFineSilver.TabIndex = 17;
            // 
            // txtTotalFineGold
            // 
            txtTotalFineGold.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtTotalFineGold.Location = new Point(1292, 491);
            txtTotalFineGold.Name = "txtTotalFineGold";
            txtTotalFineGold.ReadOnly = true;
            txtTotalFineGold.Size = new Size(119, 27);
            txtTotalFineGold.TabIndex = 22;
            // 
            // btnNewVoucher
            // 
            btnNewVoucher.BackColor = Color.RoyalBlue;
            btnNewVoucher.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnNewVoucher.ForeColor = Color.White;
            btnNewVoucher.Location = new Point(1342, 20);
            btnNewVoucher.Name = "btnNewVoucher";
            btnNewVoucher.Size = new Size(140, 50);
            btnNewVoucher.TabIndex = 1;
            btnNewVoucher.Text = "📝 New Voucher";
            btnNewVoucher.UseVisualStyleBackColor = false;
            btnNewVoucher.Click += btnNewVoucher_Click;
            // 
            // lblFineGold
            // 
            lblFineGold.AutoSize = true;
            lblFineGold.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblFineGold.ForeColor = Color.Black;
            lblFineGold.Location = new Point(276, 120);
            lblFineGold.Name = "lblFineGold";
            lblFineGold.Size = new Size(131, 20);
            lblFineGold.TabIndex = 26;
            lblFineGold.Text = "Fine Gold (in gm)";
            // 
            // lblFineSilver
            // 
            lblFineSilver.AutoSize = true;
            lblFineSilver.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblFineSilver.ForeColor = Color.Black;
            lblFineSilver.Location = new Point(649, 122);
            lblFineSilver.Name = "lblFineSilver";
            lblFineSilver.Size = new Size(136, 20);
            lblFineSilver.TabIndex = 27;
            lblFineSilver.Text = "Fine Silver (in gm)";
            // 
            // txtCurrentFineGold
            // 
            txtCurrentFineGold.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtCurrentFineGold.Location = new Point(437, 117);
            txtCurrentFineGold.Name = "txtCurrentFineGold";
            txtCurrentFineGold.ReadOnly = true;
            txtCurrentFineGold.Size = new Size(152, 27);
            txtCurrentFineGold.TabIndex = 29;
            // 
            // txtCurrentFineSilver
            // 
            txtCurrentFineSilver.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtCurrentFineSilver.Location = new Point(809, 117);
            txtCurrentFineSilver.Name = "txtCurrentFineSilver";
            txtCurrentFineSilver.ReadOnly = true;
            txtCurrentFineSilver.Size = new Size(152, 27);
            txtCurrentFineSilver.TabIndex = 30;
            // 
            // lblTotalFineGold
            // 
            lblTotalFineGold.AutoSize = true;
            lblTotalFineGold.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTotalFineGold.ForeColor = Color.Black;
            lblTotalFineGold.Location = new Point(1159, 494);
            lblTotalFineGold.Name = "lblTotalFineGold";
            lblTotalFineGold.Size = new Size(114, 20);
            lblTotalFineGold.TabIndex = 33;
            lblTotalFineGold.Text = "Total Fine Gold";
            // 
            // lblTotalFineSilver
            // 
            lblTotalFineSilver.AutoSize = true;
            lblTotalFineSilver.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTotalFineSilver.ForeColor = Color.Black;
            lblTotalFineSilver.Location = new Point(1159, 579);
            lblTotalFineSilver.Name = "lblTotalFineSilver";
            lblTotalFineSilver.Size = new Size(119, 20);
            lblTotalFineSilver.TabIndex = 34;
            lblTotalFineSilver.Text = "Total Fine Silver";
            // 
            // lblStockSummary
            // 
            lblStockSummary.AutoSize = true;
            lblStockSummary.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblStockSummary.Location = new Point(833, 458);
            lblStockSummary.Name = "lblStockSummary";
            lblStockSummary.Size = new Size(0, 20);
            lblStockSummary.TabIndex = 20;
            // 
            // SerialNumb
            // 
            SerialNumb.HeaderText = "S.N.";
            SerialNumb.MinimumWidth = 6;
            SerialNumb.Name = "SerialNumb";
            SerialNumb.Width = 40;
            // 
            // ProductGroup
            // 
            ProductGroup.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            ProductGroup.HeaderText = "Product Group";
            ProductGroup.MinimumWidth = 6;
            ProductGroup.Name = "ProductGroup";
            ProductGroup.Resizable = DataGridViewTriState.True;
            ProductGroup.SortMode = DataGridViewColumnSortMode.Automatic;
            ProductGroup.Width = 160;
            // 
            // Product
            // 
            this.Product.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            this.Product.HeaderText = "Product";
            this.Product.MinimumWidth = 6;
            this.Product.Name = "Product";
            this.Product.Resizable = DataGridViewTriState.True;
            this.Product.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Product.Width = 200;
            // 
            // PurityStamp
            // 
            PurityStamp.DataPropertyName = "PurityId";
            PurityStamp.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            PurityStamp.HeaderText = "Purity/Stamp";
            PurityStamp.MinimumWidth = 6;
            PurityStamp.Name = "PurityStamp";
            PurityStamp.Resizable = DataGridViewTriState.True;
            PurityStamp.SortMode = DataGridViewColumnSortMode.Automatic;
            PurityStamp.Width = 125;
            // 
            // Unit
            // 
            Unit.DataPropertyName = "UnitId";
            Unit.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            Unit.HeaderText = "Unit";
            Unit.MinimumWidth = 6;
            Unit.Name = "Unit";
            Unit.Resizable = DataGridViewTriState.True;
            Unit.SortMode = DataGridViewColumnSortMode.Automatic;
            Unit.Width = 125;
            // 
            // Pc
            // 
            Pc.HeaderText = "Pc";
            Pc.MinimumWidth = 6;
            Pc.Name = "Pc";
            Pc.Width = 60;
            // 
            // GrossWt
            // 
            GrossWt.HeaderText = "Gross Wt";
            GrossWt.MinimumWidth = 6;
            GrossWt.Name = "GrossWt";
            GrossWt.Width = 120;
            // 
            // LessWt
            // 
            LessWt.HeaderText = "Less Wt";
            LessWt.MinimumWidth = 6;
            LessWt.Name = "LessWt";
            LessWt.Width = 110;
            // 
            // NetWt
            // 
            NetWt.HeaderText = "Net Wt";
            NetWt.MinimumWidth = 6;
            NetWt.Name = "NetWt";
            NetWt.Width = 110;
            // 
            // Tounch
            // 
            Tounch.HeaderText = "Tounch%";
            Tounch.MinimumWidth = 6;
            Tounch.Name = "Tounch";
            Tounch.Width = 106;
            // 
            // Wastage
            // 
            Wastage.HeaderText = "Wastage%";
            Wastage.MinimumWidth = 6;
            Wastage.Name = "Wastage";
            Wastage.Width = 110;
            // 
            // LaborCharge
            // 
            LaborCharge.HeaderText = "Labor Charge";
            LaborCharge.MinimumWidth = 6;
            LaborCharge.Name = "LaborCharge";
            LaborCharge.Width = 120;
            // 
            // LaborOn
            // 
            LaborOn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            LaborOn.HeaderText = "Labor On";
            LaborOn.Items.AddRange(new object[] { "Wt", "Pc", "Wt", "Pc" });
            LaborOn.MinimumWidth = 6;
            LaborOn.Name = "LaborOn";
            LaborOn.Width = 110;
            // 
            // TotalLaborCharge
            // 
            TotalLaborCharge.HeaderText = "Total Labor Charge";
            TotalLaborCharge.MinimumWidth = 6;
            TotalLaborCharge.Name = "TotalLaborCharge";
            TotalLaborCharge.ReadOnly = true;
            TotalLaborCharge.Width = 125;
            // 
            // FineGold
            // 
            FineGold.HeaderText = "Fine Gold(gm)";
            FineGold.MinimumWidth = 6;
            FineGold.Name = "FineGold";
            FineGold.ReadOnly = true;
            FineGold.Width = 120;
            // 
            // FineSilver
            // 
            FineSilver.HeaderText = "Fine Silver(gm)";
            FineSilver.MinimumWidth = 6;
            FineSilver.Name = "FineSilver";
            FineSilver.ReadOnly = true;
            FineSilver.Width = 125;
            // 
            // ProductOpeningVoucherForm
            // 
            AutoScaleDimensions = new SizeF(120F, 120F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.MistyRose;
            ClientSize = new Size(1781, 800);
            Controls.Add(txtTotalFineGold);
            Controls.Add(lblTotalFineGold);
            Controls.Add(lblTotalFineSilver);
            Controls.Add(txtTotalFineSilver);
            Controls.Add(txtCurrentFineSilver);
            Controls.Add(txtCurrentFineGold);
            Controls.Add(lblFineSilver);
            Controls.Add(lblFineGold);
            Controls.Add(btnNewVoucher);
            Controls.Add(lblStockSummary);
            Controls.Add(btnNext);
            Controls.Add(btnPrevious);
            Controls.Add(btnPrint);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            Controls.Add(dgvSalesVoucher);
            Controls.Add(txtVoucherNo);
            Controls.Add(label2);
            Controls.Add(dtpDate);
            Controls.Add(lblDate);
            Controls.Add(lblVousher);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            KeyPreview = true;
            Name = "ProductOpeningVoucherForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Product Opening Voucher";
            Load += ProductOpeningVoucherForm_Load;
            ((System.ComponentModel.ISupportInitialize)dgvSalesVoucher).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
