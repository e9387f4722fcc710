namespace GoldSmith
{
    partial class PaymentVoucherForm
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
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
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
            lblVousher.Anchor = AnchorStyles.None;
            lblVousher.AutoSize = true;
            lblVousher.Font = new Font("Segoe UI", 13.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblVousher.ForeColor = Color.Black;
            lblVousher.ImageAlign = ContentAlignment.TopCenter;
            lblVousher.Location = new Point(417, 20);
            lblVousher.Name = "lblVousher";
            lblVousher.Size = new Size(234, 31);
            lblVousher.TabIndex = 0;
            lblVousher.Text = "PAYMENT VOUCHER";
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
            cmbSerise.Items.AddRange(new object[] { "Payment", "Receipt", "Transfer", "Contra" });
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
            dataGridViewCellStyle1.NullValue = "Dr";
            Type.DefaultCellStyle = dataGridViewCellStyle1;
            Type.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            Type.HeaderText = "Type";
            Type.Items.AddRange(new object[] { "Dr", "Cr" });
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
            // PaymentVoucherForm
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
            Name = "PaymentVoucherForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Payment Voucher";
            Load += PaymentVoucherForm_Load;
            ((System.ComponentModel.ISupportInitialize)dgvTransferVoucher).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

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
    }
}
