/*
 * Runs a payment voucher screen built on a grid of Dr/Cr rows. The constructor builds the default
 * rows and loads the account cache. Load fixes the grid's row count, fills the next voucher number
 * and can open a stored voucher. Cell edits commit at once and flow through
 * DgvTransferVoucher_CellValueChanged, which toggles Debit/Credit editability, re-filters party
 * lists and refreshes totals and the party's closing balance. Saving checks that totals balance,
 * hands the header and entries to the voucher service, then rewrites each touched account's last
 * balance from the grid before clearing. ProcessCmdKey drives keyboard movement, and
 * _isLoadingVoucher mutes change handling while a voucher is loaded.
 */
using DataAccessLayer.Models;
using GoldSmith.Helpers;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;
using ServiceAccessLayer.Interfaces;
using System.Data;
using System.Drawing.Printing;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;
#pragma warning disable CS8602 // Dereference of a possibly null reference.

namespace GoldSmith
{
    public partial class PaymentVoucherForm : BaseForm
    {
        /// <summary>
        /// Stores a voucher number that PaymentVoucherForm_Load opens once the form loads. Call it
        /// before the form is shown; a value of zero or less leaves the form on a fresh voucher.
        /// </summary>
        public void SetVoucherNo(int voucherNo)
        {
            _voucherNo = voucherNo;
        }
        private readonly IPaymentVoucherService _paymentVoucherService;
        private readonly IAccountService _accountService;
        private readonly IConfiguration _config;
        private readonly IServiceProvider _serviceProvider;
        /// <summary>
        /// Account cache shared by the party dropdowns, name lookups, closing-balance math and
        /// post-save balance updates. Grid cells hold only account names, so lookups come back to
        /// this list for Id, Category and stored balances.
        /// </summary>
        private List<Accounts> accounts;
        /// <summary>
        /// Hidden list that DgvTransferVoucher_KeyDown steers with Up, Down and Enter while it is
        /// visible.
        /// </summary>
        private ListBox partySuggestionListBox;
        private TextBox currentPartyTextBox;
        /// <summary>
        /// Row whose party is being edited, or -1 for none. FillPartyDetails writes to this row
        /// when it is set, otherwise to the current row, and then resets it to -1.
        /// </summary>
        private int editingRowIndex = -1;
        /// <summary>
        /// True while LoadVoucherByNumber writes cells. DgvTransferVoucher_CellValueChanged then
        /// skips its defaulting, read-only toggling and totals for each programmatic write.
        /// </summary>
        private bool _isLoadingVoucher = false;
        private int _printY;

        /// <summary>
        /// One document reused by every Print click; its PrintPage handler reads the form's
        /// controls at print time.
        /// </summary>
        PrintDocument printDocument = new PrintDocument();

        private string printContent = string.Empty;

        /// <summary>
        /// Number of blank rows the grid is built with. It must be set before
        /// InitializeTransferVoucherRows runs in the constructor, and Load applies it to the row
        /// count again.
        /// </summary>
        private readonly int _defaultRowCount;

        private int _voucherNo;

        /// <summary>
        /// Builds the form in a fixed order: designer controls, services, row count, grid look and
        /// event wiring, default rows, then accounts. Rows are built before accounts are fetched,
        /// so their party lists start empty; LoadPartyCombo fills them again in Load.
        /// </summary>
        public PaymentVoucherForm(IPaymentVoucherService paymentVoucherService, IAccountService accountService, IConfiguration config, IServiceProvider serviceProvider)
        {
            InitializeComponent();
            _paymentVoucherService = paymentVoucherService;
            _accountService = accountService;
            _config = config;
            _serviceProvider = serviceProvider;
            // Reads AppSettings:DefaultVoucherRowCount; a missing or non-numeric value gives 40
            // rows.
            _defaultRowCount = int.TryParse(_config["AppSettings:DefaultVoucherRowCount"], out int rc) ? rc : 40;
            // Selecting index 0 runs cmbSerise_SelectedIndexChanged, which maps "payment" to no
            // form, so this form stays open.
            cmbSerise.SelectedIndex = 0;


            dgvTransferVoucher.RowHeadersWidth = 8;
            dgvTransferVoucher.EnableHeadersVisualStyles = false;
            dgvTransferVoucher.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.MistyRose;
            dgvTransferVoucher.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            dgvTransferVoucher.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            dgvTransferVoucher.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            // These handlers drive the grid. Dirty-state commits feed CellValueChanged, which
            // recomputes totals and balances. EditingControlShowing hooks each editor, and
            // CurrentCellChanged refreshes the closing balance for the row's party.
            dgvTransferVoucher.CurrentCellDirtyStateChanged += DgvTransferVoucher_CurrentCellDirtyStateChanged;
            dgvTransferVoucher.CellValueChanged += DgvTransferVoucher_CellValueChanged;
            dgvTransferVoucher.EditingControlShowing += DgvTransferVoucher_EditingControlShowing;
            dgvTransferVoucher.CurrentCellChanged += DgvTransferVoucher_CurrentCellChanged;
            dgvTransferVoucher.KeyDown += DgvTransferVoucher_KeyDown;

            // Marks Down as an input key for the grid; ProcessCmdKey still intercepts Down while
            // the grid has focus.
            dgvTransferVoucher.PreviewKeyDown += dgvTransferVoucher_PreviewKeyDown;

            // Column setup runs after the rows exist. Because the designer already supplies a Type
            // column, ConfigureTypeColumn adds nothing here.
            InitializeTransferVoucherRows();
            ConfigureTypeColumn();

            // A null result from the service becomes an empty list, so later LINQ lookups find
            // nothing instead of failing.
            accounts = _accountService.GetAllAccounts() ?? new List<Accounts>();

            partySuggestionListBox = new ListBox
            {
                Visible = false,
                Height = this.Px(100),
                IntegralHeight = false
            };
            // The list is added to the form's Controls but starts hidden.
            Controls.Add(partySuggestionListBox);

            // 🔥 Series combobox: Enter ends grid edit, focus opens dropdown
            cmbSerise.KeyDown -= ComboBox_KeyDown;
            // Each handler is removed before it is added, so repeating this wiring never leaves
            // two copies attached.
            cmbSerise.KeyDown += ComboBox_KeyDown;
            cmbSerise.Enter -= ComboBox_Enter_Open;
            cmbSerise.Enter += ComboBox_Enter_Open;
        }

        /// <summary>
        /// Finishes the grid's behaviour, fills the voucher number and centres the title. It then
        /// opens a voucher chosen through SetVoucherNo and, last, rebinds every row's party list
        /// now that accounts are in memory.
        /// </summary>
        private void PaymentVoucherForm_Load(object? sender, EventArgs e)
        {
            // Turns on typed prefix matching for the series box. A match selects that series,
            // which can switch to another voucher form.
            EnableComboAutoSelect(cmbSerise);

            this.WindowState = FormWindowState.Maximized;
            this.AutoScroll = true;

            // 🔹 Size form to MDI client area when not maximized
            if (MdiParent != null && this.WindowState != FormWindowState.Maximized)
            {
                int mdiW = MdiParent.MdiClientArea().Width;
                int mdiH = MdiParent.MdiClientArea().Height;

                // read once (scaled)
                int leftGap = this.Px(10);
                int topGap = this.Px(5);
                int rightPaddingNeg = this.Px(70);

                int childW = mdiW - (leftGap * 2);
                int childH = mdiH - (topGap + rightPaddingNeg);

                this.Location = new Point(leftGap, topGap);
                this.Size = new Size(childW, childH);
            }

            // EditOnEnter opens the editor as soon as a cell becomes current, which is what lets
            // EditingControlShowing hook the combos and numeric filtering on arrival. Turning
            // AllowUserToAddRows off keeps the row count fixed.
            dgvTransferVoucher.EditMode = DataGridViewEditMode.EditOnEnter;
            dgvTransferVoucher.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvTransferVoucher.MultiSelect = false;
            dgvTransferVoucher.AllowUserToAddRows = false;
            // Matches the row count to the configured value; when the counts already agree, the
            // rows built in the constructor are kept.
            dgvTransferVoucher.RowCount = _defaultRowCount;

            // Shows the service's next free number for a new voucher; a voucher loaded below
            // replaces it.
            txtVoucherNo.Text = _paymentVoucherService.GetNextVoucherNo().ToString();
            // Selected cells take the normal background, so the current cell is not highlighted.
            dgvTransferVoucher.DefaultCellStyle.SelectionBackColor =
           dgvTransferVoucher.DefaultCellStyle.BackColor;
            dgvTransferVoucher.DefaultCellStyle.SelectionForeColor = Color.Black;

            if (dgvTransferVoucher.Columns["Type"] is DataGridViewComboBoxColumn typeColumn)
            {
                typeColumn.DefaultCellStyle.NullValue = "Dr";
                typeColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            }

            // AutoSize is turned off first, so later text or font changes do not alter the width
            // used for centring.
            lblVousher.AutoSize = false;
            // Centres the title over the grid. Example with the designer sizes: 24 + (1050 - 234)
            // / 2 = 432.
            lblVousher.Left = dgvTransferVoucher.Left
                                    + (dgvTransferVoucher.Width
                                     - lblVousher.Width) / 2;

            lblVousher.Top = dgvTransferVoucher.Top - this.Px(180);  // top offset as you need
            lblVousher.TextAlign = ContentAlignment.MiddleCenter;

            // ✅ AUTO LOAD VOUCHER (Previous / Next / Search / ESC)
            if (_voucherNo > 0)
            {
                // Only positive numbers are loaded; the default of 0 means a new voucher.
                LoadVoucherByNumber(_voucherNo);
            }

            // Runs after any voucher load, so every row, loaded ones included, is rebound to the
            // account lists now in memory.
            LoadPartyCombo();;
        }

        /// <summary>
        /// Rebinds the party dropdown of each row according to that row's current Dr/Cr type.
        /// </summary>
        private void LoadPartyCombo()
        {
            for (int i = 0; i < dgvTransferVoucher.Rows.Count; i++)
            {
                SetPartyAccountsForRow(i);
            }
        }

        void EnableComboAutoSelect(ComboBox? cmb)
        {
            if (cmb == null)
                return;

            cmb.KeyUp -= ComboBox_KeyUp_Common;
            cmb.KeyUp += ComboBox_KeyUp_Common;

            // DropDown style lets the user type. Built-in autocomplete is off because
            // ComboBox_KeyUp_Common does the matching.
            cmb.DropDownStyle = ComboBoxStyle.DropDown;
            cmb.AutoCompleteMode = AutoCompleteMode.None;
        }

        // ================= GLOBAL DOWN ARROW FIX =================
        private void dgvTransferVoucher_PreviewKeyDown(object? sender, PreviewKeyDownEventArgs e)
        {
            // 🔥 Allow normal down arrow movement INSIDE grid
            if (e.KeyCode == Keys.Down)
            {
                e.IsInputKey = true;
            }
        }
        /// <summary>
        /// Moves to the first editable column of the next row and opens it for editing. On the last
        /// row nothing moves; if the next row has no editable cell, column 0 is used.
        /// </summary>
        private void MoveDownInGrid()
        {
            if (dgvTransferVoucher.CurrentCell == null)
                return;

            int currentRow = dgvTransferVoucher.CurrentCell.RowIndex;
            int nextRow = currentRow + 1;

            if (nextRow >= dgvTransferVoucher.Rows.Count)
                return; // stay in grid if no more rows

            int firstEditableCol = 0;
            for (int col = 0; col < dgvTransferVoucher.Columns.Count; col++)
            {
                if (IsEditableCell(nextRow, col))
                {
                    firstEditableCol = col;
                    break;
                }
            }

            dgvTransferVoucher.CurrentCell =
                dgvTransferVoucher.Rows[nextRow].Cells[firstEditableCol];

            dgvTransferVoucher.Focus();
            // BeginEdit(true) selects the cell's whole text, so typing replaces it.
            dgvTransferVoucher.BeginEdit(true);
        }

        /// <summary>
        /// Prefix-matches the typed text against the items, selects the first hit and highlights
        /// the untyped rest. Example: with items Payment, Receipt, Transfer and Contra, typing "re"
        /// selects Receipt (index 1). The selection then starts at 2 with length 5, covering
        /// "ceipt", so the next keystroke overwrites it.
        /// </summary>
        private void ComboBox_KeyUp_Common(object sender, KeyEventArgs e)
        {
            try
            {
                var cmb = sender as ComboBox;
                if (cmb == null)
                    return;

                // 🔥 Prevent access after form close / disposal
                if (cmb.IsDisposed || !cmb.IsHandleCreated || cmb.FindForm()?.IsDisposed == true)
                    return;

                // Navigation and deletion keys are skipped, so moving through or erasing text does
                // not force a match back in.
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down ||
                    e.KeyCode == Keys.Left || e.KeyCode == Keys.Right ||
                    e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab ||
                    e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
                    return;

                string typed = cmb.Text;
                if (string.IsNullOrWhiteSpace(typed))
                    return;

                // The comparison is ordinal and ignores case; the first match wins, so item order
                // decides ties.
                int matchIndex = -1;
                for (int i = 0; i < cmb.Items.Count; i++)
                {
                    if (cmb.GetItemText(cmb.Items[i])
                           .StartsWith(typed, StringComparison.OrdinalIgnoreCase))
                    {
                        matchIndex = i;
                        break;
                    }
                }

                if (matchIndex >= 0 &&
                    !cmb.IsDisposed &&
                    cmb.IsHandleCreated &&
                    cmb.FindForm()?.IsDisposed != true)
                {
                    // Setting SelectedIndex raises SelectedIndexChanged. For cmbSerise that can
                    // open another voucher form and close this one, which is why disposal is
                    // checked again before the selection is touched.
                    cmb.SelectedIndex = matchIndex;

                    if (!cmb.IsDisposed)
                    {
                        cmb.SelectionStart = typed.Length;
                        cmb.SelectionLength = cmb.Text.Length - typed.Length;

                        if (!cmb.DroppedDown)
                            cmb.DroppedDown = true;
                    }
                }
            }
            catch (ObjectDisposedException)
            {
                // swallow if combo already disposed
            }
            catch (InvalidOperationException)
            {
                // swallow cross-thread / handle closed cases
            }
        }

        /// <summary>
        /// Clears the grid and rebuilds _defaultRowCount rows. Row 0 is Dr with only Debit
        /// editable; every other row is Cr with only Credit editable; read-only cells are shaded
        /// grey. It then binds each row's party list to match its type. When called from
        /// LoadVoucherByNumber the change handler is muted, so the read-only state set here is what
        /// the rows start with.
        /// </summary>
        private void InitializeTransferVoucherRows()
        {
            dgvTransferVoucher.Rows.Clear();

            for (int i = 0; i < _defaultRowCount; i++)
            {
                int rowIndex = dgvTransferVoucher.Rows.Add();
                DataGridViewRow row = dgvTransferVoucher.Rows[rowIndex];

                // Default Dr / Cr
                string defaultType = rowIndex == 0 ? "Dr" : "Cr";
                row.Cells["Type"].Value = defaultType;

                // 🔥 Debit / Credit editability by type
                if (defaultType.Equals("Dr", StringComparison.OrdinalIgnoreCase))
                {
                    // Dr row → Debit editable
                    row.Cells["Debit"].ReadOnly = false;
                    row.Cells["Credit"].ReadOnly = true;

                    row.Cells["Debit"].Style.BackColor = Color.White;
                    row.Cells["Credit"].Style.BackColor = Color.LightGray;
                }
                else
                {
                    // Cr row → Credit editable
                    row.Cells["Debit"].ReadOnly = true;
                    row.Cells["Credit"].ReadOnly = false;

                    row.Cells["Debit"].Style.BackColor = Color.LightGray;
                    row.Cells["Credit"].Style.BackColor = Color.White;
                }
            }

            // No user-added new row
            dgvTransferVoucher.AllowUserToAddRows = false;

            // Load accounts for each row
            for (int i = 0; i < dgvTransferVoucher.Rows.Count; i++)
            {
                // Runs after all rows exist, so each party list is filtered by the Type just
                // assigned.
                SetPartyAccountsForRow(i);
            }
        }

        /// <summary>
        /// Binds the row's PartyName dropdown to accounts filtered by the row's type. Cr rows list
        /// only accounts whose Category is Bank or Cash, in any case; Dr rows list every account.
        /// Out-of-range rows and non-combo cells are ignored.
        /// </summary>
        private void SetPartyAccountsForRow(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= dgvTransferVoucher.Rows.Count)
                return;

            DataGridViewRow row = dgvTransferVoucher.Rows[rowIndex];

            // 🔹 TYPE VALUE (Dr / Cr)
            string? typeValue = Convert.ToString(row.Cells["Type"].Value);

            // A blank type falls back to the default the rows are built with: Dr for row 0, Cr
            // otherwise.
            if (string.IsNullOrWhiteSpace(typeValue))
                typeValue = (rowIndex == 0) ? "Dr" : "Cr";

            // 🔹 Get party cell
            if (row.Cells["PartyName"] is not DataGridViewComboBoxCell partyCell)
                return;

            // Before the constructor fetches accounts this gives an empty list, so the first rows
            // get empty dropdowns.
            if (accounts == null)
                accounts = new List<Accounts>();

            List<Accounts> filteredAccounts;
            if (typeValue.Equals("Cr", StringComparison.OrdinalIgnoreCase))
            {
                filteredAccounts = accounts
                   .Where(a => !string.IsNullOrWhiteSpace(a.Category)
                            && (a.Category.Equals("Bank", StringComparison.OrdinalIgnoreCase)
                             || a.Category.Equals("Cash", StringComparison.OrdinalIgnoreCase)))
                    .ToList();
            }
            else
            {
                filteredAccounts = accounts.ToList();
            }
            


            // Clearing DataSource first forces the cell to rebind even if it already held a list.
            partyCell.DataSource = null;
            partyCell.DataSource = filteredAccounts;
            partyCell.DisplayMember = "Name";
            // Display and value are both the account Name, so the cell's Value is the name string
            // that other methods match against accounts.
            partyCell.ValueMember = "Name";
        }

        // Trigger dirty state for combobox immediate change detection
        private void DgvTransferVoucher_CurrentCellDirtyStateChanged(object? sender, EventArgs e)
        {
            // Committing on every dirty change makes a combo selection raise CellValueChanged at
            // once rather than when the cell is left. Type changes therefore re-filter parties and
            // toggle Debit/Credit immediately.
            if (dgvTransferVoucher.IsCurrentCellDirty)
            {
                dgvTransferVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Hooks the editor the grid shows for the current cell. The grid reuses editing controls
        /// across cells, so the numeric key filter is removed first and re-added only for Debit and
        /// Credit; this keeps it off Narration and Sub A/C. Type gets a list-only combo that opens
        /// at once. PartyName gets a typeable combo whose focus and dropdown are deferred.
        /// </summary>
        private void DgvTransferVoucher_EditingControlShowing(
    object? sender,
    DataGridViewEditingControlShowingEventArgs e)
        {
            // ================= NUMERIC COLUMNS (Debit / Credit) =================
            if (e.Control is TextBox tb)
            {
                // Unsubscribe first to avoid multiple handlers on same TextBox
                tb.KeyPress -= NumericColumn_KeyPress;

                // Party Name column → text editable (suggestion support)
                if (dgvTransferVoucher.CurrentCell.ColumnIndex ==
    dgvTransferVoucher.Columns["PartyName"].Index)
                {
                    // Records the text box and row when the PartyName editor is a text box;
                    // FillPartyDetails then targets this row.
                    currentPartyTextBox = tb;
                    editingRowIndex = dgvTransferVoucher.CurrentCell.RowIndex;

                }
                // 🔥 Sirf numeric columns par restriction apply ho
                else if (dgvTransferVoucher.CurrentCell.ColumnIndex ==
                         dgvTransferVoucher.Columns["Debit"].Index ||
                         dgvTransferVoucher.CurrentCell.ColumnIndex ==
                         dgvTransferVoucher.Columns["Credit"].Index)
                {
                    tb.KeyPress += NumericColumn_KeyPress;
                }
            }

            // ================= TYPE COMBOBOX (Dr / Cr) =================


            if (dgvTransferVoucher.CurrentCell.ColumnIndex ==
    dgvTransferVoucher.Columns["Type"].Index)
            {
                if (e.Control is ComboBox typeCombo)
                {
                    // 🔥 IMPORTANT CHANGE
                    typeCombo.DropDownStyle = ComboBoxStyle.DropDownList; // ❌ no typing

                    // Commits each Type choice straight away, so the row's Debit/Credit state
                    // follows the selection.
                    typeCombo.SelectedIndexChanged -= TypeComboBox_SelectedIndexChanged;
                    typeCombo.SelectedIndexChanged += TypeComboBox_SelectedIndexChanged;

                    typeCombo.PreviewKeyDown -= Combo_PreviewKeyDown;
                    typeCombo.PreviewKeyDown += Combo_PreviewKeyDown;

                    typeCombo.DroppedDown = true;
                    typeCombo.Focus();

                    // Enter on an open Type list also runs GridComboBox_KeyDown. Its
                    // FillPartyDetails call finds no account unless one is named Dr or Cr, and
                    // then returns without changes.
                    typeCombo.KeyDown -= GridComboBox_KeyDown;
                    typeCombo.KeyDown += GridComboBox_KeyDown;
                }
            }

            // ================= PARTY NAME COMBOBOX =================
            if (dgvTransferVoucher.CurrentCell.ColumnIndex ==
                dgvTransferVoucher.Columns["PartyName"].Index)
            {
                if (e.Control is ComboBox partyCombo)
                {
                    // DropDown style allows typing a name; autocomplete mode is None, so only the
                    // bound list is offered.
                    partyCombo.DropDownStyle = ComboBoxStyle.DropDown;
                    partyCombo.AutoCompleteMode = AutoCompleteMode.None;
                    partyCombo.AutoCompleteSource = AutoCompleteSource.ListItems;

                    partyCombo.KeyDown -= GridComboBox_KeyDown;
                    partyCombo.KeyDown += GridComboBox_KeyDown;
                    // Any selection change fills Sub A/C and Balance from the matching account.
                    partyCombo.SelectedIndexChanged -= PartyCombo_SelectedIndexChanged;
                    partyCombo.SelectedIndexChanged += PartyCombo_SelectedIndexChanged;

                    // thoda delay taake dropdown stable ho jaye
                    BeginInvoke(new Action(() =>
                    {
                        // Queued through BeginInvoke so it runs after the grid has finished
                        // showing the editor.
                        partyCombo.Focus();
                        partyCombo.SelectAll();
                       partyCombo.DroppedDown = true;
                    }));
                }
            }
            
        }
        /// <summary>
        /// Fills party details from the combo's text; blank text is ignored.
        /// </summary>
        private void PartyCombo_SelectedIndexChanged(object? sender, EventArgs e)
        {
            var combo = sender as ComboBox;
            if (combo != null && !string.IsNullOrWhiteSpace(combo.Text))
            {
                FillPartyDetails(combo.Text);
            }
        }
        /// <summary>
        /// Acts only while the list is open. Up and Down are left to the combo. Enter closes the
        /// list, fills party details, commits the cell and queues a move to the next editable cell.
        /// Enter reaches this handler because ProcessCmdKey passes it through while a grid combo is
        /// dropped down.
        /// </summary>
        private void GridComboBox_KeyDown(object? sender, KeyEventArgs e)
        {
            var combo = sender as ComboBox;

            // Dropdown open hai toh suggestion allow karo
            if (combo.DroppedDown)
            {
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                {
                    // Suggestion navigation ke liye
                    e.Handled = false; // allow default behavior
                    return;
                }

                if (e.KeyCode == Keys.Enter)
                {
                    combo.DroppedDown = false;
                    FillPartyDetails(combo.Text);
                    dgvTransferVoucher.EndEdit();
                    dgvTransferVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    BeginInvoke(new Action(() =>
                    {
                        MoveToNextGridCellOrButton();
                    }));
                    e.Handled = true;
                    // SuppressKeyPress stops the Enter from also producing a key press in the
                    // combo.
                    e.SuppressKeyPress = true;
                }
            }

        }

        private void TypeComboBox_SelectedIndexChanged(object? sender, EventArgs e)
        {
            dgvTransferVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Opens the Type list on Enter, Space, Up or Down, so the choice can be made from the
        /// keyboard.
        /// </summary>
        private void Combo_PreviewKeyDown(object? sender, PreviewKeyDownEventArgs e)
        {
            // Enter ya Space se string DropDownList open karo
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space ||
                e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                ((ComboBox)sender!).DroppedDown = true;
            }
        }
        /// <summary>
        /// Steers partySuggestionListBox while it is visible. Down and Up move the selection within
        /// bounds and consume the key. Enter with items takes the selection, or the first item when
        /// none is selected, fills that party and hides the list.
        /// </summary>
        private void DgvTransferVoucher_KeyDown(object? sender, KeyEventArgs e)
        {
            if (!partySuggestionListBox.Visible) return;

            if (e.KeyCode == Keys.Down)
            {
                if (partySuggestionListBox.SelectedIndex < partySuggestionListBox.Items.Count - 1)
                    partySuggestionListBox.SelectedIndex++;
                e.Handled = true;
                return;
            }
            else if (e.KeyCode == Keys.Up)
            {
                if (partySuggestionListBox.SelectedIndex > 0)
                    partySuggestionListBox.SelectedIndex--;
                e.Handled = true;
                return;
            }
            else if (e.KeyCode == Keys.Enter && partySuggestionListBox.Items.Count > 0)
            {
                if (partySuggestionListBox.SelectedIndex == -1)
                    partySuggestionListBox.SelectedIndex = 0;

                if (partySuggestionListBox.SelectedItem != null)
                {
                    FillPartyDetails(partySuggestionListBox.SelectedItem.ToString());
                    partySuggestionListBox.Visible = false;
                    dgvTransferVoucher.Focus();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Puts the chosen account's name, category and stored balance into the target row, then
        /// refreshes the closing-balance box. The stored balance is LastOpeningBalance with its
        /// type when present, else OpeningBalance (null read as 0) with BalanceType. Example:
        /// LastOpeningBalance 1200 with type "Credit" shows "1200.00 Cr."; a zero balance shows
        /// "NIL". The name must match exactly, case included, or nothing changes.
        /// </summary>
        private void FillPartyDetails(string partyName)
        {
            var acc = accounts.FirstOrDefault(a => a.Name == partyName);
            if (acc == null) return;

            // editingRowIndex wins when set, so a row recorded while editing is filled even if
            // another cell is current.
            int rowIndex = editingRowIndex != -1
                ? editingRowIndex
                : dgvTransferVoucher.CurrentCell.RowIndex;

            var row = dgvTransferVoucher.Rows[rowIndex];

            // ---- Opening balance + type ----
            decimal openingBalance = 0;
            string balanceType = "";

            if (acc.LastOpeningBalance.HasValue)
            {
                openingBalance = acc.LastOpeningBalance.Value;
                balanceType = acc.LastBalanceType;
            }
            else
            {
                openingBalance = acc.OpeningBalance ?? 0;
                balanceType = acc.BalanceType;
            }

            // ---- Fill grid ----
            row.Cells["PartyName"].Value = acc.Name;
            row.Cells["SubAccount"].Value = acc.Category;

            if (openingBalance == 0)
            {
                row.Cells["Balance"].Value = "NIL"; // <-- show NIL
            }
            else
            {
                // Only "Cr" or "Credit", in any case, gives "Cr."; every other type is shown as
                // "Dr.".
                string drCr =
                    balanceType.Equals("Cr", StringComparison.OrdinalIgnoreCase) ||
                    balanceType.Equals("Credit", StringComparison.OrdinalIgnoreCase)
                    ? "Cr." : "Dr.";

                row.Cells["Balance"].Value = $"{openingBalance:0.00} {drCr}";
            }

            editingRowIndex = -1; // reset

            // Closing balance (NIL maintained there also)
            UpdateClosingBalanceForParty(acc.Name);
        }

        /// <summary>
        /// Reacts to any cell change outside the header positions and outside voucher loading. It
        /// first fills a missing Type with the row default. For Type changes it then re-filters the
        /// party list, flips which of Debit/Credit is editable and clears the other amount. Debit,
        /// Credit or Type changes finally refresh the totals and the row party's closing balance.
        /// </summary>
        private void DgvTransferVoucher_CellValueChanged(object? sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            if (_isLoadingVoucher)
                return;

            var row = dgvTransferVoucher.Rows[e.RowIndex];

            // =========================
            // TYPE COLUMN (Dr / Cr)
            // =========================
            string typeValue = row.Cells["Type"]?.Value?.ToString();

            // Default Dr for first row, Cr for others
            if (string.IsNullOrWhiteSpace(typeValue))
            {
                typeValue = e.RowIndex == 0 ? "Dr" : "Cr";
                row.Cells["Type"].Value = typeValue;
            }

            if (e.ColumnIndex == dgvTransferVoucher.Columns["Type"].Index)
            {
                // 🔥 VERY IMPORTANT
                SetPartyAccountsForRow(e.RowIndex);

                // =========================
                // DR / CR VALIDATION LOGIC
                // =========================
                if (typeValue.Equals("Dr", StringComparison.OrdinalIgnoreCase))
                {
                    row.Cells["Debit"].ReadOnly = false;
                    row.Cells["Credit"].ReadOnly = true;
                    // Because this is a Type change, the totals step below runs next and no longer
                    // counts the cleared amount.
                    row.Cells["Credit"].Value = null;

                    row.Cells["Debit"].Style.BackColor = Color.White;
                    row.Cells["Credit"].Style.BackColor = Color.LightGray;
                }
                else if (typeValue.Equals("Cr", StringComparison.OrdinalIgnoreCase))
                {
                    row.Cells["Debit"].ReadOnly = true;
                    row.Cells["Credit"].ReadOnly = false;
                    row.Cells["Debit"].Value = null;

                    row.Cells["Debit"].Style.BackColor = Color.LightGray;
                    row.Cells["Credit"].Style.BackColor = Color.White;
                }
            }
            

            // =========================
            // TOTAL + CLOSING BALANCE
            // =========================
            if (e.ColumnIndex == dgvTransferVoucher.Columns["Debit"].Index
                || e.ColumnIndex == dgvTransferVoucher.Columns["Credit"].Index
                || e.ColumnIndex == dgvTransferVoucher.Columns["Type"].Index)
            {
                CalculateTotals();

                string partyName = row.Cells["PartyName"].Value?.ToString();

                if (!string.IsNullOrWhiteSpace(partyName))
                {
                    UpdateClosingBalanceForParty(partyName);
                }
            }
           
        }

        /// <summary>
        /// Sums the parsable Debit and Credit cells over all rows; blank or unparsable cells count
        /// as 0. Example: debits of 500 and 250 plus one blank give "750.00".
        /// </summary>
        private void CalculateTotals()
        {
            decimal totalDebit = 0;
            decimal totalCredit = 0;

            foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
            {
                if (!row.IsNewRow)
                {
                    if (decimal.TryParse(row.Cells["Debit"].Value?.ToString(), out decimal debit))
                        totalDebit += debit;

                    if (decimal.TryParse(row.Cells["Credit"].Value?.ToString(), out decimal credit))
                        totalCredit += credit;
                }
            }

            txtTotalDebit.Text = totalDebit.ToString("0.00");
            txtTotalCredit.Text = totalCredit.ToString("0.00");
        }


        /// <summary>
        /// Shows the closing balance of the party on the newly current row, or "0.00" when that row
        /// has no party.
        /// </summary>
        private void DgvTransferVoucher_CurrentCellChanged(object? sender, EventArgs e)
        {
            if (dgvTransferVoucher.CurrentRow == null || dgvTransferVoucher.CurrentRow.IsNewRow)
                return;

            string? partyName = dgvTransferVoucher.CurrentRow.Cells["PartyName"].Value?.ToString();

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
        /// Lets only control keys, digits and a single '.' into the editor. A second '.' is
        /// rejected while the text already contains one, so "12.5" cannot take another point.
        /// </summary>
        private void NumericColumn_KeyPress(object? sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) &&
                !char.IsDigit(e.KeyChar) &&
                e.KeyChar != '.')
            {
                e.Handled = true;
            }

            // allow only one decimal point
            if (e.KeyChar == '.' && ((TextBox)sender).Text.Contains("."))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Writes the party's closing balance. A blank name clears the box, zero shows "NIL", and
        /// anything else shows the amount and side, e.g. "650.00 Dr".
        /// </summary>
        private void UpdateClosingBalanceForParty(string partyName)
        {
            if (string.IsNullOrWhiteSpace(partyName))
            {
                txtClosingBalance.Text = "";
                return;
            }

            var (closing, drCr) = CalculateClosingBalanceForParty(partyName);

            // ====== NIL condition ======
            if (closing == 0)
            {
                txtClosingBalance.Text = "NIL";
                return;
            }

            // ====== NORMAL CASE ======
            txtClosingBalance.Text = $"{closing:0.00} {drCr}";
        }
        /// <summary>
        /// Starts from the account's stored balance and applies every grid row for that party,
        /// matching names without regard to case. A Dr base adds debits and subtracts credits; a Cr
        /// base does the reverse; a negative result flips the side. Example: opening 1000 Dr with a
        /// grid credit of 1500 gives 1000 + 0 - 1500 = -500, returned as (500, "Cr"). An unknown or
        /// blank party gives (0, "Dr").
        /// </summary>
        private (decimal amount, string drCr) CalculateClosingBalanceForParty(string partyName)
        {
            if (string.IsNullOrWhiteSpace(partyName) || accounts == null)
                return (0, "Dr");

            // ---- 1. Account find ----
            var acc = accounts.FirstOrDefault(a =>
                !string.IsNullOrWhiteSpace(a.Name) &&
                a.Name.Equals(partyName, StringComparison.OrdinalIgnoreCase));

            if (acc == null)
                return (0, "Dr");

            // ---- 2. Opening balance & type ----
            decimal baseOpening;
            string baseType;

            if (acc.LastOpeningBalance.HasValue)
            {
                baseOpening = acc.LastOpeningBalance.Value;
                baseType = acc.LastBalanceType;
            }
            else
            {
                baseOpening = acc.OpeningBalance ?? 0;
                baseType = acc.BalanceType;
            }

            // ---- 3. Normalize opening type ----
            if (string.IsNullOrWhiteSpace(baseType))
                baseType = "Dr";

            // Long forms are reduced to Dr/Cr. Any other value is kept as it is and, not being Dr,
            // is treated as a Cr base below.
            if (baseType.Equals("Debit", StringComparison.OrdinalIgnoreCase))
                baseType = "Dr";
            else if (baseType.Equals("Credit", StringComparison.OrdinalIgnoreCase))
                baseType = "Cr";

            // ---- 4. Voucher entries ----
            decimal voucherDebit = 0;
            decimal voucherCredit = 0;

            foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
            {
                if (row.IsNewRow) continue;

                string rowParty = Convert.ToString(row.Cells["PartyName"].Value);
                if (string.IsNullOrWhiteSpace(rowParty)) continue;

                if (!rowParty.Equals(partyName, StringComparison.OrdinalIgnoreCase))
                    continue;

                decimal dr = 0, cr = 0;

                if (decimal.TryParse(Convert.ToString(row.Cells["Debit"].Value), out dr))
                    voucherDebit += dr;

                if (decimal.TryParse(Convert.ToString(row.Cells["Credit"].Value), out cr))
                    voucherCredit += cr;
            }

            // ---- 5. FINAL CALCULATION ----
            decimal closingAmount;
            string closingType;

            if (baseType.Equals("Dr", StringComparison.OrdinalIgnoreCase))
            {
                // Dr - Cr
                closingAmount = baseOpening + voucherDebit - voucherCredit;
                closingType = closingAmount >= 0 ? "Dr" : "Cr";
            }
            else
            {
                // Cr - Dr
                closingAmount = baseOpening + voucherCredit - voucherDebit;
                closingType = closingAmount >= 0 ? "Cr" : "Dr";
            }

            return (Math.Abs(closingAmount), closingType);
        }


        /// <summary>
        /// Adds a Type combo column only when the grid has no column named Type; since the designer
        /// already supplies one, this makes no change here.
        /// </summary>
        private void ConfigureTypeColumn()
        {
            if (!dgvTransferVoucher.Columns.Contains("Type"))
            {
                var typeColumn = new DataGridViewComboBoxColumn
                {
                    Name = "Type",
                    HeaderText = "Type",
                    MinimumWidth = this.Px(6),
                    Width = this.Px(62),
                    DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton,
                };
                typeColumn.Items.AddRange("Dr", "Cr");
                typeColumn.DefaultCellStyle = new DataGridViewCellStyle { NullValue = "Dr" };
                dgvTransferVoucher.Columns.Add(typeColumn);
            }
        }

        /// <summary>
        /// Saves in this order: validate, build the header and entry list from the grid, read the
        /// entries already saved under the same number, save, adjust account balances, then reset
        /// the form. If the number box does not parse, the service's next number is used. Any
        /// exception is shown as a message, and the form keeps its data.
        /// </summary>
        private void btnSave_Click(object? sender, EventArgs e)
        {
            if (!ValidateVoucherInput())
                return;
            try
            {
                int voucherNo = int.TryParse(txtVoucherNo.Text, out int vNo) ? vNo : _paymentVoucherService.GetNextVoucherNo();

                // ClosingBalance takes the text before the first space, so "650.00 Dr" saves
                // 650.00, and "NIL" or an empty box saves 0. Status is Complete when the parsed
                // totals are equal.
                var voucher = new PaymentVouchers
                {
                    VoucherNo = voucherNo,
                    Date = dtpDate.Value.Date,
                    Series = cmbSerise.SelectedItem?.ToString(),
                    CommonNarration = txtCommonNarration.Text,
                    ClosingBalance = decimal.TryParse(txtClosingBalance.Text.Split(' ')[0], out var cb) ? cb : 0m,
                    TotalDebit = decimal.TryParse(txtTotalDebit.Text, out var td) ? td : 0m,
                    TotalCredit = decimal.TryParse(txtTotalCredit.Text, out var tc) ? tc : 0m,
                    IsDeleted = false,
                    Status = td == tc ? "Complete" : "InComplete"

                };

                List<PaymentVoucherEntries> entries = new List<PaymentVoucherEntries>();

                foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
                {
                    if (row.IsNewRow) continue;

                    // A blank or unknown party name finds no account. Such a row is skipped when
                    // it has no amount, and aborts the save with a message when
                    // UtilityHelper.HasAmount reports one.
                    string partyName = Convert.ToString(row.Cells["PartyName"].Value);
                    var account = accounts.FirstOrDefault(a => a.Name.Equals(partyName, StringComparison.OrdinalIgnoreCase));
                    if (account == null && UtilityHelper.HasAmount(row))
                    {
                        MessageBox.Show("Party Name not found: " + partyName);
                        return;
                    }
                    if (account == null) continue;

                    // Balance keeps only the number before the space in values like "1200.00 Cr.";
                    // "NIL" or blank becomes 0, so the side is not stored with the entry.
                    entries.Add(new PaymentVoucherEntries
                    {
                        Type = Convert.ToString(row.Cells["Type"].Value),
                        AccountId = account.Id,
                        SubAccount = Convert.ToString(row.Cells["SubAccount"].Value),
                        Balance = decimal.TryParse(Convert.ToString(row.Cells["Balance"].Value).Split(' ')[0], out var balance) ? balance : 0,
                        Debit = decimal.TryParse(Convert.ToString(row.Cells["Debit"].Value), out var debit) ? debit : 0,
                        Credit = decimal.TryParse(Convert.ToString(row.Cells["Credit"].Value), out var credit) ? credit : 0,
                        Narration = Convert.ToString(row.Cells["Narration"].Value),
                        IsDeleted = false
                    });
 
                }

                // A voucher with no matched rows is not saved.
                if (!entries.Any())
                {
                    MessageBox.Show("No valid entries found.");
                    return;
                }

                // Fetched before SaveVoucher, so the old non-deleted entries for this number are
                // still available; for a new number the list is empty.
                var earlier = _paymentVoucherService.GetVoucherByNumber(voucherNo)?.PaymentEntries.Where(e => !e.IsDeleted).ToList() ?? new List<PaymentVoucherEntries>();
                _paymentVoucherService.SaveVoucher(voucher, entries);
                // Runs after saving and before ClearForm, while the grid still holds the rows it
                // reads.
                UpdateAccountsClosingBalance(entries, earlier);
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
        /// Recomputes and stores the last balance of every account that appears in the new or old
        /// entries. The grid-based closing starts from the stored balance, which carries the old
        /// voucher's effect, so the old entries' net debit is subtracted. Example: stored 500 Dr,
        /// old entry debit 100 and grid debit 150 give a closing of 650 Dr, and net = 650 - 100 =
        /// 550, saved as (550, "Dr"). An account dropped from the grid is still grouped through the
        /// old entries, so its earlier effect is removed: 500 - 100 = 400 Dr.
        /// </summary>
        private void UpdateAccountsClosingBalance(List<PaymentVoucherEntries> entries, List<PaymentVoucherEntries> earlier)
        {
            var accountEntries = entries.Concat(earlier).GroupBy(e => e.AccountId);

            foreach (var group in accountEntries)
            {
                var account = accounts.FirstOrDefault(a => a.Id == group.Key);
                if (account != null)
                {
                    // Calculate closing from the grid rows of this account
                    var closing = CalculateClosingBalanceForParty(account.Name);
                    // take off what an edited voucher held before
                    decimal net = (closing.drCr == "Dr" ? closing.amount : -closing.amount) - earlier.Where(e => e.AccountId == account.Id).Sum(e => e.Debit - e.Credit);
                    closing = (Math.Abs(net), net >= 0 ? "Dr" : "Cr");
                    // Both the stored value and the in-memory copy are set, so later calculations
                    // in this session start from the new balance.
                    _accountService.UpdateLastBalance(account.Id, closing.amount, closing.drCr);

                    // 🔥 IMPORTANT: update in-memory accounts list also
                    account.LastOpeningBalance = closing.amount;
                    account.LastBalanceType = closing.drCr;
                }
            }
        }

        /// <summary>
        /// Resets to a blank voucher with the next number. Setting the series index back to 0 runs
        /// the series handler, which keeps this form for Payment. The rows are rebuilt by
        /// InitializeTransferVoucherRows.
        /// </summary>
        private void ClearForm()
        {
            txtVoucherNo.Text = _paymentVoucherService.GetNextVoucherNo().ToString();
            txtCommonNarration.Clear();
            txtClosingBalance.Clear();
            txtTotalDebit.Text = "0.00";
            txtTotalCredit.Text = "0.00";
            cmbSerise.SelectedIndex = 0;
            dtpDate.Value = DateTime.Now;
            dgvTransferVoucher.Rows.Clear();
            InitializeTransferVoucherRows();
        }


        /// <summary>
        /// Allows saving only when three checks pass: every row with a positive Debit or Credit
        /// names a party, total debit equals total credit, and the totals are not both zero.
        /// Example: a debit of 500 against a credit of 450 stops the save with both totals shown.
        /// Unparsable cells count as 0.
        /// </summary>
        private bool ValidateVoucherInput()
        {
            // ===== 1️⃣ Row-wise validation =====
            foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
            {
                if (row.IsNewRow) continue;

                string? partyName = Convert.ToString(row.Cells["PartyName"].Value);
                string? debitText = Convert.ToString(row.Cells["Debit"].Value);
                string? creditText = Convert.ToString(row.Cells["Credit"].Value);

                decimal debit = 0, credit = 0;

                if ((decimal.TryParse(debitText, out debit) && debit > 0) ||
                    (decimal.TryParse(creditText, out credit) && credit > 0))
                {
                    if (string.IsNullOrWhiteSpace(partyName))
                    {
                        MessageBox.Show("Party Name is required when Debit or Credit is entered.",
                                        "Validation",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }

            // ===== 2️⃣ Debit Credit Mismatch Check =====
            decimal totalDebit = 0;
            decimal totalCredit = 0;

            foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
            {
                if (!row.IsNewRow)
                {
                    if (decimal.TryParse(Convert.ToString(row.Cells["Debit"].Value), out decimal debit))
                        totalDebit += debit;

                    if (decimal.TryParse(Convert.ToString(row.Cells["Credit"].Value), out decimal credit))
                        totalCredit += credit;
                }
            }

            // ❌ Stop if not equal
            if (totalDebit != totalCredit)
            {
                MessageBox.Show(
    $"Debit and Credit amounts are not equal.\n\n" +
    $"Total Debit  : {totalDebit:0.00}\n" +
    $"Total Credit : {totalCredit:0.00}\n\n" +
    $"Please make Debit and Credit amounts equal before saving.",
    "Voucher Cannot Be Saved",
    MessageBoxButtons.OK,
    MessageBoxIcon.Warning
);
                return false;
            }

            // Totals are already equal at this point, so this only catches an empty voucher.
            if (totalDebit == 0 && totalCredit == 0)
            {
                MessageBox.Show("Please enter Debit and Credit amounts.",
                                "Validation",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        // F10 shortcut to load voucher by number
        private void txtVoucherNo_KeyDown(object? sender, KeyEventArgs e)
        {
            // F10 loads the typed number; text that is not a whole number is ignored.
            if (e.KeyCode == Keys.F10 && int.TryParse(txtVoucherNo.Text, out int voucherNo))
            {
                LoadVoucherByNumber(voucherNo);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Replaces the form's content with a stored voucher. The loading flag silences
        /// CellValueChanged while cells are written and is reset in finally, including after the
        /// not-found return or an error. Rows are rebuilt to the default count and filled in entry
        /// order, skipping deleted entries; entries beyond the row count are dropped. Totals are
        /// then recomputed from the grid, and the stored closing balance is shown.
        /// </summary>
        private void LoadVoucherByNumber(int voucherNo)
        {
            try
            {
                _isLoadingVoucher = true;   

                // Accounts are fetched again only when the cache is empty, so that names can be
                // resolved from AccountId.
                if (accounts == null || accounts.Count == 0)
                {
                    accounts = _accountService.GetAllAccounts() ?? new List<Accounts>();
                }


                var voucher = _paymentVoucherService.GetVoucherByNumber(voucherNo);
                // When the voucher is missing, the current form content is left as it was.
                if (voucher == null)
                {
                    MessageBox.Show("Voucher not found.",
                                    "Information",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    return;
                }

                dgvTransferVoucher.Rows.Clear();

                // ========= MASTER FIELDS =========
                txtVoucherNo.Text = voucher.VoucherNo.ToString();
                cmbSerise.Text = voucher.Series;
                dtpDate.Value = voucher.Date;
                txtCommonNarration.Text = voucher.CommonNarration;
                txtTotalDebit.Text = voucher.TotalDebit.ToString("0.00");
                txtTotalCredit.Text = voucher.TotalCredit.ToString("0.00");

                // ========= INITIALIZE DEFAULT EMPTY ROWS =========
                InitializeTransferVoucherRows();

                int rowIndex = 0;

                foreach (var entry in voucher.PaymentEntries
                                              .Where(e => !e.IsDeleted))
                {
                    if (rowIndex >= dgvTransferVoucher.Rows.Count)
                        break;

                    var row = dgvTransferVoucher.Rows[rowIndex];
                    string typeValue;

                    // ================= TYPE (Dr / Cr) =================
                    typeValue = string.IsNullOrWhiteSpace(entry.Type)
                        ? (rowIndex == 0 ? "Dr" : "Cr")
                        : entry.Type;

                    // SetPartyAccountsForRow reads this Type to choose the row's list, so it runs
                    // after the value is written.
                    row.Cells["Type"].Value = typeValue;

                    // ================= PARTY (ROW WISE FILTER) =================
                    SetPartyAccountsForRow(rowIndex);  // 🔥 CORRECT

                    // The name is taken from the cache by AccountId; a missing account leaves the
                    // party blank.
                    string partyName =
                        accounts.FirstOrDefault(a => a.Id == entry.AccountId)?.Name ?? "";

                    row.Cells["PartyName"].Value = partyName;
                    // SUB ACCOUNT + BALANCE
                    row.Cells["SubAccount"].Value = entry.SubAccount;

                    // The entry's Balance is a bare number, so a loaded Balance shows either that
                    // number without a side or NIL.
                    if (entry.Balance == 0)
                    {
                        row.Cells["Balance"].Value = "NIL";
                    }
                    else
                    {
                        row.Cells["Balance"].Value = entry.Balance.ToString("0.00");
                    }

                   // ---- AMOUNTS ----
                    row.Cells["Debit"].Value =
                        entry.Debit > 0 ? entry.Debit.ToString("0.00") : "";

                    // Zero amounts are shown blank. CalculateTotals counts them as 0, and the
                    // printout skips such rows unless they name a party.
                    row.Cells["Credit"].Value =
                        entry.Credit > 0 ? entry.Credit.ToString("0.00") : "";

                    row.Cells["Narration"].Value = entry.Narration;

                    // 🔥 Debit / Credit editability by type
                    if (typeValue.Equals("Dr", StringComparison.OrdinalIgnoreCase))
                    {
                        // Dr row → Debit editable
                        row.Cells["Debit"].ReadOnly = false;
                        row.Cells["Credit"].ReadOnly = true;

                        row.Cells["Debit"].Style.BackColor = Color.White;
                        row.Cells["Credit"].Style.BackColor = Color.LightGray;
                    }
                    else
                    {
                        // Cr row → Credit editable
                        row.Cells["Debit"].ReadOnly = true;
                        row.Cells["Credit"].ReadOnly = false;

                        row.Cells["Debit"].Style.BackColor = Color.LightGray;
                        row.Cells["Credit"].Style.BackColor = Color.White;
                    }
                    rowIndex++;
                }

                // ========= TOTAL & CLOSING =========
                CalculateTotals();
                // CalculateTotals above has replaced the totals copied from the header with sums
                // of the grid. The closing balance shown is the one saved with the voucher,
                // without a side.
                if (voucher.ClosingBalance == 0)
                {
                    txtClosingBalance.Text = "NIL";   // 👈 show NIL
                }
                else
                {
                    txtClosingBalance.Text = voucher.ClosingBalance.ToString("0.00");
                }

            }

            catch (Exception ex)
            {
                MessageBox.Show("Error loading voucher:\n\n" + ex.Message,
                                "Load Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }

            finally
            {
                _isLoadingVoucher = false; }
        }

        /// <summary>
        /// Asks the service for the voucher before the number in the box; a result of 0 or less
        /// means there is none.
        /// </summary>
        private void btnPrevious_Click(object? sender, EventArgs e)
        {
            if (int.TryParse(txtVoucherNo.Text, out int voucherNo))
            {
                int prevVoucher = _paymentVoucherService.GetPreviousVoucherNo(voucherNo);
                if (prevVoucher > 0)
                {
                    LoadVoucherByNumber(prevVoucher);
                    txtVoucherNo.Text = prevVoucher.ToString();
                }
                else
                {
                    MessageBox.Show("No previous voucher found.");
                }
            }
        }

        private void btnNext_Click(object? sender, EventArgs e)
        {
            if (int.TryParse(txtVoucherNo.Text, out int voucherNo))
            {
                // Same flow as btnPrevious_Click, in the other direction.
                int nextVoucher = _paymentVoucherService.GetNextVoucherNo(voucherNo);
                if (nextVoucher > 0)
                {
                    LoadVoucherByNumber(nextVoucher);
                    txtVoucherNo.Text = nextVoucher.ToString();
                }
                else
                {
                    MessageBox.Show("No next voucher found.");
                }
            }
        }

        /// <summary>
        /// Clear and New Voucher both reset the form through ClearForm.
        /// </summary>
        private void btnCancel_Click(object? sender, EventArgs e)
        {
            ClearForm();
        }

        private void btnNewVoucher_Click(object? sender, EventArgs e)
        {
            ClearForm();
        }

        /// <summary>
        /// Blocks leaving an empty PartyName cell. It shows a warning, puts the current cell back
        /// on PartyName, reopens its editor after the message and returns false so callers stop
        /// moving. Cells in any other column always pass.
        /// </summary>
        private bool ValidateCurrentCell()
        {
            if (dgvTransferVoucher.CurrentCell == null)
                return true;

            int rowIndex = dgvTransferVoucher.CurrentCell.RowIndex;

            // Party Name mandatory check
            if (dgvTransferVoucher.Columns[dgvTransferVoucher.CurrentCell.ColumnIndex].Name == "PartyName")
            {
                var partyValue = Convert.ToString(dgvTransferVoucher.Rows[rowIndex].Cells["PartyName"].Value)?.Trim();

                if (string.IsNullOrWhiteSpace(partyValue))
                {
                    MessageBox.Show("Party Name is required.",
                                    "Validation",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);

                    dgvTransferVoucher.CurrentCell = dgvTransferVoucher.Rows[rowIndex].Cells["PartyName"];

                    BeginInvoke(new Action(() =>
                    {
                        dgvTransferVoucher.BeginEdit(true);
                    }));

                    return false;
                }
            }

            return true;
        }
        
        // Handle Enter, Tab, Esc, F2 keys globally for the form
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // ================= GRID COMBO KEY FIX =================
            if (dgvTransferVoucher.EditingControl is ComboBox gridCombo)
            {
                // While a grid combo's list is open, Up, Down and Enter go to normal processing so
                // the combo can move through and pick items; other keys fall through to the rules
                // below.
                if (gridCombo.DroppedDown)
                {
                    // 🔥 Up/Down ko allow karo
                    if (keyData == Keys.Up || keyData == Keys.Down)
                    {
                        return base.ProcessCmdKey(ref msg, keyData);
                    }

                    // 🔥 Enter ko allow karo
                    if (keyData == Keys.Enter)
                    {
                        return base.ProcessCmdKey(ref msg, keyData);
                    }
                }
            }

            // ================= GRID ARROW KEYS FIX (Globally) =================
            if (keyData == Keys.Down && dgvTransferVoucher.ContainsFocus)
            {
                // Ends the edit first so the value is committed before MoveDownInGrid, which runs
                // after this key is finished. Returning true stops the grid's own Down move.
                dgvTransferVoucher.EndEdit();

                BeginInvoke(new Action(() =>
                {
                    MoveDownInGrid();
                }));
                return true;   // ❗ stop default movement
            }

            // ================= ENTER / TAB HANDLING =================
            if (keyData == Keys.Enter || keyData == Keys.Tab)
            {
                // Grid ke andar ho toh grid ke control pe delegate kar do
                if (dgvTransferVoucher.ContainsFocus)
                {
                    // Enter or Tab inside the grid commits the cell and moves right through
                    // editable cells via MoveToNextGridCellOrButton, in place of the grid's own
                    // row or column movement.
                    dgvTransferVoucher.EndEdit();
                    dgvTransferVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);

                    BeginInvoke(new Action(() =>
                    {
                        MoveToNextGridCellOrButton();
                    }));

                    return true;
                }

                // ================= BUTTON & FIELD NAVIGATION =================

                if (ActiveControl is TextBox txtNarration
                    && txtNarration == txtCommonNarration)
                {
                    // Enter in the multiline common narration moves to Save instead of adding a
                    // new line. From there, Enter and Tab cycle through Save, Clear, Print,
                    // Previous and Next.
                    btnSave.Focus();
                    return true;
                }

                if (ActiveControl is Button b && b == btnSave)
                {
                    btnCancel.Focus();
                    return true;
                }

                if (ActiveControl is Button b2 && b2 == btnCancel)
                {
                    btnPrint.Focus();
                    return true;
                }

                if (ActiveControl is Button b3 && b3 == btnPrint)
                {
                    btnPrevious.Focus();
                    return true;
                }

                if (ActiveControl is Button b4 && b4 == btnPrevious)
                {
                    btnNext.Focus();
                    return true;
                }

                // Any other control passes focus forward in tab order, wrapping at the end.
                SelectNextControl(ActiveControl, true, true, true, true);
                return true;
            }
            if (keyData == Keys.Escape)
            {
                // Escape closes the form from anywhere, even in the middle of an edit.
                this.Close();
                return true;
            }

            if (keyData == Keys.F2)
            {
                // F2 clicks the focused button, or Save when focus is elsewhere.
                if (ActiveControl is Button btn)
                {
                    btn.PerformClick();
                    return true;
                }

                btnSave.PerformClick();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Runs queued after Enter or Tab. Once ValidateCurrentCell passes, it looks right along
        /// the same row for the next visible, editable cell and opens it. Example: on a Cr row at
        /// Balance, Debit is read-only, so Credit is chosen. With nothing editable to the right,
        /// focus goes to the common narration box; it never wraps to the next row.
        /// </summary>
        private void MoveToNextGridCellOrButton()
        {
            if (!ValidateCurrentCell())
                return;

            if (dgvTransferVoucher.CurrentCell == null)
                return;

            int currentRow = dgvTransferVoucher.CurrentCell.RowIndex;
            int currentCol = dgvTransferVoucher.CurrentCell.ColumnIndex;

            int nextCol = currentCol + 1;

            // Loop columns
            while (nextCol < dgvTransferVoucher.Columns.Count)
            {
                if (IsEditableCell(currentRow, nextCol))
                {
                    BeginInvoke(new Action(() =>
                    {
                        dgvTransferVoucher.CurrentCell =
                            dgvTransferVoucher.Rows[currentRow].Cells[nextCol];

                        dgvTransferVoucher.BeginEdit(true);
                    }));
                    return;
                }
                nextCol++;
            }
            // Narration wale column ke baad kya
            if (dgvTransferVoucher.CurrentCell.OwningColumn.Name == "Narration")
            {
                txtCommonNarration.Focus();
                return;
            }

            // agar last cell hai to Common Narration par move karo
            txtCommonNarration.Focus();
        }

        /// <summary>
        /// A cell is editable only when its column is visible and neither the column nor the cell
        /// is read-only; the Dr/Cr toggles work through the cell flag.
        /// </summary>
        private bool IsEditableCell(int rowIndex, int colIndex)
        {
            var column = dgvTransferVoucher.Columns[colIndex];
            var cell = dgvTransferVoucher.Rows[rowIndex].Cells[colIndex];

            return column.Visible &&
                   !column.ReadOnly &&
                   !cell.ReadOnly;
        }

        /// <summary>
        /// Enter in the series box ends any open grid edit and is marked handled.
        /// </summary>
        private void ComboBox_KeyDown(object? sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                dgvTransferVoucher.EndEdit();
                e.Handled = true;
            }
        }
        /// <summary>
        /// Opens the series list as soon as the box gets focus.
        /// </summary>
        private void ComboBox_Enter_Open(object? sender, EventArgs e)
        {
            var cmb = sender as ComboBox;
            if (cmb != null)
            {
                cmb.DroppedDown = true; // 🔥 user arrow press na kare, dropdown auto open
            }
        }

        /// <summary>
        /// Hooks the page handler and passes the document to UtilityHelper.ShowPrintPreview; the
        /// content is drawn from the live form when the preview renders.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            printDocument.PrintPage += PrintDocument_PrintPage;
            UtilityHelper.ShowPrintPreview(printDocument);
        }

        /// <summary>
        /// Draws the voucher on one page at fixed coordinates. The title comes first, then the
        /// header fields, a ruled column header and the qualifying rows, then totals, closing
        /// balance and common narration. Printed columns run Party Name, Sub Account, Balance,
        /// Type, Debit, Credit, Narration, which differs from the grid order.
        /// </summary>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // ================== A4 LAYOUT ==================
            int left = 50;                 // left margin
            int marginTop = 50;            // top margin
            int rowHeight = 25;            // thoda kam kiya so box me fit ho jaye
            int y = marginTop;

            Font headingFont = new Font("Consolas", 14, FontStyle.Bold);
            Font rowFont = new Font("Consolas", 10);
            Brush brush = Brushes.Black;

            // Column widths adjusted (last col Narration left edge tak chali jaye, kahi bahar na jaye)
            int[] colW = { 130, 200, 80, 60, 80, 80, 200 };  // total ~790

            // -------- Title --------
            e.Graphics.DrawString(
                "PAYMENT VOUCHER",
                headingFont,
                brush,
                left + 290,
                y);
            // The title takes two row heights; each info line after it adds one row height of 25.
            y += rowHeight * 2;

            // -------- Voucher Info --------
            e.Graphics.DrawString("Voucher No    : " + txtVoucherNo.Text, rowFont, brush, left, y); y += rowHeight;
            e.Graphics.DrawString("Date          : " + dtpDate.Value.ToString("dd-MM-yyyy"), rowFont, brush, left, y); y += rowHeight;
            e.Graphics.DrawString("Series        : " + cmbSerise.Text, rowFont, brush, left, y); y += rowHeight;

            y += 10;
            e.Graphics.DrawLine(Pens.Black, left, y, left + 790, y);
            y += 5;

            // -------- Header Row --------
            string[] headers =
            {
        "Party Name", "Sub Account", "Balance",
        "Type", "Debit", "Credit", "Narration"
    };

            // Each column starts where the previous width ends: Party Name at left, Sub Account at
            // +130, Balance at +330, Type at +410, Debit at +470, Credit at +550 and Narration at
            // +630.
            int x = left;
            for (int i = 0; i < headers.Length; i++)
            {
                e.Graphics.DrawString(headers[i], rowFont, brush, x, y);
                x += colW[i];
            }

            y += rowHeight;
            e.Graphics.DrawLine(Pens.Black, left, y, left + 790, y);
            y += 5;

            // -------- Rows --------
            foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
            {
                if (row.IsNewRow) continue;

                // Values ko pehle safe ke liye string me lao, fir decide karo baad me print karna hai ya nahi
                string partyName = Convert.ToString(row.Cells["PartyName"].Value)?.Trim() ?? "";
                string subAccount = Convert.ToString(row.Cells["SubAccount"].Value)?.Trim() ?? "";
                // Only the text before the first space is kept, dropping a side suffix such as
                // "Cr.".
                string balance = Convert.ToString(row.Cells["Balance"].Value).Split(' ')[0];
                string type = Convert.ToString(row.Cells["Type"].Value)?.Trim() ?? "";
                string debit = Convert.ToString(row.Cells["Debit"].Value) ?? "";
                string credit = Convert.ToString(row.Cells["Credit"].Value) ?? "";
                string narration = Convert.ToString(row.Cells["Narration"].Value)?.Trim() ?? "";

                // ---------- ROW PRINT CONDITION ----------
                // 🔹 Condition: Party Name khali NA HO
                //              OR Debit > 0
                //              OR Credit > 0
                bool hasParty = !string.IsNullOrWhiteSpace(partyName);

                bool hasDrAmount = decimal.TryParse(debit, out decimal dAmt) && dAmt > 0;
                bool hasCrAmount = decimal.TryParse(credit, out decimal cAmt) && cAmt > 0;

                // A row prints when it names a party or carries a positive debit or credit, so
                // blank padding rows are skipped.
                if (!(hasParty || hasDrAmount || hasCrAmount))
                    continue;  // ye row print hi mat karo

                // Numbers ko format
                string balanceStr = decimal.TryParse(balance, out decimal bAmt)
                    ? bAmt.ToString("0.00") : "0.00";

                // Unparsable values, such as "NIL" in Balance or blanks, print as 0.00.
                string debitStr = decimal.TryParse(debit, out dAmt) ? dAmt.ToString("0.00") : "0.00";
                string creditStr = decimal.TryParse(credit, out cAmt) ? cAmt.ToString("0.00") : "0.00";

                string[] cols =
                {
            partyName,
            subAccount,
            balanceStr,
            type,
            debitStr,
            creditStr,
            narration
        };
            
                x = left;
                for (int i = 0; i < cols.Length; i++)
            {
                e.Graphics.DrawString(cols[i], rowFont, brush, x, y);
                x += colW[i];
            }

            y += rowHeight;
            }

            y += 10;
            e.Graphics.DrawLine(Pens.Black, left, y, left + 790, y);
            y += rowHeight;

            // -------- Footer --------
            e.Graphics.DrawString(
                "Total Debit: " + txtTotalDebit.Text.PadRight(10) +
                "     Total Credit: " + txtTotalCredit.Text,
                rowFont, brush, left, y);
            y += rowHeight;

            e.Graphics.DrawString(
                "Closing Balance: " + txtClosingBalance.Text,
                rowFont, brush, left, y);
            y += rowHeight;

            e.Graphics.DrawString(
                "Common Narration: " + txtCommonNarration.Text,
                rowFont, brush, left, y);
        }

        /// <summary>
        /// Switches to the voucher form for the chosen series. Receipt, Contra and Transfer forms
        /// are resolved from the service provider, given this form's MDI parent and shown, and this
        /// form is closed. Payment or an unknown value keeps this form open.
        /// </summary>
        private void cmbSerise_SelectedIndexChanged(object sender, EventArgs e)
        {
            var seriseValue = cmbSerise.SelectedItem?.ToString()?.ToLower();

            if (string.IsNullOrWhiteSpace(seriseValue))
                return;

            Form? formToOpen = seriseValue switch
            {
                "receipt" => _serviceProvider.GetRequiredService<ReceiptVoucherForm>(),
                "contra" => _serviceProvider.GetRequiredService<ContraVoucherForm>(),
                "transfer" => _serviceProvider.GetRequiredService<TransferVoucherForm>(),
                "payment" => null,
                _ => null
            };

            if (formToOpen != null && formToOpen.GetType() != this.GetType())
            {
                formToOpen.MdiParent = this.MdiParent;
                formToOpen.Show();
                this.Close();
            }
        }

    }
}
