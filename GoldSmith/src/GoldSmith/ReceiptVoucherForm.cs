/*
 * Records a receipt voucher as a grid of Dr/Cr rows, each holding a party account, an amount and a
 * narration, and saves the header and rows through the voucher service. Accounts are read once
 * into the accounts list, which then feeds the party drop-downs, the balance texts and the
 * name-to-Id lookup on save. Each cell edit goes through DgvTransferVoucher_CellValueChanged: it
 * locks the amount column that does not apply, fills in party details, and refreshes the totals
 * and the closing balance. LoadVoucherByNumber raises _isLoadingVoucher so those side effects stay
 * off while a stored voucher is written into the grid. Keyboard handling in ProcessCmdKey and the
 * editing-control handlers moves Enter, Tab and Down through the cells in a fixed order, deferred
 * with BeginInvoke. The series combo replaces this form with the form for another voucher kind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataAccessLayer.Models;
using GoldSmith.Helpers;
using Microsoft.Extensions.DependencyInjection;
using ServiceAccessLayer.Interfaces;

namespace GoldSmith
{
    /// <summary>
    /// The constructor receives the voucher service, the account service, the configuration and the
    /// service provider. The service provider is only used later, to build the other voucher forms
    /// when the series changes.
    /// </summary>
    public class ReceiptVoucherForm : BaseForm
    {
        private readonly IVoucherService _voucherService;
        private readonly IAccountService _accountService;
        private readonly Microsoft.Extensions.Configuration.IConfiguration _config;
        private readonly IServiceProvider _serviceProvider;
        /// <summary>
        /// Filled once in the constructor and read by every party drop-down, balance lookup, print
        /// and save match. Accounts that exist in the service but are missing here cannot be picked
        /// or saved from this form instance.
        /// </summary>
        List<Accounts> accounts;
        /// <summary>
        /// Created hidden in the constructor and added to the form's own Controls, not to the grid.
        /// PartyTextBox_TextChanged fills it with prefix-matched names and places it under the
        /// current cell.
        /// </summary>
        private ListBox partySuggestionListBox;
        /// <summary>
        /// Set for the whole run of LoadVoucherByNumber and cleared in its finally block. While it
        /// is true, CellValueChanged returns at once, so writing stored values does not blank the
        /// opposite amount or recompute totals row by row.
        /// </summary>
        private bool _isLoadingVoucher = false;
        /// <summary>
        /// PartyTextBox_TextChanged takes its search text from this box, so it must be set before
        /// that handler runs.
        /// </summary>
        private TextBox currentPartyTextBox;
        private int _printY;
        /// <summary>
        /// Must be called before the form loads. ReceiptVoucherForm_Load opens the given voucher
        /// only when the value is above zero; zero or less leaves a blank new voucher.
        /// </summary>
        public void SetVoucherNo(int voucherNo)
        {
            _voucherNo = voucherNo;
        }
        /// <summary>
        /// The number of grid rows created up front: the AppSettings:DefaultVoucherRowCount value,
        /// or 40 when that value is missing or not an integer. A loaded voucher with more entries
        /// than this shows only the first that many.
        /// </summary>
        private readonly int _defaultRowCount;
        private int editingRowIndex = -1;
        private int _voucherNo;
        /// <summary>
        /// One document reused for every print. btnPrint_Click attaches PrintDocument_PrintPage to
        /// it before the preview.
        /// </summary>
        private System.Drawing.Printing.PrintDocument printDocument = new System.Drawing.Printing.PrintDocument();
        private string printContent = string.Empty;

        private System.ComponentModel.IContainer components = null;
        private Label lblVousher;
        private Button btnNewVoucher;
        private Label lblDate;
        private DateTimePicker dtpDate;
        private Label lblSeries;
        private ComboBox cmbSerise;
        private Label label2;
        private TextBox txtVoucherNo;
        private DataGridView dgvTransferVoucher;
        private Label lblCommonNarration;
        private TextBox txtCommonNarration;
        private Label lblClosingBalance;
        private TextBox txtClosingBalance;
        private Button btnSave;
        private Button btnCancel;
        private Button btnPrint;
        private Button btnPrevious;
        private Button btnNext;
        private Label lblTotal;
        private TextBox txtTotalDebit;
        private TextBox txtTotalCredit;
        private DataGridViewComboBoxColumn Type;
        private DataGridViewComboBoxColumn PartyName;
        private DataGridViewTextBoxColumn SubAccount;
        private DataGridViewTextBoxColumn Balance;
        private DataGridViewTextBoxColumn Debit;
        private DataGridViewTextBoxColumn Credit;
        private DataGridViewTextBoxColumn Narration;

        // Constructor injection for services
        public ReceiptVoucherForm(
            IVoucherService voucherService,
            IAccountService accountService,
            Microsoft.Extensions.Configuration.IConfiguration config,
            IServiceProvider serviceProvider)
        {
            // Must run first, because the grid, its columns and the series combo it creates are
            // styled and wired just below.
            InitializeComponent();
            _voucherService = voucherService;
            _accountService = accountService;
            _config = config;
            _serviceProvider = serviceProvider;
            // Read settings with safe fallback
            _defaultRowCount = int.TryParse(
                _config["AppSettings:DefaultVoucherRowCount"],
                out var count) ? count : 40;
            // Initialize UI elements
            dgvTransferVoucher.RowHeadersWidth = 8; // narrow down

            // 3) Header הצבע ועיצוב
            dgvTransferVoucher.EnableHeadersVisualStyles = false;
            // These header colours only appear because EnableHeadersVisualStyles was switched off
            // on the line above; with visual styles on, the theme paints the headers instead.
            dgvTransferVoucher.ColumnHeadersDefaultCellStyle.BackColor = Color.MistyRose;
            dgvTransferVoucher.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            dgvTransferVoucher.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            dgvTransferVoucher.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Committing as soon as a cell turns dirty makes combo cells such as Type raise
            // CellValueChanged as soon as a value is picked, not only when the user leaves the
            // cell.
            dgvTransferVoucher.CurrentCellDirtyStateChanged += DgvTransferVoucher_CurrentCellDirtyStateChanged;
            dgvTransferVoucher.CellValueChanged += DgvTransferVoucher_CellValueChanged;
            dgvTransferVoucher.EditingControlShowing += DgvTransferVoucher_EditingControlShowing;
            dgvTransferVoucher.CurrentCellChanged += DgvTransferVoucher_CurrentCellChanged;
            // Removing before adding keeps a single KeyDown subscription even if this wiring runs
            // more than once.
            dgvTransferVoucher.KeyDown -= dgvTransferVoucher_KeyDown;
            dgvTransferVoucher.KeyDown += dgvTransferVoucher_KeyDown;
            // Adds a Dr/Cr Type column only when no column named Type exists yet; the designer
            // code normally creates one already.
            ConfigureTypeColumn();
            // Accounts must be loaded before the rows are built, because SetPartyAccountsForRow
            // returns early while accounts is null and would leave the party cells without a list.
            accounts = _accountService.GetAllAccounts();
            InitializeTransferVoucherRows();
            // The suggestion list height is scaled for DPI, so 100 becomes larger on high-DPI
            // screens.
            partySuggestionListBox = new ListBox
            {
                Visible = false,
                Height = DpiExtensions.Px(this, 100),
                IntegralHeight = false
            };
            this.Controls.Add(partySuggestionListBox);
            // On the series combo, Enter ends any grid edit and getting focus opens the list. The
            // same unsubscribe-then-subscribe pattern avoids duplicate handlers.
            cmbSerise.KeyDown -= ComboBox_KeyDown;
            cmbSerise.KeyDown += ComboBox_KeyDown;
            cmbSerise.Enter -= ComboBox_Enter_Open;
            cmbSerise.Enter += ComboBox_Enter_Open;
        }
        private void ReceiptVoucherForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The first load runs inside its own try, and any failure shows the full exception
                // text. The form still finishes setting up afterwards.
                if (_voucherNo > 0)
                {
                    LoadVoucherByNumber(_voucherNo);
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.ToString()); }

            // The window is maximised before the MDI sizing check below, and that check only
            // resizes when the window is not maximised.
            this.WindowState = FormWindowState.Maximized;
            // ----------------- Auto-scroll and size ------------------
            this.AutoScroll = true;

            // Fits the child to the MDI client area, less a side margin and a top allowance, all
            // scaled for DPI. For example, at 100% a client area of 1200 by 800 gives 1200 − 20 =
            // 1180 wide and 800 − (5 + 70) = 725 high, placed at (10, 5).
            if (this.MdiParent != null && this.WindowState != FormWindowState.Maximized)
            {
                int availableWidth = this.MdiParent.MdiClientArea().Width;
                int availableHeight = this.MdiParent.MdiClientArea().Height;
                int margin = this.Px(10);
                int topMargin = this.Px(5);
                int ribbonHeight = this.Px(70);
                int innerWidth = availableWidth - (margin * 2);
                int innerHeight = availableHeight - (topMargin + ribbonHeight);
                this.Location = new Point(margin, topMargin);
                this.Size = new Size(innerWidth, innerHeight);
            }
            // --------------- Grid initial settings -----------------------
            this.dgvTransferVoucher.PreviewKeyDown += new PreviewKeyDownEventHandler(dgvTransferVoucher_PreviewKeyDown);
            // Single-cell selection with EditOnEnter puts each cell into edit mode as soon as it
            // becomes current. That is what fires EditingControlShowing, and with it the combo and
            // numeric handlers, on every move.
            dgvTransferVoucher.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvTransferVoucher.MultiSelect = false;
            dgvTransferVoucher.EditMode = DataGridViewEditMode.EditOnEnter;
            // With StandardTab off, Tab stays inside the grid. ProcessCmdKey still intercepts Tab
            // first and applies its own cell order.
            dgvTransferVoucher.StandardTab = false;
            dgvTransferVoucher.AllowUserToAddRows = false;
            // Rows already exist from the constructor, so setting the same count keeps them; no
            // placeholder new row is added, because AllowUserToAddRows is off.
            dgvTransferVoucher.RowCount = _defaultRowCount;
            // Shows the service's next number for a new voucher. If a voucher number was given,
            // the load at the end of this method overwrites it.
            txtVoucherNo.Text = _voucherService.GetNextVoucherNo().ToString();

            // คำสั่งเสริมเพื่อความชัวร์ในการป้องกันการกระพริบแถบสีฟ้าตอนแท็บ
            dgvTransferVoucher.DefaultCellStyle.SelectionBackColor = dgvTransferVoucher.DefaultCellStyle.BackColor;
            // Making the selection colours match the normal cell colours hides the highlight on
            // the current cell.
            dgvTransferVoucher.DefaultCellStyle.SelectionForeColor = dgvTransferVoucher.DefaultCellStyle.ForeColor;
            // NullValue only changes what an empty Type cell displays. Its Value stays null until
            // CellValueChanged writes "Dr" into it.
            if (dgvTransferVoucher.Columns["Type"] is DataGridViewComboBoxColumn typeComboCol)
            {
                typeComboCol.DefaultCellStyle.NullValue = "Dr";
            }
            // The title is placed 170 DPI-scaled pixels above the grid and spans its width, so it
            // stays centred over the grid after resizing.
            lblVousher.Left = dgvTransferVoucher.Left;
            lblVousher.Top = dgvTransferVoucher.Top - DpiExtensions.Px(this, 170);
            lblVousher.Width = dgvTransferVoucher.Width;
            lblVousher.TextAlign = ContentAlignment.MiddleCenter;

            // Binds the whole PartyName column to all accounts by Name. Each cell's own list, set
            // by SetPartyAccountsForRow, is what narrows Dr rows.
            LoadPartyCombo();
            EnableComboAutoSelect(cmbSerise);
            // A second load after the voucher number box was reset to the next number above. It
            // restores the requested voucher's number and rows, and by now the grid settings are
            // in place.
            if (_voucherNo > 0)
            {
                LoadVoucherByNumber(_voucherNo);
            }
        }
        /// <summary>
        /// Switches off built-in autocomplete and relies on ComboBox_KeyUp_Common for prefix
        /// matching instead. DropDown style keeps the text editable so the user can type.
        /// </summary>
        private void EnableComboAutoSelect(System.Windows.Forms.ComboBox cmb)
        {
            cmb.AutoCompleteMode = AutoCompleteMode.None;
            cmb.AutoCompleteSource = AutoCompleteSource.None;
            cmb.DropDownStyle = ComboBoxStyle.DropDown;

            cmb.KeyUp -= ComboBox_KeyUp_Common;
            cmb.KeyUp += ComboBox_KeyUp_Common;
        }
        private void ComboBox_KeyUp_Common(object sender, KeyEventArgs e)
        {
            var cbo = sender as System.Windows.Forms.ComboBox;
            if (cbo == null) return;

            // KeyUp can arrive while the combo is closing or hidden, so the method stops unless a
            // live, visible handle exists.
            if (cbo.IsDisposed || !cbo.IsHandleCreated || !cbo.Visible)
                return;

            // Ignore navigation keys
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down ||
                e.KeyCode == Keys.Left || e.KeyCode == Keys.Right ||
                e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab ||
                e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
                return;

            // Arrow, Enter, Tab, Back and Delete were ignored above, so deleting characters does
            // not instantly reselect a match and refill the text.
            string typed = cbo.Text;
            if (string.IsNullOrWhiteSpace(typed))
                return;

            int index = -1;

            // Find match starting with typed text
            for (int i = 0; i < cbo.Items.Count; i++)
            {
                // The first item in list order whose text starts with the typed text wins,
                // ignoring case. In the series list (Receipt, Transfer, Payment, Contra), typing
                // "c" picks Contra at index 3.
                string itemText = cbo.GetItemText(cbo.Items[i]);
                if (itemText.StartsWith(typed, StringComparison.OrdinalIgnoreCase))
                {
                    index = i;
                    break;
                }
            }

            if (index >= 0 && !cbo.IsDisposed && cbo.IsHandleCreated)
            {
                try
                {
                    // Setting SelectedIndex on the series combo also raises
                    // cmbSerise_SelectedIndexChanged. Typing "p", for example, selects Payment and
                    // opens the Payment form in place of this one.
                    cbo.SelectedIndex = index;

                    // Highlight remaining text
                    cbo.SelectionStart = typed.Length;
                    // Highlights the part the user has not typed, so the next keystroke replaces
                    // it. For typed "Pa" matched to "Payment", SelectionStart is 2 and
                    // SelectionLength is 7 − 2 = 5, covering "yment".
                    cbo.SelectionLength = cbo.Text.Length - typed.Length;
                    cbo.DroppedDown = true;
                }
                catch
                {
                    // Ignore timing exceptions safely
                }
            }
        }
        /// <summary>
        /// Attached to the Type editing combo. Marking Up and Down as input keys lets the combo
        /// move through its items instead of the form treating the keys as navigation.
        /// </summary>
        private void Combo_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                e.IsInputKey = true;
        }
        /// <summary>
        /// Lets the grid itself receive Down as an ordinary key, so its KeyDown handler can move to
        /// the row below.
        /// </summary>
        private void dgvTransferVoucher_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
                e.IsInputKey = true;
        }
        /// <summary>
        /// Builds _defaultRowCount blank rows: row 0 starts as Cr and every other row starts as Dr.
        /// Type is written before SetPartyAccountsForRow, because that method reads the row's type
        /// to choose the party list. The amount cell that does not apply is then locked and greyed.
        /// </summary>
        private void InitializeTransferVoucherRows()
        {
            dgvTransferVoucher.Rows.Clear();

            for (int i = 0; i < _defaultRowCount; i++)
            {
                int rowIdx = dgvTransferVoucher.Rows.Add();
                var row = dgvTransferVoucher.Rows[rowIdx];

                string defaultType = i == 0 ? "Cr" : "Dr";
                row.Cells["Type"].Value = defaultType;

                SetPartyAccountsForRow(rowIdx);

                if (defaultType == "Cr")
                {
                    row.Cells["Debit"].ReadOnly = true;
                    row.Cells["Credit"].ReadOnly = false;

                    row.Cells["Debit"].Style.BackColor = Color.LightGray;
                    row.Cells["Credit"].Style.BackColor = Color.White;
                }
                else
                {
                    row.Cells["Debit"].ReadOnly = false;
                    row.Cells["Credit"].ReadOnly = true;

                    row.Cells["Debit"].Style.BackColor = Color.White;
                    row.Cells["Credit"].Style.BackColor = Color.LightGray;
                }
            }

            // The row count stays fixed: rows are only added here, never by the user.
            dgvTransferVoucher.AllowUserToAddRows = false;
        }
        /// <summary>
        /// Returns the Debit column only for the exact text "Dr"; any other value gives Credit.
        /// That includes "Cr", a different case and a null Value that displays as Dr only through
        /// NullValue.
        /// </summary>
        private int GetAmountColumn(int rowIndex)
        {
            if (Convert.ToString(dgvTransferVoucher.Rows[rowIndex].Cells["Type"].Value) == "Dr")
                return dgvTransferVoucher.Columns["Debit"].Index;

            return dgvTransferVoucher.Columns["Credit"].Index;
        }
        private void DgvTransferVoucher_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Committing at once sends each combo choice straight to CellValueChanged, which
            // reloads the party list and locks amount cells before the user moves on.
            if (dgvTransferVoucher.IsCurrentCellDirty)
                dgvTransferVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// The grid reuses its editing controls between cells, so each handler below is removed
        /// before it is added, and the party list is rebuilt for the current row every time.
        /// </summary>
        private void DgvTransferVoucher_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (dgvTransferVoucher.CurrentCell.ColumnIndex == dgvTransferVoucher.Columns["PartyName"].Index)
            {
                var partyCombo = e.Control as ComboBox;

                if (partyCombo != null)
                {
                    int rowIndex = dgvTransferVoucher.CurrentCell.RowIndex;

                    string type =
                        Convert.ToString(
                            dgvTransferVoucher.Rows[rowIndex].Cells["Type"].Value);

                    // Convert.ToString of a null Type gives an empty string, so such a row is
                    // treated as not Dr and gets the full account list.
                    if (type.Equals("Dr", StringComparison.OrdinalIgnoreCase))
                    {
                        // Dr rows may only choose accounts whose Category is Cash or Bank, in any
                        // case; accounts with a null Category are left out. Other rows get a copy
                        // of all accounts.
                        partyCombo.DataSource =
                            accounts
                            .Where(a =>
                                a.Category != null &&
                                ( a.Category.Equals("Cash", StringComparison.OrdinalIgnoreCase) ||
                                  a.Category.Equals("Bank", StringComparison.OrdinalIgnoreCase)))
                            .ToList();
                    }
                    else
                    {
                        partyCombo.DataSource =
                            accounts.ToList();
                    }

                    // Both members are Name, so the cell value stored is the account name. Save
                    // and load convert between that name and the account Id.
                    partyCombo.DisplayMember = "Name";
                    partyCombo.ValueMember = "Name";

                    // The source is reset and then set to ListItems while AutoCompleteMode stays
                    // None, so no built-in suggestions appear; PartyCombo_TextUpdate does the
                    // matching.
                    partyCombo.DropDownStyle = ComboBoxStyle.DropDown;
                    partyCombo.AutoCompleteMode = AutoCompleteMode.None;
                    partyCombo.AutoCompleteSource = AutoCompleteSource.None;
                    partyCombo.AutoCompleteSource =
                        AutoCompleteSource.ListItems;
                    partyCombo.TextUpdate -= PartyCombo_TextUpdate;
                    partyCombo.TextUpdate +=
                        PartyCombo_TextUpdate;

                    partyCombo.KeyDown -= GridComboBox_KeyDown;
                    partyCombo.KeyDown += GridComboBox_KeyDown;

                    // Deferred until the grid has finished placing the editing control. Focusing
                    // or opening the list any earlier can act on a control that is not yet shown.
                    this.BeginInvoke(new Action(() =>
                    {
                        if (partyCombo != null &&
                            !partyCombo.IsDisposed &&
                            partyCombo.IsHandleCreated)
                        {
                            partyCombo.Focus();
                            partyCombo.DroppedDown = true;
                        }
                    }));

                    // Returns so the party combo is not also handled by the Type and TextBox
                    // branches below.
                    return;
                }
            }

            // DropDownList allows only Dr or Cr, and each pick is committed at once through
            // TypeComboBox_SelectedIndexChanged.
            if (dgvTransferVoucher.CurrentCell.ColumnIndex == dgvTransferVoucher.Columns["Type"].Index)
            {
                var typeCombo = e.Control as ComboBox;
                if (typeCombo != null)
                {
                    typeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                    typeCombo.SelectedIndexChanged -= TypeComboBox_SelectedIndexChanged;
                    typeCombo.SelectedIndexChanged += TypeComboBox_SelectedIndexChanged;
                    typeCombo.PreviewKeyDown -= Combo_PreviewKeyDown;
                    typeCombo.PreviewKeyDown += Combo_PreviewKeyDown;
                    typeCombo.KeyDown -= GridComboBox_KeyDown;
                    typeCombo.KeyDown += GridComboBox_KeyDown;
                    typeCombo.DroppedDown = true;
                    return;
                }
            }

            // The same TextBox control is reused for SubAccount, Balance, Narration, Debit and
            // Credit. The digit filter is therefore always detached first and re-attached only for
            // the two amount columns, so narration text is not blocked.
            if (e.Control is TextBox txt)
            {
                txt.KeyPress -= NumericColumn_KeyPress;
                txt.KeyDown -= EditingTextBox_KeyDown;
                txt.KeyDown += EditingTextBox_KeyDown;
                if (dgvTransferVoucher.CurrentCell.ColumnIndex == dgvTransferVoucher.Columns["Debit"].Index ||
                    dgvTransferVoucher.CurrentCell.ColumnIndex == dgvTransferVoucher.Columns["Credit"].Index)
                {
                    txt.KeyPress += NumericColumn_KeyPress;
                }
            }
        }
        /// <summary>
        /// Down ends the edit at once, but the move is queued with BeginInvoke so it runs after the
        /// key message has finished. SuppressKeyPress stops the key from reaching the grid as well.
        /// </summary>
        private void EditingTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                dgvTransferVoucher.EndEdit();
                this.BeginInvoke(new Action(() =>
                {
                    MoveDownInGrid();
                }));
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }
        /// <summary>
        /// Selects the first list item that starts with the trimmed text, ignoring case, then
        /// highlights the untyped remainder. Typing "ca" with an item "Cash" selects it and
        /// highlights "sh". When nothing matches, the text is left as typed.
        /// </summary>
        private void PartyCombo_TextUpdate(object sender, EventArgs e)
        {
            var cbo = sender as System.Windows.Forms.ComboBox;
            if (cbo == null) return;

            string typed = cbo.Text.Trim();

            if (typed == "") return;

            // ‡∏´‡∏≤ item ‡πÅ‡∏£‡∏Å‡∏ó‡∏µ‡πà‡∏Ç‡∏∂‡πâ‡∏ô‡∏ï‡πâ‡∏ô‡∏î‡πâ‡∏ß‡∏¢‡∏Ñ‡∏≥‡∏ó‡∏µ‡πà typed
            for (int i = 0; i < cbo.Items.Count; i++)
            {
                string itemText = cbo.GetItemText(cbo.Items[i]);

                if (itemText.StartsWith(typed, StringComparison.OrdinalIgnoreCase))
                {
                    cbo.SelectedIndex = i;

                    // Highlight ‡∏™‡πà‡∏ß‡∏ô‡∏ó‡∏µ‡πà‡πÄ‡∏´‡∏•‡∏∑‡∏≠‡∏´‡∏•‡∏±‡∏á‡∏Ñ‡πà‡∏≤‡∏ó‡∏µ‡πà‡∏û‡∏¥‡∏°‡∏û‡πå
                    cbo.SelectionStart = typed.Length;
                    cbo.SelectionLength = cbo.Text.Length - typed.Length;
                    cbo.DroppedDown = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Commits the Type edit so CellValueChanged fires.
        /// </summary>
        private void TypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Commit edit so CellValueChanged fires
            dgvTransferVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
        /// <summary>
        /// While a combo editor has its list open, Down belongs to the list. Only a closed editor
        /// or a plain cell gives a row move.
        /// </summary>
        private void dgvTransferVoucher_KeyDown(object sender, KeyEventArgs e)
        {
            if (dgvTransferVoucher.EditingControl is System.Windows.Forms.ComboBox combo &&
                combo.DroppedDown)
            {
                return;
            }

            if (e.KeyCode == Keys.Down)
            {
                dgvTransferVoucher.EndEdit();
                MoveDownInGrid();
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
        }
        /// <summary>
        /// Lets the party box receive Up, Down and Enter itself instead of the form using them for
        /// navigation.
        /// </summary>
        private void PartyTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Enter)
                e.IsInputKey = true; // ‡∏≠‡∏ô‡∏∏‡∏ç‡∏≤‡∏ï‡πÉ‡∏´‡πâ‡∏£‡∏∞‡∏ö‡∏ö‡∏£‡∏±‡∏ö‡∏£‡∏π‡πâ‡∏ñ‡∏∂‡∏á‡∏õ‡∏∏‡πà‡∏°‡πÄ‡∏´‡∏•‡πà‡∏≤‡∏ô‡∏µ‡πâ
        }
        /// <summary>
        /// Shares the grid's Down-key handling, so moving down works the same from the party box.
        /// </summary>
        private void PartyTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            dgvTransferVoucher_KeyDown(sender, e);
        }
        /// <summary>
        /// Prefix-matches account names against the party box text, ignoring case. The list box
        /// lives on the form, so the cell rectangle is shifted by the grid's Left and Top to place
        /// it under the current cell. When nothing matches, the list box is hidden.
        /// </summary>
        private void PartyTextBox_TextChanged(object sender, EventArgs e)
        {
            var searchText = currentPartyTextBox.Text;
            var filteredAccounts = accounts
                .Where(a => a.Name.StartsWith(searchText, StringComparison.OrdinalIgnoreCase))
                .ToList();

            if (filteredAccounts.Any())
            {
                partySuggestionListBox.DataSource = filteredAccounts.Select(a => a.Name).ToList();
                partySuggestionListBox.Visible = true;

                var cellRect = dgvTransferVoucher.GetCellDisplayRectangle(dgvTransferVoucher.CurrentCell.ColumnIndex, dgvTransferVoucher.CurrentCell.RowIndex, true);
                partySuggestionListBox.SetBounds(cellRect.X + dgvTransferVoucher.Left, cellRect.Bottom + dgvTransferVoucher.Top, cellRect.Width, DpiExtensions.Px(this, 100));
                partySuggestionListBox.BringToFront();
            }
            else
            {
                partySuggestionListBox.Visible = false;
            }
        }
        //------------Grid Management-------
        private void LoadPartyCombo()
        {
            // Binds the whole column to the full account list by name. Per-row lists narrow this
            // for Dr rows.
            var partyCombo = (DataGridViewComboBoxColumn)dgvTransferVoucher.Columns["PartyName"];
            partyCombo.DataSource = accounts;
            partyCombo.DisplayMember = "Name";
            partyCombo.ValueMember = "Name";
        }
        /// <summary>
        /// Gives one row's party cell its own list based on the row's Type. Dr gets Cash and Bank
        /// accounts only; anything else gets all accounts. The call does nothing for a row index
        /// out of range, while accounts is still null, or when the cell is not a combo cell.
        /// </summary>
        private void SetPartyAccountsForRow(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= dgvTransferVoucher.Rows.Count)
                return;

            if (accounts == null)
                return;

            var row = dgvTransferVoucher.Rows[rowIndex];
            string type = Convert.ToString(row.Cells["Type"].Value);

            var partyCell = row.Cells["PartyName"] as DataGridViewComboBoxCell;
            if (partyCell == null)
                return;

            if (type.Equals("Dr", StringComparison.OrdinalIgnoreCase))
            {
                partyCell.DataSource = accounts
                    .Where(a =>
                        a.Category != null &&
                        (a.Category.Equals("Cash", StringComparison.OrdinalIgnoreCase) ||
                         a.Category.Equals("Bank", StringComparison.OrdinalIgnoreCase)))
                    .ToList();
            }
            else
            {
                // ToList gives each cell its own list, separate from the shared accounts field.
                partyCell.DataSource = accounts.ToList();
            }

            partyCell.DisplayMember = "Name";
            partyCell.ValueMember = "Name";
        }
        /// <summary>
        /// Matches the name exactly, including case, and writes into the row of the current cell,
        /// not necessarily the row whose value changed. SubAccount receives the account's Category.
        /// The balance shows "NIL" for a zero or missing opening balance; otherwise it shows the
        /// amount with a side. For example, 1500 with LastBalanceType "Credit" gives "1500.00 Cr.",
        /// and a blank type counts as Debit and gives "Dr.".
        /// </summary>
        private void FillPartyDetails(string partyName)
        {
            var acc = accounts.FirstOrDefault(a => a.Name == partyName);
            if (acc == null)
                return;

            int rowIndex = dgvTransferVoucher.CurrentCell.RowIndex;

            dgvTransferVoucher.Rows[rowIndex].Cells["PartyName"].Value = acc.Name;
            dgvTransferVoucher.Rows[rowIndex].Cells["SubAccount"].Value = acc.Category;

            decimal opening = acc.LastOpeningBalance ?? 0;

            if (opening == 0)
            {
                dgvTransferVoucher.Rows[rowIndex].Cells["Balance"].Value = "NIL";
            }
            else
            {
                string type = string.IsNullOrWhiteSpace(acc.LastBalanceType)
                    ? "Debit"
                    : acc.LastBalanceType;

                string suffix = type.Equals("Cr", StringComparison.OrdinalIgnoreCase) ||
                    type.Equals("Credit", StringComparison.OrdinalIgnoreCase)
                    ? "Cr."
                    : "Dr.";

                dgvTransferVoucher.Rows[rowIndex].Cells["Balance"].Value =
                    $"{opening:0.00} {suffix}";
            }
        }
        private void DgvTransferVoucher_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report index −1 and are skipped.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (_isLoadingVoucher)
                return;

            var row = dgvTransferVoucher.Rows[e.RowIndex];

            // An empty Type is treated as Dr and written back, so later reads such as
            // GetAmountColumn see "Dr" rather than null.
            string type = row.Cells["Type"]?.Value?.ToString();
            if (string.IsNullOrWhiteSpace(type))
            {
                type = "Dr"; // default
                row.Cells["Type"].Value = type;
            }

            // 🔥 When Type changes → reload PartyName DropDown
            if (e.ColumnIndex == dgvTransferVoucher.Columns["Type"].Index)
            {
                SetPartyAccountsForRow(e.RowIndex);

                // Switching type clears the amount in the column that is about to lock. A row
                // therefore never keeps both a debit and a credit figure from before the switch.
                if (type == "Dr")
                {
                    // Debit editable
                    row.Cells["Debit"].ReadOnly = false;
                    row.Cells["Credit"].ReadOnly = true;
                    row.Cells["Credit"].Value = null;

                    row.Cells["Debit"].Style.BackColor = Color.White;
                    row.Cells["Credit"].Style.BackColor = Color.LightGray;
                }
                else if (type == "Cr")
                {
                    // Credit editable
                    row.Cells["Debit"].ReadOnly = true;
                    row.Cells["Credit"].ReadOnly = false;
                    row.Cells["Debit"].Value = null;

                    row.Cells["Debit"].Style.BackColor = Color.LightGray;
                    row.Cells["Credit"].Style.BackColor = Color.White;
                }
            }

            // 🔥 When PartyName changes → fill info
            if (e.ColumnIndex == dgvTransferVoucher.Columns["PartyName"].Index)
            {
                // FillPartyDetails is only called when a name was picked. Clearing the party
                // leaves SubAccount and Balance as they were.
                string party = Convert.ToString(row.Cells["PartyName"].Value);
                if (!string.IsNullOrWhiteSpace(party))
                {
                    FillPartyDetails(party);
                }
            }

            // 🔥 Totals & closing balance refresh
            if (e.ColumnIndex == dgvTransferVoucher.Columns["Debit"].Index ||
                    e.ColumnIndex == dgvTransferVoucher.Columns["Credit"].Index ||
                    e.ColumnIndex == dgvTransferVoucher.Columns["Type"].Index)
            {
                // Totals are recomputed after any amount or type change. The closing balance
                // follows the edited row's party, if it has one.
                CalculateTotals();

                var party = row.Cells["PartyName"].Value?.ToString();

                if (!string.IsNullOrWhiteSpace(party))
                {
                    UpdateClosingBalanceForParty(party);
                }
            }
        }
        /// <summary>
        /// Sums every row's Debit and Credit, whatever its Type; blank or unparseable cells count
        /// as zero. For example, a Cr row of 500 with Dr rows of 300 and 200 shows 500.00 and
        /// 500.00.
        /// </summary>
        private void CalculateTotals()
        {
            decimal debit = 0;
            decimal credit = 0;

            foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
            {
                if (row.IsNewRow) continue;

                // Debit
                if (decimal.TryParse(row.Cells["Debit"].Value?.ToString(), out decimal dr))
                    debit += dr;

                // Credit
                if (decimal.TryParse(row.Cells["Credit"].Value?.ToString(), out decimal cr))
                    credit += cr;
            }

            txtTotalDebit.Text = debit.ToString("0.00");
            txtTotalCredit.Text = credit.ToString("0.00");
        }
        /// <summary>
        /// Keeps the closing balance box in step with the party of the row the cursor is on. It
        /// shows 0.00 when that row has no party.
        /// </summary>
        private void DgvTransferVoucher_CurrentCellChanged(object sender, EventArgs e)
        {
            if (dgvTransferVoucher.CurrentRow == null || dgvTransferVoucher.CurrentRow.IsNewRow)
                return;

            var party = dgvTransferVoucher.CurrentRow.Cells["PartyName"].Value?.ToString();
            if (!string.IsNullOrWhiteSpace(party))
            {
                UpdateClosingBalanceForParty(party);
            }
            else
            {
                txtClosingBalance.Text = "0.00";
            }
        }
        /// <summary>
        /// Amount cells accept digits, one decimal point and control keys such as Backspace, so a
        /// minus sign or a letter cannot be typed.
        /// </summary>
        private void NumericColumn_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allow control keys (Backspace, Delete, etc.)
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }

            // Prevent multiple decimal points
            if (e.KeyChar == '.' && (sender as TextBox).Text.Contains("."))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Adds this voucher's rows for the party, matched by name ignoring case, to the party's
        /// stored opening balance. For a Dr account: closing = opening + debits − credits; for a
        /// credit-side account the signs are reversed. A negative result flips the side. Example:
        /// opening 1000 Dr, a debit of 200 and a credit of 1500 give 1000 + 200 − 1500 = −300,
        /// shown as "300.00 Cr".
        /// </summary>
        private void UpdateClosingBalanceForParty(string partyName)
        {
            if (string.IsNullOrWhiteSpace(partyName))
            {
                txtClosingBalance.Text = "";
                return;
            }

            var party = accounts.FirstOrDefault(a =>
                a.Name.Equals(partyName, StringComparison.OrdinalIgnoreCase));

            if (party == null) return;

            decimal opening = party.LastOpeningBalance ?? 0;

            decimal debitSum = 0;
            decimal creditSum = 0;

            foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
            {
                if (row.IsNewRow) continue;

                string otherParty = row.Cells["PartyName"].Value?.ToString();
                if (otherParty == null) continue;

                if (!otherParty.Equals(partyName, StringComparison.OrdinalIgnoreCase))
                    continue;

                if (decimal.TryParse(row.Cells["Debit"].Value?.ToString(), out decimal d))
                    debitSum += d;

                if (decimal.TryParse(row.Cells["Credit"].Value?.ToString(), out decimal c))
                    creditSum += c;
            }

            // A missing balance type counts as Debit. Only "Dr" or "Debit", in any case, select
            // the debit formula.
            string balanceType = party.LastBalanceType ?? "Debit";
            bool isDebit = balanceType.Equals("Dr", StringComparison.OrdinalIgnoreCase) ||
                           balanceType.Equals("Debit", StringComparison.OrdinalIgnoreCase);

            decimal closing;

            if (isDebit)
                closing = opening + debitSum - creditSum;
            else
                closing = opening - debitSum + creditSum;

            string suffix;

            if (closing >= 0)
                suffix = isDebit ? "Dr" : "Cr";
            else
                suffix = isDebit ? "Cr" : "Dr";

            txtClosingBalance.Text = $"{Math.Abs(closing):0.00} {suffix}";
        }
        private void ConfigureTypeColumn()
        {
            if (!dgvTransferVoucher.Columns.Contains("Type"))
            {
                // Adds Dr and Cr, with a null value displayed as Dr, to match the defaults used
                // everywhere else in this form.
                var col = new DataGridViewComboBoxColumn
                {
                    Name = "Type",
                    HeaderText = "Type",
                    MinimumWidth = this.Px(6),
                    Width = this.Px(62),
                    DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton
                };
                col.Items.AddRange("Dr", "Cr");
                col.DefaultCellStyle = new DataGridViewCellStyle
                {
                    NullValue = "Dr"
                };
                dgvTransferVoucher.Columns.Add(col);
            }
        }
        //-------------Save-----------
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Validation runs first: a positive amount needs a party, and total debit must equal
            // total credit.
            if (!ValidateVoucherInput()) return;

            try
            {
                // Uses the typed voucher number when it parses as an integer; otherwise it asks
                // the service for the next number.
                int voucherNo = int.TryParse(txtVoucherNo.Text, out int parsedVoucherNo)
                    ? parsedVoucherNo
                    : _voucherService.GetNextVoucherNo();

                // ClosingBalance keeps only the text before the first space, so "300.00 Cr" saves
                // 300.00 without its side; empty text saves 0. Series is null when the combo text
                // was typed without selecting an item.
                var voucher = new Vouchers
                {
                    VoucherNo = voucherNo,
                    Date = dtpDate.Value.Date,
                    Series = cmbSerise.SelectedItem?.ToString(),
                    CommonNarration = txtCommonNarration.Text,
                    ClosingBalance = decimal.TryParse(txtClosingBalance.Text.Split(' ')[0], out decimal cb) ? cb : 0,
                    TotalDebit = decimal.TryParse(txtTotalDebit.Text, out decimal td) ? td : 0,
                    TotalCredit = decimal.TryParse(txtTotalCredit.Text, out decimal tc) ? tc : 0,
                    IsDeleted = false,
                };

                // Each row is matched to an account by name, ignoring case. When
                // UtilityHelper.HasAmount reports true for a row whose name has no match, the save
                // stops with a message. Rows without a match otherwise drop out, and that includes
                // every blank row.
                var entries = new List<VoucherEntries>();
                foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
                {
                    if (row.IsNewRow) continue;

                    string partyName = Convert.ToString(row.Cells["PartyName"].Value);

                    var acc = accounts.FirstOrDefault(a => a.Name.Equals(partyName, StringComparison.OrdinalIgnoreCase));
                    if (acc == null && UtilityHelper.HasAmount(row))
                    {
                        MessageBox.Show("Party Name not found: " + partyName);
                        return;
                    }
                    if (acc == null) continue;

                    // The Balance text is cut at the first space before parsing, so "1500.00 Cr."
                    // saves 1500.00 and "NIL" saves 0. Empty amounts save as 0.
                    entries.Add(new VoucherEntries
                    {
                        Type = Convert.ToString(row.Cells["Type"].Value),
                        AccountId = acc.Id,
                        SubAccount = Convert.ToString(row.Cells["SubAccount"].Value),
                        Balance = decimal.TryParse(Convert.ToString(row.Cells["Balance"].Value).Split(' ')[0], out decimal bal) ? bal : 0,
                        Debit = decimal.TryParse(Convert.ToString(row.Cells["Debit"].Value), out decimal d) ? d : 0,
                        Credit = decimal.TryParse(Convert.ToString(row.Cells["Credit"].Value), out decimal c) ? c : 0,
                        Narration = Convert.ToString(row.Cells["Narration"].Value),
                        IsDeleted = false
                    });
                }

                // Reached, for example, when all rows are blank: both totals are 0, so validation
                // passed, but there is nothing to store.
                if (!entries.Any())
                {
                    MessageBox.Show("No valid entries found.");
                    return;
                }

                // The voucher and its entries are handed to the service together. The success
                // message is shown only if no exception is thrown.
                _voucherService.SaveVoucher(voucher, entries);

                // After save, show the saved voucher no
                txtVoucherNo.Text = voucherNo.ToString();

                MessageBox.Show("Voucher saved!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ClearForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Save error: " + ex.Message);
            }
        }
        /// <summary>
        /// Resets the form to a new voucher under the next number. Selecting index 0 chooses
        /// Receipt; cmbSerise_SelectedIndexChanged ignores that choice, so the form stays open.
        /// </summary>
        private void ClearForm()
        {
            // Clear form and add a new row
            txtVoucherNo.Text = _voucherService.GetNextVoucherNo().ToString();
            txtCommonNarration.Clear();
            txtClosingBalance.Clear();
            txtTotalDebit.Text = "0.00";
            txtTotalCredit.Text = "0.00";
            cmbSerise.SelectedIndex = 0;
            dtpDate.Value = DateTime.Now;

            dgvTransferVoucher.Rows.Clear();
            // Clears the grid again and rebuilds the default rows: row 0 as Cr, the rest as Dr.
            InitializeTransferVoucherRows();
            dgvTransferVoucher.RefreshEdit(); // Mono: row 1's Type cell went into edit before its value was set
        }
        /// <summary>
        /// Two passes. First, any row with a debit or credit above zero needs a party name. Second,
        /// total debit must exactly equal total credit as decimals, so 500.00 against 499.99 is
        /// refused. An all-blank grid passes both checks, because 0 equals 0.
        /// </summary>
        private bool ValidateVoucherInput()
        {
            foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
            {
                if (row.IsNewRow) continue;

                string party = Convert.ToString(row.Cells["PartyName"].Value);
                string debit = Convert.ToString(row.Cells["Debit"].Value);
                string credit = Convert.ToString(row.Cells["Credit"].Value);

                // Party required if Debit or Credit entered
                if ((decimal.TryParse(debit, out decimal dValue) && dValue > 0)
                    || (decimal.TryParse(credit, out decimal cValue) && cValue > 0))
                {
                    if (string.IsNullOrWhiteSpace(party))
                    {
                        MessageBox.Show("Party Name is required when Debit or Credit is entered.",
                            "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }

            decimal totalDebit = 0;
            decimal totalCredit = 0;

            foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
            {
                if (row.IsNewRow) continue;

                if (decimal.TryParse(Convert.ToString(row.Cells["Debit"].Value), out decimal dr))
                    totalDebit += dr;

                if (decimal.TryParse(Convert.ToString(row.Cells["Credit"].Value), out decimal cr))
                    totalCredit += cr;
            }

            if (totalDebit != totalCredit)
            {
                MessageBox.Show(
                    $"Credit and Debit amounts are not equal.\n\n" +
                    $"Total Credit : {totalCredit:0.00}\n" +
                    $"Total Debit  : {totalDebit:0.00}\n\n" +
                    $"Please make Credit and Debit amounts equal before saving.",
                    "Voucher Cannot Be Saved",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                return false; // stop saving
            }

            return true;
        }
        /// <summary>
        /// F10 in the voucher number box loads the voucher with the typed number. Text that is not
        /// an integer is ignored.
        /// </summary>
        private void txtVoucherNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F10 && int.TryParse(txtVoucherNo.Text, out int voucherNo))
            {
                LoadVoucherByNumber(voucherNo);
                e.Handled = true;
            }
        }
        //-----------------Show-------------------
        private void LoadVoucherByNumber(int voucherNo)
        {
            try
            {
                // Set inside the try, so the finally clears it on every exit, including the early
                // return for a missing voucher.
                _isLoadingVoucher = true;
                var voucher = _voucherService.GetVoucherByNumber(voucherNo);
                if (voucher == null)
                {
                    MessageBox.Show("Voucher not found.");
                    return;
                }

                // The grid is emptied before the header is filled in;
                // InitializeTransferVoucherRows below rebuilds the default rows before entries are
                // copied in.
                dgvTransferVoucher.Rows.Clear();

                // Fill header
                txtVoucherNo.Text = voucher.VoucherNo.ToString();
                cmbSerise.Text = voucher.Series;
                dtpDate.Value = voucher.Date;
                txtCommonNarration.Text = voucher.CommonNarration;
                txtTotalDebit.Text = voucher.TotalDebit.ToString("0.00");
                txtTotalCredit.Text = voucher.TotalCredit.ToString("0.00");
                // The stored closing balance is shown without a Dr/Cr side, because only the
                // number was saved.
                txtClosingBalance.Text = voucher.ClosingBalance.ToString("0.00");

                // ‡∏™‡∏£‡πâ‡∏≤‡∏á‡πÅ‡∏ñ‡∏ß‡∏ß‡πà‡∏≤‡∏á‡∏ï‡∏≤‡∏°‡∏à‡∏≥‡∏ô‡∏ß‡∏ô‡∏ó‡∏µ‡πà‡∏ï‡∏±‡πâ‡∏á‡∏Ñ‡πà‡∏≤
                InitializeTransferVoucherRows();

                // Fill Voucher Entries ‡∏•‡∏á‡πÉ‡∏ô‡πÅ‡∏ñ‡∏ß
                int rowIndex = 0;
                // Deleted entries are skipped. Entries fill the rows in order from row 0, and any
                // beyond the row count are dropped.
                foreach (var entry in voucher.VoucherEntries.Where(e => !e.IsDeleted))
                {
                    if (rowIndex >= dgvTransferVoucher.Rows.Count)
                        break;

                    // The party name comes from the account Id. An Id missing from accounts leaves
                    // the party cell empty.
                    string partyName = accounts
                        .FirstOrDefault(a => a.Id == entry.AccountId)?.Name ?? "";

                    var row = dgvTransferVoucher.Rows[rowIndex];

                    string type = !string.IsNullOrWhiteSpace(entry.Type)
                        ? entry.Type
                        : "Dr";

                    // Type is written first, so SetPartyAccountsForRow picks the matching list
                    // before the party name is set into it.
                    row.Cells["Type"].Value = type;                    
                    SetPartyAccountsForRow(rowIndex);
                    row.Cells["PartyName"].Value = partyName;
                    row.Cells["SubAccount"].Value = entry.SubAccount;
                    row.Cells["Balance"].Value = entry.Balance.ToString("0.00");
                    // Zero amounts are shown blank, the same way an untouched row looks.
                    row.Cells["Debit"].Value = entry.Debit > 0 ? entry.Debit.ToString("0.00") : "";
                    row.Cells["Credit"].Value = entry.Credit > 0 ? entry.Credit.ToString("0.00") : "";
                    row.Cells["Narration"].Value = entry.Narration;

                    // CellValueChanged is held off by _isLoadingVoucher, so the amount locks and
                    // colours it would normally set are applied here.
                    if (type.Equals("Cr", StringComparison.OrdinalIgnoreCase))
                    {
                        row.Cells["Debit"].ReadOnly = true;
                        row.Cells["Credit"].ReadOnly = false;

                        row.Cells["Debit"].Style.BackColor = Color.LightGray;
                        row.Cells["Credit"].Style.BackColor = Color.White;
                    }
                    else
                    {
                        row.Cells["Debit"].ReadOnly = false;
                        row.Cells["Credit"].ReadOnly = true;

                        row.Cells["Debit"].Style.BackColor = Color.White;
                        row.Cells["Credit"].Style.BackColor = Color.LightGray;
                    }

                    rowIndex++;
                }

                // Recomputes the totals from the grid, replacing the header totals written above.
                CalculateTotals();
                // Refreshes a cell that is already in edit mode so it shows the value just
                // written.
                dgvTransferVoucher.RefreshEdit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Error loading voucher:\n\n" + ex.Message,
                    "Load Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                _isLoadingVoucher = false;
            }
        }
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (int.TryParse(txtVoucherNo.Text, out int currentVoucherNo))
            {
                // The service's result is taken as "no earlier voucher" when it is zero or less;
                // otherwise that voucher is loaded.
                int prevVoucherNo = _voucherService.GetPreviousVoucherNo(currentVoucherNo);
                if (prevVoucherNo > 0)
                {
                    LoadVoucherByNumber(prevVoucherNo);
                }
                else
                {
                    MessageBox.Show("No previous voucher found.");
                }
            }
            else
            {
                MessageBox.Show("Invalid voucher number.");
            }
        }
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (int.TryParse(txtVoucherNo.Text, out int currentVoucherNo))
            {
                // The same rule applies going forward: zero or less means there is no later
                // voucher.
                int nextVoucherNo = _voucherService.GetNextVoucherNo(currentVoucherNo);
                if (nextVoucherNo > 0)
                {
                    LoadVoucherByNumber(nextVoucherNo);
                }
                else
                {
                    MessageBox.Show("No next voucher found.");
                }
            }
            else
            {
                MessageBox.Show("Invalid voucher number.");
            }
        }
        /// <summary>
        /// Clear discards the grid and header without saving.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            ClearForm();
        }
        /// <summary>
        /// Starts a blank voucher under the next number.
        /// </summary>
        private void btnNewVoucher_Click(object sender, EventArgs e)
        {
            ClearForm();
        }
        //-------------Grid Navigation---------
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // While a grid combo has its list open, returning false for Up, Down and Enter lets
            // the list handle them, so selection works before moving on.
            var combo = dgvTransferVoucher.EditingControl as System.Windows.Forms.ComboBox;
            if (combo != null && combo.DroppedDown)
            {
                if (keyData == Keys.Up || keyData == Keys.Down)
                    return false;

                if (keyData == Keys.Enter)
                    return false;
            }

            // --- 1. Enter or Tab Logic ---
            if (keyData == Keys.Enter || keyData == Keys.Tab)
            {
                // 1.1 ‡∏ñ‡πâ‡∏≤‡πÇ‡∏ü‡∏Å‡∏±‡∏™‡∏≠‡∏¢‡∏π‡πà‡πÉ‡∏ô Grid ‡πÉ‡∏´‡πâ‡πÄ‡∏Ñ‡∏•‡∏∑‡πà‡∏≠‡∏ô‡πÑ‡∏õ‡πÄ‡∏ã‡∏•‡∏•‡πå‡∏ñ‡∏±‡∏î‡πÑ‡∏õ (‡∏ï‡∏≤‡∏°‡∏•‡∏≥‡∏î‡∏±‡∏ö Column ‡∏ó‡∏µ‡πà‡∏Å‡∏≥‡∏´‡∏ô‡∏î‡πÉ‡∏ô IsTabStop)
                if (dgvTransferVoucher.ContainsFocus)
                {
                    // Commits the edit first, then moves after the key message finishes. The move
                    // reads the committed values, such as Type, to choose the next cell.
                    dgvTransferVoucher.EndEdit();
                    dgvTransferVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);

                    // ‡πÉ‡∏ä‡πâ BeginInvoke ‡πÄ‡∏û‡∏∑‡πà‡∏≠‡πÉ‡∏´‡πâ‡πÅ‡∏ô‡πà‡πÉ‡∏à‡∏ß‡πà‡∏≤‡∏£‡∏∞‡∏ö‡∏ö‡πÄ‡∏•‡∏∑‡πà‡∏≠‡∏ô‡πÑ‡∏õ‡πÄ‡∏ã‡∏•‡∏•‡πå‡∏ñ‡∏±‡∏î‡πÑ‡∏õ‡πÇ‡∏î‡∏¢‡πÑ‡∏°‡πà‡∏ï‡∏Å‡∏à‡∏≤‡∏Å‡∏•‡∏≥‡∏î‡∏±‡∏ö
                    this.BeginInvoke(new Action(() =>
                    {
                        MoveToNextGridCellOrButton();
                    }));

                    return true;
                }
                // 1.2 ‡∏ñ‡πâ‡∏≤‡πÇ‡∏ü‡∏Å‡∏±‡∏™‡∏≠‡∏¢‡∏π‡πà‡∏ó‡∏µ‡πà‡∏≠‡∏∑‡πà‡∏ô (‡πÄ‡∏ä‡πà‡∏ô ‡∏õ‡∏∏‡πà‡∏° Save ‡∏´‡∏£‡∏∑‡∏≠ ‡∏ä‡πà‡∏≠‡∏á Narration ‡∏™‡πà‡∏ß‡∏ô‡∏ö‡∏∏‡∏Ñ‡∏Ñ‡∏•)
                // ‡πÉ‡∏´‡πâ‡πÄ‡∏•‡∏∑‡πà‡∏≠‡∏ô‡πÑ‡∏õ‡∏ó‡∏µ‡πà Control ‡∏ñ‡∏±‡∏î‡πÑ‡∏õ‡∏ï‡∏≤‡∏° TabIndex
                else if (keyData == Keys.Enter || keyData == Keys.Tab)
                {
                    // Outside the grid, Enter and Tab follow a fixed chain: common narration,
                    // Save, Clear, Print, Previous, Next. Any other control falls through to
                    // SelectNextControl.
                    if (ActiveControl == txtCommonNarration)
                    {
                        btnSave.Focus();
                        return true;
                    }
                    else if (ActiveControl == btnSave)
                    {
                        btnCancel.Focus();
                        return true;
                    }
                    else if (ActiveControl == btnCancel)
                    {
                        btnPrint.Focus();
                        return true;
                    }
                    else if (ActiveControl == btnPrint)
                    {
                        btnPrevious.Focus();
                        return true;
                    }
                    else if (ActiveControl == btnPrevious)
                    {
                        btnNext.Focus();
                        return true;
                    }

                }
                // Moves forward in tab order, wrapping to the start; every Enter or Tab is
                // reported as handled.
                SelectNextControl(ActiveControl, true, true, true, true); // Force Forward
                return true;
            }

            // --- 2. Down Arrow Logic ---
            if (keyData == Keys.Down && dgvTransferVoucher.ContainsFocus)
            {
                // Down inside the grid is allowed only when the current row has a party.
                // ValidateCurrentCell otherwise returns focus to the party cell.
                dgvTransferVoucher.EndEdit();
                if (!ValidateCurrentCell()) return true;

                this.BeginInvoke(new Action(() =>
                {
                    MoveDownInGrid();
                }));
                return true;
            }

            // --- 3. Escape & Function Keys ---
            if (keyData == Keys.Escape)
            {
                // Escape closes the whole form without a prompt, and unsaved rows are lost.
                this.Close();
                return true;
            }
            // F2 presses the focused button, or Save when focus is anywhere else.
            if (keyData == Keys.F2)
            {
                if (ActiveControl is Button activeBtn)
                {
                    activeBtn.PerformClick();
                    return true;
                }
                btnSave.PerformClick(); // Default to Save if no button focused
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Sets the cell order for Enter and Tab: Type, Party, Sub A/C, Balance, then Debit or
        /// Credit depending on Type, then Narration. After Narration, focus goes to the common
        /// narration box once row 0 has a party. Otherwise it goes to Save, or to the next row's
        /// Type when the current row is empty and is not row 0.
        /// </summary>
        private void MoveToNextGridCellOrButton()
        {
            if (dgvTransferVoucher.CurrentCell == null)
                return;

            int rowIndex = dgvTransferVoucher.CurrentCell.RowIndex;
            int colIndex = dgvTransferVoucher.CurrentCell.ColumnIndex;
            string current = dgvTransferVoucher.CurrentCell.OwningColumn.Name;

            // From Balance go to Debit or Credit based on Type
            if (current == "Balance")
            {
                // Skips the locked amount cell. A Cr row goes from Balance straight to Credit.
                dgvTransferVoucher.CurrentCell =
                    dgvTransferVoucher.Rows[rowIndex]
                        .Cells[GetAmountColumn(rowIndex)];

                dgvTransferVoucher.BeginEdit(true);
                return;
            }

            // From Debit or Credit ‚Üí go to Narration
            if (current == "Debit" || current == "Credit")
            {
                dgvTransferVoucher.CurrentCell =
                    dgvTransferVoucher.Rows[rowIndex].Cells["Narration"];
                dgvTransferVoucher.BeginEdit(true);
                return;
            }

            // Checks row 0's party on purpose, whatever row is current. Once the first row has a
            // party, finishing any row's narration goes to the common narration box.
            if (current == "Narration" && !string.IsNullOrWhiteSpace(Convert.ToString(dgvTransferVoucher.Rows[0].Cells["PartyName"].Value)))
            {
                txtCommonNarration.Focus();
                return;
            }

            // Try next column normally
            for (int c = colIndex + 1; c < dgvTransferVoucher.Columns.Count; c++)
            {
                if (IsEditableCell(rowIndex, c))
                {
                    dgvTransferVoucher.CurrentCell =
                        dgvTransferVoucher.Rows[rowIndex].Cells[c];
                    dgvTransferVoucher.BeginEdit(true);
                    return;
                }
            }

            // If row not empty, go to Save
            if (!IsRowEmpty(dgvTransferVoucher.Rows[rowIndex]))
            {
                btnSave.Focus();
                return;
            }

            // If first row empty → Save
            if (rowIndex == 0)
            {
                btnSave.Focus();
                return;
            }

            // Otherwise go to next row Type
            if (rowIndex + 1 < dgvTransferVoucher.Rows.Count)
            {
                dgvTransferVoucher.CurrentCell =
                    dgvTransferVoucher.Rows[rowIndex + 1].Cells["Type"];

                dgvTransferVoucher.BeginEdit(true);
            }
        }
        /// <summary>
        /// Moves down one row. An empty target row lands on its Type cell. A filled row keeps the
        /// same column when it is editable there, otherwise it takes the first editable column.
        /// From the last row nothing happens.
        /// </summary>
        private void MoveDownInGrid()
        {
            if (dgvTransferVoucher.CurrentCell == null) return;

            int row = dgvTransferVoucher.CurrentCell.RowIndex;
            int col = dgvTransferVoucher.CurrentCell.ColumnIndex;

            int newRow = row + 1;
            if (newRow >= dgvTransferVoucher.Rows.Count)
                return;

            DataGridViewRow targetRow = dgvTransferVoucher.Rows[newRow];

            if (IsRowEmpty(targetRow))
            {
                int typeCol = dgvTransferVoucher.Columns["Type"].Index;
                if (IsEditableCell(newRow, typeCol))
                    dgvTransferVoucher.CurrentCell = dgvTransferVoucher.Rows[newRow].Cells[typeCol];
            }
            else
            {
                if (IsEditableCell(newRow, col))
                {
                    dgvTransferVoucher.CurrentCell = dgvTransferVoucher.Rows[newRow].Cells[col];
                }
                else
                {
                    for (int c = 0; c < dgvTransferVoucher.Columns.Count; c++)
                    {
                        if (IsEditableCell(newRow, c))
                        {
                            dgvTransferVoucher.CurrentCell = dgvTransferVoucher.Rows[newRow].Cells[c];
                            break;
                        }
                    }
                }
            }

            // ‚úÖ First ensure focus
            if (dgvTransferVoucher.CurrentCell != null)
            {
                // The grid takes focus before BeginEdit, so the combo editor is shown and can open
                // its list.
                dgvTransferVoucher.CurrentCell.Selected = true;
                dgvTransferVoucher.Focus();

                // ‚úÖ Then begin edit (combo will open correctly now)
                dgvTransferVoucher.BeginEdit(true);
            }
        }
        /// <summary>
        /// A cell counts as editable when its column is visible and neither the column nor the cell
        /// is read-only. The locked amount cell of each row fails this test.
        /// </summary>
        private bool IsEditableCell(int rowIndex, int colIndex)
        {
            if (rowIndex < 0 || colIndex < 0) return false;

            var col = dgvTransferVoucher.Columns[colIndex];
            var cell = dgvTransferVoucher.Rows[rowIndex].Cells[colIndex];

            return col.Visible && !col.ReadOnly && !cell.ReadOnly;
        }
        /// <summary>
        /// A row counts as empty when its party, debit, credit and narration are all blank. Type,
        /// SubAccount and Balance are ignored, so a row holding only a default type still counts as
        /// empty.
        /// </summary>
        private bool IsRowEmpty(DataGridViewRow row)
        {
            return string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["PartyName"].Value)) &&
                    string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["Debit"].Value)) &&
                    string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["Credit"].Value)) &&
                    string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["Narration"].Value));
        }
        /// <summary>
        /// With the list open, Up and Down go to the combo. Enter closes the list, commits, fills
        /// party details from the combo text for the party column, then moves on. Tab always
        /// commits and moves, list open or not.
        /// </summary>
        private void GridComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            var cbo = sender as System.Windows.Forms.ComboBox;
            if (cbo == null) return;
            if (cbo.DroppedDown)
            {
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                {
                    e.Handled = false;
                    return;
                }

                if (e.KeyCode == Keys.Enter)
                {
                    cbo.DroppedDown = false;

                    dgvTransferVoucher.EndEdit();
                    dgvTransferVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);

                    if (dgvTransferVoucher.CurrentCell.OwningColumn.Name == "PartyName")
                        FillPartyDetails(cbo.Text);

                    this.BeginInvoke(new Action(() =>
                    {
                        MoveToNextGridCellOrButton();
                    }));

                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
            }

            if (e.KeyCode == Keys.Tab)
            {
                dgvTransferVoucher.EndEdit();
                dgvTransferVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);
                this.BeginInvoke(new Action(() =>
                {
                    MoveToNextGridCellOrButton();
                }));
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }
        /// <summary>
        /// Enter in the series combo ends any open grid edit.
        /// </summary>
        private void ComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                dgvTransferVoucher.EndEdit();
                e.Handled = true;
            }
        }
        /// <summary>
        /// Checks only that the current row has a party. If it does not, focus goes back to that
        /// party cell in edit mode and the move is refused.
        /// </summary>
        private bool ValidateCurrentCell()
        {
            if (dgvTransferVoucher.CurrentCell == null) return true;

            int rowIdx = dgvTransferVoucher.CurrentCell.RowIndex;
            string party = Convert.ToString(dgvTransferVoucher.Rows[rowIdx].Cells["PartyName"].Value);

            if (string.IsNullOrWhiteSpace(party))
            {
                MessageBox.Show("Party Name is required.", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvTransferVoucher.CurrentCell = dgvTransferVoucher.Rows[rowIdx].Cells["PartyName"];
                dgvTransferVoucher.BeginEdit(true);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Opening the list on focus lets the user pick a series straight away with the arrow keys.
        /// </summary>
        private void ComboBox_Enter_Open(object sender, EventArgs e)
        {
            if (sender is System.Windows.Forms.ComboBox combo)
            {
                combo.DroppedDown = true;
            }
        }
        //-----------Print----------
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Attaches the page handler to the shared document and hands it to
            // UtilityHelper.ShowPrintPreview.
            printDocument.PrintPage += PrintDocument_PrintPage;
            UtilityHelper.ShowPrintPreview(printDocument);
        }
        /// <summary>
        /// Draws everything on one page from fixed coordinates: the title, the header fields, a
        /// header row, one line per data row, then totals, closing balance and common narration.
        /// Each line moves the y position down by 25.
        /// </summary>
        private void PrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            int left = 50;
            int y = 50;
            int lineHeight = 25;
            int top = y;

            Font titleFont = new Font("Consolas", 14, FontStyle.Bold);
            Font textFont = new Font("Consolas", 10);
            Brush textBrush = Brushes.Black;

            // Each column starts at the running total of the widths before it. For example,
            // Balance starts at 50 + 130 + 200 = 380 and Type at 460.
            int[] columnWidths = { 130, 200, 80, 60, 80, 80, 200 };

            // Title
            e.Graphics.DrawString("RECEIPT VOUCHER", titleFont, textBrush, left + 290, top);
            top += lineHeight * 2;

            // Header
            e.Graphics.DrawString($"Voucher No    : {txtVoucherNo.Text}", textFont, textBrush, left, top);
            top += lineHeight;
            e.Graphics.DrawString($"Date          : {dtpDate.Value:dd-MM-yyyy}", textFont, textBrush, left, top);
            top += lineHeight;
            e.Graphics.DrawString($"Series        : {cmbSerise.Text}", textFont, textBrush, left, top);
            top += lineHeight + 10;

            // Line
            e.Graphics.DrawLine(Pens.Black, left, top, left + 790, top);
            top += 5;

            string[] headers = { "Party Name", "Sub Account", "Balance", "Type", "Debit", "Credit", "Narration" };
            int x = left;

            for (int j = 0; j < headers.Length; j++)
            {
                e.Graphics.DrawString(headers[j], textFont, textBrush, x, top);
                x += columnWidths[j];
            }
            top += lineHeight;
            e.Graphics.DrawLine(Pens.Black, left, top, left + 790, top);
            top += 5;
            // Rows
            foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
            {
                if (row.IsNewRow) continue;

                string partyName = Convert.ToString(row.Cells["PartyName"].Value)?.Trim();
                string sub = Convert.ToString(row.Cells["SubAccount"].Value)?.Trim();
                // Keeps the number before the space. "1500.00 Dr." prints as 1500.00, and "NIL"
                // fails to parse and prints as 0.00.
                string balance = Convert.ToString(row.Cells["Balance"].Value).Split(' ')[0];
                string type = Convert.ToString(row.Cells["Type"].Value)?.Trim();
                string debit = Convert.ToString(row.Cells["Debit"].Value);
                string credit = Convert.ToString(row.Cells["Credit"].Value);
                string narr = Convert.ToString(row.Cells["Narration"].Value)?.Trim();

                // Only rows with a party name or a positive amount are printed, so the blank
                // default rows are left off.
                if (!string.IsNullOrWhiteSpace(partyName) ||
                (decimal.TryParse(debit, out decimal dval) && dval > 0) ||
                (decimal.TryParse(credit, out decimal cval) && cval > 0))
                {
                    string balanceText = decimal.TryParse(balance, out decimal bal) ? bal.ToString("0.00") : "0.00";
                    string debitText = decimal.TryParse(debit, out dval) ? dval.ToString("0.00") : "0.00";
                    string creditText = decimal.TryParse(credit, out cval) ? cval.ToString("0.00") : "0.00";

                    string[] rowValues = {
                            partyName,
                            sub,
                            balanceText,
                            type,
                            debitText,
                            creditText,
                            narr
                           };

                    x = left;

                    for (int j = 0; j < rowValues.Length; j++)
                    {
                        e.Graphics.DrawString(rowValues[j], textFont, textBrush, x, top);
                        x += columnWidths[j];
                    }

                    top += lineHeight;
                }
            }

            // Totals
            top += 10;
            e.Graphics.DrawLine(Pens.Black, left, top, left + 790, top);
            top += lineHeight;

            // Padding the debit total to 10 characters keeps the credit total at the same offset
            // for amounts up to that length.
            e.Graphics.DrawString($"Total Debit: {txtTotalDebit.Text.PadRight(10)}     Total Credit: {txtTotalCredit.Text}",
                textFont, textBrush, left, top);
            top += lineHeight;

            e.Graphics.DrawString($"Closing Balance: {txtClosingBalance.Text}", textFont, textBrush, left, top);
            top += lineHeight;

            e.Graphics.DrawString($"Common Narration: {txtCommonNarration.Text}", textFont, textBrush, left, top);
        }

        private void cmbSerise_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Compares the lower-case series text. "receipt", and any text not listed, leaves
            // newForm null, so the form stays as it is.
            string selected = cmbSerise.Text?.ToLower();

            if (string.IsNullOrWhiteSpace(selected))
                return;

            Form newForm = null;
            switch (selected)
            {
                case "payment":
                    // Each target form is taken from the service provider, so it gets its own
                    // services the same way this form did.
                    newForm = _serviceProvider.GetRequiredService<PaymentVoucherForm>();
                    break;
                case "contra":
                    newForm = _serviceProvider.GetRequiredService<ContraVoucherForm>();
                    break;
                case "transfer":
                    newForm = _serviceProvider.GetRequiredService<TransferVoucherForm>();
                    break;
                default:
                    break;
            }

            // The new form gets the same MDI parent. This form is closed later through
            // BeginInvoke, after the current selection event has returned.
            if (newForm != null && newForm.GetType() != this.GetType())
            {
                newForm.MdiParent = this.MdiParent;
                newForm.Show();
                this.BeginInvoke(new Action(() =>
                {
                    if (!this.IsDisposed)
                        this.Close();
                }));
            }
        }

        /// <summary>
        /// Disposes the designer component container, then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and their designer layout. The grid columns are added in the order
        /// Type, Party Name, Sub A/C, Balance, Debit, Credit, Narration, and the code looks those
        /// columns up by these names. The title label's position set here is replaced in
        /// ReceiptVoucherForm_Load, and the Load event is wired at the end.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle typeCellStyle = new DataGridViewCellStyle();
            lblVousher = new Label();
            btnNewVoucher = new Button();
            lblDate = new Label();
            dtpDate = new DateTimePicker();
            lblSeries = new Label();
            cmbSerise = new ComboBox();
            label2 = new Label();
            txtVoucherNo = new TextBox();
            dgvTransferVoucher = new DataGridView();
            Type = new DataGridViewComboBoxColumn();
            PartyName = new DataGridViewComboBoxColumn();
            SubAccount = new DataGridViewTextBoxColumn();
            Balance = new DataGridViewTextBoxColumn();
            Debit = new DataGridViewTextBoxColumn();
            Credit = new DataGridViewTextBoxColumn();
            Narration = new DataGridViewTextBoxColumn();
            lblCommonNarration = new Label();
            txtCommonNarration = new TextBox();
            lblClosingBalance = new Label();
            txtClosingBalance = new TextBox();
            btnSave = new Button();
            btnCancel = new Button();
            btnPrint = new Button();
            btnPrevious = new Button();
            btnNext = new Button();
            lblTotal = new Label();
            txtTotalDebit = new TextBox();
            txtTotalCredit = new TextBox();
            ((System.ComponentModel.ISupportInitialize)dgvTransferVoucher).BeginInit();
            SuspendLayout();
            // 
            // lblVousher
            // 
            lblVousher.Anchor = AnchorStyles.Top;
            lblVousher.Font = new Font("Segoe UI", 13.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblVousher.ForeColor = Color.Black;
            lblVousher.Location = new Point(0, 0);
            lblVousher.Name = "lblVousher";
            lblVousher.Size = new Size(215, 31);
            lblVousher.TabIndex = 0;
            lblVousher.Text = "RECEIPT VOUCHER";
            lblVousher.TextAlign = ContentAlignment.TopCenter;
            // 
            // btnNewVoucher
            // 
            btnNewVoucher.BackColor = Color.RoyalBlue;
            btnNewVoucher.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnNewVoucher.ForeColor = Color.White;
            btnNewVoucher.Location = new Point(934, 20);
            btnNewVoucher.Name = "btnNewVoucher";
            btnNewVoucher.Size = new Size(140, 50);
            btnNewVoucher.TabIndex = 1;
            btnNewVoucher.Text = "📝 New Voucher";
            btnNewVoucher.UseVisualStyleBackColor = false;
            btnNewVoucher.Click += btnNewVoucher_Click;
            // 
            // lblDate
            // 
            lblDate.AutoSize = true;
            lblDate.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDate.ForeColor = Color.Black;
            lblDate.Location = new Point(23, 120);
            lblDate.Name = "lblDate";
            lblDate.Size = new Size(42, 20);
            lblDate.TabIndex = 2;
            lblDate.Text = "Date";
            // 
            // dtpDate
            // 
            dtpDate.CustomFormat = "dd/MM/yyyy";
            dtpDate.Format = DateTimePickerFormat.Custom;
            dtpDate.Location = new Point(85, 117);
            dtpDate.Name = "dtpDate";
            dtpDate.Size = new Size(120, 27);
            dtpDate.TabIndex = 2;
            // 
            // lblSeries
            // 
            lblSeries.AutoSize = true;
            lblSeries.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblSeries.ForeColor = Color.Black;
            lblSeries.Location = new Point(401, 120);
            lblSeries.Name = "lblSeries";
            lblSeries.Size = new Size(50, 20);
            lblSeries.TabIndex = 4;
            lblSeries.Text = "Series";
            // 
            // cmbSerise
            // 
            cmbSerise.FormattingEnabled = true;
            cmbSerise.Items.AddRange(new object[] { "Receipt", "Transfer", "Payment", "Contra" });
            cmbSerise.Location = new Point(495, 117);
            cmbSerise.Name = "cmbSerise";
            cmbSerise.Size = new Size(151, 28);
            cmbSerise.TabIndex = 3;
            cmbSerise.SelectedIndexChanged += cmbSerise_SelectedIndexChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label2.ForeColor = Color.Black;
            label2.Location = new Point(797, 122);
            label2.Name = "label2";
            label2.Size = new Size(95, 20);
            label2.TabIndex = 6;
            label2.Text = "Voucher No.";
            // 
            // txtVoucherNo
            // 
            txtVoucherNo.Location = new Point(939, 118);
            txtVoucherNo.Name = "txtVoucherNo";
            txtVoucherNo.Size = new Size(135, 27);
            txtVoucherNo.TabIndex = 4;
            txtVoucherNo.KeyDown += txtVoucherNo_KeyDown;
            // 
            // dgvTransferVoucher
            // 
            dgvTransferVoucher.BackgroundColor = Color.MistyRose;
            dgvTransferVoucher.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvTransferVoucher.Columns.AddRange(new DataGridViewColumn[] { Type, PartyName, SubAccount, Balance, Debit, Credit, Narration });
            dgvTransferVoucher.GridColor = Color.MistyRose;
            dgvTransferVoucher.Location = new Point(24, 181);
            dgvTransferVoucher.Name = "dgvTransferVoucher";
            dgvTransferVoucher.RowHeadersWidth = 51;
            dgvTransferVoucher.Size = new Size(1050, 240);
            dgvTransferVoucher.TabIndex = 5;
            // 
            // Type
            // 
            typeCellStyle.NullValue = "Dr";
            Type.DefaultCellStyle = typeCellStyle;
            Type.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            Type.HeaderText = "Type";
            Type.Items.AddRange(new object[] { "Cr", "Dr" });
            Type.MinimumWidth = 6;
            Type.Name = "Type";
            Type.Width = 62;
            // 
            // PartyName
            // 
            PartyName.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            PartyName.HeaderText = "Party Name";
            PartyName.MinimumWidth = 6;
            PartyName.Name = "PartyName";
            PartyName.Resizable = DataGridViewTriState.True;
            PartyName.SortMode = DataGridViewColumnSortMode.Automatic;
            PartyName.Width = 220;
            // 
            // SubAccount
            // 
            SubAccount.HeaderText = "Sub A/C";
            SubAccount.MinimumWidth = 6;
            SubAccount.Name = "SubAccount";
            SubAccount.Width = 130;
            // 
            // Balance
            // 
            Balance.HeaderText = "Balance";
            Balance.MinimumWidth = 6;
            Balance.Name = "Balance";
            Balance.Width = 122;
            // 
            // Debit
            // 
            Debit.HeaderText = "Debit";
            Debit.MinimumWidth = 6;
            Debit.Name = "Debit";
            Debit.Width = 115;
            // 
            // Credit
            // 
            Credit.HeaderText = "Credit";
            Credit.MinimumWidth = 6;
            Credit.Name = "Credit";
            Credit.Width = 115;
            // 
            // Narration
            // 
            Narration.HeaderText = "Narration";
            Narration.MinimumWidth = 6;
            Narration.Name = "Narration";
            Narration.Width = 254;
            // 
            // lblCommonNarration
            // 
            lblCommonNarration.AutoSize = true;
            lblCommonNarration.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblCommonNarration.ForeColor = Color.Black;
            lblCommonNarration.Location = new Point(24, 476);
            lblCommonNarration.Name = "lblCommonNarration";
            lblCommonNarration.Size = new Size(145, 20);
            lblCommonNarration.TabIndex = 9;
            lblCommonNarration.Text = "Common Narration";
            // 
            // txtCommonNarration
            // 
            txtCommonNarration.Location = new Point(24, 510);
            txtCommonNarration.Multiline = true;
            txtCommonNarration.Name = "txtCommonNarration";
            txtCommonNarration.Size = new Size(432, 107);
            txtCommonNarration.TabIndex = 8;
            // 
            // lblClosingBalance
            // 
            lblClosingBalance.AutoSize = true;
            lblClosingBalance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblClosingBalance.ForeColor = Color.Black;
            lblClosingBalance.Location = new Point(928, 557);
            lblClosingBalance.Name = "lblClosingBalance";
            lblClosingBalance.Size = new Size(118, 20);
            lblClosingBalance.TabIndex = 11;
            lblClosingBalance.Text = "Closing Balance";
            // 
            // txtClosingBalance
            // 
            txtClosingBalance.Location = new Point(928, 590);
            txtClosingBalance.Name = "txtClosingBalance";
            txtClosingBalance.ReadOnly = true;
            txtClosingBalance.Size = new Size(146, 27);
            txtClosingBalance.TabIndex = 9;
            txtClosingBalance.Text = "0.00";
            // 
            // btnSave
            // 
            btnSave.BackColor = Color.RoyalBlue;
            btnSave.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSave.ForeColor = Color.White;
            btnSave.Location = new Point(23, 694);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(80, 40);
            btnSave.TabIndex = 10;
            btnSave.Text = "💾 Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // btnCancel
            // 
            btnCancel.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnCancel.ForeColor = Color.Black;
            btnCancel.Location = new Point(122, 694);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 40);
            btnCancel.TabIndex = 11;
            btnCancel.Text = " Clear";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnPrint
            // 
            btnPrint.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnPrint.ForeColor = Color.Black;
            btnPrint.Location = new Point(246, 694);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new Size(80, 40);
            btnPrint.TabIndex = 12;
            btnPrint.Text = "🖨 Print";
            btnPrint.UseVisualStyleBackColor = true;
            btnPrint.Click += btnPrint_Click;
            // 
            // btnPrevious
            // 
            btnPrevious.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnPrevious.ForeColor = Color.Black;
            btnPrevious.Location = new Point(829, 694);
            btnPrevious.Name = "btnPrevious";
            btnPrevious.Size = new Size(100, 40);
            btnPrevious.TabIndex = 13;
            btnPrevious.Text = "« Previous";
            btnPrevious.UseVisualStyleBackColor = true;
            btnPrevious.Click += btnPrevious_Click;
            // 
            // btnNext
            // 
            btnNext.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnNext.ForeColor = Color.Black;
            btnNext.Location = new Point(980, 694);
            btnNext.Name = "btnNext";
            btnNext.Size = new Size(100, 40);
            btnNext.TabIndex = 14;
            btnNext.Text = "Next »";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += btnNext_Click;
            // 
            // lblTotal
            // 
            lblTotal.AutoSize = true;
            lblTotal.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTotal.ForeColor = Color.Black;
            lblTotal.Location = new Point(495, 437);
            lblTotal.Name = "lblTotal";
            lblTotal.Size = new Size(44, 20);
            lblTotal.TabIndex = 18;
            lblTotal.Text = "Total";
            // 
            // txtTotalDebit
            // 
            txtTotalDebit.Location = new Point(588, 434);
            txtTotalDebit.Name = "txtTotalDebit";
            txtTotalDebit.ReadOnly = true;
            txtTotalDebit.Size = new Size(90, 27);
            txtTotalDebit.TabIndex = 6;
            txtTotalDebit.Text = "0.00";
            // 
            // txtTotalCredit
            // 
            txtTotalCredit.Location = new Point(705, 434);
            txtTotalCredit.Name = "txtTotalCredit";
            txtTotalCredit.ReadOnly = true;
            txtTotalCredit.Size = new Size(90, 27);
            txtTotalCredit.TabIndex = 7;
            txtTotalCredit.Text = "0.00";
            // 
            // ReceiptVoucherForm
            // 
            AutoScaleDimensions = new SizeF(120F, 120F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.MistyRose;
            ClientSize = new Size(1100, 800);
            Controls.Add(txtTotalCredit);
            Controls.Add(txtTotalDebit);
            Controls.Add(lblTotal);
            Controls.Add(btnNext);
            Controls.Add(btnPrevious);
            Controls.Add(btnPrint);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            Controls.Add(txtClosingBalance);
            Controls.Add(lblClosingBalance);
            Controls.Add(txtCommonNarration);
            Controls.Add(lblCommonNarration);
            Controls.Add(dgvTransferVoucher);
            Controls.Add(txtVoucherNo);
            Controls.Add(label2);
            Controls.Add(cmbSerise);
            Controls.Add(lblSeries);
            Controls.Add(dtpDate);
            Controls.Add(lblDate);
            Controls.Add(btnNewVoucher);
            Controls.Add(lblVousher);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "ReceiptVoucherForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Receipt Voucher";
            Load += ReceiptVoucherForm_Load;
            ((System.ComponentModel.ISupportInitialize)dgvTransferVoucher).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
