/*
 * Records returns against a sale invoice. The user picks an account, which lists that account's
 * sale vouchers, then an invoice, whose lines are loaded into the grid with the weight still
 * returnable (sold minus already returned). Ticking a row's Select box unlocks its return fields.
 * Each edit recomputes net weight, fine metal, per-gram rate, labor and amount in CellEndEdit, and
 * RecalculateTotals then applies discount and tax to the ticked rows. Saving builds a
 * SaleProductReturnVoucher with one detail per ticked row for the returns service, while
 * Previous/Next and F10 reopen saved returns with every column but Select read-only.
 * ProcessCmdKey, the grid key handlers and MoveToNextCellOrControl drive Enter/Tab navigation, and
 * the flags _isLoading and _isLoadingVoucher stop selection handlers from reloading while data is
 * being filled in.
 */
using DataAccessLayer.Models;
using GoldSmith.Helpers;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using ServiceAccessLayer.Interfaces;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Globalization;

namespace GoldSmith
{
    public partial class SaleProductReturnsForm : BaseForm
    {
        /// <summary>
        /// Services arrive through the constructor; the returns service numbers, loads and saves
        /// return vouchers and supplies sold and already-returned quantities, while the sale
        /// voucher service supplies the invoices being returned against.
        /// </summary>
        private readonly IAccountService _accountService;
        private readonly IProductService _productService;
        private readonly IConfiguration _config;
        private readonly IServiceProvider _serviceProvider;
        private readonly IPurityStampService _purityStampService;
        private readonly ISaleProductVoucherService _saleProductVoucherService;
        private readonly ISaleProductReturnsService _saleProductReturnsService;

        /// <summary>
        /// Lookup lists filled once in Load; _products is searched by name to find a row's product
        /// id and its group's MetalType, and _unitDetailsList by id to find the unit name used in
        /// the rate conversion.
        /// </summary>
        private List<Accounts> _accounts;
        private List<Products> _products;
        private List<PurityStamp> _purityStamps;
        private List<UnitDetails> _unitDetailsList;
        private List<ProductGroups> _productGroups;
        /// <summary>
        /// Cell that failed ValidateCurrentCell, kept so the deferred refocus can put the user back
        /// into it after the message box closes.
        /// </summary>
        private DataGridViewCell _invalidCell;
        /// <summary>
        /// Read from AppSettings:DefaultVoucherRowCount in the constructor, falling back to 40.
        /// </summary>
        private readonly int _defaultRowCount;

        private int currentProductRow = -1;
        private int productColumnIndex = 1;
        private ListBox lstProductSuggestions;
        private bool isProductEditing = false;
        private TextBox txtProductEditBox;
        private bool _isProgrammaticChange = false;
        private bool _isCustomEnterPending = false;

        private int currentParticularsRow = -1;
        private ListBox lstParticularSuggestions;
        private TextBox txtParticularsEditBox;
        private int particularsColumnIndex = -1;
        private bool _isProgrammaticParticularsChange = false;

        /// <summary>
        /// True until Load finishes, so cmbInvoiceNo_SelectedIndexChanged ignores the selection
        /// changes caused by binding the lookup lists.
        /// </summary>
        private bool _isLoading = true;
        /// <summary>
        /// Drawn by PrintDocument1_PrintPage and shown through the print preview opened in
        /// btnPrint_Click.
        /// </summary>
        private PrintDocument printDocument1 = new PrintDocument();

        /// <summary>
        /// Wires the events the designer does not, keeps the injected services and styles the grid
        /// header; no data is fetched here, that waits for Load.
        /// </summary>
        public SaleProductReturnsForm(IProductService productService, ISaleProductReturnsService saleProductReturnsService, IConfiguration config, IPurityStampService purityStampService, IAccountService accountService, IServiceProvider serviceProvider, ISaleProductVoucherService saleProductVoucherService)
        {
            InitializeComponent();

            // The heading is re-centred on every resize because its Left is computed from
            // ClientSize.
            this.Resize += (s, e) => PositionHeading();

            printDocument1.PrintPage += new PrintPageEventHandler(PrintDocument1_PrintPage);

            // Entering either header combo opens its list, and Space opens it too, so the header
            // can be filled from the keyboard alone.
            cmbInvoiceNo.Enter += ComboBox_Enter_Open;
            cmbAccount.Enter += ComboBox_Enter_Open;

            cmbInvoiceNo.KeyDown += ComboBox_SpaceOpen;
            cmbAccount.KeyDown += ComboBox_SpaceOpen;
            _config = config;
            _serviceProvider = serviceProvider;
            _accountService = accountService;
            _productService = productService;
            _purityStampService = purityStampService;
            _saleProductVoucherService = saleProductVoucherService;
            _saleProductReturnsService = saleProductReturnsService;

            // A missing or non-numeric setting gives 40; for example "abc" fails TryParse and rc
            // is ignored.
            _defaultRowCount = int.TryParse(_config["AppSettings:DefaultVoucherRowCount"], out int rc) ? rc : 40;
            // The hidden box holds the id of the voucher being edited; btnSave_Click treats a
            // value above 0 as an update and anything else, including empty text, as a new
            // voucher. InitializeComponent never creates it, so it is built and added here.
            txtHiddenVoucherId = new TextBox();
            txtHiddenVoucherId.Visible = false;
            this.Controls.Add(txtHiddenVoucherId);

            // A 4-pixel row header leaves nearly all the width to the data columns.
            dgvSalesVoucher.RowHeadersWidth = 4;

            // Header visual styles must be off for the BackColor and font set below to take
            // effect.
            dgvSalesVoucher.EnableHeadersVisualStyles = false;

            dgvSalesVoucher.ColumnHeadersDefaultCellStyle.BackColor = Color.MistyRose;
            dgvSalesVoucher.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            dgvSalesVoucher.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 9f, FontStyle.Bold);
            dgvSalesVoucher.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            cmbAccount.DropDownStyle = ComboBoxStyle.DropDown;
            // Column index looked up by name, so it follows whatever order the designer gives the
            // columns.
            productColumnIndex = dgvSalesVoucher.Columns["Product"].Index;

            // These four grid events are attached only here; the dirty-state handler commits
            // checkbox clicks at once so CellValueChanged and CellContentClick see the new Select
            // value.
            dgvSalesVoucher.CurrentCellDirtyStateChanged += dgvSalesVoucher_CurrentCellDirtyStateChanged;
            dgvSalesVoucher.CellContentClick += dgvSalesVoucher_CellContentClick;
            dgvSalesVoucher.CellValueChanged += dgvSalesVoucher_CellValueChanged;
            dgvSalesVoucher.CellEndEdit += dgvSalesVoucher_CellEndEdit;


        }
        /// <summary>
        /// Suppresses the grid's default error dialog, for example when a combo cell holds a value
        /// missing from its DataSource.
        /// </summary>
        private void dgvSalesVoucher_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }

        /// <summary>
        /// Space on a focused combo opens its list; the key is suppressed so no space is typed into
        /// the editable text.
        /// </summary>
        private void ComboBox_SpaceOpen(object sender, KeyEventArgs e)
        {
            var cmb = sender as ComboBox;

            if (cmb == null)
                return;

            if (e.KeyCode == Keys.Space)
            {
                cmb.DroppedDown = true;

                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }


        /// <summary>
        /// Lays out one page top to bottom with a running y: heading, date, account, invoice
        /// number, a three-column header, one line per printed row at 25-unit spacing, then the
        /// final amount in the large font.
        /// </summary>
        private void PrintDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            var g = e.Graphics;

            var headerFont = new Font("Segoe UI", 18F, FontStyle.Bold);
            var infoFont = new Font("Segoe UI", 10F);
            // y is the top of the next line in page units; each block adds its own height after
            // drawing.
            int y = 50;

            g.DrawString("SALE PRODUCT RETURNS", headerFont, Brushes.Black, 250, y);
            y += 60;

            // Header values are the texts shown on screen, so they print as displayed, for example
            // the date in dd/MM/yyyy.
            g.DrawString("Date : " + dtpDate.Text, infoFont, Brushes.Black, 50, y);
            y += 30;

            g.DrawString("Account : " + cmbAccount.Text, infoFont, Brushes.Black, 50, y);
            y += 30;

            g.DrawString("Invoice No : " + cmbInvoiceNo.Text, infoFont, Brushes.Black, 50, y);
            y += 50;

            g.DrawString("Product", infoFont, Brushes.Black, 50, y);
            g.DrawString("Wt", infoFont, Brushes.Black, 250, y);
            g.DrawString("Amount", infoFont, Brushes.Black, 400, y);
            y += 30;

            foreach (DataGridViewRow row in dgvSalesVoucher.Rows)
            {
                if (row.IsNewRow) continue;
                // Only Product, NetWt and Amount are printed per row; when GrossWt is read-only
                // every row is printed, unticked ones included.
                if (!dgvSalesVoucher.Columns["GrossWt"].ReadOnly && !Convert.ToBoolean(row.Cells["Select"].Value)) continue; // a saved voucher opened by Previous/Next lists only returned lines

                g.DrawString(Convert.ToString(row.Cells["Product"].Value), infoFont, Brushes.Black, 50, y);
                g.DrawString(Convert.ToString(row.Cells["NetWt"].Value), infoFont, Brushes.Black, 250, y);
                g.DrawString(Convert.ToString(row.Cells["Amount"].Value), infoFont, Brushes.Black, 400, y);
                y += 25;
            }

            y += 40;

            g.DrawString("Final Amount : " + txtFinalAmount.Text, headerFont, Brushes.Black, 50, y);
        }

        /// <summary>
        /// Sets grid behaviour and column widths, loads every lookup list, binds the combo columns
        /// and header combos, shows the next return number and puts focus on the date. All binding
        /// happens before _isLoading is cleared, so invoice selection events during binding are
        /// ignored.
        /// </summary>
        private void SaleProductReturnsForm_Load(object sender, EventArgs e)
        {
            dgvSalesVoucher.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvSalesVoucher.MultiSelect = false;
            // EditOnEnter starts editing as soon as a cell becomes current, which the Enter/Tab
            // navigation relies on to land straight in an editor.
            dgvSalesVoucher.EditMode = DataGridViewEditMode.EditOnEnter;

            this.dgvSalesVoucher.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvSalesVoucher_KeyDown);
            dgvSalesVoucher.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dgvSalesVoucher_EditingControlShowing);
            this.dgvSalesVoucher.CellEnter += new DataGridViewCellEventHandler(this.dgvSalesVoucher_CellEnter);
            this.dgvSalesVoucher.DataError += new DataGridViewDataErrorEventHandler(this.dgvSalesVoucher_DataError);
            dgvSalesVoucher.CellFormatting += dgvSalesVoucher_CellFormatting;

            this.WindowState = FormWindowState.Maximized;
            this.AutoScroll = true;
            dgvSalesVoucher.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvSalesVoucher.Width = this.Px(1515);
            dgvSalesVoucher.Height = this.Px(250);
            dgvSalesVoucher.RowTemplate.Height = this.Px(22);

            dgvSalesVoucher.Columns["Select"].Width = this.Px(50);
            dgvSalesVoucher.Columns["SerialNumb"].Width = this.Px(40);
            dgvSalesVoucher.Columns["ProductGroup"].Width = this.Px(85);
            dgvSalesVoucher.Columns["Product"].Width = this.Px(70);
            dgvSalesVoucher.Columns["PurityStamp"].Width = this.Px(110);
            dgvSalesVoucher.Columns["Unit"].Width = this.Px(40);
            dgvSalesVoucher.Columns["SoldWt"].Width = this.Px(65);
            dgvSalesVoucher.Columns["RemainingWt"].Width = this.Px(80);
            dgvSalesVoucher.Columns["Pc"].Width = this.Px(40);
            dgvSalesVoucher.Columns["GrossWt"].Width = this.Px(65);
            dgvSalesVoucher.Columns["LessWt"].Width = this.Px(65);
            dgvSalesVoucher.Columns["NetWt"].Width = this.Px(65);
            dgvSalesVoucher.Columns["Tounch"].Width = this.Px(80);
            dgvSalesVoucher.Columns["Wastage"].Width = this.Px(90);
            dgvSalesVoucher.Columns["LaborCharge"].Width = this.Px(80);
            dgvSalesVoucher.Columns["LaborOn"].Width = this.Px(70);
            dgvSalesVoucher.Columns["TotalLaborCharge"].Width = this.Px(90);
            dgvSalesVoucher.Columns["Rate"].Width = this.Px(75);
            dgvSalesVoucher.Columns["FineGold"].Width = this.Px(80);
            dgvSalesVoucher.Columns["FineSilver"].Width = this.Px(80);
            dgvSalesVoucher.Columns["Amount"].Width = this.Px(85);

            // Fits a child form inside the MDI client area with left/right margins of 10, a top of
            // 5 and a bottom margin of 70, each passed through Px.
            if (this.MdiParent != null && this.WindowState != FormWindowState.Maximized)
            {
                int areaWidth = this.MdiParent.MdiClientArea().Width;
                int areaHeight = this.MdiParent.MdiClientArea().Height;

                int leftRight = this.Px(10);
                int top = this.Px(5);
                int bottomMargin = this.Px(70);

                int w = areaWidth - (leftRight * 2);
                int h = areaHeight - (top + bottomMargin);

                this.Location = new Point(leftRight, top);
                this.Size = new Size(w, h);
            }


            // The user cannot append rows; every line comes from an invoice or a saved return.
            dgvSalesVoucher.AllowUserToAddRows = false;

            // Lists are fetched before the combo columns below are bound, since those columns take
            // them as DataSource.
            _accounts = _accountService.GetAllAccounts().ToList();
            _products = _productService.GetAllProducts();
            _unitDetailsList = _productService.GetUnits().ToList();
            _purityStamps = _purityStampService.GetAll().ToList();
            _productGroups = _productService.GetProductGroups();

            // Combo cells store the Id and show the name, so the PurityId and UnitId values
            // written into rows display as text.
            var unitColumn = (DataGridViewComboBoxColumn)dgvSalesVoucher.Columns["Unit"];
            unitColumn.DataSource = _unitDetailsList;
            unitColumn.DisplayMember = "Unit";
            unitColumn.ValueMember = "Id";

            var purityColumn = (DataGridViewComboBoxColumn)dgvSalesVoucher.Columns["PurityStamp"];
            purityColumn.DataSource = _purityStamps;
            purityColumn.DisplayMember = "PurityName";
            purityColumn.ValueMember = "Id";

            // The next return number is shown from the start; ClearForm fetches it again after
            // each save or clear.
            txtVoucherNo.Text = _saleProductReturnsService.GenerateNextVoucherNo().ToString();
            // Selection colours equal the normal ones, so the current cell is not highlighted.
            dgvSalesVoucher.DefaultCellStyle.SelectionBackColor = dgvSalesVoucher.DefaultCellStyle.BackColor;
            dgvSalesVoucher.DefaultCellStyle.SelectionForeColor = Color.Black;

            // DisplayMember and ValueMember are set before DataSource so the first binding already
            // uses them; SelectedIndex -1 leaves no account chosen.
            cmbAccount.DisplayMember = "Name";
            cmbAccount.ValueMember = "Id";
            cmbAccount.DataSource = _accounts;
            cmbAccount.SelectedIndex = -1;

            EnableComboAutoSelect(cmbAccount);
            EnableComboAutoSelect(cmbInvoiceNo);

            // The invoice handler is detached while the full invoice list is bound so binding
            // cannot load products; _isLoading guards the same handler as a second barrier.
            cmbInvoiceNo.SelectedIndexChanged -=
    new EventHandler(cmbInvoiceNo_SelectedIndexChanged);

            LoadAllInvoices();

            cmbInvoiceNo.SelectedIndexChanged +=
                new EventHandler(cmbInvoiceNo_SelectedIndexChanged);

            // Marks date, account and invoice as required fields on screen.
            UtilityHelper.AddAsteriskToLabel(this, lblDate);
            UtilityHelper.AddAsteriskToLabel(this, lblAccount);
            UtilityHelper.AddAsteriskToLabel(this, lblInvoiceNumber);

            // These stops make the totals and buttons reachable; ProcessCmdKey chains them in a
            // fixed order on Enter/Tab.
            txtTotalFineGold.TabStop = true;
            txtTotalFineSilver.TabStop = true;
            txtTotalAmount.TabStop = true;
            txtDiscount.TabStop = true;
            txtTaxCharges.TabStop = true;
            txtFinalAmount.TabStop = true;
            btnSave.TabStop = true;
            btnNewVoucher.TabStop = true;
            btnPrint.TabStop = true;
            btnSaleReturn.TabStop = true;
            btnReceipt.TabStop = true;
            btnPrevious.TabStop = true;
            btnNext.TabStop = true;

            _isLoading = false; // Allow events to fire again

            // Final Focus Logic
            this.ActiveControl = dtpDate;
            // Focus is set now and again through BeginInvoke, which runs after the messages of the
            // form's first display, so the date picker keeps focus.
            dtpDate.Focus(); // Standard focus
            PositionHeading();
            this.BeginInvoke(new Action(() => {
                dtpDate.Focus();
            }));
        }

        /// <summary>
        /// Makes a combo editable with built-in autocomplete off, replacing it with
        /// ComboBox_KeyUp_Common; removing before adding keeps a single subscription if this is
        /// called twice.
        /// </summary>
        private void EnableComboAutoSelect(ComboBox cmb)
        {
            if (cmb == null)
                return;

            cmb.KeyUp -= ComboBox_KeyUp_Common;
            cmb.KeyUp += ComboBox_KeyUp_Common;

            cmb.DropDownStyle = ComboBoxStyle.DropDown;
            cmb.AutoCompleteMode = AutoCompleteMode.None;
            cmb.AutoCompleteSource = AutoCompleteSource.None;
        }

        /// <summary>
        /// Type-ahead for the header combos: after each key other than navigation or deletion it
        /// finds the first item starting with the typed text, selects it and highlights the
        /// completed tail. For "Ac" matching "Account1", SelectionStart becomes 2 and
        /// SelectionLength 6, so the next keystroke replaces the suggested part.
        /// </summary>
        private void ComboBox_KeyUp_Common(object sender, KeyEventArgs e)
        {
            try
            {
                var cmb = sender as ComboBox;

                if (cmb == null)
                    return;

                if (cmb.IsDisposed || !cmb.IsHandleCreated)
                    return;

                // Back and Delete are skipped so erasing text does not immediately complete it
                // again.
                if (e.KeyCode == Keys.Up ||
                    e.KeyCode == Keys.Down ||
                    e.KeyCode == Keys.Left ||
                    e.KeyCode == Keys.Right ||
                    e.KeyCode == Keys.Enter ||
                    e.KeyCode == Keys.Tab ||
                    e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
                    return;

                string text = cmb.Text;

                if (string.IsNullOrWhiteSpace(text))
                    return;

                // FindString is a case-insensitive prefix search returning -1 with no match, in
                // which case the text stays as typed.
                int index = cmb.FindString(text);

                if (index >= 0)
                {
                    cmb.SelectedIndex = index;

                    cmb.SelectionStart = text.Length;
                    cmb.SelectionLength = cmb.Text.Length - text.Length;

                    if (!cmb.DroppedDown)
                        cmb.DroppedDown = true;
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }


        /// <summary>
        /// Opening is deferred with BeginInvoke so it runs after the Enter event and the focus
        /// change that raised it have completed.
        /// </summary>
        private void ComboBox_Enter_Open(object sender, EventArgs e)
        {
            var cmb = sender as ComboBox;

            if (cmb != null)
            {
                this.BeginInvoke(new Action(() =>
                {
                    cmb.DroppedDown = true;
                }));
            }
        }

        /// <summary>
        /// Centres the heading with Left = (client width − label width) / 2; a client width of 1781
        /// and a label width of 501 give 640. AutoSize is turned off first so the fixed Width and
        /// Height are kept.
        /// </summary>
        private void PositionHeading()
        {
            lblVousher.AutoSize = false;
            lblVousher.TextAlign = ContentAlignment.MiddleCenter;

            lblVousher.Width = this.Px(500);
            lblVousher.Height = this.Px(40);

            lblVousher.Left = (this.ClientSize.Width - lblVousher.Width) / 2;
            lblVousher.Top = this.Px(10);

            lblVousher.Font = new Font("Segoe UI", 18F, FontStyle.Bold);
            lblVousher.ForeColor = Color.Black;
            lblVousher.BackColor = Color.Transparent;

            lblVousher.BringToFront();
            lblVousher.Visible = true;
        }

        /// <summary>
        /// Binds every sale voucher to the invoice combo with VoucherNo as both text and value, so
        /// SelectedValue is the sale voucher number; an empty or null result leaves the combo as it
        /// was.
        /// </summary>
        private void LoadAllInvoices()
        {
            var invoices = _saleProductVoucherService.GetAllVouchers();

            if (invoices != null && invoices.Any())
            {
                cmbInvoiceNo.DataSource = invoices;
                cmbInvoiceNo.DisplayMember = "VoucherNo";
                cmbInvoiceNo.ValueMember = "VoucherNo";
                // Index -1 leaves no invoice chosen, so nothing loads until the user picks one.
                cmbInvoiceNo.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// For combo cells the shared editing combo becomes a fixed list, gets the Enter/Tab
        /// handler once (remove then add, since the control is reused between cells) and starts
        /// with no selection.
        /// </summary>
        private void dgvSalesVoucher_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (dgvSalesVoucher.CurrentCell is DataGridViewComboBoxCell)
            {
                var combo = e.Control as ComboBox;
                if (combo != null)
                {
                    combo.DropDownStyle = ComboBoxStyle.DropDownList;

                    combo.KeyDown -= GridComboBox_KeyDown;
                    combo.KeyDown += GridComboBox_KeyDown;

                    combo.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Enter or Tab on the grid ends the edit and moves on after the event returns, so the
        /// committed value is in place before MoveToNextCellOrControl validates it.
        /// </summary>
        private void dgvSalesVoucher_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                dgvSalesVoucher.EndEdit();

                this.BeginInvoke(new Action(() =>
                {
                    MoveToNextCellOrControl();
                }));

                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Enter in a grid combo is two presses: the first opens the list and preselects item 0,
        /// the second writes the choice into the cell, commits and moves to the next cell. Tab
        /// skips the opening step and commits whatever is selected.
        /// </summary>
        private void GridComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            var combo = sender as ComboBox;

            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;

                if (!combo.DroppedDown)
                {
                    combo.DroppedDown = true;

                    if (combo.Items.Count > 0)
                        combo.SelectedIndex = 0;

                    return;
                }

                if (combo.SelectedItem != null)
                {
                    // For Unit and PurityStamp SelectedValue is the bound Id; LaborOn's list has
                    // no DataSource, so SelectedValue is null and the item text is written
                    // instead.
                    dgvSalesVoucher.CurrentCell.Value =
                        combo.SelectedValue ?? combo.SelectedItem;
                }

                combo.DroppedDown = false;
                dgvSalesVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);
                dgvSalesVoucher.EndEdit();

                this.BeginInvoke(new Action(() =>
                {
                    MoveToNextCellOrControl();
                }));
            }

            if (e.KeyCode == Keys.Tab)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;

                if (combo.SelectedItem != null)
                {
                    dgvSalesVoucher.CurrentCell.Value =
                        combo.SelectedValue ?? combo.SelectedItem;
                }

                combo.DroppedDown = false;
                dgvSalesVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);
                dgvSalesVoucher.EndEdit();

                this.BeginInvoke(new Action(() =>
                {
                    MoveToNextCellOrControl();
                }));
            }
        }

        /// <summary>
        /// Resets to a blank new return: id 0 so the next save inserts, a fresh number, today's
        /// date, an empty grid and zeroed totals. Clearing a chosen account runs
        /// cmbAccount_SelectedIndexChanged, which empties the invoice list until an account is
        /// picked again.
        /// </summary>
        private void ClearForm()
        {
            txtHiddenVoucherId.Text = "0";
            txtVoucherNo.Text = _saleProductReturnsService.GenerateNextVoucherNo().ToString();
            dtpDate.Value = DateTime.Today;
            dgvSalesVoucher.Rows.Clear();
            txtTotalAmount.Text = "0.00";
            txtTotalFineGold.Text = "0.00";
            txtTotalFineSilver.Text = "0.00";
            txtDiscount.Text = "0.00";
            txtTaxCharges.Text = "0.00";
            txtFinalAmount.Text = "0.00";
            cmbAccount.SelectedIndex = -1;
            cmbInvoiceNo.SelectedIndex = -1;
            dtpDate.Focus();
        }

        /// <summary>
        /// F10 reopens the saved return whose number is in the box; non-numeric text does nothing.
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
        /// Set while LoadVoucherByNo fills the form, so the account and invoice handlers neither
        /// rebind lists nor reload invoice products in response.
        /// </summary>
        private bool _isLoadingVoucher = false;
        /// <summary>
        /// Shows a saved return: rows come from its non-deleted details with Select unticked,
        /// totals come from the stored voucher fields, and afterwards every column but Select is
        /// read-only. The finally block clears the flag even when the voucher is not found.
        /// </summary>
        private void LoadVoucherByNo(int voucherNo)
        {
            _isLoadingVoucher = true;
            try
            {
                var voucher = _saleProductReturnsService.GetVoucherByNumber(voucherNo);
                if (voucher == null)
                {
                    MessageBox.Show("Voucher not found.");
                    return;
                }

                dgvSalesVoucher.Rows.Clear();
                txtVoucherNo.Text = voucher.VoucherNo.ToString();
                dtpDate.Value = voucher.VoucherDate;
                // These two assignments raise the combo handlers, which return early because
                // _isLoadingVoucher is set.
                cmbAccount.SelectedValue = voucher.AccountId;
                cmbInvoiceNo.SelectedValue = voucher.InvoiceNo;

                foreach (var entry in voucher.Details.Where(e => !e.IsDeleted))
                {
                    int rowIndex = dgvSalesVoucher.Rows.Add();
                    var row = dgvSalesVoucher.Rows[rowIndex];

                    var product = _products.FirstOrDefault(p => p.Id == entry.ProductId);

                    row.Cells["Select"].Value = false;
                    row.Cells["SerialNumb"].Value = entry.SN;
                    row.Cells["Product"].Value = product?.Name;
                    row.Cells["ProductGroup"].Value = product?.ProductGroups.Name;
                    row.Cells["PurityStamp"].Value = entry.PurityId;
                    row.Cells["Unit"].Value = entry.UnitId;
                    row.Cells["Pc"].Value = entry.Pc;
                    row.Cells["GrossWt"].Value = entry.GrossWt.ToString("0.000");
                    row.Cells["LessWt"].Value = "0.000";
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
                dgvSalesVoucher.RefreshEdit(); // Mono: row 1's S.N. cell went into edit before its value was set
                txtTotalAmount.Text = voucher.TotalAmount?.ToString("N2");
                txtTotalFineGold.Text = voucher.TotalFineGold?.ToString("N3");
                txtTotalFineSilver.Text = voucher.TotalFineSilver?.ToString("N3");
                txtDiscount.Text = voucher.Discount?.ToString("N2");
                txtTaxCharges.Text = voucher.TaxCharges?.ToString("N3");
                txtFinalAmount.Text = voucher.FinalReturnAmount?.ToString("N3");

                // Locking every other column makes the reopened return view-only;
                // LoadInvoiceProducts restores the designed read-only set when an invoice is
                // loaded again.
                foreach (DataGridViewColumn col in dgvSalesVoucher.Columns)
                {
                    if (col.Name == "Select")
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
        /// Choosing an account narrows the invoice combo to that account's sale vouchers and clears
        /// the grid and totals, since rows from another account's invoice no longer apply. Clearing
        /// the account empties the invoice list instead.
        /// </summary>
        private void cmbAccount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoadingVoucher)
                return;

            if (cmbAccount.SelectedValue == null)
            {
                cmbInvoiceNo.DataSource = null;
                cmbInvoiceNo.SelectedIndex = -1;
                return;
            }

            int accountId = Convert.ToInt32(cmbAccount.SelectedValue);

            var invoices = _saleProductVoucherService
                            .GetVouchersByAccount(accountId);

            // Detached so rebinding and resetting the index do not load products for whichever
            // invoice the binding selects first.
            cmbInvoiceNo.SelectedIndexChanged -=
                new EventHandler(cmbInvoiceNo_SelectedIndexChanged);

            cmbInvoiceNo.DataSource = null; // Break binding
            cmbInvoiceNo.DataSource = invoices;
            cmbInvoiceNo.DisplayMember = "VoucherNo";
            cmbInvoiceNo.ValueMember = "VoucherNo";
            cmbInvoiceNo.SelectedIndex = -1;

            cmbInvoiceNo.SelectedIndexChanged +=
                new EventHandler(cmbInvoiceNo_SelectedIndexChanged);

            // Clear Grid as well
            dgvSalesVoucher.Rows.Clear();
            txtTotalAmount.Text = "0.00";
            txtTotalFineGold.Text = "0.000";
            txtTotalFineSilver.Text = "0.000";
            txtDiscount.Text = "0.00";
            txtTaxCharges.Text = "0.00";
            txtFinalAmount.Text = "0.00";
        }

        /// <summary>
        /// Selecting an invoice sets the matching account and loads all of its returnable lines.
        /// The account handler is detached around that assignment, since running it would rebind
        /// the invoice list and lose this selection.
        /// </summary>
        private void cmbInvoiceNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns early during Load, during LoadVoucherByNo, and for the null SelectedValue
            // produced when the combo is cleared.
            if (_isLoading) return;
            if (_isLoadingVoucher) return;
            if (cmbInvoiceNo.SelectedValue == null)
                return;

            int voucherNo = Convert.ToInt32(cmbInvoiceNo.SelectedValue);

            var invoice = _saleProductVoucherService.GetVoucherByNumber(voucherNo);

            if (invoice != null)
            {
                cmbAccount.SelectedIndexChanged -=
               new EventHandler(cmbAccount_SelectedIndexChanged);

                // The account is taken from the invoice so the header always matches the lines
                // loaded below.
                cmbAccount.SelectedValue = invoice.AccountId;

                cmbAccount.SelectedIndexChanged +=
                    new EventHandler(cmbAccount_SelectedIndexChanged);

                LoadInvoiceProducts(voucherNo);
            }
        }

        /// <summary>
        /// Commits a dirty cell at once; for the Select checkbox this makes the new tick the cell
        /// value before focus leaves, so CellValueChanged recalculates totals immediately.
        /// </summary>
        private void dgvSalesVoucher_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgvSalesVoucher.IsCurrentCellDirty)
                dgvSalesVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Ticking Select unlocks Pc, GrossWt, LessWt and Rate on that row, colours them light
        /// yellow and moves into Pc; unticking locks them and turns them white. EndEdit first makes
        /// the checkbox value the one just clicked.
        /// </summary>
        private void dgvSalesVoucher_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            var grid = dgvSalesVoucher;
            var row = grid.Rows[e.RowIndex];

            if (grid.Columns[e.ColumnIndex].Name == "Select")
            {
                grid.EndEdit();

                bool isSelected = Convert.ToBoolean(row.Cells["Select"].Value);

                row.Cells["Pc"].ReadOnly = !isSelected;
                row.Cells["GrossWt"].ReadOnly = !isSelected;
                row.Cells["LessWt"].ReadOnly = !isSelected;
                row.Cells["Rate"].ReadOnly = !isSelected;

                var color = isSelected ? Color.LightYellow : Color.White;
                row.Cells["Pc"].Style.BackColor = color;
                row.Cells["GrossWt"].Style.BackColor = color;
                row.Cells["LessWt"].Style.BackColor = color;
                row.Cells["Rate"].Style.BackColor = color;

                if (isSelected)
                {
                    grid.CurrentCell = row.Cells["Pc"];
                    grid.BeginEdit(true);
                }
            }
        }

        /// <summary>
        /// Recomputes a row after a cell edit in stages keyed on the column: net weight, remaining
        /// weight, rounding, per-gram rate, labor, fine metal, then amount and totals.
        /// LoadInvoiceProducts also calls it directly for the Rate column to set up each row's rate
        /// Tag.
        /// </summary>
        private void dgvSalesVoucher_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            DataGridViewRow row = dgvSalesVoucher.Rows[e.RowIndex];
            string columnName = dgvSalesVoucher.Columns[e.ColumnIndex].Name;

            // Net weight is gross minus less, floored at zero, all rounded to 3 places; 10.5 −
            // 0.75 gives 9.75, while 1 − 2 gives 0. Text that does not parse counts as 0.
            if (columnName == "GrossWt" || columnName == "LessWt")
            {
                decimal gross;
                decimal less;

                decimal.TryParse(Convert.ToString(row.Cells["GrossWt"].Value), out gross);
                decimal.TryParse(Convert.ToString(row.Cells["LessWt"].Value), out less);

                row.Cells["GrossWt"].Value = Math.Round(gross, 3);
                row.Cells["LessWt"].Value = Math.Round(less, 3);

                decimal net = gross - less;
                if (net < 0) net = 0;

                row.Cells["NetWt"].Value = Math.Round(net, 3);

                row.Cells["NetWt"].ReadOnly = true;
                row.Cells["NetWt"].Style.BackColor = Color.LightGray;
            }

            // Remaining weight is measured from NetWt.Tag, the returnable weight captured at load,
            // so edits do not compound: with Tag 12, entering 5 shows 7 and then changing it to 8
            // shows 4. Rows without a Tag use the RemainingWt cell. Returning more than that
            // colours the cell red and leaves a negative remainder, which btnSave_Click rejects.
            if (columnName == "GrossWt")
            {
                decimal grossWt;
                decimal soldWt;

                decimal.TryParse(
                    Convert.ToString(row.Cells["GrossWt"].Value),
                    out grossWt
                );

                decimal.TryParse(
                    Convert.ToString(row.Cells["NetWt"].Tag ?? row.Cells["RemainingWt"].Value),
                    out soldWt
                );

                decimal remainingWt = soldWt-grossWt;
                row.Cells["RemainingWt"].Value = Math.Round(remainingWt, 3);
                if (grossWt > soldWt)
                {
                    row.Cells["GrossWt"].Style.BackColor = Color.Red;
                }
                else
                {
                    row.Cells["GrossWt"].Style.BackColor = Color.White;
                }
            }


            // Tounch and Wastage are rounded to 2 places only when they parse; other text stays as
            // typed.
            if (columnName == "Tounch" || columnName == "Wastage")
            {
                decimal val;
                if (decimal.TryParse(Convert.ToString(row.Cells[columnName].Value), out val))
                {
                    row.Cells[columnName].Value = Math.Round(val, 2);
                }
            }

            // The typed rate is kept for display; for Gold or Silver products in a "gm" or "gram"
            // unit it is divided by 10 and stored in the cell's Tag, which RecalculateRow prefers
            // over the Value. For example 6000 for a gold product in grams gives a Tag of 600;
            // other metals or units keep the typed rate.
            if (columnName == "Rate")
            {
                decimal originalRate;
                if (decimal.TryParse(Convert.ToString(row.Cells["Rate"].Value), out originalRate))
                {
                    string unitName = "";
                    var unitCell = row.Cells["Unit"] as DataGridViewComboBoxCell;

                    if (unitCell != null && unitCell.Value != null)
                    {
                        var u = _unitDetailsList.FirstOrDefault(x => x.Id == (int)unitCell.Value);
                        if (u != null)
                        {
                            unitName = u.Unit;
                        }
                    }

                    // MetalType comes from the product's group, found by exact product name; an
                    // unknown product or group gives an empty string and no conversion.
                    string metalType = _products.FirstOrDefault(p => p.Name == Convert.ToString(row.Cells["Product"].Value))?.ProductGroups?.MetalType ?? "";

                    decimal convertedRate = originalRate;

                    if (!string.IsNullOrEmpty(metalType))
                    {
                        if (metalType.Equals("Gold", StringComparison.OrdinalIgnoreCase) ||
                            metalType.Equals("Silver", StringComparison.OrdinalIgnoreCase))
                        {
                            if (unitName.Equals("gm", StringComparison.OrdinalIgnoreCase) ||
                                unitName.Equals("gram", StringComparison.OrdinalIgnoreCase))
                            {
                                convertedRate = originalRate / 10m;
                            }
                        }

                    }

                    row.Cells["Rate"].Tag = convertedRate;
                }

            }

            // Labor is recomputed whenever something it depends on changes. With LaborOn "Wt." it
            // is NetWt times LaborCharge rounded to 2 places, for example 9.75 × 100 = 975.00; an
            // empty LaborOn gives 0.
            if (columnName == "LaborCharge" || columnName == "LaborOn" ||
                columnName == "GrossWt" || columnName == "LessWt" || columnName == "Pc")
            {
                decimal laborRate;
                decimal.TryParse(Convert.ToString(row.Cells["LaborCharge"].Value), out laborRate);

                string laborOn = Convert.ToString(row.Cells["LaborOn"].Value);

                decimal net;
                decimal.TryParse(Convert.ToString(row.Cells["NetWt"].Value), out net);

                decimal pc;
                decimal.TryParse(Convert.ToString(row.Cells["Pc"].Value), out pc);

                decimal calcLabor = 0;

                if (!string.IsNullOrEmpty(laborOn))
                {
                    if (laborOn == "Wt.")
                        calcLabor = net * laborRate;
                    else if (laborOn == "Pc")
                        calcLabor = pc * laborRate;
                }

                row.Cells["TotalLaborCharge"].Value = Math.Round(calcLabor, 2);
            }

            // Fine metal is NetWt × (Tounch + Wastage) / 100 rounded to 3 places, with Tounch
            // taken as 100 when it does not parse; 10 × (91.6 + 2) / 100 = 9.360. The value goes
            // to FineGold or FineSilver by MetalType and the other is set to 0; with no MetalType
            // both keep their current values.
            if (columnName == "GrossWt" || columnName == "LessWt" ||
                 columnName == "Tounch" || columnName == "Wastage")
            {
                decimal finalNetWt;
                decimal.TryParse(Convert.ToString(row.Cells["NetWt"].Value), out finalNetWt);

                decimal purity = 100m;
                if (decimal.TryParse(Convert.ToString(row.Cells["Tounch"].Value), out decimal tValue))
                {
                    purity = tValue;
                }

                decimal wastage;
                decimal.TryParse(Convert.ToString(row.Cells["Wastage"].Value), out wastage);

                decimal totalPercentage = purity + wastage;

                string productName = Convert.ToString(row.Cells["Product"].Value);

                string metalType = _products.FirstOrDefault(p => p.Name == productName)?
                    .ProductGroups?.MetalType ?? "";

                if (!string.IsNullOrEmpty(metalType))
                {
                    decimal fineValue = Math.Round(finalNetWt * (totalPercentage / 100m), 3);

                    if (metalType.Equals("Gold", StringComparison.OrdinalIgnoreCase))
                    {
                        row.Cells["FineGold"].Value = fineValue;
                        row.Cells["FineSilver"].Value = 0;
                    }
                    else if (metalType.Equals("Silver", StringComparison.OrdinalIgnoreCase))
                    {
                        row.Cells["FineSilver"].Value = fineValue;
                        row.Cells["FineGold"].Value = 0;
                    }
                }
            }

            // Amount and totals are refreshed after every edit, including columns none of the
            // stages above handle.
            RecalculateRow(row);
            RecalculateTotals();
        }

        /// <summary>
        /// Also recalculates when these cells change outside an edit, such as the writes to GrossWt
        /// and LessWt made in CellEndEdit and the committed Select ticks.
        /// </summary>
        private void dgvSalesVoucher_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                string columnName = dgvSalesVoucher.Columns[e.ColumnIndex].Name;
                if (columnName == "Pc" || columnName == "GrossWt" || columnName == "LessWt" || columnName == "Rate" || columnName == "Select")
                {
                    RecalculateRow(dgvSalesVoucher.Rows[e.RowIndex]);
                    RecalculateTotals();
                }
            }
        }

        /// <summary>
        /// Amount = fine metal × rate + total labor, rounded to 2 places; fine gold is used when
        /// positive, otherwise fine silver, and the rate is the per-gram Tag when set, else the
        /// cell text. FineGold 9.36 with Tag 600 and labor 975 gives 5616 + 975 = 6591.00. Any
        /// conversion error leaves the row unchanged.
        /// </summary>
        private void RecalculateRow(DataGridViewRow row)
        {
            try
            {
                decimal fineGold = 0;
                decimal fineSilver = 0;
                decimal laborCharge = 0;

                decimal.TryParse(Convert.ToString(row.Cells["FineGold"].Value), out fineGold);
                decimal.TryParse(Convert.ToString(row.Cells["FineSilver"].Value), out fineSilver);
                decimal.TryParse(Convert.ToString(row.Cells["TotalLaborCharge"].Value), out laborCharge);

                decimal rate = 0;
                if (row.Cells["Rate"].Tag != null)
                {
                    rate = Convert.ToDecimal(row.Cells["Rate"].Tag);
                }
                else
                {
                    decimal.TryParse(Convert.ToString(row.Cells["Rate"].Value), out rate);
                }

                decimal netWt = fineGold > 0 ? fineGold : fineSilver;

                decimal amt = (netWt * rate) + laborCharge;

                row.Cells["Amount"].Value = Math.Round(amt, 2);

                row.Cells["Amount"].ReadOnly = true;
                row.Cells["Amount"].Style.BackColor = Color.LightGray;

            }
            catch
            {
            }
        }

        /// <summary>
        /// Sums Amount, FineGold and FineSilver over ticked rows, takes the discount percent off
        /// the amount and adds the tax percent to the discounted value. A total of 10000 with Disc.
        /// 2 and tax 3 gives 10000 − 200 = 9800, plus 294, so 10094.00.
        /// </summary>
        private void RecalculateTotals()
        {
            decimal totalAmount = 0m, totalFineGold = 0m, totalFineSilver = 0m;

            foreach (DataGridViewRow row in dgvSalesVoucher.Rows)
            {
                // Unticked rows add nothing even though they show amounts carried over from the
                // sale line.
                if (row.IsNewRow || !Convert.ToBoolean(row.Cells["Select"].Value)) continue;

                decimal.TryParse(Convert.ToString(row.Cells["Amount"].Value), out decimal amt);
                decimal.TryParse(Convert.ToString(row.Cells["FineGold"].Value), out decimal fg);
                decimal.TryParse(Convert.ToString(row.Cells["FineSilver"].Value), out decimal fs);

                totalAmount += amt;
                totalFineGold += fg;
                totalFineSilver += fs;
            }

            txtTotalAmount.Text = totalAmount.ToString("0.00");
            txtTotalFineGold.Text = totalFineGold.ToString("0.000");
            txtTotalFineSilver.Text = totalFineSilver.ToString("0.000");

            // -----------------------------
            // ⭐ Discount Calculation
            // -----------------------------
            decimal discount = decimal.TryParse(txtDiscount.Text, out decimal d) ? d : 0;
            decimal tax = decimal.TryParse(txtTaxCharges.Text, out decimal tx) ? tx : 0;

            // Both percentages sit in read-only boxes filled from the sale invoice by
            // FillGridFromInvoice; text that does not parse counts as 0.
            decimal discountAmt = (totalAmount * discount) / 100;
            decimal priceAfterDiscount = totalAmount - discountAmt;

            decimal taxAmt = (priceAfterDiscount * tax) / 100;
            decimal finalAmount = priceAfterDiscount + taxAmt;

            txtFinalAmount.Text = finalAmount.ToString("0.00");
        }

        /// <summary>
        /// Opens the product picker for the chosen invoice with the products already in the grid
        /// pre-ticked, so lines can be added or dropped; nothing happens with no invoice selected.
        /// </summary>
        private void btnAddProducts_Click(object sender, EventArgs e)
        {
            if (cmbInvoiceNo.SelectedValue == null) return;

            int voucherNo = Convert.ToInt32(cmbInvoiceNo.SelectedValue);

            var preSelected = dgvSalesVoucher.Rows
                      .Cast<DataGridViewRow>()
                      .Where(r => r.Cells["Product"].Value != null)
                      .Select(r => r.Cells["Product"].Value.ToString())
                      .ToList();

            FillGridFromInvoice(voucherNo, preSelected);

        }

        /// <summary>
        /// Fetches the sale invoice, copies its date, discount and tax to the form and offers its
        /// non-deleted product names in a popup; a Yes result reloads the grid with only the chosen
        /// products. While a saved return is loading it only clears _isLoadingVoucher and returns.
        /// </summary>
        private void FillGridFromInvoice(int voucherNo, List<string> preSelectedProducts = null)
        {
            if (_isLoadingVoucher)
            {
                _isLoadingVoucher = false;
                return;
            }

            var voucher = _saleProductVoucherService.GetVoucherByNumber(voucherNo);

            if (voucher == null)
            {
                MessageBox.Show("Voucher not found.");
                return;
            }

            cmbInvoiceNo.SelectedValue = voucherNo;
            dtpDate.Value = voucher.VoucherDate;
            txtDiscount.Text = voucher.Discount?.ToString("N2");
            txtTaxCharges.Text = voucher.TaxCharges?.ToString("N3");

            var details = voucher.Details.Where(d => !d.IsDeleted).ToList();

            if (details.Count == 0)
            {
                MessageBox.Show("Product Not Found.");
                return;
            }

            preSelectedProducts = preSelectedProducts ?? new List<string>();

            // A detail without a loaded Product is listed as "ProductId-<id>"; the chosen names
            // are matched against entry.Product?.Name in LoadInvoiceProducts.
            using (var popupForm = new InvoiceProductsPopupForm(
                details.Select(d => d.Product != null ? d.Product.Name : $"ProductId-{d.ProductId}").ToList(),
                preSelectedProducts))
            {
                if (popupForm.ShowDialog() == DialogResult.Yes)
                    LoadInvoiceProducts(voucherNo, popupForm.SelectedProducts);
            }
        }

        /// <summary>
        /// Builds the voucher header from the form and one detail per ticked row, then saves both
        /// through the returns service. Success clears the form for a new return; a service
        /// exception is shown and the entries stay on screen.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!ValidateFormInputs()) return;

            // An id above 0 in the hidden box marks an update of that voucher; otherwise Id 0 asks
            // for a new one.
            int voucherId = int.TryParse(txtHiddenVoucherId.Text, out int vid) ? vid : 0;
            bool isUpdate = voucherId > 0;

            // The number on screen is used as is; only unparseable text makes it ask the service
            // for the next number.
            int voucherNo = int.TryParse(txtVoucherNo.Text, out int vno)
                                ? vno : _saleProductReturnsService.GenerateNextVoucherNo();

            // Discount and tax are stored as the percentages shown, not as the amounts computed
            // from them.
            var voucher = new SaleProductReturnVoucher
            {
                Id = isUpdate ? voucherId : 0,
                VoucherDate = dtpDate.Value,
                AccountId = ((Accounts)cmbAccount.SelectedItem).Id,
                VoucherNo = voucherNo,
                InvoiceNo = Convert.ToInt32(cmbInvoiceNo.SelectedValue),
                Discount = decimal.TryParse(txtDiscount.Text, out decimal dis) ? dis : 0,
                TaxCharges = decimal.TryParse(txtTaxCharges.Text, out decimal tax) ? tax : 0,
                IsDeleted = false
            };

            List<SaleProductReturnVoucherDetail> entries = new();

            foreach (DataGridViewRow row in dgvSalesVoucher.Rows)
            {
                if (row.IsNewRow) continue;
                if (!Convert.ToBoolean(row.Cells["Select"].Value)) continue; // only the lines ticked for return
                // A ticked row with no product ends the loop, so no row after it is added to the
                // entries.
                if (row.Cells["Product"].Value == null || string.IsNullOrWhiteSpace(row.Cells["Product"].Value.ToString())) break;
                string productName = Convert.ToString(row.Cells["Product"].Value);
                var product = _products.FirstOrDefault(p => p.Name.Equals(productName, StringComparison.OrdinalIgnoreCase));

                decimal grossWt = GetDecimalSafe(row.Cells["GrossWt"].Value);
                // Returnable weight is NetWt.Tag, or the RemainingWt cell for rows without a Tag;
                // exceeding it stops the whole save before anything is written. Tag 12 with
                // GrossWt 12.5 shows "You can only return 12 gm."
                decimal remaining = row.Cells["NetWt"].Tag != null ? Convert.ToDecimal(row.Cells["NetWt"].Tag) : Convert.ToDecimal(row.Cells["RemainingWt"].Value);

                if (grossWt > remaining)
                {
                    MessageBox.Show($"You can only return {remaining:0.###} gm.","Invalid Return",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return;
                }
                // SN falls back to the position among the collected entries; Tounch and Wastage
                // keep 2 decimals, weights 3 and money 2.
                var entry = new SaleProductReturnVoucherDetail
                {
                    SN = GetIntSafe(row.Cells["SerialNumb"].Value) ?? entries.Count + 1,
                    ProductId = product?.Id ?? 0,
                    ProductGroupId = product?.ProductGroupId ?? 0,
                    PurityId = GetIntSafe(row.Cells["PurityStamp"].Value) ?? 0,
                    UnitId = GetIntSafe(row.Cells["Unit"].Value) ?? 0,
                    Pc = GetIntSafe(row.Cells["Pc"].Value),
                    GrossWt = GetDecimalSafe(row.Cells["GrossWt"].Value),
                    LessWt = GetDecimalSafe(row.Cells["LessWt"].Value),
                    NetWt = GetDecimalSafe(row.Cells["NetWt"].Value),
                    Tounch = GetDecimalSafe(row.Cells["Tounch"].Value, 2),
                    Wastage = GetDecimalSafe(row.Cells["Wastage"].Value, 2),
                    Labor = row.Cells["LaborCharge"].Value != null ? Math.Round(Convert.ToDecimal(row.Cells["LaborCharge"].Value), 2) : (decimal?)null,
                    LaborOn = row.Cells["LaborOn"].Value?.ToString(),
                    TotalLaborCharge = row.Cells["TotalLaborCharge"].Value != null ? Math.Round(Convert.ToDecimal(row.Cells["TotalLaborCharge"].Value), 2) : (decimal?)null,
                    Rate = Math.Round(Convert.ToDecimal(row.Cells["Rate"].Value), 2),
                    FineGold = row.Cells["FineGold"].Value != null ? Math.Round(Convert.ToDecimal(row.Cells["FineGold"].Value), 3) : (decimal?)null,
                    FineSilver = row.Cells["FineSilver"].Value != null ? Math.Round(Convert.ToDecimal(row.Cells["FineSilver"].Value), 3) : (decimal?)null,
                    Amount = Math.Round(Convert.ToDecimal(row.Cells["Amount"].Value), 2),
                    IsDeleted = false
                };

                entries.Add(entry);
            }

            try
            {
                _saleProductReturnsService.SaveVoucher(voucher,entries);

                MessageBox.Show("Voucher saved successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ClearForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error while saving: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Requires an account, an invoice and at least one ticked row; each failure shows a
        /// message and stops the save.
        /// </summary>
        private bool ValidateFormInputs()
        {
            DateTime? voucherDate = dtpDate.Value;
            if (cmbAccount.SelectedValue == null || cmbAccount.SelectedIndex == -1)
            {
                MessageBox.Show("Please select an Account.");
                cmbAccount.Focus();
                return false;
            }

            if (cmbInvoiceNo.SelectedValue == null)
            {
                MessageBox.Show("Please select an Invoice Number");
                cmbAccount.Focus();
                return false;
            }

            if (!dgvSalesVoucher.Rows.Cast<DataGridViewRow>().Any(r => Convert.ToBoolean(r.Cells["Select"].Value)))
            {
                MessageBox.Show("Please select at least one Item.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Steps to the saved return before the number on screen; a service result of 0 or less
        /// means there is none.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (int.TryParse(txtVoucherNo.Text, out int currentVoucherNo))
            {
                int prevNo = _saleProductReturnsService.GetPreviousVoucherNo(currentVoucherNo);
                if (prevNo > 0) LoadVoucherByNo(prevNo);
                else MessageBox.Show("No previous voucher found.");
            }
        }

        /// <summary>
        /// Steps to the saved return after the number on screen; a service result of 0 or less
        /// means there is none.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (int.TryParse(txtVoucherNo.Text, out int currentVoucherNo))
            {
                int nextNo = _saleProductReturnsService.GetNextVoucherNo(currentVoucherNo);
                if (nextNo > 0) LoadVoucherByNo(nextNo);
                else MessageBox.Show("No next voucher found.");
            }
        }

        /// <summary>
        /// Null or blank gives null so callers can supply a default with ??; other values go
        /// through Convert.ToInt32, so 3 and "3" both give 3.
        /// </summary>
        private int? GetIntSafe(object value)
        {
            if (value == null || string.IsNullOrWhiteSpace(value.ToString()))
                return null;

            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Null or blank gives 0; otherwise the value is converted with the current culture and
        /// rounded to scale places, so "1.23456" at scale 3 gives 1.235 where '.' is the decimal
        /// separator.
        /// </summary>
        private decimal GetDecimalSafe(object value, int scale = 3)
        {
            if (value == null || string.IsNullOrWhiteSpace(value.ToString()))
                return 0;

            return Math.Round(
                Convert.ToDecimal(value, System.Globalization.CultureInfo.CurrentCulture),
                scale);
        }

        /// <summary>
        /// Opens the sale form from the service container as a modal dialog; this form waits until
        /// it closes.
        /// </summary>
        private void btnSaleReturn_Click(object sender, EventArgs e)
        {
            var form = _serviceProvider.GetRequiredService<SaleProductForm>();
            form.ShowDialog();
        }

        /// <summary>
        /// Opens the payment voucher form from the service container as a modal dialog.
        /// </summary>
        private void btnReceipt_Click(object sender, EventArgs e)
        {
            var form = _serviceProvider.GetRequiredService<PaymentVoucherForm>();
            form.ShowDialog();

        }

        private void dgvSalesVoucher_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Fills the grid with the invoice lines that still have weight to return, optionally
        /// limited to named products. Each row shows sold and remaining weight, keeps the remaining
        /// weight in NetWt.Tag for the checks in CellEndEdit and btnSave_Click, starts with zero
        /// return weights and copies the sale line's other values. Sold 20 with 8 already returned
        /// shows 12; a fully returned product is left out.
        /// </summary>
        private void LoadInvoiceProducts(int invoiceNo, List<string> products = null)
        {
            dgvSalesVoucher.Rows.Clear();
            foreach (DataGridViewColumn col in dgvSalesVoucher.Columns) // back to as designed: a voucher opened by Previous/Next locked them
                col.ReadOnly = col.Name == "SoldWt" || col.Name == "RemainingWt" || col.Name == "TotalLaborCharge";

           
            // Lines come from the sale invoice service, while sold and returned quantities are
            // fetched per product from the returns service.
            var details = _saleProductVoucherService.GetProductsByInvoice(invoiceNo);

            foreach (var entry in details)
            {
                // With a product list, lines whose product name is not in it are skipped; a null
                // list keeps every line.
                if (products != null && !products.Contains(entry.Product?.Name)) continue;
                int productId = entry.ProductId ?? 0;

                decimal soldQty = _saleProductReturnsService.GetSoldQty(invoiceNo, productId);

                decimal returnedQty = _saleProductReturnsService
                    .GetAlreadyReturnedQty(invoiceNo, productId);

                decimal remainingQty = soldQty - returnedQty;

                // A remainder of zero or below means nothing is left to return, so the line is not
                // shown.
                if (remainingQty <= 0)
                    continue;

                int rowIndex = dgvSalesVoucher.Rows.Add();
                var row = dgvSalesVoucher.Rows[rowIndex];

                row.Cells["SerialNumb"].Value = entry.SN;
                row.Cells["Product"].Value = entry.Product?.Name;
                row.Cells["ProductGroup"].Value = entry.Product?.ProductGroups?.Name;
                row.Cells["PurityStamp"].Value = entry.PurityId;
                row.Cells["Unit"].Value = entry.UnitId;


                row.Cells["Pc"].Value = entry.Pc;

                row.Cells["SoldWt"].Value = soldQty.ToString("0.000");
                row.Cells["RemainingWt"].Value = remainingQty.ToString("0.000");

                row.Cells["GrossWt"].Value = "0.000";
                row.Cells["LessWt"].Value = "0.000";
                row.Cells["NetWt"].Value = "0.000";
                // Tag keeps the returnable weight as a number, while the RemainingWt cell text
                // changes as return weight is entered.
                row.Cells["NetWt"].Tag = remainingQty;
                row.Cells["Tounch"].Value = entry.Tounch.ToString("0.00");
                row.Cells["Wastage"].Value = entry.Wastage.ToString("0.00");
                row.Cells["LaborCharge"].Value = entry.Labor?.ToString("0.00");
                row.Cells["LaborOn"].Value = entry.LaborOn;
                row.Cells["TotalLaborCharge"].Value = entry.TotalLaborCharge?.ToString("0.00");

                row.Cells["Rate"].Value = entry.Rate.ToString("0.00");
                row.Cells["FineGold"].Value = entry.FineGold?.ToString("0.000");
                row.Cells["FineSilver"].Value = entry.FineSilver?.ToString("0.000");
                row.Cells["Amount"].Value = entry.Amount.ToString("0.00");
                // The call also recomputes Amount from the sale line's fine metal and the per-gram
                // rate; totals stay 0 because no row is ticked yet.
                dgvSalesVoucher_CellEndEdit(dgvSalesVoucher, new DataGridViewCellEventArgs(dgvSalesVoucher.Columns["Rate"].Index, rowIndex)); // the per-gram rate, as when Rate is typed
            }
            dgvSalesVoucher.RefreshEdit(); // Mono: row 1's S.N. cell went into edit before its value was set
        }

        /// <summary>
        /// Only the shown text of Rate changes, to for example "6000.00 /gm"; the cell Value stays
        /// numeric, so parsing elsewhere is unaffected. Values that already contain "/gm" or do not
        /// parse are left alone.
        /// </summary>
        private void dgvSalesVoucher_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dgvSalesVoucher.Columns[e.ColumnIndex].Name == "Rate" && e.Value != null)
            {
                string valStr = e.Value.ToString();
                decimal val;
                if (!valStr.Contains("/gm") && decimal.TryParse(valStr, out val))
                {
                    e.Value = val.ToString("0.00") + " /gm";
                    e.FormattingApplied = true;
                }
            }
        }

        /// <summary>
        /// Form-wide keys: Enter or Tab without modifiers walks a fixed chain through the totals
        /// and buttons, ends grid edits and moves on, and requires an invoice and an account before
        /// leaving those combos. Escape closes the form, Delete removes the current grid row after
        /// confirmation, and F2 commits the grid and saves.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter || keyData == Keys.Tab)
            {
                if (txtTotalFineGold.Focused) { txtTotalFineSilver.Focus(); return true; }
                if (txtTotalFineSilver.Focused) { txtTotalAmount.Focus(); return true; }
                if (txtTotalAmount.Focused) { txtDiscount.Focus(); return true; }
                if (txtDiscount.Focused) { txtTaxCharges.Focus(); return true; }
                if (txtTaxCharges.Focused) { txtFinalAmount.Focus(); return true; }
                if (txtFinalAmount.Focused) { btnSave.Focus(); return true; }

                if (btnSave.Focused) { btnNewVoucher.Focus(); return true; }
                if (btnNewVoucher.Focused) { btnPrint.Focus(); return true; }
                if (btnPrint.Focused) { btnSaleReturn.Focus(); return true; }
                if (btnSaleReturn.Focused) { btnReceipt.Focus(); return true; }
                if (btnReceipt.Focused) { btnPrevious.Focus(); return true; }
                if (btnPrevious.Focused) { btnNext.Focus(); return true; }
                if (btnNext.Focused) { dtpDate.Focus(); return true; }

                // ContainsFocus also covers the grid's editing controls; the move is deferred so
                // the value ended by EndEdit is committed before validation.
                if (dgvSalesVoucher.ContainsFocus)
                {
                    dgvSalesVoucher.EndEdit();

                    this.BeginInvoke(new Action(() =>
                    {
                        MoveToNextCellOrControl();
                    }));

                    return true;
                }



                // An invoice must be chosen before moving on, otherwise focus stays here; with one
                // chosen, focus goes to the account combo with its list open.
                if (cmbInvoiceNo.Focused)
                {
                    if (cmbInvoiceNo.SelectedIndex == -1 || cmbInvoiceNo.SelectedValue == null)
                    {
                        MessageBox.Show(
                            "Please Select Invoice First",
                            "Validation",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);

                        cmbInvoiceNo.Focus();
                        return true;
                    }

                    cmbAccount.Focus();
                    cmbAccount.DroppedDown = true;
                    return true;
                }


                // With an account chosen, Enter/Tab jumps into the first editable grid cell.
                if (cmbAccount.Focused)
                {
                    if (cmbAccount.SelectedIndex == -1 || cmbAccount.SelectedValue == null)
                    {
                        MessageBox.Show(
                            "Please Select Account",
                            "Validation",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);

                        cmbAccount.Focus();
                        return true;
                    }

                    MoveFocusToGridFirstCell();
                    return true;
                }

                // Any other control passes focus to the next tab stop, wrapping from the last to
                // the first.
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
                return true;
            }

            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }

            // Only a row index inside the grid is removed, and only on Yes; the key is consumed
            // either way so the grid does not act on it.
            if (keyData == Keys.Delete && dgvSalesVoucher.ContainsFocus && dgvSalesVoucher.CurrentCell != null)
            {
                int row = dgvSalesVoucher.CurrentCell.RowIndex;
                if (row >= 0 && row < dgvSalesVoucher.Rows.Count)
                {
                    if (MessageBox.Show("Remove selected row ?", "Confirm",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (!dgvSalesVoucher.Rows[row].IsNewRow)
                            dgvSalesVoucher.Rows.RemoveAt(row);
                    }
                }
                return true;
            }

            // F2 saves from anywhere; pending grid edits are ended and committed first so the last
            // typed value is included.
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
        /// Checks the cell being left: GrossWt, Tounch and Rate must hold a number greater than 0.
        /// On failure it shows a message and then returns the user to that cell in edit mode with
        /// the caret at the end; other columns always pass.
        /// </summary>
        private bool ValidateCurrentCell()
        {
            if (dgvSalesVoucher.CurrentCell == null)
                return true;

            var row = dgvSalesVoucher.CurrentRow;
            var cell = dgvSalesVoucher.CurrentCell;

            string colName = cell.OwningColumn.Name;

            if (colName == "GrossWt")
            {
                if (cell.Value == null ||
                    !decimal.TryParse(cell.Value.ToString(), out decimal val) ||
                    val <= 0)
                {
                    _invalidCell = cell;

                    MessageBox.Show(
                        "Return Weight is mandatory.",
                        "Validation",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    // Deferred with BeginInvoke, so the refocus runs after the current key event
                    // has been fully handled.
                    BeginInvoke(new Action(() =>
                    {
                        dgvSalesVoucher.CurrentCell = _invalidCell;
                        dgvSalesVoucher.Focus();

                        dgvSalesVoucher.BeginEdit(true);

                        var txt = dgvSalesVoucher.EditingControl as TextBox;
                        if (txt != null)
                        {
                            txt.Focus();
                            txt.SelectionStart = txt.Text.Length;
                        }
                    }));

                    return false;
                }
            }


            if (colName == "Tounch")
            {
                if (cell.Value == null ||
                    !decimal.TryParse(cell.Value.ToString(), out decimal val) ||
                    val <= 0)
                {
                    _invalidCell = cell;

                    MessageBox.Show(
                        "Tounch is mandatory.",
                        "Validation",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    BeginInvoke(new Action(() =>
                    {
                        dgvSalesVoucher.CurrentCell = _invalidCell;
                        dgvSalesVoucher.Focus();

                        dgvSalesVoucher.BeginEdit(true);

                        var txt = dgvSalesVoucher.EditingControl as TextBox;
                        if (txt != null)
                        {
                            txt.Focus();
                            txt.SelectionStart = txt.Text.Length;
                        }
                    }));

                    return false;
                }
            }

            if (colName == "Rate")
            {
                if (cell.Value == null ||
                    !decimal.TryParse(cell.Value.ToString(), out decimal val) ||
                    val <= 0)
                {
                    _invalidCell = cell;

                    MessageBox.Show(
                        "Rate is mandatory.",
                        "Validation",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    BeginInvoke(new Action(() =>
                    {
                        dgvSalesVoucher.CurrentCell = _invalidCell;
                        dgvSalesVoucher.Focus();

                        dgvSalesVoucher.BeginEdit(true);

                        var txt = dgvSalesVoucher.EditingControl as TextBox;
                        if (txt != null)
                        {
                            txt.Focus();
                            txt.SelectionStart = txt.Text.Length;
                        }
                    }));

                    return false;
                }
            }


            return true;
        }
        /// <summary>
        /// Enter/Tab move: validate the current cell, then go to the next editable cell to the
        /// right, else the first editable cell of the next row, else to the Total Fine Gold box. A
        /// failed check leaves the current cell in place.
        /// </summary>
        private void MoveToNextCellOrControl()
        {
           
            if (!ValidateCurrentCell())
                return;

            if (dgvSalesVoucher.CurrentCell == null)
                return;

            int currentRow = dgvSalesVoucher.CurrentCell.RowIndex;

            for (int col = dgvSalesVoucher.CurrentCell.ColumnIndex + 1; col < dgvSalesVoucher.Columns.Count; col++)
            {
                if (IsEditableCell(currentRow, col))
                {
                    dgvSalesVoucher.Focus();
                    dgvSalesVoucher.CurrentCell = dgvSalesVoucher.Rows[currentRow].Cells[col];
                    dgvSalesVoucher.BeginEdit(true);
                    return;
                }
            }

            if (currentRow + 1 < dgvSalesVoucher.Rows.Count)
            {
                for (int col = 0; col < dgvSalesVoucher.Columns.Count; col++)
                {
                    if (IsEditableCell(currentRow + 1, col))
                    {
                        dgvSalesVoucher.Focus();
                        dgvSalesVoucher.CurrentCell = dgvSalesVoucher.Rows[currentRow + 1].Cells[col];
                        dgvSalesVoucher.BeginEdit(true);
                        return;
                    }
                }
            }

            txtTotalFineGold.Focus();
        }

        /// <summary>
        /// A cell counts as editable only when its column is visible and neither the column nor the
        /// cell is read-only; negative indexes are rejected.
        /// </summary>
        private bool IsEditableCell(int rowIndex, int colIndex)
        {
            if (rowIndex < 0 || colIndex < 0) return false;

            var col = dgvSalesVoucher.Columns[colIndex];
            var cell = dgvSalesVoucher.Rows[rowIndex].Cells[colIndex];

            return col.Visible && !col.ReadOnly && !cell.ReadOnly;
        }

        /// <summary>
        /// Used once the account is confirmed: an empty grid sends the user back to the invoice
        /// combo, otherwise the first editable cell found row by row gets focus and edit mode, and
        /// with none the Save button gets focus.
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

            btnSave.Focus();
        }

        /// <summary>
        /// Entering a combo column starts editing at once, so EditingControlShowing hooks the
        /// Enter/Tab handler and the list answers keys straight away.
        /// </summary>
        private void dgvSalesVoucher_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 &&
                dgvSalesVoucher.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
            {
                dgvSalesVoucher.BeginEdit(true);
            }
        }

        /// <summary>
        /// Printing goes through a preview shown by UtilityHelper, which renders the page drawn in
        /// PrintDocument1_PrintPage.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            UtilityHelper.ShowPrintPreview(printDocument1);
        }

    }
}
