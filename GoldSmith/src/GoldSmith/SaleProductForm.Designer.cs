using System.Windows.Forms;
using System.Drawing;

namespace GoldSmith
{
    partial class SaleProductForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label lblVousher;
        private Label lblDate;
        private DateTimePicker dtpDate;
        private Button btnSave;
        private Button btnDelete;
        private Button btnPrevious;
        private Button btnNext;
        private Label label2;
        private TextBox txtVoucherNo;
        private TextBox txtTotalAmount;
        private TextBox txtTotalFineSilver;
        private TextBox txtTotalFineGold;
        private Button btnNewVoucher;
        private Label lblCurrentBalance;
        private TextBox txtCurrentBalance;
        private Label lblTotalAmount;
        private Label lblTotalFineGold;
        private Label lblTotalFineSilver;
        private TextBox txtHiddenVoucherId;
        private ComboBox cmbAccount;
        private Label lblAccount;
        private TextBox txtTaxCharges;
        private TextBox txtDiscount;
        private Label lblFinalAmount;
        private Label lblTaxCharges;
        private Label lblDiscount;
        private TextBox txtFinalAmount;
        private Button btnSaleReturn;
        private Button btnReceipt;
        private DataGridView dgvSaleProducts;
        private DataGridViewTextBoxColumn SerialNumb;
        private DataGridViewComboBoxColumn ProductGroup;
        private DataGridViewComboBoxColumn Product;
        private DataGridViewComboBoxColumn PurityStamp;
        private DataGridViewComboBoxColumn Unit;
        private DataGridViewTextBoxColumn Pc;
        private DataGridViewTextBoxColumn GrossWt;
        private DataGridViewTextBoxColumn LessWt;
        private DataGridViewTextBoxColumn NetWt;
        private DataGridViewTextBoxColumn Tounch;
        private DataGridViewTextBoxColumn Wastage;
        private DataGridViewTextBoxColumn LaborCharge;
        private DataGridViewComboBoxColumn LaborOn;
        private DataGridViewTextBoxColumn TotalLaborCharge;
        private DataGridViewTextBoxColumn Rate;
        private DataGridViewTextBoxColumn FineGold;
        private DataGridViewTextBoxColumn FineSilver;
        private DataGridViewTextBoxColumn Amount;
        public void SetVoucherNo(int voucherNo) => _voucherNo = voucherNo;

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lblVousher = new Label();
            lblDate = new Label();
            dtpDate = new DateTimePicker();
            label2 = new Label();
            txtVoucherNo = new TextBox();
            dgvSaleProducts = new DataGridView();
            SerialNumb = new DataGridViewTextBoxColumn();
            ProductGroup = new DataGridViewComboBoxColumn();
            Product = new DataGridViewComboBoxColumn();
            PurityStamp = new DataGridViewComboBoxColumn();
            Unit = new DataGridViewComboBoxColumn();
            Pc = new DataGridViewTextBoxColumn();
            GrossWt = new DataGridViewTextBoxColumn();
            LessWt = new DataGridViewTextBoxColumn();
            NetWt = new DataGridViewTextBoxColumn();
            Tounch = new DataGridViewTextBoxColumn();
            Wastage = new DataGridViewTextBoxColumn();
            LaborCharge = new DataGridViewTextBoxColumn();
            LaborOn = new DataGridViewComboBoxColumn();
            TotalLaborCharge = new DataGridViewTextBoxColumn();
            Rate = new DataGridViewTextBoxColumn();
            FineGold = new DataGridViewTextBoxColumn();
            FineSilver = new DataGridViewTextBoxColumn();
            Amount = new DataGridViewTextBoxColumn();
            btnSave = new Button();
            btnDelete = new Button();
            btnPrevious = new Button();
            btnNext = new Button();
            txtTotalAmount = new TextBox();
            txtTotalFineSilver = new TextBox();
            txtTotalFineGold = new TextBox();
            btnNewVoucher = new Button();
            lblCurrentBalance = new Label();
            txtCurrentBalance = new TextBox();
            lblTotalAmount = new Label();
            lblTotalFineGold = new Label();
            lblTotalFineSilver = new Label();
            lblFinalAmount = new Label();
            lblTaxCharges = new Label();
            lblDiscount = new Label();
            txtFinalAmount = new TextBox();
            txtTaxCharges = new TextBox();
            txtDiscount = new TextBox();
            cmbAccount = new ComboBox();
            lblAccount = new Label();
            btnSaleReturn = new Button();
            btnReceipt = new Button();
            ((System.ComponentModel.ISupportInitialize)dgvSaleProducts).BeginInit();
            SuspendLayout();
            // 
            // lblVousher
            //
            lblVousher.AutoSize = true;
            lblVousher.Dock = DockStyle.Top;
            lblVousher.Font = new Font("Segoe UI", 13.8f, FontStyle.Bold, GraphicsUnit.Point);
            lblVousher.ForeColor = Color.Black;
            lblVousher.Location = new Point(0, 0);
            lblVousher.Name = "lblVousher";
            lblVousher.Size = new Size(300, 31);
            lblVousher.TabIndex = 0;
            lblVousher.Text = "SALE PRODUCT VOUCHER";
            lblVousher.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDate
            //
            lblDate.AutoSize = true;
            lblDate.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point);
            lblDate.ForeColor = Color.Black;
            lblDate.Location = new Point(24, 103);
            lblDate.Name = "lblDate";
            lblDate.Size = new Size(42, 20);
            lblDate.TabIndex = 2;
            lblDate.Text = "Date";
            // 
            // dtpDate
            //
            dtpDate.CustomFormat = "dd/MM/yyyy";
            dtpDate.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point);
            dtpDate.Format = DateTimePickerFormat.Custom;
            dtpDate.Location = new Point(103, 100);
            dtpDate.Name = "dtpDate";
            dtpDate.Size = new Size(148, 27);
            dtpDate.TabIndex = 0;
            // 
            // label2
            //
            label2.AutoSize = true;
            label2.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point);
            label2.ForeColor = Color.Black;
            label2.Location = new Point(1185, 103);
            label2.Name = "label2";
            label2.Size = new Size(95, 20);
            label2.TabIndex = 6;
            label2.Text = "Voucher No.";
            // 
            // txtVoucherNo
            //
            txtVoucherNo.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point);
            txtVoucherNo.Location = new Point(1305, 99);
            txtVoucherNo.Name = "txtVoucherNo";
            txtVoucherNo.ReadOnly = true;
            txtVoucherNo.Size = new Size(167, 27);
            txtVoucherNo.TabIndex = 2;
            // 
            // dgvSaleProducts
            //
            dgvSaleProducts.BackgroundColor = Color.Honeydew;
            dgvSaleProducts.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSaleProducts.Columns.AddRange(new DataGridViewColumn[] { SerialNumb, ProductGroup, Product, PurityStamp, Unit, Pc, GrossWt, LessWt, NetWt, Tounch, Wastage, LaborCharge, LaborOn, TotalLaborCharge, Rate, FineGold, FineSilver, Amount });
            dgvSaleProducts.GridColor = Color.Honeydew;
            dgvSaleProducts.Location = new Point(0, 152);
            dgvSaleProducts.Name = "dgvSaleProducts";
            dgvSaleProducts.RowHeadersWidth = 4;
            dgvSaleProducts.Size = new Size(1500, 300);
            dgvSaleProducts.TabIndex = 3;
            // 
            // SerialNumb
            //
            SerialNumb.HeaderText = "S.N.";
            SerialNumb.MinimumWidth = 6;
            SerialNumb.Name = "SerialNumb";
            SerialNumb.ReadOnly = true;
            SerialNumb.Width = 40;
            // 
            // ProductGroup
            //
            ProductGroup.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            ProductGroup.HeaderText = "Product Group";
            ProductGroup.MinimumWidth = 6;
            ProductGroup.Name = "ProductGroup";
            ProductGroup.Width = 125;
            // 
            // Product
            //
            Product.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            Product.HeaderText = "Product";
            Product.MinimumWidth = 6;
            Product.Name = "Product";
            Product.Width = 150;
            // 
            // PurityStamp
            //
            PurityStamp.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            PurityStamp.HeaderText = "Purity Stamp";
            PurityStamp.MinimumWidth = 6;
            PurityStamp.Name = "PurityStamp";
            PurityStamp.Width = 100;
            // 
            // Unit
            //
            Unit.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            Unit.HeaderText = "Unit";
            Unit.MinimumWidth = 6;
            Unit.Name = "Unit";
            Unit.Width = 80;
            // 
            // Pc
            //
            Pc.HeaderText = "Pc";
            Pc.MinimumWidth = 6;
            Pc.Name = "Pc";
            Pc.Width = 45;
            // 
            // GrossWt
            //
            GrossWt.HeaderText = "Gross Wt";
            GrossWt.MinimumWidth = 6;
            GrossWt.Name = "GrossWt";
            GrossWt.Width = 75;
            // 
            // LessWt
            //
            LessWt.HeaderText = "Less Wt";
            LessWt.MinimumWidth = 6;
            LessWt.Name = "LessWt";
            LessWt.Width = 70;
            // 
            // NetWt
            //
            NetWt.HeaderText = "Net Wt";
            NetWt.MinimumWidth = 6;
            NetWt.Name = "NetWt";
            NetWt.ReadOnly = true;
            NetWt.Width = 70;
            // 
            // Tounch
            //
            Tounch.HeaderText = "Tounch%";
            Tounch.MinimumWidth = 6;
            Tounch.Name = "Tounch";
            Tounch.Width = 70;
            // 
            // Wastage
            //
            Wastage.HeaderText = "Wastage%";
            Wastage.MinimumWidth = 6;
            Wastage.Name = "Wastage";
            Wastage.Width = 75;
            // 
            // LaborCharge
            //
            LaborCharge.HeaderText = "Labor Charge";
            LaborCharge.MinimumWidth = 6;
            LaborCharge.Name = "LaborCharge";
            LaborCharge.Width = 80;
            // 
            // LaborOn
            //
            LaborOn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            LaborOn.HeaderText = "Labor On";
            LaborOn.Items.AddRange(new object[] { "Wt.", "Pc" });
            LaborOn.MinimumWidth = 6;
            LaborOn.Name = "LaborOn";
            LaborOn.Width = 70;
            // 
            // TotalLaborCharge
            //
            TotalLaborCharge.HeaderText = "Total Labor Charge";
            TotalLaborCharge.MinimumWidth = 6;
            TotalLaborCharge.Name = "TotalLaborCharge";
            TotalLaborCharge.ReadOnly = true;
            TotalLaborCharge.Width = 90;
            // 
            // Rate
            //
            Rate.HeaderText = "Rate";
            Rate.MinimumWidth = 6;
            Rate.Name = "Rate";
            Rate.Width = 80;
            // 
            // FineGold
            //
            FineGold.HeaderText = "Fine Gold(gm)";
            FineGold.MinimumWidth = 6;
            FineGold.Name = "FineGold";
            FineGold.ReadOnly = true;
            FineGold.Width = 80;
            // 
            // FineSilver
            //
            FineSilver.HeaderText = "Fine Silver(gm)";
            FineSilver.MinimumWidth = 6;
            FineSilver.Name = "FineSilver";
            FineSilver.ReadOnly = true;
            FineSilver.Width = 80;
            // 
            // Amount
            //
            Amount.HeaderText = "Amount";
            Amount.MinimumWidth = 6;
            Amount.Name = "Amount";
            Amount.ReadOnly = true;
            Amount.Width = 100;
            // 
            // btnSave
            //
            btnSave.BackColor = Color.RoyalBlue;
            btnSave.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point);
            btnSave.ForeColor = Color.White;
            btnSave.Location = new Point(31, 769);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(80, 40);
            btnSave.TabIndex = 10;
            btnSave.Text = "💾 Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // btnDelete
            //
            btnDelete.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point);
            btnDelete.ForeColor = Color.Black;
            btnDelete.Location = new Point(128, 769);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(100, 40);
            btnDelete.TabIndex = 11;
            btnDelete.Text = "Delete";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += btnDelete_Click;
            // 
            // btnPrevious
            //
            btnPrevious.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point);
            btnPrevious.ForeColor = Color.Black;
            btnPrevious.Location = new Point(679, 769);
            btnPrevious.Name = "btnPrevious";
            btnPrevious.Size = new Size(100, 40);
            btnPrevious.TabIndex = 15;
            btnPrevious.Text = "« Previous";
            btnPrevious.UseVisualStyleBackColor = true;
            btnPrevious.Click += btnPrevious_Click;
            // 
            // btnNext
            //
            btnNext.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point);
            btnNext.ForeColor = Color.Black;
            btnNext.Location = new Point(803, 769);
            btnNext.Name = "btnNext";
            btnNext.Size = new Size(100, 40);
            btnNext.TabIndex = 16;
            btnNext.Text = "Next »";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += btnNext_Click;
            // 
            // txtTotalAmount
            //
            txtTotalAmount.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point);
            txtTotalAmount.Location = new Point(1366, 606);
            txtTotalAmount.Name = "txtTotalAmount";
            txtTotalAmount.ReadOnly = true;
            txtTotalAmount.Size = new Size(130, 27);
            txtTotalAmount.TabIndex = 6;
            // 
            // txtTotalFineSilver
            //
            txtTotalFineSilver.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point);
            txtTotalFineSilver.Location = new Point(1366, 540);
            txtTotalFineSilver.Name = "txtTotalFineSilver";
            txtTotalFineSilver.ReadOnly = true;
            txtTotalFineSilver.Size = new Size(130, 27);
            txtTotalFineSilver.TabIndex = 5;
            // 
            // txtTotalFineGold
            //
            txtTotalFineGold.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point);
            txtTotalFineGold.Location = new Point(1366, 475);
            txtTotalFineGold.Name = "txtTotalFineGold";
            txtTotalFineGold.ReadOnly = true;
            txtTotalFineGold.Size = new Size(130, 27);
            txtTotalFineGold.TabIndex = 4;
            // 
            // btnNewVoucher
            //
            btnNewVoucher.BackColor = Color.RoyalBlue;
            btnNewVoucher.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point);
            btnNewVoucher.ForeColor = Color.White;
            btnNewVoucher.Location = new Point(1219, 12);
            btnNewVoucher.Name = "btnNewVoucher";
            btnNewVoucher.Size = new Size(140, 50);
            btnNewVoucher.TabIndex = 17;
            btnNewVoucher.Text = "📝 New Voucher";
            btnNewVoucher.UseVisualStyleBackColor = false;
            btnNewVoucher.Click += btnNewVoucher_Click;
            // 
            // lblCurrentBalance
            //
            lblCurrentBalance.AutoSize = true;
            lblCurrentBalance.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point);
            lblCurrentBalance.ForeColor = Color.Black;
            lblCurrentBalance.Location = new Point(833, 103);
            lblCurrentBalance.Name = "lblCurrentBalance";
            lblCurrentBalance.Size = new Size(120, 20);
            lblCurrentBalance.TabIndex = 28;
            lblCurrentBalance.Text = "Current Balance";
            // 
            // txtCurrentBalance
            //
            txtCurrentBalance.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point);
            txtCurrentBalance.Location = new Point(973, 99);
            txtCurrentBalance.Name = "txtCurrentBalance";
            txtCurrentBalance.ReadOnly = true;
            txtCurrentBalance.Size = new Size(160, 27);
            txtCurrentBalance.TabIndex = 31;
            // 
            // lblTotalAmount
            //
            lblTotalAmount.AutoSize = true;
            lblTotalAmount.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point);
            lblTotalAmount.ForeColor = Color.Black;
            lblTotalAmount.Location = new Point(1224, 606);
            lblTotalAmount.Name = "lblTotalAmount";
            lblTotalAmount.Size = new Size(106, 20);
            lblTotalAmount.TabIndex = 32;
            lblTotalAmount.Text = "Total Amount";
            // 
            // lblTotalFineGold
            //
            lblTotalFineGold.AutoSize = true;
            lblTotalFineGold.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point);
            lblTotalFineGold.ForeColor = Color.Black;
            lblTotalFineGold.Location = new Point(1224, 482);
            lblTotalFineGold.Name = "lblTotalFineGold";
            lblTotalFineGold.Size = new Size(114, 20);
            lblTotalFineGold.TabIndex = 33;
            lblTotalFineGold.Text = "Total Fine Gold";
            // 
            // lblTotalFineSilver
            //
            lblTotalFineSilver.AutoSize = true;
            lblTotalFineSilver.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point);
            lblTotalFineSilver.ForeColor = Color.Black;
            lblTotalFineSilver.Location = new Point(1224, 547);
            lblTotalFineSilver.Name = "lblTotalFineSilver";
            lblTotalFineSilver.Size = new Size(119, 20);
            lblTotalFineSilver.TabIndex = 34;
            lblTotalFineSilver.Text = "Total Fine Silver";
            // 
            // lblFinalAmount
            //
            lblFinalAmount.AutoSize = true;
            lblFinalAmount.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point);
            lblFinalAmount.ForeColor = Color.Black;
            lblFinalAmount.Location = new Point(1224, 798);
            lblFinalAmount.Name = "lblFinalAmount";
            lblFinalAmount.Size = new Size(104, 20);
            lblFinalAmount.TabIndex = 40;
            lblFinalAmount.Text = "Final Amount";
            // 
            // lblTaxCharges
            //
            lblTaxCharges.AutoSize = true;
            lblTaxCharges.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point);
            lblTaxCharges.ForeColor = Color.Black;
            lblTaxCharges.Location = new Point(1224, 736);
            lblTaxCharges.Name = "lblTaxCharges";
            lblTaxCharges.Size = new Size(110, 20);
            lblTaxCharges.TabIndex = 39;
            lblTaxCharges.Text = "Tax Charges %";
            // 
            // lblDiscount
            //
            lblDiscount.AutoSize = true;
            lblDiscount.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point);
            lblDiscount.ForeColor = Color.Black;
            lblDiscount.Location = new Point(1224, 667);
            lblDiscount.Name = "lblDiscount";
            lblDiscount.Size = new Size(59, 20);
            lblDiscount.TabIndex = 38;
            lblDiscount.Text = "Disc. %";
            // 
            // txtFinalAmount
            //
            txtFinalAmount.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point);
            txtFinalAmount.Location = new Point(1366, 791);
            txtFinalAmount.Name = "txtFinalAmount";
            txtFinalAmount.ReadOnly = true;
            txtFinalAmount.Size = new Size(130, 27);
            txtFinalAmount.TabIndex = 9;
            // 
            // txtTaxCharges
            //
            txtTaxCharges.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point);
            txtTaxCharges.Location = new Point(1366, 729);
            txtTaxCharges.Name = "txtTaxCharges";
            txtTaxCharges.Size = new Size(130, 27);
            txtTaxCharges.TabIndex = 8;
            txtTaxCharges.TextChanged += txtDiscountOrTax_TextChanged;
            // 
            // txtDiscount
            //
            txtDiscount.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point);
            txtDiscount.Location = new Point(1366, 664);
            txtDiscount.Name = "txtDiscount";
            txtDiscount.Size = new Size(130, 27);
            txtDiscount.TabIndex = 7;
            txtDiscount.TextChanged += txtDiscountOrTax_TextChanged;
            // 
            // cmbAccount
            //
            cmbAccount.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point);
            cmbAccount.FormattingEnabled = true;
            cmbAccount.Location = new Point(492, 99);
            cmbAccount.Name = "cmbAccount";
            cmbAccount.Size = new Size(249, 28);
            cmbAccount.TabIndex = 1;
            cmbAccount.SelectedIndexChanged += cmbAccount_SelectedIndexChanged;
            // 
            // lblAccount
            //
            lblAccount.AutoSize = true;
            lblAccount.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point);
            lblAccount.ForeColor = Color.Black;
            lblAccount.Location = new Point(394, 103);
            lblAccount.Name = "lblAccount";
            lblAccount.Size = new Size(67, 20);
            lblAccount.TabIndex = 42;
            lblAccount.Text = "Account";
            // 
            // btnSaleReturn
            //
            btnSaleReturn.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point);
            btnSaleReturn.ForeColor = Color.Black;
            btnSaleReturn.Location = new Point(255, 769);
            btnSaleReturn.Name = "btnSaleReturn";
            btnSaleReturn.Size = new Size(150, 40);
            btnSaleReturn.TabIndex = 13;
            btnSaleReturn.Text = "📝 Sale Return";
            btnSaleReturn.UseVisualStyleBackColor = true;
            btnSaleReturn.Click += btnSaleReturn_Click;
            // 
            // btnReceipt
            //
            btnReceipt.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point);
            btnReceipt.ForeColor = Color.Black;
            btnReceipt.Location = new Point(430, 769);
            btnReceipt.Name = "btnReceipt";
            btnReceipt.Size = new Size(100, 40);
            btnReceipt.TabIndex = 14;
            btnReceipt.Text = "📝 Receipt";
            btnReceipt.UseVisualStyleBackColor = true;
            btnReceipt.Click += btnReceipt_Click;
            // 
            // SaleProductForm
            //
            AutoScaleDimensions = new SizeF(120F, 120F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Honeydew;
            ClientSize = new Size(1520, 872);
            Controls.Add(lblFinalAmount);
            Controls.Add(btnReceipt);
            Controls.Add(txtFinalAmount);
            Controls.Add(lblTaxCharges);
            Controls.Add(txtTaxCharges);
            Controls.Add(btnSaleReturn);
            Controls.Add(lblDiscount);
            Controls.Add(txtDiscount);
            Controls.Add(lblAccount);
            Controls.Add(cmbAccount);
            Controls.Add(txtTotalAmount);
            Controls.Add(lblTotalAmount);
            Controls.Add(txtCurrentBalance);
            Controls.Add(lblTotalFineSilver);
            Controls.Add(txtTotalFineSilver);
            Controls.Add(lblCurrentBalance);
            Controls.Add(btnNewVoucher);
            Controls.Add(lblTotalFineGold);
            Controls.Add(txtTotalFineGold);
            Controls.Add(btnNext);
            Controls.Add(btnPrevious);
            Controls.Add(btnDelete);
            Controls.Add(btnSave);
            Controls.Add(dgvSaleProducts);
            Controls.Add(txtVoucherNo);
            Controls.Add(label2);
            Controls.Add(dtpDate);
            Controls.Add(lblDate);
            Controls.Add(lblVousher);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "SaleProductForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Sale Products Voucher";
            Load += SaleProductForm_Load;
            ((System.ComponentModel.ISupportInitialize)dgvSaleProducts).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
