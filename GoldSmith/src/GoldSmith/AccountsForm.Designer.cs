using System.Drawing;
using System.Windows.Forms;

namespace GoldSmith
{
    partial class AccountsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblName = new Label();
            lblAccountID = new Label();
            tabAccountDetails = new TabControl();
            tabBasicDetails = new TabPage();
            cmbBalanceType = new ComboBox();
            dtdateDOB = new DateTimePicker();
            txtReferenceName = new TextBox();
            txtAddress = new TextBox();
            txtOpeningBalance = new TextBox();
            txtOpeningSilver = new TextBox();
            txtOpeningGold = new TextBox();
            lblOpeningBalance = new Label();
            lblOpeningSilver = new Label();
            lblOpeningGold = new Label();
            lblAddress = new Label();
            txtAnnualIncome = new TextBox();
            txtEmail = new TextBox();
            txtPin = new TextBox();
            txtCity = new TextBox();
            txtState = new TextBox();
            lblAnnualIncome = new Label();
            lblDOB = new Label();
            lblEmail = new Label();
            lblPin = new Label();
            lblCity = new Label();
            lblState = new Label();
            txtCountry = new TextBox();
            txtReferenceAccountID = new TextBox();
            lblCountry = new Label();
            lblReferenceAccountID = new Label();
            lblReferenceName = new Label();
            tabBankingDetails = new TabPage();
            cmbBankAccountType = new ComboBox();
            txtIFSCCode = new TextBox();
            txtBranch = new TextBox();
            txtBankName = new TextBox();
            txtAccountNumber = new TextBox();
            txtAccountName = new TextBox();
            lblIFSCCode = new Label();
            lblBranch = new Label();
            lblBankName = new Label();
            lblAccountNumber = new Label();
            lblAccountName = new Label();
            lblBankAccountType = new Label();
            tabTaxation = new TabPage();
            txtCST = new TextBox();
            txtTAN = new TextBox();
            txtTDS = new TextBox();
            txtTSC = new TextBox();
            txtGST = new TextBox();
            txtPANNO = new TextBox();
            lblCST = new Label();
            lblTAN = new Label();
            lblTDS = new Label();
            lblTSC = new Label();
            lblGST = new Label();
            lblPAN = new Label();
            tabCategoryDetails = new TabPage();
            txtAdditionalNotes = new TextBox();
            txtSwiftCode = new TextBox();
            lblAdditionalNotes = new Label();
            lblSwiftCode = new Label();
            txtInterest = new TextBox();
            lblInterest = new Label();
            tabAssets = new TabPage();
            txtLoanInterest = new TextBox();
            lblLoanInterest = new Label();
            txtProfit = new TextBox();
            lblProfit = new Label();
            txtDepreciation = new TextBox();
            lblDepreciation = new Label();
            tabSalesman = new TabPage();
            dtSeparationDate = new DateTimePicker();
            dtJoiningDate = new DateTimePicker();
            txtPersonnelID = new TextBox();
            txtDepartment = new TextBox();
            txtPFUAN = new TextBox();
            txtPost = new TextBox();
            lblSeparationDate = new Label();
            lblJoiningDate = new Label();
            lblPersonnelID = new Label();
            lblDepartment = new Label();
            lblPFUAN = new Label();
            lblPost = new Label();
            cmbCategory = new ComboBox();
            lblAccountGroup = new Label();
            txtName = new TextBox();
            txtAccountID = new TextBox();
            btnSave = new Button();
            btnCancel = new Button();
            CreateAccountlbl = new Label();
            tabAccountDetails.SuspendLayout();
            tabBasicDetails.SuspendLayout();
            tabBankingDetails.SuspendLayout();
            tabTaxation.SuspendLayout();
            tabCategoryDetails.SuspendLayout();
            tabAssets.SuspendLayout();
            tabSalesman.SuspendLayout();
            SuspendLayout();
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.ForeColor = Color.Black;
            lblName.Location = new Point(141, 69);
            lblName.Name = "lblName";
            lblName.Size = new Size(49, 20);
            lblName.TabIndex = 0;
            lblName.Text = "Name";
            // 
            // lblAccountID
            // 
            lblAccountID.AutoSize = true;
            lblAccountID.ForeColor = Color.Black;
            lblAccountID.Location = new Point(1026, 69);
            lblAccountID.Name = "lblAccountID";
            lblAccountID.Size = new Size(82, 20);
            lblAccountID.TabIndex = 1;
            lblAccountID.Text = "Account ID";
            // 
            // tabAccountDetails
            // 
            tabAccountDetails.Controls.Add(tabBasicDetails);
            tabAccountDetails.Controls.Add(tabBankingDetails);
            tabAccountDetails.Controls.Add(tabTaxation);
            tabAccountDetails.Controls.Add(tabCategoryDetails);
            tabAccountDetails.Controls.Add(tabAssets);
            tabAccountDetails.Controls.Add(tabSalesman);
            tabAccountDetails.Location = new Point(141, 179);
            tabAccountDetails.Name = "tabAccountDetails";
            tabAccountDetails.SelectedIndex = 0;
            tabAccountDetails.Size = new Size(1350, 631);
            tabAccountDetails.TabIndex = 3;
            // 
            // tabBasicDetails
            // 
            tabBasicDetails.BackColor = Color.White;
            tabBasicDetails.Controls.Add(cmbBalanceType);
            tabBasicDetails.Controls.Add(dtdateDOB);
            tabBasicDetails.Controls.Add(txtReferenceName);
            tabBasicDetails.Controls.Add(txtAddress);
            tabBasicDetails.Controls.Add(txtOpeningBalance);
            tabBasicDetails.Controls.Add(txtOpeningSilver);
            tabBasicDetails.Controls.Add(txtOpeningGold);
            tabBasicDetails.Controls.Add(lblOpeningBalance);
            tabBasicDetails.Controls.Add(lblOpeningSilver);
            tabBasicDetails.Controls.Add(lblOpeningGold);
            tabBasicDetails.Controls.Add(lblAddress);
            tabBasicDetails.Controls.Add(txtAnnualIncome);
            tabBasicDetails.Controls.Add(txtEmail);
            tabBasicDetails.Controls.Add(txtPin);
            tabBasicDetails.Controls.Add(txtCity);
            tabBasicDetails.Controls.Add(txtState);
            tabBasicDetails.Controls.Add(lblAnnualIncome);
            tabBasicDetails.Controls.Add(lblDOB);
            tabBasicDetails.Controls.Add(lblEmail);
            tabBasicDetails.Controls.Add(lblPin);
            tabBasicDetails.Controls.Add(lblCity);
            tabBasicDetails.Controls.Add(lblState);
            tabBasicDetails.Controls.Add(txtCountry);
            tabBasicDetails.Controls.Add(txtReferenceAccountID);
            tabBasicDetails.Controls.Add(lblCountry);
            tabBasicDetails.Controls.Add(lblReferenceAccountID);
            tabBasicDetails.Controls.Add(lblReferenceName);
            tabBasicDetails.Location = new Point(4, 29);
            tabBasicDetails.Name = "tabBasicDetails";
            tabBasicDetails.Padding = new Padding(3);
            tabBasicDetails.Size = new Size(1342, 598);
            tabBasicDetails.TabIndex = 4;
            tabBasicDetails.Text = "Basic Details";
            // 
            // cmbBalanceType
            // 
            cmbBalanceType.Font = new Font("Segoe UI", 11F);
            cmbBalanceType.FormattingEnabled = true;
            cmbBalanceType.Items.AddRange(new object[] { "Dr", "Cr" });
            cmbBalanceType.Location = new Point(1193, 256);
            cmbBalanceType.Name = "cmbBalanceType";
            cmbBalanceType.Size = new Size(50, 33);
            cmbBalanceType.TabIndex = 17;
            // 
            // dtdateDOB
            // 
            dtdateDOB.CustomFormat = "dd/MM/yyyy";
            dtdateDOB.Font = new Font("Segoe UI", 12F);
            dtdateDOB.Format = DateTimePickerFormat.Short;
            dtdateDOB.Location = new Point(665, 190);
            dtdateDOB.Name = "dtdateDOB";
            dtdateDOB.Size = new Size(160, 34);
            dtdateDOB.TabIndex = 12;
            dtdateDOB.Value = new System.DateTime(2025, 10, 27, 19, 39, 49, 0);
            dtdateDOB.CloseUp += dtdateDOB_CloseUp;
            dtdateDOB.ValueChanged += dtdateDOB_ValueChanged;
            dtdateDOB.KeyDown += dtdateDOB_KeyDown;
            dtdateDOB.PreviewKeyDown += dtdateDOB_PreviewKeyDown;
            // 
            // txtReferenceName
            // 
            txtReferenceName.Font = new Font("Segoe UI", 12F);
            txtReferenceName.Location = new Point(194, 83);
            txtReferenceName.Name = "txtReferenceName";
            txtReferenceName.Size = new Size(200, 34);
            txtReferenceName.TabIndex = 5;
            // 
            // txtAddress
            // 
            txtAddress.Font = new Font("Segoe UI", 12F);
            txtAddress.Location = new Point(194, 307);
            txtAddress.Multiline = true;
            txtAddress.Name = "txtAddress";
            txtAddress.Size = new Size(1053, 47);
            txtAddress.TabIndex = 18;
            txtAddress.KeyPress += txtAddress_KeyPress;
            // 
            // txtOpeningBalance
            // 
            txtOpeningBalance.Font = new Font("Segoe UI", 12F);
            txtOpeningBalance.Location = new Point(1047, 255);
            txtOpeningBalance.Name = "txtOpeningBalance";
            txtOpeningBalance.Size = new Size(146, 34);
            txtOpeningBalance.TabIndex = 16;
            // 
            // txtOpeningSilver
            // 
            txtOpeningSilver.Font = new Font("Segoe UI", 12F);
            txtOpeningSilver.Location = new Point(665, 255);
            txtOpeningSilver.Name = "txtOpeningSilver";
            txtOpeningSilver.Size = new Size(200, 34);
            txtOpeningSilver.TabIndex = 15;
            // 
            // txtOpeningGold
            // 
            txtOpeningGold.Font = new Font("Segoe UI", 12F);
            txtOpeningGold.Location = new Point(194, 253);
            txtOpeningGold.Name = "txtOpeningGold";
            txtOpeningGold.Size = new Size(200, 34);
            txtOpeningGold.TabIndex = 14;
            // 
            // lblOpeningBalance
            // 
            lblOpeningBalance.AutoSize = true;
            lblOpeningBalance.ForeColor = Color.Black;
            lblOpeningBalance.Location = new Point(896, 265);
            lblOpeningBalance.Name = "lblOpeningBalance";
            lblOpeningBalance.Size = new Size(122, 20);
            lblOpeningBalance.TabIndex = 55;
            lblOpeningBalance.Text = "Opening Balance";
            // 
            // lblOpeningSilver
            // 
            lblOpeningSilver.AutoSize = true;
            lblOpeningSilver.ForeColor = Color.Black;
            lblOpeningSilver.Location = new Point(487, 265);
            lblOpeningSilver.Name = "lblOpeningSilver";
            lblOpeningSilver.Size = new Size(106, 20);
            lblOpeningSilver.TabIndex = 51;
            lblOpeningSilver.Text = "Opening Silver";
            // 
            // lblOpeningGold
            // 
            lblOpeningGold.AutoSize = true;
            lblOpeningGold.ForeColor = Color.Black;
            lblOpeningGold.Location = new Point(59, 263);
            lblOpeningGold.Name = "lblOpeningGold";
            lblOpeningGold.Size = new Size(102, 20);
            lblOpeningGold.TabIndex = 50;
            lblOpeningGold.Text = "Opening Gold";
            // 
            // lblAddress
            // 
            lblAddress.AutoSize = true;
            lblAddress.ForeColor = Color.Black;
            lblAddress.Location = new Point(59, 317);
            lblAddress.Name = "lblAddress";
            lblAddress.Size = new Size(62, 20);
            lblAddress.TabIndex = 19;
            lblAddress.Text = "Address";
            // 
            // txtAnnualIncome
            // 
            txtAnnualIncome.Font = new Font("Segoe UI", 12F);
            txtAnnualIncome.Location = new Point(1047, 192);
            txtAnnualIncome.Name = "txtAnnualIncome";
            txtAnnualIncome.Size = new Size(200, 34);
            txtAnnualIncome.TabIndex = 13;
            // 
            // txtEmail
            // 
            txtEmail.Font = new Font("Segoe UI", 12F);
            txtEmail.Location = new Point(194, 192);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new Size(200, 34);
            txtEmail.TabIndex = 11;
            // 
            // txtPin
            // 
            txtPin.Font = new Font("Segoe UI", 12F);
            txtPin.Location = new Point(1047, 137);
            txtPin.Name = "txtPin";
            txtPin.Size = new Size(200, 34);
            txtPin.TabIndex = 10;
            // 
            // txtCity
            // 
            txtCity.Font = new Font("Segoe UI", 12F);
            txtCity.Location = new Point(665, 137);
            txtCity.Name = "txtCity";
            txtCity.Size = new Size(200, 34);
            txtCity.TabIndex = 9;
            // 
            // txtState
            // 
            txtState.Font = new Font("Segoe UI", 12F);
            txtState.Location = new Point(194, 137);
            txtState.Name = "txtState";
            txtState.Size = new Size(200, 34);
            txtState.TabIndex = 8;
            // 
            // lblAnnualIncome
            // 
            lblAnnualIncome.AutoSize = true;
            lblAnnualIncome.ForeColor = Color.Black;
            lblAnnualIncome.Location = new Point(865, 202);
            lblAnnualIncome.Name = "lblAnnualIncome";
            lblAnnualIncome.Size = new Size(153, 20);
            lblAnnualIncome.TabIndex = 12;
            lblAnnualIncome.Text = "Annual Income in Lac.";
            // 
            // lblDOB
            // 
            lblDOB.AutoSize = true;
            lblDOB.ForeColor = Color.Black;
            lblDOB.Location = new Point(487, 202);
            lblDOB.Name = "lblDOB";
            lblDOB.Size = new Size(40, 20);
            lblDOB.TabIndex = 11;
            lblDOB.Text = "DOB";
            // 
            // lblEmail
            // 
            lblEmail.AutoSize = true;
            lblEmail.ForeColor = Color.Black;
            lblEmail.Location = new Point(59, 202);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new Size(46, 20);
            lblEmail.TabIndex = 10;
            lblEmail.Text = "Email";
            // 
            // lblPin
            // 
            lblPin.AutoSize = true;
            lblPin.ForeColor = Color.Black;
            lblPin.Location = new Point(958, 147);
            lblPin.Name = "lblPin";
            lblPin.Size = new Size(29, 20);
            lblPin.TabIndex = 9;
            lblPin.Text = "Pin";
            // 
            // lblCity
            // 
            lblCity.AutoSize = true;
            lblCity.ForeColor = Color.Black;
            lblCity.Location = new Point(487, 147);
            lblCity.Name = "lblCity";
            lblCity.Size = new Size(34, 20);
            lblCity.TabIndex = 8;
            lblCity.Text = "City";
            // 
            // lblState
            // 
            lblState.AutoSize = true;
            lblState.ForeColor = Color.Black;
            lblState.Location = new Point(59, 147);
            lblState.Name = "lblState";
            lblState.Size = new Size(43, 20);
            lblState.TabIndex = 7;
            lblState.Text = "State";
            // 
            // txtCountry
            // 
            txtCountry.Font = new Font("Segoe UI", 12F);
            txtCountry.Location = new Point(1047, 83);
            txtCountry.Name = "txtCountry";
            txtCountry.Size = new Size(200, 34);
            txtCountry.TabIndex = 7;
            // 
            // txtReferenceAccountID
            // 
            txtReferenceAccountID.Font = new Font("Segoe UI", 12F);
            txtReferenceAccountID.Location = new Point(665, 83);
            txtReferenceAccountID.Name = "txtReferenceAccountID";
            txtReferenceAccountID.Size = new Size(200, 34);
            txtReferenceAccountID.TabIndex = 6;
            // 
            // lblCountry
            // 
            lblCountry.AutoSize = true;
            lblCountry.ForeColor = Color.Black;
            lblCountry.Location = new Point(958, 93);
            lblCountry.Name = "lblCountry";
            lblCountry.Size = new Size(60, 20);
            lblCountry.TabIndex = 3;
            lblCountry.Text = "Country";
            // 
            // lblReferenceAccountID
            // 
            lblReferenceAccountID.AutoSize = true;
            lblReferenceAccountID.ForeColor = Color.Black;
            lblReferenceAccountID.Location = new Point(487, 93);
            lblReferenceAccountID.Name = "lblReferenceAccountID";
            lblReferenceAccountID.Size = new Size(152, 20);
            lblReferenceAccountID.TabIndex = 2;
            lblReferenceAccountID.Text = "Reference Account ID";
            // 
            // lblReferenceName
            // 
            lblReferenceName.AutoSize = true;
            lblReferenceName.ForeColor = Color.Black;
            lblReferenceName.Location = new Point(59, 93);
            lblReferenceName.Name = "lblReferenceName";
            lblReferenceName.Size = new Size(119, 20);
            lblReferenceName.TabIndex = 1;
            lblReferenceName.Text = "Reference Name";
            // 
            // tabBankingDetails
            // 
            tabBankingDetails.BackColor = Color.White;
            tabBankingDetails.Controls.Add(cmbBankAccountType);
            tabBankingDetails.Controls.Add(txtIFSCCode);
            tabBankingDetails.Controls.Add(txtBranch);
            tabBankingDetails.Controls.Add(txtBankName);
            tabBankingDetails.Controls.Add(txtAccountNumber);
            tabBankingDetails.Controls.Add(txtAccountName);
            tabBankingDetails.Controls.Add(lblIFSCCode);
            tabBankingDetails.Controls.Add(lblBranch);
            tabBankingDetails.Controls.Add(lblBankName);
            tabBankingDetails.Controls.Add(lblAccountNumber);
            tabBankingDetails.Controls.Add(lblAccountName);
            tabBankingDetails.Controls.Add(lblBankAccountType);
            tabBankingDetails.Location = new Point(4, 29);
            tabBankingDetails.Name = "tabBankingDetails";
            tabBankingDetails.Padding = new Padding(3);
            tabBankingDetails.Size = new Size(1342, 598);
            tabBankingDetails.TabIndex = 19;
            tabBankingDetails.Text = "Banking Details";
            // 
            // cmbBankAccountType
            // 
            cmbBankAccountType.Font = new Font("Segoe UI", 12F);
            cmbBankAccountType.FormattingEnabled = true;
            cmbBankAccountType.Items.AddRange(new object[] { "Blank", "Savings", "Current", "OD" });
            cmbBankAccountType.Location = new Point(225, 86);
            cmbBankAccountType.Name = "cmbBankAccountType";
            cmbBankAccountType.Size = new Size(209, 36);
            cmbBankAccountType.TabIndex = 20;
            cmbBankAccountType.SelectedIndexChanged += cmbBankAccountType_SelectedIndexChanged;
            // 
            // txtIFSCCode
            // 
            txtIFSCCode.Font = new Font("Segoe UI", 12F);
            txtIFSCCode.Location = new Point(1023, 139);
            txtIFSCCode.Name = "txtIFSCCode";
            txtIFSCCode.Size = new Size(206, 34);
            txtIFSCCode.TabIndex = 25;
            // 
            // txtBranch
            // 
            txtBranch.Font = new Font("Segoe UI", 12F);
            txtBranch.Location = new Point(614, 139);
            txtBranch.Name = "txtBranch";
            txtBranch.Size = new Size(201, 34);
            txtBranch.TabIndex = 24;
            // 
            // txtBankName
            // 
            txtBankName.Font = new Font("Segoe UI", 12F);
            txtBankName.Location = new Point(225, 139);
            txtBankName.Name = "txtBankName";
            txtBankName.Size = new Size(209, 34);
            txtBankName.TabIndex = 23;
            // 
            // txtAccountNumber
            // 
            txtAccountNumber.Font = new Font("Segoe UI", 12F);
            txtAccountNumber.Location = new Point(1023, 93);
            txtAccountNumber.Name = "txtAccountNumber";
            txtAccountNumber.Size = new Size(206, 34);
            txtAccountNumber.TabIndex = 22;
            // 
            // txtAccountName
            // 
            txtAccountName.Font = new Font("Segoe UI", 12F);
            txtAccountName.Location = new Point(614, 86);
            txtAccountName.Name = "txtAccountName";
            txtAccountName.Size = new Size(201, 34);
            txtAccountName.TabIndex = 21;
            // 
            // lblIFSCCode
            // 
            lblIFSCCode.AutoSize = true;
            lblIFSCCode.ForeColor = Color.Black;
            lblIFSCCode.Location = new Point(867, 149);
            lblIFSCCode.Name = "lblIFSCCode";
            lblIFSCCode.Size = new Size(76, 20);
            lblIFSCCode.TabIndex = 18;
            lblIFSCCode.Text = "IFSC Code";
            // 
            // lblBranch
            // 
            lblBranch.AutoSize = true;
            lblBranch.ForeColor = Color.Black;
            lblBranch.Location = new Point(475, 149);
            lblBranch.Name = "lblBranch";
            lblBranch.Size = new Size(54, 20);
            lblBranch.TabIndex = 17;
            lblBranch.Text = "Branch";
            // 
            // lblBankName
            // 
            lblBankName.AutoSize = true;
            lblBankName.ForeColor = Color.Black;
            lblBankName.Location = new Point(69, 149);
            lblBankName.Name = "lblBankName";
            lblBankName.Size = new Size(85, 20);
            lblBankName.TabIndex = 16;
            lblBankName.Text = "Bank Name";
            // 
            // lblAccountNumber
            // 
            lblAccountNumber.AutoSize = true;
            lblAccountNumber.ForeColor = Color.Black;
            lblAccountNumber.Location = new Point(867, 96);
            lblAccountNumber.Name = "lblAccountNumber";
            lblAccountNumber.Size = new Size(121, 20);
            lblAccountNumber.TabIndex = 15;
            lblAccountNumber.Text = "Account Number";
            // 
            // lblAccountName
            // 
            lblAccountName.AutoSize = true;
            lblAccountName.ForeColor = Color.Black;
            lblAccountName.Location = new Point(475, 96);
            lblAccountName.Name = "lblAccountName";
            lblAccountName.Size = new Size(107, 20);
            lblAccountName.TabIndex = 14;
            lblAccountName.Text = "Account Name";
            // 
            // lblBankAccountType
            // 
            lblBankAccountType.AutoSize = true;
            lblBankAccountType.ForeColor = Color.Black;
            lblBankAccountType.Location = new Point(69, 96);
            lblBankAccountType.Name = "lblBankAccountType";
            lblBankAccountType.Size = new Size(134, 20);
            lblBankAccountType.TabIndex = 13;
            lblBankAccountType.Text = "Bank Account Type";
            // 
            // tabTaxation
            // 
            tabTaxation.BackColor = Color.White;
            tabTaxation.Controls.Add(txtCST);
            tabTaxation.Controls.Add(txtTAN);
            tabTaxation.Controls.Add(txtTDS);
            tabTaxation.Controls.Add(txtTSC);
            tabTaxation.Controls.Add(txtGST);
            tabTaxation.Controls.Add(txtPANNO);
            tabTaxation.Controls.Add(lblCST);
            tabTaxation.Controls.Add(lblTAN);
            tabTaxation.Controls.Add(lblTDS);
            tabTaxation.Controls.Add(lblTSC);
            tabTaxation.Controls.Add(lblGST);
            tabTaxation.Controls.Add(lblPAN);
            tabTaxation.Location = new Point(4, 29);
            tabTaxation.Name = "tabTaxation";
            tabTaxation.Size = new Size(1342, 598);
            tabTaxation.TabIndex = 26;
            tabTaxation.Text = "Taxation";
            // 
            // txtCST
            // 
            txtCST.Font = new Font("Segoe UI", 12F);
            txtCST.Location = new Point(978, 138);
            txtCST.Name = "txtCST";
            txtCST.Size = new Size(201, 34);
            txtCST.TabIndex = 32;
            // 
            // txtTAN
            // 
            txtTAN.Font = new Font("Segoe UI", 12F);
            txtTAN.Location = new Point(576, 138);
            txtTAN.Name = "txtTAN";
            txtTAN.Size = new Size(200, 34);
            txtTAN.TabIndex = 31;
            // 
            // txtTDS
            // 
            txtTDS.Font = new Font("Segoe UI", 12F);
            txtTDS.Location = new Point(197, 138);
            txtTDS.Name = "txtTDS";
            txtTDS.Size = new Size(201, 34);
            txtTDS.TabIndex = 30;
            // 
            // txtTSC
            // 
            txtTSC.Font = new Font("Segoe UI", 12F);
            txtTSC.Location = new Point(978, 83);
            txtTSC.Name = "txtTSC";
            txtTSC.Size = new Size(201, 34);
            txtTSC.TabIndex = 29;
            // 
            // txtGST
            // 
            txtGST.Font = new Font("Segoe UI", 12F);
            txtGST.Location = new Point(575, 83);
            txtGST.Name = "txtGST";
            txtGST.Size = new Size(201, 34);
            txtGST.TabIndex = 28;
            // 
            // txtPANNO
            // 
            txtPANNO.Font = new Font("Segoe UI", 12F);
            txtPANNO.Location = new Point(197, 83);
            txtPANNO.Name = "txtPANNO";
            txtPANNO.Size = new Size(201, 34);
            txtPANNO.TabIndex = 27;
            // 
            // lblCST
            // 
            lblCST.AutoSize = true;
            lblCST.ForeColor = Color.Black;
            lblCST.Location = new Point(893, 148);
            lblCST.Name = "lblCST";
            lblCST.Size = new Size(34, 20);
            lblCST.TabIndex = 30;
            lblCST.Text = "CST";
            // 
            // lblTAN
            // 
            lblTAN.AutoSize = true;
            lblTAN.ForeColor = Color.Black;
            lblTAN.Location = new Point(470, 148);
            lblTAN.Name = "lblTAN";
            lblTAN.Size = new Size(37, 20);
            lblTAN.TabIndex = 29;
            lblTAN.Text = "TAN";
            // 
            // lblTDS
            // 
            lblTDS.AutoSize = true;
            lblTDS.ForeColor = Color.Black;
            lblTDS.Location = new Point(81, 148);
            lblTDS.Name = "lblTDS";
            lblTDS.Size = new Size(36, 20);
            lblTDS.TabIndex = 28;
            lblTDS.Text = "TDS";
            // 
            // lblTSC
            // 
            lblTSC.AutoSize = true;
            lblTSC.ForeColor = Color.Black;
            lblTSC.Location = new Point(893, 93);
            lblTSC.Name = "lblTSC";
            lblTSC.Size = new Size(34, 20);
            lblTSC.TabIndex = 27;
            lblTSC.Text = "TSC";
            // 
            // lblGST
            // 
            lblGST.AutoSize = true;
            lblGST.ForeColor = Color.Black;
            lblGST.Location = new Point(470, 93);
            lblGST.Name = "lblGST";
            lblGST.Size = new Size(59, 20);
            lblGST.TabIndex = 26;
            lblGST.Text = "GST No";
            // 
            // lblPAN
            // 
            lblPAN.AutoSize = true;
            lblPAN.ForeColor = Color.Black;
            lblPAN.Location = new Point(81, 93);
            lblPAN.Name = "lblPAN";
            lblPAN.Size = new Size(61, 20);
            lblPAN.TabIndex = 25;
            lblPAN.Text = "PAN No";
            // 
            // tabCategoryDetails
            // 
            tabCategoryDetails.BackColor = Color.White;
            tabCategoryDetails.Controls.Add(txtAdditionalNotes);
            tabCategoryDetails.Controls.Add(txtSwiftCode);
            tabCategoryDetails.Controls.Add(lblAdditionalNotes);
            tabCategoryDetails.Controls.Add(lblSwiftCode);
            tabCategoryDetails.Controls.Add(txtInterest);
            tabCategoryDetails.Controls.Add(lblInterest);
            tabCategoryDetails.Location = new Point(4, 29);
            tabCategoryDetails.Name = "tabCategoryDetails";
            tabCategoryDetails.Size = new Size(1342, 598);
            tabCategoryDetails.TabIndex = 33;
            tabCategoryDetails.Text = "Category Details";
            // 
            // txtAdditionalNotes
            // 
            txtAdditionalNotes.Font = new Font("Segoe UI", 12F);
            txtAdditionalNotes.Location = new Point(300, 134);
            txtAdditionalNotes.Multiline = true;
            txtAdditionalNotes.Name = "txtAdditionalNotes";
            txtAdditionalNotes.Size = new Size(562, 47);
            txtAdditionalNotes.TabIndex = 36;
            txtAdditionalNotes.KeyPress += txtAdditionalNotes_KeyPress;
            // 
            // txtSwiftCode
            // 
            txtSwiftCode.Font = new Font("Segoe UI", 12F);
            txtSwiftCode.Location = new Point(680, 77);
            txtSwiftCode.Name = "txtSwiftCode";
            txtSwiftCode.Size = new Size(182, 34);
            txtSwiftCode.TabIndex = 35;
            // 
            // lblAdditionalNotes
            // 
            lblAdditionalNotes.AutoSize = true;
            lblAdditionalNotes.ForeColor = Color.Black;
            lblAdditionalNotes.Location = new Point(81, 144);
            lblAdditionalNotes.Name = "lblAdditionalNotes";
            lblAdditionalNotes.Size = new Size(199, 20);
            lblAdditionalNotes.TabIndex = 16;
            lblAdditionalNotes.Text = "Comments/Additional Notes";
            // 
            // lblSwiftCode
            // 
            lblSwiftCode.AutoSize = true;
            lblSwiftCode.ForeColor = Color.Black;
            lblSwiftCode.Location = new Point(546, 87);
            lblSwiftCode.Name = "lblSwiftCode";
            lblSwiftCode.Size = new Size(81, 20);
            lblSwiftCode.TabIndex = 7;
            lblSwiftCode.Text = "Swift Code";
            // 
            // txtInterest
            // 
            txtInterest.Font = new Font("Segoe UI", 12F);
            txtInterest.Location = new Point(242, 77);
            txtInterest.Name = "txtInterest";
            txtInterest.Size = new Size(182, 34);
            txtInterest.TabIndex = 34;
            // 
            // lblInterest
            // 
            lblInterest.AutoSize = true;
            lblInterest.ForeColor = Color.Black;
            lblInterest.Location = new Point(81, 87);
            lblInterest.Name = "lblInterest";
            lblInterest.Size = new Size(94, 20);
            lblInterest.TabIndex = 2;
            lblInterest.Text = "Bank Interest";
            // 
            // tabAssets
            // 
            tabAssets.BackColor = Color.White;
            tabAssets.Controls.Add(txtLoanInterest);
            tabAssets.Controls.Add(lblLoanInterest);
            tabAssets.Controls.Add(txtProfit);
            tabAssets.Controls.Add(lblProfit);
            tabAssets.Controls.Add(txtDepreciation);
            tabAssets.Controls.Add(lblDepreciation);
            tabAssets.Location = new Point(4, 29);
            tabAssets.Name = "tabAssets";
            tabAssets.Padding = new Padding(3);
            tabAssets.Size = new Size(1342, 598);
            tabAssets.TabIndex = 37;
            tabAssets.Text = "Category Details";
            // 
            // txtLoanInterest
            // 
            txtLoanInterest.Font = new Font("Segoe UI", 12F);
            txtLoanInterest.Location = new Point(992, 81);
            txtLoanInterest.Name = "txtLoanInterest";
            txtLoanInterest.Size = new Size(198, 34);
            txtLoanInterest.TabIndex = 40;
            // 
            // lblLoanInterest
            // 
            lblLoanInterest.AutoSize = true;
            lblLoanInterest.ForeColor = Color.Black;
            lblLoanInterest.Location = new Point(868, 91);
            lblLoanInterest.Name = "lblLoanInterest";
            lblLoanInterest.Size = new Size(94, 20);
            lblLoanInterest.TabIndex = 24;
            lblLoanInterest.Text = "Loan Interest";
            // 
            // txtProfit
            // 
            txtProfit.Font = new Font("Segoe UI", 12F);
            txtProfit.Location = new Point(578, 81);
            txtProfit.Name = "txtProfit";
            txtProfit.Size = new Size(198, 34);
            txtProfit.TabIndex = 39;
            // 
            // lblProfit
            // 
            lblProfit.AutoSize = true;
            lblProfit.ForeColor = Color.Black;
            lblProfit.Location = new Point(502, 91);
            lblProfit.Name = "lblProfit";
            lblProfit.Size = new Size(45, 20);
            lblProfit.TabIndex = 20;
            lblProfit.Text = "Profit";
            // 
            // txtDepreciation
            // 
            txtDepreciation.Font = new Font("Segoe UI", 12F);
            txtDepreciation.Location = new Point(203, 81);
            txtDepreciation.Name = "txtDepreciation";
            txtDepreciation.Size = new Size(198, 34);
            txtDepreciation.TabIndex = 38;
            // 
            // lblDepreciation
            // 
            lblDepreciation.AutoSize = true;
            lblDepreciation.ForeColor = Color.Black;
            lblDepreciation.Location = new Point(74, 91);
            lblDepreciation.Name = "lblDepreciation";
            lblDepreciation.Size = new Size(95, 20);
            lblDepreciation.TabIndex = 9;
            lblDepreciation.Text = "Depreciation";
            // 
            // tabSalesman
            // 
            tabSalesman.BackColor = Color.White;
            tabSalesman.Controls.Add(dtSeparationDate);
            tabSalesman.Controls.Add(dtJoiningDate);
            tabSalesman.Controls.Add(txtPersonnelID);
            tabSalesman.Controls.Add(txtDepartment);
            tabSalesman.Controls.Add(txtPFUAN);
            tabSalesman.Controls.Add(txtPost);
            tabSalesman.Controls.Add(lblSeparationDate);
            tabSalesman.Controls.Add(lblJoiningDate);
            tabSalesman.Controls.Add(lblPersonnelID);
            tabSalesman.Controls.Add(lblDepartment);
            tabSalesman.Controls.Add(lblPFUAN);
            tabSalesman.Controls.Add(lblPost);
            tabSalesman.Location = new Point(4, 29);
            tabSalesman.Name = "tabSalesman";
            tabSalesman.Size = new Size(1342, 598);
            tabSalesman.TabIndex = 41;
            tabSalesman.Text = "Category Details";
            // 
            // dtSeparationDate
            // 
            dtSeparationDate.CustomFormat = "dd/MM/yyyy";
            dtSeparationDate.Font = new Font("Segoe UI", 12F);
            dtSeparationDate.Format = DateTimePickerFormat.Custom;
            dtSeparationDate.Location = new Point(1084, 150);
            dtSeparationDate.Name = "dtSeparationDate";
            dtSeparationDate.Size = new Size(157, 34);
            dtSeparationDate.TabIndex = 47;
            dtSeparationDate.ValueChanged += dtSeparationDate_ValueChanged;
            dtSeparationDate.KeyDown += dtSeparationDate_KeyDown;
            dtSeparationDate.PreviewKeyDown += dtSeparationDate_PreviewKeyDown;
            // 
            // dtJoiningDate
            // 
            dtJoiningDate.CustomFormat = "dd/MM/yyyy";
            dtJoiningDate.Font = new Font("Segoe UI", 12F);
            dtJoiningDate.Format = DateTimePickerFormat.Custom;
            dtJoiningDate.Location = new Point(635, 90);
            dtJoiningDate.Name = "dtJoiningDate";
            dtJoiningDate.Size = new Size(154, 34);
            dtJoiningDate.TabIndex = 43;
            dtJoiningDate.ValueChanged += dtJoiningDate_ValueChanged;
            dtJoiningDate.KeyDown += dtJoiningDate_KeyDown;
            dtJoiningDate.PreviewKeyDown += dtJoiningDate_PreviewKeyDown;
            // 
            // txtPersonnelID
            // 
            txtPersonnelID.Font = new Font("Segoe UI", 12F);
            txtPersonnelID.Location = new Point(202, 92);
            txtPersonnelID.Name = "txtPersonnelID";
            txtPersonnelID.Size = new Size(206, 34);
            txtPersonnelID.TabIndex = 42;
            // 
            // txtDepartment
            // 
            txtDepartment.Font = new Font("Segoe UI", 12F);
            txtDepartment.Location = new Point(635, 150);
            txtDepartment.Name = "txtDepartment";
            txtDepartment.Size = new Size(206, 34);
            txtDepartment.TabIndex = 46;
            // 
            // txtPFUAN
            // 
            txtPFUAN.Font = new Font("Segoe UI", 12F);
            txtPFUAN.Location = new Point(202, 150);
            txtPFUAN.Name = "txtPFUAN";
            txtPFUAN.Size = new Size(206, 34);
            txtPFUAN.TabIndex = 45;
            // 
            // txtPost
            // 
            txtPost.Font = new Font("Segoe UI", 12F);
            txtPost.Location = new Point(1035, 92);
            txtPost.Name = "txtPost";
            txtPost.Size = new Size(206, 34);
            txtPost.TabIndex = 44;
            // 
            // lblSeparationDate
            // 
            lblSeparationDate.AutoSize = true;
            lblSeparationDate.ForeColor = Color.Black;
            lblSeparationDate.Location = new Point(917, 160);
            lblSeparationDate.Name = "lblSeparationDate";
            lblSeparationDate.Size = new Size(117, 20);
            lblSeparationDate.TabIndex = 47;
            lblSeparationDate.Text = "Separation Date";
            // 
            // lblJoiningDate
            // 
            lblJoiningDate.AutoSize = true;
            lblJoiningDate.ForeColor = Color.Black;
            lblJoiningDate.Location = new Point(511, 102);
            lblJoiningDate.Name = "lblJoiningDate";
            lblJoiningDate.Size = new Size(92, 20);
            lblJoiningDate.TabIndex = 46;
            lblJoiningDate.Text = "Joining Date";
            // 
            // lblPersonnelID
            // 
            lblPersonnelID.AutoSize = true;
            lblPersonnelID.ForeColor = Color.Black;
            lblPersonnelID.Location = new Point(76, 102);
            lblPersonnelID.Name = "lblPersonnelID";
            lblPersonnelID.Size = new Size(91, 20);
            lblPersonnelID.TabIndex = 45;
            lblPersonnelID.Text = "Personnel ID";
            // 
            // lblDepartment
            // 
            lblDepartment.AutoSize = true;
            lblDepartment.ForeColor = Color.Black;
            lblDepartment.Location = new Point(511, 160);
            lblDepartment.Name = "lblDepartment";
            lblDepartment.Size = new Size(89, 20);
            lblDepartment.TabIndex = 44;
            lblDepartment.Text = "Department";
            // 
            // lblPFUAN
            // 
            lblPFUAN.AutoSize = true;
            lblPFUAN.ForeColor = Color.Black;
            lblPFUAN.Location = new Point(76, 160);
            lblPFUAN.Name = "lblPFUAN";
            lblPFUAN.Size = new Size(61, 20);
            lblPFUAN.TabIndex = 43;
            lblPFUAN.Text = "PF/UAN";
            // 
            // lblPost
            // 
            lblPost.AutoSize = true;
            lblPost.ForeColor = Color.Black;
            lblPost.Location = new Point(917, 102);
            lblPost.Name = "lblPost";
            lblPost.Size = new Size(36, 20);
            lblPost.TabIndex = 42;
            lblPost.Text = "Post";
            // 
            // cmbCategory
            // 
            cmbCategory.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbCategory.FormattingEnabled = true;
            cmbCategory.Items.AddRange(new object[] { "Advances & Receivables", "Assets", "Bank", "Branch/division", "Capital", "Cash", "Cash Customer", "Customer", "Deposits", "Duties & Taxes", "Expenses", "Hedging", "Incomes", "Investment", "Karigar", "Liabilities", "Loans", "Loans & Advances", "Out Karigar", "Outside Work", "Profit & Loss", "Salesman/staff", "Supplier" });
            cmbCategory.Location = new Point(683, 59);
            cmbCategory.Name = "cmbCategory";
            cmbCategory.Size = new Size(254, 36);
            cmbCategory.TabIndex = 2;
            cmbCategory.SelectedIndexChanged += cmbCategory_SelectedIndexChanged;
            cmbCategory.KeyDown += cmbCategory_KeyDown;
            cmbCategory.PreviewKeyDown += cmbCategory_PreviewKeyDown;
            // 
            // lblAccountGroup
            // 
            lblAccountGroup.Anchor = AnchorStyles.None;
            lblAccountGroup.AutoSize = true;
            lblAccountGroup.ForeColor = Color.Black;
            lblAccountGroup.Location = new Point(487, 69);
            lblAccountGroup.Name = "lblAccountGroup";
            lblAccountGroup.Size = new Size(108, 20);
            lblAccountGroup.TabIndex = 1;
            lblAccountGroup.Text = "Account Group";
            lblAccountGroup.TextAlign = ContentAlignment.TopRight;
            lblAccountGroup.UseMnemonic = false;
            lblAccountGroup.Click += lblAccountGroup_Click;
            // 
            // txtName
            // 
            txtName.Font = new Font("Segoe UI", 12F);
            txtName.Location = new Point(219, 61);
            txtName.Name = "txtName";
            txtName.Size = new Size(206, 34);
            txtName.TabIndex = 1;
            txtName.TextChanged += txtName_TextChanged;
            // 
            // txtAccountID
            // 
            txtAccountID.Font = new Font("Segoe UI", 12F);
            txtAccountID.Location = new Point(1114, 61);
            txtAccountID.Name = "txtAccountID";
            txtAccountID.Size = new Size(206, 34);
            txtAccountID.TabIndex = 60;
            // 
            // btnSave
            // 
            btnSave.BackColor = Color.FromArgb(138, 90, 13);
            btnSave.Cursor = Cursors.Hand;
            btnSave.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSave.ForeColor = Color.White;
            btnSave.Location = new Point(145, 849);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(118, 44);
            btnSave.TabIndex = 48;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // btnCancel
            // 
            btnCancel.BackColor = Color.FromArgb(241, 243, 245);
            btnCancel.Cursor = Cursors.Hand;
            btnCancel.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnCancel.ForeColor = Color.Black;
            btnCancel.Location = new Point(307, 849);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(118, 44);
            btnCancel.TabIndex = 49;
            btnCancel.Text = "Clear";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += btnCancel_Click;
            // 
            // CreateAccountlbl
            // 
            CreateAccountlbl.AutoSize = true;
            CreateAccountlbl.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
            CreateAccountlbl.ForeColor = Color.Black;
            CreateAccountlbl.Location = new Point(667, 9);
            CreateAccountlbl.Name = "CreateAccountlbl";
            CreateAccountlbl.Size = new Size(189, 32);
            CreateAccountlbl.TabIndex = 62;
            CreateAccountlbl.Text = "Create Account";
            // 
            // AccountsForm
            // 
            AutoScaleDimensions = new SizeF(120F, 120F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(1606, 925);
            Controls.Add(lblAccountGroup);
            Controls.Add(CreateAccountlbl);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            Controls.Add(txtAccountID);
            Controls.Add(txtName);
            Controls.Add(tabAccountDetails);
            Controls.Add(lblAccountID);
            Controls.Add(lblName);
            Controls.Add(cmbCategory);
            KeyPreview = true;
            Name = "AccountsForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Accounts";
            Load += AccountsForm_Load;
            tabAccountDetails.ResumeLayout(false);
            tabBasicDetails.ResumeLayout(false);
            tabBasicDetails.PerformLayout();
            tabBankingDetails.ResumeLayout(false);
            tabBankingDetails.PerformLayout();
            tabTaxation.ResumeLayout(false);
            tabTaxation.PerformLayout();
            tabCategoryDetails.ResumeLayout(false);
            tabCategoryDetails.PerformLayout();
            tabAssets.ResumeLayout(false);
            tabAssets.PerformLayout();
            tabSalesman.ResumeLayout(false);
            tabSalesman.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private Label lblName;
        private Label lblAccountID;
        private TabControl tabAccountDetails;
        private TabPage tabBasicDetails;
        private TextBox txtAnnualIncome;
        private TextBox txtEmail;
        private TextBox txtPin;
        private TextBox txtCity;
        private TextBox txtState;
        private Label lblAnnualIncome;
        private Label lblDOB;
        private Label lblEmail;
        private Label lblPin;
        private Label lblCity;
        private Label lblState;
        private TextBox txtCountry;
        private TextBox txtReferenceAccountID;
        private Label lblCountry;
        private Label lblReferenceAccountID;
        private Label lblReferenceName;
        private TabPage tabBankingDetails;
        private TextBox txtIFSCCode;
        private TextBox txtBranch;
        private TextBox txtBankName;
        private TextBox txtAccountNumber;
        private TextBox txtAccountName;
        private Label lblIFSCCode;
        private Label lblBranch;
        private Label lblBankName;
        private Label lblAccountNumber;
        private Label lblAccountName;
        private Label lblBankAccountType;
        private TabPage tabTaxation;
        private Label lblCST;
        private Label lblTAN;
        private Label lblTDS;
        private Label lblTSC;
        private Label lblGST;
        private Label lblPAN;
        private TextBox txtCST;
        private TextBox txtTAN;
        private TextBox txtTDS;
        private TextBox txtTSC;
        private TextBox txtGST;
        private TextBox txtPANNO;
        private TabPage tabCategoryDetails;
        private Label lblAddress;
        private Label lblLoanInterest;
        private Label lblInterest;
        private Label lblAccountGroup;
        private Label lblProfit;
        private Label lblDepreciation;
        private Label lblSwiftCode;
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
        private ComboBox cmbCategory;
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
        private ComboBox cmbBalanceType;
        private Label CreateAccountlbl;
    }
}
