namespace GoldSmith
{
    partial class PurchaseVoucherForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            lblVousher = new System.Windows.Forms.Label();
            btnNewAccount = new System.Windows.Forms.Button();
            lblDate = new System.Windows.Forms.Label();
            dtpDate = new System.Windows.Forms.DateTimePicker();
            lblAccount = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            txtVoucherNo = new System.Windows.Forms.TextBox();
            dgvSalesVoucher = new System.Windows.Forms.DataGridView();
            SerialNumb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Product = new System.Windows.Forms.DataGridViewTextBoxColumn();
            PurityStamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Quantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Rate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            HSN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            TaxRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            TaxAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            AmountInclTax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            btnSave = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            btnPrint = new System.Windows.Forms.Button();
            btnPrevious = new System.Windows.Forms.Button();
            btnNext = new System.Windows.Forms.Button();
            cmbAccount = new System.Windows.Forms.ComboBox();
            dgvBillSundry = new System.Windows.Forms.DataGridView();
            SeriealNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Particulars = new System.Windows.Forms.DataGridViewComboBoxColumn();
            Percentage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            SundaryAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            txtTotalAmountExclTax = new System.Windows.Forms.TextBox();
            txtTotalAmountInclTax = new System.Windows.Forms.TextBox();
            txtFinalTotal = new System.Windows.Forms.TextBox();
            txtNarration = new System.Windows.Forms.TextBox();
            lblNarration = new System.Windows.Forms.Label();
            lblFinalTotalAmount = new System.Windows.Forms.Label();
            txtTotalTaxAmount = new System.Windows.Forms.TextBox();
            btnSaleReturn = new System.Windows.Forms.Button();
            btnReceipt = new System.Windows.Forms.Button();
            btnNewVoucher = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)dgvSalesVoucher).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvBillSundry).BeginInit();
            SuspendLayout();
            // 
            // lblVousher
            // 
            lblVousher.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblVousher.AutoSize = true;
            lblVousher.Font = new System.Drawing.Font("Segoe UI", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblVousher.ForeColor = System.Drawing.Color.Black;
            lblVousher.Location = new System.Drawing.Point(594, 20);
            lblVousher.Name = "lblVousher";
            lblVousher.Size = new System.Drawing.Size(247, 31);
            lblVousher.TabIndex = 0;
            lblVousher.Text = "PURCHASE VOUCHER";
            lblVousher.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnNewAccount
            // 
            btnNewAccount.BackColor = System.Drawing.Color.RoyalBlue;
            btnNewAccount.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnNewAccount.ForeColor = System.Drawing.Color.White;
            btnNewAccount.Location = new System.Drawing.Point(1234, 20);
            btnNewAccount.Name = "btnNewAccount";
            btnNewAccount.Size = new System.Drawing.Size(140, 50);
            btnNewAccount.TabIndex = 1;
            btnNewAccount.Text = "📝 New Account";
            btnNewAccount.UseVisualStyleBackColor = false;
            btnNewAccount.Click += btnNewAccount_Click;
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
            dtpDate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpDate.Location = new System.Drawing.Point(85, 117);
            dtpDate.Name = "dtpDate";
            dtpDate.Size = new System.Drawing.Size(120, 27);
            dtpDate.TabIndex = 2;
            // 
            // lblAccount
            // 
            lblAccount.AutoSize = true;
            lblAccount.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblAccount.ForeColor = System.Drawing.Color.Black;
            lblAccount.Location = new System.Drawing.Point(515, 120);
            lblAccount.Name = "lblAccount";
            lblAccount.Size = new System.Drawing.Size(67, 20);
            lblAccount.TabIndex = 4;
            lblAccount.Text = "Account";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label2.ForeColor = System.Drawing.Color.Black;
            label2.Location = new System.Drawing.Point(1070, 120);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(152, 20);
            label2.TabIndex = 6;
            label2.Text = "Voucher/Invoice No.";
            // 
            // txtVoucherNo
            // 
            txtVoucherNo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtVoucherNo.Location = new System.Drawing.Point(1239, 117);
            txtVoucherNo.Name = "txtVoucherNo";
            txtVoucherNo.Size = new System.Drawing.Size(135, 27);
            txtVoucherNo.TabIndex = 4;
            txtVoucherNo.KeyDown += txtVoucherNo_KeyDown;
            // 
            // dgvSalesVoucher
            // 
            dgvSalesVoucher.BackgroundColor = System.Drawing.Color.MistyRose;
            dgvSalesVoucher.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSalesVoucher.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { SerialNumb, Product, PurityStamp, Unit, Quantity, Rate, Amount, HSN, TaxRate, TaxAmount, AmountInclTax });
            dgvSalesVoucher.GridColor = System.Drawing.Color.MistyRose;
            dgvSalesVoucher.Location = new System.Drawing.Point(24, 181);
            dgvSalesVoucher.Name = "dgvSalesVoucher";
            dgvSalesVoucher.RowHeadersWidth = 51;
            dgvSalesVoucher.Size = new System.Drawing.Size(1350, 240);
            dgvSalesVoucher.TabIndex = 5;
            // 
            // SerialNumb
            // 
            SerialNumb.HeaderText = "S.N.";
            SerialNumb.MinimumWidth = 6;
            SerialNumb.Name = "SerialNumb";
            SerialNumb.Width = 40;
            // 
            // Product
            // 
            Product.HeaderText = "Product";
            Product.MinimumWidth = 6;
            Product.Name = "Product";
            Product.Width = 230;
            // 
            // PurityStamp
            // 
            PurityStamp.HeaderText = "Purity/Stamp";
            PurityStamp.MinimumWidth = 6;
            PurityStamp.Name = "PurityStamp";
            PurityStamp.Width = 140;
            // 
            // Unit
            // 
            Unit.HeaderText = "Unit";
            Unit.MinimumWidth = 6;
            Unit.Name = "Unit";
            Unit.Width = 85;
            // 
            // Quantity
            // 
            Quantity.HeaderText = "Quantity";
            Quantity.MinimumWidth = 6;
            Quantity.Name = "Quantity";
            Quantity.Width = 93;
            // 
            // Rate
            // 
            Rate.HeaderText = "Rate";
            Rate.MinimumWidth = 6;
            Rate.Name = "Rate";
            Rate.Width = 90;
            // 
            // Amount
            // 
            Amount.HeaderText = "Amount (Excl. Tax)";
            Amount.MinimumWidth = 6;
            Amount.Name = "Amount";
            Amount.Width = 140;
            // 
            // HSN
            // 
            HSN.HeaderText = "HSN";
            HSN.MinimumWidth = 6;
            HSN.Name = "HSN";
            HSN.Width = 125;
            // 
            // TaxRate
            // 
            TaxRate.HeaderText = "Tax Rate %";
            TaxRate.MinimumWidth = 6;
            TaxRate.Name = "TaxRate";
            TaxRate.Width = 120;
            // 
            // TaxAmount
            // 
            TaxAmount.HeaderText = "Tax Amount";
            TaxAmount.MinimumWidth = 6;
            TaxAmount.Name = "TaxAmount";
            TaxAmount.Width = 120;
            // 
            // AmountInclTax
            // 
            AmountInclTax.HeaderText = "Amount (Incl. Tax)";
            AmountInclTax.MinimumWidth = 6;
            AmountInclTax.Name = "AmountInclTax";
            AmountInclTax.Width = 140;
            // 
            // btnSave
            // 
            btnSave.BackColor = System.Drawing.Color.RoyalBlue;
            btnSave.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnSave.ForeColor = System.Drawing.Color.White;
            btnSave.Location = new System.Drawing.Point(23, 721);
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
            btnCancel.Location = new System.Drawing.Point(120, 721);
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
            btnPrint.Location = new System.Drawing.Point(247, 721);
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
            btnPrevious.Location = new System.Drawing.Point(1137, 721);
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
            btnNext.Location = new System.Drawing.Point(1274, 721);
            btnNext.Name = "btnNext";
            btnNext.Size = new System.Drawing.Size(100, 40);
            btnNext.TabIndex = 14;
            btnNext.Text = "Next »";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += btnNext_Click;
            // 
            // cmbAccount
            // 
            cmbAccount.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmbAccount.FormattingEnabled = true;
            cmbAccount.Location = new System.Drawing.Point(611, 115);
            cmbAccount.Name = "cmbAccount";
            cmbAccount.Size = new System.Drawing.Size(249, 28);
            cmbAccount.TabIndex = 3;
            // 
            // dgvBillSundry
            // 
            dgvBillSundry.BackgroundColor = System.Drawing.Color.MistyRose;
            dgvBillSundry.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvBillSundry.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { SeriealNumber, Particulars, Percentage, SundaryAmount });
            dgvBillSundry.GridColor = System.Drawing.Color.MistyRose;
            dgvBillSundry.Location = new System.Drawing.Point(704, 471);
            dgvBillSundry.Name = "dgvBillSundry";
            dgvBillSundry.RowHeadersWidth = 51;
            dgvBillSundry.Size = new System.Drawing.Size(670, 188);
            dgvBillSundry.TabIndex = 15;
            // 
            // SeriealNumber
            // 
            SeriealNumber.HeaderText = "S.N.";
            SeriealNumber.MinimumWidth = 6;
            SeriealNumber.Name = "SeriealNumber";
            SeriealNumber.Width = 40;
            // 
            // Particulars
            // 
            Particulars.HeaderText = "Particulars";
            Particulars.MinimumWidth = 6;
            Particulars.Name = "Particulars";
            Particulars.Width = 327;
            // 
            // Percentage
            // 
            Percentage.HeaderText = "Percentage(%)";
            Percentage.MinimumWidth = 6;
            Percentage.Name = "Percentage";
            Percentage.Width = 125;
            // 
            // SundaryAmount
            // 
            SundaryAmount.HeaderText = "Amount";
            SundaryAmount.MinimumWidth = 6;
            SundaryAmount.Name = "SundaryAmount";
            SundaryAmount.Width = 150;
            // 
            // txtTotalAmountExclTax
            // 
            txtTotalAmountExclTax.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtTotalAmountExclTax.Location = new System.Drawing.Point(715, 427);
            txtTotalAmountExclTax.Name = "txtTotalAmountExclTax";
            txtTotalAmountExclTax.ReadOnly = true;
            txtTotalAmountExclTax.Size = new System.Drawing.Size(135, 27);
            txtTotalAmountExclTax.TabIndex = 16;
            // 
            // txtTotalAmountInclTax
            // 
            txtTotalAmountInclTax.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtTotalAmountInclTax.Location = new System.Drawing.Point(1220, 427);
            txtTotalAmountInclTax.Name = "txtTotalAmountInclTax";
            txtTotalAmountInclTax.ReadOnly = true;
            txtTotalAmountInclTax.Size = new System.Drawing.Size(135, 27);
            txtTotalAmountInclTax.TabIndex = 17;
            // 
            // txtFinalTotal
            // 
            txtFinalTotal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtFinalTotal.Location = new System.Drawing.Point(1210, 665);
            txtFinalTotal.Name = "txtFinalTotal";
            txtFinalTotal.ReadOnly = true;
            txtFinalTotal.Size = new System.Drawing.Size(135, 27);
            txtFinalTotal.TabIndex = 18;
            // 
            // txtNarration
            // 
            txtNarration.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtNarration.Location = new System.Drawing.Point(23, 494);
            txtNarration.Multiline = true;
            txtNarration.Name = "txtNarration";
            txtNarration.Size = new System.Drawing.Size(464, 95);
            txtNarration.TabIndex = 19;
            // 
            // lblNarration
            // 
            lblNarration.AutoSize = true;
            lblNarration.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblNarration.ForeColor = System.Drawing.Color.Black;
            lblNarration.Location = new System.Drawing.Point(23, 471);
            lblNarration.Name = "lblNarration";
            lblNarration.Size = new System.Drawing.Size(77, 20);
            lblNarration.TabIndex = 20;
            lblNarration.Text = "Narration";
            // 
            // lblFinalTotalAmount
            // 
            lblFinalTotalAmount.AutoSize = true;
            lblFinalTotalAmount.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblFinalTotalAmount.ForeColor = System.Drawing.Color.Black;
            lblFinalTotalAmount.Location = new System.Drawing.Point(917, 672);
            lblFinalTotalAmount.Name = "lblFinalTotalAmount";
            lblFinalTotalAmount.Size = new System.Drawing.Size(233, 20);
            lblFinalTotalAmount.TabIndex = 21;
            lblFinalTotalAmount.Text = "Total Amount (Incl. of all Taxes)";
            // 
            // txtTotalTaxAmount
            // 
            txtTotalTaxAmount.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtTotalTaxAmount.Location = new System.Drawing.Point(1096, 427);
            txtTotalTaxAmount.Name = "txtTotalTaxAmount";
            txtTotalTaxAmount.ReadOnly = true;
            txtTotalTaxAmount.Size = new System.Drawing.Size(110, 27);
            txtTotalTaxAmount.TabIndex = 22;
            // 
            // btnSaleReturn
            // 
            btnSaleReturn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnSaleReturn.ForeColor = System.Drawing.Color.Black;
            btnSaleReturn.Location = new System.Drawing.Point(347, 721);
            btnSaleReturn.Name = "btnSaleReturn";
            btnSaleReturn.Size = new System.Drawing.Size(130, 40);
            btnSaleReturn.TabIndex = 23;
            btnSaleReturn.Text = "📝 Sale Return";
            btnSaleReturn.UseVisualStyleBackColor = true;
            btnSaleReturn.Click += btnSaleReturn_Click;
            // 
            // btnReceipt
            // 
            btnReceipt.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnReceipt.ForeColor = System.Drawing.Color.Black;
            btnReceipt.Location = new System.Drawing.Point(501, 721);
            btnReceipt.Name = "btnReceipt";
            btnReceipt.Size = new System.Drawing.Size(100, 40);
            btnReceipt.TabIndex = 24;
            btnReceipt.Text = "📝 Receipt";
            btnReceipt.UseVisualStyleBackColor = true;
            btnReceipt.Click += btnReceipt_Click;
            // 
            // btnNewVoucher
            // 
            btnNewVoucher.BackColor = System.Drawing.Color.RoyalBlue;
            btnNewVoucher.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnNewVoucher.ForeColor = System.Drawing.Color.White;
            btnNewVoucher.Location = new System.Drawing.Point(1070, 20);
            btnNewVoucher.Name = "btnNewVoucher";
            btnNewVoucher.Size = new System.Drawing.Size(140, 50);
            btnNewVoucher.TabIndex = 25;
            btnNewVoucher.Text = "📝 New Voucher";
            btnNewVoucher.UseVisualStyleBackColor = false;
            btnNewVoucher.Click += btnNewVoucher_Click;
            // 
            // PurchaseVoucherForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            BackColor = System.Drawing.Color.MistyRose;
            ClientSize = new System.Drawing.Size(1398, 800);
            Controls.Add(btnNewVoucher);
            Controls.Add(btnReceipt);
            Controls.Add(btnSaleReturn);
            Controls.Add(txtTotalTaxAmount);
            Controls.Add(lblFinalTotalAmount);
            Controls.Add(lblNarration);
            Controls.Add(txtNarration);
            Controls.Add(txtFinalTotal);
            Controls.Add(txtTotalAmountInclTax);
            Controls.Add(txtTotalAmountExclTax);
            Controls.Add(dgvBillSundry);
            Controls.Add(cmbAccount);
            Controls.Add(btnNext);
            Controls.Add(btnPrevious);
            Controls.Add(btnPrint);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            Controls.Add(dgvSalesVoucher);
            Controls.Add(txtVoucherNo);
            Controls.Add(label2);
            Controls.Add(lblAccount);
            Controls.Add(dtpDate);
            Controls.Add(lblDate);
            Controls.Add(btnNewAccount);
            Controls.Add(lblVousher);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "PurchaseVoucherForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Purchase Voucher";
            Load += PurchaseVoucherForm_Load;
            ((System.ComponentModel.ISupportInitialize)dgvSalesVoucher).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvBillSundry).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblVousher;
        private System.Windows.Forms.Button btnNewAccount;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtVoucherNo;
        private System.Windows.Forms.DataGridView dgvSalesVoucher;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.DataGridViewTextBoxColumn SerialNumb;
        private System.Windows.Forms.DataGridViewTextBoxColumn Product;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurityStamp;
        private System.Windows.Forms.DataGridViewTextBoxColumn Unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Quantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn Rate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Amount;
        private System.Windows.Forms.DataGridViewTextBoxColumn HSN;
        private System.Windows.Forms.DataGridViewTextBoxColumn TaxRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn TaxAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn AmountInclTax;
        private System.Windows.Forms.ComboBox cmbAccount;
        private System.Windows.Forms.DataGridView dgvBillSundry;
        private System.Windows.Forms.TextBox txtTotalAmountExclTax;
        private System.Windows.Forms.TextBox txtTotalAmountInclTax;
        private System.Windows.Forms.TextBox txtFinalTotal;
        private System.Windows.Forms.TextBox txtNarration;
        private System.Windows.Forms.Label lblNarration;
        private System.Windows.Forms.Label lblFinalTotalAmount;
        private System.Windows.Forms.TextBox txtTotalTaxAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn SeriealNumber;
        private System.Windows.Forms.DataGridViewComboBoxColumn Particulars;
        private System.Windows.Forms.DataGridViewTextBoxColumn Percentage;
        private System.Windows.Forms.DataGridViewTextBoxColumn SundaryAmount;
        private System.Windows.Forms.Button btnSaleReturn;
        private System.Windows.Forms.Button btnReceipt;
        private System.Windows.Forms.Button btnNewVoucher;
    }
}
