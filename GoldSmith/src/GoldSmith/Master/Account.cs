/*
 * Drives one form that either creates a new account record or edits an existing one, depending on
 * whether an Id is passed to the constructor. The constructor loads the list of possible reference
 * accounts once and wires a floating suggestion list under the reference-name box, so typing
 * filters it and picking an entry fills both the name and its AccountID. On load, the three
 * category-specific tabs are removed; changing the category adds back at most one of them and
 * unlocks only the field that category uses. Saving checks the inputs first, then copies every
 * control into an Accounts object and hands it to the account service to add or update.
 */
using DataAccessLayer.Models;
using ServiceAccessLayer.Interfaces;
using System.Text.RegularExpressions;
using GoldSmith.Helpers;
using GoldSmith.Localization;
namespace GoldSmith
{
    public partial class Account : BaseForm
    {
        /// <summary>
        /// Every read and write in this form goes through this service; the form keeps no other
        /// connection to stored data.
        /// </summary>
        private readonly IAccountService _accountService;
        /// <summary>
        /// Null means create mode. A value means edit mode: Load fills the form from that record,
        /// the uniqueness checks are skipped, and the value is sent as Id on save (0 is sent when
        /// creating).
        /// </summary>
        private readonly int? _editAccountId;
        /// <summary>
        /// Filled once in the constructor and never refreshed, so the suggestion filter always
        /// works on this snapshot.
        /// </summary>
        private List<Accounts> _referenceAccounts;
        /// <summary>
        /// Built in code rather than by the designer, and added to the form itself rather than to a
        /// tab page, so it can float over the tab control.
        /// </summary>
        private ListBox lstSuggestions;

        public Account(IAccountService accountService, int? accountId = null)
        {
            // Must run first, because every line below reads or changes controls that this call
            // creates.
            InitializeComponent();

            SetLanguageText();
            _accountService = accountService;

            // The account ID is always filled in by code (generated or loaded), and the reference
            // ID is only filled by choosing a suggestion, so neither is typed by hand.
            txtAccountID.ReadOnly = true;
            txtReferenceAccountID.ReadOnly = true;
                
            _editAccountId = accountId;
            this.BackColor = System.Drawing.ColorTranslator.FromHtml("#F9EEE5");         
            txtReferenceAccountID.TabStop = false;
            _referenceAccounts = _accountService.GetAllReferenceAccountID();
            // Width is matched to the reference-name box here and again each time the list is
            // shown.
            lstSuggestions = new ListBox   
            {
                Visible = false,
                Height = this.Px(100),  
                Width = txtReferenceName.Width
            };


            // Clicking an item and pressing Enter in the list both commit the choice through
            // SetSelectedReference.
            lstSuggestions.Click += LstSuggestions_Click;
            lstSuggestions.KeyDown += LstSuggestions_KeyDown;
            lstSuggestions.TabStop = false;
            // Because the list belongs to the form, its Location is in form client coordinates;
            // TxtReferenceName_TextChanged converts the text box position into those coordinates.
            this.Controls.Add(lstSuggestions);

            // Owner drawing lets LstSuggestions_DrawItem show each account's Name with its own
            // highlight colour.
            lstSuggestions.DrawMode = DrawMode.OwnerDrawFixed;
            lstSuggestions.DrawItem += LstSuggestions_DrawItem;

            // Typing filters the list, leaving the box hides it, and Down or Enter moves the
            // choice into the list.
            txtReferenceName.TextChanged += TxtReferenceName_TextChanged;
            txtReferenceName.Leave += TxtReferenceName_Leave;
            txtReferenceName.KeyDown += TxtReferenceName_KeyDown;

            // The form's MouseClick fires only for clicks on the form's own surface, not on child
            // controls, so this hides the list when the user clicks empty space outside it.
            this.MouseClick += AccountsForm_MouseClick;
        }

        private void Account_Load(object sender, EventArgs e)
        {
            this.AutoScroll = true;
            // Setting these combo boxes raises their SelectedIndexChanged handlers, so the default
            // category hides the category tabs and the "Blank" bank type locks the bank fields.
            cmbCategory.SelectedItem = "ADVANCES & RECEIVABLES";
            cmbBankAccountType.SelectedItem = "Blank";
            cmbBalanceType.SelectedItem = "Dr";
            // All three category tabs start hidden; ShowHideCategoryField adds back the one that
            // matches the chosen category.
            tabAccountDetails.TabPages.Remove(tabCategoryDetails);
            tabAccountDetails.TabPages.Remove(tabAssets);
            tabAccountDetails.TabPages.Remove(tabSalesman);
            // Edit mode loads the record after the defaults above, so the stored values win, and
            // it locks the name and personnel ID. Create mode fills in a fresh account ID.
            if (_editAccountId.HasValue)
            {
                LoadAccountForEdit(_editAccountId.Value);
                txtName.ReadOnly = true;
                txtPersonnelID.ReadOnly = true;
            }
            else
            {
                txtName.ReadOnly = false;
                GenerateNextAccountID();
            }

            // Owner drawing is switched on after the tabs are settled, and
            // tabAccountDetails_DrawItem then paints each tab header.
            tabAccountDetails.DrawMode = TabDrawMode.OwnerDrawFixed;
            tabAccountDetails.DrawItem += tabAccountDetails_DrawItem;
           
        }

        private void SetLanguageText()
        {
            lblName.Text = LanguageManager.GetString("Name");
            // The asterisk helper is given the container that holds the label, so it is the form
            // here and tabSalesman for the three staff fields below. The starred fields match the
            // required checks in ValidateAccountForm.
            UtilityHelper.AddAsteriskToLabel(this, lblName);          
            lblCategory.Text = LanguageManager.GetString("Category");
            UtilityHelper.AddAsteriskToLabel(this, lblCategory);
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
            UtilityHelper.AddAsteriskToLabel(tabSalesman, lblJoiningDate);
            btnCancel.Text = LanguageManager.GetString("Cancel");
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
            UtilityHelper.AddAsteriskToLabel(tabSalesman, lblPost);
            lblPFUAN.Text = LanguageManager.GetString("PF/UAN");
            lblPersonnelID.Text = LanguageManager.GetString("Personnel_ID");
            UtilityHelper.AddAsteriskToLabel(tabSalesman, lblPersonnelID);
            this.Text = LanguageManager.GetString("Accounts_Form");                     
        }
        private void TxtReferenceName_TextChanged(object sender, EventArgs e)
        {
            // The match ignores case because both sides are lower-cased. A blank query matches
            // every named account, since every string contains the empty string, so clearing the
            // box shows the full list.
            string query = txtReferenceName.Text.ToLower().Trim();

            // Accounts with a null Name are skipped. For example, typing "ab" matches both "Abc"
            // and "Xab".
            var filtered = _referenceAccounts
                .Where(a => a.Name != null && a.Name.ToLower().Contains(query))
                .ToList();

            if (filtered.Any())
            {
                // DisplayMember and ValueMember are set after binding, so each row shows Name
                // while the bound item stays the whole Accounts object.
                lstSuggestions.DataSource = filtered;
                lstSuggestions.DisplayMember = "Name";        // ✅ Show name
                lstSuggestions.ValueMember = "AccountID";     // ✅ Bind AccountID

                // The text box sits inside a tab page, so its own Location is relative to that
                // page. Its bottom-left corner is converted to screen coordinates and then back
                // into form coordinates so the list opens just below it.
                var location = txtReferenceName.PointToScreen(new Point(0, txtReferenceName.Height));
                var localPoint = this.PointToClient(location);
                lstSuggestions.Location = localPoint;
                lstSuggestions.Width = txtReferenceName.Width;
                // Without this, the tab control, which was added to the form earlier, could draw
                // over the list.
                lstSuggestions.BringToFront();
                lstSuggestions.Visible = true;
            }
            else
            {
                lstSuggestions.Visible = false;
            }

            // Any edit to the name blanks the reference ID, so the ID only holds a value that came
            // from a chosen suggestion. A name typed without choosing one is saved with a null
            // ReferenceAccountId.
            txtReferenceAccountID.Text = string.Empty;
        }

        private void TxtReferenceName_KeyDown(object sender, KeyEventArgs e)
        {
            // Down moves focus into the list at its first row so the arrow keys can move through
            // the matches. Enter takes the first match straight away.
            if (e.KeyCode == Keys.Down && lstSuggestions.Visible && lstSuggestions.Items.Count > 0)
            {
                lstSuggestions.Focus();
                lstSuggestions.SelectedIndex = 0;
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter && lstSuggestions.Visible && lstSuggestions.Items.Count > 0)
            {       
                lstSuggestions.SelectedIndex = 0;
                SetSelectedReference();
                e.Handled = true;
            }
        }


        private void AccountsForm_MouseClick(object sender, MouseEventArgs e)
        {       
                if (!lstSuggestions.Bounds.Contains(this.PointToClient(Control.MousePosition)))
                {
                    lstSuggestions.Visible = false;
                }         
        }
        private void LstSuggestions_Click(object sender, EventArgs e)
        {     
                SetSelectedReference();           
        }

        private void LstSuggestions_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SetSelectedReference();
                e.Handled = true;
            }
        }

        private void SetSelectedReference()
        {
            // The list is bound to a List<Accounts>, so SelectedItem is an Accounts object. With
            // nothing selected, the list is only hidden.
            if (lstSuggestions.SelectedItem is Accounts selected)
            {
                // The name must be set before the ID: setting Text raises TextChanged, which
                // blanks the ID box and re-shows the list, and only then does the next line fill
                // in the ID.
                txtReferenceName.Text = selected.Name;
                txtReferenceAccountID.Text = selected.AccountID?.ToString();
            }
            // This hides the list again after the TextChanged caused by the line above showed it.
            lstSuggestions.Visible = false;
            txtReferenceName.Focus();
        }
        private void TxtReferenceName_Leave(object sender, EventArgs e)
        {
            // The check is put off until focus has actually moved. If the user tabbed or clicked
            // into the list, it is focused by then and stays open so the choice can be made.
            this.BeginInvoke((MethodInvoker)(() =>
            {
                if (!lstSuggestions.Focused)
                {
                    lstSuggestions.Visible = false;
                }
            }));
        }
        private void LstSuggestions_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The control can ask for an item with index -1, for example when the list is empty;
            // there is nothing to draw in that case.
            if (e.Index < 0)
                return;

            var listBox = sender as ListBox;
            var item = listBox.Items[e.Index] as Accounts;
            string text = item?.Name ?? "";

            // The selected row gets a light blue fill and the others get the window colour. The
            // text is always black and left-aligned.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.Graphics.FillRectangle(Brushes.LightBlue, e.Bounds);
            }
            else
            {
                e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
            }

            TextRenderer.DrawText(e.Graphics, text, e.Font, e.Bounds, Color.Black, TextFormatFlags.Left);
        }

        private void LoadAccountForEdit(int accountId)
        {
            // If no record is found, the form keeps the defaults set in Load, but it stays in edit
            // mode, so Save will call UpdateAccount.
            var account = _accountService.GetAccountById(accountId);
            if (account == null)
                return;
            txtName.Text = account.Name;           
            // This assignment raises cmbCategory_SelectedIndexChanged, so the tab that matches the
            // stored category is shown with its one field unlocked.
            cmbCategory.SelectedItem = account.Category;
            txtAccountID.Text = account.AccountID?.ToString();
            txtAddress.Text = account.Address;
            txtCity.Text = account.City;
            txtState.Text = account.State;
            txtPin.Text = account.Pin?.ToString();
            txtCountry.Text = account.Country;
            txtEmail.Text = account.Email;
            // A null date is shown as today, because a DateTimePicker cannot be empty. It is then
            // saved back as that date.
            dtdateDOB.Value = account.DOB ?? DateTime.Today;
            txtAnnualIncome.Text = account.AnnualIncome?.ToString();
            txtReferenceName.Text = account.ReferenceName;
            txtReferenceAccountID.Text = account.ReferenceAccountId?.ToString();
            
            txtGST.Text = account.GST;
            txtTSC.Text = account.TSC;
            txtTDS.Text = account.TDS;
            txtPANNO.Text = account.PAN;
            txtTAN.Text = account.TAN;
            txtCST.Text = account.CST;
            // This raises the bank-type handler, which locks or unlocks the five bank fields to
            // match the stored type.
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
            dtJoiningDate.Value = account.JoiningDate ?? DateTime.Today;
            dtSeparationDate.Value = account.SeparationDate ?? DateTime.Today;
            txtPFUAN.Text = account.PFUAN;
            cmbBalanceType.SelectedItem = account.BalanceType;
        }

        /// <summary>
        /// The bank fields stay visible; "Blank" only makes them read-only. Text already in them is
        /// kept and still saved.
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
        /// The method always starts from nothing: it removes all three optional tabs and locks the
        /// three asset fields, then adds back at most one tab. BANK shows tabCategoryDetails.
        /// ASSETS, CAPITAL and LOANS share tabAssets but each unlocks only Depreciation, Profit or
        /// LoanInterest. SALESMAN/STAFF shows tabSalesman. Any other category shows none of them.
        /// For example, switching from ASSETS to LOANS re-locks Depreciation and unlocks only Loan
        /// Interest.
        /// </summary>
        private void ShowHideCategoryField()
        {
            string selectedCategroy = cmbCategory.SelectedItem?.ToString();
            if (tabAccountDetails.TabPages.Contains(tabCategoryDetails))
            {
                tabAccountDetails.TabPages.Remove(tabCategoryDetails);
            }
            if (tabAccountDetails.TabPages.Contains(tabAssets))
            {
                tabAccountDetails.TabPages.Remove(tabAssets);
            }
            if (tabAccountDetails.TabPages.Contains(tabSalesman))
            {
                tabAccountDetails.TabPages.Remove(tabSalesman);
            }

            
            // This reset runs before the switch so a field unlocked for the previous category does
            // not stay editable.
            txtDepreciation.ReadOnly = true;
            txtProfit.ReadOnly = true;
            txtLoanInterest.ReadOnly = true;
            switch (selectedCategroy)
            {
                case "BANK":
                    if (!tabAccountDetails.TabPages.Contains(tabCategoryDetails))
                    {
                        tabAccountDetails.TabPages.Add(tabCategoryDetails);
                    }
                    tabAccountDetails.SelectedTab = tabCategoryDetails;
                    break;

                case "ASSETS":
                    if (!tabAccountDetails.TabPages.Contains(tabAssets))
                    {
                        tabAccountDetails.TabPages.Add(tabAssets);
                    }
                    tabAccountDetails.SelectedTab = tabAssets;
                    txtDepreciation.ReadOnly = false;
                    txtDepreciation.Focus();
                    break;

                case "CAPITAL":
                    if (!tabAccountDetails.TabPages.Contains(tabAssets))
                    {
                        tabAccountDetails.TabPages.Add(tabAssets);
                    }
                    tabAccountDetails.SelectedTab = tabAssets;
                    txtProfit.ReadOnly = false;
                    txtProfit.Focus();
                    break;

                case "LOANS":
                    if (!tabAccountDetails.TabPages.Contains(tabAssets))
                    {
                        tabAccountDetails.TabPages.Add(tabAssets);
                    }
                    tabAccountDetails.SelectedTab = tabAssets;
                    txtLoanInterest.ReadOnly = false;
                    txtLoanInterest.Focus();
                    break;

                case "SALESMAN/STAFF":
                    if (!tabAccountDetails.TabPages.Contains(tabSalesman))
                    {
                        tabAccountDetails.TabPages.Add(tabSalesman);
                    }
                    tabAccountDetails.SelectedTab = tabSalesman;
                    break;
            }

        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Nothing is built or sent unless every check passes. On failure, ValidateAccountForm
            // has already shown its message.
            if (!ValidateAccountForm())
                return;

            // Every control is read, including those on tabs that are hidden, so values typed
            // under an earlier category are still saved. Text is trimmed. Each numeric field falls
            // back to null when it is empty or cannot be parsed; for example, "12a" in Opening
            // Gold is saved as null. The three dates are never null: they take the picker's date
            // with the time removed.
            var account = new Accounts
            {
                Id = _editAccountId ?? 0,
                Name = txtName.Text.Trim(),              
                Category = cmbCategory.SelectedItem.ToString(),
                AccountID = long.TryParse(txtAccountID.Text, out var accountID) ? accountID : (long?)null,
                Address = txtAddress.Text.Trim(),
                City = txtCity.Text.Trim(),
                State = txtState.Text.Trim(),
                Pin = int.TryParse(txtPin.Text, out var pin) ? pin : (int?)null,
                Country = txtCountry.Text.Trim(),
                Email = txtEmail.Text.Trim(),
                DOB = dtdateDOB.Value.Date,
                AnnualIncome = decimal.TryParse(txtAnnualIncome.Text, out var AnnualIncome) ? AnnualIncome : (decimal?)null,
                ReferenceName = txtReferenceName.Text.Trim(),
                ReferenceAccountId = int.TryParse(txtReferenceAccountID.Text, out var refAccountId) ? refAccountId : (int?)null,               
                GST = txtGST.Text.Trim(),
                TSC = txtTSC.Text.Trim(),
                TDS = txtTDS.Text.Trim(),
                PAN = txtPANNO.Text.Trim(),
                TAN = txtTAN.Text.Trim(),
                CST = txtCST.Text.Trim(),
                BankAccountType = cmbBankAccountType.SelectedItem?.ToString(),
                AccountNumber = long.TryParse(txtAccountNumber.Text, out var accNumber) ? accNumber : (long?)null,
                AccountName = txtAccountName.Text.Trim(),
                BankName = txtBankName.Text.Trim(),
                Branch = txtBranch.Text.Trim(),
                IFSCCode = txtIFSCCode.Text.Trim(),
                OpeningGold = decimal.TryParse(txtOpeningGold.Text, out var OpeningGold) ? OpeningGold : (decimal?)null,
                OpeningSilver = decimal.TryParse(txtOpeningSilver.Text, out var OpeningSilver) ? OpeningSilver : (decimal?)null,
                OpeningBalance = decimal.TryParse(txtOpeningBalance.Text, out var OpenningBalance) ? OpenningBalance : (decimal?)null,
                BankInterest = decimal.TryParse(txtInterest.Text, out var Interest) ? Interest : (decimal?)null,
                SwiftCode = txtSwiftCode.Text.Trim(),
                AdditionalNotes = txtAdditionalNotes.Text.Trim(),
                Depreciation = decimal.TryParse(txtDepreciation.Text, out var Depreciation) ? Depreciation : (decimal?)null,
                Profit = decimal.TryParse(txtProfit.Text, out var Profit) ? Profit : (decimal?)null,
                LoanInterest = decimal.TryParse(txtLoanInterest.Text, out var LoanInterest) ? LoanInterest : (decimal?)null,
                Department = txtDepartment.Text.Trim(),
                PersonnelID = txtPersonnelID.Text.Trim(),
                Post = txtPost.Text.Trim(),
                JoiningDate = dtJoiningDate.Value.Date,
                SeparationDate = dtSeparationDate.Value.Date,
                PFUAN = txtPFUAN.Text.Trim(),
                BalanceType= cmbBalanceType.SelectedItem.ToString(),
            };

            try
            {
                // After an update the form closes. After an add it stays open and ClearForm gets
                // it ready for the next account with a new ID.
                if (_editAccountId.HasValue)
                {
                    _accountService.UpdateAccount(account);
                    MessageBox.Show("Account update successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                }
                else
                {
                    _accountService.AddAccount(account);
                    MessageBox.Show("Account saved successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }             
                ClearForm();
                
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error saving account: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// The checks run in order and stop at the first failure, which shows its own message and
        /// returns false. The name and personnel ID uniqueness checks compare without regard to
        /// case against every account from GetAllAccounts, and only apply when creating.
        /// </summary>
        private bool ValidateAccountForm()
        {
            // Required fields
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                MessageBox.Show("Name is required.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            var existingAccount = _accountService.GetAllAccounts()
            .FirstOrDefault(x => x.Name.ToLower() == txtName.Text.ToLower());
            if (!_editAccountId.HasValue && existingAccount != null)
            {
                MessageBox.Show("Name must be unique. This name already exists.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (cmbCategory.SelectedItem == null)
            {
                MessageBox.Show("Category is required.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The staff fields are required only for this category, matching the asterisks that
            // SetLanguageText adds on tabSalesman.
            if (cmbCategory.SelectedItem.ToString() == "SALESMAN/STAFF")
            {
                if (string.IsNullOrWhiteSpace(txtPersonnelID.Text))
                {
                    MessageBox.Show("Personnel ID is required.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (string.IsNullOrWhiteSpace(txtPost.Text))
                {
                    MessageBox.Show("Post is required.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (string.IsNullOrWhiteSpace(dtJoiningDate.Text))
                {
                    MessageBox.Show("Joining Date is required.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                var existingSalesman = _accountService.GetAllAccounts()
           .FirstOrDefault(x => x.PersonnelID.ToLower() == txtPersonnelID.Text.ToLower());
                if (!_editAccountId.HasValue && existingSalesman != null)
                {
                    MessageBox.Show("Personnel ID must be unique. This Personnel ID already exists.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            // Optional: Email Format Validation
            if (!UtilityHelper.IsValidEmail(txtEmail.Text) && !string.IsNullOrWhiteSpace(txtEmail.Text))
            {
                MessageBox.Show("Invalid email format.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (!string.IsNullOrWhiteSpace(txtPANNO.Text) && !UtilityHelper.IsValidPAN(txtPANNO.Text))
            {
                MessageBox.Show(LanguageManager.GetString("Validation_InvalidPAN"), LanguageManager.GetString("Validation_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (!string.IsNullOrWhiteSpace(txtGST.Text) && !UtilityHelper.IsValidGST(txtGST.Text))
            {
                MessageBox.Show(LanguageManager.GetString("Validation_InvalidGST"), LanguageManager.GetString("Validation_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (!string.IsNullOrWhiteSpace(txtIFSCCode.Text) && !UtilityHelper.IsValidIFSC(txtIFSCCode.Text))
            {
                MessageBox.Show("Invalid IFSC code. Format: 4 letters, 0, then 6 alphanumeric characters.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // TAN is trimmed and must be four letters, five digits and one letter, in any case.
            // For example, "ABCD12345E" passes, while "ABC123456E" fails because its fourth
            // character is a digit.
            if (!string.IsNullOrWhiteSpace(txtTAN.Text) && !Regex.IsMatch(txtTAN.Text.Trim(), @"^[A-Z]{4}[0-9]{5}[A-Z]$", RegexOptions.IgnoreCase))
            {
                MessageBox.Show("Invalid TAN. Format must be 4 letters, 5 digits, and 1 letter (e.g. DELH12345G).", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Optional: Pin must be numeric
            if (!string.IsNullOrWhiteSpace(txtPin.Text) && !int.TryParse(txtPin.Text, out _))
            {
                MessageBox.Show("Pin must be a valid number.");
                return false;
            }

            // Optional: Account Number must be numeric
            if (!string.IsNullOrWhiteSpace(txtAccountNumber.Text) && !long.TryParse(txtAccountNumber.Text, out _))
            {
                MessageBox.Show("Account Number must be a valid numeric value.");
                return false;
            }

            // Optional: Annual Income must be numeric
            if (!string.IsNullOrWhiteSpace(txtAnnualIncome.Text) && !decimal.TryParse(txtAnnualIncome.Text, out _))
            {
                MessageBox.Show("Annual Income must be a valid number.");
                return false;
            }

            // Optional: Opening Balance must be numeric
            if (!string.IsNullOrWhiteSpace(txtOpeningBalance.Text) && !decimal.TryParse(txtOpeningBalance.Text, out _))
            {
                MessageBox.Show("Opening Balance must be a valid number.");
                return false;
            }

            return true;
        }
        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowHideCategoryField();
        }
        /// <summary>
        /// "Blank" locks the five bank fields; any other type unlocks them. In both cases the text
        /// already in the fields is left as it is.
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
        /// Puts every control back to the same defaults that Load uses. Setting the category back
        /// to the default removes the optional tabs again. It does not reload _referenceAccounts,
        /// so an account saved just now is not offered as a reference until the form is opened
        /// again.
        /// </summary>
        private void ClearForm()
        {
            txtName.Clear();
            cmbCategory.SelectedItem = "ADVANCES & RECEIVABLES";
            txtAccountID.Clear();
            txtAddress.Clear();
            txtCity.Clear();
            txtState.Clear();
            txtPin.Clear();
            txtCountry.Clear();
            txtEmail.Clear();
            // The time part picked up from Now is removed by .Date when saving.
            dtdateDOB.Value = DateTime.Now;
            txtAnnualIncome.Clear();
            txtReferenceName.Clear();
            txtReferenceAccountID.Clear();          
            txtGST.Clear();
            txtTSC.Clear();
            txtTDS.Clear();
            txtPANNO.Clear();
            txtTAN.Clear();
            txtCST.Clear();
            cmbBankAccountType.SelectedItem = "Blank"  ;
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
            dtJoiningDate.Value = DateTime.Now;
            dtSeparationDate.Value = DateTime.Now;
            txtPFUAN.Clear();
            
            if (lstSuggestions != null)
            {
                lstSuggestions.Visible = false;
            }
            
            txtName.Focus();
            // A fresh ID is generated last, after the account ID box has been cleared.
            GenerateNextAccountID();
        }

        private void GenerateNextAccountID()
        {
            // The next ID is the highest stored AccountID plus one. Max over nullable values
            // returns null when there are no accounts, or when none has an ID, which gives 0 and
            // so a first ID of 1. For example, stored IDs 5 and 12 give 13.
            long nextAccountID = _accountService.GetAllAccounts().Max(a => a.AccountID) ?? 0;
            nextAccountID += 1;

            txtAccountID.Text = nextAccountID.ToString();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel clears the form but does not close it; Escape closes it.
            ClearForm();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // ProcessCmdKey sees these keys before the focused control does, so Escape closes the
            // form and F4 clears it no matter which field has focus. All other keys pass through
            // unchanged.
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }
            if (keyData == Keys.F4)
            {
                btnCancel.PerformClick();
                txtName.Focus();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void txtAddress_KeyPress(object? sender, KeyPressEventArgs e)
        {
            // In this multiline box, Enter saves instead of adding a new line; setting Handled
            // stops the line break from being typed.
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                btnSave.PerformClick();
            }
        }
        private void txtAdditionalNotes_KeyPress(object? sender, KeyPressEventArgs e)
        {
            // Works the same way as the address box: Enter submits the form instead of starting a
            // new line.
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                btnSave.PerformClick();
            }
        }

        private void tabAccountDetails_DrawItem(object? sender, DrawItemEventArgs e)
        {
            TabControl tabControl = sender as TabControl;
            // e.Index refers to the tabs currently shown, and that set changes as
            // ShowHideCategoryField adds and removes pages.
            TabPage tabPage = tabControl.TabPages[e.Index];

            bool isSelected = (e.Index == tabControl.SelectedIndex);

            // The selected tab is drawn with the same brown as the Save button and white bold
            // text; the other tabs are white with gray text.
            Color backColor = isSelected ? Color.FromArgb(138, 90, 13) : Color.White;
            Color foreColor = isSelected ? Color.White : Color.DimGray;

            // Draw background
            using (SolidBrush backBrush = new SolidBrush(backColor))
            {
                e.Graphics.FillRectangle(backBrush, e.Bounds);
            }

            // Bold for selected tab
            Font tabFont = isSelected ? new Font(tabControl.Font, FontStyle.Bold) : tabControl.Font;

            TextRenderer.DrawText(e.Graphics, tabPage.Text, tabFont, e.Bounds, foreColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);

        }
    }
}
