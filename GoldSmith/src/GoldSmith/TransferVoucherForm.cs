/*
 * Runs a Windows Forms transfer-voucher entry screen: a grid of Dr/Cr rows, each naming a party
 * account with a debit or a credit amount, plus header fields, totals and a footer closing
 * balance. The constructor builds the rows and wires the grid events, and Load reads the account
 * list into _accounts, which every name lookup after that depends on. Typing or picking a party
 * fills that row's sub account and balance, and each Type or amount change recomputes the totals
 * and the party's closing balance. Saving validates that the debits equal the credits, sends a
 * header and its entries to the voucher service, then resets the form. Voucher numbers drive
 * loading by F10, Previous and Next.
 */
using ClosedXML.Excel;
using DataAccessLayer.Models;
using GoldSmith.Helpers;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using ServiceAccessLayer.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace GoldSmith
{
    public partial class TransferVoucherForm : BaseForm
    {
        // ================= Services =================
        private readonly ITransferVoucherService _transferVoucherService;
        /// <summary>
        /// Used only in Load, where the full account list is read once into _accounts.
        /// </summary>
        private readonly IAccountService _accountService;
        /// <summary>
        /// Read only in the constructor, for the default number of grid rows.
        /// </summary>
        private readonly IConfiguration _config;
        /// <summary>
        /// Resolves the receipt, payment and contra forms when the series combo switches to another
        /// voucher type.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;

        /// <summary>
        /// Only stores the number. The voucher is loaded in Load when the number is above zero, so
        /// this must be called before the form loads or it has no effect.
        /// </summary>
        public void SetVoucherNo(int voucherNo)
        {
            _voucherNo = voucherNo;
        }
        // ================= State =================
        private List<Accounts> _accounts;
        /// <summary>
        /// Re-entrancy flag. It is true while FillPartyDetails writes the PartyName, SubAccount and
        /// Balance cells, so CellValueChanged and nested FillPartyDetails calls return at once
        /// instead of reacting to each write.
        /// </summary>
        private bool _isUpdatingParty = false;
        private int _printY;

        /// <summary>
        /// Fixed at construction from configuration, falling back to 40. It stays 0 in the designer
        /// because the constructor returns early there.
        /// </summary>
        private readonly int _defaultRowCount;
        /// <summary>
        /// Zero means no voucher was requested; any positive value makes Load open that voucher.
        /// </summary>
        private int _voucherNo = 0;

        /// <summary>
        /// The row whose party combo is being edited, captured in EditingControlShowing.
        /// FillPartyDetails prefers it over CurrentCell, because the current cell may have moved by
        /// the time the combo raises SelectedIndexChanged. It is reset to -1 after each use.
        /// </summary>
        private int editingRowIndex = -1;
        /// <summary>
        /// A single document is reused for every print. btnPrint_Click removes its PrintPage
        /// handler before adding it, so pages are drawn once per print.
        /// </summary>
        private PrintDocument printDocument = new PrintDocument();
        private string printContent = string.Empty;
        /// <summary>
        /// The list bound as the PartyName column's data source: the accounts with non-Cash
        /// categories, rebuilt by LoadPartyCombo.
        /// </summary>
        private List<Accounts> _filteredAccounts = new List<Accounts>();

        // ================= Constructor =================
        public TransferVoucherForm(
            ITransferVoucherService transferVoucherService,
            IAccountService accountService,
            IConfiguration config,
            IServiceProvider serviceProvider)
        {
            // InitializeComponent must run first so the grid and its columns exist before any
            // handler is attached or any row is built.
            InitializeComponent();

            // The designer supplies no services, so returning here skips the configuration read
            // and the grid setup; _defaultRowCount stays 0 in that case.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            _transferVoucherService = transferVoucherService;
            _accountService = accountService;
            _config = config;
            _serviceProvider = serviceProvider;

            // Grid editing controls are reused across cells, so the per-cell combo and textbox
            // hooks are attached in this event each time editing starts.
            dgvTransferVoucher.EditingControlShowing += DgvTransferVoucher_EditingControlShowing;
            // Swallows grid data errors, for example a PartyName cell holding text that is not in
            // the combo's data source, as LoadVoucherByNumber can write.
            dgvTransferVoucher.DataError += dgvTransferVoucher_DataError;

            // Example: a configured value of "25" gives 25 rows; a missing value or "abc" gives
            // 40.
            _defaultRowCount =
                int.TryParse(_config["AppSettings:DefaultVoucherRowCount"], out int rows)
                    ? rows
                    : 40;

            // Selecting index 0 ("Transfer") raises cmbSerise_SelectedIndexChanged, which maps
            // "transfer" to no form, so no switch happens during construction.
            cmbSerise.SelectedIndex = 0;
            // Overrides the header width of 51 set in the designer.
            dgvTransferVoucher.RowHeadersWidth = this.Px(24);
            // Header colours and fonts set on ColumnHeadersDefaultCellStyle only take effect when
            // header visual styles are turned off.
            dgvTransferVoucher.EnableHeadersVisualStyles = false;

            dgvTransferVoucher.ColumnHeadersDefaultCellStyle.BackColor = Color.MistyRose;
            dgvTransferVoucher.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            dgvTransferVoucher.ColumnHeadersDefaultCellStyle.Font = new Font(
                "Segoe UI",
                10F,
                FontStyle.Bold);

            dgvTransferVoucher.ColumnHeadersDefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleCenter;

            // Lets the Type combo commit as soon as it changes, so CellValueChanged fires on
            // selection rather than when the cell is left.
            dgvTransferVoucher.CurrentCellDirtyStateChanged +=
                DgvTransferVoucher_CurrentCellDirtyStateChanged;

            // This handler flips which amount cell is editable, recomputes the totals and
            // refreshes the footer closing balance.
            dgvTransferVoucher.CellValueChanged +=
                DgvTransferVoucher_CellValueChanged;

            // Refreshes the footer closing balance for the party of whichever row becomes current.
            dgvTransferVoucher.CurrentCellChanged +=
                DgvTransferVoucher_CurrentCellChanged;

            // Rows are built after the handlers are attached, so each Type value written here
            // fires CellValueChanged. With no party yet, that only recomputes totals to 0.00. The
            // loop also relies on _defaultRowCount being set above.
            InitializeTransferVoucherRows();
            // The designer already adds a column named Type, so in practice this adds nothing.
            ConfigureTypeColumn();

            // Removing before adding keeps exactly one subscription of each handler on the series
            // combo.
            cmbSerise.KeyDown -= ComboBox_KeyDown;
            cmbSerise.KeyDown += ComboBox_KeyDown;
            cmbSerise.Enter -= ComboBox_Enter_Open;
            cmbSerise.Enter += ComboBox_Enter_Open;
        }

 
        /// <summary>
        /// Order matters here: _accounts must be filled before LoadPartyCombo and before
        /// LoadVoucherByNumber, since both look up accounts in it.
        /// </summary>
        private void TransferVoucherForm_Load(object sender, EventArgs e)
        {
            // ================= DataGridView Keyboard Handling =================
            this.dgvTransferVoucher.PreviewKeyDown += dgvTransferVoucher_PreviewKeyDown_1;

            // ---------------- Form Layout ----------------
            this.WindowState = FormWindowState.Maximized;
            // Lets the form scroll when its fixed-size content is larger than the visible area.
            this.AutoScroll = true;

            if (this.MdiParent != null && this.WindowState != FormWindowState.Maximized)
            {
                int clientWidth = this.MdiParent.MdiClientArea().Width;
                int clientHeight = this.MdiParent.MdiClientArea().Height;

                int ClientX = this.Px(10);
                int ClientY = this.Px(5);
                int statusBarHeight = this.Px(70);

                int formWidth = clientWidth - ClientX * 2;
                int formHeight = clientHeight - (ClientY + statusBarHeight);

                this.Location = new Point(ClientX, ClientY);
                this.Size = new Size(formWidth, formHeight);
            }

            // ---------------- DataGridView Behaviour ----------------
            dgvTransferVoucher.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvTransferVoucher.MultiSelect = false;
            // EditOnEnter starts editing as soon as a cell becomes current, so the combo hooks
            // from EditingControlShowing apply the moment navigation lands on a cell.
            dgvTransferVoucher.EditMode = DataGridViewEditMode.EditOnEnter;
            // With StandardTab off, Tab moves between cells instead of leaving the grid;
            // ProcessCmdKey also intercepts Tab while the grid has focus.
            dgvTransferVoucher.StandardTab = false;

            // ---------------- Load Account Master ----------------
            _accounts = _accountService.GetAllAccounts().ToList();
            // Needs _accounts from the line above, because the party list is filtered from it.
            LoadPartyCombo();

            // With no new-row placeholder, the IsNewRow checks elsewhere never skip a row.
            dgvTransferVoucher.AllowUserToAddRows = false;
            // The constructor already created this many rows, so setting the same count leaves
            // them as they are.
            dgvTransferVoucher.RowCount = _defaultRowCount;

            // ---------------- Voucher No ----------------
            txtVoucherNo.Text = _transferVoucherService.GetNextVoucherNo().ToString();

            // ---------------- Selection Colors ----------------
            dgvTransferVoucher.DefaultCellStyle.SelectionBackColor = dgvTransferVoucher.DefaultCellStyle.BackColor;
            // Selected cells draw in the grid's normal default colours, so moving the current cell
            // shows no highlight.
            dgvTransferVoucher.DefaultCellStyle.SelectionForeColor = dgvTransferVoucher.DefaultCellStyle.ForeColor;

            // ---------------- Type Column Default ----------------
            if (dgvTransferVoucher.Columns["Type"] is DataGridViewComboBoxColumn typeCol)
            {
                // An empty Type cell displays "Dr", but its value stays null until
                // CellValueChanged writes "Dr" into it.
                typeCol.DefaultCellStyle.NullValue = "Dr";
            }

            // ================= Heading Title (Centered) =================
            lblVousher.AutoSize = false;
            // Centres the title over the grid. With the designer values, 24 + (1050 - 242) / 2 =
            // 428.
            lblVousher.Left = dgvTransferVoucher.Left
                            + (dgvTransferVoucher.Width - lblVousher.Width) / 2;

            // Ties the title's vertical position to the grid's top instead of a fixed coordinate.
            lblVousher.Top = dgvTransferVoucher.Top - this.Px(180);
            lblVousher.TextAlign = ContentAlignment.MiddleCenter;

            // Turns the series combo into an editable drop-down with type-ahead, replacing its
            // designer style.
            EnableComboAutoSelect(cmbSerise);

            // Runs after the accounts and the party list exist and replaces the next number shown
            // above with the requested voucher.
            if (_voucherNo > 0)
                LoadVoucherByNumber(_voucherNo);

            dgvTransferVoucher.SelectionMode = DataGridViewSelectionMode.CellSelect;
        }
        // ================= Party Combo =================
        private void LoadPartyCombo()
        {
            // Filter accounts first
            _filteredAccounts = GetTransferVoucherAccounts();

            // The cast relies on the designer defining PartyName as a combo-box column.
            var col =
                (DataGridViewComboBoxColumn)
                dgvTransferVoucher.Columns["PartyName"];

            // Both the display and the value are the account Name, so cells store a name string.
            // Every later lookup matches that name case-insensitively and takes the first account
            // with that name.
            col.DisplayMember = "Name";
            col.ValueMember = "Name";

            // IMPORTANT: DO NOT SET AUTOCOMPLETE
            col.DataSource = _filteredAccounts;
        }

        /// <summary>
        /// Setting ThrowException to false stops the grid from raising its default error for bad
        /// cell values, such as a combo value that is not in its list.
        /// </summary>
        private void dgvTransferVoucher_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }

        /// <summary>
        /// The grid reuses its editing controls across cells, so every hook below is removed before
        /// it is added. This keeps exactly one subscription per control however often editing
        /// starts.
        /// </summary>
        private void DgvTransferVoucher_EditingControlShowing(
            object sender,
            DataGridViewEditingControlShowingEventArgs e)
        {
            // ================= Party Name Combo =================
            if (dgvTransferVoucher.CurrentCell.ColumnIndex ==
                dgvTransferVoucher.Columns["PartyName"].Index &&
                e.Control is ComboBox partyCombo)
            {
                // DropDown style lets the user type free text, which PartyCombo_TextUpdate
                // filters. Built-in autocomplete is off because that handler replaces the
                // DataSource on every keystroke.
                partyCombo.DropDownStyle = ComboBoxStyle.DropDown;
                partyCombo.AutoCompleteMode = AutoCompleteMode.None;
                partyCombo.AutoCompleteSource = AutoCompleteSource.None;

                // Each removal comes before its matching addition, so a reused editing control
                // never ends up with duplicate handlers.
                partyCombo.SelectedIndexChanged -= PartyCombo_SelectedIndexChanged;
                partyCombo.KeyDown -= GridComboBox_KeyDown;
                partyCombo.TextUpdate -= PartyCombo_TextUpdate;

                partyCombo.SelectedIndexChanged += PartyCombo_SelectedIndexChanged;
                partyCombo.KeyDown += GridComboBox_KeyDown;
                partyCombo.TextUpdate += PartyCombo_TextUpdate;

                // Saves the row so FillPartyDetails writes into it even if the current cell moves
                // first.
                editingRowIndex = dgvTransferVoucher.CurrentCell.RowIndex;

                // Deferring the focus and drop-down until the grid has finished showing the
                // editing control lets them take effect. The checks skip the work if the control
                // was disposed or lost its handle in the meantime.
                BeginInvoke(() =>
                {
                    if (partyCombo != null &&
                        !partyCombo.IsDisposed &&
                        partyCombo.IsHandleCreated)
                    {
                        partyCombo.Focus();
                        partyCombo.DroppedDown = true;
                    }
                });
            }

            // ================= Type Combo =================
            if (dgvTransferVoucher.CurrentCell.ColumnIndex ==
                dgvTransferVoucher.Columns["Type"].Index &&
                e.Control is ComboBox typeCombo)
            {
                // DropDownList limits Type to the column items "Dr" and "Cr"; no free text can be
                // entered.
                typeCombo.DropDownStyle = ComboBoxStyle.DropDownList;

                // Committing on each selection makes CellValueChanged flip Debit and Credit as
                // soon as the choice changes.
                typeCombo.SelectedIndexChanged -= TypeComboBox_SelectedIndexChanged;
                typeCombo.SelectedIndexChanged += TypeComboBox_SelectedIndexChanged;

                typeCombo.PreviewKeyDown -= Combo_PreviewKeyDown;
                typeCombo.PreviewKeyDown += Combo_PreviewKeyDown;

                typeCombo.KeyDown -= GridComboBox_KeyDown;
                typeCombo.KeyDown += GridComboBox_KeyDown;

                // Opens the list right away, since EditOnEnter has already begun the edit.
                typeCombo.DroppedDown = true;
            }

            // ================= Numeric TextBox =================
            if (e.Control is TextBox numericTextBox)
            {
                // The same TextBox serves SubAccount, Balance and Narration as well. Removing the
                // filter first keeps letters allowed there after a Debit or Credit edit.
                numericTextBox.KeyPress -= NumericColumn_KeyPress;

                if (dgvTransferVoucher.CurrentCell.ColumnIndex ==
                        dgvTransferVoucher.Columns["Debit"].Index ||
                    dgvTransferVoucher.CurrentCell.ColumnIndex ==
                        dgvTransferVoucher.Columns["Credit"].Index)
                {
                    // The filter is attached only when the cell being edited is Debit or Credit.
                    numericTextBox.KeyPress += NumericColumn_KeyPress;
                }
            }

            // ================= Narration =================
            if (e.Control is TextBox txt &&
                dgvTransferVoucher.CurrentCell.OwningColumn.Name == "Narration")
            {
                // Lets Down in a narration cell jump to the next row's Type instead of being
                // handled by the textbox.
                txt.PreviewKeyDown -= Narration_PreviewKeyDown;
                txt.PreviewKeyDown += Narration_PreviewKeyDown;
            }
        }

        // ================= PARTY SELECTION =================
        private void PartyCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns when the sender is not a combo or nothing is selected. Otherwise it passes
            // the displayed text, which is the account Name, to FillPartyDetails.
            var cmb = sender as ComboBox;
            if (cmb == null)
                return;

            if (cmb.SelectedValue == null)
                return;

            FillPartyDetails(cmb.Text);
        }


        // ================= KEYBOARD =================
        private void PartyCombo_KeyUp(object sender, KeyEventArgs e)
        {
            // Keeps the list open and the caret at the end while the user types. Arrow keys, Enter
            // and Tab pass through so the user can still move in the list and commit.
            var combo = sender as ComboBox;

            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down ||
                e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
                return;

            // Always keep dropdown open
            combo.DroppedDown = true;

            // Keep cursor at end
            combo.SelectionStart = combo.Text.Length;
            combo.SelectionLength = 0;
        }
        
        /// <summary>
        /// Rebuilds the list on every keystroke from the non-Cash accounts, keeping the names that
        /// start with the trimmed text, in any case. Example: with accounts "Alpha", "alpine" and
        /// "Beta Alpha", typing "al" keeps the first two; empty text shows them all.
        /// </summary>
        private void PartyCombo_TextUpdate(object sender, EventArgs e)
        {
            var cmb = sender as ComboBox;
            if (cmb == null)
                return;

            string search = cmb.Text.Trim();
            var source = GetTransferVoucherAccounts();

            List<Accounts> filtered;

            if (string.IsNullOrWhiteSpace(search))
            {
                filtered = source;
            }
            else
            {
                filtered = source
                    .Where(x =>
                        x.Name != null &&
                        x.Name.StartsWith(search, StringComparison.OrdinalIgnoreCase))
                    .ToList();
            }

            // The handler is detached while rebinding, because setting DataSource and
            // SelectedIndex raises SelectedIndexChanged, which would fill the row with a
            // half-typed match. The DataSource is nulled before DisplayMember and ValueMember are
            // reassigned.
            cmb.SelectedIndexChanged -= PartyCombo_SelectedIndexChanged;
            cmb.DataSource = null;
            cmb.DisplayMember = "Name";
            cmb.ValueMember = "Name";

            cmb.DataSource = filtered;
            // Rebinding replaces the text with the first item, so the selection is cleared and the
            // typed text is put back.
            cmb.SelectedIndex = -1;
            cmb.Text = search;
            cmb.SelectedIndexChanged += PartyCombo_SelectedIndexChanged;

            // Keep dropdown open and cursor at end
            cmb.DroppedDown = true;
            // The text was set to the trimmed search, so the caret goes at its length. A trailing
            // space typed by the user is dropped here.
            cmb.SelectionStart = search.Length;
            cmb.SelectionLength = 0;
        }


        // ================= Narration PreviewKeyDown =================
        private void Narration_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // On the last row Down does nothing. Otherwise the edit is ended before the move so
            // the narration value is committed.
            if (e.KeyCode == Keys.Down)
            {
                int nextRow = dgvTransferVoucher.CurrentCell.RowIndex + 1;
                if (nextRow >= dgvTransferVoucher.Rows.Count)
                    return;

                dgvTransferVoucher.EndEdit();
                dgvTransferVoucher.CurrentCell =
                       dgvTransferVoucher.Rows[nextRow].Cells["Type"];
                dgvTransferVoucher.BeginEdit(true);

                e.IsInputKey = true;
            }
        }
        // ================= Enable AutoSelect for ComboBox =================
        private void EnableComboAutoSelect(ComboBox cmb)
        {
            // Returns on a null combo. It also turns off built-in autocomplete, which would
            // conflict with the manual type-ahead in ComboBox_KeyUp_Common.
            if (cmb == null) return;

            // Unwire first to prevent duplicates
            cmb.KeyUp -= ComboBox_KeyUp_Common;
            cmb.KeyUp += ComboBox_KeyUp_Common;  // <-- WIRED HERE

            // DropDown style is needed so the user can type text for the type-ahead to match.
            cmb.DropDownStyle = ComboBoxStyle.DropDown;
            cmb.AutoCompleteMode = AutoCompleteMode.None;
            cmb.AutoCompleteSource = AutoCompleteSource.None;
        }

        // ================= Common KeyUp for ComboBoxAutoSelect =================
        private void ComboBox_KeyUp_Common(object sender, KeyEventArgs e)
        {
            // Type-ahead for the series combo: it selects the first item starting with the typed
            // text and highlights the rest. Example: typing "Re" finds "Receipt" at index 1 and
            // highlights "ceipt", so the next key overwrites it. Selecting that item fires
            // cmbSerise_SelectedIndexChanged, which can open the receipt form and close this one.
            try
            {
                var cmb = sender as ComboBox;
                if (cmb == null) return;

                if (cmb.IsDisposed || !cmb.IsHandleCreated) return;

                // Ignore navigation keys
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down ||
                    e.KeyCode == Keys.Left || e.KeyCode == Keys.Right ||
                    e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab ||
                    e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
                    return;

                string typedText = cmb.Text;
                // Back and Delete return above, so the user can erase a completion without it
                // being reselected.
                if (string.IsNullOrWhiteSpace(typedText)) return;

                int index = cmb.FindString(typedText);
                if (index >= 0)
                {
                    cmb.SelectedIndex = index;
                    cmb.SelectionStart = typedText.Length;
                    cmb.SelectionLength = cmb.Text.Length - typedText.Length;

                    if (!cmb.DroppedDown)
                        cmb.DroppedDown = true;
                }
            }
            catch (ObjectDisposedException)
            {
                // Ignore intermittent deep redraw disposals
            }
            catch (InvalidOperationException)
            {
                // 🔹 Ignore scalable window layout suspension errors
            }
        }
        /// <summary>
        /// Creates _defaultRowCount rows: row 0 is Dr and every other row is Cr, with only the
        /// matching amount cell editable and white. Example: with 40 rows, row 0 takes a debit and
        /// rows 1 to 39 take credits.
        /// </summary>
        private void InitializeTransferVoucherRows()
        {
            dgvTransferVoucher.Rows.Clear();

            for (int i = 0; i < _defaultRowCount; i++)
            {
                int rowIndex = dgvTransferVoucher.Rows.Add();
                DataGridViewRow row = dgvTransferVoucher.Rows[rowIndex];

                // First row Dr
                string type = (rowIndex == 0) ? "Dr" : "Cr";
                // Writing Type also fires CellValueChanged, which applies the same rules; the
                // block below sets the styles directly in any case.
                row.Cells["Type"].Value = type;

                if (type == "Dr")
                {
                    row.Cells["Debit"].ReadOnly = false;
                    row.Cells["Credit"].ReadOnly = true;
                    row.Cells["Debit"].Style.BackColor = Color.White;
                    row.Cells["Credit"].Style.BackColor = Color.LightGray;
                }
                else
                {
                    row.Cells["Debit"].ReadOnly = true;
                    row.Cells["Credit"].ReadOnly = false;
                    row.Cells["Debit"].Style.BackColor = Color.LightGray;
                    row.Cells["Credit"].Style.BackColor = Color.White;
                }
            }

            dgvTransferVoucher.AllowUserToAddRows = false;
        }

        // ================= Type ComboBox Event =================

        private void DgvTransferVoucher_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Only the Type column commits early; other cells commit when the user leaves them.
            if (!dgvTransferVoucher.IsCurrentCellDirty) return;

            if (dgvTransferVoucher.CurrentCell != null &&
                dgvTransferVoucher.CurrentCell.OwningColumn.Name == "Type")
            {
                dgvTransferVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Enter and Tab in a grid combo commit the value, close the list and then move on. The
        /// move is posted with BeginInvoke so the commit and the list closing finish before the
        /// current cell changes under the control still handling the key.
        /// </summary>
        private void GridComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            var cmb = sender as ComboBox;
            if (cmb == null)
                return;

            // ================= Enter / Tab =================
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                // Stops the key from reaching the combo itself, so Enter does not also act on the
                // list.
                e.SuppressKeyPress = true;
                e.Handled = true;

                // IMPORTANT: commit FIRST
                if (dgvTransferVoucher.CurrentCell != null &&
                    dgvTransferVoucher.CurrentCell.OwningColumn.Name == "PartyName")
                {
                    // For PartyName the value is committed before the list closes, so the chosen
                    // name is kept.
                    dgvTransferVoucher.EndEdit();
                    dgvTransferVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }

                // Close dropdown
                cmb.DroppedDown = false;

                // commit again (for safety)
                dgvTransferVoucher.EndEdit();
                dgvTransferVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);

                // move in next UI tick
                BeginInvoke(new Action(() =>
                {
                    MoveToNextGridCellOrButton();
                }));
            }
        }

        /// <summary>
        /// Commits at once so the Dr/Cr rules in CellValueChanged run on the change, not on leaving
        /// the cell.
        /// </summary>
        private void TypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            dgvTransferVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
        // ================= KEYBOARD =================
        private void Combo_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Opens the Type list on Enter, Space, Up or Down.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space ||
                e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                var cmb = sender as ComboBox;
                cmb.DroppedDown = true;
            }
        }
        /// <summary>
        /// Marks Up, Down and Enter as input keys, so the focused control receives them before
        /// form-level key handling.
        /// </summary>
        private void PartyTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Enter)
                e.IsInputKey = true;
        }
        // ================= CORE LOGIC =================
        private void FillPartyDetails(string partyName)
        {
            // Returns when called again while already writing cells, or when the name is blank.
            // Otherwise it finds the account by trimmed name in any case, writes its name,
            // category and balance into the row, then moves on to that row's Type cell.
            if (_isUpdatingParty)
                return;

            if (string.IsNullOrWhiteSpace(partyName))
                return;

            var account = _accounts.FirstOrDefault(a =>
                a.Name.Equals(partyName.Trim(),
                              StringComparison.OrdinalIgnoreCase));

            if (account == null)
                return;

            // Use stored editingRowIndex first
            int rowIndex =
                editingRowIndex >= 0
                    ? editingRowIndex
                    : dgvTransferVoucher.CurrentCell?.RowIndex ?? -1;

            // The row comes from the saved editing row, falling back to the current cell. An
            // out-of-range index ends the call quietly.
            if (rowIndex < 0 || rowIndex >= dgvTransferVoucher.Rows.Count)
                return;

            try
            {
                // Set before any cell write, so the CellValueChanged events raised by these writes
                // return at once.
                _isUpdatingParty = true;

                var targetRow = dgvTransferVoucher.Rows[rowIndex];

                targetRow.Cells["PartyName"].Value = account.Name;
                targetRow.Cells["SubAccount"].Value = account.Category;

                decimal balance;
                string balanceType;

                // A stored LastOpeningBalance wins over OpeningBalance. Example: OpeningBalance
                // 500 Dr and LastOpeningBalance 1200 Cr shows "1200.00 Cr."; with no last value it
                // shows "500.00 Dr.".
                if (!account.LastOpeningBalance.HasValue)
                {
                    balance = account.OpeningBalance ?? 0;
                    balanceType = account.BalanceType ?? "Dr";
                }
                else
                {
                    balance = account.LastOpeningBalance ?? 0;
                    balanceType = account.LastBalanceType ?? "Dr";
                }

                // A zero balance is shown as "NIL", which later numeric parses read as zero.
                if (balance == 0)
                {
                    targetRow.Cells["Balance"].Value = "NIL";
                }
                else
                {
                    // "Cr" or "Credit" in any case gives "Cr."; any other type, including "Dr",
                    // gives "Dr.".
                    string suffix =
                        (balanceType.Equals("Cr", StringComparison.OrdinalIgnoreCase) ||
                         balanceType.Equals("Credit", StringComparison.OrdinalIgnoreCase))
                            ? "Cr."
                            : "Dr.";

                    targetRow.Cells["Balance"].Value = $"{balance:0.00} {suffix}";
                }
            }
            finally
            {
                // The finally block resets the flag and the saved row even if a cell write throws.
                _isUpdatingParty = false;
                editingRowIndex = -1; // clear after use
            }

            // Posted so it runs after the current edit completes. It returns focus to the row's
            // Type cell and refreshes the footer for the party just chosen.
            BeginInvoke(new Action(() =>
            {
                if (dgvTransferVoucher.IsDisposed)
                    return;

                if (rowIndex < 0 || rowIndex >= dgvTransferVoucher.Rows.Count)
                    return;

                dgvTransferVoucher.CurrentCell =
                    dgvTransferVoucher.Rows[rowIndex].Cells["Type"];

                dgvTransferVoucher.BeginEdit(true);

                string currentParty =
                    dgvTransferVoucher.Rows[rowIndex].Cells["PartyName"].Value?.ToString();

                if (!string.IsNullOrWhiteSpace(currentParty))
                {
                    UpdateClosingBalanceForParty(currentParty);
                }
            }));
        }
        /// <summary>
        /// Skipped while FillPartyDetails is writing cells. Header cells report a negative index
        /// and are ignored.
        /// </summary>
        private void DgvTransferVoucher_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_isUpdatingParty)
                return;

            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            var row = dgvTransferVoucher.Rows[e.RowIndex];

            // ---------------- Type ----------------
            string type = row.Cells["Type"]?.Value?.ToString();

            // A blank Type becomes "Dr". Writing it re-enters this handler for the Type column,
            // which applies the Dr rules.
            if (string.IsNullOrWhiteSpace(type))
            {
                type = "Dr";
                row.Cells["Type"].Value = "Dr";
            }

            // The amount that becomes read-only is cleared, so a row never carries both. Example:
            // a row with Debit 100 switched to Cr loses the 100, and the totals drop by 100.
            if (e.ColumnIndex == dgvTransferVoucher.Columns["Type"].Index)
            {
                if (type == "Dr")
                {
                    row.Cells["Debit"].ReadOnly = false;
                    row.Cells["Credit"].ReadOnly = true;
                    row.Cells["Credit"].Value = null;

                    row.Cells["Debit"].Style.BackColor = Color.White;
                    row.Cells["Credit"].Style.BackColor = Color.LightGray;
                }
                else if (type == "Cr")
                {
                    row.Cells["Debit"].ReadOnly = true;
                    row.Cells["Credit"].ReadOnly = false;
                    row.Cells["Debit"].Value = null;

                    row.Cells["Debit"].Style.BackColor = Color.LightGray;
                    row.Cells["Credit"].Style.BackColor = Color.White;
                }
            }

            // ---------------- Recalculate Totals ----------------
            if (e.ColumnIndex == dgvTransferVoucher.Columns["Debit"].Index ||
                e.ColumnIndex == dgvTransferVoucher.Columns["Credit"].Index ||
                e.ColumnIndex == dgvTransferVoucher.Columns["Type"].Index)
            {
                // Totals and the footer are refreshed only for Debit, Credit or Type changes;
                // other columns leave them as they are.
                CalculateTotals();

                string partyName = row.Cells["PartyName"].Value?.ToString();

                if (!string.IsNullOrWhiteSpace(partyName))
                {
                    UpdateClosingBalanceForParty(partyName);
                }
            }
        }

        /// <summary>
        /// Sums every row's Debit and Credit whatever its Type; blank or unparsable cells count as
        /// zero. Example: debits "100" and "50.5" with a credit of "abc" give 150.50 and 0.00.
        /// </summary>
        private void CalculateTotals()
        {
            decimal totalDebit = 0;
            decimal totalCredit = 0;

            foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
            {
                if (row.IsNewRow)
                    continue; // Skip empty rows

                // ---------------- Total Debit ----------------
                if (decimal.TryParse(row.Cells["Debit"].Value?.ToString(), out decimal debit))
                {
                    totalDebit += debit;
                }

                // ---------------- Total Credit ----------------
                if (decimal.TryParse(row.Cells["Credit"].Value?.ToString(), out decimal credit))
                {
                    totalCredit += credit;
                }
            }

            // Display in TextBox
            txtTotalDebit.Text = totalDebit.ToString("0.00");
            txtTotalCredit.Text = totalCredit.ToString("0.00");
        }

        /// <summary>
        /// Shows the current row's party closing balance, or 0.00 when the row has no party.
        /// </summary>
        private void DgvTransferVoucher_CurrentCellChanged(object sender, EventArgs e)
        {
            if (dgvTransferVoucher.CurrentRow == null)
                return;

            if (dgvTransferVoucher.CurrentRow.IsNewRow)
                return;

            string partyName =
                dgvTransferVoucher.CurrentRow.Cells["PartyName"].Value?.ToString();

            if (!string.IsNullOrWhiteSpace(partyName))
            {
                UpdateClosingBalanceForParty(partyName);
            }
            else
            {
                txtClosingBalance.Text = "0.00";
            }
        }

        /// <summary>
        /// Control characters such as Backspace are let through. Because no minus sign can be
        /// typed, amounts entered by keyboard are never negative. Example: with "12.5" in the box,
        /// a second "." is refused.
        /// </summary>
        private void NumericColumn_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allow only digits and dot
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }

            // Agar already ek dot hai to dusra dot allow nahi karega
            if (e.KeyChar == '.' && (sender as TextBox).Text.Contains("."))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// A blank name clears the footer; otherwise the footer shows the computed figure with its
        /// type, for example "350.00 Dr", or "NIL" for zero.
        /// </summary>
        private void UpdateClosingBalanceForParty(string partyName)
        {
            if (string.IsNullOrWhiteSpace(partyName))
            {
                txtClosingBalance.Text = "";
                return;
            }

            var result = CalculateClosingBalanceForParty(partyName);

            if (result.balance == 0)
            {
                txtClosingBalance.Text = "NIL";
                return;
            }

            txtClosingBalance.Text =
                $"{result.balance:0.00} {result.type}";
        }

        // ================= COMMON CLOSING BALANCE CALCULATION =================

        private (decimal balance, string type) CalculateClosingBalanceForParty(string partyName)
        {
            // Step 1: Get selected account
            var account = _accounts.FirstOrDefault(a =>
                a.Name.Equals(partyName, StringComparison.OrdinalIgnoreCase));

            // An unknown name returns (0, "Dr"), which UpdateClosingBalanceForParty shows as
            // "NIL".
            if (account == null)
                return (0, "Dr");

            // ================= OPENING BALANCE =================
            decimal baseBalance;
            string baseType;

            // The base balance follows the same rule as FillPartyDetails: LastOpeningBalance and
            // LastBalanceType when present, otherwise OpeningBalance and BalanceType, with "Dr" as
            // the default type.
            if (!account.LastOpeningBalance.HasValue)
            {
                baseBalance = account.OpeningBalance ?? 0;
                baseType = account.BalanceType ?? "Dr";
            }
            else
            {
                baseBalance = account.LastOpeningBalance ?? 0;
                baseType = account.LastBalanceType ?? "Dr";
            }

            decimal totalDebit = 0;
            decimal totalCredit = 0;

            // Step 2: Sum grid rows
            foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
            {
                // Only rows whose trimmed party name matches in any case are summed; every other
                // row is ignored.
                if (row.IsNewRow)
                    continue;

                string gridPartyName =
                    row.Cells["PartyName"].Value?.ToString()?.Trim();

                if (!string.IsNullOrWhiteSpace(gridPartyName) &&
                    gridPartyName.Equals(partyName, StringComparison.OrdinalIgnoreCase))
                {
                    if (decimal.TryParse(row.Cells["Debit"].Value?.ToString(), out decimal debit))
                        totalDebit += debit;

                    if (decimal.TryParse(row.Cells["Credit"].Value?.ToString(), out decimal credit))
                        totalCredit += credit;
                }
            }

            // Step 3: Final calculation
            decimal finalBalance;
            string finalType;

            // The amount on the base side adds. Example: a Dr base of 1000, with 200 debit and
            // 1500 credit in the grid, gives -300, returned as (300, "Cr"). A Cr base of 1000 with
            // 1500 debit gives -500, returned as (500, "Dr").
            if (baseType.Equals("Dr", StringComparison.OrdinalIgnoreCase))
            {
                finalBalance = baseBalance + totalDebit - totalCredit;
                finalType = finalBalance >= 0 ? "Dr" : "Cr";
            }
            else
            {
                finalBalance = baseBalance + totalCredit - totalDebit;
                finalType = finalBalance >= 0 ? "Cr" : "Dr";
            }

            return (Math.Abs(finalBalance), finalType);
        }
        /// <summary>
        /// Reads the leading number of a Balance cell: "1200.00 Cr." gives 1200, while null, blank,
        /// "NIL" or unparsable text gives 0. The Dr/Cr suffix is ignored, so the result carries no
        /// direction.
        /// </summary>
        private decimal GetBalanceValue(object value)
        {
            if (value == null)
                return 0;

            string text = value.ToString().Trim();

            if (string.IsNullOrWhiteSpace(text) ||
                text.Equals("NIL", StringComparison.OrdinalIgnoreCase))
                return 0;

            string numberPart = text.Split(' ')[0];

            if (!decimal.TryParse(numberPart, out decimal result))
                return 0;

            return result;
        }
        /// <summary>
        /// Takes the base type from LastBalanceType, switching to BalanceType (default "Dr") when
        /// there is no LastOpeningBalance, and adds the amount on that side. The absolute value
        /// drops the direction. Example: a Dr balance of 100 with a credit of 300 gives -200,
        /// returned as 200.
        /// </summary>
        private decimal CalculateRowClosingBalance(
            Accounts account,
            decimal balance,
            decimal debit,
            decimal credit)
        {
            string baseType = account.LastBalanceType;

            if (!account.LastOpeningBalance.HasValue)
            {
                baseType = account.BalanceType ?? "Dr";
            }

            decimal finalBalance;

            if (baseType.Equals("Dr", StringComparison.OrdinalIgnoreCase))
            {
                finalBalance = balance + debit - credit;
            }
            else
            {
                finalBalance = balance + credit - debit;
            }

            return Math.Abs(finalBalance);
        }
        /// <summary>
        /// Performs the same lookup, row summing and Dr/Cr netting as
        /// CalculateClosingBalanceForParty and returns the same result for the same grid.
        /// </summary>
        private (decimal balance, string type) alculateClosingBalanceForParty(string partyName)
        {
            // Step 1: Get selected account
            var account = _accounts.FirstOrDefault(a =>
                a.Name.Equals(partyName, StringComparison.OrdinalIgnoreCase));

            if (account == null)
                return (0, "Dr");

            // ================= OPENING BALANCE =================
            decimal baseBalance;
            string baseType;

            if (!account.LastOpeningBalance.HasValue)
            {
                baseBalance = account.OpeningBalance ?? 0;
                baseType = account.BalanceType ?? "Dr";
            }
            else
            {
                baseBalance = account.LastOpeningBalance ?? 0;
                baseType = account.LastBalanceType ?? "Dr";
            }

            decimal totalDebit = 0;
            decimal totalCredit = 0;

            // Step 2: Sum grid rows
            foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
            {
                if (row.IsNewRow)
                    continue;

                string gridPartyName =
                    row.Cells["PartyName"].Value?.ToString()?.Trim();

                if (!string.IsNullOrWhiteSpace(gridPartyName) &&
                    gridPartyName.Equals(partyName, StringComparison.OrdinalIgnoreCase))
                {
                    if (decimal.TryParse(row.Cells["Debit"].Value?.ToString(), out decimal debit))
                        totalDebit += debit;

                    if (decimal.TryParse(row.Cells["Credit"].Value?.ToString(), out decimal credit))
                        totalCredit += credit;
                }
            }

            // Step 3: Final calculation
            decimal finalBalance;
            string finalType;

            if (baseType.Equals("Dr", StringComparison.OrdinalIgnoreCase))
            {
                finalBalance = baseBalance + totalDebit - totalCredit;
                finalType = finalBalance >= 0 ? "Dr" : "Cr";
            }
            else
            {
                finalBalance = baseBalance + totalCredit - totalDebit;
                finalType = finalBalance >= 0 ? "Cr" : "Dr";
            }

            return (Math.Abs(finalBalance), finalType);
        }
        /// <summary>
        /// Adds a Dr/Cr combo column named Type only if the grid has none; the new column's empty
        /// cells display "Dr".
        /// </summary>
        private void ConfigureTypeColumn()
        {
            if (!dgvTransferVoucher.Columns.Contains("Type"))
            {
                DataGridViewComboBoxColumn typeColumn = new DataGridViewComboBoxColumn
                {
                    Name = "Type",
                    HeaderText = "Type",
                    MinimumWidth = this.Px(6),
                    Width = this.Px(62),
                    DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton,
                };

                typeColumn.Items.AddRange(new object[] { "Dr", "Cr" });
                typeColumn.DefaultCellStyle = new DataGridViewCellStyle { NullValue = "Dr" };

                dgvTransferVoucher.Columns.Add(typeColumn);
            }
        }
        /// <summary>
        /// Validation runs first. Any failure shows a message and returns before any voucher object
        /// is built or any service call is made.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // ================= Validation =================
            if (!ValidateVoucherInput())
                return;
            // A non-numeric voucher box falls back to a fresh number from the service. The header
            // closing balance takes the leading number of the footer, so "350.00 Dr" gives 350 and
            // "NIL" or empty gives 0.
            try
            {
                // Voucher No
                int voucherNo = int.TryParse(txtVoucherNo.Text, out var tempVoucherNo)
                              ? tempVoucherNo
                              : _transferVoucherService.GetNextVoucherNo();

                // Header
                var voucher = new TransferVouchers
                {
                    VoucherNo = voucherNo,
                    Date = dtpDate.Value.Date,
                    Series = cmbSerise.SelectedItem?.ToString(),
                    CommonNarration = txtCommonNarration.Text,
                    ClosingBalance = decimal.TryParse(txtClosingBalance.Text.Split(' ')[0], out var cb)
                                     ? cb
                                     : 0,
                    TotalDebit = decimal.TryParse(txtTotalDebit.Text, out var td) ? td : 0,
                    TotalCredit = decimal.TryParse(txtTotalCredit.Text, out var tc) ? tc : 0,
                    IsDeleted = false
                };

                // One entry is built for each row whose party name matches a known account.
                var entries = new List<TransferVoucherEntries>();

                foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
                {
                    if (row.IsNewRow)
                        continue;

                    // Rows with no party are skipped; validation has already rejected amounts
                    // without a party.
                    if (row.Cells["PartyName"].Value == null)
                        continue;

                    string partyName = Convert.ToString(
                        row.Cells["PartyName"].Value).Trim();

                    // Get account by name
                    var account = _accounts.FirstOrDefault(a =>
                        a.Name.Equals(partyName,
                                      StringComparison.OrdinalIgnoreCase));

                    // An unknown name on a row with an amount, as UtilityHelper.HasAmount judges
                    // it, stops the whole save. The same name with no amount is skipped by the
                    // next check.
                    if (account == null && UtilityHelper.HasAmount(row))
                    {
                        MessageBox.Show("Party Name not found: " + partyName);
                        return;
                    }
                    if (account == null)
                        continue;

                    // -------------------------------------------------
                    // BALANCE
                    // -------------------------------------------------
                    decimal balance = decimal.TryParse(
                        Convert.ToString(row.Cells["Balance"].Value).Split(' ')[0],
                        out var bal) ? bal : 0;

                    // -------------------------------------------------
                    // DEBIT / CREDIT
                    // -------------------------------------------------
                    decimal debit = decimal.TryParse(
                        Convert.ToString(row.Cells["Debit"].Value),
                        out var d) ? d : 0;

                    // Blank or unparsable amounts become 0. The balance above is the leading
                    // number of the Balance cell, so a "NIL" cell gives 0.
                    decimal credit = decimal.TryParse(
                        Convert.ToString(row.Cells["Credit"].Value),
                        out var c) ? c : 0;

                    // -------------------------------------------------
                    // CLOSING BALANCE
                    // Dr account: closing = opening + debit - credit
                    // Cr account: closing = opening - debit + credit
                    // -------------------------------------------------
                    string baseType = account.LastOpeningBalance.HasValue
                        ? account.LastBalanceType ?? "Dr"
                        : account.BalanceType ?? "Dr";

                    // The stored closing has a sign, unlike the footer. Example: a Balance cell of
                    // "1200.00 Cr." on a Cr account with a 300 credit gives 1200 - 0 + 300 = 1500.
                    decimal closingBalance = baseType.Equals("Dr", StringComparison.OrdinalIgnoreCase)
                        ? balance + debit - credit
                        : balance - debit + credit;

                    // -------------------------------------------------
                    // DB COLUMN MAPPING
                    // AccountId  = FK from Accounts.Id
                    // Type       = Dr / Cr
                    // SubAccount = SubAccount from grid
                    // ClosingBalance = New calculated closing value
                    // -------------------------------------------------
                    entries.Add(new TransferVoucherEntries
                    {
                        Type = Convert.ToString(row.Cells["Type"].Value),

                        AccountId = account.Id,

                        SubAccount = Convert.ToString(
                            row.Cells["SubAccount"].Value),

                        Balance = balance,
                        Debit = debit,
                        Credit = credit,

                        ClosingBalance = closingBalance,

                        Narration = Convert.ToString(
                            row.Cells["Narration"].Value),

                        IsDeleted = false
                    });
                }

                // Reached when every party row was skipped, for example when every row has no
                // party set.
                if (!entries.Any())
                {
                    MessageBox.Show("No valid entries found.");
                    return;
                }

                // The header and its entry list go to the service in a single call.
                _transferVoucherService.SaveVoucher(voucher, entries);

                // The number is written back but replaced at once by ClearForm with the next
                // number.
                txtVoucherNo.Text = voucherNo.ToString();

                MessageBox.Show(
                    "Voucher saved!",
                    "Success",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                // Clearing after a successful save readies the form for a new voucher.
                ClearForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Save error: " + ex.Message);
            }
        }
        /// <summary>
        /// Resets the header, totals and rows for a new voucher, showing the next number from the
        /// service. The closing box is left empty rather than "0.00".
        /// </summary>
        private void ClearForm()
        {
            txtVoucherNo.Text = _transferVoucherService.GetNextVoucherNo().ToString();

            txtCommonNarration.Clear();
            txtClosingBalance.Clear();
            txtTotalDebit.Text = "0.00";
            txtTotalCredit.Text = "0.00";

            cmbSerise.SelectedIndex = 0;
            // Selecting index 0 ("Transfer") does not switch forms in
            // cmbSerise_SelectedIndexChanged.
            dtpDate.Value = DateTime.Now;

            dgvTransferVoucher.Rows.Clear();
            // Rebuilds the default Dr/Cr row pattern; it clears the rows again itself.
            InitializeTransferVoucherRows();
        }
        /// <summary>
        /// Only rows with a positive amount are checked, and text that does not parse counts as
        /// zero. Example: 500 debit to one party and credits of 300 and 200 to others pass, since
        /// 500 equals 500.
        /// </summary>
        private bool ValidateVoucherInput()
        {

            decimal totalDebit = 0;
            decimal totalCredit = 0;
            bool hasAnyEntry = false;

            foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
            {
                if (row.IsNewRow)
                    continue;

                string partyName = Convert.ToString(row.Cells["PartyName"].Value)?.Trim();

                decimal debit = decimal.TryParse(Convert.ToString(row.Cells["Debit"].Value), out var d) ? d : 0;
                decimal credit = decimal.TryParse(Convert.ToString(row.Cells["Credit"].Value), out var c) ? c : 0;

                if (debit > 0 || credit > 0)
                {
                    hasAnyEntry = true;

                    if (string.IsNullOrWhiteSpace(partyName))
                    {
                        MessageBox.Show("Party Name is required when Debit or Credit is entered.");
                        return false;
                    }

                    // ❌ Dr aur Cr ek hi row mein nahi ho sakte
                    if (debit > 0 && credit > 0)
                    {
                        MessageBox.Show("A row cannot contain both Debit and Credit.");
                        return false;
                    }

                    // ✅ Voucher ke liye total Debit / Credit count
                    totalDebit += debit;
                    totalCredit += credit;
                }
            }

            if (!hasAnyEntry)
            {
                MessageBox.Show("Please enter at least one Debit or Credit entry.");
                return false;
            }

            // Decimal equality compares values, so 100.10 and 100.1 count as balanced.
            if (totalDebit != totalCredit)
            {
                MessageBox.Show(
                    $"Voucher is not balanced.\n\n" +
                    $"Total Debit  : {totalDebit:0.00}\n" +
                    $"Total Credit : {totalCredit:0.00}",
                    "Incomplete Voucher",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                return false;
            }

            return true;
        }
        /// <summary>
        /// F10 loads the typed voucher number; non-numeric text is ignored and the key passes on.
        /// </summary>
        private void txtVoucherNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F10 && int.TryParse(txtVoucherNo.Text, out int voucherNo))
            {
                LoadVoucherByNumber(voucherNo);
                e.Handled = true;
            }
        }
        /// <summary>
        /// An unknown number leaves the form as it is and shows a message. Otherwise the header
        /// fields are filled, the default rows rebuilt and entries written into rows from the top.
        /// </summary>
        private void LoadVoucherByNumber(int voucherNo)
        {
            var voucher = _transferVoucherService.GetVoucherByNumber(voucherNo);
            if (voucher == null)
            {
                MessageBox.Show("Voucher not found.");
                return;
            }

            // The rows are cleared before the header fields are written;
            // InitializeTransferVoucherRows below rebuilds them.
            dgvTransferVoucher.Rows.Clear();

            // ================= MASTER DATA =================
            txtVoucherNo.Text = voucher.VoucherNo.ToString();   // keep same as voucher
            cmbSerise.Text = voucher.Series;
            dtpDate.Value = voucher.Date;
            txtCommonNarration.Text = voucher.CommonNarration;
            txtTotalDebit.Text = voucher.TotalDebit.ToString("0.00");
            txtTotalCredit.Text = voucher.TotalCredit.ToString("0.00");
            // The stored closing is shown without a Dr/Cr suffix. The cell writes below can
            // overwrite it through CellValueChanged.
            txtClosingBalance.Text = voucher.ClosingBalance.ToString("0.00");

            // ================= GRID DATA =================
            InitializeTransferVoucherRows();

            int rowIndex = 0;

            // Deleted entries are skipped, and entries beyond the grid's row count are dropped.
            foreach (var entry in voucher.TransferEntries.Where(e => !e.IsDeleted))
            {
                if (rowIndex >= dgvTransferVoucher.Rows.Count)
                    break;

                var gridRow = dgvTransferVoucher.Rows[rowIndex];

                // Get PartyName from Accounts (AccountId → Name)
                var account = _accounts.FirstOrDefault(a => a.Id == entry.AccountId);

                // An account id with no match in _accounts shows placeholder text; the grid's
                // DataError for that combo value is swallowed.
                gridRow.Cells["PartyName"].Value = account != null
                    ? account.Name
                    : $"Account Id: {entry.AccountId}";

                // Use SubAccount from TransferEntries, fallback to Account Category
                gridRow.Cells["SubAccount"].Value = string.IsNullOrWhiteSpace(entry.SubAccount)
                    ? account?.Category
                    : entry.SubAccount;

                // Balance is written as a plain number with no Dr/Cr suffix.
                gridRow.Cells["Balance"].Value = entry.Balance.ToString("0.00");
                // Writing Type fires CellValueChanged, which clears the opposite amount and
                // refreshes totals and the footer for this party. Type must be written before
                // Debit and Credit, or a freshly loaded amount would be wiped.
                gridRow.Cells["Type"].Value = string.IsNullOrWhiteSpace(entry.Type)
                    ? "Dr"
                    : entry.Type;

                gridRow.Cells["Debit"].Value = entry.Debit > 0
                    ? entry.Debit.ToString("0.00")
                    : "";

                gridRow.Cells["Credit"].Value = entry.Credit > 0
                    ? entry.Credit.ToString("0.00")
                    : "";

                gridRow.Cells["Narration"].Value = entry.Narration;

                // ---------------- READONLY / COLOR LOGIC ----------------
                string type = Convert.ToString(gridRow.Cells["Type"].Value);

                if (type == "Dr")
                {
                    gridRow.Cells["Debit"].ReadOnly = false;
                    gridRow.Cells["Credit"].ReadOnly = true;
                    gridRow.Cells["Debit"].Style.BackColor = Color.White;
                    gridRow.Cells["Credit"].Style.BackColor = Color.LightGray;
                }
                else if (type == "Cr")
                {
                    gridRow.Cells["Debit"].ReadOnly = true;
                    gridRow.Cells["Credit"].ReadOnly = false;
                    gridRow.Cells["Debit"].Style.BackColor = Color.LightGray;
                    gridRow.Cells["Credit"].Style.BackColor = Color.White;
                }

                rowIndex++;
            }

            // The totals are recomputed from the loaded rows and replace the stored totals shown
            // above.
            CalculateTotals();
        }
        /// <summary>
        /// Any value from the service above zero counts as a previous voucher; anything else shows
        /// a message.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (int.TryParse(txtVoucherNo.Text, out int voucherNo))
            {
                int prevVoucherNo = _transferVoucherService.GetPreviousVoucherNo(voucherNo);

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
        /// <summary>
        /// Matches the name exactly, case included, unlike the case-insensitive lookups elsewhere.
        /// It shows the service's latest closing for the account, or "0.00" when there is none.
        /// </summary>
        private void ShowLatestClosingBalance(DataGridViewRow row)
        {
            if (row == null || row.Cells["PartyName"].Value == null)
                return;

            string partyName = row.Cells["PartyName"].Value.ToString();
            var account = _accounts.FirstOrDefault(a => a.Name == partyName);

            if (account != null)
            {
                decimal? latestClosing = _transferVoucherService.GetLatestClosingBalance(account.Id);
                if (latestClosing.HasValue)
                {
                    txtClosingBalance.Text = latestClosing.Value.ToString("0.00");
                }
                else
                {
                    txtClosingBalance.Text = "0.00";
                }
            }
        }
        /// <summary>
        /// Shows the current row's Balance cell as the footer. A value with a suffix such as
        /// "1200.00 Cr." or "NIL" does not parse, so it shows 0.00.
        /// </summary>
        private void UpdateClosingBalanceForPreviousVoucher()
        {
            if (dgvTransferVoucher.CurrentRow == null)
                return;

            var row = dgvTransferVoucher.CurrentRow;

            if (row.Cells["Balance"].Value == null)
                return;

            decimal.TryParse(row.Cells["Balance"].Value?.ToString(), out decimal balance);

            // per row ka closing directly show kar rahe hain
            txtClosingBalance.Text = balance.ToString("0.00");
        }
        /// <summary>
        /// Any value from the service above zero counts as a next voucher; anything else shows a
        /// message.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (int.TryParse(txtVoucherNo.Text, out int voucherNo))
            {
                int nextVoucherNo = _transferVoucherService.GetNextVoucherNo(voucherNo);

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
        /// Clear discards the current entries with no prompt and shows the next voucher number.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            ClearForm();
        }
        /// <summary>
        /// A new voucher is the same reset as Clear.
        /// </summary>
        private void btnNewVoucher_Click(object sender, EventArgs e)
        {
            ClearForm();
        }
        /// <summary>
        /// Runs before the focused control sees the key. Only plain Enter and Tab match, so
        /// Shift+Tab passes through to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // ================= Enter / Tab =================
            if (keyData == Keys.Enter || keyData == Keys.Tab)
            {
                // If inside DataGridView → grid navigation
                if (dgvTransferVoucher.ContainsFocus)
                {
                    dgvTransferVoucher.EndEdit();
                    dgvTransferVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);

                    // The move is posted so the commit finishes before the current cell changes.
                    BeginInvoke(new Action(() =>
                    {
                        MoveToNextGridCellOrButton();
                    }));

                    return true; // ✅ event handled
                }

                // Outside grid → normal form navigation
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
                return true;
            }

            // ================= Esc =================
            if (keyData == Keys.Escape)
            {
                // Escape closes the form straight away; unsaved rows are not checked.
                this.Close();
                return true;
            }

            // ================= F2 =================
            if (keyData == Keys.F2)
            {
                // If focus is on any button → trigger its Click event
                if (this.ActiveControl is Button btn)
                {
                    // F2 clicks whichever button has focus, otherwise Save.
                    btn.PerformClick();   // 🔹 runs the click event of that button
                    return true;
                }

                // Otherwise → default Save button
                btnSave.PerformClick();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Order of moves: from Narration to the common narration box, otherwise to the next
        /// editable cell on the right, then to the next row's Type if that row is empty, else to
        /// the common narration box. Example: on a Dr row from Type it visits PartyName,
        /// SubAccount, Balance and Debit, skips read-only Credit, and ends at Narration.
        /// </summary>
        private void MoveToNextGridCellOrButton()
        {
            if (dgvTransferVoucher.CurrentCell == null) return;

            int rowIndex = dgvTransferVoucher.CurrentCell.RowIndex;
            int colIndex = dgvTransferVoucher.CurrentCell.ColumnIndex;

            // ✅ Narration column check
            if (dgvTransferVoucher.Columns[colIndex].Name == "Narration")
            {
                txtCommonNarration.Focus();
                return;
            }

            // Move to next editable cell in the same row
            for (int col = colIndex + 1; col < dgvTransferVoucher.Columns.Count; col++)
            {
                if (IsEditableCell(rowIndex, col))
                {
                    dgvTransferVoucher.CurrentCell = dgvTransferVoucher.Rows[rowIndex].Cells[col];
                    dgvTransferVoucher.BeginEdit(true);
                    return;
                }
            }

            // Move to next row only if it has empty editable cell
            if (rowIndex + 1 < dgvTransferVoucher.Rows.Count)
            {
                var nextRow = dgvTransferVoucher.Rows[rowIndex + 1];
                // A filled next row sends focus to the common narration box instead of into that
                // row.
                if (IsRowEmpty(nextRow))
                {
                    dgvTransferVoucher.CurrentCell = nextRow.Cells["Type"];
                    dgvTransferVoucher.BeginEdit(true);
                    return;
                }
            }

            // Move to Common Narration if no empty row
            txtCommonNarration.Focus();
        }

        /// <summary>
        /// Type, SubAccount and Balance are not checked, so a row that only shows its default Type
        /// still counts as empty.
        /// </summary>
        private bool IsRowEmpty(DataGridViewRow row)
        {
            return string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["PartyName"].Value)) &&
                   string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["Debit"].Value)) &&
                   string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["Credit"].Value)) &&
                   string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["Narration"].Value));
        }

        /// <summary>
        /// A cell is editable only when its column is visible and not read-only, and the cell
        /// itself is not read-only; this is what skips the grey amount cell.
        /// </summary>
        private bool IsEditableCell(int rowIndex, int colIndex)
        {
            if (rowIndex < 0 || colIndex < 0) return false;
            var col = dgvTransferVoucher.Columns[colIndex];
            var cell = dgvTransferVoucher.Rows[rowIndex].Cells[colIndex];
            return col.Visible && !col.ReadOnly && !cell.ReadOnly;
        }
        // ================= KEYBOARD =================
        private void ComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the series combo ends any pending grid edit and marks the key handled.
            if (e.KeyCode == Keys.Enter)
            {
                dgvTransferVoucher.EndEdit();
                e.Handled = true;
            }
        }
        /// <summary>
        /// Opens the list as soon as the combo gains focus.
        /// </summary>
        private void ComboBox_Enter_Open(object sender, EventArgs e)
        {
            if (sender is ComboBox cmb)
                cmb.DroppedDown = true;
        }
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Removing the handler before adding it means each page is drawn once per print.
            printDocument.PrintPage -= PrintDocument_PrintPage;
            printDocument.PrintPage += PrintDocument_PrintPage;
            UtilityHelper.ShowPrintPreview(printDocument);
        }
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Positions are fixed page coordinates; each line moves down by lineHeight.
            int leftX = 50;
            int startY = 50;
            int lineHeight = 25;
            int y = startY;

            Font titleFont = new Font("Consolas", 14, FontStyle.Bold);
            Font headerFont = new Font("Consolas", 10);
            Brush brush = Brushes.Black;

            // One width per printed column, in the same order as the headers and row values below.
            int[] colWidths = { 130, 200, 80, 60, 80, 80, 200 };

            // Title
            e.Graphics.DrawString("TRANSFER VOUCHER", titleFont, brush, leftX + 290, y);
            y += lineHeight * 2;

            // Header info
            e.Graphics.DrawString("Voucher No    : " + txtVoucherNo.Text, headerFont, brush, leftX, y);
            y += lineHeight;
            e.Graphics.DrawString($"Date          : {dtpDate.Value:dd-MM-yyyy}", headerFont, brush, leftX, y);
            y += lineHeight;
            e.Graphics.DrawString("Series        : " + cmbSerise.Text, headerFont, brush, leftX, y);
            y += lineHeight;
            y += 10;

            e.Graphics.DrawLine(Pens.Black, leftX, y, leftX + 790, y);
            y += 5;

            // Table headers
            string[] headers = { "Party Name", "Sub Account", "Balance", "Type", "Debit", "Credit", "Narration" };
            int xPos = leftX;
            for (int i = 0; i < headers.Length; i++)
            {
                e.Graphics.DrawString(headers[i], headerFont, brush, xPos, y);
                xPos += colWidths[i];
            }
            y += lineHeight;

            e.Graphics.DrawLine(Pens.Black, leftX, y, leftX + 790, y);
            y += 5;

            // Only filled rows print karo
            foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
            {
                if (row.IsNewRow) continue;

                string partyName = Convert.ToString(row.Cells["PartyName"].Value)?.Trim();
                string subAccount = Convert.ToString(row.Cells["SubAccount"].Value)?.Trim();
                // Only the number before the first space is kept, so "1200.00 Cr." prints as
                // 1200.00 and "NIL" prints as 0.00.
                string balance = Convert.ToString(row.Cells["Balance"].Value).Split(' ')[0];
                string type = Convert.ToString(row.Cells["Type"].Value)?.Trim();   // ✅ Type column add
                string debit = Convert.ToString(row.Cells["Debit"].Value);
                string credit = Convert.ToString(row.Cells["Credit"].Value);
                string narration = Convert.ToString(row.Cells["Narration"].Value)?.Trim();

                // A row prints when it has a party or a positive amount; the default rows that
                // only show a Type are skipped.
                bool hasData = !string.IsNullOrWhiteSpace(partyName) ||
                               (decimal.TryParse(debit, out var d) && d > 0) ||
                               (decimal.TryParse(credit, out var c) && c > 0);

                if (!hasData) continue; // completely empty rows skip

                // Blank or unparsable values print as 0.00.
                string balanceStr = decimal.TryParse(balance, out var b) ? b.ToString("0.00") : "0.00";
                string debitStr = decimal.TryParse(debit, out d) ? d.ToString("0.00") : "0.00";
                string creditStr = decimal.TryParse(credit, out c) ? c.ToString("0.00") : "0.00";

                string[] rowData = { partyName, subAccount, balanceStr, type, debitStr, creditStr, narration };

                xPos = leftX;
                for (int i = 0; i < rowData.Length; i++)
                {
                    e.Graphics.DrawString(rowData[i], headerFont, brush, xPos, y);
                    xPos += colWidths[i];
                }

                y += lineHeight;
            }

            // Totals & footer
            y += 10;
            e.Graphics.DrawLine(Pens.Black, leftX, y, leftX + 790, y);
            y += lineHeight;
            e.Graphics.DrawString("Total Debit: " + txtTotalDebit.Text.PadRight(10) +
                                  "     Total Credit: " + txtTotalCredit.Text,
                                  headerFont, brush, leftX, y);
            y += lineHeight;
            e.Graphics.DrawString("Closing Balance: " + txtClosingBalance.Text, headerFont, brush, leftX, y);
            y += lineHeight;
            e.Graphics.DrawString("Common Narration: " + txtCommonNarration.Text, headerFont, brush, leftX, y);
        }

        /// <summary>
        /// Writes a running balance for the edited row. It starts from the service's latest
        /// closing, then OpeningBalance, then 0, and subtracts the net debit of earlier rows with
        /// the same party. Example: a latest closing of 1000 and earlier debit 300 and credit 100
        /// give 1000 - 200 = 800. The edited row's own amounts are not included.
        /// </summary>
        private void dgvTransferVoucher_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || dgvTransferVoucher.Rows[e.RowIndex].IsNewRow)
                return;

            var row = dgvTransferVoucher.Rows[e.RowIndex];

            string partyName = row.Cells["PartyName"]?.Value?.ToString()?.Trim();

            if (string.IsNullOrWhiteSpace(partyName))
                return;

            var account = _accounts.FirstOrDefault(a =>
                a.Name.Equals(partyName, StringComparison.OrdinalIgnoreCase));

            if (account == null)
                return;

            // ================= Base Opening Balance =================
            decimal runningBalance;

            // A stored closing from the service takes priority over the account's opening balance.
            var dbLatest = _transferVoucherService.GetLatestClosingBalance(account.Id);

            runningBalance = dbLatest ?? account.OpeningBalance ?? 0;

            decimal totalDebit = 0;
            decimal totalCredit = 0;

            // ================= Previous Same Party Rows Only =================
            for (int i = 0; i < e.RowIndex; i++)
            {
                var currentRow = dgvTransferVoucher.Rows[i];

                if (currentRow.IsNewRow)
                    continue;

                string currentParty =
                    currentRow.Cells["PartyName"]?.Value?.ToString()?.Trim();

                if (!partyName.Equals(currentParty,
                                      StringComparison.OrdinalIgnoreCase))
                    continue;

                decimal.TryParse(
                    currentRow.Cells["Debit"]?.Value?.ToString(),
                    out decimal debit);

                decimal.TryParse(
                    currentRow.Cells["Credit"]?.Value?.ToString(),
                    out decimal credit);

                totalDebit += debit;
                totalCredit += credit;
            }

            // ================= Voucher Today Logic =================
            // Opening - Debit + Credit

            decimal finalBalance =
                runningBalance
                - (totalDebit - totalCredit);

            // Replaces any "NIL" or suffixed text in Balance with a plain number.
            row.Cells["Balance"].Value =
                finalBalance.ToString("0.00");

            // ================= Footer Closing =================
            if (dgvTransferVoucher.CurrentRow == row)
            {
                // The footer follows only when the edited row is still the current row.
                txtClosingBalance.Text =
                    finalBalance.ToString("0.00");
            }
        }
        /// <summary>
        /// Matches the party name exactly. Closing is the current row's Balance minus all of that
        /// party's debits plus its credits. A Balance holding a suffix or "NIL" parses as 0.
        /// </summary>
        private void UpdateClosingBalanceFromGrid()
        {
            if (dgvTransferVoucher.CurrentRow == null)
                return;

            var row = dgvTransferVoucher.CurrentRow;

            if (row.Cells["PartyName"].Value == null)
                return;

            string partyName = row.Cells["PartyName"].Value.ToString();
            if (string.IsNullOrWhiteSpace(partyName))
                return;

            // Current row Balance
            decimal.TryParse(row.Cells["Balance"].Value?.ToString(), out decimal currentBalance);

            // Calculate total Debit and Credit for this party across all rows
            decimal totalDebit = 0;
            decimal totalCredit = 0;

            foreach (DataGridViewRow r in dgvTransferVoucher.Rows)
            {
                if (r.IsNewRow) continue;

                var pName = r.Cells["PartyName"].Value?.ToString();
                if (pName == partyName)
                {
                    decimal.TryParse(r.Cells["Debit"].Value?.ToString(), out decimal debit);
                    decimal.TryParse(r.Cells["Credit"].Value?.ToString(), out decimal credit);
                    totalDebit += debit;
                    totalCredit += credit;
                }
            }

            // Closing balance calculate
            decimal closing = currentBalance - totalDebit + totalCredit;

            // Footer display update
            txtClosingBalance.Text = closing.ToString("0.00");
        }

        /// <summary>
        /// Matches the lowercased selection, opens the resolved form under the same MDI parent and
        /// closes this form. Example: choosing "Payment" shows PaymentVoucherForm.
        /// GetRequiredService throws if the form type is not registered.
        /// </summary>
        private void cmbSerise_SelectedIndexChanged(object sender, EventArgs e)
        {
            string series = cmbSerise.SelectedItem?.ToString()?.ToLower();
            if (string.IsNullOrWhiteSpace(series))
                return;

            Form targetForm = series switch
            {
                "receipt" => _serviceProvider.GetRequiredService<ReceiptVoucherForm>(),
                "payment" => _serviceProvider.GetRequiredService<PaymentVoucherForm>(),
                "contra" => _serviceProvider.GetRequiredService<ContraVoucherForm>(),
                "transfer" => null, // Already on TransferVoucherForm
                _ => null
            };

            // The type check stops this form from reopening itself.
            if (targetForm != null && targetForm.GetType() != this.GetType())
            {
                targetForm.MdiParent = this.MdiParent;
                targetForm.Show();
                this.Close();
            }
        }
        /// <summary>
        /// Keeps every account whose trimmed Category is not "Cash" in any case; accounts with a
        /// null Category are kept. A new list is returned on each call.
        /// </summary>
        private List<Accounts> GetTransferVoucherAccounts()
        {
            return _accounts
                .Where(x => !string.Equals(
                    x.Category?.Trim(),
                    "Cash",
                    StringComparison.OrdinalIgnoreCase))
                .ToList();
        }

        private void dgvTransferVoucher_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Marks Down as an input key so the grid receives it instead of the form's key handling.
        /// </summary>
        private void dgvTransferVoucher_PreviewKeyDown_1(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                e.IsInputKey = true;
            }
        }
    }
}
