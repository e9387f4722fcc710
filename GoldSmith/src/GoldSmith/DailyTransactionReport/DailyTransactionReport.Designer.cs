namespace GoldSmith {
    partial class DailyTransactionReport {
        private System.ComponentModel.IContainer components = null!;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            btnSearch = new Button();
            lblCustomerName = new Label();
            cmbbxCustomerName = new ComboBox();
            lblTransactionType = new Label();
            cmbbxTransactionType = new ComboBox();
            lblInvoiceNumber = new Label();
            cmbbxInvoiceNo = new ComboBox();
            dgvDailyTransaction = new DataGridView();
            dtpStartDate = new DateTimePicker();
            lblStartDate = new Label();
            lblEndDate = new Label();
            dtpEndDate = new DateTimePicker();
            lblTotalAmount = new Label();
            btnPrint = new Button();
            btnExportPdf = new Button();
            btnExportExcel = new Button();
            label1 = new Label();
            btnResetFilter = new Button();
            ((System.ComponentModel.ISupportInitialize)dgvDailyTransaction).BeginInit();
            SuspendLayout();
            // 
            // btnSearch
            // 
            btnSearch.BackColor = Color.RoyalBlue;
            btnSearch.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSearch.ForeColor = Color.White;
            btnSearch.Location = new Point(1426, 53);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new Size(94, 34);
            btnSearch.TabIndex = 5;
            btnSearch.Text = "🔍Search";
            btnSearch.UseVisualStyleBackColor = false;
            btnSearch.Click += btnSearch_Click;
            // 
            // lblCustomerName
            // 
            lblCustomerName.AutoSize = true;
            lblCustomerName.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblCustomerName.ForeColor = Color.Black;
            lblCustomerName.Location = new Point(793, 67);
            lblCustomerName.Name = "lblCustomerName";
            lblCustomerName.Size = new Size(123, 20);
            lblCustomerName.TabIndex = 15;
            lblCustomerName.Text = "Customer Name";
            // 
            // cmbbxCustomerName
            // 
            cmbbxCustomerName.FormattingEnabled = true;
            cmbbxCustomerName.Location = new Point(932, 60);
            cmbbxCustomerName.Name = "cmbbxCustomerName";
            cmbbxCustomerName.Size = new Size(132, 28);
            cmbbxCustomerName.TabIndex = 3;
            // 
            // lblTransactionType
            // 
            lblTransactionType.AutoSize = true;
            lblTransactionType.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTransactionType.ForeColor = Color.Black;
            lblTransactionType.Location = new Point(474, 67);
            lblTransactionType.Name = "lblTransactionType";
            lblTransactionType.Size = new Size(127, 20);
            lblTransactionType.TabIndex = 17;
            lblTransactionType.Text = "Transaction Type";
            // 
            // cmbbxTransactionType
            // 
            cmbbxTransactionType.FormattingEnabled = true;
            cmbbxTransactionType.Location = new Point(614, 61);
            cmbbxTransactionType.Name = "cmbbxTransactionType";
            cmbbxTransactionType.Size = new Size(134, 28);
            cmbbxTransactionType.TabIndex = 2;
            // 
            // lblInvoiceNumber
            // 
            lblInvoiceNumber.AutoSize = true;
            lblInvoiceNumber.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblInvoiceNumber.ForeColor = Color.Black;
            lblInvoiceNumber.Location = new Point(1104, 67);
            lblInvoiceNumber.Name = "lblInvoiceNumber";
            lblInvoiceNumber.Size = new Size(121, 20);
            lblInvoiceNumber.TabIndex = 19;
            lblInvoiceNumber.Text = "Invoice Number";
            // 
            // cmbbxInvoiceNo
            // 
            cmbbxInvoiceNo.FormattingEnabled = true;
            cmbbxInvoiceNo.Location = new Point(1231, 60);
            cmbbxInvoiceNo.Name = "cmbbxInvoiceNo";
            cmbbxInvoiceNo.Size = new Size(137, 28);
            cmbbxInvoiceNo.TabIndex = 4;
            // 
            // dgvDailyTransaction
            // 
            dgvDailyTransaction.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvDailyTransaction.BackgroundColor = Color.MistyRose;
            dgvDailyTransaction.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvDailyTransaction.Location = new Point(33, 130);
            dgvDailyTransaction.Name = "dgvDailyTransaction";
            dgvDailyTransaction.RowHeadersWidth = 51;
            dgvDailyTransaction.Size = new Size(1511, 211);
            dgvDailyTransaction.TabIndex = 6;
            dgvDailyTransaction.CellContentClick += dgvDailyTransaction_CellContentClick;
            dgvDailyTransaction.CellFormatting += dgvDailyTransaction_CellFormatting;
            dgvDailyTransaction.DataBindingComplete += dgvDailyTransaction_DataBindingComplete;
            // 
            // dtpStartDate
            // 
            dtpStartDate.CalendarFont = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dtpStartDate.Location = new Point(98, 61);
            dtpStartDate.Name = "dtpStartDate";
            dtpStartDate.Size = new Size(118, 27);
            dtpStartDate.TabIndex = 0;
            dtpStartDate.ValueChanged += dtpStartDate_ValueChanged;
            // 
            // lblStartDate
            // 
            lblStartDate.AutoSize = true;
            lblStartDate.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblStartDate.ForeColor = Color.Black;
            lblStartDate.Location = new Point(12, 66);
            lblStartDate.Name = "lblStartDate";
            lblStartDate.Size = new Size(80, 20);
            lblStartDate.TabIndex = 22;
            lblStartDate.Text = "Start Date";
            // 
            // lblEndDate
            // 
            lblEndDate.AutoSize = true;
            lblEndDate.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblEndDate.ForeColor = Color.Black;
            lblEndDate.Location = new Point(240, 64);
            lblEndDate.Name = "lblEndDate";
            lblEndDate.Size = new Size(72, 20);
            lblEndDate.TabIndex = 23;
            lblEndDate.Text = "End Date";
            // 
            // dtpEndDate
            // 
            dtpEndDate.CalendarFont = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dtpEndDate.Location = new Point(318, 60);
            dtpEndDate.Name = "dtpEndDate";
            dtpEndDate.Size = new Size(112, 27);
            dtpEndDate.TabIndex = 1;
            dtpEndDate.ValueChanged += dtpEndDate_ValueChanged;
            // 
            // lblTotalAmount
            // 
            lblTotalAmount.AutoSize = true;
            lblTotalAmount.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTotalAmount.ForeColor = Color.Black;
            lblTotalAmount.Location = new Point(1273, 367);
            lblTotalAmount.Name = "lblTotalAmount";
            lblTotalAmount.Size = new Size(0, 20);
            lblTotalAmount.TabIndex = 26;
            // 
            // btnPrint
            // 
            btnPrint.BackColor = Color.White;
            btnPrint.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnPrint.ForeColor = Color.Black;
            btnPrint.Location = new Point(492, 855);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new Size(94, 34);
            btnPrint.TabIndex = 8;
            btnPrint.Text = "🖨 Print";
            btnPrint.UseVisualStyleBackColor = false;
            btnPrint.Click += btnPrint_Click;
            // 
            // btnExportPdf
            // 
            btnExportPdf.BackColor = Color.White;
            btnExportPdf.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnExportPdf.ForeColor = Color.Black;
            btnExportPdf.Location = new Point(351, 855);
            btnExportPdf.Name = "btnExportPdf";
            btnExportPdf.Size = new Size(124, 34);
            btnExportPdf.TabIndex = 10;
            btnExportPdf.Text = "📄 Export Pdf";
            btnExportPdf.UseVisualStyleBackColor = false;
            btnExportPdf.Click += btnExportPdf_Click;
            // 
            // btnExportExcel
            // 
            btnExportExcel.BackColor = Color.White;
            btnExportExcel.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnExportExcel.ForeColor = Color.Black;
            btnExportExcel.Location = new Point(199, 855);
            btnExportExcel.Name = "btnExportExcel";
            btnExportExcel.Size = new Size(134, 34);
            btnExportExcel.TabIndex = 9;
            btnExportExcel.Text = "📊Export Excel";
            btnExportExcel.UseVisualStyleBackColor = false;
            btnExportExcel.Click += btnExportExcel_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.ForeColor = Color.Black;
            label1.Location = new Point(793, 9);
            label1.Name = "label1";
            label1.Size = new Size(247, 28);
            label1.TabIndex = 30;
            label1.Text = "Daily Transaction Report";
            label1.TextAlign = ContentAlignment.TopCenter;
            // 
            // btnResetFilter
            // 
            btnResetFilter.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnResetFilter.ForeColor = Color.Black;
            btnResetFilter.Location = new Point(53, 855);
            btnResetFilter.Name = "btnResetFilter";
            btnResetFilter.Size = new Size(130, 29);
            btnResetFilter.TabIndex = 7;
            btnResetFilter.Text = "Reset Filters";
            btnResetFilter.UseVisualStyleBackColor = true;
            btnResetFilter.Click += btnResetFilter_Click;
            // 
            // DailyTransactionReport
            // 
            AutoScaleDimensions = new SizeF(120F, 120F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.MistyRose;
            ClientSize = new Size(1556, 1054);
            Controls.Add(btnResetFilter);
            Controls.Add(label1);
            Controls.Add(btnExportExcel);
            Controls.Add(btnExportPdf);
            Controls.Add(btnPrint);
            Controls.Add(lblTotalAmount);
            Controls.Add(dtpEndDate);
            Controls.Add(lblEndDate);
            Controls.Add(lblStartDate);
            Controls.Add(dtpStartDate);
            Controls.Add(dgvDailyTransaction);
            Controls.Add(lblInvoiceNumber);
            Controls.Add(cmbbxInvoiceNo);
            Controls.Add(lblTransactionType);
            Controls.Add(cmbbxTransactionType);
            Controls.Add(btnSearch);
            Controls.Add(lblCustomerName);
            Controls.Add(cmbbxCustomerName);
            Name = "DailyTransactionReport";
            Text = "Daily Transaction Report";
            Load += DailyTransactionReport_Load;
            ((System.ComponentModel.ISupportInitialize)dgvDailyTransaction).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private Button btnSearch;
        private Label lblCustomerName;
        private ComboBox cmbbxCustomerName;
        private Label lblTransactionType;
        private ComboBox cmbbxTransactionType;
        private Label lblInvoiceNumber;
        private ComboBox cmbbxInvoiceNo;
        private DataGridView dgvDailyTransaction;
        private DateTimePicker dtpStartDate;
        private Label lblStartDate;
        private Label lblEndDate;
        private DateTimePicker dtpEndDate;
        private Label lblTotalAmount;
        private Button btnPrint;
        private Button btnExportPdf;
        private Button btnExportExcel;
        private Label label1;
        private Button btnResetFilter;
    }
}
