namespace GoldSmith
{
    partial class Account
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblAccountID;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.lblAccountID = new System.Windows.Forms.Label();
            this.tabAccountDetails = new System.Windows.Forms.TabControl();
            this.tabBasicDetails = new System.Windows.Forms.TabPage();
            this.cmbBalanceType = new System.Windows.Forms.ComboBox();
            this.dtdateDOB = new System.Windows.Forms.DateTimePicker();
            this.txtReferenceName = new System.Windows.Forms.TextBox();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.txtOpeningBalance = new System.Windows.Forms.TextBox();
            this.txtOpeningSilver = new System.Windows.Forms.TextBox();
            this.txtOpeningGold = new System.Windows.Forms.TextBox();
            this.lblOpeningBalance = new System.Windows.Forms.Label();
            this.lblOpeningSilver = new System.Windows.Forms.Label();
            this.lblOpeningGold = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtAnnualIncome = new System.Windows.Forms.TextBox();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.txtPin = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtState = new System.Windows.Forms.TextBox();
            this.lblAnnualIncome = new System.Windows.Forms.Label();
            this.lblDOB = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.lblPin = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.txtCountry = new System.Windows.Forms.TextBox();
            this.txtReferenceAccountID = new System.Windows.Forms.TextBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.lblReferenceAccountID = new System.Windows.Forms.Label();
            this.lblReferenceName = new System.Windows.Forms.Label();
            this.tabBankingDetails = new System.Windows.Forms.TabPage();
            this.cmbBankAccountType = new System.Windows.Forms.ComboBox();
            this.txtIFSCCode = new System.Windows.Forms.TextBox();
            this.txtBranch = new System.Windows.Forms.TextBox();
            this.txtBankName = new System.Windows.Forms.TextBox();
            this.txtAccountNumber = new System.Windows.Forms.TextBox();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.lblIFSCCode = new System.Windows.Forms.Label();
            this.lblBranch = new System.Windows.Forms.Label();
            this.lblBankName = new System.Windows.Forms.Label();
            this.lblAccountNumber = new System.Windows.Forms.Label();
            this.lblAccountName = new System.Windows.Forms.Label();
            this.lblBankAccountType = new System.Windows.Forms.Label();
            this.tabTaxation = new System.Windows.Forms.TabPage();
            this.txtCST = new System.Windows.Forms.TextBox();
            this.txtTAN = new System.Windows.Forms.TextBox();
            this.txtTDS = new System.Windows.Forms.TextBox();
            this.txtTSC = new System.Windows.Forms.TextBox();
            this.txtGST = new System.Windows.Forms.TextBox();
            this.txtPANNO = new System.Windows.Forms.TextBox();
            this.lblCST = new System.Windows.Forms.Label();
            this.lblTAN = new System.Windows.Forms.Label();
            this.lblTDS = new System.Windows.Forms.Label();
            this.lblTSC = new System.Windows.Forms.Label();
            this.lblGST = new System.Windows.Forms.Label();
            this.lblPAN = new System.Windows.Forms.Label();
            this.tabCategoryDetails = new System.Windows.Forms.TabPage();
            this.txtAdditionalNotes = new System.Windows.Forms.TextBox();
            this.txtSwiftCode = new System.Windows.Forms.TextBox();
            this.lblAdditionalNotes = new System.Windows.Forms.Label();
            this.lblSwiftCode = new System.Windows.Forms.Label();
            this.txtInterest = new System.Windows.Forms.TextBox();
            this.lblInterest = new System.Windows.Forms.Label();
            this.tabAssets = new System.Windows.Forms.TabPage();
            this.txtLoanInterest = new System.Windows.Forms.TextBox();
            this.lblLoanInterest = new System.Windows.Forms.Label();
            this.txtProfit = new System.Windows.Forms.TextBox();
            this.lblProfit = new System.Windows.Forms.Label();
            this.txtDepreciation = new System.Windows.Forms.TextBox();
            this.lblDepreciation = new System.Windows.Forms.Label();
            this.tabSalesman = new System.Windows.Forms.TabPage();
            this.dtSeparationDate = new System.Windows.Forms.DateTimePicker();
            this.dtJoiningDate = new System.Windows.Forms.DateTimePicker();
            this.txtPersonnelID = new System.Windows.Forms.TextBox();
            this.txtDepartment = new System.Windows.Forms.TextBox();
            this.txtPFUAN = new System.Windows.Forms.TextBox();
            this.txtPost = new System.Windows.Forms.TextBox();
            this.lblSeparationDate = new System.Windows.Forms.Label();
            this.lblJoiningDate = new System.Windows.Forms.Label();
            this.lblPersonnelID = new System.Windows.Forms.Label();
            this.lblDepartment = new System.Windows.Forms.Label();
            this.lblPFUAN = new System.Windows.Forms.Label();
            this.lblPost = new System.Windows.Forms.Label();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.lblCategory = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtAccountID = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabAccountDetails.SuspendLayout();
            this.tabBasicDetails.SuspendLayout();
            this.tabBankingDetails.SuspendLayout();
            this.tabTaxation.SuspendLayout();
            this.tabCategoryDetails.SuspendLayout();
            this.tabAssets.SuspendLayout();
            this.tabSalesman.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(141, 40);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(49, 20);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            // 
            // lblAccountID
            // 
            this.lblAccountID.AutoSize = true;
            this.lblAccountID.Location = new System.Drawing.Point(872, 40);
            this.lblAccountID.Name = "lblAccountID";
            this.lblAccountID.Size = new System.Drawing.Size(82, 20);
            this.lblAccountID.TabIndex = 1;
            this.lblAccountID.Text = "Account ID";
            // 
            // tabAccountDetails
            // 
            this.tabAccountDetails.Controls.Add(this.tabBasicDetails);
            this.tabAccountDetails.Controls.Add(this.tabBankingDetails);
            this.tabAccountDetails.Controls.Add(this.tabTaxation);
            this.tabAccountDetails.Controls.Add(this.tabCategoryDetails);
            this.tabAccountDetails.Controls.Add(this.tabAssets);
            this.tabAccountDetails.Controls.Add(this.tabSalesman);
            this.tabAccountDetails.Location = new System.Drawing.Point(141, 179);
            this.tabAccountDetails.Name = "tabAccountDetails";
            this.tabAccountDetails.SelectedIndex = 0;
            this.tabAccountDetails.Size = new System.Drawing.Size(941, 631);
            this.tabAccountDetails.TabIndex = 3;
            // 
            // tabBasicDetails
            // 
            this.tabBasicDetails.BackColor = System.Drawing.Color.White;
            this.tabBasicDetails.Controls.Add(this.cmbBalanceType);
            this.tabBasicDetails.Controls.Add(this.dtdateDOB);
            this.tabBasicDetails.Controls.Add(this.txtReferenceName);
            this.tabBasicDetails.Controls.Add(this.txtAddress);
            this.tabBasicDetails.Controls.Add(this.txtOpeningBalance);
            this.tabBasicDetails.Controls.Add(this.txtOpeningSilver);
            this.tabBasicDetails.Controls.Add(this.txtOpeningGold);
            this.tabBasicDetails.Controls.Add(this.lblOpeningBalance);
            this.tabBasicDetails.Controls.Add(this.lblOpeningSilver);
            this.tabBasicDetails.Controls.Add(this.lblOpeningGold);
            this.tabBasicDetails.Controls.Add(this.lblAddress);
            this.tabBasicDetails.Controls.Add(this.txtAnnualIncome);
            this.tabBasicDetails.Controls.Add(this.txtEmail);
            this.tabBasicDetails.Controls.Add(this.txtPin);
            this.tabBasicDetails.Controls.Add(this.txtCity);
            this.tabBasicDetails.Controls.Add(this.txtState);
            this.tabBasicDetails.Controls.Add(this.lblAnnualIncome);
            this.tabBasicDetails.Controls.Add(this.lblDOB);
            this.tabBasicDetails.Controls.Add(this.lblEmail);
            this.tabBasicDetails.Controls.Add(this.lblPin);
            this.tabBasicDetails.Controls.Add(this.lblCity);
            this.tabBasicDetails.Controls.Add(this.lblState);
            this.tabBasicDetails.Controls.Add(this.txtCountry);
            this.tabBasicDetails.Controls.Add(this.txtReferenceAccountID);
            this.tabBasicDetails.Controls.Add(this.lblCountry);
            this.tabBasicDetails.Controls.Add(this.lblReferenceAccountID);
            this.tabBasicDetails.Controls.Add(this.lblReferenceName);
            this.tabBasicDetails.Location = new System.Drawing.Point(4, 29);
            this.tabBasicDetails.Name = "tabBasicDetails";
            this.tabBasicDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tabBasicDetails.Size = new System.Drawing.Size(933, 598);
            this.tabBasicDetails.TabIndex = 4;
            this.tabBasicDetails.Text = "Basic Details";
            // 
            // cmbBalanceType
            // 
            this.cmbBalanceType.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.cmbBalanceType.FormattingEnabled = true;
            this.cmbBalanceType.Items.AddRange(new object[] {
            "Dr",
            "Cr"});
            this.cmbBalanceType.Location = new System.Drawing.Point(822, 359);
            this.cmbBalanceType.Name = "cmbBalanceType";
            this.cmbBalanceType.Size = new System.Drawing.Size(54, 36);
            this.cmbBalanceType.TabIndex = 17;
            // 
            // dtdateDOB
            // 
            this.dtdateDOB.CustomFormat = "dd/MM/yyyy";
            this.dtdateDOB.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.dtdateDOB.Format = DateTimePickerFormat.Custom;
            this.dtdateDOB.Location = new System.Drawing.Point(374, 267);
            this.dtdateDOB.Name = "dtdateDOB";
            this.dtdateDOB.Size = new System.Drawing.Size(160, 34);
            this.dtdateDOB.TabIndex = 12;
            // 
            // txtReferenceName
            // 
            this.txtReferenceName.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtReferenceName.Location = new System.Drawing.Point(76, 83);
            this.txtReferenceName.Name = "txtReferenceName";
            this.txtReferenceName.Size = new System.Drawing.Size(182, 34);
            this.txtReferenceName.TabIndex = 5;
            // 
            // txtAddress
            // 
            this.txtAddress.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtAddress.Location = new System.Drawing.Point(76, 446);
            this.txtAddress.Multiline = true;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(800, 47);
            this.txtAddress.TabIndex = 18;
            this.txtAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddress_KeyPress);
            // 
            // txtOpeningBalance
            // 
            this.txtOpeningBalance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtOpeningBalance.Location = new System.Drawing.Point(670, 360);
            this.txtOpeningBalance.Name = "txtOpeningBalance";
            this.txtOpeningBalance.Size = new System.Drawing.Size(146, 34);
            this.txtOpeningBalance.TabIndex = 16;
            // 
            // txtOpeningSilver
            // 
            this.txtOpeningSilver.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtOpeningSilver.Location = new System.Drawing.Point(374, 360);
            this.txtOpeningSilver.Name = "txtOpeningSilver";
            this.txtOpeningSilver.Size = new System.Drawing.Size(182, 34);
            this.txtOpeningSilver.TabIndex = 15;
            // 
            // txtOpeningGold
            // 
            this.txtOpeningGold.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtOpeningGold.Location = new System.Drawing.Point(76, 360);
            this.txtOpeningGold.Name = "txtOpeningGold";
            this.txtOpeningGold.Size = new System.Drawing.Size(182, 34);
            this.txtOpeningGold.TabIndex = 14;
            // 
            // lblOpeningBalance
            // 
            this.lblOpeningBalance.AutoSize = true;
            this.lblOpeningBalance.Location = new System.Drawing.Point(670, 323);
            this.lblOpeningBalance.Name = "lblOpeningBalance";
            this.lblOpeningBalance.Size = new System.Drawing.Size(122, 20);
            this.lblOpeningBalance.TabIndex = 55;
            this.lblOpeningBalance.Text = "Opening Balance";
            // 
            // lblOpeningSilver
            // 
            this.lblOpeningSilver.AutoSize = true;
            this.lblOpeningSilver.Location = new System.Drawing.Point(374, 323);
            this.lblOpeningSilver.Name = "lblOpeningSilver";
            this.lblOpeningSilver.Size = new System.Drawing.Size(106, 20);
            this.lblOpeningSilver.TabIndex = 51;
            this.lblOpeningSilver.Text = "Opening Silver";
            // 
            // lblOpeningGold
            // 
            this.lblOpeningGold.AutoSize = true;
            this.lblOpeningGold.Location = new System.Drawing.Point(76, 323);
            this.lblOpeningGold.Name = "lblOpeningGold";
            this.lblOpeningGold.Size = new System.Drawing.Size(102, 20);
            this.lblOpeningGold.TabIndex = 50;
            this.lblOpeningGold.Text = "Opening Gold";
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(76, 409);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(62, 20);
            this.lblAddress.TabIndex = 19;
            this.lblAddress.Text = "Address";
            // 
            // txtAnnualIncome
            // 
            this.txtAnnualIncome.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtAnnualIncome.Location = new System.Drawing.Point(694, 269);
            this.txtAnnualIncome.Name = "txtAnnualIncome";
            this.txtAnnualIncome.Size = new System.Drawing.Size(182, 34);
            this.txtAnnualIncome.TabIndex = 13;
            // 
            // txtEmail
            // 
            this.txtEmail.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtEmail.Location = new System.Drawing.Point(76, 269);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(182, 34);
            this.txtEmail.TabIndex = 11;
            // 
            // txtPin
            // 
            this.txtPin.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtPin.Location = new System.Drawing.Point(694, 174);
            this.txtPin.Name = "txtPin";
            this.txtPin.Size = new System.Drawing.Size(182, 34);
            this.txtPin.TabIndex = 10;
            // 
            // txtCity
            // 
            this.txtCity.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtCity.Location = new System.Drawing.Point(374, 174);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(182, 34);
            this.txtCity.TabIndex = 9;
            // 
            // txtState
            // 
            this.txtState.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtState.Location = new System.Drawing.Point(76, 174);
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(182, 34);
            this.txtState.TabIndex = 8;
            // 
            // lblAnnualIncome
            // 
            this.lblAnnualIncome.AutoSize = true;
            this.lblAnnualIncome.Location = new System.Drawing.Point(694, 229);
            this.lblAnnualIncome.Name = "lblAnnualIncome";
            this.lblAnnualIncome.Size = new System.Drawing.Size(153, 20);
            this.lblAnnualIncome.TabIndex = 12;
            this.lblAnnualIncome.Text = "Annual Income in Lac.";
            // 
            // lblDOB
            // 
            this.lblDOB.AutoSize = true;
            this.lblDOB.Location = new System.Drawing.Point(374, 229);
            this.lblDOB.Name = "lblDOB";
            this.lblDOB.Size = new System.Drawing.Size(40, 20);
            this.lblDOB.TabIndex = 11;
            this.lblDOB.Text = "DOB";
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(76, 229);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(46, 20);
            this.lblEmail.TabIndex = 10;
            this.lblEmail.Text = "Email";
            // 
            // lblPin
            // 
            this.lblPin.AutoSize = true;
            this.lblPin.Location = new System.Drawing.Point(694, 137);
            this.lblPin.Name = "lblPin";
            this.lblPin.Size = new System.Drawing.Size(29, 20);
            this.lblPin.TabIndex = 9;
            this.lblPin.Text = "Pin";
            // 
            // lblCity
            // 
            this.lblCity.AutoSize = true;
            this.lblCity.Location = new System.Drawing.Point(374, 137);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(34, 20);
            this.lblCity.TabIndex = 8;
            this.lblCity.Text = "City";
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.Location = new System.Drawing.Point(76, 137);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(43, 20);
            this.lblState.TabIndex = 7;
            this.lblState.Text = "State";
            // 
            // txtCountry
            // 
            this.txtCountry.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtCountry.Location = new System.Drawing.Point(694, 83);
            this.txtCountry.Name = "txtCountry";
            this.txtCountry.Size = new System.Drawing.Size(182, 34);
            this.txtCountry.TabIndex = 7;
            // 
            // txtReferenceAccountID
            // 
            this.txtReferenceAccountID.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtReferenceAccountID.Location = new System.Drawing.Point(374, 83);
            this.txtReferenceAccountID.Name = "txtReferenceAccountID";
            this.txtReferenceAccountID.Size = new System.Drawing.Size(182, 34);
            this.txtReferenceAccountID.TabIndex = 6;
            // 
            // lblCountry
            // 
            this.lblCountry.AutoSize = true;
            this.lblCountry.Location = new System.Drawing.Point(694, 49);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(60, 20);
            this.lblCountry.TabIndex = 3;
            this.lblCountry.Text = "Country";
            // 
            // lblReferenceAccountID
            // 
            this.lblReferenceAccountID.AutoSize = true;
            this.lblReferenceAccountID.Location = new System.Drawing.Point(374, 49);
            this.lblReferenceAccountID.Name = "lblReferenceAccountID";
            this.lblReferenceAccountID.Size = new System.Drawing.Size(152, 20);
            this.lblReferenceAccountID.TabIndex = 2;
            this.lblReferenceAccountID.Text = "Reference Account ID";
            // 
            // lblReferenceName
            // 
            this.lblReferenceName.AutoSize = true;
            this.lblReferenceName.Location = new System.Drawing.Point(76, 49);
            this.lblReferenceName.Name = "lblReferenceName";
            this.lblReferenceName.Size = new System.Drawing.Size(119, 20);
            this.lblReferenceName.TabIndex = 1;
            this.lblReferenceName.Text = "Reference Name";
            // 
            // tabBankingDetails
            // 
            this.tabBankingDetails.BackColor = System.Drawing.Color.White;
            this.tabBankingDetails.Controls.Add(this.cmbBankAccountType);
            this.tabBankingDetails.Controls.Add(this.txtIFSCCode);
            this.tabBankingDetails.Controls.Add(this.txtBranch);
            this.tabBankingDetails.Controls.Add(this.txtBankName);
            this.tabBankingDetails.Controls.Add(this.txtAccountNumber);
            this.tabBankingDetails.Controls.Add(this.txtAccountName);
            this.tabBankingDetails.Controls.Add(this.lblIFSCCode);
            this.tabBankingDetails.Controls.Add(this.lblBranch);
            this.tabBankingDetails.Controls.Add(this.lblBankName);
            this.tabBankingDetails.Controls.Add(this.lblAccountNumber);
            this.tabBankingDetails.Controls.Add(this.lblAccountName);
            this.tabBankingDetails.Controls.Add(this.lblBankAccountType);
            this.tabBankingDetails.Location = new System.Drawing.Point(4, 29);
            this.tabBankingDetails.Name = "tabBankingDetails";
            this.tabBankingDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tabBankingDetails.Size = new System.Drawing.Size(933, 598);
            this.tabBankingDetails.TabIndex = 19;
            this.tabBankingDetails.Text = "Banking Details";
            // 
            // cmbBankAccountType
            // 
            this.cmbBankAccountType.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.cmbBankAccountType.FormattingEnabled = true;
            this.cmbBankAccountType.Items.AddRange(new object[] {
            "Blank",
            "Savings",
            "Current",
            "OD"});
            this.cmbBankAccountType.Location = new System.Drawing.Point(83, 86);
            this.cmbBankAccountType.Name = "cmbBankAccountType";
            this.cmbBankAccountType.Size = new System.Drawing.Size(202, 36);
            this.cmbBankAccountType.TabIndex = 20;
            this.cmbBankAccountType.SelectedIndexChanged += new System.EventHandler(this.cmbBankAccountType_SelectedIndexChanged);
            // 
            // txtIFSCCode
            // 
            this.txtIFSCCode.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtIFSCCode.Location = new System.Drawing.Point(664, 175);
            this.txtIFSCCode.Name = "txtIFSCCode";
            this.txtIFSCCode.Size = new System.Drawing.Size(182, 34);
            this.txtIFSCCode.TabIndex = 25;
            // 
            // txtBranch
            // 
            this.txtBranch.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtBranch.Location = new System.Drawing.Point(382, 175);
            this.txtBranch.Name = "txtBranch";
            this.txtBranch.Size = new System.Drawing.Size(182, 34);
            this.txtBranch.TabIndex = 24;
            // 
            // txtBankName
            // 
            this.txtBankName.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtBankName.Location = new System.Drawing.Point(83, 175);
            this.txtBankName.Name = "txtBankName";
            this.txtBankName.Size = new System.Drawing.Size(182, 34);
            this.txtBankName.TabIndex = 23;
            // 
            // txtAccountNumber
            // 
            this.txtAccountNumber.Location = new System.Drawing.Point(664, 86);
            this.txtAccountNumber.Name = "txtAccountNumber";
            this.txtAccountNumber.Size = new System.Drawing.Size(182, 27);
            this.txtAccountNumber.TabIndex = 22;
            // 
            // txtAccountName
            // 
            this.txtAccountName.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtAccountName.Location = new System.Drawing.Point(382, 86);
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.Size = new System.Drawing.Size(182, 34);
            this.txtAccountName.TabIndex = 21;
            // 
            // lblIFSCCode
            // 
            this.lblIFSCCode.AutoSize = true;
            this.lblIFSCCode.Location = new System.Drawing.Point(664, 139);
            this.lblIFSCCode.Name = "lblIFSCCode";
            this.lblIFSCCode.Size = new System.Drawing.Size(76, 20);
            this.lblIFSCCode.TabIndex = 18;
            this.lblIFSCCode.Text = "IFSC Code";
            // 
            // lblBranch
            // 
            this.lblBranch.AutoSize = true;
            this.lblBranch.Location = new System.Drawing.Point(382, 139);
            this.lblBranch.Name = "lblBranch";
            this.lblBranch.Size = new System.Drawing.Size(54, 20);
            this.lblBranch.TabIndex = 17;
            this.lblBranch.Text = "Branch";
            // 
            // lblBankName
            // 
            this.lblBankName.AutoSize = true;
            this.lblBankName.Location = new System.Drawing.Point(83, 139);
            this.lblBankName.Name = "lblBankName";
            this.lblBankName.Size = new System.Drawing.Size(85, 20);
            this.lblBankName.TabIndex = 16;
            this.lblBankName.Text = "Bank Name";
            // 
            // lblAccountNumber
            // 
            this.lblAccountNumber.AutoSize = true;
            this.lblAccountNumber.Location = new System.Drawing.Point(664, 47);
            this.lblAccountNumber.Name = "lblAccountNumber";
            this.lblAccountNumber.Size = new System.Drawing.Size(121, 20);
            this.lblAccountNumber.TabIndex = 15;
            this.lblAccountNumber.Text = "Account Number";
            // 
            // lblAccountName
            // 
            this.lblAccountName.AutoSize = true;
            this.lblAccountName.Location = new System.Drawing.Point(382, 47);
            this.lblAccountName.Name = "lblAccountName";
            this.lblAccountName.Size = new System.Drawing.Size(107, 20);
            this.lblAccountName.TabIndex = 14;
            this.lblAccountName.Text = "Account Name";
            // 
            // lblBankAccountType
            // 
            this.lblBankAccountType.AutoSize = true;
            this.lblBankAccountType.Location = new System.Drawing.Point(83, 47);
            this.lblBankAccountType.Name = "lblBankAccountType";
            this.lblBankAccountType.Size = new System.Drawing.Size(134, 20);
            this.lblBankAccountType.TabIndex = 13;
            this.lblBankAccountType.Text = "Bank Account Type";
            // 
            // tabTaxation
            // 
            this.tabTaxation.BackColor = System.Drawing.Color.White;
            this.tabTaxation.Controls.Add(this.txtCST);
            this.tabTaxation.Controls.Add(this.txtTAN);
            this.tabTaxation.Controls.Add(this.txtTDS);
            this.tabTaxation.Controls.Add(this.txtTSC);
            this.tabTaxation.Controls.Add(this.txtGST);
            this.tabTaxation.Controls.Add(this.txtPANNO);
            this.tabTaxation.Controls.Add(this.lblCST);
            this.tabTaxation.Controls.Add(this.lblTAN);
            this.tabTaxation.Controls.Add(this.lblTDS);
            this.tabTaxation.Controls.Add(this.lblTSC);
            this.tabTaxation.Controls.Add(this.lblGST);
            this.tabTaxation.Controls.Add(this.lblPAN);
            this.tabTaxation.Location = new System.Drawing.Point(4, 29);
            this.tabTaxation.Name = "tabTaxation";
            this.tabTaxation.Size = new System.Drawing.Size(933, 598);
            this.tabTaxation.TabIndex = 26;
            this.tabTaxation.Text = "Taxation";
            // 
            // txtCST
            // 
            this.txtCST.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtCST.Location = new System.Drawing.Point(664, 176);
            this.txtCST.Name = "txtCST";
            this.txtCST.Size = new System.Drawing.Size(182, 34);
            this.txtCST.TabIndex = 32;
            // 
            // txtTAN
            // 
            this.txtTAN.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtTAN.Location = new System.Drawing.Point(362, 176);
            this.txtTAN.Name = "txtTAN";
            this.txtTAN.Size = new System.Drawing.Size(182, 34);
            this.txtTAN.TabIndex = 31;
            // 
            // txtTDS
            // 
            this.txtTDS.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtTDS.Location = new System.Drawing.Point(81, 176);
            this.txtTDS.Name = "txtTDS";
            this.txtTDS.Size = new System.Drawing.Size(182, 34);
            this.txtTDS.TabIndex = 30;
            // 
            // txtTSC
            // 
            this.txtTSC.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtTSC.Location = new System.Drawing.Point(664, 83);
            this.txtTSC.Name = "txtTSC";
            this.txtTSC.Size = new System.Drawing.Size(182, 34);
            this.txtTSC.TabIndex = 29;
            // 
            // txtGST
            // 
            this.txtGST.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtGST.Location = new System.Drawing.Point(362, 83);
            this.txtGST.Name = "txtGST";
            this.txtGST.Size = new System.Drawing.Size(182, 34);
            this.txtGST.TabIndex = 28;
            // 
            // txtPANNO
            // 
            this.txtPANNO.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtPANNO.Location = new System.Drawing.Point(81, 83);
            this.txtPANNO.Name = "txtPANNO";
            this.txtPANNO.Size = new System.Drawing.Size(182, 34);
            this.txtPANNO.TabIndex = 27;
            // 
            // lblCST
            // 
            this.lblCST.AutoSize = true;
            this.lblCST.Location = new System.Drawing.Point(664, 138);
            this.lblCST.Name = "lblCST";
            this.lblCST.Size = new System.Drawing.Size(34, 20);
            this.lblCST.TabIndex = 30;
            this.lblCST.Text = "CST";
            // 
            // lblTAN
            // 
            this.lblTAN.AutoSize = true;
            this.lblTAN.Location = new System.Drawing.Point(362, 138);
            this.lblTAN.Name = "lblTAN";
            this.lblTAN.Size = new System.Drawing.Size(37, 20);
            this.lblTAN.TabIndex = 29;
            this.lblTAN.Text = "TAN";
            // 
            // lblTDS
            // 
            this.lblTDS.AutoSize = true;
            this.lblTDS.Location = new System.Drawing.Point(81, 138);
            this.lblTDS.Name = "lblTDS";
            this.lblTDS.Size = new System.Drawing.Size(36, 20);
            this.lblTDS.TabIndex = 28;
            this.lblTDS.Text = "TDS";
            // 
            // lblTSC
            // 
            this.lblTSC.AutoSize = true;
            this.lblTSC.Location = new System.Drawing.Point(664, 42);
            this.lblTSC.Name = "lblTSC";
            this.lblTSC.Size = new System.Drawing.Size(34, 20);
            this.lblTSC.TabIndex = 27;
            this.lblTSC.Text = "TSC";
            // 
            // lblGST
            // 
            this.lblGST.AutoSize = true;
            this.lblGST.Location = new System.Drawing.Point(362, 42);
            this.lblGST.Name = "lblGST";
            this.lblGST.Size = new System.Drawing.Size(59, 20);
            this.lblGST.TabIndex = 26;
            this.lblGST.Text = "GST No";
            // 
            // lblPAN
            // 
            this.lblPAN.AutoSize = true;
            this.lblPAN.Location = new System.Drawing.Point(81, 42);
            this.lblPAN.Name = "lblPAN";
            this.lblPAN.Size = new System.Drawing.Size(61, 20);
            this.lblPAN.TabIndex = 25;
            this.lblPAN.Text = "PAN No";
            // 
            // tabCategoryDetails
            // 
            this.tabCategoryDetails.BackColor = System.Drawing.Color.White;
            this.tabCategoryDetails.Controls.Add(this.txtAdditionalNotes);
            this.tabCategoryDetails.Controls.Add(this.txtSwiftCode);
            this.tabCategoryDetails.Controls.Add(this.lblAdditionalNotes);
            this.tabCategoryDetails.Controls.Add(this.lblSwiftCode);
            this.tabCategoryDetails.Controls.Add(this.txtInterest);
            this.tabCategoryDetails.Controls.Add(this.lblInterest);
            this.tabCategoryDetails.Location = new System.Drawing.Point(4, 29);
            this.tabCategoryDetails.Name = "tabCategoryDetails";
            this.tabCategoryDetails.Size = new System.Drawing.Size(933, 598);
            this.tabCategoryDetails.TabIndex = 33;
            this.tabCategoryDetails.Text = "Category Details";
            // 
            // txtAdditionalNotes
            // 
            this.txtAdditionalNotes.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtAdditionalNotes.Location = new System.Drawing.Point(81, 176);
            this.txtAdditionalNotes.Multiline = true;
            this.txtAdditionalNotes.Name = "txtAdditionalNotes";
            this.txtAdditionalNotes.Size = new System.Drawing.Size(764, 47);
            this.txtAdditionalNotes.TabIndex = 36;
            this.txtAdditionalNotes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAdditionalNotes_KeyPress);
            // 
            // txtSwiftCode
            // 
            this.txtSwiftCode.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtSwiftCode.Location = new System.Drawing.Point(384, 77);
            this.txtSwiftCode.Name = "txtSwiftCode";
            this.txtSwiftCode.Size = new System.Drawing.Size(182, 34);
            this.txtSwiftCode.TabIndex = 35;
            // 
            // lblAdditionalNotes
            // 
            this.lblAdditionalNotes.AutoSize = true;
            this.lblAdditionalNotes.Location = new System.Drawing.Point(81, 144);
            this.lblAdditionalNotes.Name = "lblAdditionalNotes";
            this.lblAdditionalNotes.Size = new System.Drawing.Size(199, 20);
            this.lblAdditionalNotes.TabIndex = 16;
            this.lblAdditionalNotes.Text = "Comments/Additional Notes";
            // 
            // lblSwiftCode
            // 
            this.lblSwiftCode.AutoSize = true;
            this.lblSwiftCode.Location = new System.Drawing.Point(384, 45);
            this.lblSwiftCode.Name = "lblSwiftCode";
            this.lblSwiftCode.Size = new System.Drawing.Size(81, 20);
            this.lblSwiftCode.TabIndex = 7;
            this.lblSwiftCode.Text = "Swift Code";
            // 
            // txtInterest
            // 
            this.txtInterest.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtInterest.Location = new System.Drawing.Point(81, 77);
            this.txtInterest.Name = "txtInterest";
            this.txtInterest.Size = new System.Drawing.Size(182, 34);
            this.txtInterest.TabIndex = 34;
            // 
            // lblInterest
            // 
            this.lblInterest.AutoSize = true;
            this.lblInterest.Location = new System.Drawing.Point(81, 45);
            this.lblInterest.Name = "lblInterest";
            this.lblInterest.Size = new System.Drawing.Size(94, 20);
            this.lblInterest.TabIndex = 2;
            this.lblInterest.Text = "Bank Interest";
            // 
            // tabAssets
            // 
            this.tabAssets.BackColor = System.Drawing.Color.White;
            this.tabAssets.Controls.Add(this.txtLoanInterest);
            this.tabAssets.Controls.Add(this.lblLoanInterest);
            this.tabAssets.Controls.Add(this.txtProfit);
            this.tabAssets.Controls.Add(this.lblProfit);
            this.tabAssets.Controls.Add(this.txtDepreciation);
            this.tabAssets.Controls.Add(this.lblDepreciation);
            this.tabAssets.Location = new System.Drawing.Point(4, 29);
            this.tabAssets.Name = "tabAssets";
            this.tabAssets.Padding = new System.Windows.Forms.Padding(3);
            this.tabAssets.Size = new System.Drawing.Size(933, 598);
            this.tabAssets.TabIndex = 37;
            this.tabAssets.Text = "Category Details";
            // 
            // txtLoanInterest
            // 
            this.txtLoanInterest.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtLoanInterest.Location = new System.Drawing.Point(612, 81);
            this.txtLoanInterest.Name = "txtLoanInterest";
            this.txtLoanInterest.Size = new System.Drawing.Size(182, 34);
            this.txtLoanInterest.TabIndex = 40;
            // 
            // lblLoanInterest
            // 
            this.lblLoanInterest.AutoSize = true;
            this.lblLoanInterest.Location = new System.Drawing.Point(612, 46);
            this.lblLoanInterest.Name = "lblLoanInterest";
            this.lblLoanInterest.Size = new System.Drawing.Size(94, 20);
            this.lblLoanInterest.TabIndex = 24;
            this.lblLoanInterest.Text = "Loan Interest";
            // 
            // txtProfit
            // 
            this.txtProfit.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtProfit.Location = new System.Drawing.Point(328, 81);
            this.txtProfit.Name = "txtProfit";
            this.txtProfit.Size = new System.Drawing.Size(182, 34);
            this.txtProfit.TabIndex = 39;
            // 
            // lblProfit
            // 
            this.lblProfit.AutoSize = true;
            this.lblProfit.Location = new System.Drawing.Point(328, 46);
            this.lblProfit.Name = "lblProfit";
            this.lblProfit.Size = new System.Drawing.Size(45, 20);
            this.lblProfit.TabIndex = 20;
            this.lblProfit.Text = "Profit";
            // 
            // txtDepreciation
            // 
            this.txtDepreciation.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtDepreciation.Location = new System.Drawing.Point(52, 81);
            this.txtDepreciation.Name = "txtDepreciation";
            this.txtDepreciation.Size = new System.Drawing.Size(182, 34);
            this.txtDepreciation.TabIndex = 38;
            // 
            // lblDepreciation
            // 
            this.lblDepreciation.AutoSize = true;
            this.lblDepreciation.Location = new System.Drawing.Point(52, 46);
            this.lblDepreciation.Name = "lblDepreciation";
            this.lblDepreciation.Size = new System.Drawing.Size(95, 20);
            this.lblDepreciation.TabIndex = 9;
            this.lblDepreciation.Text = "Depreciation";
            // 
            // tabSalesman
            // 
            this.tabSalesman.BackColor = System.Drawing.Color.White;
            this.tabSalesman.Controls.Add(this.dtSeparationDate);
            this.tabSalesman.Controls.Add(this.dtJoiningDate);
            this.tabSalesman.Controls.Add(this.txtPersonnelID);
            this.tabSalesman.Controls.Add(this.txtDepartment);
            this.tabSalesman.Controls.Add(this.txtPFUAN);
            this.tabSalesman.Controls.Add(this.txtPost);
            this.tabSalesman.Controls.Add(this.lblSeparationDate);
            this.tabSalesman.Controls.Add(this.lblJoiningDate);
            this.tabSalesman.Controls.Add(this.lblPersonnelID);
            this.tabSalesman.Controls.Add(this.lblDepartment);
            this.tabSalesman.Controls.Add(this.lblPFUAN);
            this.tabSalesman.Controls.Add(this.lblPost);
            this.tabSalesman.Location = new System.Drawing.Point(4, 29);
            this.tabSalesman.Name = "tabSalesman";
            this.tabSalesman.Size = new System.Drawing.Size(933, 598);
            this.tabSalesman.TabIndex = 41;
            this.tabSalesman.Text = "Category Details";
            // 
            // dtSeparationDate
            // 
            this.dtSeparationDate.CustomFormat = "dd/MM/yyyy";
            this.dtSeparationDate.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.dtSeparationDate.Format = DateTimePickerFormat.Custom;
            this.dtSeparationDate.Location = new System.Drawing.Point(660, 194);
            this.dtSeparationDate.Name = "dtSeparationDate";
            this.dtSeparationDate.Size = new System.Drawing.Size(157, 34);
            this.dtSeparationDate.TabIndex = 47;
            // 
            // dtJoiningDate
            // 
            this.dtJoiningDate.CustomFormat = "dd/MM/yyyy";
            this.dtJoiningDate.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.dtJoiningDate.Format = DateTimePickerFormat.Custom;
            this.dtJoiningDate.Location = new System.Drawing.Point(366, 90);
            this.dtJoiningDate.Name = "dtJoiningDate";
            this.dtJoiningDate.Size = new System.Drawing.Size(154, 34);
            this.dtJoiningDate.TabIndex = 43;
            // 
            // txtPersonnelID
            // 
            this.txtPersonnelID.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtPersonnelID.Location = new System.Drawing.Point(76, 92);
            this.txtPersonnelID.Name = "txtPersonnelID";
            this.txtPersonnelID.Size = new System.Drawing.Size(182, 34);
            this.txtPersonnelID.TabIndex = 42;
            // 
            // txtDepartment
            // 
            this.txtDepartment.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtDepartment.Location = new System.Drawing.Point(366, 196);
            this.txtDepartment.Name = "txtDepartment";
            this.txtDepartment.Size = new System.Drawing.Size(182, 34);
            this.txtDepartment.TabIndex = 46;
            // 
            // txtPFUAN
            // 
            this.txtPFUAN.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtPFUAN.Location = new System.Drawing.Point(76, 196);
            this.txtPFUAN.Name = "txtPFUAN";
            this.txtPFUAN.Size = new System.Drawing.Size(182, 34);
            this.txtPFUAN.TabIndex = 45;
            // 
            // txtPost
            // 
            this.txtPost.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtPost.Location = new System.Drawing.Point(660, 92);
            this.txtPost.Name = "txtPost";
            this.txtPost.Size = new System.Drawing.Size(182, 34);
            this.txtPost.TabIndex = 44;
            // 
            // lblSeparationDate
            // 
            this.lblSeparationDate.AutoSize = true;
            this.lblSeparationDate.Location = new System.Drawing.Point(660, 160);
            this.lblSeparationDate.Name = "lblSeparationDate";
            this.lblSeparationDate.Size = new System.Drawing.Size(117, 20);
            this.lblSeparationDate.TabIndex = 47;
            this.lblSeparationDate.Text = "Separation Date";
            // 
            // lblJoiningDate
            // 
            this.lblJoiningDate.AutoSize = true;
            this.lblJoiningDate.Location = new System.Drawing.Point(366, 59);
            this.lblJoiningDate.Name = "lblJoiningDate";
            this.lblJoiningDate.Size = new System.Drawing.Size(92, 20);
            this.lblJoiningDate.TabIndex = 46;
            this.lblJoiningDate.Text = "Joining Date";
            // 
            // lblPersonnelID
            // 
            this.lblPersonnelID.AutoSize = true;
            this.lblPersonnelID.Location = new System.Drawing.Point(76, 59);
            this.lblPersonnelID.Name = "lblPersonnelID";
            this.lblPersonnelID.Size = new System.Drawing.Size(91, 20);
            this.lblPersonnelID.TabIndex = 45;
            this.lblPersonnelID.Text = "Personnel ID";
            // 
            // lblDepartment
            // 
            this.lblDepartment.AutoSize = true;
            this.lblDepartment.Location = new System.Drawing.Point(366, 160);
            this.lblDepartment.Name = "lblDepartment";
            this.lblDepartment.Size = new System.Drawing.Size(89, 20);
            this.lblDepartment.TabIndex = 44;
            this.lblDepartment.Text = "Department";
            // 
            // lblPFUAN
            // 
            this.lblPFUAN.AutoSize = true;
            this.lblPFUAN.Location = new System.Drawing.Point(76, 160);
            this.lblPFUAN.Name = "lblPFUAN";
            this.lblPFUAN.Size = new System.Drawing.Size(61, 20);
            this.lblPFUAN.TabIndex = 43;
            this.lblPFUAN.Text = "PF/UAN";
            // 
            // lblPost
            // 
            this.lblPost.AutoSize = true;
            this.lblPost.Location = new System.Drawing.Point(660, 59);
            this.lblPost.Name = "lblPost";
            this.lblPost.Size = new System.Drawing.Size(36, 20);
            this.lblPost.TabIndex = 42;
            this.lblPost.Text = "Post";
            // 
            // cmbCategory
            // 
            this.cmbCategory.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Items.AddRange(new object[] {
            "ADVANCES & RECEIVABLES",
            "ASSETS",
            "BANK",
            "BRANCH/DIVISION",
            "CAPITAL",
            "CASH",
            "CUSTOMER",
            "DEPOSITS",
            "DUTIES & TAXES",
            "EXPENSES",
            "HEDGING",
            "INCOMES",
            "INVESTMENT",
            "KARIGAR",
            "LIABILITIES",
            "LOANS",
            "LOANS & ADVANCES",
            "OUT KARIGAR",
            "OUTSIDE WORK",
            "PROFIT & LOSS",
            "SALESMAN/STAFF",
            "SUPPLIER"});
            this.cmbCategory.Location = new System.Drawing.Point(479, 81);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(254, 36);
            this.cmbCategory.TabIndex = 2;
            this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbCategory_SelectedIndexChanged);
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(479, 40);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(69, 20);
            this.lblCategory.TabIndex = 1;
            this.lblCategory.Text = "Category";
            // 
            // txtName
            // 
            this.txtName.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtName.Location = new System.Drawing.Point(141, 81);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(206, 34);
            this.txtName.TabIndex = 1;
            // 
            // txtAccountID
            // 
            this.txtAccountID.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtAccountID.Location = new System.Drawing.Point(872, 81);
            this.txtAccountID.Name = "txtAccountID";
            this.txtAccountID.Size = new System.Drawing.Size(206, 34);
            this.txtAccountID.TabIndex = 60;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(90)))), ((int)(((byte)(13)))));
            this.btnSave.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(314, 849);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(118, 44);
            this.btnSave.TabIndex = 48;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(243)))), ((int)(((byte)(245)))));
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnCancel.Location = new System.Drawing.Point(145, 849);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(118, 44);
            this.btnCancel.TabIndex = 49;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // Account
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1215, 925);
            this.Controls.Add(this.cmbCategory);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtAccountID);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.tabAccountDetails);
            this.Controls.Add(this.lblAccountID);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblCategory);
            this.Name = "Account";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Form2";
            this.Load += new System.EventHandler(this.Account_Load);
            this.tabAccountDetails.ResumeLayout(false);
            this.tabBasicDetails.ResumeLayout(false);
            this.tabBasicDetails.PerformLayout();
            this.tabBankingDetails.ResumeLayout(false);
            this.tabBankingDetails.PerformLayout();
            this.tabTaxation.ResumeLayout(false);
            this.tabTaxation.PerformLayout();
            this.tabCategoryDetails.ResumeLayout(false);
            this.tabCategoryDetails.PerformLayout();
            this.tabAssets.ResumeLayout(false);
            this.tabAssets.PerformLayout();
            this.tabSalesman.ResumeLayout(false);
            this.tabSalesman.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TabControl tabAccountDetails;
        private System.Windows.Forms.TabPage tabBasicDetails;
        private System.Windows.Forms.TextBox txtAnnualIncome;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.TextBox txtPin;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtState;
        private System.Windows.Forms.Label lblAnnualIncome;
        private System.Windows.Forms.Label lblDOB;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.Label lblPin;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.TextBox txtCountry;
        private System.Windows.Forms.TextBox txtReferenceAccountID;
        private System.Windows.Forms.Label lblCountry;
        private System.Windows.Forms.Label lblReferenceAccountID;
        private System.Windows.Forms.Label lblReferenceName;
        private System.Windows.Forms.TabPage tabBankingDetails;
        private System.Windows.Forms.TextBox txtIFSCCode;
        private System.Windows.Forms.TextBox txtBranch;
        private System.Windows.Forms.TextBox txtBankName;
        private System.Windows.Forms.TextBox txtAccountNumber;
        private System.Windows.Forms.TextBox txtAccountName;
        private System.Windows.Forms.Label lblIFSCCode;
        private System.Windows.Forms.Label lblBranch;
        private System.Windows.Forms.Label lblBankName;
        private System.Windows.Forms.Label lblAccountNumber;
        private System.Windows.Forms.Label lblAccountName;
        private System.Windows.Forms.Label lblBankAccountType;
        private System.Windows.Forms.TabPage tabTaxation;
        private System.Windows.Forms.Label lblCST;
        private System.Windows.Forms.Label lblTAN;
        private System.Windows.Forms.Label lblTDS;
        private System.Windows.Forms.Label lblTSC;
        private System.Windows.Forms.Label lblGST;
        private System.Windows.Forms.Label lblPAN;
        private System.Windows.Forms.TextBox txtCST;
        private System.Windows.Forms.TextBox txtTAN;
        private System.Windows.Forms.TextBox txtTDS;
        private System.Windows.Forms.TextBox txtTSC;
        private System.Windows.Forms.TextBox txtGST;
        private System.Windows.Forms.TextBox txtPANNO;
        private System.Windows.Forms.TabPage tabCategoryDetails;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.Label lblLoanInterest;
        private System.Windows.Forms.Label lblInterest;
        private ComboBox cmbCategory;
        private Label lblCategory;
        private Label lblProfit;
        private Label lblDepreciation;
        private TextBox txtLoanInterest;
        private TextBox txtInterest;
        private Label lblAdditionalNotes;
        private TextBox txtProfit;
        private TextBox txtDepreciation;
        private TextBox txtSwiftCode;
        private TextBox txtAdditionalNotes;
        private Label lblOpeningGold;
        private Label lblOpeningSilver;
        private Label lblOpeningBalance;
        private TextBox txtOpeningGold;
        private TextBox txtOpeningSilver;
        private TextBox txtOpeningBalance;
        private TextBox txtAddress;
        private TextBox txtName;
        private TextBox txtAccountID;
        private TextBox txtReferenceName;
        private DateTimePicker dtdateDOB;
        private ComboBox cmbBankAccountType;
        private ComboBox cmbBalanceType;
        private Button btnSave;
        private Button btnCancel;
        private TabPage tabAssets;
        private TabPage tabSalesman;
        private DateTimePicker dtSeparationDate;
        private DateTimePicker dtJoiningDate;
        private TextBox txtPersonnelID;
        private TextBox txtDepartment;
        private TextBox txtPFUAN;
        private TextBox txtPost;
        private Label lblSeparationDate;
        private Label lblJoiningDate;
        private Label lblPersonnelID;
        private Label lblDepartment;
        private Label lblPFUAN;
        private Label lblPost;
        private Label lblSwiftCode;
    }
}
