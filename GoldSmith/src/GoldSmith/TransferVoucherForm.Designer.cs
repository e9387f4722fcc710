namespace GoldSmith
{
    partial class TransferVoucherForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            lblVousher = new System.Windows.Forms.Label();
            btnNewVoucher = new System.Windows.Forms.Button();
            lblDate = new System.Windows.Forms.Label();
            dtpDate = new System.Windows.Forms.DateTimePicker();
            lblSeries = new System.Windows.Forms.Label();
            cmbSerise = new System.Windows.Forms.ComboBox();
            label2 = new System.Windows.Forms.Label();
            txtVoucherNo = new System.Windows.Forms.TextBox();
            dgvTransferVoucher = new System.Windows.Forms.DataGridView();
            Type = new System.Windows.Forms.DataGridViewComboBoxColumn();
            PartyName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            SubAccount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Balance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Debit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Credit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Narration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            lblCommonNarration = new System.Windows.Forms.Label();
            txtCommonNarration = new System.Windows.Forms.TextBox();
            lblClosingBalance = new System.Windows.Forms.Label();
            txtClosingBalance = new System.Windows.Forms.TextBox();
            btnSave = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            btnPrint = new System.Windows.Forms.Button();
            btnPrevious = new System.Windows.Forms.Button();
            btnNext = new System.Windows.Forms.Button();
            lblTotal = new System.Windows.Forms.Label();
            txtTotalDebit = new System.Windows.Forms.TextBox();
            txtTotalCredit = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)dgvTransferVoucher).BeginInit();
            SuspendLayout();
            // 
            // lblVousher
            // 
            lblVousher.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblVousher.AutoSize = true;
            lblVousher.Font = new System.Drawing.Font("Segoe UI", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblVousher.ForeColor = System.Drawing.Color.Black;
            lblVousher.Location = new System.Drawing.Point(417, 20);
            lblVousher.Name = "lblVousher";
            lblVousher.Size = new System.Drawing.Size(242, 31);
            lblVousher.TabIndex = 0;
            lblVousher.Text = "TRANSFER VOUCHER";
            lblVousher.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnNewVoucher
            // 
            btnNewVoucher.BackColor = System.Drawing.Color.RoyalBlue;
            btnNewVoucher.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnNewVoucher.ForeColor = System.Drawing.Color.White;
            btnNewVoucher.Location = new System.Drawing.Point(934, 20);
            btnNewVoucher.Name = "btnNewVoucher";
            btnNewVoucher.Size = new System.Drawing.Size(140, 50);
            btnNewVoucher.TabIndex = 1;
            btnNewVoucher.Text = "📝 New Voucher";
            btnNewVoucher.UseVisualStyleBackColor = false;
            btnNewVoucher.Click += btnNewVoucher_Click;
            // 
            // lblDate
            // 
            lblDate.AutoSize = true;
            lblDate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblDate.ForeColor = System.Drawing.Color.Black;
            lblDate.Location = new System.Drawing.Point(23, 120);
            lblDate.Name = "lblDate";
            lblDate.Size = new System.Drawing.Size(42, 20);
            lblDate.TabIndex = 2;
            lblDate.Text = "Date";
            // 
            // dtpDate
            // 
            dtpDate.CustomFormat = "dd/MM/yyyy";
            dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpDate.Location = new System.Drawing.Point(85, 117);
            dtpDate.Name = "dtpDate";
            dtpDate.Size = new System.Drawing.Size(120, 27);
            dtpDate.TabIndex = 2;
            // 
            // lblSeries
            // 
            lblSeries.AutoSize = true;
            lblSeries.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblSeries.ForeColor = System.Drawing.Color.Black;
            lblSeries.Location = new System.Drawing.Point(401, 120);
            lblSeries.Name = "lblSeries";
            lblSeries.Size = new System.Drawing.Size(50, 20);
            lblSeries.TabIndex = 4;
            lblSeries.Text = "Series";
            // 
            // cmbSerise
            // 
            cmbSerise.FormattingEnabled = true;
            cmbSerise.Items.AddRange(new object[] { "Transfer", "Receipt", "Payment", "Contra" });
            cmbSerise.Location = new System.Drawing.Point(495, 117);
            cmbSerise.Name = "cmbSerise";
            cmbSerise.Size = new System.Drawing.Size(151, 28);
            cmbSerise.TabIndex = 3;
            cmbSerise.SelectedIndexChanged += cmbSerise_SelectedIndexChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label2.ForeColor = System.Drawing.Color.Black;
            label2.Location = new System.Drawing.Point(797, 122);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(95, 20);
            label2.TabIndex = 6;
            label2.Text = "Voucher No.";
            // 
            // txtVoucherNo
            // 
            txtVoucherNo.Location = new System.Drawing.Point(939, 118);
            txtVoucherNo.Name = "txtVoucherNo";
            txtVoucherNo.Size = new System.Drawing.Size(135, 27);
            txtVoucherNo.TabIndex = 4;
            txtVoucherNo.KeyDown += txtVoucherNo_KeyDown;
            // 
            // dgvTransferVoucher
            // 
            dgvTransferVoucher.BackgroundColor = System.Drawing.Color.MistyRose;
            dgvTransferVoucher.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvTransferVoucher.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Type, PartyName, SubAccount, Balance, Debit, Credit, Narration });
            dgvTransferVoucher.GridColor = System.Drawing.Color.MistyRose;
            dgvTransferVoucher.Location = new System.Drawing.Point(24, 181);
            dgvTransferVoucher.Name = "dgvTransferVoucher";
            dgvTransferVoucher.RowHeadersWidth = 51;
            dgvTransferVoucher.Size = new System.Drawing.Size(1050, 240);
            dgvTransferVoucher.TabIndex = 5;
            dgvTransferVoucher.CellContentClick += dgvTransferVoucher_CellContentClick;
            dgvTransferVoucher.PreviewKeyDown += dgvTransferVoucher_PreviewKeyDown_1;
            // 
            // Type
            // 
            dataGridViewCellStyle1.NullValue = "Dr";
            Type.DefaultCellStyle = dataGridViewCellStyle1;
            Type.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            Type.HeaderText = "Type";
            Type.Items.AddRange(new object[] { "Dr", "Cr" });
            Type.MinimumWidth = 6;
            Type.Name = "Type";
            Type.Width = 62;
            // 
            // PartyName
            // 
            PartyName.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            PartyName.HeaderText = "Party Name";
            PartyName.MinimumWidth = 6;
            PartyName.Name = "PartyName";
            PartyName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            PartyName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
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
            lblCommonNarration.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblCommonNarration.ForeColor = System.Drawing.Color.Black;
            lblCommonNarration.Location = new System.Drawing.Point(24, 476);
            lblCommonNarration.Name = "lblCommonNarration";
            lblCommonNarration.Size = new System.Drawing.Size(145, 20);
            lblCommonNarration.TabIndex = 9;
            lblCommonNarration.Text = "Common Narration";
            // 
            // txtCommonNarration
            // 
            txtCommonNarration.Location = new System.Drawing.Point(24, 510);
            txtCommonNarration.Multiline = true;
            txtCommonNarration.Name = "txtCommonNarration";
            txtCommonNarration.Size = new System.Drawing.Size(432, 107);
            txtCommonNarration.TabIndex = 8;
            // 
            // lblClosingBalance
            // 
            lblClosingBalance.AutoSize = true;
            lblClosingBalance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblClosingBalance.ForeColor = System.Drawing.Color.Black;
            lblClosingBalance.Location = new System.Drawing.Point(928, 557);
            lblClosingBalance.Name = "lblClosingBalance";
            lblClosingBalance.Size = new System.Drawing.Size(118, 20);
            lblClosingBalance.TabIndex = 11;
            lblClosingBalance.Text = "Closing Balance";
            // 
            // txtClosingBalance
            // 
            txtClosingBalance.Location = new System.Drawing.Point(928, 590);
            txtClosingBalance.Name = "txtClosingBalance";
            txtClosingBalance.ReadOnly = true;
            txtClosingBalance.Size = new System.Drawing.Size(146, 27);
            txtClosingBalance.TabIndex = 9;
            txtClosingBalance.Text = "0.00";
            // 
            // btnSave
            // 
            btnSave.BackColor = System.Drawing.Color.RoyalBlue;
            btnSave.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnSave.ForeColor = System.Drawing.Color.White;
            btnSave.Location = new System.Drawing.Point(23, 694);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(80, 40);
            btnSave.TabIndex = 10;
            btnSave.Text = "💾 Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // btnCancel
            // 
            btnCancel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnCancel.ForeColor = System.Drawing.Color.Black;
            btnCancel.Location = new System.Drawing.Point(122, 694);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(100, 40);
            btnCancel.TabIndex = 11;
            btnCancel.Text = " Clear";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnPrint
            // 
            btnPrint.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnPrint.ForeColor = System.Drawing.Color.Black;
            btnPrint.Location = new System.Drawing.Point(246, 694);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new System.Drawing.Size(80, 40);
            btnPrint.TabIndex = 12;
            btnPrint.Text = "🖨 Print";
            btnPrint.UseVisualStyleBackColor = true;
            btnPrint.Click += btnPrint_Click;
            // 
            // btnPrevious
            // 
            btnPrevious.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnPrevious.ForeColor = System.Drawing.Color.Black;
            btnPrevious.Location = new System.Drawing.Point(829, 694);
            btnPrevious.Name = "btnPrevious";
            btnPrevious.Size = new System.Drawing.Size(100, 40);
            btnPrevious.TabIndex = 13;
            btnPrevious.Text = "« Previous";
            btnPrevious.UseVisualStyleBackColor = true;
            btnPrevious.Click += btnPrevious_Click;
            // 
            // btnNext
            // 
            btnNext.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnNext.ForeColor = System.Drawing.Color.Black;
            btnNext.Location = new System.Drawing.Point(980, 694);
            btnNext.Name = "btnNext";
            btnNext.Size = new System.Drawing.Size(100, 40);
            btnNext.TabIndex = 14;
            btnNext.Text = "Next »";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += btnNext_Click;
            // 
            // lblTotal
            // 
            lblTotal.AutoSize = true;
            lblTotal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTotal.ForeColor = System.Drawing.Color.Black;
            lblTotal.Location = new System.Drawing.Point(495, 437);
            lblTotal.Name = "lblTotal";
            lblTotal.Size = new System.Drawing.Size(44, 20);
            lblTotal.TabIndex = 18;
            lblTotal.Text = "Total";
            // 
            // txtTotalDebit
            // 
            txtTotalDebit.Location = new System.Drawing.Point(588, 434);
            txtTotalDebit.Name = "txtTotalDebit";
            txtTotalDebit.ReadOnly = true;
            txtTotalDebit.Size = new System.Drawing.Size(90, 27);
            txtTotalDebit.TabIndex = 6;
            txtTotalDebit.Text = "0.00";
            // 
            // txtTotalCredit
            // 
            txtTotalCredit.Location = new System.Drawing.Point(705, 434);
            txtTotalCredit.Name = "txtTotalCredit";
            txtTotalCredit.ReadOnly = true;
            txtTotalCredit.Size = new System.Drawing.Size(90, 27);
            txtTotalCredit.TabIndex = 7;
            txtTotalCredit.Text = "0.00";
            // 
            // TransferVoucherForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            BackColor = System.Drawing.Color.MistyRose;
            ClientSize = new System.Drawing.Size(1100, 800);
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
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "TransferVoucherForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Transfer Voucher";
            Load += TransferVoucherForm_Load;
            ((System.ComponentModel.ISupportInitialize)dgvTransferVoucher).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.Label lblVousher;
        private System.Windows.Forms.Button btnNewVoucher;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label lblSeries;
        private System.Windows.Forms.ComboBox cmbSerise;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtVoucherNo;
        private System.Windows.Forms.DataGridView dgvTransferVoucher;
        private System.Windows.Forms.Label lblCommonNarration;
        private System.Windows.Forms.TextBox txtCommonNarration;
        private System.Windows.Forms.Label lblClosingBalance;
        private System.Windows.Forms.TextBox txtClosingBalance;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.TextBox txtTotalDebit;
        private System.Windows.Forms.TextBox txtTotalCredit;
        private System.Windows.Forms.DataGridViewComboBoxColumn Type;
        private System.Windows.Forms.DataGridViewComboBoxColumn PartyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SubAccount;
        private System.Windows.Forms.DataGridViewTextBoxColumn Balance;
        private System.Windows.Forms.DataGridViewTextBoxColumn Debit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Credit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Narration;
    }
}
