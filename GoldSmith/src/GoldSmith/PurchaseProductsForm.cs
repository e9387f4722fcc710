/*
 * Runs a purchase voucher entry screen: a fixed number of blank grid rows for product lines, a
 * party account, a date, running totals, a discount and tax summary, and saving, loading, stepping
 * through and printing vouchers via the purchase voucher service. Load caches accounts, products,
 * units, purity stamps and product groups, and later lookups and combo filters work on those
 * cached lists. Grid edits flow through CellValueChanged (product group cascades) and CellEndEdit
 * (net weight, labor, fine weight, amount), and both then refresh the footer through UpdateTotals
 * and RecalculateBillSummary. ProcessCmdKey and the combo key handlers take over Enter and Tab so
 * they step right through editable cells once ValidateBeforeMove passes. Each Rate cell shows a
 * display string and keeps the typed number and the per-unit rate in a RateInfo tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ServiceAccessLayer.Interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using DataAccessLayer.Models;
using GoldSmith.Helpers;
using System.Text.RegularExpressions;

namespace GoldSmith
{
    public partial class PurchaseProductsForm : BaseForm
    {
        /// <summary>
        /// When set, Enter or Tab in the grid still ends and commits the edit, but the posted move
        /// to the next cell is skipped; ProcessCmdKey reads it inside that posted call.
        /// </summary>
        private bool _validationFailed = false;


        /// <summary>
        /// Services and configuration arrive through the constructor and are only read after that.
        /// The product and purity services fill the cached lists in Load, and the voucher service
        /// handles numbering, loading and saving.
        /// </summary>
        private readonly IAccountService _accountService;
        private readonly IProductService _productService;
        private readonly IConfiguration _config;
        private readonly IServiceProvider _serviceProvider;
        private readonly IPurityStampService _purityStampService;
        /// <summary>
        /// Cached lookup lists, filled once in Load. Combo data sources, product group filtering,
        /// metal type lookups and save-time product lookups all read these lists instead of calling
        /// the services again. _products also holds deleted products; only the Product column's own
        /// list leaves them out.
        /// </summary>
        private List<Accounts> _accounts;
        private List<Products> _products;
        private List<PurityStamp> _purityStamps;
        private List<UnitDetails> _unitDetailsList;
        private List<ProductGroups> _productGroups;
        private readonly IPurchaseProductVoucherService _purchaseProductVoucherService;

        /// <summary>
        /// Voucher number requested through SetVoucherNo before the form loads. Load opens that
        /// voucher when the number is above zero; otherwise the form starts on a fresh number.
        /// </summary>
        private int _voucherNo = 0;
        /// <summary>
        /// True only while LoadVoucherByNo fills the grid, and reset in its finally block. It stops
        /// CellValueChanged from clearing Product, Purity Stamp and Unit when a stored Product
        /// Group is written into a row.
        /// </summary>
        private bool _isLoadingVoucher = false;
        private bool _comboValueSelected;
        /// <summary>
        /// The form's single print document. Its PrintPage handler is attached in the constructor
        /// and reads the live controls, so the preview shows whatever is on screen at print time.
        /// </summary>
        PrintDocument printDocument1 = new PrintDocument();
        /// <summary>
        /// Floating product picker, added to the grid's own Controls so its Location is in grid
        /// coordinates. It is placed just under the Product cell being edited, and hidden on
        /// Escape, on leaving the Product cell and whenever a voucher loads.
        /// </summary>
        ListBox lstProductSuggestions = new System.Windows.Forms.ListBox();
        /// <summary>
        /// Number of rows that every blank or loaded voucher is padded to. It comes from
        /// AppSettings:DefaultVoucherRowCount and falls back to 40 when the key is missing or is
        /// not an integer.
        /// </summary>
        private readonly int _defaultRowCount;

        public PurchaseProductsForm(IProductService productService, IConfiguration config, IPurityStampService purityStampService, IAccountService accountService, IServiceProvider serviceProvider, IPurchaseProductVoucherService purchaseProductVoucherService)
        {
            InitializeComponent();

            // The designer already attaches this handler. Removing it before adding it leaves
            // exactly one subscription, so each key press is handled once. The Print button below
            // is handled the same way.
            dgvPurchaseProducts.KeyDown -= dgvPurchaseProducts_KeyDown;
            dgvPurchaseProducts.KeyDown += dgvPurchaseProducts_KeyDown;

            // Lets the form see key presses before child controls do, so ProcessCmdKey can
            // intercept Enter, Tab, F2, Escape and Delete.
            this.KeyPreview = true;

            btnPrint.Click -= btnPrint_Click;
            btnPrint.Click += btnPrint_Click;
            printDocument1.PrintPage += PrintDocument1_PrintPage;

            // Grid behavior — single cell select so Enter always fires navigation
            dgvPurchaseProducts.EditMode = DataGridViewEditMode.EditOnEnter;
            // EditOnEnter together with single-cell selection means that moving onto a cell starts
            // editing it at once. The Enter/Tab stepping and the CellEnter combo auto-open rely on
            // this. StandardTab false keeps Tab inside the grid.
            dgvPurchaseProducts.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvPurchaseProducts.MultiSelect = false;
            dgvPurchaseProducts.StandardTab = false;

            dgvPurchaseProducts.CellEnter -= dgvPurchaseProducts_CellEnter;
            dgvPurchaseProducts.CellEnter += dgvPurchaseProducts_CellEnter;

            _config = config;
            _serviceProvider = serviceProvider;
            _accountService = accountService;
            _productService = productService;
            _purityStampService = purityStampService;
            _purchaseProductVoucherService = purchaseProductVoucherService;
            // Must be read before InitializeSalesVoucherRows below, which adds this many rows. For
            // example, a value of 25 gives rows numbered 1 to 25, and a missing key gives 40.
            _defaultRowCount = int.TryParse(_config["AppSettings:DefaultVoucherRowCount"], out var count) ? count : 40;
            // The designer declares this field but never creates it, so it is built here as an
            // invisible box. It holds the database Id of the voucher on screen: LoadVoucherByNo
            // writes it, ClearForm resets it to 0, and btnSave_Click treats any value above zero
            // as an update.
            txtHiddenVoucherId = new TextBox
            {
                Visible = false
            };
            this.Controls.Add(txtHiddenVoucherId);
            // A row header width of 4 leaves almost no row selector column.
            // EnableHeadersVisualStyles must be false for the custom header colors below to show.
            dgvPurchaseProducts.RowHeadersWidth = 4;
            dgvPurchaseProducts.EnableHeadersVisualStyles = false;
            dgvPurchaseProducts.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.MistyRose;
            dgvPurchaseProducts.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            dgvPurchaseProducts.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 9, FontStyle.Bold);
            dgvPurchaseProducts.ColumnHeadersDefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleCenter;


            // Account combobox setup
            cmbAccount.DropDownStyle = ComboBoxStyle.DropDown;



            // Rows are created here, before Load binds the combo columns to their lists, so the
            // only preset values are the serial number and the Transaction text.
            InitializeSalesVoucherRows();
            SetupProductSuggestion();
            // The remaining grid events hold the calculation and navigation logic. CellEndEdit
            // does the row arithmetic, CellValueChanged the group cascades,
            // CurrentCellDirtyStateChanged commits combo picks at once, and the validating events
            // recalculate or reject input.
            dgvPurchaseProducts.EditingControlShowing +=
                    dgvPurchaseProducts_EditingControlShowing;
            dgvPurchaseProducts.CellEndEdit += dgvPurchaseProducts_CellEndEdit;
            dgvPurchaseProducts.CellValueChanged += dgvPurchaseProducts_CellValueChanged;
            dgvPurchaseProducts.CurrentCellDirtyStateChanged +=
                dgvPurchaseProducts_CurrentCellDirtyStateChanged;

            dgvPurchaseProducts.RowValidating +=
               dgvPurchaseProducts_RowValidating;

            dgvPurchaseProducts.CellBeginEdit +=
                dgvPurchaseProducts_CellBeginEdit;

            dgvPurchaseProducts.CellValidating +=
            dgvPurchaseProducts_CellValidating;
            // Only Tax Charges gets key filtering. The discount box accepts any text, and its
            // parse falls back to zero.
            txtTaxCharges.KeyPress += DecimalOnly_KeyPress;
            // Without this handler the grid shows its default error dialog for values a combo cell
            // cannot display, such as an Id missing from the cell's list.
            dgvPurchaseProducts.DataError += dgvPurchaseProducts_DataError;



        }

        /// <summary>
        /// Runs when the form is shown. It sizes the columns, loads every lookup list from the
        /// services, binds the combo columns, issues a new voucher number and, if a voucher was
        /// requested, replaces that number by loading the voucher.
        /// </summary>
        private void PurchaseProductsForm_Load(object sender, EventArgs e)
        {
            // Reset dropdown items in case called multiple times
            Transaction.Items.Clear();
            // Only Purchase and Return are offered. Every row is preset to Purchase, and
            // UpdateTotals treats neither value as a deduction.
            Transaction.Items.Add("Purchase");
            Transaction.Items.Add("Return");
            dgvPurchaseProducts.CellFormatting += dgvPurchaseProducts_CellFormatting;
            this.WindowState = FormWindowState.Maximized;
            this.AutoScroll = true;
            dgvPurchaseProducts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            // Px scales a design-time pixel count for this form. These values are applied after
            // InitializeComponent, so they override the designer widths.
            dgvPurchaseProducts.Width = 1470.Px(this);
            dgvPurchaseProducts.Height = 250.Px(this);
            dgvPurchaseProducts.RowTemplate.Height = 22.Px(this);

            dgvPurchaseProducts.Columns["SerialNumb"].Width = 30.Px(this);
            dgvPurchaseProducts.Columns["Transaction"].Width = 90.Px(this);
            dgvPurchaseProducts.Columns["ProductGroup"].Width = 100.Px(this);
            dgvPurchaseProducts.Columns["Product"].Width = 80.Px(this);
            dgvPurchaseProducts.Columns["PurityStamp"].Width = 70.Px(this);
            dgvPurchaseProducts.Columns["Unit"].Width = 50.Px(this);
            dgvPurchaseProducts.Columns["Pc"].Width = 40.Px(this);
            dgvPurchaseProducts.Columns["GrossWt"].Width = 70.Px(this);
            dgvPurchaseProducts.Columns["LessWt"].Width = 70.Px(this);
            dgvPurchaseProducts.Columns["NetWt"].Width = 70.Px(this);
            dgvPurchaseProducts.Columns["Tounch"].Width = 70.Px(this);
            dgvPurchaseProducts.Columns["Wastage"].Width = 80.Px(this);
            dgvPurchaseProducts.Columns["LaborCharge"].Width = 90.Px(this);
            dgvPurchaseProducts.Columns["LaborOn"].Width = 80.Px(this);
            dgvPurchaseProducts.Columns["TotalLaborCharge"].Width = 100.Px(this);
            dgvPurchaseProducts.Columns["Rate"].Width = 80.Px(this);
            dgvPurchaseProducts.Columns["FineGold"].Width = 80.Px(this);
            dgvPurchaseProducts.Columns["FineSilver"].Width = 80.Px(this);
            dgvPurchaseProducts.Columns["Amount"].Width = 110.Px(this);
            if (this.MdiParent != null && this.WindowState != FormWindowState.Maximized)
            {
                int parentWidth = this.MdiParent.MdiClientArea().Width;
                int parentHeight = this.MdiParent.MdiClientArea().Height;

                int leftMargin = 10.Px(this);
                int topMargin = 5.Px(this);
                int extraSpace = 70.Px(this);

                int newWidth = parentWidth - (leftMargin * 2);
                int newHeight = parentHeight - (topMargin + extraSpace);

                this.Location = new Point(leftMargin, topMargin);
                this.Size = new Size(newWidth, newHeight);
            }
            // With user-added rows off, the grid has no trailing new row. The row count stays at
            // the configured number unless Delete removes rows.
            dgvPurchaseProducts.AllowUserToAddRows = false;
            dgvPurchaseProducts.RowCount = _defaultRowCount;
            // Selected cells are painted with the normal back color and black text, so the current
            // cell is not highlighted.
            dgvPurchaseProducts.DefaultCellStyle.SelectionBackColor = dgvPurchaseProducts.DefaultCellStyle.BackColor;
            dgvPurchaseProducts.DefaultCellStyle.SelectionForeColor = Color.Black;
            // Each list is fetched once here and reused for the life of the form.
            _accounts = _accountService.GetAllAccounts().ToList();
            _products = _productService.GetAllProducts();
            _unitDetailsList = _productService.GetUnits().ToList();
            _purityStamps = _purityStampService.GetAll().ToList();
            _productGroups = _productService.GetProductGroups();


            // Column-level data sources define which Ids any cell can show. Because ValueMember is
            // Id, the cell values stored and compared across this form are integer Ids, not names.
            if (dgvPurchaseProducts.Columns["ProductGroup"] is DataGridViewComboBoxColumn productGroupCol)
            {
                productGroupCol.DataSource = _productGroups;
                productGroupCol.DisplayMember = "Name";
                productGroupCol.ValueMember = "Id";
            }

            if (dgvPurchaseProducts.Columns["PurityStamp"] is DataGridViewComboBoxColumn purityCol)
            {
                purityCol.DataSource = _purityStamps;
                purityCol.DisplayMember = "PurityName";
                purityCol.ValueMember = "Id";
            }

            if (dgvPurchaseProducts.Columns["Unit"] is DataGridViewComboBoxColumn unitCol)
            {
                unitCol.DataSource = _unitDetailsList;
                unitCol.DisplayMember = "Unit";
                unitCol.ValueMember = "Id";
            }

            // Deleted products are left out of the column-wide list. Rows that pick a product
            // group get their own filtered list in CellValueChanged.
            if (dgvPurchaseProducts.Columns["Product"] is DataGridViewComboBoxColumn productCol)
            {
                productCol.DataSource = _products.Where(p => !p.IsDeleted).ToList();
                productCol.DisplayMember = "Name";
                productCol.ValueMember = "Id";
            }

            // These texts must match what NormalizeLaborOn returns, Wt. and Pc. That method writes
            // its result back into this cell, and a value outside the list would raise DataError.
            if (dgvPurchaseProducts.Columns["LaborOn"] is DataGridViewComboBoxColumn laborOnCol)
            {
                laborOnCol.Items.Clear();
                laborOnCol.Items.Add("Wt.");
                laborOnCol.Items.Add("Pc");
            }

            // Generate voucher number
            txtVoucherNo.Text = _purchaseProductVoucherService.GenerateNextVoucherNo().ToString();
            // Account combobox setup
            cmbAccount.DisplayMember = "Name";
            // DisplayMember and ValueMember are set before DataSource, so binding uses them from
            // the start. SelectedIndex -1 then leaves no account chosen, and the Enter handling in
            // ProcessCmdKey keeps opening the list until one is picked.
            cmbAccount.ValueMember = "Id";
            cmbAccount.DataSource = _accounts;
            cmbAccount.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbAccount.SelectedIndex = -1;
            // The voucher is loaded after the new number is generated, so when _voucherNo is set,
            // the loaded voucher's number replaces the fresh one.
            if (_voucherNo > 0)
            {
                LoadVoucherByNo(_voucherNo);
            }
            this.AddAsteriskToLabel(lblDate);
            this.AddAsteriskToLabel(lblAccount);
            // Besides wiring type-ahead, this call also repositions the title label; see
            // EnableComboAutoSelect.
            EnableComboAutoSelect(cmbAccount);
        }

        // ===== General Functions =====
        private string NormalizeLaborOn(string? laborOn)
        {
            // Maps any stored or typed labor basis onto the two combo items. Wt and Wt. in any
            // case become Wt., and Pc in any case becomes Pc. Blank, null or anything else,
            // including Pc., falls back to Wt. For example, " pc " trims to pc and returns Pc.
            laborOn = laborOn?.Trim();

            if (string.IsNullOrWhiteSpace(laborOn))
                return "Wt.";

            if (laborOn.Equals("Wt", StringComparison.OrdinalIgnoreCase))
                return "Wt.";
            if (laborOn.Equals("Wt.", StringComparison.OrdinalIgnoreCase))
                return "Wt.";
            if (laborOn.Equals("Pc", StringComparison.OrdinalIgnoreCase))
                return "Pc";

            return "Wt.";
        }
        /// <summary>
        /// Turns off the built-in autocomplete and uses the shared KeyUp type-ahead instead; a null
        /// combo is ignored. The -= before += keeps a single subscription if this is called again.
        /// </summary>
        private void EnableComboAutoSelect(ComboBox cmb)
        {
            if (cmb == null) return;

            // removing duplicates handlers
            cmb.KeyUp -= ComboBox_KeyUp_Common;
            cmb.KeyUp += ComboBox_KeyUp_Common;


            cmb.DropDownStyle = ComboBoxStyle.DropDown;
            cmb.AutoCompleteMode = AutoCompleteMode.None;
            cmb.AutoCompleteSource = AutoCompleteSource.None;
            // The title label stops autosizing so its width stays fixed. It is then centered over
            // the grid and placed 180 scaled pixels above it. For example, grid Left 0, grid Width
            // 1470 and label Width 360 give Left = (1470 - 360) / 2 = 555.
            this.lblVousher.AutoSize = false;
            this.lblVousher.Left = this.dgvPurchaseProducts.Left + (this.dgvPurchaseProducts.Width - this.lblVousher.Width) / 2;
            this.lblVousher.Top = this.dgvPurchaseProducts.Top - 180.Px(this);
            this.lblVousher.TextAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Type-ahead for the account combo. After each key other than navigation and editing keys,
        /// FindString prefix-matches the typed text, the match is selected, the untyped rest of the
        /// item text is highlighted, and the list drops down. For example, typing Ca with an item
        /// Cash gives SelectionStart 2 and SelectionLength 4 - 2 = 2, so sh is highlighted and the
        /// next key replaces it. Backspace and Delete are skipped so the user can shorten the text
        /// without it being completed again.
        /// </summary>
        private void ComboBox_KeyUp_Common(object sender, KeyEventArgs e)
        {
            try
            {
                if (!(sender is ComboBox cb)) return;
                if (cb.IsDisposed || !cb.IsHandleCreated) return;

                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down ||
                    e.KeyCode == Keys.Left || e.KeyCode == Keys.Right ||
                    e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab ||
                    e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete) return;

                string text = cb.Text;
                if (string.IsNullOrWhiteSpace(text)) return;

                int index = cb.FindString(text);
                if (index >= 0)
                {
                    cb.SelectedIndex = index;
                    cb.SelectionStart = text.Length;
                    cb.SelectionLength = cb.Text.Length - text.Length;

                    if (!cb.DroppedDown)
                        cb.DroppedDown = true;
                }
            }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }

        /// <summary>
        /// Refills the grid with _defaultRowCount blank rows numbered 1, 2, 3 and so on, each
        /// preset to Purchase. ClearForm calls it to start a fresh voucher.
        /// </summary>
        private void InitializeSalesVoucherRows()
        {
            dgvPurchaseProducts.Rows.Clear();

            for (int i = 0; i < _defaultRowCount; i++)
            {
                int rowIndex = dgvPurchaseProducts.Rows.Add();
                var newRow = dgvPurchaseProducts.Rows[rowIndex];

                newRow.Cells["SerialNumb"].Value = (i + 1).ToString();
                newRow.Cells["Transaction"].Value = "Purchase";
            }
            dgvPurchaseProducts.RefreshEdit(); // Mono: row 1's S.N. cell went into edit before its value was set
        }

        /// <summary>
        /// Sets up the suggestion list once; IntegralHeight trims the height to whole items.
        /// Clicking an item or pressing Enter in the list picks it, and Escape only hides it.
        /// </summary>
        private void SetupProductSuggestion()
        {
            lstProductSuggestions.Visible = false;
            lstProductSuggestions.IntegralHeight = true;
            lstProductSuggestions.Height = 100.Px(this);
            dgvPurchaseProducts.Controls.Add(lstProductSuggestions);

            lstProductSuggestions.Click += (s, e) => SelectProductFromListBox();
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
        /// Runs each time the grid shows an editor. The grid reuses one combo editor across combo
        /// cells, so handlers are removed before being added to keep a single subscription.
        /// DropDownList stops free typing. A blank cell gets SelectedIndex -1 so the first item is
        /// not auto-selected and committed. The list is opened in a posted call, after the editor
        /// is in place and visible.
        /// </summary>
        private void dgvPurchaseProducts_EditingControlShowing(object sender,
                DataGridViewEditingControlShowingEventArgs e)
        {
            if (dgvPurchaseProducts.CurrentCell == null)
                return;

            if (e.Control is ComboBox cmb)
            {
                cmb.KeyDown -= ComboBox_KeyDown;
                cmb.SelectionChangeCommitted -= Combo_SelectionChangeCommitted;
                cmb.PreviewKeyDown -= Combo_PreviewKeyDown;

                cmb.KeyDown += ComboBox_KeyDown;
                cmb.SelectionChangeCommitted += Combo_SelectionChangeCommitted;
                cmb.PreviewKeyDown += Combo_PreviewKeyDown;
                cmb.DropDownStyle = ComboBoxStyle.DropDownList;

                // if cell blank → stop auto first select
                var current = dgvPurchaseProducts.CurrentCell.Value;

                if (current == null ||
                    string.IsNullOrWhiteSpace(current.ToString()))
                {
                    cmb.SelectedIndex = -1;
                }

                // Enter select → open dropdown
                BeginInvoke(new Action(() =>
                {
                    if (cmb.IsDisposed) return;

                    cmb.Focus();
                    cmb.DroppedDown = true;
                }));
            }
        }
        /// <summary>
        /// Commits the picked item straight into the cell so CellValueChanged runs at once. For
        /// example, a Product Group choice filters the row's Product list before the user leaves
        /// the cell.
        /// </summary>
        private void Combo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            _comboValueSelected = true;

            dgvPurchaseProducts.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// The same redirect as dgvPurchaseProducts_KeyDown, for a key previewed by an editing
        /// control. Down in Rate moves to the next row's Transaction cell and begins editing it; on
        /// the last row nothing happens. The move is posted so it runs after the key event
        /// finishes.
        /// </summary>
        private void GridEditingControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (dgvPurchaseProducts.CurrentCell == null)
                return;

            // Rate → Down Arrow → next row
            if (e.KeyCode == Keys.Down &&
                dgvPurchaseProducts.CurrentCell.OwningColumn.Name == "Rate")
            {
                int nextRow = dgvPurchaseProducts.CurrentCell.RowIndex + 1;

                if (nextRow >= dgvPurchaseProducts.Rows.Count)
                    return;

                BeginInvoke((MethodInvoker)(() =>
                {
                    dgvPurchaseProducts.CurrentCell =
                        dgvPurchaseProducts.Rows[nextRow].Cells["Transaction"];

                    dgvPurchaseProducts.BeginEdit(true);
                }));
            }
        }

        private void GridEditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (dgvPurchaseProducts.CurrentCell == null)
                return;


            if (e.KeyCode == Keys.Down)
            {
                MessageBox.Show(dgvPurchaseProducts.CurrentCell.OwningColumn.Name);
            }
        }
        /// <summary>
        /// Key filter for a touch text box. Only digits and control keys are accepted, and a digit
        /// that would push the number above 100 is rejected. For example, text 10 plus key 5 gives
        /// 105 and is blocked, while 10 plus 0 gives 100 and passes.
        /// </summary>
        private void Touch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                e.Handled = true;

            var box = sender as TextBox;

            if (!string.IsNullOrEmpty(box.Text))
            {
                if (int.TryParse(box.Text + e.KeyChar, out int val))
                {
                    if (val > 100)
                        e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Keyboard handling inside a grid combo editor. Down opens a closed list; on an open list
        /// with nothing chosen, it selects the first item. Up with nothing chosen selects the last
        /// item. Enter and Tab both commit the value, close the list and end the edit, then post
        /// MoveToNextCellOrControl so the current cell changes only after this key event has
        /// returned.
        /// </summary>
        private void ComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            var cb = sender as ComboBox;
            if (cb == null) return;


            // Arrow Down
            if (e.KeyCode == Keys.Down)
            {
                if (!cb.DroppedDown)
                {
                    cb.DroppedDown = true;
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                else if (cb.SelectedIndex == -1 && cb.Items.Count > 0)
                {
                    cb.SelectedIndex = 0;
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                return;
            }

            // Arrow Up
            if (e.KeyCode == Keys.Up)
            {
                if (cb.SelectedIndex == -1 && cb.Items.Count > 0)
                {
                    cb.SelectedIndex = cb.Items.Count - 1;
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                return;
            }

            // Enter → select & close dropdown, move to next cell
            if (e.KeyCode == Keys.Enter)
            {
                // Combo_PreviewKeyDown marks Enter and Tab as input keys, and ProcessCmdKey passes
                // them on for combo editors; that is how these keys reach this handler.
                e.Handled = true;
                e.SuppressKeyPress = true;

                dgvPurchaseProducts.CommitEdit(DataGridViewDataErrorContexts.Commit);
                cb.DroppedDown = false;
                dgvPurchaseProducts.EndEdit();

                BeginInvoke(new Action(() =>
                {
                    MoveToNextCellOrControl();
                }));
                return;
            }

            // Tab → select & close dropdown, move to next cell
            if (e.KeyCode == Keys.Tab)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                dgvPurchaseProducts.CommitEdit(DataGridViewDataErrorContexts.Commit);
                cb.DroppedDown = false;
                dgvPurchaseProducts.EndEdit();

                BeginInvoke(new Action(() =>
                {
                    MoveToNextCellOrControl();  // same Excel nav as Enter
                }));
                return;
            }
        }
        private void Wastage_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Recomputes the rate display and amount after the Unit combo commits, because the
        /// per-10-gram split in UpdateRateCell depends on the unit. With preferValueIfNumeric
        /// false, it reuses the entered rate stored in the cell's tag.
        /// </summary>
        private void UnitCombo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (dgvPurchaseProducts.CurrentCell == null)
                return;

            if (dgvPurchaseProducts.CurrentCell.OwningColumn.Name != "Unit")
                return;

            var row = dgvPurchaseProducts.CurrentRow;
            if (row == null) return;

            UpdateRateCell(row, false);      // 👈 Unit change hua to Rate update karo
            CalculateRowAmount(row);
        }

        /// <summary>
        /// Filters the suggestion list as text is typed in a Product editor, keeping only products
        /// of the row's chosen group whose name contains the text, ignoring case. A row with no
        /// group, or a load in progress, shows nothing, and no matches hide the list. The first
        /// match is preselected so Enter picks it.
        /// </summary>
        private void ProductTextChanged(object sender, EventArgs e)
        {
            if (_isLoadingVoucher) return;
            if (dgvPurchaseProducts.CurrentCell == null) return;

            int rowIndex = dgvPurchaseProducts.CurrentCell.RowIndex;
            var row = dgvPurchaseProducts.Rows[rowIndex];
            string searchText = ((TextBox)sender).Text;
            // The as int? cast succeeds only when the cell holds a boxed int, which is what the
            // Id-bound group combo stores.
            var selectedGroupId = row.Cells["ProductGroup"].Value as int?;

            if (!selectedGroupId.HasValue) return;

            var filteredProducts = _products.Where(p => p.ProductGroupId == selectedGroupId &&
                p.Name.Contains(searchText, StringComparison.OrdinalIgnoreCase)).ToList();

            if (filteredProducts.Any())
            {

                lstProductSuggestions.DataSource = filteredProducts;
                lstProductSuggestions.DisplayMember = "Name";
                lstProductSuggestions.ValueMember = "Id";

                var cellRect = dgvPurchaseProducts.GetCellDisplayRectangle(
                    dgvPurchaseProducts.CurrentCell.ColumnIndex,
                    dgvPurchaseProducts.CurrentCell.RowIndex,
                    true
                );

                lstProductSuggestions.Location = new Point(cellRect.X, cellRect.Bottom);
                lstProductSuggestions.Width = cellRect.Width;
                lstProductSuggestions.BringToFront();
                lstProductSuggestions.Visible = true;
                lstProductSuggestions.SelectedIndex = 0;
            }
            else
            {
                lstProductSuggestions.Visible = false;
            }
        }

        /// <summary>
        /// Lets the Product editor drive the visible suggestion list. Down and Up move the
        /// selection within bounds, Enter picks, and Escape hides the list. Keys are ignored while
        /// the list is hidden.
        /// </summary>
        private void ProductCell_KeyDown(object sender, KeyEventArgs e)
        {
            if (!lstProductSuggestions.Visible) return;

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
        /// Writes the chosen product's Id into the row along with its default purity stamp and
        /// unit, then moves to the Purity Stamp cell. Setting Unit fires CellValueChanged, which
        /// refreshes the rate display and amount for the new unit. Nothing happens when no item is
        /// selected or the grid has no current cell.
        /// </summary>
        private void SelectProductFromListBox()
        {
            if (lstProductSuggestions.SelectedItem != null && dgvPurchaseProducts.CurrentCell != null)
            {
                var selectedProduct = (Products)lstProductSuggestions.SelectedItem;
                var row = dgvPurchaseProducts.Rows[dgvPurchaseProducts.CurrentCell.RowIndex];

                row.Cells["Product"].Value = selectedProduct.Id;
                row.Cells["PurityStamp"].Value = selectedProduct.PurityStampId;
                row.Cells["Unit"].Value = selectedProduct.UnitId;

                lstProductSuggestions.Visible = false;
                dgvPurchaseProducts.EndEdit();
                dgvPurchaseProducts.CurrentCell = row.Cells["PurityStamp"];


            }
        }

        /// <summary>
        /// When Rate editing starts, the display text such as "62,000.00 per 10 gm" is replaced by
        /// the number originally entered, 62000, with up to two decimals, so the user edits a plain
        /// number. CellEndEdit then rebuilds the display from it.
        /// </summary>
        private void dgvPurchaseProducts_CellBeginEdit(object sender,
                                    DataGridViewCellCancelEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            var row = dgvPurchaseProducts.Rows[e.RowIndex];

            if (dgvPurchaseProducts.Columns[e.ColumnIndex].Name == "Rate")
            {
                var cell = row.Cells["Rate"];

                // ✅ Prefer original entered value if present
                if (cell.Tag is RateInfo info)
                {
                    cell.Value = info.Entered.ToString("0.##");
                }
            }
        }

        /// <summary>
        /// Entering any combo column cell begins editing at once, so the combo editor appears and
        /// EditingControlShowing drops its list. BeginEdit is posted so it runs after the grid has
        /// finished moving to the cell. Text columns are left to EditOnEnter.
        /// </summary>
        private void dgvPurchaseProducts_CellEnter(object sender,
                                           DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            // Only auto-open ComboBox columns
            if (dgvPurchaseProducts.Columns[e.ColumnIndex]
                is not DataGridViewComboBoxColumn)
                return;

            // Automatically start editing → this shows combobox
            BeginInvoke(new Action(() =>
            {
                if (dgvPurchaseProducts.CurrentCell == null)
                    return;

                dgvPurchaseProducts.BeginEdit(true);
            }));
        }

        /// <summary>
        /// Does the per-row arithmetic once a cell edit is committed, in a fixed order: net weight,
        /// rounding of touch and wastage, rate display, labor total, fine weight, amount, then the
        /// footer totals and bill summary. Each step reads cells written by the steps before it, so
        /// a Gross Wt change reaches Total Labor Charge and Fine Gold through the freshly computed
        /// Net Wt.
        /// </summary>
        private void dgvPurchaseProducts_CellEndEdit(object sender,
                                     DataGridViewCellEventArgs e)
        {
            // This runs before the index check, so the list also closes when the Product edit ends
            // outside a valid row.
            if (e.ColumnIndex == dgvPurchaseProducts.Columns["Product"].Index)
            {
                lstProductSuggestions.Visible = false;
            }
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            var row = dgvPurchaseProducts.Rows[e.RowIndex];
            string colName = dgvPurchaseProducts.Columns[e.ColumnIndex].Name;

            // Compute NetWt
            if (colName == "GrossWt" || colName == "LessWt")
            {
                // Blank or non-numeric weights count as zero; for example, Gross 12.500 and Less
                // 0.350 give Net 12.150. Net Wt is then locked and greyed, so after the first
                // weight edit it changes only through Gross and Less.
                decimal.TryParse(Convert.ToString(row.Cells["GrossWt"].Value), out decimal gw);
                decimal.TryParse(Convert.ToString(row.Cells["LessWt"].Value), out decimal lw);

                decimal net = gw - lw;

                row.Cells["NetWt"].Value = Math.Round(net, 3);
                row.Cells["NetWt"].ReadOnly = true;
                row.Cells["NetWt"].Style.BackColor = System.Drawing.Color.LightGray;
            }

            // Touch & Wastage
            if (colName == "Tounch" || colName == "Wastage")
            {
                // Only parseable values are rounded to two places here. Blank and text values are
                // left for the formatting step near the end.
                if (decimal.TryParse(Convert.ToString(row.Cells[colName].Value), out decimal val))
                {
                    row.Cells[colName].Value = Math.Round(val, 2);
                }
            }

            // Update Rate & Amount
            if (colName == "Rate" || colName == "Unit")
            {
                // An edit to Rate itself prefers the number just typed. A Unit change keeps the
                // previously entered rate from the tag and only reapplies the unit rule.
                UpdateRateCell(row, preferValueIfNumeric: colName == "Rate");
                CalculateRowAmount(row);
            }

            // The labor total is recomputed when the charge, its basis or the quantities it
            // depends on change. The normalized basis is written back, so a blank basis becomes
            // Wt. For example, Wt. with Net 12.15 and charge 50 gives 607.50, and Pc with 3 pieces
            // and charge 200 gives 600.00.
            if (colName == "LaborCharge" || colName == "LaborOn" || colName == "GrossWt" || colName == "LessWt" || colName == "Pc")
            {
                decimal.TryParse(Convert.ToString(row.Cells["LaborCharge"].Value), out decimal laborCharge);

                string laborOn = NormalizeLaborOn(Convert.ToString(row.Cells["LaborOn"].Value));
                row.Cells["LaborOn"].Value = laborOn;

                decimal.TryParse(Convert.ToString(row.Cells["NetWt"].Value), out decimal netWt);
                decimal.TryParse(Convert.ToString(row.Cells["Pc"].Value), out decimal pc);

                decimal totalLabor = 0;

                if (!string.IsNullOrEmpty(laborOn))
                {
                    if (laborOn == "Wt.")
                        totalLabor = netWt * laborCharge;
                    else if (laborOn == "Pc")
                        totalLabor = pc * laborCharge;
                }

                row.Cells["TotalLaborCharge"].Value = Math.Round(totalLabor, 2);
            }


            // Compute FineGold/FineSilver
            if (colName == "GrossWt" || colName == "LessWt" || colName == "Tounch" || colName == "Wastage")
            {

                // Fine weight = Net Wt × (Touch + Wastage) / 100, rounded to three places. A blank
                // or unreadable Touch counts as 100 and Wastage as 0. For example, Net 10, Touch
                // 91.67 and Wastage 2 give 10 × 93.67 / 100 = 9.367.
                decimal.TryParse(Convert.ToString(row.Cells["NetWt"].Value), out decimal netWt);

                decimal tounch = 100;
                if (decimal.TryParse(Convert.ToString(row.Cells["Tounch"].Value), out decimal t)) tounch = t;

                decimal wastage = 0;
                decimal.TryParse(Convert.ToString(row.Cells["Wastage"].Value), out wastage);

                decimal tunchOnWastage = tounch + wastage;

                // The metal type comes from the cached product's group. It decides whether the
                // result goes into Fine Gold or Fine Silver, and the other column is set to zero.
                // Rows without a product, or whose group is neither Gold nor Silver, keep whatever
                // fine values they already had.
                int.TryParse(Convert.ToString(row.Cells["Product"].Value), out int productId);
                var product = _products.FirstOrDefault(p => p.Id == productId);
                string metalType = product?.ProductGroups?.MetalType ?? "";

                if (!string.IsNullOrEmpty(metalType))
                {
                    decimal fineWeight = Math.Round(netWt * (tunchOnWastage / 100), 3);

                    if (metalType.Equals("Gold", StringComparison.OrdinalIgnoreCase))
                    {
                        row.Cells["FineGold"].Value = fineWeight;
                        row.Cells["FineSilver"].Value = 0;
                    }
                    else if (metalType.Equals("Silver", StringComparison.OrdinalIgnoreCase))
                    {
                        row.Cells["FineSilver"].Value = fineWeight;
                        row.Cells["FineGold"].Value = 0;
                    }
                }
            }

            // Runs on every edit, not only rate changes, so weight, touch and labor edits show up
            // in Amount straight away.
            CalculateRowAmount(row);

            // Leaves these three cells as fixed two-decimal text. A blank Touch becomes 100.00,
            // matching the 100 default used by the fine weight step, and a blank Wastage or Labor
            // Charge becomes 0.00.
            if (colName == "Tounch" || colName == "Wastage" || colName == "LaborCharge")
            {
                string val = Convert.ToString(row.Cells[colName].Value)?.Trim();

                if (string.IsNullOrWhiteSpace(val))
                {
                    row.Cells[colName].Value = colName == "Tounch" ? "100.00" : "0.00";
                }
                else if (decimal.TryParse(val, out decimal num))
                {
                    row.Cells[colName].Value = Math.Round(num, 2).ToString("0.00");
                }
            }

            // Footer totals are recomputed over all rows before the bill summary, because the
            // summary reads the total amount text that UpdateTotals writes.
            UpdateTotals();
            RecalculateBillSummary();
        }

        /// <summary>
        /// Commits a dirty cell straight away, so combo picks raise CellValueChanged when chosen
        /// rather than when the cell is left. Text cells are committed as they are typed too, but
        /// their arithmetic waits for CellEndEdit.
        /// </summary>
        private void dgvPurchaseProducts_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgvPurchaseProducts.IsCurrentCellDirty)
            {
                dgvPurchaseProducts.CommitEdit(
                    DataGridViewDataErrorContexts.Commit);
            }
        }


        /// <summary>
        /// Handles cascades that must happen as soon as a value changes. A Product Group change
        /// clears the row's Product, Purity Stamp and Unit, gives the Product and Purity cells
        /// lists filtered to that group, then either fills in the only product or opens the
        /// suggestion list. A Unit change refreshes the rate display and amount. The handler is
        /// skipped while a voucher loads so stored values are not wiped.
        /// </summary>
        private void dgvPurchaseProducts_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_isLoadingVoucher) return;
            if (e.RowIndex < 0)
                return;

            string colName = dgvPurchaseProducts.Columns[e.ColumnIndex].Name;
            var row = dgvPurchaseProducts.Rows[e.RowIndex];

            if (colName == "ProductGroup")
            {
                // These are cleared before the filtered lists are attached, so the old Ids never
                // have to exist in the new lists.
                row.Cells["Product"].Value = null;
                row.Cells["PurityStamp"].Value = null;
                row.Cells["Unit"].Value = null;

                lstProductSuggestions.Visible = false;

                if (row.Cells["ProductGroup"].Value == null)
                    return;

                if (!int.TryParse(row.Cells["ProductGroup"].Value.ToString(),
                                  out int selectedGroupId))
                    return;

                // Filter Products
                var filteredProducts = _products
                    .Where(p => p.ProductGroupId == selectedGroupId && !p.IsDeleted)
                    .ToList();

                var productCell =
                    (DataGridViewComboBoxCell)row.Cells["Product"];

                productCell.DataSource = filteredProducts;
                productCell.DisplayMember = "Name";
                productCell.ValueMember = "Id";

                // Filter Purity
                var filteredPurity = _purityStamps
                    .Where(p => p.PurityStampProductGroups.Any(pg => pg.ProductGroupId == selectedGroupId))
                    .ToList();

                // Purity stamps are filtered through their PurityStampProductGroups links, so one
                // stamp can appear for several groups.
                var purityCell =
                    (DataGridViewComboBoxCell)row.Cells["PurityStamp"];

                purityCell.DataSource = filteredPurity;
                purityCell.DisplayMember = "PurityName";
                purityCell.ValueMember = "Id";

                // With exactly one product, its Id, default purity and unit are filled in directly
                // and the rate and amount are recomputed. With several, the suggestion list opens
                // with the first entry preselected and the Product cell becomes current. With
                // none, the row stays cleared.
                if (filteredProducts.Count == 1)
                {
                    var singleProduct = filteredProducts.First();

                    row.Cells["Product"].Value = singleProduct.Id;
                    row.Cells["PurityStamp"].Value = singleProduct.PurityStampId;
                    row.Cells["Unit"].Value = singleProduct.UnitId;
                    UpdateRateCell(row, false);
                    CalculateRowAmount(row);
                }
                else if (filteredProducts.Count > 1)
                {
                    // Existing list UI auto-open kar do
                    lstProductSuggestions.DataSource = filteredProducts;
                    lstProductSuggestions.DisplayMember = "Name";
                    lstProductSuggestions.ValueMember = "Id";

                    var rect = dgvPurchaseProducts.GetCellDisplayRectangle(
                        dgvPurchaseProducts.Columns["Product"].Index,
                        e.RowIndex,
                        true);

                    lstProductSuggestions.Location =
                        new Point(rect.X, rect.Bottom);

                    lstProductSuggestions.Width = rect.Width;
                    lstProductSuggestions.BringToFront();
                    lstProductSuggestions.Visible = true;

                    lstProductSuggestions.SelectedIndex = 0;

                    dgvPurchaseProducts.CurrentCell =
                        row.Cells["Product"];
                }
            }
            if (colName == "Unit")
            {
                UpdateRateCell(row, false);
                CalculateRowAmount(row);
            }

        }

        /// <summary>
        /// Form-wide key routing, seen before the focused control. Escape closes the form. F2
        /// clicks the focused button, or Save when focus is elsewhere. Delete asks for confirmation
        /// and removes the grid's current row. Enter and Tab drive the entry order: through the
        /// grid cells, then the account combo check, then the footer fields in a fixed chain ending
        /// on Save, and otherwise the normal tab order.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }

            if (keyData == Keys.F2)
            {
                if (this.ActiveControl is Button btn)
                {
                    btn.PerformClick();
                    return true;
                }
                btnSave.PerformClick();
                return true;
            }

            // Any Delete press is consumed here while the grid has a current row, whether or not
            // the row is then removed. Remaining rows keep their S.N. values.
            if (keyData == Keys.Delete && dgvPurchaseProducts.CurrentRow != null && !dgvPurchaseProducts.CurrentRow.IsNewRow)
            {
                var result = MessageBox.Show(
                    "Do you want to remove this row?",
                    "Delete Row",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    dgvPurchaseProducts.Rows.RemoveAt(dgvPurchaseProducts.CurrentRow.Index);
                }

                return true;
            }


            if (keyData == Keys.Enter || keyData == Keys.Tab)
            {
                // 1. Grid cell editing active hai? → Excel style nav
                if (dgvPurchaseProducts.ContainsFocus)
                {
                    // A combo editor handles Enter and Tab itself: ComboBox_KeyDown commits,
                    // closes the list and moves on. So the key is passed down here rather than
                    // being handled twice.
                    if (dgvPurchaseProducts.EditingControl is ComboBox)
                    {
                        return base.ProcessCmdKey(ref msg, keyData);
                    }

                    // For text cells, the edit is ended and committed so CellEndEdit recalculates
                    // before the move. The move is posted so it runs after this key message is
                    // done, and it is skipped while _validationFailed is set.
                    dgvPurchaseProducts.EndEdit();
                    dgvPurchaseProducts.CommitEdit(DataGridViewDataErrorContexts.Commit);


                    BeginInvoke(new Action(() =>
                    {
                        if (!_validationFailed)
                        {
                            MoveToNextCellOrControl();
                        }
                    }));
                    return true;
                }

                // 2. Product suggestion list visible? → select karo
                if (lstProductSuggestions.Visible && keyData == Keys.Enter)
                {
                    SelectProductFromListBox();
                    return true;
                }



                if (dgvPurchaseProducts.ContainsFocus)
                {
                    dgvPurchaseProducts.EndEdit();
                    dgvPurchaseProducts.CommitEdit(DataGridViewDataErrorContexts.Commit);

                    BeginInvoke(new Action(() =>
                    {
                        MoveToNextCellOrControl();
                    }));

                    return true;
                }
                // 3. Account ComboBox handling
                if (cmbAccount.Focused)
                {
                    // (a) Empty ho → dropdown open, Enter skip
                    if (cmbAccount.SelectedIndex == -1 && !cmbAccount.DroppedDown)
                    {
                        // Enter or Tab on the account combo never leaves it without a valid pick.
                        // An empty combo opens its list, and one with a missing selection, value
                        // or text keeps the list open.
                        cmbAccount.DroppedDown = true;
                        return true;
                    }

                    // (b) No valid selection → keep dropdown open
                    if (cmbAccount.SelectedIndex == -1 || cmbAccount.SelectedValue == null || string.IsNullOrWhiteSpace(cmbAccount.Text))
                    {
                        cmbAccount.DroppedDown = true;
                        return true;
                    }
                }


                // 10. Footer fields
                if (txtTotalFineGold.Focused)
                {
                    // Footer chain: Total Fine Gold, Total Fine Silver, Total Amount, Disc. %, Tax
                    // Charges %, Final Amount, then Save. The read-only totals are part of the
                    // chain, so Enter walks through them too.
                    txtTotalFineSilver.Focus(); return true;
                }

                if (txtTotalFineSilver.Focused)
                {
                    txtTotalAmount.Focus(); return true;
                }

                if (txtTotalAmount.Focused)
                {
                    txtDiscount.Focus(); return true;
                }

                if (txtDiscount.Focused)
                {
                    txtTaxCharges.Focus(); return true;
                }

                if (txtTaxCharges.Focused)
                {
                    txtFinalAmount.Focus(); return true;
                }
                if (txtFinalAmount.Focused)
                {
                    btnSave.Focus(); return true;
                }

                // 11. Default tab order
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
                return true;
            }



            return base.ProcessCmdKey(ref msg, keyData);
        }



        /// <summary>
        /// Marking Enter and Tab as input keys makes them reach the combo's KeyDown
        /// (ComboBox_KeyDown) instead of being used for dialog navigation first.
        /// </summary>
        private void Combo_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                e.IsInputKey = true;   // 👈 Control ko batao ki yeh lao

            if (e.KeyCode == Keys.Tab)
                e.IsInputKey = true;   // 👈 Tab bhi
        }
        /// <summary>
        /// Checks only the current cell before a move, not the whole row. Product Group, Product
        /// and Unit are required; Gross Wt is required only when the row's group is Gold or Silver;
        /// Touch must be a number from 0 to 100; Rate must be a positive number. On failure it
        /// warns, puts the caret back in the failing cell and returns false so the caller does not
        /// move. All other columns pass.
        /// </summary>
        private bool ValidateBeforeMove()
        {
            bool IsEmpty(object value)
                => value == null || string.IsNullOrWhiteSpace(Convert.ToString(value));

            if (dgvPurchaseProducts.CurrentCell == null)
                return true;

            var cell = dgvPurchaseProducts.CurrentCell;
            var row = dgvPurchaseProducts.Rows[cell.RowIndex];
            string colName = cell.OwningColumn.Name;

            // After the warning closes, focus and editing are restored in a posted call. They are
            // then repeated in a second posted call that runs only after the first one and
            // anything it queued, and that pass selects all text in a text editor so the user can
            // retype. The combo and text checks in the outer call run straight after its first
            // BeginEdit.
            void ShowInvalid(string message, string cellName)
            {
                MessageBox.Show(message, "Validation",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);

                BeginInvoke(new Action(() =>
                {
                    dgvPurchaseProducts.Focus();
                    dgvPurchaseProducts.CurrentCell = row.Cells[cellName];
                    dgvPurchaseProducts.BeginEdit(true);

                    BeginInvoke(new Action(() =>
                    {
                        dgvPurchaseProducts.CurrentCell = row.Cells[cellName];
                        dgvPurchaseProducts.Focus();
                        dgvPurchaseProducts.BeginEdit(true);

                        var tb = dgvPurchaseProducts.EditingControl
                                 as DataGridViewTextBoxEditingControl;
                        if (tb != null)
                        {
                            tb.Focus();
                            tb.SelectAll();
                        }
                    }));
                    if (dgvPurchaseProducts.EditingControl is ComboBox cb)
                    {
                        cb.Focus();
                        cb.DroppedDown = true;
                        return;
                    }
                    if (dgvPurchaseProducts.EditingControl is DataGridViewTextBoxEditingControl tb2)
                    {
                        tb2.Focus();
                        tb2.SelectionStart = tb2.Text.Length;
                        return;
                    }
                }));
            }

            switch (colName)
            {
                case "ProductGroup":
                    if (IsEmpty(row.Cells["ProductGroup"].Value))
                    {
                        ShowInvalid("Product Group is required.", "ProductGroup");
                        return false;
                    }
                    break;

                case "Product":
                    if (IsEmpty(row.Cells["Product"].Value))
                    {
                        ShowInvalid("Product is required.", "Product");
                        return false;
                    }
                    break;

                case "Unit":
                    if (IsEmpty(row.Cells["Unit"].Value))
                    {
                        ShowInvalid("Unit is required.", "Unit");
                        return false;
                    }
                    break;

                case "GrossWt":
                    // The gross weight rule looks at the metal type of the row's chosen group in
                    // the cached group list, not at the product.
                    bool isGoldOrSilver = false;
                    if (int.TryParse(Convert.ToString(row.Cells["ProductGroup"].Value), out int groupId))
                    {
                        var group = _productGroups.FirstOrDefault(x => x.Id == groupId);
                        if (group != null &&
                            (group.MetalType.Equals("Gold", StringComparison.OrdinalIgnoreCase) ||
                             group.MetalType.Equals("Silver", StringComparison.OrdinalIgnoreCase)))
                        {
                            isGoldOrSilver = true;
                        }
                    }

                    if (isGoldOrSilver && IsEmpty(row.Cells["GrossWt"].Value))
                    {
                        ShowInvalid("Gross Weight is required for Gold/Silver Products.", "GrossWt");
                        return false;
                    }
                    break;

                case "Tounch":
                    // EditedFormattedValue includes text still in the editor, so the check sees
                    // what is being typed, not the last committed value.
                    string txt = Convert.ToString(row.Cells["Tounch"].EditedFormattedValue);
                    if (string.IsNullOrWhiteSpace(txt))
                    {
                        ShowInvalid("Touch is required.", "Tounch");
                        return false;
                    }

                    if (!decimal.TryParse(txt, out decimal touch))
                    {
                        ShowInvalid("Please enter a valid Touch value.", "Tounch");
                        return false;
                    }

                    if (touch > 100)
                    {
                        ShowInvalid("Touch cannot be greater than 100.", "Tounch");
                        return false;
                    }
                    if (touch < 0)
                    {
                        ShowInvalid("Touch cannot be less than 0.", "Tounch");
                        return false;
                    }

                    break;

                case "Rate":
                    string val = Convert.ToString(row.Cells["Rate"].EditedFormattedValue);

                    if (string.IsNullOrWhiteSpace(val))
                    {
                        ShowInvalid("Rate is required.", "Rate");
                        return false;
                    }

                    // Every character other than digits and the dot is dropped before parsing, so
                    // display text such as "1,250.50 per gm" reads as 1250.50.
                    if (!decimal.TryParse(new string(val.Where(c => char.IsDigit(c) || c == '.').ToArray()),
                                          out decimal rate))
                    {
                        ShowInvalid("Please enter valid Rate.", "Rate");
                        return false;
                    }

                    // Zero is refused along with blanks, so a row cannot leave Rate through Enter
                    // or Tab without a price.
                    if (rate <= 0)
                    {
                        ShowInvalid("Rate must be greater than zero.", "Rate");
                        return false;
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Enter and Tab stepping for the grid. Once the current cell passes ValidateBeforeMove,
        /// Rate jumps to the footer. Any other column moves right to the next visible cell in the
        /// same row that is not read-only and starts editing it, or to the footer when none is
        /// left. It never wraps to the next row; Down on Rate does that.
        /// </summary>
        private void MoveToNextCellOrControl()
        {
            if (!ValidateBeforeMove())
                return;

            if (dgvPurchaseProducts.CurrentCell == null)
                return;

            int rowIndex = dgvPurchaseProducts.CurrentCell.RowIndex;
            int colIndex = dgvPurchaseProducts.CurrentCell.ColumnIndex;

            // The columns after Rate are read-only, or Amount is locked by CalculateRowAmount once
            // the row has been edited. So Rate ends a row's entry, and focus goes to Total Fine
            // Gold with its text selected.
            if (dgvPurchaseProducts.CurrentCell.OwningColumn.Name == "Rate")
            {
                txtTotalFineGold.Focus();
                txtTotalFineGold.SelectAll();
                return;
            }

            // 🔹 Next editable cell
            for (int c = colIndex + 1; c < dgvPurchaseProducts.Columns.Count; c++)
            {
                if (IsEditableCell(rowIndex, c))
                {
                    dgvPurchaseProducts.CurrentCell = dgvPurchaseProducts.Rows[rowIndex].Cells[c];
                    dgvPurchaseProducts.BeginEdit(true);
                    return;
                }
            }
            // 👉 No editable cell left → footer
            txtTotalFineGold.Focus();
        }

        /// <summary>
        /// Posts a move back to a given cell, starts editing it, then opens a combo's list or puts
        /// a text editor's caret at the end. Posting defers all of this until the current event has
        /// returned.
        /// </summary>
        private void FocusInvalidCell(DataGridViewCell cell)
        {
            BeginInvoke(new Action(() =>
            {
                dgvPurchaseProducts.Focus();

                dgvPurchaseProducts.CurrentCell = cell;

                dgvPurchaseProducts.BeginEdit(true);

                // editing control focus
                if (dgvPurchaseProducts.EditingControl is ComboBox cb)
                {
                    cb.Focus();
                    cb.DroppedDown = true;
                    return;
                }

                if (dgvPurchaseProducts.EditingControl is DataGridViewTextBoxEditingControl tb2)
                {
                    tb2.Focus();
                    tb2.SelectionStart = tb2.Text.Length;
                }

            }));
        }
        /// <summary>
        /// True only when all five key cells are null. Empty strings do not count as empty, and the
        /// preset Transaction and S.N. values, Unit, Purity and weights other than Gross are not
        /// checked.
        /// </summary>
        private bool IsRowEmpty(DataGridViewRow row)
        {
            return row.Cells["ProductGroup"].Value == null &&
                   row.Cells["Product"].Value == null &&
                   row.Cells["GrossWt"].Value == null &&
                   row.Cells["Pc"].Value == null &&
                   row.Cells["Rate"].Value == null;
        }

        /// <summary>
        /// A cell is a move target when both indexes are non-negative, its column is visible and
        /// neither column nor cell is read-only. This is how Net Wt, Total Labor Charge, the fine
        /// columns and Amount are skipped once they are locked.
        /// </summary>
        private bool IsEditableCell(int rowIndex, int colIndex)
        {
            if (rowIndex < 0 || colIndex < 0)
                return false;

            var col = dgvPurchaseProducts.Columns[colIndex];
            var cell = dgvPurchaseProducts.Rows[rowIndex].Cells[colIndex];

            if (!col.Visible)
                return false;

            if (col.ReadOnly || cell.ReadOnly)
                return false;

            return true;
        }

        /// <summary>
        /// Amount = fine weight × per-unit rate + total labor, stored as two-decimal text in a
        /// locked grey cell. Fine Gold is used when it is above zero, otherwise Fine Silver. The
        /// rate is the Rate tag's PerUnit once UpdateRateCell has run, else the cell text. For
        /// example, Fine Gold 9.167, per-gram rate 6200 and labor 607.50 give 56835.40 + 607.50 =
        /// 57442.90.
        /// </summary>
        private void CalculateRowAmount(DataGridViewRow row)
        {
            decimal.TryParse(Convert.ToString(row.Cells["FineGold"].Value), out decimal fineGold);
            decimal.TryParse(Convert.ToString(row.Cells["FineSilver"].Value), out decimal fineSilver);
            decimal.TryParse(Convert.ToString(row.Cells["TotalLaborCharge"].Value), out decimal laborCharge);

            // rate 
            decimal ratePerUnit = 0m;

            var rateInfo = row.Cells["Rate"].Tag as RateInfo;
            if (rateInfo != null && rateInfo != null)
            {
                ratePerUnit = rateInfo.PerUnit;
            }
            else
            {
                decimal.TryParse(Convert.ToString(row.Cells["Rate"].Value), out ratePerUnit);
            }

            // MetalAmount
            decimal baseWeight = fineGold > 0 ? fineGold : fineSilver;
            decimal metalAmount = baseWeight * ratePerUnit;
            decimal total = metalAmount + laborCharge;

            row.Cells["Amount"].Value = total.ToString("0.00");
            row.Cells["Amount"].ReadOnly = true;
            row.Cells["Amount"].Style.BackColor = Color.LightGray;
        }
        /// <summary>
        /// Sums Amount, Fine Gold and Fine Silver over rows that have a Product value and writes
        /// the results to the footer: the amount with two decimals, the weights with three, all
        /// with group separators. A row whose Transaction text is REC in any case is subtracted;
        /// every other row is added. Unparseable values count as zero through ToDec.
        /// </summary>
        private void UpdateTotals()
        {
            decimal totalAmount = 0;
            decimal totalGold = 0;
            decimal totalSilver = 0;

            foreach (DataGridViewRow row in dgvPurchaseProducts.Rows)
            {
                if (row.IsNewRow) continue;

                string product = Convert.ToString(row.Cells["Product"].Value)?.Trim();
                string type = Convert.ToString(row.Cells["Transaction"].Value)?.Trim();

                if (string.IsNullOrEmpty(product)) continue;

                int multiplier = string.Equals(type, "REC", StringComparison.OrdinalIgnoreCase) ? -1 : 1;

                decimal amt = ToDec(row.Cells["Amount"].Value);
                decimal gold = ToDec(row.Cells["FineGold"].Value);
                decimal silver = ToDec(row.Cells["FineSilver"].Value);

                totalAmount += amt * multiplier;
                totalGold += gold * multiplier;
                totalSilver += silver * multiplier;
            }

            txtTotalAmount.Text = totalAmount.ToString("N2");
            txtTotalFineGold.Text = totalGold.ToString("N3");
            txtTotalFineSilver.Text = totalSilver.ToString("N3");
        }

        /// <summary>
        /// Lenient conversion: null or unparseable input becomes 0, and parsing uses the current
        /// culture.
        /// </summary>
        private decimal ToDec(object value)
        {
            if (value == null) return 0;
            return decimal.TryParse(value.ToString(), out decimal d) ? d : 0;
        }
        /// <summary>
        /// Shows the chosen account's opening balance as an absolute value followed by its balance
        /// type; for example, -1500 with type Cr shows "1500.00 Cr", and a null balance shows 0.00.
        /// btnSave_Click splits this text on the space to rebuild a signed balance.
        /// </summary>
        private void cmbAccount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbAccount.SelectedIndex >= 0)
            {
                var selectedAcc = (Accounts)cmbAccount.SelectedItem;
                decimal bal = selectedAcc.OpeningBalance ?? 0;
                string type = selectedAcc.BalanceType;

                txtCurrentBalance.Text = $"{Math.Abs(bal):0.00} {type}";
            }
            else
            {
                txtCurrentBalance.Clear();
            }
        }

        private void txtDiscount_TextChanged(object sender, EventArgs e)
        {
            RecalculateBillSummary();
        }

        private void txtTaxCharges_TextChanged(object sender, EventArgs e)
        {
            RecalculateBillSummary();
        }

        /// <summary>
        /// Final amount = total minus total × disc% / 100, plus tax% of that result, rounded to two
        /// places. The total is read back from the footer text, and the default number style
        /// accepts the group separators written by UpdateTotals. Unparseable discount or tax counts
        /// as zero. For example, total 10,000.00 with disc 5 and tax 3 gives 10000 - 500 = 9500,
        /// tax 285, final 9785.00.
        /// </summary>
        private void RecalculateBillSummary()
        {
            decimal totalAmount = decimal.TryParse(txtTotalAmount.Text, out var ta) ? ta : 0;
            decimal taxRate = decimal.TryParse(txtTaxCharges.Text, out var tc) ? tc : 0;

            decimal discountValue = 0;
            string discountInput = txtDiscount.Text.Trim();

            // Disc. is a percent, as the voucher service saves it.
            decimal percent = decimal.TryParse(discountInput.Replace("%", "").Trim(), out var dp) ? dp : 0;
            discountValue = (totalAmount * percent) / 100;

            decimal taxableAmount = totalAmount - discountValue;

            decimal taxPercentAmount = (taxableAmount * taxRate) / 100;

            decimal finalAmount = taxableAmount + taxPercentAmount;

            txtFinalAmount.Text = Math.Round(finalAmount, 2).ToString("0.00");
        }

        /// <summary>
        /// Lets through control keys such as Backspace, digits, and a single dot per box. Anything
        /// else, including a minus sign, is swallowed.
        /// </summary>
        private void DecimalOnly_KeyPress(object sender, KeyPressEventArgs e)
        {
            var tb = sender as TextBox;

            if (char.IsControl(e.KeyChar))
                return;

            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.')
                e.Handled = true;

            if (e.KeyChar == '.' && tb.Text.Contains("."))
                e.Handled = true;


        }

        /// <summary>
        /// Validates the account and that some row has a product, builds the voucher header and one
        /// detail per filled row, and passes both to SaveVoucher. An Id above zero in the hidden
        /// box makes the header an update. On success the form is cleared for a new voucher; if the
        /// service throws, the error is shown and the form keeps its data.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {

            // Keeps only digits and dots before parsing with the invariant culture, so "1,250.50
            // per gm" gives 1250.50. Null or blank gives 0.
            decimal ParseRate(object value)
            {
                if (value == null) return 0;
                string val = value.ToString();
                if (string.IsNullOrWhiteSpace(val)) return 0;

                // sirf numbers aur '.' nikalo
                var numeric = new string(val.Where(c => char.IsDigit(c) || c == '.').ToArray());

                if (decimal.TryParse(numeric, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal rate))
                    return Math.Round(rate, 2);

                return 0;
            }
            // Null or blank becomes null. Anything else goes through Convert.ToInt32, so Id and
            // piece values must already be whole numbers.
            int? toInt(object v) =>
            v == null || string.IsNullOrWhiteSpace(v.ToString())
                ? (int?)null
                : Convert.ToInt32(v);

            // Validate inputs
            if (!ValidateFormInputs()) return;
            int voucherId = int.TryParse(txtHiddenVoucherId.Text, out var vid) ? vid : 0;
            bool isUpdate = voucherId > 0;

            // A voucher number that is not a whole number is replaced with the next number from
            // the service.
            int VouNo = int.TryParse(txtVoucherNo.Text, out var vn) ? vn : _purchaseProductVoucherService.GenerateNextVoucherNo();
            decimal? currentBalance = null;

            // Rebuilds the signed balance from the display text. "1500.00 Cr" gives -1500 with
            // type Cr; "1500.00 Dr" or a bare number stays positive with type Dr.
            if (!string.IsNullOrWhiteSpace(txtCurrentBalance.Text))
            {
                var parts = txtCurrentBalance.Text.Split(' ');

                if (decimal.TryParse(parts[0], out decimal val))
                {
                    if (parts.Length > 1 && parts[1].Equals("Cr", StringComparison.OrdinalIgnoreCase))
                        val = -val;   // convert to negative for DB
                    currentBalance = val;
                }
            }
            // The account cast relies on ValidateFormInputs having confirmed a selection. Discount
            // ignores a % sign, and both rates fall back to 0 when they do not parse.
            var voucher = new PurchaseProductVoucher
            {
                Id = isUpdate ? voucherId : 0,
                VoucherDate = dtpDate.Value,
                AccountId = ((Accounts)cmbAccount.SelectedItem).Id,
                CurrentBalance = currentBalance,
                CurrentBalanceType = currentBalance.HasValue ? (currentBalance >= 0 ? "Dr" : "Cr") : null,
                VoucherNo = VouNo,
                Discount = decimal.TryParse(txtDiscount.Text.Replace("%", ""), out var disc) ? disc : 0,
                TaxCharges = decimal.TryParse(txtTaxCharges.Text, out var tax) ? tax : 0,
                IsDeleted = false
            };

            var details = new List<PurchaseProductVoucherDetail>();

            // Rows are read top-down, and the loop stops at the first row without a product, so
            // only the block of filled rows from the top is saved. The product group is taken from
            // the cached product, not from the row's group cell.
            foreach (DataGridViewRow row in dgvPurchaseProducts.Rows)
            {
                if (row.IsNewRow) continue;
                var val = row.Cells["Product"].Value;
                if (val == null) break;
                if (string.IsNullOrWhiteSpace(val.ToString())) break;
                int.TryParse(Convert.ToString(row.Cells["Product"].Value), out int productId);
                var product = _products.FirstOrDefault(p => p.Id == productId);

                // Blank weights become 0 through ToRoundedDecimal, and a blank Touch becomes 100.
                // Labor, total labor and the fine values stay null only when the cell is null.
                // S.N. falls back to the row's position among the saved details.
                var detail = new PurchaseProductVoucherDetail
                {
                    SN = toInt(row.Cells["SerialNumb"].Value) ?? (details.Count + 1),

                    ProductId = product?.Id ?? 0,
                    ProductGroupId = product?.ProductGroupId ?? 0,
                    PurityId = toInt(row.Cells["PurityStamp"].Value) ?? 0,
                    UnitId = toInt(row.Cells["Unit"].Value) ?? 0,

                    Pc = toInt(row.Cells["Pc"].Value),

                    GrossWt = ToRoundedDecimal(row.Cells["GrossWt"].Value, 3),
                    LessWt = ToRoundedDecimal(row.Cells["LessWt"].Value, 3),
                    NetWt = ToRoundedDecimal(row.Cells["NetWt"].Value, 3),
                    Tounch = string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["Tounch"].Value)) ? 100m : ToRoundedDecimal(row.Cells["Tounch"].Value, 2),
                    Wastage = ToRoundedDecimal(row.Cells["Wastage"].Value, 2),

                    Labor = row.Cells["LaborCharge"].Value != null ? Math.Round(Convert.ToDecimal(row.Cells["LaborCharge"].Value), 2) : (decimal?)null,
                    LaborOn = NormalizeLaborOn(row.Cells["LaborOn"].Value?.ToString()),
                    TotalLaborCharge = row.Cells["TotalLaborCharge"].Value != null ? Math.Round(Convert.ToDecimal(row.Cells["TotalLaborCharge"].Value), 2) : (decimal?)null,


                    Rate = ParseRate(row.Cells["Rate"].Value),
                    FineGold = row.Cells["FineGold"].Value != null ? Math.Round(Convert.ToDecimal(row.Cells["FineGold"].Value), 3) : (decimal?)null,
                    FineSilver = row.Cells["FineSilver"].Value != null ? Math.Round(Convert.ToDecimal(row.Cells["FineSilver"].Value), 3) : (decimal?)null,
                    Amount = Math.Round(Convert.ToDecimal(row.Cells["Amount"].Value), 2),
                    IsDeleted = false
                };
                details.Add(detail);
            }

            try
            {
                _purchaseProductVoucherService.SaveVoucher(voucher, details);
                MessageBox.Show("Voucher saved successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ClearForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error while saving: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        /// <summary>
        /// Returns false with a message when no account is chosen or every row has a null Product.
        /// It does not check individual rows further.
        /// </summary>
        private bool ValidateFormInputs()
        {
            if (cmbAccount.SelectedValue == null || cmbAccount.SelectedIndex == -1)
            {
                MessageBox.Show("Please select an Account.");
                cmbAccount.Focus();
                return false;
            }

            // Optional: Validate at least one product
            if (dgvPurchaseProducts.Rows.Cast<DataGridViewRow>().All(r => r.IsNewRow || r.Cells["Product"].Value == null))
            {
                MessageBox.Show("At least one product entry is required.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resets everything for a new voucher: the hidden Id goes to 0 so the next save inserts,
        /// the number comes fresh from the service, the date becomes today, the default blank rows
        /// return and the footer fields are zeroed. Setting the Discount and Tax text fires
        /// RecalculateBillSummary, and Final Amount is written after them so it ends at 0.00.
        /// </summary>
        private void ClearForm()
        {
            txtHiddenVoucherId.Text = "0";
            txtVoucherNo.Text = _purchaseProductVoucherService.GenerateNextVoucherNo().ToString();
            dtpDate.Value = DateTime.Today;
            dgvPurchaseProducts.Rows.Clear();
            InitializeSalesVoucherRows();
            txtTotalAmount.Text = "0.00";
            txtTotalFineGold.Text = "0.00";
            txtTotalFineSilver.Text = "0.00";
            txtDiscount.Text = "0.00";
            txtTaxCharges.Text = "0.00";
            txtFinalAmount.Text = "0.00";
            // A bound combo box goes to its first item on the first -1: set it twice.
            cmbAccount.SelectedIndex = -1;
            cmbAccount.SelectedIndex = -1;
            txtCurrentBalance.Text = "0.00";

            dtpDate.Focus();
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
        /// Resolves the account form from the service provider and shows it modally.
        /// </summary>
        private void btnNewAccount_Click(object sender, EventArgs e)
        {
            AccountsForm form = _serviceProvider.GetRequiredService<AccountsForm>();
            form.ShowDialog();

        }
        private void btnReceipt_Click(object sender, EventArgs e)
        {
            ReceiptVoucherForm form = _serviceProvider.GetRequiredService<ReceiptVoucherForm>();
            form.ShowDialog();
        }


        /// <summary>
        /// Asks the service for the voucher number before the one in the box; a result of zero or
        /// less means there is none. Nothing happens if the box does not hold a whole number.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            lstProductSuggestions.Visible = false;

            if (int.TryParse(txtVoucherNo.Text, out int currentVoucher))
            {
                int prevVoucher = _purchaseProductVoucherService.GetPreviousVoucherNo(currentVoucher);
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
        /// Mirror of btnPrevious_Click, asking for the following voucher number instead.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            lstProductSuggestions.Visible = false;

            if (int.TryParse(txtVoucherNo.Text, out int currentVoucher))
            {
                int nextVoucher = _purchaseProductVoucherService.GetNextVoucherNo(currentVoucher);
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
        /// Replaces the screen with a stored voucher: header fields, one grid row per non-deleted
        /// detail in S.N. order, then blank rows up to the default count. _isLoadingVoucher stays
        /// raised for the whole fill and is cleared in finally, even when the voucher is missing,
        /// so CellValueChanged does not clear or refill the rows being written.
        /// </summary>
        private void LoadVoucherByNo(int voucherNo)
        {
            _isLoadingVoucher = true;

            lstProductSuggestions.Visible = false;
            try
            {
                var voucher = _purchaseProductVoucherService.GetVoucherByNumber(voucherNo);
                if (voucher == null)
                {
                    MessageBox.Show("Voucher not found.");
                    return;
                }

                // The grid is cleared only after the voucher is found, so an unknown number leaves
                // the current screen as it was.
                dgvPurchaseProducts.Rows.Clear();

                txtHiddenVoucherId.Text = voucher.Id.ToString();
                txtVoucherNo.Text = voucher.VoucherNo.ToString();
                dtpDate.Value = voucher.VoucherDate;
                cmbAccount.SelectedValue = voucher.AccountId;
                // Stored totals are shown as saved, not recomputed. Writing Discount and Tax can
                // fire RecalculateBillSummary, so Final Amount is assigned after them to keep the
                // stored value.
                txtTotalAmount.Text = voucher.TotalAmount?.ToString("N2");
                txtTotalFineGold.Text = voucher.TotalFineGold?.ToString("N3");
                txtTotalFineSilver.Text = voucher.TotalFineSilver?.ToString("N3");
                txtDiscount.Text = voucher.Discount?.ToString("N2");
                txtTaxCharges.Text = voucher.TaxCharges?.ToString("N3");
                txtFinalAmount.Text = voucher.FinalAmount?.ToString("N3");

                foreach (var entry in voucher.Details.Where(e => !e.IsDeleted).OrderBy(e => e.SN))
                {
                    int newRowIndex = dgvPurchaseProducts.Rows.Add();
                    DataGridViewRow newRow = dgvPurchaseProducts.Rows[newRowIndex];

                    var product = _products.FirstOrDefault(p => p.Id == entry.ProductId);

                    newRow.Cells["SerialNumb"].Value = entry.SN;
                    newRow.Cells["Transaction"].Value = "Purchase";

                    // DROPDOWNS
                    if (product != null)
                    {
                        // Each loaded row gets a product list for its group that includes deleted
                        // products, so a line whose product was deleted later still shows its
                        // name. Rows whose product is not in the cache keep blank group, product
                        // and purity cells.
                        int productGroupId = product.ProductGroupId;
                        newRow.Cells["ProductGroup"].Value = productGroupId;

                        // Product dropdown (maybe filtered)
                        var filteredProducts = _products.Where(p => p.ProductGroupId == productGroupId).ToList();

                        var productCell = (DataGridViewComboBoxCell)newRow.Cells["Product"];
                        productCell.DataSource = filteredProducts;
                        productCell.DisplayMember = "Name";
                        productCell.ValueMember = "Id";

                        newRow.Cells["Product"].Value = entry.ProductId;

                        // Purity dropdown filter
                        var filteredPurity = _purityStamps
                            .Where(p =>
                                p.PurityStampProductGroups.Any(pg => pg.ProductGroupId == productGroupId))
                            .ToList();

                        var purityCell =
                            (DataGridViewComboBoxCell)newRow.Cells["PurityStamp"];

                        purityCell.DataSource = filteredPurity;
                        purityCell.DisplayMember = "PurityName";
                        purityCell.ValueMember = "Id";

                        newRow.Cells["PurityStamp"].Value = entry.PurityId;
                    }



                    // Unit
                    newRow.Cells["Unit"].Value = entry.UnitId;

                    newRow.Cells["Pc"].Value = entry.Pc;
                    newRow.Cells["GrossWt"].Value = entry.GrossWt.ToString("0.000");
                    newRow.Cells["LessWt"].Value = entry.LessWt.ToString("0.000");
                    newRow.Cells["NetWt"].Value = entry.NetWt.ToString("0.000");
                    newRow.Cells["Tounch"].Value = entry.Tounch.ToString("0.00");
                    newRow.Cells["Wastage"].Value = entry.Wastage.ToString("0.00");

                    newRow.Cells["LaborCharge"].Value = entry.Labor?.ToString("0.00");
                    newRow.Cells["LaborOn"].Value = NormalizeLaborOn(entry.LaborOn);
                    newRow.Cells["TotalLaborCharge"].Value = entry.TotalLaborCharge?.ToString("0.00");
                    // Rate is written as a plain number first. UpdateRateCell then parses it and,
                    // because Product and Unit are already set, builds the per-unit tag and
                    // display text. Setting Rate before Product or Unit would lose the per-10-gram
                    // split.
                    newRow.Cells["Rate"].Value = entry.Rate.ToString("0.00");
                    UpdateRateCell(newRow);
                    newRow.Cells["FineGold"].Value = entry.FineGold?.ToString("0.000");
                    newRow.Cells["FineSilver"].Value = entry.FineSilver?.ToString("0.000");
                    newRow.Cells["Amount"].Value = entry.Amount.ToString("0.00");
                }

                // Padding continues the numbering from the loaded row count; for example, 3 loaded
                // rows with a default of 40 give blank rows numbered 4 to 40. These padding rows
                // also get a locked, grey, bold S.N. cell.
                for (int i = dgvPurchaseProducts.Rows.Count; i < _defaultRowCount; i++)
                {
                    int rowIndex = dgvPurchaseProducts.Rows.Add();
                    DataGridViewRow newRow = dgvPurchaseProducts.Rows[rowIndex];
                    newRow.Cells["SerialNumb"].Value = (i + 1).ToString();
                    newRow.Cells["Transaction"].Value = "Purchase";
                    newRow.Cells["SerialNumb"].ReadOnly = true;
                    newRow.Cells["SerialNumb"].Style.BackColor = System.Drawing.Color.LightGray;
                    newRow.Cells["SerialNumb"].Style.Font = new System.Drawing.Font(
                        dgvPurchaseProducts.DefaultCellStyle.Font,
                        System.Drawing.FontStyle.Bold);
                }
                // Redraws any open editor with the values just written.
                dgvPurchaseProducts.RefreshEdit();

                lstProductSuggestions.Visible = false;
            }
            finally
            {
                _isLoadingVoucher = false;
            }

        }

        /// <summary>
        /// F10 in the voucher number box loads the voucher with that number, provided the text is a
        /// whole number.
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
        /// Leaving a row recomputes its amount and the footer, which also picks up changes that did
        /// not pass through CellEndEdit.
        /// </summary>
        private void dgvPurchaseProducts_RowValidating(object sender,
                                  DataGridViewCellCancelEventArgs e)
        {
            if (e.RowIndex < 0) return;

            var row = dgvPurchaseProducts.Rows[e.RowIndex];

            CalculateRowAmount(row);
            UpdateTotals();
            RecalculateBillSummary();
        }
        /// <summary>
        /// Checks Touch, Wastage and Labor Charge before the edit is accepted. Blank passes,
        /// because CellEndEdit fills a default; non-numbers are refused; Touch and Wastage must be
        /// 0 to 100, and Labor Charge 0 to 999999.99. Cancelling keeps the editor open on the
        /// rejected text.
        /// </summary>
        private void dgvPurchaseProducts_CellValidating(object sender,
                                         DataGridViewCellValidatingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            string colName = dgvPurchaseProducts.Columns[e.ColumnIndex].Name;

            if (colName != "Tounch" && colName != "Wastage" && colName != "LaborCharge")
                return;

            string formattedValue = Convert.ToString(e.FormattedValue)?.Trim();

            if (string.IsNullOrWhiteSpace(formattedValue))
                return;

            if (!decimal.TryParse(formattedValue, out decimal val))
            {
                MessageBox.Show(
                    "Please enter a valid numeric value.",
                    "Validation",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                e.Cancel = true;
                return;
            }

            if (colName == "Tounch")
            {
                if (val < 0 || val > 100)
                {
                    MessageBox.Show(
                        "Tounch must be between 0 and 100.",
                        "Validation",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    e.Cancel = true;
                }
            }
            else if (colName == "Wastage")
            {
                if (val < 0 || val > 100)
                {
                    MessageBox.Show(
                        "Wastage must be between 0 and 100.",
                        "Validation",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    e.Cancel = true;
                }
            }
            else if (colName == "LaborCharge")
            {
                if (val < 0 || val > 999999.99m)
                {
                    MessageBox.Show("Labor Charge cannot be more than 999999.99.",
                        "Validation",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    e.Cancel = true;
                }
            }
        }

        private void btnSaleReturn_Click(object sender, EventArgs e)
        {
            PurchaseProductsReturnForm form = _serviceProvider.GetRequiredService<PurchaseProductsReturnForm>();
            form.ShowDialog();
        }
        /// <summary>
        /// Blank or null gives 0. Anything else is converted with the current culture and rounded
        /// to the given scale; for example, "12.3456" with scale 3 gives 12.346.
        /// </summary>
        internal static decimal ToRoundedDecimal(object v, int scale = 3)
        => (v == null || string.IsNullOrWhiteSpace(v.ToString())) ? 0.0m :
               Math.Round(Convert.ToDecimal(v, System.Globalization.CultureInfo.CurrentCulture), scale);

        /// <summary>
        /// Looks up the name for the row's Unit Id in the cached unit list. The cast expects an
        /// int, which is what the Id-bound combo and the load code store. Returns an empty string
        /// when no unit is set.
        /// </summary>
        private string GetUnitName(DataGridViewRow row)
        {
            var unitCell = row.Cells["Unit"] as DataGridViewComboBoxCell;

            if (unitCell != null && unitCell.Value != null)
            {
                return _unitDetailsList
                       .FirstOrDefault(x => x.Id == (int)unitCell.Value)?.Unit ?? "";
            }

            return "";
        }

        /// <summary>
        /// Metal type of the row's product group, or an empty string when the row has no product.
        /// </summary>
        private string GetMetalType(DataGridViewRow row)
        {
            if (!int.TryParse(Convert.ToString(row.Cells["Product"].Value), out int productId))
                return "";

            return _products
                   .FirstOrDefault(p => p.Id == productId)?
                   .ProductGroups?.MetalType ?? "";
        }

        /// <summary>
        /// True only for Gold or Silver measured in a unit named gm or gram, ignoring case. These
        /// are the rows whose rate is entered per 10 grams.
        /// </summary>
        private bool IsGoldSilverGram(string metalType, string unitName)
        {
            if (metalType.Equals("Gold", StringComparison.OrdinalIgnoreCase) ||
                metalType.Equals("Silver", StringComparison.OrdinalIgnoreCase))
            {
                return unitName.Equals("gm", StringComparison.OrdinalIgnoreCase) ||
                       unitName.Equals("gram", StringComparison.OrdinalIgnoreCase);
            }
            return false;
        }

        /// <summary>
        /// Rebuilds a Rate cell from a number and the row's unit. The number is the cell's own
        /// value when preferValueIfNumeric is set and the value parses, else the tag's Entered,
        /// else 0. For Gold or Silver in grams the number is a price per 10 gm: 62000 becomes
        /// PerUnit 6200 with display "62,000.00 per 10 gm". Otherwise PerUnit equals the number,
        /// and the display adds "per" and the unit name when there is one.
        /// </summary>
        private void UpdateRateCell(DataGridViewRow row, bool preferValueIfNumeric = true)
        {
            decimal value = 0m;

            // 1) Pehle check karo - user ne actual numeric Value diya hai kya
            if (preferValueIfNumeric &&
                decimal.TryParse(Convert.ToString(row.Cells["Rate"].Value), out decimal numFromCell))
            {
                value = numFromCell;
            }
            else if (row.Cells["Rate"].Tag is RateInfo info)
            {
                // 2) Agar Value numeric nahi hai to Tag se lo (display string, e.g. "500.00 per gm")
                value = info.Entered;
            }

            string unitName = GetUnitName(row);
            string metalType = GetMetalType(row);

            decimal perUnit = value;
            string display;

            if (IsGoldSilverGram(metalType, unitName) && value > 0)
            {
                // 10 gm → per 1 gm
                perUnit = value / 10m;
                display = $"{value:N2} per 10 gm";
            }
            else
            {
                display = string.IsNullOrWhiteSpace(unitName)
                    ? $"{value:N2}"
                    : $"{value:N2} per {unitName}";
            }

            // Tag + display string (for grid)
            row.Cells["Rate"].Tag = new RateInfo { Entered = value, PerUnit = perUnit };
            row.Cells["Rate"].Value = display;
        }

        /// <summary>
        /// Reports the row, column and message, then suppresses the exception so the grid keeps
        /// working. A typical cause is a combo value missing from its list.
        /// </summary>
        private void dgvPurchaseProducts_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show($"Grid Error at Row {e.RowIndex + 1}, Column {dgvPurchaseProducts.Columns[e.ColumnIndex].Name}\n\n{e.Exception?.Message}",
                            "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            e.ThrowException = false;
        }

        /// <summary>
        /// A Rate value that is still a bare number is shown with " /gm" appended. Display strings
        /// from UpdateRateCell do not parse and are shown as they are.
        /// </summary>
        private void dgvPurchaseProducts_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dgvPurchaseProducts.Columns[e.ColumnIndex].Name == "Rate" && e.Value != null)
            {
                string strVal = e.Value.ToString();

                if (!strVal.Contains("/gm") && decimal.TryParse(strVal, out decimal rate))
                {
                    e.Value = rate.ToString("0.00") + " /gm";
                    e.FormattingApplied = true;
                }
            }
        }

        /// <summary>
        /// Draws the voucher on one page at fixed positions: title, number, date and account, a
        /// Product/Wt/Rate/Amount table for rows with a product, and the final amount. Product
        /// names come from the combo cells' formatted values. Weight, rate and amount are raw cell
        /// values, so Rate prints its display text.
        /// </summary>
        private void PrintDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {


            Graphics g = e.Graphics;

            Font headerFont = new Font("Segoe UI", 18, FontStyle.Bold);
            Font bodyFont = new Font("Segoe UI", 10);
            Font boldFont = new Font("Segoe UI", 10, FontStyle.Bold);

            int y = 40;

            g.DrawString("PURCHASE PRODUCT VOUCHER", headerFont, Brushes.Black, 220, y);
            y += 50;

            g.DrawString("Voucher No : " + txtVoucherNo.Text, boldFont, Brushes.Black, 50, y);
            g.DrawString("Date : " + dtpDate.Text, boldFont, Brushes.Black, 500, y);
            y += 30;

            g.DrawString("Account : " + cmbAccount.Text, boldFont, Brushes.Black, 50, y);
            y += 40;

            g.DrawString("Product", boldFont, Brushes.Black, 50, y);
            g.DrawString("Wt", boldFont, Brushes.Black, 250, y);
            g.DrawString("Rate", boldFont, Brushes.Black, 350, y);
            g.DrawString("Amount", boldFont, Brushes.Black, 500, y);
            y += 25;

            g.DrawLine(Pens.Black, 40, y, 700, y);
            y += 10;

            foreach (DataGridViewRow row in dgvPurchaseProducts.Rows)
            {
                if (row.IsNewRow) continue;
                if (row.Cells["Product"].Value == null) continue;

                string product = Convert.ToString(row.Cells["Product"].FormattedValue);
                string wt = Convert.ToString(row.Cells["NetWt"].Value);
                string rate = Convert.ToString(row.Cells["Rate"].Value);
                string amt = Convert.ToString(row.Cells["Amount"].Value);

                g.DrawString(product, bodyFont, Brushes.Black, 50, y);
                g.DrawString(wt, bodyFont, Brushes.Black, 250, y);
                g.DrawString(rate, bodyFont, Brushes.Black, 350, y);
                g.DrawString(amt, bodyFont, Brushes.Black, 500, y);

                y += 25;
            }

            y += 20;
            g.DrawLine(Pens.Black, 40, y, 700, y);
            y += 20;

            g.DrawString("Final Amount : " + txtFinalAmount.Text, headerFont, Brushes.Black, 400, y);
        }

        /// <summary>
        /// Hands the document to the shared preview helper, and shows any exception from preview or
        /// printing in a message box instead of letting it escape.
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
        /// <summary>
        /// Opens a grid combo's list when the combo gains focus. For a blank cell it first clears
        /// the selection and text so no item is preselected. The work is posted so it runs after
        /// the focus change has finished.
        /// </summary>
        private void GridCombo_Enter(object sender, EventArgs e)
        {
            if (sender is not ComboBox cmb) return;

            BeginInvoke(new Action(() =>
            {
                if (cmb == null || cmb.IsDisposed) return;

                // fresh dropdown
                if (dgvPurchaseProducts.CurrentCell?.Value == null
                    || string.IsNullOrWhiteSpace(dgvPurchaseProducts.CurrentCell.Value.ToString()))
                {
                    cmb.SelectedIndex = -1;
                    cmb.Text = "";
                }

                cmb.DroppedDown = true;
            }));
        }


        /// <summary>
        /// Normalizes the tax box when it is left. Blank becomes 0.00. Non-numbers and values
        /// outside 0 to 999 are refused, keeping focus and selecting the text. Anything else is
        /// rounded to two places.
        /// </summary>
        private void txtTaxCharges_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string val = txtTaxCharges.Text.Trim();

            if (string.IsNullOrWhiteSpace(val))
            {
                txtTaxCharges.Text = "0.00";
                return;
            }

            if (!decimal.TryParse(val, out decimal valNum))
            {
                MessageBox.Show("Tax Charges must be numeric.", "Validation",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                txtTaxCharges.SelectAll();
                return;
            }

            if (valNum < 0 || valNum > 999m)
            {
                MessageBox.Show("Tax Charges must be between 0 and 999.", "Validation",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                txtTaxCharges.SelectAll();
                return;
            }

            txtTaxCharges.Text = Math.Round(valNum, 2).ToString("0.00");
        }


        /// <summary>
        /// Down in a Rate cell starts the next row at its Transaction cell and begins editing it,
        /// because Enter on Rate goes to the footer instead. The key is suppressed so the grid does
        /// not also move down one row; on the last row it is simply swallowed.
        /// </summary>
        private void dgvPurchaseProducts_KeyDown(object sender, KeyEventArgs e)
        {
            if (dgvPurchaseProducts.CurrentCell == null)
                return;

            // Rate cell + Down Arrow → next row, Transaction column
            if (e.KeyCode == Keys.Down &&
                dgvPurchaseProducts.CurrentCell.OwningColumn.Name == "Rate")
            {
                e.Handled = true;
                e.SuppressKeyPress = true;

                int nextRow = dgvPurchaseProducts.CurrentCell.RowIndex + 1;

                if (nextRow >= dgvPurchaseProducts.Rows.Count)
                    return;

                dgvPurchaseProducts.CurrentCell =
                    dgvPurchaseProducts.Rows[nextRow].Cells["Transaction"];

                dgvPurchaseProducts.BeginEdit(true);

                return;  // trigger - kuch mat karo, sirf redirect
            }


        }

        /// <summary>
        /// Stored in a Rate cell's Tag. Entered is the number the user typed, and PerUnit is the
        /// rate actually multiplied by fine weight. They differ only for Gold or Silver in grams,
        /// where PerUnit is Entered / 10.
        /// </summary>
        private class RateInfo
        {
            public decimal Entered { get; set; }
            public decimal PerUnit { get; set; }
        }
    }
}
