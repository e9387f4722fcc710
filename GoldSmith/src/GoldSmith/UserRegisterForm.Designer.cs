namespace GoldSmith
{
    partial class UserRegisterForm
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
            lblCreateNewUser = new System.Windows.Forms.Label();
            lblFirstName = new System.Windows.Forms.Label();
            lblLastName = new System.Windows.Forms.Label();
            lblUserName = new System.Windows.Forms.Label();
            lblPassword = new System.Windows.Forms.Label();
            lblConfirmPassword = new System.Windows.Forms.Label();
            lblPhoneNumber = new System.Windows.Forms.Label();
            lblEmailAddress = new System.Windows.Forms.Label();
            lblRole = new System.Windows.Forms.Label();
            txtfirstname = new System.Windows.Forms.TextBox();
            txtlastname = new System.Windows.Forms.TextBox();
            txtusername = new System.Windows.Forms.TextBox();
            txtphonenumber = new System.Windows.Forms.TextBox();
            txtemailaddress = new System.Windows.Forms.TextBox();
            cmbrole = new System.Windows.Forms.ComboBox();
            btnsave = new System.Windows.Forms.Button();
            btnclear = new System.Windows.Forms.Button();
            usersDataGridView = new System.Windows.Forms.DataGridView();
            pnlRole = new System.Windows.Forms.Panel();
            CreateUserlbl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)usersDataGridView).BeginInit();
            pnlRole.SuspendLayout();
            SuspendLayout();
            // 
            // lblCreateNewUser
            // 
            lblCreateNewUser.Location = new System.Drawing.Point(0, 0);
            lblCreateNewUser.Name = "lblCreateNewUser";
            lblCreateNewUser.Size = new System.Drawing.Size(100, 23);
            lblCreateNewUser.TabIndex = 20;
            // 
            // lblFirstName
            // 
            lblFirstName.AutoSize = true;
            lblFirstName.ForeColor = System.Drawing.Color.Black;
            lblFirstName.Location = new System.Drawing.Point(44, 66);
            lblFirstName.Name = "lblFirstName";
            lblFirstName.Size = new System.Drawing.Size(80, 20);
            lblFirstName.TabIndex = 1;
            lblFirstName.Text = "First Name";
            // 
            // lblLastName
            // 
            lblLastName.AutoSize = true;
            lblLastName.ForeColor = System.Drawing.Color.Black;
            lblLastName.Location = new System.Drawing.Point(419, 66);
            lblLastName.Name = "lblLastName";
            lblLastName.Size = new System.Drawing.Size(79, 20);
            lblLastName.TabIndex = 2;
            lblLastName.Text = "Last Name";
            // 
            // lblUserName
            // 
            lblUserName.AutoSize = true;
            lblUserName.ForeColor = System.Drawing.Color.Black;
            lblUserName.Location = new System.Drawing.Point(852, 66);
            lblUserName.Name = "lblUserName";
            lblUserName.Size = new System.Drawing.Size(78, 20);
            lblUserName.TabIndex = 3;
            lblUserName.Text = "UserName";
            // 
            // lblPassword
            // 
            lblPassword.AutoSize = true;
            lblPassword.ForeColor = System.Drawing.Color.Black;
            lblPassword.Location = new System.Drawing.Point(44, 112);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new System.Drawing.Size(70, 20);
            lblPassword.TabIndex = 4;
            lblPassword.Text = "Password";
            // 
            // lblConfirmPassword
            // 
            lblConfirmPassword.AutoSize = true;
            lblConfirmPassword.ForeColor = System.Drawing.Color.Black;
            lblConfirmPassword.Location = new System.Drawing.Point(419, 112);
            lblConfirmPassword.Name = "lblConfirmPassword";
            lblConfirmPassword.Size = new System.Drawing.Size(127, 20);
            lblConfirmPassword.TabIndex = 5;
            lblConfirmPassword.Text = "Confirm Password";
            // 
            // lblPhoneNumber
            // 
            lblPhoneNumber.AutoSize = true;
            lblPhoneNumber.ForeColor = System.Drawing.Color.Black;
            lblPhoneNumber.Location = new System.Drawing.Point(852, 112);
            lblPhoneNumber.Name = "lblPhoneNumber";
            lblPhoneNumber.Size = new System.Drawing.Size(108, 20);
            lblPhoneNumber.TabIndex = 6;
            lblPhoneNumber.Text = "Phone Number";
            // 
            // lblEmailAddress
            // 
            lblEmailAddress.AutoSize = true;
            lblEmailAddress.ForeColor = System.Drawing.Color.Black;
            lblEmailAddress.Location = new System.Drawing.Point(44, 171);
            lblEmailAddress.Name = "lblEmailAddress";
            lblEmailAddress.Size = new System.Drawing.Size(103, 20);
            lblEmailAddress.TabIndex = 7;
            lblEmailAddress.Text = "Email Address";
            // 
            // lblRole
            // 
            lblRole.AutoSize = true;
            lblRole.ForeColor = System.Drawing.Color.Black;
            lblRole.Location = new System.Drawing.Point(3, 3);
            lblRole.Name = "lblRole";
            lblRole.Size = new System.Drawing.Size(39, 20);
            lblRole.TabIndex = 8;
            lblRole.Text = "Role";
            // 
            // txtfirstname
            // 
            txtfirstname.Font = new System.Drawing.Font("Segoe UI", 12F);
            txtfirstname.Location = new System.Drawing.Point(153, 56);
            txtfirstname.Name = "txtfirstname";
            txtfirstname.Size = new System.Drawing.Size(231, 34);
            txtfirstname.TabIndex = 9;
            txtfirstname.TextChanged += txtfirstname_TextChanged;
            // 
            // txtlastname
            // 
            txtlastname.Font = new System.Drawing.Font("Segoe UI", 12F);
            txtlastname.Location = new System.Drawing.Point(568, 56);
            txtlastname.Name = "txtlastname";
            txtlastname.Size = new System.Drawing.Size(231, 34);
            txtlastname.TabIndex = 10;
            txtlastname.TextChanged += txtlastname_TextChanged;
            // 
            // txtusername
            // 
            txtusername.Font = new System.Drawing.Font("Segoe UI", 12F);
            txtusername.Location = new System.Drawing.Point(973, 56);
            txtusername.Name = "txtusername";
            txtusername.Size = new System.Drawing.Size(231, 34);
            txtusername.TabIndex = 11;
            // 
            // txtphonenumber
            // 
            txtphonenumber.Font = new System.Drawing.Font("Segoe UI", 12F);
            txtphonenumber.Location = new System.Drawing.Point(973, 102);
            txtphonenumber.Name = "txtphonenumber";
            txtphonenumber.Size = new System.Drawing.Size(231, 34);
            txtphonenumber.TabIndex = 14;
            // 
            // txtemailaddress
            // 
            txtemailaddress.Font = new System.Drawing.Font("Segoe UI", 12F);
            txtemailaddress.Location = new System.Drawing.Point(153, 161);
            txtemailaddress.Name = "txtemailaddress";
            txtemailaddress.Size = new System.Drawing.Size(231, 34);
            txtemailaddress.TabIndex = 15;
            // 
            // cmbrole
            // 
            cmbrole.Font = new System.Drawing.Font("Segoe UI", 12F);
            cmbrole.FormattingEnabled = true;
            cmbrole.Items.AddRange(new object[] { "Admin", "Customer" });
            cmbrole.Location = new System.Drawing.Point(149, 2);
            cmbrole.Name = "cmbrole";
            cmbrole.Size = new System.Drawing.Size(231, 36);
            cmbrole.TabIndex = 16;
            // 
            // btnsave
            // 
            btnsave.BackColor = System.Drawing.Color.FromArgb(138, 90, 13);
            btnsave.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnsave.ForeColor = System.Drawing.Color.White;
            btnsave.Location = new System.Drawing.Point(44, 284);
            btnsave.Name = "btnsave";
            btnsave.Size = new System.Drawing.Size(118, 44);
            btnsave.TabIndex = 17;
            btnsave.Text = "Save";
            btnsave.UseVisualStyleBackColor = false;
            btnsave.Click += btnsave_Click;
            // 
            // btnclear
            // 
            btnclear.BackColor = System.Drawing.Color.FromArgb(241, 243, 245);
            btnclear.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnclear.ForeColor = System.Drawing.Color.Black;
            btnclear.Location = new System.Drawing.Point(211, 284);
            btnclear.Name = "btnclear";
            btnclear.Size = new System.Drawing.Size(118, 44);
            btnclear.TabIndex = 18;
            btnclear.Text = "Clear";
            btnclear.UseVisualStyleBackColor = false;
            btnclear.Click += btnclear_Click;
            // 
            // usersDataGridView
            // 
            usersDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            usersDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            usersDataGridView.Location = new System.Drawing.Point(44, 371);
            usersDataGridView.Name = "usersDataGridView";
            usersDataGridView.RowHeadersWidth = 51;
            usersDataGridView.Size = new System.Drawing.Size(877, 188);
            usersDataGridView.TabIndex = 19;
            usersDataGridView.CellContentClick += usersDataGridView_CellClick;
            usersDataGridView.KeyDown += usersDataGridView_KeyDown;
            // 
            // pnlRole
            // 
            pnlRole.Controls.Add(cmbrole);
            pnlRole.Controls.Add(lblRole);
            pnlRole.Location = new System.Drawing.Point(419, 161);
            pnlRole.Name = "pnlRole";
            pnlRole.Size = new System.Drawing.Size(384, 77);
            pnlRole.TabIndex = 21;
            // 
            // CreateUserlbl
            // 
            CreateUserlbl.Anchor = System.Windows.Forms.AnchorStyles.None;
            CreateUserlbl.AutoSize = true;
            CreateUserlbl.Font = new System.Drawing.Font("Segoe UI", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            CreateUserlbl.ForeColor = System.Drawing.Color.Black;
            CreateUserlbl.Location = new System.Drawing.Point(667, 9);
            CreateUserlbl.Name = "CreateUserlbl";
            CreateUserlbl.Size = new System.Drawing.Size(136, 31);
            CreateUserlbl.TabIndex = 22;
            CreateUserlbl.Text = "Create User";
            CreateUserlbl.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            CreateUserlbl.Click += CreateUserlbl_Click;
            // 
            // UserRegisterForm
            // 
            AcceptButton = btnsave;
            AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(1327, 765);
            Controls.Add(CreateUserlbl);
            Controls.Add(pnlRole);
            Controls.Add(usersDataGridView);
            Controls.Add(btnclear);
            Controls.Add(btnsave);
            Controls.Add(txtemailaddress);
            Controls.Add(txtphonenumber);
            Controls.Add(txtusername);
            Controls.Add(txtlastname);
            Controls.Add(txtfirstname);
            Controls.Add(lblEmailAddress);
            Controls.Add(lblPhoneNumber);
            Controls.Add(lblConfirmPassword);
            Controls.Add(lblPassword);
            Controls.Add(lblUserName);
            Controls.Add(lblLastName);
            Controls.Add(lblFirstName);
            Controls.Add(lblCreateNewUser);
            Name = "UserRegisterForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Create New User";
            ((System.ComponentModel.ISupportInitialize)usersDataGridView).EndInit();
            pnlRole.ResumeLayout(false);
            pnlRole.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.Label lblCreateNewUser;
        private System.Windows.Forms.Label lblFirstName;
        private System.Windows.Forms.Label lblLastName;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblConfirmPassword;
        private System.Windows.Forms.Label lblPhoneNumber;
        private System.Windows.Forms.Label lblEmailAddress;
        private System.Windows.Forms.Label lblRole;
        private System.Windows.Forms.TextBox txtfirstname;
        private System.Windows.Forms.TextBox txtlastname;
        private System.Windows.Forms.TextBox txtusername;
        private System.Windows.Forms.TextBox txtphonenumber;
        private System.Windows.Forms.TextBox txtemailaddress;
        private System.Windows.Forms.ComboBox cmbrole;
        private System.Windows.Forms.Button btnsave;
        private System.Windows.Forms.Button btnclear;
        private System.Windows.Forms.DataGridView usersDataGridView;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlRole;
        private System.Windows.Forms.Label CreateUserlbl;
    }
}
