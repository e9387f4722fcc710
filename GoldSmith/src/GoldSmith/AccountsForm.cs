/*
 * Drives the account create and edit screen. The constructor wires the service, the reference-name
 * suggestion list and the combo behaviour, and Load either fills the controls from a stored
 * account or generates the next account number. Picking an account group in cmbCategory shows at
 * most one extra tab through ShowHideCategoryField and then moves focus onto it. Save checks the
 * name and group, turns every control into an Accounts object, and calls UpdateAccount or
 * AddAccount. A date picker whose Format is Custom with a single-space pattern means "no date",
 * and several handlers and btnSave_Click rely on that convention.
 */
using DataAccessLayer.Models;
using GoldSmith.Helpers;
using GoldSmith.Localization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GoldSmith
{
    public partial class AccountsForm : BaseForm
    {
        /// <summary>
        /// Used to read the reference accounts and the account being edited, to find the highest
        /// existing account ID, and to add or update on save.
        /// </summary>
        private readonly ServiceAccessLayer.Interfaces.IAccountService _accountService;
        /// <summary>
        /// Null means add mode. A value switches Load into edit mode, is passed to
        /// LoadAccountForEdit, and becomes the Id of the Accounts object that btnSave_Click sends
        /// to UpdateAccount.
        /// </summary>
        private readonly int? _editAccountId;
        /// <summary>
        /// Filled once in the constructor, and the suggestion filter searches only this in-memory
        /// list. Accounts saved while the form stays open are not offered as references until it is
        /// reopened.
        /// </summary>
        private List<Accounts> _referenceAccounts;
        /// <summary>
        /// Created in code and added to the form's own Controls rather than to the tab page, so it
        /// can float over the tab content. For the same reason its position is worked out in form
        /// client coordinates.
        /// </summary>
        private ListBox lstSuggestions;
        private bool _isComboFinalSelection = false;
        private int _comboHoverIndex = -1;
        private string _previousComboText = "";

        public AccountsForm(ServiceAccessLayer.Interfaces.IAccountService accountService, int? accountId = null)
        {
            // InitializeComponent must run first, because every statement below touches
            // designer-created controls.
            InitializeComponent();
            KeyPreview = true;
            // The designer's Anchor None left the label out of the layout, which moves its box on resize.
            lblAccountGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left;

            _accountService = accountService;
            // The account ID is generated or loaded, never typed. The reference ID is filled only
            // by choosing a suggestion, so both boxes are read-only.
            txtAccountID.ReadOnly = true;
            txtReferenceAccountID.ReadOnly = true;

            _editAccountId = accountId;

            // The read-only reference ID box is left out of the Tab order so keyboard navigation
            // skips it.
            txtReferenceAccountID.TabStop = false;
            btnSave.TabStop = true;
            btnCancel.TabStop = true;
            // Entering any of the three combos, whether by Tab, Enter-advance or a click, drops
            // its list open at once.
            cmbCategory.Enter += ComboBox_Enter_Open;
            cmbBalanceType.Enter += ComboBox_Enter_Open;
            cmbBankAccountType.Enter += ComboBox_Enter_Open;

            _referenceAccounts = _accountService.GetAllReferenceAccountID();

            // Starts hidden and as wide as the reference-name box. TxtReferenceName_TextChanged
            // later fills, positions and shows it.
            lstSuggestions = new ListBox()
            {
                Visible = false,
                Height = this.Px(100),
                Width = txtReferenceName.Width
            };

            // Both the mouse path and the key path go through SetSelectedReference, which copies
            // the name and ID of the picked account.
            lstSuggestions.Click += LstSuggestions_Click;
            lstSuggestions.KeyDown += LstSuggestions_KeyDown;
            // Kept out of the Tab order, so Enter and Tab navigation never lands on the list. The
            // Down key from the reference-name box is the keyboard route into it.
            lstSuggestions.TabStop = false;

            this.Controls.Add(lstSuggestions);

            // Owner drawing lets LstSuggestions_DrawItem paint the highlighted row in light blue
            // and show only each account's Name.
            lstSuggestions.DrawMode = DrawMode.OwnerDrawFixed;
            lstSuggestions.DrawItem += LstSuggestions_DrawItem;

            txtReferenceName.TextChanged += TxtReferenceName_TextChanged;
            txtReferenceName.Leave += TxtReferenceName_Leave;
            txtReferenceName.KeyDown += TxtReferenceName_KeyDown;
            // Clicks on the bare form surface hide the suggestion list; see
            // AccountsForm_MouseClick.
            this.MouseClick += AccountsForm_MouseClick;
            // The tab strip itself is skipped by focus navigation, so Tab and Enter move straight
            // from field to field.
            tabAccountDetails.TabStop = false;

            this.Load += AccountsForm_Load;
        }

        /// <summary>
        /// Shared Enter handler for the three combos. The as-cast leaves any non-combo sender
        /// alone.
        /// </summary>
        private void ComboBox_Enter_Open(object sender, EventArgs e)
        {
            var cmb = sender as ComboBox;
            if (cmb != null)
                cmb.DroppedDown = true;
        }

        /// <summary>
        /// Runs after construction. It localizes the labels, maximizes the form, hides the optional
        /// tabs, then branches on _editAccountId to fill the form or start a new record. It
        /// finishes by blanking the date pickers in add mode, making the combos editable and
        /// focusing Name.
        /// </summary>
        private void AccountsForm_Load(object sender, EventArgs e)
        {
            SetLanguageText();
            this.WindowState = FormWindowState.Maximized;
            this.BackColor = ColorTranslator.FromHtml("#F9EEE5");
            this.AutoScroll = true;
            lblAccountGroup.Text = "Account Group";
            lblAccountGroup.AutoSize = true;
            // Places the group label 125 units left of the group combo and 5 units lower, so it
            // sits beside the combo on the same baseline.
            lblAccountGroup.Location = new Point(cmbCategory.Left - this.Px(125), cmbCategory.Top + this.Px(5));
            UtilityHelper.AddAsteriskToLabel(this, lblAccountGroup);   // the star follows the label as the layout moves it


            // Fit inside MDI container
            if (MdiParent != null && this.WindowState != FormWindowState.Maximized)
            {
                int mdiClientWidth = MdiParent.MdiClientArea().Width;
                int mdiClientHeight = MdiParent.MdiClientArea().Height;

                int leftMargin = this.Px(20);
                int topMargin = this.Px(5);
                int bottomMargin = this.Px(70);

                int availableWidth = mdiClientWidth - leftMargin * 2;
                int availableHeight = mdiClientHeight - (topMargin + bottomMargin);

                this.Location = new Point(leftMargin, topMargin);
                this.Size = new Size(availableWidth, availableHeight);
            }
            // Tab switching follows only SelectionChangeCommitted, which fires for choices the
            // user makes. Assigning SelectedItem in code, as LoadAccountForEdit and ClearForm do,
            // does not raise it.
            cmbCategory.SelectionChangeCommitted += this.cmbCategory_SelectionChangeCommitted;
            // The form starts with only the Basic, Banking and Taxation tabs.
            // ShowHideCategoryField adds back the single tab that the chosen group needs.
            tabAccountDetails.TabPages.Remove(tabCategoryDetails);
            tabAccountDetails.TabPages.Remove(tabAssets);
            tabAccountDetails.TabPages.Remove(tabSalesman);

            if (_editAccountId.HasValue) //  EDIT MODE
            {
                // Fills every control, including the group and its extra tab, from the stored
                // account. Name and Personnel ID are then locked. If no account is found, the
                // fields stay empty.
                LoadAccountForEdit(_editAccountId.Value);
                txtName.ReadOnly = true;
                txtPersonnelID.ReadOnly = true;

            }
            else //  ADD MODE
            {
                txtName.ReadOnly = false;
                // The ID shown is only a proposal read back from the text box on save; see
                // GenerateNextAccountID.
                GenerateNextAccountID(); // auto new ID only in add mode
            }

            // Owner-draw mode hands header painting to tabAccountDetails_DrawItem, which marks the
            // selected tab in brown.
            tabAccountDetails.DrawMode = TabDrawMode.OwnerDrawFixed;
            tabAccountDetails.DrawItem += tabAccountDetails_DrawItem;
            // In add mode all three pickers start blank: Custom format with a single space shows
            // no date, and btnSave_Click reads Custom format as null. Picking a value switches the
            // format to Short through the ValueChanged handlers, which makes the date count.
            if (!_editAccountId.HasValue)
            {
                dtdateDOB.Format = DateTimePickerFormat.Custom;
                dtdateDOB.CustomFormat = " ";
                this.dtJoiningDate.Format = DateTimePickerFormat.Custom;
                dtJoiningDate.CustomFormat = " "; // blank initially

                this.dtSeparationDate.Format = DateTimePickerFormat.Custom;
                dtSeparationDate.CustomFormat = " ";
            }

            // Built-in autocomplete is turned off and the combos stay editable, so text can be
            // typed. Only a list item actually selected counts as a choice, because saving reads
            // SelectedItem.
            EnableComboAutoSelect(cmbCategory);
            EnableComboAutoSelect(cmbBalanceType);
            EnableComboAutoSelect(cmbBankAccountType);
            cmbCategory.DropDownStyle = ComboBoxStyle.DropDown;
            cmbBalanceType.DropDownStyle = ComboBoxStyle.DropDown;
            cmbBankAccountType.DropDownStyle = ComboBoxStyle.DropDown;

            // Name is the first field the user types into in both modes.
            this.ActiveControl = txtName;
            txtName.Focus();

        }
        /// <summary>
        /// Disables the combo's built-in autocomplete suggestions and keeps its text area editable.
        /// </summary>
        private void EnableComboAutoSelect(ComboBox cmb)
        {
            cmb.AutoCompleteMode = AutoCompleteMode.None;
            cmb.AutoCompleteSource = AutoCompleteSource.None;
            cmb.DropDownStyle = ComboBoxStyle.DropDown;
        }

        private void ComboBox_KeyUp_Common(object sender, KeyEventArgs e)
        {
            var cmb = sender as ComboBox;

            // Skip navigation / Enter / Tab keys
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
                return;

            string txt = cmb.Text;

            if (string.IsNullOrWhiteSpace(txt))
                return;

            int matchIndex = -1;

            // Find first match (case-insensitive)
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                string itemText = cmb.GetItemText(cmb.Items[i]);
                if (itemText.StartsWith(txt, StringComparison.OrdinalIgnoreCase))
                {
                    matchIndex = i;
                    break;
                }
            }

            if (matchIndex >= 0)
            {
                cmb.SelectedIndex = matchIndex;

                // Highlight remaining text
                cmb.SelectionStart = txt.Length;
                cmb.SelectionLength = cmb.Text.Length - txt.Length;

                cmb.DroppedDown = true;
            }

        }

        /// <summary>
        /// Replaces the designer captions with LanguageManager lookups by key. It also adds the
        /// required-field star to Name, Joining Date, Post and Personnel ID. The three salesman
        /// labels are starred on tabSalesman, the page that holds them, while the Name star goes on
        /// the form itself.
        /// </summary>
        private void SetLanguageText()
        {
            lblName.Text = LanguageManager.GetString("Name");
            UtilityHelper.AddAsteriskToLabel(this, lblName);
            lblAccountGroup.Text = LanguageManager.GetString("Account Group");
            lblCity.Text = LanguageManager.GetString("City");
            lblState.Text = LanguageManager.GetString("State");
            lblEmail.Text = LanguageManager.GetString("Email");
            lblCountry.Text = LanguageManager.GetString("Country");
            lblAnnualIncome.Text = LanguageManager.GetString("Annual _Income_in_Lac.");

            lblReferenceName.Text = LanguageManager.GetString("Reference_Name");
            lblGST.Text = LanguageManager.GetString("GST_No");
            lblTSC.Text = LanguageManager.GetString("TSC");
            lblPAN.Text = LanguageManager.GetString("PAN_No");
            lblTAN.Text = LanguageManager.GetString("TAN");

            lblOpeningGold.Text = LanguageManager.GetString("Opening_Gold");
            lblOpeningSilver.Text = LanguageManager.GetString("Opening_Silver");
            lblBankAccountType.Text = LanguageManager.GetString("Bank_Account_Type");
            lblAccountNumber.Text = LanguageManager.GetString("Account_Number");
            lblBranch.Text = LanguageManager.GetString("Branch");
            lblSwiftCode.Text = LanguageManager.GetString("Swift_Code");
            lblDepreciation.Text = LanguageManager.GetString("Depreciation");
            lblDepartment.Text = LanguageManager.GetString("Department");


            lblJoiningDate.Text = LanguageManager.GetString("Joining_Date");
            UtilityHelper.AddAsteriskToLabel(this.tabSalesman, lblJoiningDate);
            btnCancel.Text = LanguageManager.GetString("Clear");
            btnSave.Text = LanguageManager.GetString("Save");

            lblAddress.Text = LanguageManager.GetString("Address");
            lblAccountName.Text = LanguageManager.GetString("Account_Name");
            lblIFSCCode.Text = LanguageManager.GetString("IFSC_Code");
            lblAdditionalNotes.Text = LanguageManager.GetString("Comments/Additional_Notes");
            lblProfit.Text = LanguageManager.GetString("Profit");
            lblSeparationDate.Text = LanguageManager.GetString("Separation_Date");
            lblAccountID.Text = LanguageManager.GetString("Account_ID");
            lblPin.Text = LanguageManager.GetString("Pin");
            lblDOB.Text = LanguageManager.GetString("DOB");

            lblReferenceAccountID.Text = LanguageManager.GetString("Reference_Account_ID");
            lblTDS.Text = LanguageManager.GetString("TDS");
            lblCST.Text = LanguageManager.GetString("CST");

            lblOpeningBalance.Text = LanguageManager.GetString("Opening_Balance");
            lblBankName.Text = LanguageManager.GetString("Bank_Name");
            lblInterest.Text = LanguageManager.GetString("Bank_Interest");
            lblLoanInterest.Text = LanguageManager.GetString("Loan_Interest");
            lblPost.Text = LanguageManager.GetString("Post");
            UtilityHelper.AddAsteriskToLabel(this.tabSalesman, lblPost);
            lblPFUAN.Text = LanguageManager.GetString("PF/UAN");
            lblPersonnelID.Text = LanguageManager.GetString("Personnel_ID");
            UtilityHelper.AddAsteriskToLabel(this.tabSalesman, lblPersonnelID);
            // The window caption is localized as well.
            this.Text = LanguageManager.GetString("Accounts_Form");
        }


        /// <summary>
        /// Filters the cached reference accounts by a case-insensitive substring match on Name and
        /// shows the matches under the box; no match hides the list. An empty query matches every
        /// named account, so clearing the box lists all of them. For example, typing "ban" matches
        /// both "Bank A" and "Urban Store". Any edit also clears the reference ID, so a name typed
        /// without picking a suggestion is saved with no ReferenceAccountId.
        /// </summary>
        private void TxtReferenceName_TextChanged(object sender, EventArgs e)
        {
            // Lowercasing both the query and each name is what makes the match case-insensitive.
            // Trimming means spaces around the input are ignored.
            string query = txtReferenceName.Text.ToLower().Trim();

            var filtered = _referenceAccounts
                .Where(a => a.Name != null && a.Name.ToLower().Contains(query))
                .ToList();

            if (filtered.Any())
            {
                // Binding the filtered list lets the draw handler and SetSelectedReference cast
                // each item back to Accounts. DisplayMember and ValueMember name its Name and
                // AccountID properties.
                lstSuggestions.DataSource = filtered;
                lstSuggestions.DisplayMember = "Name";
                lstSuggestions.ValueMember = "AccountID";

                // ✅ Always show below the textbox
                System.Drawing.Point screenPos = txtReferenceName.PointToScreen(
                    new System.Drawing.Point(0, txtReferenceName.Height)
                );
                // The text box sits inside a tab page while the list belongs to the form. Its
                // bottom-left corner is therefore converted through screen coordinates into form
                // coordinates, placing the list directly under it.
                System.Drawing.Point clientPos = this.PointToClient(screenPos);

                lstSuggestions.Location = clientPos;
                lstSuggestions.Width = txtReferenceName.Width; // optional
                lstSuggestions.BringToFront();                 // keep on top
                lstSuggestions.Visible = true;
            }
            else
            {
                lstSuggestions.Visible = false;
            }

            // Clear actual reference ID control
            txtReferenceAccountID.Text = string.Empty;
        }

        // Arrow key navigation
        private void TxtReferenceName_KeyDown(object sender, KeyEventArgs e)
        {
            // Down moves focus into the visible list and highlights the first match, so the arrow
            // keys work there. Setting e.Handled stops the text box from also processing the key.
            if (e.KeyCode == Keys.Down && lstSuggestions.Visible && lstSuggestions.Items.Count > 0)
            {
                lstSuggestions.Focus();
                lstSuggestions.SelectedIndex = 0; // highlight first item
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter && lstSuggestions.Visible && lstSuggestions.Items.Count > 0)
            {
                // Pick first suggestion when Enter pressed
                lstSuggestions.SelectedIndex = 0;
                SetSelectedReference();
                e.Handled = true;
            }
        }
        /// <summary>
        /// The form's MouseClick only fires for clicks on its own surface, not on child controls.
        /// The bounds test uses the current cursor in form coordinates, the same space the list is
        /// positioned in.
        /// </summary>
        private void AccountsForm_MouseClick(object sender, MouseEventArgs e)
        {
            if (!lstSuggestions.Bounds.Contains(PointToClient(Control.MousePosition)))
            {
                lstSuggestions.Visible = false;
            }
        }


        private void LstSuggestions_Click(object sender, EventArgs e)
        {
            SetSelectedReference();
        }

        // Enter key from list
        private void LstSuggestions_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SetSelectedReference();
                e.Handled = true;
            }
        }
        // Set selected reference
        private void SetSelectedReference()
        {
            // Assigning the name first raises TxtReferenceName_TextChanged, which clears the
            // reference ID and shows the list again. The ID must therefore be set after the name
            // and the list hidden last. A null selection only hides the list.
            if (lstSuggestions.SelectedItem is Accounts acc)
            {
                txtReferenceName.Text = acc.Name;
                txtReferenceAccountID.Text = acc.AccountID?.ToString();
            }
            lstSuggestions.Visible = false;
            // Focus returns to the reference-name box so navigation continues from there.
            txtReferenceName.Focus();
        }


        private void TxtReferenceName_Leave(object sender, EventArgs e)
        {
            // Delay hiding so ListBox click still works
            this.BeginInvoke(new Action(() =>
            {
                // BeginInvoke runs this check only after focus has finished moving. If the list
                // itself took focus, for example through the Down key, it stays open.
                if (!lstSuggestions.Focused)
                    lstSuggestions.Visible = false;
            }));
        }
        private void LstSuggestions_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The index is -1 when there is no item to draw, so nothing is painted.
            if (e.Index < 0) return;

            var list = sender as ListBox;
            // Rows show only the account Name. An item that is not an Accounts draws as empty
            // text.
            string text = (list.Items[e.Index] as Accounts)?.Name ?? "";

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.Graphics.FillRectangle(Brushes.LightBlue, e.Bounds); // hover / selected
            }
            else
            {
                e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds); // normal
            }

            TextRenderer.DrawText(e.Graphics, text, e.Font, e.Bounds, Color.Black, TextFormatFlags.Left);
        }

        /// <summary>
        /// Copies one stored account into the controls. A missing account returns without a message
        /// and leaves the form empty with no ID. Nullable numbers that have no value become empty
        /// text.
        /// </summary>
        private void LoadAccountForEdit(int accountId)
        {
            var account = _accountService.GetAccountById(accountId);
            if (account == null) return;

            txtName.Text = account.Name;
            // Setting SelectedItem in code does not raise SelectionChangeCommitted. The group's
            // tab is therefore shown by calling ShowHideCategoryField directly.
            cmbCategory.SelectedItem = account.Category;
            ShowHideCategoryField();
            txtAccountID.Text = account.AccountID?.ToString();
            txtAddress.Text = account.Address;
            txtCity.Text = account.City;
            txtState.Text = account.State;
            txtPin.Text = account.Pin?.ToString();
            txtCountry.Text = account.Country;
            txtEmail.Text = account.Email;
            // A picker cannot hold null, so a missing date loads today's date while keeping the
            // blank Custom format. Setting Value can fire dtdateDOB_ValueChanged and switch the
            // format to Short. That is why Format is decided again on the next line, after Value
            // is set.
            dtdateDOB.Format = DateTimePickerFormat.Custom;
            dtdateDOB.CustomFormat = " ";
            dtdateDOB.Value = account.DOB ?? DateTime.Today;
            dtdateDOB.Format = account.DOB.HasValue ? DateTimePickerFormat.Short : DateTimePickerFormat.Custom;
            txtAnnualIncome.Text = account.AnnualIncome?.ToString();
            txtReferenceName.Text = account.ReferenceName;
            txtReferenceAccountID.Text = account.ReferenceAccountId?.ToString();
            txtGST.Text = account.GST;
            txtTSC.Text = account.TSC;
            txtTDS.Text = account.TDS;
            txtPANNO.Text = account.PAN;
            txtTAN.Text = account.TAN;
            txtCST.Text = account.CST;
            cmbBankAccountType.SelectedItem = account.BankAccountType;
            txtAccountNumber.Text = account.AccountNumber?.ToString();
            txtAccountName.Text = account.AccountName;
            txtBankName.Text = account.BankName;
            txtBranch.Text = account.Branch;
            txtIFSCCode.Text = account.IFSCCode;
            txtOpeningGold.Text = account.OpeningGold?.ToString();
            txtOpeningSilver.Text = account.OpeningSilver?.ToString();
            txtOpeningBalance.Text = account.OpeningBalance?.ToString();
            txtInterest.Text = account.BankInterest?.ToString();
            txtSwiftCode.Text = account.SwiftCode;
            txtAdditionalNotes.Text = account.AdditionalNotes;
            txtDepreciation.Text = account.Depreciation?.ToString();
            txtProfit.Text = account.Profit?.ToString();
            txtLoanInterest.Text = account.LoanInterest?.ToString();
            txtDepartment.Text = account.Department;
            txtPersonnelID.Text = account.PersonnelID;
            txtPost.Text = account.Post;
            // The two salesman dates use the same blank-date encoding: today as a placeholder
            // value, with Short format only when a stored date exists. Format is assigned last for
            // the same reason as for the date of birth.
            this.dtJoiningDate.Value = account.JoiningDate ?? DateTime.Today;
            this.dtJoiningDate.CustomFormat = " ";
            this.dtJoiningDate.Format = account.JoiningDate.HasValue ? DateTimePickerFormat.Short : DateTimePickerFormat.Custom;
            this.dtSeparationDate.Value = account.SeparationDate ?? DateTime.Today;
            this.dtSeparationDate.CustomFormat = " ";
            this.dtSeparationDate.Format = account.SeparationDate.HasValue ? DateTimePickerFormat.Short : DateTimePickerFormat.Custom;
            txtPFUAN.Text = account.PFUAN;
            cmbBalanceType.SelectedItem = account.BalanceType;
        }
        /// <summary>
        /// Makes the five bank-detail text boxes read-only when the bank account type is Blank. Any
        /// text already in them is kept.
        /// </summary>
        private void ShowHideBankField()
        {
            txtAccountName.ReadOnly = true;
            txtAccountNumber.ReadOnly = true;
            txtBankName.ReadOnly = true;
            txtBranch.ReadOnly = true;
            txtIFSCCode.ReadOnly = true;
        }

        /// <summary>
        /// Rebuilds the optional tabs for the current group. It removes all three optional tabs and
        /// locks Depreciation, Profit and Loan Interest, then adds back the one tab the group
        /// needs, selects it and unlocks the relevant field. Assets, Capital and Loans share
        /// tabAssets with one editable field each; for example, Capital shows tabAssets with only
        /// Profit editable. Any other group, or no selection, leaves only the three base tabs.
        /// Hidden fields keep their text and are still saved.
        /// </summary>
        private void ShowHideCategoryField()
        {
            string type = cmbCategory.SelectedItem?.ToString();

            // Always start hidden
            if (tabAccountDetails.TabPages.Contains(tabCategoryDetails))
                tabAccountDetails.TabPages.Remove(tabCategoryDetails);

            if (tabAccountDetails.TabPages.Contains(tabAssets))
                tabAccountDetails.TabPages.Remove(tabAssets);

            if (tabAccountDetails.TabPages.Contains(tabSalesman))
                tabAccountDetails.TabPages.Remove(tabSalesman);
            // Set default read-only for all controls
            txtDepreciation.ReadOnly = true;
            txtProfit.ReadOnly = true;
            txtLoanInterest.ReadOnly = true;

            switch (type)
            {
                case "Bank":
                    if (!tabAccountDetails.TabPages.Contains(tabCategoryDetails))
                        tabAccountDetails.TabPages.Add(tabCategoryDetails);

                    tabAccountDetails.SelectedTab = tabCategoryDetails;
                    break;

                case "Assets":
                    if (!tabAccountDetails.TabPages.Contains(tabAssets))
                        tabAccountDetails.TabPages.Add(tabAssets);

                    tabAccountDetails.SelectedTab = tabAssets;
                    txtDepreciation.ReadOnly = false;
                    break;

                case "Capital":
                    if (!tabAccountDetails.TabPages.Contains(tabAssets))
                        tabAccountDetails.TabPages.Add(tabAssets);

                    tabAccountDetails.SelectedTab = tabAssets;
                    txtProfit.ReadOnly = false;
                    break;

                case "Loans":
                    if (!tabAccountDetails.TabPages.Contains(tabAssets))
                        tabAccountDetails.TabPages.Add(tabAssets);

                    tabAccountDetails.SelectedTab = tabAssets;
                    txtLoanInterest.ReadOnly = false;
                    break;

                case "Salesman/staff":
                    if (!tabAccountDetails.TabPages.Contains(tabSalesman))
                        tabAccountDetails.TabPages.Add(tabSalesman);

                    tabAccountDetails.SelectedTab = tabSalesman;
                    break;
            }
        }

        /// <summary>
        /// Validates the form, builds an Accounts object from every control, then updates in edit
        /// mode or adds otherwise. Numeric boxes go through TryParse, so empty or unparsable text
        /// is stored as null without a warning; for example, Opening Gold "12.5" gives 12.5 and
        /// "abc" gives null. Dates are null while their picker is in the blank Custom format.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!ValidateAccountForm()) return;

            // Id 0 marks a new record. In edit mode it carries the id passed to the constructor.
            var account = new Accounts()
            {
                Id = _editAccountId ?? 0,
                Name = txtName.Text.Trim(),
                Category = cmbCategory.SelectedItem?.ToString(),

                // Basic details
                AccountID = long.TryParse(txtAccountID.Text, out long accID) ? accID : (long?)null,
                Address = txtAddress.Text.Trim(),
                City = txtCity.Text.Trim(),
                State = txtState.Text.Trim(),
                Pin = int.TryParse(txtPin.Text, out int pin) ? pin : (int?)null,
                Country = txtCountry.Text.Trim(),
                Email = txtEmail.Text.Trim(),
                DOB = dtdateDOB.Format == DateTimePickerFormat.Custom ? (DateTime?)null : dtdateDOB.Value.Date,
                AnnualIncome = decimal.TryParse(txtAnnualIncome.Text, out decimal income) ? income : (decimal?)null,

                // Reference
                ReferenceName = txtReferenceName.Text.Trim(),
                ReferenceAccountId = int.TryParse(txtReferenceAccountID.Text, out int refId) ? refId : (int?)null,

                // Taxation
                GST = txtGST.Text.Trim(),
                TSC = txtTSC.Text.Trim(),
                TDS = txtTDS.Text.Trim(),
                PAN = txtPANNO.Text.Trim(),
                TAN = txtTAN.Text.Trim(),
                CST = txtCST.Text.Trim(),

                // Banking details
                BankAccountType = cmbBankAccountType.SelectedItem?.ToString(),
                AccountNumber = long.TryParse(txtAccountNumber.Text, out long accNum) ? accNum : (long?)null,
                AccountName = txtAccountName.Text.Trim(),
                BankName = txtBankName.Text.Trim(),
                Branch = txtBranch.Text.Trim(),
                IFSCCode = txtIFSCCode.Text.Trim(),
                OpeningGold = decimal.TryParse(txtOpeningGold.Text, out decimal openingGold) ? openingGold : (decimal?)null,
                OpeningSilver = decimal.TryParse(txtOpeningSilver.Text, out decimal openingSilver) ? openingSilver : (decimal?)null,
                OpeningBalance = decimal.TryParse(txtOpeningBalance.Text, out decimal openingBal) ? openingBal : (decimal?)null,
                BankInterest = decimal.TryParse(txtInterest.Text, out decimal bankInterest) ? bankInterest : (decimal?)null,
                SwiftCode = txtSwiftCode.Text.Trim(),
                AdditionalNotes = txtAdditionalNotes.Text.Trim(),

                // Assets / Capital / Loans
                Depreciation = decimal.TryParse(txtDepreciation.Text, out decimal dep) ? dep : (decimal?)null,
                Profit = decimal.TryParse(txtProfit.Text, out decimal profit) ? profit : (decimal?)null,
                LoanInterest = decimal.TryParse(txtLoanInterest.Text, out decimal loanInt) ? loanInt : (decimal?)null,

                // Salesman
                Department = txtDepartment.Text.Trim(),
                PersonnelID = txtPersonnelID.Text.Trim(),
                Post = txtPost.Text.Trim(),
                JoiningDate = this.dtJoiningDate.Format == DateTimePickerFormat.Custom ? (DateTime?)null : this.dtJoiningDate.Value.Date,
                SeparationDate = this.dtSeparationDate.Format == DateTimePickerFormat.Custom ? (DateTime?)null : this.dtSeparationDate.Value.Date,
                PFUAN = txtPFUAN.Text.Trim(),

                // Misc
                BalanceType = cmbBalanceType.SelectedItem?.ToString(),
            };

            try
            {
                if (_editAccountId.HasValue)
                {
                    _accountService.UpdateAccount(account);
                    MessageBox.Show("Account update successfully!", "Success",
         MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // ✅ Close form IMMEDIATELY
                    this.Close();
                }
                else
                {
                    // In add mode the form stays open, and the ClearForm below empties it and
                    // proposes the next account ID for another entry.
                    _accountService.AddAccount(account);
                    MessageBox.Show("Account saved successfully!", "Success", 
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Clear after save
            ClearForm();
            }
            catch (Exception ex)
            {
                // Any exception from the service is shown to the user, and everything entered
                // stays in the form so it can be corrected.
                MessageBox.Show("Error saving account: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        /// <summary>
        /// Only Name and a selected account group are enforced. Each failure shows a message,
        /// focuses the control concerned and stops the save.
        /// </summary>
        private bool ValidateAccountForm()
        {
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                MessageBox.Show("Please enter Name");
                txtName.Focus();
                return false;
            }

            // What is checked is SelectedItem, not the combo's typed Text.
            if (cmbCategory.SelectedItem == null)
            {
                MessageBox.Show("Please select Account Group");
                cmbCategory.Focus();
                return false;
            }
            return true;
        }

        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// "Blank" locks the bank fields through ShowHideBankField, and any other type unlocks all
        /// five. Selecting in code, as ClearForm and LoadAccountForEdit do, also runs this handler
        /// whenever the index actually changes.
        /// </summary>
        private void cmbBankAccountType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbBankAccountType.SelectedItem.ToString() == "Blank")
            {
                ShowHideBankField();
            }
            else
            {
                txtAccountName.ReadOnly = false;
                txtAccountNumber.ReadOnly = false;
                txtBankName.ReadOnly = false;
                txtBranch.ReadOnly = false;
                txtIFSCCode.ReadOnly = false;
            }
        }

        /// <summary>
        /// Resets every control to add-mode defaults. Text boxes are emptied and Name is unlocked,
        /// and the three combos return to their first items. All three pickers go back to the blank
        /// Custom format, the suggestion list is hidden, and a new account ID is proposed.
        /// </summary>
        private void ClearForm()
        {
            txtName.Clear();
            txtName.ReadOnly = false;
            cmbCategory.SelectedItem = "Advances & Receivables";
            txtAccountID.Clear();
            txtAddress.Clear();
            txtCity.Clear();
            txtState.Clear();
            txtPin.Clear();
            txtCountry.Clear();
            txtEmail.Clear();
            dtdateDOB.Format = DateTimePickerFormat.Custom;
            dtdateDOB.CustomFormat = " ";
            txtAnnualIncome.Clear();
            txtReferenceName.Clear();
            txtReferenceAccountID.Clear();

            txtGST.Clear();
            txtTSC.Clear();
            txtTDS.Clear();
            txtPANNO.Clear();
            txtTAN.Clear();
            txtCST.Clear();

            // Moving the bank type back to Blank re-locks the bank fields through
            // cmbBankAccountType_SelectedIndexChanged whenever the index changes.
            cmbBankAccountType.SelectedItem = "Blank";
            cmbBalanceType.SelectedItem = "Dr";
            txtAccountNumber.Clear();
            txtAccountName.Clear();
            txtBankName.Clear();
            txtBranch.Clear();
            txtIFSCCode.Clear();
            txtOpeningGold.Clear();
            txtOpeningSilver.Clear();
            txtOpeningBalance.Clear();
            txtInterest.Clear();
            txtSwiftCode.Clear();
            txtAdditionalNotes.Clear();

            txtDepreciation.Clear();
            txtProfit.Clear();
            txtLoanInterest.Clear();

            txtDepartment.Clear();
            txtPersonnelID.Clear();
            txtPost.Clear();
            this.dtJoiningDate.Format = DateTimePickerFormat.Custom;
            dtJoiningDate.CustomFormat = " "; // blank initially

            this.dtSeparationDate.Format = DateTimePickerFormat.Custom;
            dtSeparationDate.CustomFormat = " ";
            txtPFUAN.Clear();
            if (lstSuggestions != null)
            {
                lstSuggestions.Visible = false;
            }
            txtName.Focus();
            GenerateNextAccountID();

        }

        /// <summary>
        /// Takes the highest AccountID among all accounts and adds one, so existing IDs 1 to 41
        /// give 42. Max over nullable longs returns null for an empty list, and ?? turns that into
        /// 0, so the first account gets 1. The number is only displayed here; btnSave_Click parses
        /// it back from txtAccountID.
        /// </summary>
        private void GenerateNextAccountID()
        {
            // Logic to pick latest AccountId from DB/service
            long nextId = _accountService.GetAllAccounts().Max(a => a.AccountID) ?? 0;
            nextId += 1;
            txtAccountID.Text = nextId.ToString();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ClearForm();
        }


        /// <summary>
        /// Runs before the focused control sees the key, and returning true marks the key as
        /// consumed. Escape closes the form. F2 saves unless the Clear button has focus, in which
        /// case it clears. F4 clears and refocuses Name. Space opens the focused combo's list
        /// instead of reaching its text, while Space anywhere else falls through to the base
        /// handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }
            else if (keyData == Keys.F2)
            {
                if (this.ActiveControl == btnSave)
                {
                    btnSave.PerformClick();
                    return true;
                }
                else if (this.ActiveControl == btnCancel)
                {
                    btnCancel.PerformClick();
                    return true;
                }
                else
                {
                    btnSave.PerformClick();
                    return true;
                }
            }
            // F4 Key = Clear
            else if (keyData == Keys.F4)
            {
                btnCancel.PerformClick();
                txtName.Focus();
                return true;
            }
            else if (keyData == Keys.Space)
            {
                if (this.ActiveControl is ComboBox cmb)
                {
                    cmb.DroppedDown = true;
                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void txtAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void txtAdditionalNotes_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Paints each tab header: the selected one in brown with bold white text, the others in
        /// white with grey text, centred in the header bounds. It is needed because Load switches
        /// the control to OwnerDrawFixed.
        /// </summary>
        private void tabAccountDetails_DrawItem(object sender, DrawItemEventArgs e)
        {
            TabControl tabControl = sender as TabControl;
            TabPage page = tabControl.TabPages[e.Index];
            bool selected = (e.Index == tabControl.SelectedIndex);

            Color backColor = selected ? Color.FromArgb(138, 90, 13) : Color.White;
            Color textColor = selected ? Color.White : Color.DimGray;
            Font tabFont = selected ? new Font(tabControl.Font, FontStyle.Bold) : tabControl.Font;

            using (SolidBrush brush = new SolidBrush(backColor))
                e.Graphics.FillRectangle(brush, e.Bounds);

            TextRenderer.DrawText(
                e.Graphics,
                page.Text,
                tabFont,
                e.Bounds,
                textColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// Runs the shared capitalisation helper on every change to the Name box.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            UtilityHelper.CapitalizeEachWord(sender);
        }

        /// <summary>
        /// Any change switches the picker out of the blank Custom format, so btnSave_Click will
        /// save the date. The joining and separation handlers below do the same for their pickers.
        /// </summary>
        private void dtdateDOB_ValueChanged(object sender, EventArgs e)
        {
            dtdateDOB.Format = DateTimePickerFormat.Short;
        }

        private void dtJoiningDate_ValueChanged(object sender, EventArgs e)
        {
            this.dtJoiningDate.Format = DateTimePickerFormat.Short;
        }

        private void dtSeparationDate_ValueChanged(object sender, EventArgs e)
        {
            this.dtSeparationDate.Format = DateTimePickerFormat.Short;
        }

        private void dtdateDOB_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                e.SuppressKeyPress = true;
                SendKeys.Send("{F4}"); // Opens the calendar dropdown
            }
        }
        /// <summary>
        /// After the calendar closes, focus moves to the next tab stop, wrapping to the first at
        /// the end.
        /// </summary>
        private void dtdateDOB_CloseUp(object sender, EventArgs e)
        {
            SelectNextControl(dtdateDOB, true, true, true, true);
        }
        /// <summary>
        /// Without this, Space would not arrive in dtdateDOB_KeyDown, which opens the calendar.
        /// </summary>
        private void dtdateDOB_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                e.IsInputKey = true; // 👈 Tells WinForms: don't treat Space as navigation key
            }
        }

        /// <summary>
        /// Same Space-opens-calendar pattern as the date-of-birth picker, but without moving focus
        /// when the calendar closes.
        /// </summary>
        private void dtJoiningDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                e.SuppressKeyPress = true;
                SendKeys.Send("{F4}"); // Opens the calendar dropdown
            }
        }

        private void dtJoiningDate_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                e.IsInputKey = true;
            }
        }

        /// <summary>
        /// Same Space handling for the separation date picker, paired with the PreviewKeyDown
        /// handler below.
        /// </summary>
        private void dtSeparationDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                e.SuppressKeyPress = true;
                SendKeys.Send("{F4}"); // Opens the calendar dropdown
            }
        }

        private void dtSeparationDate_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                e.IsInputKey = true;
            }
        }

        private void cmbCategory_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                e.SuppressKeyPress = true; // stop default behavior (jump)
                cmbCategory.DroppedDown = true; // 👉 open dropdown instead
            }
        }

        private void cmbCategory_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                e.IsInputKey = true; // don't let WinForms handle this, force combobox
            }

            if (e.KeyCode == Keys.Space)
            {
                cmbCategory.DroppedDown = true;
            }
        }

        /// <summary>
        /// Turns Enter and Tab into "move to the next control", wrapping at the end, and
        /// Shift+Enter into "move back". A combo with its list open is the exception: Tab falls
        /// through to the default handling, while Enter closes the list and, for the group combo,
        /// calls the commit handler directly so the tabs update. Other keys, including Shift+Tab,
        /// keep their default behaviour.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter || keyData == Keys.Tab)
            {
              var activeControl = this.ActiveControl as ComboBox;
                if (activeControl != null && activeControl.DroppedDown)
                {
                    if (keyData == Keys.Enter) // Mono: Enter's key press drops an item picked with the arrow keys; take it as a click does
                    {
                        activeControl.DroppedDown = false;
                        if (activeControl == cmbCategory)
                            cmbCategory_SelectionChangeCommitted(cmbCategory, EventArgs.Empty);
                        return true;
                    }
                    return base.ProcessDialogKey(keyData);
                }
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
                return true;
            }
            else if (keyData == (Keys.Enter | Keys.Shift))
            {
                this.SelectNextControl(this.ActiveControl, false, true, true, true);
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Shows the tab for the newly chosen group, then queues focus to a field for it. Bank goes
        /// to Account Number, Assets to Depreciation, Capital to Profit, Loans to Loan Interest,
        /// Salesman/staff to Department, and any other group to Reference Name. The checks compare
        /// the combo's Text against the item strings used in ShowHideCategoryField.
        /// </summary>
        private void cmbCategory_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ShowHideCategoryField();

            // Delay focus a little so tab pages are added first
            this.BeginInvoke(new Action(() =>
            {
                if (this.cmbCategory.Text == "Bank")
                {
                    txtAccountNumber.Focus();
                }
                else if (this.cmbCategory.Text == "Assets")
                {
                    txtDepreciation.Focus();
                }
                else if (this.cmbCategory.Text == "Capital")
                {
                    txtProfit.Focus();
                }
                else if (this.cmbCategory.Text == "Loans")
                {
                    txtLoanInterest.Focus();
                }
                else if (this.cmbCategory.Text == "Salesman/staff")
                {
                    txtDepartment.Focus();
                }
                else
                {
                    txtReferenceName.Focus();
                }
            }));
        }

        private void lblAccountGroup_Click(object sender, EventArgs e)
        {

        }
    }
}
