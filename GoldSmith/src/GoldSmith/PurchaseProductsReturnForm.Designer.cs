namespace GoldSmith
{
    partial class PurchaseProductsReturnForm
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
            this.lblVousher = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txtVoucherNo = new System.Windows.Forms.TextBox();
            this.dgvSalesVoucher = new System.Windows.Forms.DataGridView();
            this.SerialNumb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ProductGroup = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Product = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.PurityStamp = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Unit = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Pc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GrossWt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LessWt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NetWt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Tounch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Wastage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LaborCharge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LaborOn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.TotalLaborCharge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Rate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FineGold = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FineSilver = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.txtTotalAmount = new System.Windows.Forms.TextBox();
            this.txtTotalFineSilver = new System.Windows.Forms.TextBox();
            this.txtTotalFineGold = new System.Windows.Forms.TextBox();
            this.btnNewVoucher = new System.Windows.Forms.Button();
            this.lblInvoiceNumber = new System.Windows.Forms.Label();
            this.lblTotalAmount = new System.Windows.Forms.Label();
            this.lblTotalFineGold = new System.Windows.Forms.Label();
            this.lblTotalFineSilver = new System.Windows.Forms.Label();
            this.lblFinalAmount = new System.Windows.Forms.Label();
            this.lblTaxCharges = new System.Windows.Forms.Label();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.txtFinalAmount = new System.Windows.Forms.TextBox();
            this.txtTaxCharges = new System.Windows.Forms.TextBox();
            this.txtDiscount = new System.Windows.Forms.TextBox();
            this.lblStockSummary = new System.Windows.Forms.Label();
            this.cmbAccount = new System.Windows.Forms.ComboBox();
            this.lblAccount = new System.Windows.Forms.Label();
            this.btnSaleReturn = new System.Windows.Forms.Button();
            this.btnReceipt = new System.Windows.Forms.Button();
            this.cmbInvoiceNo = new System.Windows.Forms.ComboBox();
            this.btnAddProducts = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalesVoucher)).BeginInit();
            this.SuspendLayout();
            // 
            // lblVousher
            // 
            this.lblVousher.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblVousher.AutoSize = true;
            this.lblVousher.Font = new System.Drawing.Font("Segoe UI", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVousher.ForeColor = System.Drawing.Color.Black;
            this.lblVousher.Location = new System.Drawing.Point(1705, -123);
            this.lblVousher.Name = "lblVousher";
            this.lblVousher.Size = new System.Drawing.Size(355, 31);
            this.lblVousher.TabIndex = 0;
            this.lblVousher.Text = "PURCHASE PRODUCT RETURNS";
            this.lblVousher.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDate.ForeColor = System.Drawing.Color.Black;
            this.lblDate.Location = new System.Drawing.Point(24, 123);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(42, 20);
            this.lblDate.TabIndex = 2;
            this.lblDate.Text = "Date";
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd/MM/yyyy";
            this.dtpDate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(94, 118);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(147, 27);
            this.dtpDate.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(1297, 123);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 20);
            this.label2.TabIndex = 6;
            this.label2.Text = "Voucher No.";
            // 
            // txtVoucherNo
            // 
            this.txtVoucherNo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVoucherNo.Location = new System.Drawing.Point(1423, 120);
            this.txtVoucherNo.Name = "txtVoucherNo";
            this.txtVoucherNo.ReadOnly = true;
            this.txtVoucherNo.Size = new System.Drawing.Size(145, 27);
            this.txtVoucherNo.TabIndex = 5;
            this.txtVoucherNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVoucherNo_KeyDown);
            // 
            // dgvSalesVoucher
            // 
            this.dgvSalesVoucher.BackgroundColor = System.Drawing.Color.MistyRose;
            this.dgvSalesVoucher.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSalesVoucher.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SerialNumb,
            this.Select,
            this.ProductGroup,
            this.Product,
            this.PurityStamp,
            this.Unit,
            this.Pc,
            this.GrossWt,
            this.LessWt,
            this.NetWt,
            this.Tounch,
            this.Wastage,
            this.LaborCharge,
            this.LaborOn,
            this.TotalLaborCharge,
            this.Rate,
            this.FineGold,
            this.FineSilver,
            this.Amount});
            this.dgvSalesVoucher.GridColor = System.Drawing.Color.MistyRose;
            this.dgvSalesVoucher.Location = new System.Drawing.Point(24, 181);
            this.dgvSalesVoucher.Name = "dgvSalesVoucher";
            this.dgvSalesVoucher.RowHeadersWidth = 51;
            this.dgvSalesVoucher.Size = new System.Drawing.Size(1870, 240);
            this.dgvSalesVoucher.TabIndex = 5;
            this.dgvSalesVoucher.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvSalesVoucher_CellFormatting);
            // 
            // SerialNumb
            // 
            this.SerialNumb.HeaderText = "S.N.";
            this.SerialNumb.MinimumWidth = 6;
            this.SerialNumb.Name = "SerialNumb";
            this.SerialNumb.Width = 20;
            // 
            // Select
            // 
            this.Select.HeaderText = "Select";
            this.Select.MinimumWidth = 6;
            this.Select.Name = "Select";
            this.Select.Width = 20;
            // 
            // ProductGroup
            // 
            this.ProductGroup.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.ProductGroup.HeaderText = "Product Group";
            this.ProductGroup.MinimumWidth = 6;
            this.ProductGroup.Name = "ProductGroup";
            this.ProductGroup.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ProductGroup.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ProductGroup.Width = 125;
            // 
            // Product
            // 
            this.Product.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.Product.HeaderText = "Product";
            this.Product.MinimumWidth = 6;
            this.Product.Name = "Product";
            this.Product.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Product.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Product.Width = 180;
            // 
            // PurityStamp
            // 
            this.PurityStamp.DataPropertyName = "PurityId";
            this.PurityStamp.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.PurityStamp.HeaderText = "Purity/Stamp";
            this.PurityStamp.MinimumWidth = 6;
            this.PurityStamp.Name = "PurityStamp";
            this.PurityStamp.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.PurityStamp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.PurityStamp.Width = 120;
            // 
            // Unit
            // 
            this.Unit.DataPropertyName = "UnitId";
            this.Unit.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.Unit.HeaderText = "Unit";
            this.Unit.MinimumWidth = 6;
            this.Unit.Name = "Unit";
            this.Unit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Unit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Unit.Width = 80;
            // 
            // Pc
            // 
            this.Pc.HeaderText = "Pc";
            this.Pc.MinimumWidth = 6;
            this.Pc.Name = "Pc";
            this.Pc.Width = 60;
            // 
            // GrossWt
            // 
            this.GrossWt.HeaderText = "Gross Wt";
            this.GrossWt.MinimumWidth = 6;
            this.GrossWt.Name = "GrossWt";
            this.GrossWt.Width = 90;
            // 
            // LessWt
            // 
            this.LessWt.HeaderText = "Less Wt";
            this.LessWt.MinimumWidth = 6;
            this.LessWt.Name = "LessWt";
            this.LessWt.Width = 90;
            // 
            // NetWt
            // 
            this.NetWt.HeaderText = "Net Wt";
            this.NetWt.MinimumWidth = 6;
            this.NetWt.Name = "NetWt";
            this.NetWt.Width = 90;
            // 
            // Tounch
            // 
            this.Tounch.HeaderText = "Tounch%";
            this.Tounch.MinimumWidth = 6;
            this.Tounch.Name = "Tounch";
            this.Tounch.Width = 90;
            // 
            // Wastage
            // 
            this.Wastage.HeaderText = "Wastage%";
            this.Wastage.MinimumWidth = 6;
            this.Wastage.Name = "Wastage";
            this.Wastage.Width = 94;
            // 
            // LaborCharge
            // 
            this.LaborCharge.HeaderText = "Labor Charge";
            this.LaborCharge.MinimumWidth = 6;
            this.LaborCharge.Name = "LaborCharge";
            this.LaborCharge.Width = 90;
            // 
            // LaborOn
            // 
            this.LaborOn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.LaborOn.HeaderText = "Labor On";
            this.LaborOn.Items.AddRange(new object[] {
            "Wt.",
            "Pc.",
            "Wt",
            "Pc"});
            this.LaborOn.MinimumWidth = 6;
            this.LaborOn.Name = "LaborOn";
            this.LaborOn.Width = 95;
            // 
            // TotalLaborCharge
            // 
            this.TotalLaborCharge.HeaderText = "Total Labor Charge";
            this.TotalLaborCharge.MinimumWidth = 6;
            this.TotalLaborCharge.Name = "TotalLaborCharge";
            this.TotalLaborCharge.ReadOnly = true;
            this.TotalLaborCharge.Width = 120;
            // 
            // Rate
            // 
            this.Rate.HeaderText = "Rate";
            this.Rate.MinimumWidth = 6;
            this.Rate.Name = "Rate";
            this.Rate.Width = 110;
            // 
            // FineGold
            // 
            this.FineGold.HeaderText = "Fine Gold(gm)";
            this.FineGold.MinimumWidth = 6;
            this.FineGold.Name = "FineGold";
            this.FineGold.Width = 92;
            // 
            // FineSilver
            // 
            this.FineSilver.HeaderText = "Fine Silver(gm)";
            this.FineSilver.MinimumWidth = 6;
            this.FineSilver.Name = "FineSilver";
            this.FineSilver.Width = 94;
            // 
            // Amount
            // 
            this.Amount.HeaderText = "Amount";
            this.Amount.MinimumWidth = 6;
            this.Amount.Name = "Amount";
            this.Amount.Width = 120;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.RoyalBlue;
            this.btnSave.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(23, 721);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 40);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "💾 Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(120, 721);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 40);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = " Clear";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = System.Drawing.Color.Black;
            this.btnPrint.Location = new System.Drawing.Point(247, 721);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(80, 40);
            this.btnPrint.TabIndex = 8;
            this.btnPrint.Text = "🖨 Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            // 
            // btnPrevious
            // 
            this.btnPrevious.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrevious.ForeColor = System.Drawing.Color.Black;
            this.btnPrevious.Location = new System.Drawing.Point(625, 721);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(100, 40);
            this.btnPrevious.TabIndex = 11;
            this.btnPrevious.Text = "« Previous";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNext.ForeColor = System.Drawing.Color.Black;
            this.btnNext.Location = new System.Drawing.Point(756, 721);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(100, 40);
            this.btnNext.TabIndex = 12;
            this.btnNext.Text = "Next »";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // txtTotalAmount
            // 
            this.txtTotalAmount.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalAmount.Location = new System.Drawing.Point(1780, 474);
            this.txtTotalAmount.Name = "txtTotalAmount";
            this.txtTotalAmount.ReadOnly = true;
            this.txtTotalAmount.Size = new System.Drawing.Size(116, 27);
            this.txtTotalAmount.TabIndex = 16;
            // 
            // txtTotalFineSilver
            // 
            this.txtTotalFineSilver.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalFineSilver.Location = new System.Drawing.Point(1497, 524);
            this.txtTotalFineSilver.Name = "txtTotalFineSilver";
            this.txtTotalFineSilver.ReadOnly = true;
            this.txtTotalFineSilver.Size = new System.Drawing.Size(109, 27);
            this.txtTotalFineSilver.TabIndex = 14;
            // 
            // txtTotalFineGold
            // 
            this.txtTotalFineGold.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalFineGold.Location = new System.Drawing.Point(1497, 449);
            this.txtTotalFineGold.Name = "txtTotalFineGold";
            this.txtTotalFineGold.ReadOnly = true;
            this.txtTotalFineGold.Size = new System.Drawing.Size(114, 27);
            this.txtTotalFineGold.TabIndex = 13;
            // 
            // btnNewVoucher
            // 
            this.btnNewVoucher.BackColor = System.Drawing.Color.RoyalBlue;
            this.btnNewVoucher.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNewVoucher.ForeColor = System.Drawing.Color.White;
            this.btnNewVoucher.Location = new System.Drawing.Point(1423, 26);
            this.btnNewVoucher.Name = "btnNewVoucher";
            this.btnNewVoucher.Size = new System.Drawing.Size(140, 50);
            this.btnNewVoucher.TabIndex = 19;
            this.btnNewVoucher.Text = "📝 New Voucher";
            this.btnNewVoucher.UseVisualStyleBackColor = false;
            this.btnNewVoucher.Click += new System.EventHandler(this.btnNewVoucher_Click);
            // 
            // lblInvoiceNumber
            // 
            this.lblInvoiceNumber.AutoSize = true;
            this.lblInvoiceNumber.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInvoiceNumber.ForeColor = System.Drawing.Color.Black;
            this.lblInvoiceNumber.Location = new System.Drawing.Point(266, 123);
            this.lblInvoiceNumber.Name = "lblInvoiceNumber";
            this.lblInvoiceNumber.Size = new System.Drawing.Size(121, 20);
            this.lblInvoiceNumber.TabIndex = 28;
            this.lblInvoiceNumber.Text = "Invoice Number";
            // 
            // lblTotalAmount
            // 
            this.lblTotalAmount.AutoSize = true;
            this.lblTotalAmount.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalAmount.ForeColor = System.Drawing.Color.Black;
            this.lblTotalAmount.Location = new System.Drawing.Point(1780, 439);
            this.lblTotalAmount.Name = "lblTotalAmount";
            this.lblTotalAmount.Size = new System.Drawing.Size(106, 20);
            this.lblTotalAmount.TabIndex = 32;
            this.lblTotalAmount.Text = "Total Amount";
            // 
            // lblTotalFineGold
            // 
            this.lblTotalFineGold.AutoSize = true;
            this.lblTotalFineGold.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalFineGold.ForeColor = System.Drawing.Color.Black;
            this.lblTotalFineGold.Location = new System.Drawing.Point(1363, 449);
            this.lblTotalFineGold.Name = "lblTotalFineGold";
            this.lblTotalFineGold.Size = new System.Drawing.Size(114, 20);
            this.lblTotalFineGold.TabIndex = 33;
            this.lblTotalFineGold.Text = "Total Fine Gold";
            // 
            // lblTotalFineSilver
            // 
            this.lblTotalFineSilver.AutoSize = true;
            this.lblTotalFineSilver.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalFineSilver.ForeColor = System.Drawing.Color.Black;
            this.lblTotalFineSilver.Location = new System.Drawing.Point(1363, 524);
            this.lblTotalFineSilver.Name = "lblTotalFineSilver";
            this.lblTotalFineSilver.Size = new System.Drawing.Size(119, 20);
            this.lblTotalFineSilver.TabIndex = 34;
            this.lblTotalFineSilver.Text = "Total Fine Silver";
            // 
            // lblFinalAmount
            // 
            this.lblFinalAmount.AutoSize = true;
            this.lblFinalAmount.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFinalAmount.ForeColor = System.Drawing.Color.Black;
            this.lblFinalAmount.Location = new System.Drawing.Point(1780, 523);
            this.lblFinalAmount.Name = "lblFinalAmount";
            this.lblFinalAmount.Size = new System.Drawing.Size(129, 20);
            this.lblFinalAmount.TabIndex = 40;
            this.lblFinalAmount.Text = "Final Return Amt";
            // 
            // lblTaxCharges
            // 
            this.lblTaxCharges.AutoSize = true;
            this.lblTaxCharges.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTaxCharges.ForeColor = System.Drawing.Color.Black;
            this.lblTaxCharges.Location = new System.Drawing.Point(1363, 696);
            this.lblTaxCharges.Name = "lblTaxCharges";
            this.lblTaxCharges.Size = new System.Drawing.Size(110, 20);
            this.lblTaxCharges.TabIndex = 39;
            this.lblTaxCharges.Text = "Tax Charges %";
            // 
            // lblDiscount
            // 
            this.lblDiscount.AutoSize = true;
            this.lblDiscount.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDiscount.ForeColor = System.Drawing.Color.Black;
            this.lblDiscount.Location = new System.Drawing.Point(1363, 612);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(59, 20);
            this.lblDiscount.TabIndex = 38;
            this.lblDiscount.Text = "Disc. %";
            // 
            // txtFinalAmount
            // 
            this.txtFinalAmount.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFinalAmount.Location = new System.Drawing.Point(1780, 555);
            this.txtFinalAmount.Name = "txtFinalAmount";
            this.txtFinalAmount.ReadOnly = true;
            this.txtFinalAmount.Size = new System.Drawing.Size(116, 27);
            this.txtFinalAmount.TabIndex = 37;
            // 
            // txtTaxCharges
            // 
            this.txtTaxCharges.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTaxCharges.Location = new System.Drawing.Point(1497, 696);
            this.txtTaxCharges.Name = "txtTaxCharges";
            this.txtTaxCharges.ReadOnly = true;
            this.txtTaxCharges.Size = new System.Drawing.Size(109, 27);
            this.txtTaxCharges.TabIndex = 16;
            // 
            // txtDiscount
            // 
            this.txtDiscount.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDiscount.Location = new System.Drawing.Point(1497, 612);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.ReadOnly = true;
            this.txtDiscount.Size = new System.Drawing.Size(114, 27);
            this.txtDiscount.TabIndex = 15;
            // 
            // lblStockSummary
            // 
            this.lblStockSummary.AutoSize = true;
            this.lblStockSummary.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStockSummary.Location = new System.Drawing.Point(833, 458);
            this.lblStockSummary.Name = "lblStockSummary";
            this.lblStockSummary.Size = new System.Drawing.Size(0, 20);
            this.lblStockSummary.TabIndex = 20;
            // 
            // cmbAccount
            // 
            this.cmbAccount.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbAccount.FormattingEnabled = true;
            this.cmbAccount.Location = new System.Drawing.Point(756, 115);
            this.cmbAccount.Name = "cmbAccount";
            this.cmbAccount.Size = new System.Drawing.Size(263, 28);
            this.cmbAccount.TabIndex = 2;
            this.cmbAccount.SelectedIndexChanged += new System.EventHandler(this.cmbAccount_SelectedIndexChanged);
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccount.ForeColor = System.Drawing.Color.Black;
            this.lblAccount.Location = new System.Drawing.Point(647, 123);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(67, 20);
            this.lblAccount.TabIndex = 42;
            this.lblAccount.Text = "Account";
            // 
            // btnSaleReturn
            // 
            this.btnSaleReturn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaleReturn.ForeColor = System.Drawing.Color.Black;
            this.btnSaleReturn.Location = new System.Drawing.Point(355, 721);
            this.btnSaleReturn.Name = "btnSaleReturn";
            this.btnSaleReturn.Size = new System.Drawing.Size(128, 40);
            this.btnSaleReturn.TabIndex = 9;
            this.btnSaleReturn.Text = "📝 Purchase";
            this.btnSaleReturn.UseVisualStyleBackColor = true;
            this.btnSaleReturn.Click += new System.EventHandler(this.btnSaleReturn_Click);
            // 
            // btnReceipt
            // 
            this.btnReceipt.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReceipt.ForeColor = System.Drawing.Color.Black;
            this.btnReceipt.Location = new System.Drawing.Point(488, 721);
            this.btnReceipt.Name = "btnReceipt";
            this.btnReceipt.Size = new System.Drawing.Size(108, 40);
            this.btnReceipt.TabIndex = 10;
            this.btnReceipt.Text = "📝 Receipt";
            this.btnReceipt.UseVisualStyleBackColor = true;
            this.btnReceipt.Click += new System.EventHandler(this.btnReceipt_Click);
            // 
            // cmbInvoiceNo
            // 
            this.cmbInvoiceNo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbInvoiceNo.FormattingEnabled = true;
            this.cmbInvoiceNo.Location = new System.Drawing.Point(422, 117);
            this.cmbInvoiceNo.Name = "cmbInvoiceNo";
            this.cmbInvoiceNo.Size = new System.Drawing.Size(174, 28);
            this.cmbInvoiceNo.TabIndex = 1;
            this.cmbInvoiceNo.SelectedIndexChanged += new System.EventHandler(this.cmbInvoiceNo_SelectedIndexChanged);
            // 
            // btnAddProducts
            // 
            this.btnAddProducts.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddProducts.ForeColor = System.Drawing.Color.Black;
            this.btnAddProducts.Location = new System.Drawing.Point(1091, 116);
            this.btnAddProducts.Name = "btnAddProducts";
            this.btnAddProducts.Size = new System.Drawing.Size(145, 35);
            this.btnAddProducts.TabIndex = 4;
            this.btnAddProducts.Text = "📝 Add Products";
            this.btnAddProducts.UseVisualStyleBackColor = true;
            this.btnAddProducts.Click += new System.EventHandler(this.btnAddProducts_Click);
            // 
            // PurchaseProductsReturnForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.MistyRose;
            this.ClientSize = new System.Drawing.Size(1684, 800);
            this.Controls.Add(this.btnAddProducts);
            this.Controls.Add(this.lblFinalAmount);
            this.Controls.Add(this.cmbInvoiceNo);
            this.Controls.Add(this.txtFinalAmount);
            this.Controls.Add(this.lblTaxCharges);
            this.Controls.Add(this.btnReceipt);
            this.Controls.Add(this.lblDiscount);
            this.Controls.Add(this.txtTaxCharges);
            this.Controls.Add(this.btnSaleReturn);
            this.Controls.Add(this.lblAccount);
            this.Controls.Add(this.cmbAccount);
            this.Controls.Add(this.txtDiscount);
            this.Controls.Add(this.lblTotalFineSilver);
            this.Controls.Add(this.lblTotalAmount);
            this.Controls.Add(this.txtTotalFineSilver);
            this.Controls.Add(this.lblTotalFineGold);
            this.Controls.Add(this.txtTotalAmount);
            this.Controls.Add(this.txtTotalFineGold);
            this.Controls.Add(this.lblInvoiceNumber);
            this.Controls.Add(this.btnNewVoucher);
            this.Controls.Add(this.lblStockSummary);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dgvSalesVoucher);
            this.Controls.Add(this.txtVoucherNo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.lblVousher);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PurchaseProductsReturnForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Purchase Product Returns";
            this.Load += new System.EventHandler(this.PurchaseProductsReturnForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalesVoucher)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblVousher;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtVoucherNo;
        private System.Windows.Forms.DataGridView dgvSalesVoucher;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.TextBox txtTotalAmount;
        private System.Windows.Forms.TextBox txtTotalFineSilver;
        private System.Windows.Forms.TextBox txtTotalFineGold;
        private System.Windows.Forms.Button btnNewVoucher;
        private System.Windows.Forms.Label lblInvoiceNumber;
        private System.Windows.Forms.Label lblTotalAmount;
        private System.Windows.Forms.Label lblTotalFineGold;
        private System.Windows.Forms.Label lblTotalFineSilver;
        private System.Windows.Forms.Label lblStockSummary;
        private System.Windows.Forms.TextBox txtHiddenVoucherId;
        private System.Windows.Forms.ComboBox cmbAccount;
        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.TextBox txtTaxCharges;
        private System.Windows.Forms.TextBox txtDiscount;
        private System.Windows.Forms.Label lblFinalAmount;
        private System.Windows.Forms.Label lblTaxCharges;
        private System.Windows.Forms.Label lblDiscount;
        private System.Windows.Forms.TextBox txtFinalAmount;
        private System.Windows.Forms.Button btnSaleReturn;
        private System.Windows.Forms.Button btnReceipt;
        private System.Windows.Forms.ComboBox cmbInvoiceNo;
        private System.Windows.Forms.Button btnAddProducts;
        private System.Windows.Forms.DataGridViewTextBoxColumn SerialNumb;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Select;
        private System.Windows.Forms.DataGridViewComboBoxColumn ProductGroup;
        private System.Windows.Forms.DataGridViewComboBoxColumn Product;
        private System.Windows.Forms.DataGridViewComboBoxColumn PurityStamp;
        private System.Windows.Forms.DataGridViewComboBoxColumn Unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Pc;
        private System.Windows.Forms.DataGridViewTextBoxColumn GrossWt;
        private System.Windows.Forms.DataGridViewTextBoxColumn LessWt;
        private System.Windows.Forms.DataGridViewTextBoxColumn NetWt;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tounch;
        private System.Windows.Forms.DataGridViewTextBoxColumn Wastage;
        private System.Windows.Forms.DataGridViewTextBoxColumn LaborCharge;
        private System.Windows.Forms.DataGridViewComboBoxColumn LaborOn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalLaborCharge;
        private System.Windows.Forms.DataGridViewTextBoxColumn Rate;
        private System.Windows.Forms.DataGridViewTextBoxColumn FineGold;
        private System.Windows.Forms.DataGridViewTextBoxColumn FineSilver;
        private System.Windows.Forms.DataGridViewTextBoxColumn Amount;
    }
}
