namespace GoldSmith
{
    partial class SaleVoucherForm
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
            lblVousher = new Label();
            btnNewAccount = new Button();
            lblDate = new Label();
            dtpDate = new DateTimePicker();
            lblAccount = new Label();
            label2 = new Label();
            txtVoucherNo = new TextBox();
            dgvSalesVoucher = new DataGridView();
            SerialNumb = new DataGridViewTextBoxColumn();
            Product = new DataGridViewTextBoxColumn();
            PurityStamp = new DataGridViewTextBoxColumn();
            Unit = new DataGridViewTextBoxColumn();
            Quantity = new DataGridViewTextBoxColumn();
            Rate = new DataGridViewTextBoxColumn();
            Amount = new DataGridViewTextBoxColumn();
            HSN = new DataGridViewTextBoxColumn();
            TaxRate = new DataGridViewTextBoxColumn();
            TaxAmount = new DataGridViewTextBoxColumn();
            AmountInclTax = new DataGridViewTextBoxColumn();
            btnSave = new Button();
            btnCancel = new Button();
            btnPrint = new Button();
            btnPrevious = new Button();
            btnNext = new Button();
            cmbAccount = new ComboBox();
            dgvBillSundry = new DataGridView();
            SeriealNumber = new DataGridViewTextBoxColumn();
            Particulars = new DataGridViewComboBoxColumn();
            Percentage = new DataGridViewTextBoxColumn();
            SundaryAmount = new DataGridViewTextBoxColumn();
            txtTotalAmountExclTax = new TextBox();
            txtTotalAmountInclTax = new TextBox();
            txtFinalTotal = new TextBox();
            txtNarration = new TextBox();
            lblNarration = new Label();
            lblFinalTotalAmount = new Label();
            txtTotalTaxAmount = new TextBox();
            btnSaleReturn = new Button();
            btnReceipt = new Button();
            btnNewVoucher = new Button();
            ((System.ComponentModel.ISupportInitialize)dgvSalesVoucher).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvBillSundry).BeginInit();
            SuspendLayout();
            // 
            // lblVousher
            // 
            lblVousher.Anchor = AnchorStyles.None;
            lblVousher.AutoSize = true;
            lblVousher.Font = new Font("Segoe UI", 13.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblVousher.ForeColor = Color.Black;
            lblVousher.Location = new Point(594, 20);
            lblVousher.Name = "lblVousher";
            lblVousher.Size = new Size(194, 31);
            lblVousher.TabIndex = 0;
            lblVousher.Text = "SALES VOUCHER";
            lblVousher.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnNewAccount
            // 
            btnNewAccount.BackColor = Color.RoyalBlue;
            btnNewAccount.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnNewAccount.ForeColor = Color.White;
            btnNewAccount.Location = new Point(1234, 20);
            btnNewAccount.Name = "btnNewAccount";
            btnNewAccount.Size = new Size(140, 50);
            btnNewAccount.TabIndex = 1;
            btnNewAccount.Text = "📝 New Account";
            btnNewAccount.UseVisualStyleBackColor = false;
            btnNewAccount.Click += btnNewAccount_Click;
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
            dtpDate.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dtpDate.Format = DateTimePickerFormat.Custom;
            dtpDate.Location = new Point(85, 117);
            dtpDate.Name = "dtpDate";
            dtpDate.Size = new Size(120, 27);
            dtpDate.TabIndex = 2;
            // 
            // lblAccount
            // 
            lblAccount.AutoSize = true;
            lblAccount.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblAccount.ForeColor = Color.Black;
            lblAccount.Location = new Point(515, 120);
            lblAccount.Name = "lblAccount";
            lblAccount.Size = new Size(67, 20);
            lblAccount.TabIndex = 4;
            lblAccount.Text = "Account";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label2.ForeColor = Color.Black;
            label2.Location = new Point(1070, 120);
            label2.Name = "label2";
            label2.Size = new Size(152, 20);
            label2.TabIndex = 6;
            label2.Text = "Voucher/Invoice No.";
            // 
            // txtVoucherNo
            // 
            txtVoucherNo.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtVoucherNo.Location = new Point(1239, 117);
            txtVoucherNo.Name = "txtVoucherNo";
            txtVoucherNo.Size = new Size(135, 27);
            txtVoucherNo.TabIndex = 4;
            txtVoucherNo.KeyDown += txtVoucherNo_KeyDown;
            // 
            // dgvSalesVoucher
            // 
            dgvSalesVoucher.BackgroundColor = Color.MistyRose;
            dgvSalesVoucher.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSalesVoucher.Columns.AddRange(new DataGridViewColumn[] { SerialNumb, Product, PurityStamp, Unit, Quantity, Rate, Amount, HSN, TaxRate, TaxAmount, AmountInclTax });
            dgvSalesVoucher.GridColor = Color.MistyRose;
            dgvSalesVoucher.Location = new Point(24, 181);
            dgvSalesVoucher.Name = "dgvSalesVoucher";
            dgvSalesVoucher.RowHeadersWidth = 51;
            dgvSalesVoucher.Size = new Size(1350, 240);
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
            btnSave.BackColor = Color.RoyalBlue;
            btnSave.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSave.ForeColor = Color.White;
            btnSave.Location = new Point(23, 721);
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
            btnCancel.Location = new Point(120, 721);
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
            btnPrint.Location = new Point(247, 721);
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
            btnPrevious.Location = new Point(1137, 721);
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
            btnNext.Location = new Point(1274, 721);
            btnNext.Name = "btnNext";
            btnNext.Size = new Size(100, 40);
            btnNext.TabIndex = 14;
            btnNext.Text = "Next »";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += btnNext_Click;
            // 
            // cmbAccount
            // 
            cmbAccount.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbAccount.FormattingEnabled = true;
            cmbAccount.Location = new Point(611, 115);
            cmbAccount.Name = "cmbAccount";
            cmbAccount.Size = new Size(249, 28);
            cmbAccount.TabIndex = 3;
            // 
            // dgvBillSundry
            // 
            dgvBillSundry.BackgroundColor = Color.MistyRose;
            dgvBillSundry.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvBillSundry.Columns.AddRange(new DataGridViewColumn[] { SeriealNumber, Particulars, Percentage, SundaryAmount });
            dgvBillSundry.GridColor = Color.MistyRose;
            dgvBillSundry.Location = new Point(704, 471);
            dgvBillSundry.Name = "dgvBillSundry";
            dgvBillSundry.RowHeadersWidth = 51;
            dgvBillSundry.Size = new Size(670, 188);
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
            txtTotalAmountExclTax.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtTotalAmountExclTax.Location = new Point(715, 427);
            txtTotalAmountExclTax.Name = "txtTotalAmountExclTax";
            txtTotalAmountExclTax.ReadOnly = true;
            txtTotalAmountExclTax.Size = new Size(135, 27);
            txtTotalAmountExclTax.TabIndex = 16;
            // 
            // txtTotalAmountInclTax
            // 
            txtTotalAmountInclTax.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtTotalAmountInclTax.Location = new Point(1220, 427);
            txtTotalAmountInclTax.Name = "txtTotalAmountInclTax";
            txtTotalAmountInclTax.ReadOnly = true;
            txtTotalAmountInclTax.Size = new Size(135, 27);
            txtTotalAmountInclTax.TabIndex = 17;
            // 
            // txtFinalTotal
            // 
            txtFinalTotal.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtFinalTotal.Location = new Point(1210, 665);
            txtFinalTotal.Name = "txtFinalTotal";
            txtFinalTotal.ReadOnly = true;
            txtFinalTotal.Size = new Size(135, 27);
            txtFinalTotal.TabIndex = 18;
            // 
            // txtNarration
            // 
            txtNarration.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtNarration.Location = new Point(23, 494);
            txtNarration.Multiline = true;
            txtNarration.Name = "txtNarration";
            txtNarration.Size = new Size(464, 95);
            txtNarration.TabIndex = 19;
            // 
            // lblNarration
            // 
            lblNarration.AutoSize = true;
            lblNarration.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblNarration.ForeColor = Color.Black;
            lblNarration.Location = new Point(23, 471);
            lblNarration.Name = "lblNarration";
            lblNarration.Size = new Size(77, 20);
            lblNarration.TabIndex = 20;
            lblNarration.Text = "Narration";
            // 
            // lblFinalTotalAmount
            // 
            lblFinalTotalAmount.AutoSize = true;
            lblFinalTotalAmount.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblFinalTotalAmount.ForeColor = Color.Black;
            lblFinalTotalAmount.Location = new Point(917, 672);
            lblFinalTotalAmount.Name = "lblFinalTotalAmount";
            lblFinalTotalAmount.Size = new Size(233, 20);
            lblFinalTotalAmount.TabIndex = 21;
            lblFinalTotalAmount.Text = "Total Amount (Incl. of all Taxes)";
            // 
            // txtTotalTaxAmount
            // 
            txtTotalTaxAmount.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtTotalTaxAmount.Location = new Point(1096, 427);
            txtTotalTaxAmount.Name = "txtTotalTaxAmount";
            txtTotalTaxAmount.ReadOnly = true;
            txtTotalTaxAmount.Size = new Size(110, 27);
            txtTotalTaxAmount.TabIndex = 22;
            // 
            // btnSaleReturn
            // 
            btnSaleReturn.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSaleReturn.ForeColor = Color.Black;
            btnSaleReturn.Location = new Point(347, 721);
            btnSaleReturn.Name = "btnSaleReturn";
            btnSaleReturn.Size = new Size(130, 40);
            btnSaleReturn.TabIndex = 23;
            btnSaleReturn.Text = "📝 Sale Return";
            btnSaleReturn.UseVisualStyleBackColor = true;
            btnSaleReturn.Click += btnSaleReturn_Click;
            // 
            // btnReceipt
            // 
            btnReceipt.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnReceipt.ForeColor = Color.Black;
            btnReceipt.Location = new Point(501, 721);
            btnReceipt.Name = "btnReceipt";
            btnReceipt.Size = new Size(100, 40);
            btnReceipt.TabIndex = 24;
            btnReceipt.Text = "📝 Receipt";
            btnReceipt.UseVisualStyleBackColor = true;
            btnReceipt.Click += btnReceipt_Click;
            // 
            // btnNewVoucher
            // 
            btnNewVoucher.BackColor = Color.RoyalBlue;
            btnNewVoucher.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnNewVoucher.ForeColor = Color.White;
            btnNewVoucher.Location = new Point(1070, 20);
            btnNewVoucher.Name = "btnNewVoucher";
            btnNewVoucher.Size = new Size(140, 50);
            btnNewVoucher.TabIndex = 25;
            btnNewVoucher.Text = "📝 New Voucher";
            btnNewVoucher.UseVisualStyleBackColor = false;
            btnNewVoucher.Click += btnNewVoucher_Click;
            // 
            // SaleVoucherForm
            // 
            AutoScaleDimensions = new SizeF(120F, 120F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.MistyRose;
            ClientSize = new Size(1398, 800);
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
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "SaleVoucherForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Sales Voucher";
            Load += SaleVoucherForm_Load;
            ((System.ComponentModel.ISupportInitialize)dgvSalesVoucher).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvBillSundry).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private Label lblVousher;
        private Button btnNewAccount;
        private Label lblDate;
        private DateTimePicker dtpDate;
        private Label lblAccount;
        private Label label2;
        private TextBox txtVoucherNo;
        private DataGridView dgvSalesVoucher;
        private Button btnSave;
        private Button btnCancel;
        private Button btnPrint;
        private Button btnPrevious;
        private Button btnNext;
        private DataGridViewTextBoxColumn SerialNumb;
        private DataGridViewTextBoxColumn Product;
        private DataGridViewTextBoxColumn PurityStamp;
        private DataGridViewTextBoxColumn Unit;
        private DataGridViewTextBoxColumn Quantity;
        private DataGridViewTextBoxColumn Rate;
        private DataGridViewTextBoxColumn Amount;
        private DataGridViewTextBoxColumn HSN;
        private DataGridViewTextBoxColumn TaxRate;
        private DataGridViewTextBoxColumn TaxAmount;
        private DataGridViewTextBoxColumn AmountInclTax;
        private ComboBox cmbAccount;
        private DataGridView dgvBillSundry;
        private TextBox txtTotalAmountExclTax;
        private TextBox txtTotalAmountInclTax;
        private TextBox txtFinalTotal;
        private TextBox txtNarration;
        private Label lblNarration;
        private Label lblFinalTotalAmount;
        private TextBox txtTotalTaxAmount;
        private DataGridViewTextBoxColumn SeriealNumber;
        private DataGridViewComboBoxColumn Particulars;
        private DataGridViewTextBoxColumn Percentage;
        private DataGridViewTextBoxColumn SundaryAmount;
        private Button btnSaleReturn;
        private Button btnReceipt;
        private Button btnNewVoucher;
    }
}
