namespace GoldSmith
{
    partial class SaleProductReturnsForm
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
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            lblVousher = new Label();
            lblDate = new Label();
            dtpDate = new DateTimePicker();
            label2 = new Label();
            txtVoucherNo = new TextBox();
            dgvSalesVoucher = new DataGridView();
            SerialNumb = new DataGridViewTextBoxColumn();
            Select = new DataGridViewCheckBoxColumn();
            ProductGroup = new DataGridViewTextBoxColumn();
            Product = new DataGridViewComboBoxColumn();
            PurityStamp = new DataGridViewComboBoxColumn();
            Unit = new DataGridViewComboBoxColumn();
            Pc = new DataGridViewTextBoxColumn();
            SoldWt = new DataGridViewTextBoxColumn();
            RemainingWt = new DataGridViewTextBoxColumn();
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
            btnCancel = new Button();
            btnPrint = new Button();
            btnPrevious = new Button();
            btnNext = new Button();
            txtTotalAmount = new TextBox();
            txtTotalFineSilver = new TextBox();
            txtTotalFineGold = new TextBox();
            btnNewVoucher = new Button();
            lblInvoiceNumber = new Label();
            lblTotalAmount = new Label();
            lblTotalFineGold = new Label();
            lblTotalFineSilver = new Label();
            lblFinalAmount = new Label();
            lblTaxCharges = new Label();
            lblDiscount = new Label();
            txtFinalAmount = new TextBox();
            txtTaxCharges = new TextBox();
            txtDiscount = new TextBox();
            lblStockSummary = new Label();
            cmbAccount = new ComboBox();
            lblAccount = new Label();
            btnSaleReturn = new Button();
            btnReceipt = new Button();
            cmbInvoiceNo = new ComboBox();
            btnAddProducts = new Button();
            ((System.ComponentModel.ISupportInitialize)dgvSalesVoucher).BeginInit();
            SuspendLayout();
            // 
            // lblVousher
            // 
            lblVousher.Anchor = AnchorStyles.None;
            lblVousher.AutoSize = true;
            lblVousher.Font = new Font("Segoe UI", 13.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblVousher.ForeColor = Color.Black;
            lblVousher.Location = new Point(1440, -123);
            lblVousher.Name = "lblVousher";
            lblVousher.Size = new Size(289, 31);
            lblVousher.TabIndex = 0;
            lblVousher.Text = "SALE PRODUCT RETURNS";
            lblVousher.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDate
            // 
            lblDate.AutoSize = true;
            lblDate.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDate.ForeColor = Color.Black;
            lblDate.Location = new Point(12, 122);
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
            dtpDate.Location = new Point(84, 117);
            dtpDate.Name = "dtpDate";
            dtpDate.Size = new Size(126, 27);
            dtpDate.TabIndex = 2;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label2.ForeColor = Color.Black;
            label2.Location = new Point(1263, 122);
            label2.Name = "label2";
            label2.Size = new Size(95, 20);
            label2.TabIndex = 6;
            label2.Text = "Voucher No.";
            // 
            // txtVoucherNo
            // 
            txtVoucherNo.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtVoucherNo.Location = new Point(1372, 119);
            txtVoucherNo.Name = "txtVoucherNo";
            txtVoucherNo.ReadOnly = true;
            txtVoucherNo.Size = new Size(152, 27);
            txtVoucherNo.TabIndex = 40;
            txtVoucherNo.KeyDown += txtVoucherNo_KeyDown;
            // 
            // dgvSalesVoucher
            // 
            dgvSalesVoucher.BackgroundColor = Color.MistyRose;
            dgvSalesVoucher.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSalesVoucher.Columns.AddRange(new DataGridViewColumn[] { SerialNumb, Select, ProductGroup, Product, PurityStamp, Unit, Pc, SoldWt, RemainingWt, GrossWt, LessWt, NetWt, Tounch, Wastage, LaborCharge, LaborOn, TotalLaborCharge, Rate, FineGold, FineSilver, Amount });
            dgvSalesVoucher.GridColor = Color.MistyRose;
            dgvSalesVoucher.Location = new Point(12, 181);
            dgvSalesVoucher.Name = "dgvSalesVoucher";
            dgvSalesVoucher.RowHeadersWidth = 51;
            dgvSalesVoucher.Size = new Size(1870, 240);
            dgvSalesVoucher.TabIndex = 5;
            dgvSalesVoucher.CellContentClick += dgvSalesVoucher_CellContentClick_1;
            dgvSalesVoucher.CellEnter += dgvSalesVoucher_CellEnter;
            dgvSalesVoucher.CellFormatting += dgvSalesVoucher_CellFormatting;
            dgvSalesVoucher.EditingControlShowing += dgvSalesVoucher_EditingControlShowing;
            dgvSalesVoucher.KeyDown += dgvSalesVoucher_KeyDown;
            // 
            // SerialNumb
            // 
            SerialNumb.HeaderText = "S.N.";
            SerialNumb.MinimumWidth = 6;
            SerialNumb.Name = "SerialNumb";
            SerialNumb.Width = 30;
            // 
            // Select
            // 
            Select.HeaderText = "Select";
            Select.MinimumWidth = 6;
            Select.Name = "Select";
            Select.Width = 82;
            // 
            // ProductGroup
            // 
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
            Product.Resizable = DataGridViewTriState.True;
            Product.SortMode = DataGridViewColumnSortMode.Automatic;
            Product.Width = 180;
            // 
            // PurityStamp
            // 
            PurityStamp.DataPropertyName = "PurityId";
            PurityStamp.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            PurityStamp.HeaderText = "Purity/Stamp";
            PurityStamp.MinimumWidth = 6;
            PurityStamp.Name = "PurityStamp";
            PurityStamp.Resizable = DataGridViewTriState.True;
            PurityStamp.SortMode = DataGridViewColumnSortMode.Automatic;
            PurityStamp.Width = 120;
            // 
            // Unit
            // 
            Unit.DataPropertyName = "UnitId";
            Unit.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            Unit.HeaderText = "Unit";
            Unit.MinimumWidth = 6;
            Unit.Name = "Unit";
            Unit.Resizable = DataGridViewTriState.True;
            Unit.SortMode = DataGridViewColumnSortMode.Automatic;
            Unit.Width = 80;
            // 
            // Pc
            // 
            Pc.HeaderText = "Pc";
            Pc.MinimumWidth = 6;
            Pc.Name = "Pc";
            Pc.Width = 60;
            // 
            // SoldWt
            // 
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.Format = "N3";
            dataGridViewCellStyle1.NullValue = null;
            SoldWt.DefaultCellStyle = dataGridViewCellStyle1;
            SoldWt.HeaderText = "SoldWt";
            SoldWt.MinimumWidth = 6;
            SoldWt.Name = "SoldWt";
            SoldWt.ReadOnly = true;
            SoldWt.Width = 125;
            // 
            // RemainingWt
            // 
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N3";
            dataGridViewCellStyle2.NullValue = null;
            RemainingWt.DefaultCellStyle = dataGridViewCellStyle2;
            RemainingWt.HeaderText = "Remaining Wt";
            RemainingWt.MinimumWidth = 6;
            RemainingWt.Name = "RemainingWt";
            RemainingWt.ReadOnly = true;
            RemainingWt.Width = 125;
            // 
            // GrossWt
            // 
            GrossWt.HeaderText = "Return Wt";
            GrossWt.MinimumWidth = 6;
            GrossWt.Name = "GrossWt";
            GrossWt.Width = 90;
            // 
            // LessWt
            // 
            LessWt.HeaderText = "Less Wt";
            LessWt.MinimumWidth = 6;
            LessWt.Name = "LessWt";
            LessWt.Width = 90;
            // 
            // NetWt
            // 
            NetWt.HeaderText = "Net Wt";
            NetWt.MinimumWidth = 6;
            NetWt.Name = "NetWt";
            NetWt.Width = 90;
            // 
            // Tounch
            // 
            Tounch.HeaderText = "Tounch%";
            Tounch.MinimumWidth = 6;
            Tounch.Name = "Tounch";
            Tounch.Width = 90;
            // 
            // Wastage
            // 
            Wastage.HeaderText = "Wastage%";
            Wastage.MinimumWidth = 6;
            Wastage.Name = "Wastage";
            Wastage.Width = 94;
            // 
            // LaborCharge
            // 
            LaborCharge.HeaderText = "Labor Charge";
            LaborCharge.MinimumWidth = 6;
            LaborCharge.Name = "LaborCharge";
            LaborCharge.Width = 90;
            // 
            // LaborOn
            // 
            LaborOn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            LaborOn.HeaderText = "Labor On";
            LaborOn.Items.AddRange(new object[] { "Wt.", "Pc.", "Wt.", "Pc." });
            LaborOn.MinimumWidth = 6;
            LaborOn.Name = "LaborOn";
            LaborOn.Width = 95;
            // 
            // TotalLaborCharge
            // 
            TotalLaborCharge.HeaderText = "Total Labor Charge";
            TotalLaborCharge.MinimumWidth = 6;
            TotalLaborCharge.Name = "TotalLaborCharge";
            TotalLaborCharge.ReadOnly = true;
            TotalLaborCharge.Width = 120;
            // 
            // Rate
            // 
            Rate.HeaderText = "Rate";
            Rate.MinimumWidth = 6;
            Rate.Name = "Rate";
            Rate.Width = 110;
            // 
            // FineGold
            // 
            FineGold.HeaderText = "Fine Gold(gm)";
            FineGold.MinimumWidth = 6;
            FineGold.Name = "FineGold";
            FineGold.Width = 92;
            // 
            // FineSilver
            // 
            FineSilver.HeaderText = "Fine Silver(gm)";
            FineSilver.MinimumWidth = 6;
            FineSilver.Name = "FineSilver";
            FineSilver.Width = 94;
            // 
            // Amount
            // 
            Amount.HeaderText = "Amount";
            Amount.MinimumWidth = 6;
            Amount.Name = "Amount";
            Amount.Width = 120;
            // 
            // btnSave
            // 
            btnSave.BackColor = Color.RoyalBlue;
            btnSave.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSave.ForeColor = Color.White;
            btnSave.Location = new Point(23, 721);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(80, 40);
            btnSave.TabIndex = 6;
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
            btnCancel.TabIndex = 7;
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
            btnPrint.TabIndex = 8;
            btnPrint.Text = "🖨 Print";
            btnPrint.UseVisualStyleBackColor = true;
            btnPrint.Click += btnPrint_Click;
            // 
            // btnPrevious
            // 
            btnPrevious.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnPrevious.ForeColor = Color.Black;
            btnPrevious.Location = new Point(625, 721);
            btnPrevious.Name = "btnPrevious";
            btnPrevious.Size = new Size(100, 40);
            btnPrevious.TabIndex = 11;
            btnPrevious.Text = "« Previous";
            btnPrevious.UseVisualStyleBackColor = true;
            btnPrevious.Click += btnPrevious_Click;
            // 
            // btnNext
            // 
            btnNext.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnNext.ForeColor = Color.Black;
            btnNext.Location = new Point(756, 721);
            btnNext.Name = "btnNext";
            btnNext.Size = new Size(100, 40);
            btnNext.TabIndex = 12;
            btnNext.Text = "Next »";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += btnNext_Click;
            // 
            // txtTotalAmount
            // 
            txtTotalAmount.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtTotalAmount.Location = new Point(1424, 553);
            txtTotalAmount.Name = "txtTotalAmount";
            txtTotalAmount.ReadOnly = true;
            txtTotalAmount.Size = new Size(116, 27);
            txtTotalAmount.TabIndex = 16;
            // 
            // txtTotalFineSilver
            // 
            txtTotalFineSilver.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtTotalFineSilver.Location = new Point(1424, 500);
            txtTotalFineSilver.Name = "txtTotalFineSilver";
            txtTotalFineSilver.ReadOnly = true;
            txtTotalFineSilver.Size = new Size(114, 27);
            txtTotalFineSilver.TabIndex = 17;
            // 
            // txtTotalFineGold
            // 
            txtTotalFineGold.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtTotalFineGold.Location = new Point(1424, 447);
            txtTotalFineGold.Name = "txtTotalFineGold";
            txtTotalFineGold.ReadOnly = true;
            txtTotalFineGold.Size = new Size(114, 27);
            txtTotalFineGold.TabIndex = 22;
            // 
            // btnNewVoucher
            // 
            btnNewVoucher.BackColor = Color.RoyalBlue;
            btnNewVoucher.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnNewVoucher.ForeColor = Color.White;
            btnNewVoucher.Location = new Point(1384, 34);
            btnNewVoucher.Name = "btnNewVoucher";
            btnNewVoucher.Size = new Size(140, 50);
            btnNewVoucher.TabIndex = 1;
            btnNewVoucher.Text = "📝 New Voucher";
            btnNewVoucher.UseVisualStyleBackColor = false;
            btnNewVoucher.Click += btnNewVoucher_Click;
            // 
            // lblInvoiceNumber
            // 
            lblInvoiceNumber.AutoSize = true;
            lblInvoiceNumber.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblInvoiceNumber.ForeColor = Color.Black;
            lblInvoiceNumber.Location = new Point(260, 122);
            lblInvoiceNumber.Name = "lblInvoiceNumber";
            lblInvoiceNumber.Size = new Size(121, 20);
            lblInvoiceNumber.TabIndex = 28;
            lblInvoiceNumber.Text = "Invoice Number";
            // 
            // lblTotalAmount
            // 
            lblTotalAmount.AutoSize = true;
            lblTotalAmount.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTotalAmount.ForeColor = Color.Black;
            lblTotalAmount.Location = new Point(1288, 553);
            lblTotalAmount.Name = "lblTotalAmount";
            lblTotalAmount.Size = new Size(106, 20);
            lblTotalAmount.TabIndex = 32;
            lblTotalAmount.Text = "Total Amount";
            // 
            // lblTotalFineGold
            // 
            lblTotalFineGold.AutoSize = true;
            lblTotalFineGold.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTotalFineGold.ForeColor = Color.Black;
            lblTotalFineGold.Location = new Point(1288, 450);
            lblTotalFineGold.Name = "lblTotalFineGold";
            lblTotalFineGold.Size = new Size(114, 20);
            lblTotalFineGold.TabIndex = 33;
            lblTotalFineGold.Text = "Total Fine Gold";
            // 
            // lblTotalFineSilver
            // 
            lblTotalFineSilver.AutoSize = true;
            lblTotalFineSilver.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTotalFineSilver.ForeColor = Color.Black;
            lblTotalFineSilver.Location = new Point(1288, 500);
            lblTotalFineSilver.Name = "lblTotalFineSilver";
            lblTotalFineSilver.Size = new Size(119, 20);
            lblTotalFineSilver.TabIndex = 34;
            lblTotalFineSilver.Text = "Total Fine Silver";
            // 
            // lblFinalAmount
            // 
            lblFinalAmount.AutoSize = true;
            lblFinalAmount.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblFinalAmount.ForeColor = Color.Black;
            lblFinalAmount.Location = new Point(1288, 712);
            lblFinalAmount.Name = "lblFinalAmount";
            lblFinalAmount.Size = new Size(129, 20);
            lblFinalAmount.TabIndex = 40;
            lblFinalAmount.Text = "Final Return Amt";
            // 
            // lblTaxCharges
            // 
            lblTaxCharges.AutoSize = true;
            lblTaxCharges.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTaxCharges.ForeColor = Color.Black;
            lblTaxCharges.Location = new Point(1288, 662);
            lblTaxCharges.Name = "lblTaxCharges";
            lblTaxCharges.Size = new Size(110, 20);
            lblTaxCharges.TabIndex = 39;
            lblTaxCharges.Text = "Tax Charges %";
            // 
            // lblDiscount
            // 
            lblDiscount.AutoSize = true;
            lblDiscount.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDiscount.ForeColor = Color.Black;
            lblDiscount.Location = new Point(1288, 609);
            lblDiscount.Name = "lblDiscount";
            lblDiscount.Size = new Size(59, 20);
            lblDiscount.TabIndex = 38;
            lblDiscount.Text = "Disc. %";
            // 
            // txtFinalAmount
            // 
            txtFinalAmount.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtFinalAmount.ForeColor = Color.Black;
            txtFinalAmount.Location = new Point(1424, 712);
            txtFinalAmount.Name = "txtFinalAmount";
            txtFinalAmount.ReadOnly = true;
            txtFinalAmount.Size = new Size(114, 27);
            txtFinalAmount.TabIndex = 37;
            // 
            // txtTaxCharges
            // 
            txtTaxCharges.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtTaxCharges.Location = new Point(1420, 659);
            txtTaxCharges.Name = "txtTaxCharges";
            txtTaxCharges.ReadOnly = true;
            txtTaxCharges.Size = new Size(118, 27);
            txtTaxCharges.TabIndex = 86;
            // 
            // txtDiscount
            // 
            txtDiscount.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtDiscount.Location = new Point(1424, 606);
            txtDiscount.Name = "txtDiscount";
            txtDiscount.ReadOnly = true;
            txtDiscount.Size = new Size(114, 27);
            txtDiscount.TabIndex = 77;
            // 
            // lblStockSummary
            // 
            lblStockSummary.AutoSize = true;
            lblStockSummary.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblStockSummary.Location = new Point(833, 458);
            lblStockSummary.Name = "lblStockSummary";
            lblStockSummary.Size = new Size(0, 20);
            lblStockSummary.TabIndex = 20;
            // 
            // cmbAccount
            // 
            cmbAccount.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbAccount.FormattingEnabled = true;
            cmbAccount.Location = new Point(793, 119);
            cmbAccount.Name = "cmbAccount";
            cmbAccount.Size = new Size(249, 28);
            cmbAccount.TabIndex = 4;
            cmbAccount.SelectedIndexChanged += cmbAccount_SelectedIndexChanged;
            // 
            // lblAccount
            // 
            lblAccount.AutoSize = true;
            lblAccount.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblAccount.ForeColor = Color.Black;
            lblAccount.Location = new Point(673, 124);
            lblAccount.Name = "lblAccount";
            lblAccount.Size = new Size(67, 20);
            lblAccount.TabIndex = 42;
            lblAccount.Text = "Account";
            // 
            // btnSaleReturn
            // 
            btnSaleReturn.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSaleReturn.ForeColor = Color.Black;
            btnSaleReturn.Location = new Point(355, 721);
            btnSaleReturn.Name = "btnSaleReturn";
            btnSaleReturn.Size = new Size(106, 40);
            btnSaleReturn.TabIndex = 9;
            btnSaleReturn.Text = "📝 Sale";
            btnSaleReturn.UseVisualStyleBackColor = true;
            btnSaleReturn.Click += btnSaleReturn_Click;
            // 
            // btnReceipt
            // 
            btnReceipt.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnReceipt.ForeColor = Color.Black;
            btnReceipt.Location = new Point(488, 721);
            btnReceipt.Name = "btnReceipt";
            btnReceipt.Size = new Size(108, 40);
            btnReceipt.TabIndex = 10;
            btnReceipt.Text = "📝 Payment";
            btnReceipt.UseVisualStyleBackColor = true;
            btnReceipt.Click += btnReceipt_Click;
            // 
            // cmbInvoiceNo
            // 
            cmbInvoiceNo.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbInvoiceNo.FormattingEnabled = true;
            cmbInvoiceNo.Location = new Point(416, 119);
            cmbInvoiceNo.Name = "cmbInvoiceNo";
            cmbInvoiceNo.Size = new Size(156, 28);
            cmbInvoiceNo.TabIndex = 3;
            cmbInvoiceNo.SelectedIndexChanged += cmbInvoiceNo_SelectedIndexChanged;
            // 
            // btnAddProducts
            // 
            btnAddProducts.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnAddProducts.ForeColor = Color.Black;
            btnAddProducts.Location = new Point(1079, 115);
            btnAddProducts.Name = "btnAddProducts";
            btnAddProducts.Size = new Size(145, 35);
            btnAddProducts.TabIndex = 44;
            btnAddProducts.Text = "📝 Add Products";
            btnAddProducts.UseVisualStyleBackColor = true;
            btnAddProducts.Click += btnAddProducts_Click;
            // 
            // SaleProductReturnsForm
            // 
            AutoScaleDimensions = new SizeF(120F, 120F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.MistyRose;
            ClientSize = new Size(1781, 800);
            Controls.Add(btnAddProducts);
            Controls.Add(lblFinalAmount);
            Controls.Add(cmbInvoiceNo);
            Controls.Add(txtFinalAmount);
            Controls.Add(lblTaxCharges);
            Controls.Add(btnReceipt);
            Controls.Add(lblDiscount);
            Controls.Add(txtTaxCharges);
            Controls.Add(btnSaleReturn);
            Controls.Add(lblAccount);
            Controls.Add(cmbAccount);
            Controls.Add(txtDiscount);
            Controls.Add(lblTotalFineSilver);
            Controls.Add(lblTotalAmount);
            Controls.Add(txtTotalFineSilver);
            Controls.Add(lblTotalFineGold);
            Controls.Add(txtTotalAmount);
            Controls.Add(txtTotalFineGold);
            Controls.Add(lblInvoiceNumber);
            Controls.Add(btnNewVoucher);
            Controls.Add(lblStockSummary);
            Controls.Add(btnNext);
            Controls.Add(btnPrevious);
            Controls.Add(btnPrint);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            Controls.Add(dgvSalesVoucher);
            Controls.Add(txtVoucherNo);
            Controls.Add(label2);
            Controls.Add(dtpDate);
            Controls.Add(lblDate);
            Controls.Add(lblVousher);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "SaleProductReturnsForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Sale Product Returns";
            Load += SaleProductReturnsForm_Load;
            ((System.ComponentModel.ISupportInitialize)dgvSalesVoucher).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private Label lblVousher;
        private Label lblDate;
        private DateTimePicker dtpDate;
        private Label label2;
        private TextBox txtVoucherNo;
        private DataGridView dgvSalesVoucher;
        private Button btnSave;
        private Button btnCancel;
        private Button btnPrint;
        private Button btnPrevious;
        private Button btnNext;
        private TextBox txtTotalAmount;
        private TextBox txtTotalFineSilver;
        private TextBox txtTotalFineGold;
        private Button btnNewVoucher;
        private Label lblInvoiceNumber;
        private Label lblTotalAmount;
        private Label lblTotalFineGold;
        private Label lblTotalFineSilver;
        private Label lblStockSummary;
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
        private ComboBox cmbInvoiceNo;
        private Button btnAddProducts;
        private DataGridViewTextBoxColumn SerialNumb;
        private DataGridViewCheckBoxColumn Select;
        private DataGridViewTextBoxColumn ProductGroup;
        private DataGridViewComboBoxColumn Product;
        private DataGridViewComboBoxColumn PurityStamp;
        private DataGridViewComboBoxColumn Unit;
        private DataGridViewTextBoxColumn Pc;
        private DataGridViewTextBoxColumn SoldWt;
        private DataGridViewTextBoxColumn RemainingWt;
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
    }
}
