namespace GoldSmith
{
    partial class OtpForm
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
            OtpFormlbl = new Label();
            lblMobileNumber = new Label();
            txtMobileNumber = new TextBox();
            btnSendCode = new Button();
            lblCode = new Label();
            txtCode = new TextBox();
            btnVerify = new Button();
            lblStatus = new Label();
            SuspendLayout();
            // 
            // OtpFormlbl
            // 
            OtpFormlbl.Anchor = AnchorStyles.None;
            OtpFormlbl.AutoSize = true;
            OtpFormlbl.Font = new Font("Segoe UI", 13.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            OtpFormlbl.ForeColor = Color.Black;
            OtpFormlbl.Location = new Point(490, 9);
            OtpFormlbl.Name = "OtpFormlbl";
            OtpFormlbl.Size = new Size(254, 31);
            OtpFormlbl.TabIndex = 6;
            OtpFormlbl.Text = "Verify Mobile Number";
            OtpFormlbl.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblMobileNumber
            // 
            lblMobileNumber.AutoSize = true;
            lblMobileNumber.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblMobileNumber.ForeColor = Color.Black;
            lblMobileNumber.Location = new Point(36, 92);
            lblMobileNumber.Name = "lblMobileNumber";
            lblMobileNumber.Size = new Size(118, 20);
            lblMobileNumber.TabIndex = 7;
            lblMobileNumber.Text = "Mobile Number";
            // 
            // txtMobileNumber
            // 
            txtMobileNumber.Font = new Font("Segoe UI", 12F);
            txtMobileNumber.Location = new Point(210, 82);
            txtMobileNumber.MaxLength = 16;
            txtMobileNumber.Name = "txtMobileNumber";
            txtMobileNumber.Size = new Size(226, 34);
            txtMobileNumber.TabIndex = 0;
            // 
            // btnSendCode
            // 
            btnSendCode.BackColor = Color.FromArgb(138, 90, 13);
            btnSendCode.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSendCode.ForeColor = Color.White;
            btnSendCode.Location = new Point(470, 78);
            btnSendCode.Name = "btnSendCode";
            btnSendCode.Size = new Size(118, 44);
            btnSendCode.TabIndex = 1;
            btnSendCode.Text = "Send Code";
            btnSendCode.UseVisualStyleBackColor = false;
            btnSendCode.Click += btnSendCode_Click;
            // 
            // lblCode
            // 
            lblCode.AutoSize = true;
            lblCode.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblCode.ForeColor = Color.Black;
            lblCode.Location = new Point(36, 160);
            lblCode.Name = "lblCode";
            lblCode.Size = new Size(111, 20);
            lblCode.TabIndex = 8;
            lblCode.Text = "Code Received";
            // 
            // txtCode
            // 
            txtCode.Font = new Font("Segoe UI", 12F);
            txtCode.Location = new Point(210, 150);
            txtCode.MaxLength = 6;
            txtCode.Name = "txtCode";
            txtCode.Size = new Size(226, 34);
            txtCode.TabIndex = 2;
            // 
            // btnVerify
            // 
            btnVerify.BackColor = Color.FromArgb(138, 90, 13);
            btnVerify.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnVerify.ForeColor = Color.White;
            btnVerify.Location = new Point(470, 146);
            btnVerify.Name = "btnVerify";
            btnVerify.Size = new Size(118, 44);
            btnVerify.TabIndex = 3;
            btnVerify.Text = "Verify";
            btnVerify.UseVisualStyleBackColor = false;
            btnVerify.Click += btnVerify_Click;
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblStatus.ForeColor = Color.Black;
            lblStatus.Location = new Point(36, 220);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(0, 20);
            lblStatus.TabIndex = 9;
            // 
            // OtpForm
            // 
            AutoScaleDimensions = new SizeF(120F, 120F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(1234, 692);
            Controls.Add(lblStatus);
            Controls.Add(btnVerify);
            Controls.Add(txtCode);
            Controls.Add(lblCode);
            Controls.Add(btnSendCode);
            Controls.Add(txtMobileNumber);
            Controls.Add(lblMobileNumber);
            Controls.Add(OtpFormlbl);
            Name = "OtpForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Verify Mobile Number";
            Load += OtpForm_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        private Label OtpFormlbl;
        private Label lblMobileNumber;
        private TextBox txtMobileNumber;
        private Button btnSendCode;
        private Label lblCode;
        private TextBox txtCode;
        private Button btnVerify;
        private Label lblStatus;
    }
}
