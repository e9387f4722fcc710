/*
 * Runs a contra voucher entry screen in which each grid row is a Dr or Cr line against an account
 * picked from a list that narrows as the user types. Accounts are loaded once in the constructor,
 * and the party lookup, running totals, closing balance, saving, loading and printing all read
 * that list. Grid events keep the Type column and the Debit/Credit cells in step and recompute
 * totals on every amount change. Save turns the grid into one ContraVouchers header plus its
 * ContraVoucherEntries for the service and then resets the form. F10, Previous and Next reload
 * stored vouchers into the same controls, and choosing another series replaces this form with a
 * sibling voucher form.
 */
using DataAccessLayer.Models;
using ServiceAccessLayer.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using GoldSmith.Helpers;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace GoldSmith
{
    public partial class ContraVoucherForm : BaseForm
    {
        /// <summary>
        /// Saves vouchers and supplies voucher numbers: the next free one, the one before or after
        /// a given number, and a voucher by its number.
        /// </summary>
        private readonly IContraVoucherService _contraVoucherService;
        private readonly IAccountService _accountService;
        private readonly IConfiguration _config;
        private readonly IServiceProvider _serviceProvider;
        /// <summary>
        /// Loaded once in the constructor and not reloaded while the form is open; party
        /// suggestions, lookups by name and lookups by Id all read this list.
        /// </summary>
        private List<Accounts> accounts;
        /// <summary>
        /// Floating suggestion list, added to the form's own Controls, so its bounds are in form
        /// coordinates rather than grid coordinates.
        /// </summary>
        private ListBox partySuggestionListBox;
        /// <summary>
        /// The grid's editing TextBox while the PartyName cell is being edited;
        /// PartyTextBox_TextChanged reads its text.
        /// </summary>
        private TextBox currentPartyTextBox;
        /// <summary>
        /// Row whose PartyName cell opened the editor, or -1 when none is pending; FillPartyDetails
        /// falls back to the current row on -1 and resets it after filling.
        /// </summary>
        private int editingRowIndex = -1;
        private PrintDocument printDocument = new PrintDocument();
        private string printContent = string.Empty;
        private int _printY;
        /// <summary>
        /// Number of blank rows the grid is padded to; for example "25" in
        /// AppSettings:DefaultVoucherRowCount gives 25, while a missing or non-numeric value gives
        /// 40.
        /// </summary>
        private readonly int _defaultRowCount;

        public ContraVoucherForm(
            IContraVoucherService contraVoucherService,
            IAccountService accountService,
            IConfiguration config,
            IServiceProvider serviceProvider)
        {
            // Runs first because every designer control is null until it has created them.
            InitializeComponent();
            _accountService = accountService;
            _contraVoucherService = contraVoucherService;
            _config = config;
            _serviceProvider = serviceProvider;

            // Read before InitializeTransferVoucherRows below, which uses it as its loop bound.
            _defaultRowCount = int.TryParse(_config["AppSettings:DefaultVoucherRowCount"], out var value) ? value : 40;

            // Index 0 is "Contra", which cmbSerise_SelectedIndexChanged maps to no target form, so
            // selecting it here leaves this form open; _serviceProvider is already assigned in
            // case the handler resolves anything.
            cmbSerise.SelectedIndex = 0;

            dgvTransferVoucher.RowHeadersWidth = 8;
            dgvTransferVoucher.EnableHeadersVisualStyles = false;
            dgvTransferVoucher.ColumnHeadersDefaultCellStyle.BackColor = Color.MistyRose;
            dgvTransferVoucher.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            dgvTransferVoucher.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            dgvTransferVoucher.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Attached in code rather than in the designer; each handler is explained at its
            // definition.
            dgvTransferVoucher.CurrentCellDirtyStateChanged += DgvTransferVoucher_CurrentCellDirtyStateChanged;
            dgvTransferVoucher.CellValueChanged += DgvTransferVoucher_CellValueChanged;
            dgvTransferVoucher.EditingControlShowing += DgvTransferVoucher_EditingControlShowing;
            dgvTransferVoucher.CurrentCellChanged += DgvTransferVoucher_CurrentCellChanged;
            dgvTransferVoucher.KeyDown += DgvTransferVoucher_KeyDown;

            // Creates the padded rows with Type set to "Dr" and Credit locked, before the
            // value-changed styling has ever run.
            InitializeTransferVoucherRows();
            ConfigureTypeColumn();

            // Must run before any typing in PartyName, because the suggestion and lookup methods
            // do not guard against a null list.
            accounts = _accountService.GetAllAccounts();

            partySuggestionListBox = new ListBox
            {
                Visible = false,
                Height = this.Px(100),
                IntegralHeight = false
            };
            // A mouse click picks a suggestion; keyboard choice goes through
            // DgvTransferVoucher_KeyDown instead.
            partySuggestionListBox.Click += PartySuggestionListBox_Click;
            this.Controls.Add(partySuggestionListBox);
        }

        private void ContraVoucherForm_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;

            this.AutoScroll = true;

            if (this.MdiParent != null && this.WindowState != FormWindowState.Maximized)
            {
                int mdiWidth = this.MdiParent.MdiClientArea().Width;
                int mdiHeight = this.MdiParent.MdiClientArea().Height;

                int left = this.Px(10);
                int top = this.Px(5);
                int chrome = this.Px(70);

                int width = mdiWidth - (left * 2);
                int height = mdiHeight - (top + chrome);

                this.Location = new Point(left, top);
                this.Size = new Size(width, height);
            }

            lblStatus.Text = $"Status: InComplete";
            lblStatus.ForeColor = Color.Red;

            dgvTransferVoucher.AllowUserToAddRows = false;
            // Rows already exist from the constructor, so this only adjusts the count when it
            // differs from _defaultRowCount.
            dgvTransferVoucher.RowCount = _defaultRowCount;

            // Shows the number the next save will use unless the user types another.
            txtVoucherNo.Text = _contraVoucherService.GetNextVoucherNo().ToString();

            // Selection colours copy the normal colours, so a selected cell looks the same as an
            // unselected one.
            dgvTransferVoucher.DefaultCellStyle.SelectionBackColor = dgvTransferVoucher.DefaultCellStyle.BackColor;
            dgvTransferVoucher.DefaultCellStyle.SelectionForeColor = dgvTransferVoucher.DefaultCellStyle.ForeColor;

            if (dgvTransferVoucher.Columns["Type"] is DataGridViewComboBoxColumn typeColumn)
            {
                // A blank Type cell then displays "Dr", which matches the default written into new
                // rows and the fallback in DgvTransferVoucher_CellValueChanged.
                typeColumn.DefaultCellStyle.NullValue = "Dr";
                typeColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
            }
        }
        /// <summary>
        /// Fills the grid with _defaultRowCount empty rows, each set up as a debit line: Type "Dr",
        /// Debit editable, Credit read-only.
        /// </summary>
        private void InitializeTransferVoucherRows()
        {
            // Also called from ClearForm, so any existing rows are dropped before the padding is
            // rebuilt.
            dgvTransferVoucher.Rows.Clear();

            for (int i = 0; i < _defaultRowCount; i++)
            {
                int rowIndex = dgvTransferVoucher.Rows.Add();
                var row = dgvTransferVoucher.Rows[rowIndex];
                row.Cells["Type"].Value = "Dr";
                row.Cells["Debit"].ReadOnly = false;
                row.Cells["Credit"].ReadOnly = true;
            }

            dgvTransferVoucher.AllowUserToAddRows = false;
        }

        /// <summary>
        /// Commits an edit as soon as the cell turns dirty, so picking Dr or Cr raises
        /// CellValueChanged at once instead of only when the user leaves the cell.
        /// </summary>
        private void DgvTransferVoucher_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgvTransferVoucher.IsCurrentCellDirty)
            {
                dgvTransferVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// The grid reuses its editing controls from cell to cell, so every handler is first
        /// removed and then added back only for the column being edited; without the removal a
        /// TextBox would keep party or numeric behaviour in the wrong column.
        /// </summary>
        private void DgvTransferVoucher_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is TextBox textBox)
            {
                // Remove duplicate event handlers
                textBox.KeyPress -= NumericColumn_KeyPress;
                textBox.TextChanged -= PartyTextBox_TextChanged;
                textBox.KeyDown -= PartyTextBox_KeyDown;
                textBox.PreviewKeyDown -= PartyTextBox_PreviewKeyDown;

                // PartyName editor: typing drives suggestions, arrows and Enter move through them,
                // and the row is remembered for FillPartyDetails.
                if (dgvTransferVoucher.CurrentCell.ColumnIndex == dgvTransferVoucher.Columns["PartyName"].Index)
                {
                    textBox.TextChanged += PartyTextBox_TextChanged;
                    textBox.KeyDown += PartyTextBox_KeyDown;
                    textBox.PreviewKeyDown += PartyTextBox_PreviewKeyDown;
                    currentPartyTextBox = textBox;
                    editingRowIndex = dgvTransferVoucher.CurrentCell.RowIndex;
                }
                else if (dgvTransferVoucher.CurrentCell.ColumnIndex == dgvTransferVoucher.Columns["Debit"].Index || dgvTransferVoucher.CurrentCell.ColumnIndex == dgvTransferVoucher.Columns["Credit"].Index)
                {
                    // Debit and Credit editors accept only digits, control keys and a single
                    // decimal point.
                    textBox.KeyPress += NumericColumn_KeyPress;
                }
            }

            // Checked apart from the TextBox branch because the Type editor is a ComboBox, not a
            // TextBox.
            if (dgvTransferVoucher.CurrentCell.ColumnIndex == dgvTransferVoucher.Columns["Type"].Index)
            {
                if (e.Control is ComboBox combo)
                {
                    // DropDownList stops free text, so Type can hold only "Dr" or "Cr".
                    combo.DropDownStyle = ComboBoxStyle.DropDownList;
                    combo.SelectedIndexChanged -= TypeComboBox_SelectedIndexChanged;
                    combo.SelectedIndexChanged += TypeComboBox_SelectedIndexChanged;

                    combo.PreviewKeyDown -= Combo_PreviewKeyDown;
                    combo.PreviewKeyDown += Combo_PreviewKeyDown;
                }

            }
        }
        /// <summary>
        /// Commits the combo choice at once so the Debit/Credit locking in
        /// DgvTransferVoucher_CellValueChanged runs while the user is still in the cell.
        /// </summary>
        private void TypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            dgvTransferVoucher.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Opens the Type list from the keyboard with Enter, Space, Up or Down.
        /// </summary>
        private void Combo_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                ((ComboBox)sender).DroppedDown = true;
            }
        }

        /// <summary>
        /// Handles arrows and Enter only while suggestions are visible; otherwise the keys keep
        /// their normal grid behaviour. Also called from the party editor's KeyDown.
        /// </summary>
        private void DgvTransferVoucher_KeyDown(object sender, KeyEventArgs e)
        {
            if (!partySuggestionListBox.Visible)
                return;

            if (e.KeyCode == Keys.Down)
            {
                // Stops at the last item: with 3 items and index 2 selected, Down keeps index 2
                // but still marks the key handled so the grid does not move rows.
                if (partySuggestionListBox.SelectedIndex < partySuggestionListBox.Items.Count - 1)
                    partySuggestionListBox.SelectedIndex++;
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Up)
            {
                if (partySuggestionListBox.SelectedIndex > 0)
                    partySuggestionListBox.SelectedIndex--;
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter && partySuggestionListBox.Items.Count > 0)
            {
                // Enter with nothing highlighted takes the first suggestion, so typing a prefix
                // and pressing Enter picks the top match.
                if (partySuggestionListBox.SelectedIndex == -1)
                {
                    partySuggestionListBox.SelectedIndex = 0;
                }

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
        /// Marks Up, Down and Enter as input keys so they reach the editor's KeyDown instead of
        /// being used by the grid for moving between cells.
        /// </summary>
        private void PartyTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Enter)
            {
                e.IsInputKey = true;
            }
        }
        private void PartyTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            DgvTransferVoucher_KeyDown(sender, e);
        }
        /// <summary>
        /// Shows accounts whose names start with the typed text, ignoring case; empty text matches
        /// every account, and no match hides the list.
        /// </summary>
        private void PartyTextBox_TextChanged(object sender, EventArgs e)
        {
            var searchText = currentPartyTextBox.Text;

            var matches = accounts
                .Where(a => a.Name.StartsWith(searchText, StringComparison.OrdinalIgnoreCase))
                .ToList();

            if (matches.Any())
            {
                partySuggestionListBox.DataSource = matches.Select(a => a.Name).ToList();
                partySuggestionListBox.Visible = true;

                // Cell rectangle relative to the grid; adding the grid's Left and Top converts it
                // to form coordinates, so the list opens just under the cell and as wide as it.
                var cellRect = dgvTransferVoucher.GetCellDisplayRectangle(
                    dgvTransferVoucher.CurrentCell.ColumnIndex,
                    dgvTransferVoucher.CurrentCell.RowIndex,
                    true);

                partySuggestionListBox.SetBounds(cellRect.X + dgvTransferVoucher.Left, cellRect.Bottom + dgvTransferVoucher.Top, cellRect.Width, this.Px(100));
                partySuggestionListBox.BringToFront();
            }
            else
            {
                partySuggestionListBox.Visible = false;
            }
        }

        private void PartySuggestionListBox_Click(object sender, EventArgs e)
        {
            if (partySuggestionListBox.SelectedItem != null)
            {
                FillPartyDetails(partySuggestionListBox.SelectedItem.ToString());
                partySuggestionListBox.Visible = false;
            }
        }

        /// <summary>
        /// Puts the chosen account into its row and moves focus to that row's Type cell so Dr or Cr
        /// can be picked next.
        /// </summary>
        private void FillPartyDetails(string partyName)
        {
            // Matches the name exactly, including case; the names come from the suggestion list,
            // which takes them from the same accounts.
            var selectedAccount = accounts.FirstOrDefault(a => a.Name == partyName);
            if (selectedAccount == null) return;

            // editingRowIndex holds the row that opened the editor, which can differ from
            // CurrentCell once focus has moved to the suggestion list.
            int rowIndex = editingRowIndex != -1 ? editingRowIndex : dgvTransferVoucher.CurrentCell.RowIndex;

            dgvTransferVoucher.EndEdit(); // Mono keeps the typed text in the editor and commits it over the name set below
            dgvTransferVoucher.Rows[rowIndex].Cells["PartyName"].Value = selectedAccount.Name;
            dgvTransferVoucher.Rows[rowIndex].Cells["SubAccount"].Value = selectedAccount.Category;
            // The Balance column shows the account's opening balance, formatted like "1500.00", or
            // stays empty when OpeningBalance is null.
            dgvTransferVoucher.Rows[rowIndex].Cells["Balance"].Value = selectedAccount.OpeningBalance?.ToString("0.00");

            // Setting CurrentCell ends the PartyName edit, and BeginEdit(true) opens the Type
            // editor with its contents selected.
            dgvTransferVoucher.CurrentCell = dgvTransferVoucher.Rows[rowIndex].Cells["Type"];
            dgvTransferVoucher.BeginEdit(true);

            editingRowIndex = -1;

            // Refreshes the closing balance for the account just chosen, counting any amounts
            // already entered for it in other rows.
            UpdateClosingBalanceForParty(selectedAccount.Name);
        }

        /// <summary>
        /// Keeps each row's Debit/Credit locking in line with its Type, then refreshes totals and
        /// the row's party balance whenever an amount or the Type changes.
        /// </summary>
        private void DgvTransferVoucher_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report negative indexes and have no row to update.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            var row = dgvTransferVoucher.Rows[e.RowIndex];

            var typeCellValue = row.Cells["Type"]?.Value?.ToString();

            // A blank Type is written back as "Dr"; setting the cell raises this event again for
            // the Type column, and that call applies the Dr locking.
            if (string.IsNullOrWhiteSpace(typeCellValue))
            {
                typeCellValue = "Dr";
                row.Cells["Type"].Value = typeCellValue;
            }

            if (e.ColumnIndex == dgvTransferVoucher.Columns["Type"].Index)
            {
                // Only one amount column is editable at a time: choosing Dr clears and greys
                // Credit, choosing Cr clears and greys Debit. Clearing the other cell raises this
                // event again, so the totals are recomputed for the cleared value.
                if (typeCellValue == "Dr")
                {
                    row.Cells["Debit"].ReadOnly = false;
                    row.Cells["Credit"].ReadOnly = true;
                    row.Cells["Credit"].Value = null;
                    row.Cells["Debit"].Style.BackColor = Color.White;
                    row.Cells["Credit"].Style.BackColor = Color.LightGray;
                }
                else if (typeCellValue == "Cr")
                {
                    row.Cells["Debit"].ReadOnly = true;
                    row.Cells["Credit"].ReadOnly = false;
                    row.Cells["Debit"].Value = null;
                    row.Cells["Credit"].Style.BackColor = Color.White;
                    row.Cells["Debit"].Style.BackColor = Color.LightGray;
                }
            }

            if (e.ColumnIndex == dgvTransferVoucher.Columns["Debit"].Index ||
                e.ColumnIndex == dgvTransferVoucher.Columns["Credit"].Index ||
                e.ColumnIndex == dgvTransferVoucher.Columns["Type"].Index)
            {
                CalculateTotals();

                string partyName = row.Cells["PartyName"].Value?.ToString();
                if (!string.IsNullOrWhiteSpace(partyName))
                    UpdateClosingBalanceForParty(partyName);
            }
        }

        /// <summary>
        /// Sums every parseable Debit and Credit cell in the grid; blank or non-numeric cells add
        /// nothing. For example debits 100 and 50 with a Credit of "abc" give 150.00 and 0.00.
        /// </summary>
        private void CalculateTotals()
        {
            decimal totalDebit = 0;
            decimal totalCredit = 0;

            foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
            {
                if (!row.IsNewRow)
                {
                    decimal debit;

                    if (decimal.TryParse(row.Cells["Debit"].Value?.ToString(), out debit))
                        totalDebit += debit;

                    decimal credit;
                    if (decimal.TryParse(row.Cells["Credit"].Value?.ToString(), out credit))
                        totalCredit += credit;
                }
            }

            txtTotalDebit.Text = totalDebit.ToString("0.00");
            txtTotalCredit.Text = totalCredit.ToString("0.00");
        }

        /// <summary>
        /// Shows the closing balance for the party on the row the cursor moves to, or 0.00 when
        /// that row has no party.
        /// </summary>
        private void DgvTransferVoucher_CurrentCellChanged(object sender, EventArgs e)
        {
            if (dgvTransferVoucher.CurrentRow == null || dgvTransferVoucher.CurrentRow.IsNewRow)
                return;

            string partyName = dgvTransferVoucher.CurrentRow.Cells["PartyName"].Value?.ToString();
            if (!string.IsNullOrWhiteSpace(partyName))
                UpdateClosingBalanceForParty(partyName);
            else
                txtClosingBalance.Text = "0.00";
        }

        /// <summary>
        /// Accepts digits, control keys such as Backspace, and a single '.'; with "12.5" already
        /// typed a second '.' is rejected. Pasted text does not go through this check.
        /// </summary>
        private void NumericColumn_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }

            if (e.KeyChar == '.' && (sender as TextBox).Text.Contains("."))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Closing balance for one party: opening balance minus its debits plus its credits over
        /// every row naming it, matched without regard to case. Opening 1000 with rows Dr 200 and
        /// Cr 50 gives 1000 - 200 + 50 = 850.00.
        /// </summary>
        private void UpdateClosingBalanceForParty(string partyName)
        {
            if (string.IsNullOrWhiteSpace(partyName))
            {
                txtClosingBalance.Text = "";
                return;
            }

            var account = accounts.FirstOrDefault(a => a.Name.Equals(partyName, StringComparison.OrdinalIgnoreCase));
            // An unknown name leaves the box as it was rather than clearing it.
            if (account == null) return;

            decimal opening = account.OpeningBalance ?? 0.00m;

            decimal debitTotal = 0, creditTotal = 0;

            foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
            {
                if (!row.IsNewRow)
                {
                    var cellName = row.Cells["PartyName"].Value?.ToString();
                    if (cellName != null && cellName.Equals(partyName, System.StringComparison.OrdinalIgnoreCase))
                    {
                        decimal debit;

                        if (decimal.TryParse(row.Cells["Debit"].Value?.ToString(), out debit)) debitTotal += debit;

                        decimal credit;
                        if (decimal.TryParse(row.Cells["Credit"].Value?.ToString(), out credit)) creditTotal += credit;
                    }
                }
            }

            decimal closingBalance = opening - debitTotal + creditTotal;
            txtClosingBalance.Text = closingBalance.ToString("0.00");
        }

        /// <summary>
        /// Adds a Dr/Cr Type column only when the grid has no column named Type, so the existing
        /// column and its settings are kept.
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
                    DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton
                };

                typeColumn.Items.AddRange(new object[] { "Dr", "Cr" });

                typeColumn.DefaultCellStyle = new DataGridViewCellStyle { NullValue = "Dr" };

                dgvTransferVoucher.Columns.Add(typeColumn);
            }
        }

        /// <summary>
        /// Checks the rows, builds the header and entries from the grid, and saves them in one
        /// service call; any failure is shown as a message and the form keeps its data.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!ValidateVoucherInput()) return;

            try
            {
                // A non-numeric voucher box falls back to the next number from the service.
                int voucherNo = int.TryParse(txtVoucherNo.Text, out int number) ? number : _contraVoucherService.GetNextVoucherNo();

                var voucher = new ContraVouchers
                {
                    VoucherNo = voucherNo,
                    Date = dtpDate.Value.Date,
                    Series = cmbSerise.SelectedItem?.ToString(),
                    CommonNarration = txtCommonNarration.Text,
                    ClosingBalance = decimal.TryParse(txtClosingBalance.Text, out decimal cb) ? cb : 0,
                    TotalDebit = decimal.TryParse(txtTotalDebit.Text, out decimal td) ? td : 0,
                    TotalCredit = decimal.TryParse(txtTotalCredit.Text, out decimal tc) ? tc : 0,
                    IsDeleted = false,
                    Status = td == tc ? "Complete" : "InComplete"
                };

                var entries = new List<ContraVoucherEntries>();

                foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
                {
                    // AllowUserToAddRows is turned off, so this skip only matters if that setting
                    // changes.
                    if (row.IsNewRow)
                        continue;

                    string partyName = Convert.ToString(row.Cells["PartyName"].Value);
                    var account = accounts.FirstOrDefault(a => a.Name.Equals(partyName, StringComparison.OrdinalIgnoreCase));

                    // Rows with a known party become entries; rows with no matching party and no
                    // amount, including the blank padding rows, are skipped.
                    if (account != null)
                    {
                        entries.Add(new ContraVoucherEntries
                        {
                            Type = Convert.ToString(row.Cells["Type"].Value),
                            AccountId = account.Id,
                            SubAccount = Convert.ToString(row.Cells["SubAccount"].Value),
                            Balance = decimal.TryParse(Convert.ToString(row.Cells["Balance"].Value), out decimal bal) ? bal : 0,
                            Debit = decimal.TryParse(Convert.ToString(row.Cells["Debit"].Value), out decimal d) ? d : 0,
                            Credit = decimal.TryParse(Convert.ToString(row.Cells["Credit"].Value), out decimal c) ? c : 0,
                            Narration = Convert.ToString(row.Cells["Narration"].Value),
                            IsDeleted = false
                        });
                    }
                    else if (UtilityHelper.HasAmount(row))
                    {
                        // A row with an unknown party for which UtilityHelper.HasAmount returns
                        // true stops the whole save before anything reaches the service.
                        MessageBox.Show("Party Name not found: " + partyName);
                        return;
                    }
                }

                // A grid with no known party on any row is refused rather than saved as an empty
                // voucher.
                if (!entries.Any())
                {
                    MessageBox.Show("No valid entries found.");
                    return;
                }

                _contraVoucherService.SaveVoucher(voucher, entries);
                txtVoucherNo.Text = voucherNo.ToString();
                MessageBox.Show("Voucher saved!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Resets the form for the next voucher, including asking the service for a new
                // number.
                ClearForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Save error: " + ex.Message);
            }
        }

        /// <summary>
        /// Resets every input to a new, empty voucher: next number, "Contra" series, today's date,
        /// zero totals, red InComplete status and fresh Dr rows.
        /// </summary>
        private void ClearForm()
        {
            txtVoucherNo.Text = _contraVoucherService.GetNextVoucherNo().ToString();
            txtCommonNarration.Clear();
            // Leaves the closing balance empty rather than "0.00"; it is filled again once a row
            // with a party becomes current.
            txtClosingBalance.Clear();
            txtTotalDebit.Text = "0.00";
            txtTotalCredit.Text = "0.00";
            cmbSerise.SelectedIndex = 0;
            dtpDate.Value = DateTime.Now;
            dgvTransferVoucher.Rows.Clear();

            lblStatus.Text = "Status: InComplete";
            lblStatus.ForeColor = Color.Red;

            InitializeTransferVoucherRows();
        }

        /// <summary>
        /// Requires a party name on every row whose Debit or Credit parses to a value above zero;
        /// zero, negative or non-numeric amounts pass. Whether the name exists is checked later in
        /// btnSave_Click.
        /// </summary>
        private bool ValidateVoucherInput()
        {
            foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
            {
                if (!row.IsNewRow)
                {
                    string partyName = Convert.ToString(row.Cells["PartyName"].Value);
                    string debitVal = Convert.ToString(row.Cells["Debit"].Value);
                    string creditVal = Convert.ToString(row.Cells["Credit"].Value);

                    if ((decimal.TryParse(debitVal, out var debit) && debit > 0) ||
                        (decimal.TryParse(creditVal, out var credit) && credit > 0))
                    {
                        if (string.IsNullOrWhiteSpace(partyName))
                        {
                            MessageBox.Show("Party Name is required when Debit or Credit is entered.");
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// F10 in the voucher number box loads that voucher; non-numeric text is ignored and the
        /// key is left unhandled.
        /// </summary>
        private void txtVoucherNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F10)
            {
                if (int.TryParse(txtVoucherNo.Text, out int voucherNo))
                {
                    LoadVoucherByNumber(voucherNo);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Replaces the form's contents with a stored voucher; when the service returns null the
        /// current contents are left untouched.
        /// </summary>
        private void LoadVoucherByNumber(int voucherNo)
        {
            var voucher = _contraVoucherService.GetVoucherByNumber(voucherNo);
            if (voucher == null)
            {
                MessageBox.Show("Voucher not found.");
                return;
            }

            // Rows added after this have an empty Type, which displays as "Dr" through the
            // column's NullValue.
            dgvTransferVoucher.Rows.Clear();

            cmbSerise.Text = voucher.Series;
            dtpDate.Value = voucher.Date;
            txtCommonNarration.Text = voucher.CommonNarration;
            // The value-changed handler recomputes totals from the grid while the rows below are
            // filled, so these boxes end up showing the sums of the loaded rows.
            txtTotalDebit.Text = voucher.TotalDebit.ToString("0.00");
            txtTotalCredit.Text = voucher.TotalCredit.ToString("0.00");
            txtClosingBalance.Text = voucher.ClosingBalance.ToString("0.00");
            while (dgvTransferVoucher.Rows.Count < _defaultRowCount)
            {
                dgvTransferVoucher.Rows.Add();
            }

            int rowIndex = 0;
            // Soft-deleted entries are skipped; entries beyond _defaultRowCount are not shown,
            // because the loop stops at the last row.
            foreach (var entry in voucher.ContraEntries.Where(e => !e.IsDeleted))
            {
                if (rowIndex >= dgvTransferVoucher.Rows.Count)
                    break;

                // The party name comes from the account Id; an Id missing from the loaded accounts
                // leaves the name blank.
                var partyName = accounts.FirstOrDefault(a => a.Id == entry.AccountId)?.Name;

                var row = dgvTransferVoucher.Rows[rowIndex];
                row.Cells["PartyName"].Value = partyName;
                row.Cells["SubAccount"].Value = entry.SubAccount;
                row.Cells["Balance"].Value = entry.Balance;
                // Type is written before the amounts because setting it to Dr or Cr makes the
                // value-changed handler clear the opposite amount; writing the amounts afterwards
                // keeps both stored values.
                row.Cells["Type"].Value = entry.Type;
                row.Cells["Debit"].Value = entry.Debit;
                row.Cells["Credit"].Value = entry.Credit;
                row.Cells["Narration"].Value = entry.Narration;

                rowIndex++;
            }
            while (dgvTransferVoucher.Rows.Count < _defaultRowCount)
            {
                dgvTransferVoucher.Rows.Add();
            }

            lblStatus.Text = $"Status: {voucher.Status}";
            // Green only for the exact text "Complete"; any other status is shown in red.
            lblStatus.ForeColor = voucher.Status == "Complete" ? Color.Green : Color.Red;
        }

        /// <summary>
        /// Steps back from the number in the box; the service's result counts as "no previous
        /// voucher" unless it is above zero.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (!int.TryParse(txtVoucherNo.Text, out int current))
                return;

            int prev = _contraVoucherService.GetPreviousVoucherNo(current);

            if (prev > 0)
            {
                LoadVoucherByNumber(prev);
                txtVoucherNo.Text = prev.ToString();
            }
            else
            {
                MessageBox.Show("No previous voucher found.");
            }
        }

        /// <summary>
        /// Steps forward from the number in the box using the overload that takes the current
        /// number; a result of zero or less counts as "no next voucher".
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (!int.TryParse(txtVoucherNo.Text, out int current))
                return;

            int next = _contraVoucherService.GetNextVoucherNo(current);

            if (next > 0)
            {
                LoadVoucherByNumber(next);
                txtVoucherNo.Text = next.ToString();
            }
            else
            {
                MessageBox.Show("No next voucher found.");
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
        /// Form-wide shortcuts: Esc closes, F4 clears, Ctrl+R previous, Ctrl+N next, Ctrl+S save,
        /// Ctrl+P print. Returning true stops the key from reaching the focused control.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }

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
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Removing the handler before adding it keeps repeated Print clicks from drawing each
            // page more than once.
            printDocument.PrintPage -= PrintDocument_PrintPage;
            printDocument.PrintPage += PrintDocument_PrintPage;
            UtilityHelper.ShowPrintPreview(printDocument);
        }

        /// <summary>
        /// Draws the voucher as fixed-position text: header fields, a ruled table of the grid rows,
        /// then totals, closing balance and common narration, using coordinates starting 50 units
        /// from the top-left.
        /// </summary>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            int left = 50;
            int lineHeight = 25;

            int y = 50;

            Font titleFont = new Font("Consolas", 14, FontStyle.Bold);
            Font bodyFont = new Font("Consolas", 10, FontStyle.Regular);
            Brush brush = Brushes.Black;

            // One width per printed column, in the order of headers below: Party Name 130, Sub
            // Account 200, Balance 80, Type 60, Debit 80, Credit 80, Narration 200.
            int[] columnWidths = new[] { 130, 200, 80, 60, 80, 80, 200 };

            e.Graphics.DrawString("CONTRA VOUCHER", titleFont, brush, left + 290, y);
            y += lineHeight * 2;

            e.Graphics.DrawString("Voucher No    : " + txtVoucherNo.Text, bodyFont, brush, left, y);
            y += lineHeight;
            e.Graphics.DrawString($"Date          : {dtpDate.Value:dd-MM-yyyy}", bodyFont, brush, left, y);
            y += lineHeight;
            e.Graphics.DrawString("Series        : " + cmbSerise.Text, bodyFont, brush, left, y);
            y += lineHeight;

            // Takes the status from the label, stripping its "Status: " prefix so "Status:
            // Complete" prints as "Complete".
            var statusText = lblStatus.Text.Replace("Status: ", "").Trim();
            e.Graphics.DrawString("Status        : " + statusText, bodyFont, brush, left, y);

            y += lineHeight;
            y += 10;

            e.Graphics.DrawLine(Pens.Black, left, y, left + 790, y);
            y += 5;

            string[] headers = { "Party Name", "Sub Account", "Balance", "Type", "Debit", "Credit", "Narration" };

            int x = left;
            for (int i = 0; i < headers.Length; i++)
            {
                e.Graphics.DrawString(headers[i], bodyFont, brush, x, y);
                x += columnWidths[i];
            }
            y += lineHeight;

            e.Graphics.DrawLine(Pens.Black, left, y, left + 790, y);
            y += 5;

            foreach (DataGridViewRow row in dgvTransferVoucher.Rows)
            {
                if (row.IsNewRow) continue;

                string partyName = Convert.ToString(row.Cells["PartyName"].Value)?.Trim();
                string subAccount = Convert.ToString(row.Cells["SubAccount"].Value)?.Trim();
                string balance = Convert.ToString(row.Cells["Balance"].Value);
                string type = Convert.ToString(row.Cells["Type"].Value)?.Trim();
                string debit = Convert.ToString(row.Cells["Debit"].Value);
                string credit = Convert.ToString(row.Cells["Credit"].Value);
                string narration = Convert.ToString(row.Cells["Narration"].Value)?.Trim();

                // Prints a row only when it has a party name or a positive amount, so the blank
                // padding rows are left out.
                if (!string.IsNullOrWhiteSpace(partyName) ||
                    (decimal.TryParse(debit, out var d) && d > 0) ||
                    (decimal.TryParse(credit, out var c) && c > 0))
                {

                    // Amounts are printed with two decimals and blanks as "0.00"; d and c are
                    // parsed again because the short-circuited condition above may not have set
                    // them.
                    string displayBalance = decimal.TryParse(balance, out var b) ? b.ToString("0.00") : "0.00"; string displayDebit = decimal.TryParse(debit, out d) ? d.ToString("0.00") : "0.00"; string displayCredit = decimal.TryParse(credit, out c) ? c.ToString("0.00") : "0.00";

                    string[] cellValues = { partyName, subAccount, displayBalance, type, displayDebit, displayCredit, narration };
                    x = left;
                    for (int i = 0; i < cellValues.Length; i++)
                    {
                        e.Graphics.DrawString(cellValues[i], bodyFont, brush, x, y);
                        x += columnWidths[i];
                    }

                    y += lineHeight;
                }

            }

            y += 10;
            e.Graphics.DrawLine(Pens.Black, left, y, left + 790, y);
            y += lineHeight;

            e.Graphics.DrawString("Total Debit: " + txtTotalDebit.Text.PadRight(10) +
                      "     Total Credit: " + txtTotalCredit.Text, bodyFont, brush, left, y);
            y += lineHeight;
            e.Graphics.DrawString("Closing Balance: " + txtClosingBalance.Text, bodyFont, brush, left, y);
            y += lineHeight;
            e.Graphics.DrawString("Common Narration: " + txtCommonNarration.Text, bodyFont, brush, left, y);
        }

        /// <summary>
        /// Switches to the voucher form for the chosen series: the new form is resolved from the
        /// service provider, given this form's MDI parent, shown, and this form is closed. "Contra"
        /// or an unknown value keeps this form.
        /// </summary>
        private void cmbSerise_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedSeries = cmbSerise.SelectedItem?.ToString()?.ToLower();

            if (string.IsNullOrWhiteSpace(selectedSeries)) return;

            Form targetForm = selectedSeries switch
            {
                "receipt" => _serviceProvider.GetRequiredService<ReceiptVoucherForm>(),
                "payment" => _serviceProvider.GetRequiredService<PaymentVoucherForm>(),
                "transfer" => _serviceProvider.GetRequiredService<TransferVoucherForm>(),
                "contra" => null,
                _ => null
            };

            if (targetForm != null && targetForm.GetType() != this.GetType())
            {
                targetForm.MdiParent = this.MdiParent;
                targetForm.Show();
                this.Close();
            }
        }
    }
}
