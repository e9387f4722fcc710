using System.ComponentModel;

namespace GoldSmith
{
   public partial class LedgerReport
    {
        private IContainer components = null;
        private System.Windows.Forms.Label lblFromDate;
        private System.Windows.Forms.DateTimePicker dtFromDate;
        private System.Windows.Forms.Label lblToDate;
        private System.Windows.Forms.DateTimePicker dtToDate;
        private System.Windows.Forms.Label lblLedgerName;
        private System.Windows.Forms.ComboBox cmbLedgerName;
        private System.Windows.Forms.Label lblLedgerReport;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.DataGridView dgvLedgerReport;
        private System.Windows.Forms.Button btnExportPDF;
        private System.Windows.Forms.Button btnResetFilters;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnPrintReport;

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
            lblFromDate = new System.Windows.Forms.Label();
            dtFromDate = new System.Windows.Forms.DateTimePicker();
            lblToDate = new System.Windows.Forms.Label();
            dtToDate = new System.Windows.Forms.DateTimePicker();
            lblLedgerName = new System.Windows.Forms.Label();
            cmbLedgerName = new System.Windows.Forms.ComboBox();
            lblLedgerReport = new System.Windows.Forms.Label();
            btnSearch = new System.Windows.Forms.Button();
            dgvLedgerReport = new System.Windows.Forms.DataGridView();
            btnExportPDF = new System.Windows.Forms.Button();
            btnResetFilters = new System.Windows.Forms.Button();
            btnExport = new System.Windows.Forms.Button();
            btnPrintReport = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)dgvLedgerReport).BeginInit();
            SuspendLayout();
            // 
            // lblFromDate
            // 
            lblFromDate.AutoSize = true;
            lblFromDate.ForeColor = System.Drawing.Color.Black;
            lblFromDate.Location = new System.Drawing.Point(36, 79);
            lblFromDate.Name = "lblFromDate";
            lblFromDate.Size = new System.Drawing.Size(80, 20);
            lblFromDate.TabIndex = 0;
            lblFromDate.Text = "Start Date";
            // 
            // dtFromDate
            // 
            dtFromDate.Location = new System.Drawing.Point(122, 74);
            dtFromDate.Name = "dtFromDate";
            dtFromDate.Size = new System.Drawing.Size(118, 27);
            dtFromDate.TabIndex = 0;
            // 
            // lblToDate
            // 
            lblToDate.AutoSize = true;
            lblToDate.ForeColor = System.Drawing.Color.Black;
            lblToDate.Location = new System.Drawing.Point(339, 79);
            lblToDate.Name = "lblToDate";
            lblToDate.Size = new System.Drawing.Size(72, 20);
            lblToDate.TabIndex = 2;
            lblToDate.Text = "End Date";
            // 
            // dtToDate
            // 
            dtToDate.Location = new System.Drawing.Point(417, 76);
            dtToDate.Name = "dtToDate";
            dtToDate.Size = new System.Drawing.Size(119, 27);
            dtToDate.TabIndex = 1;
            // 
            // lblLedgerName
            // 
            lblLedgerName.AutoSize = true;
            lblLedgerName.ForeColor = System.Drawing.Color.Black;
            lblLedgerName.Location = new System.Drawing.Point(649, 76);
            lblLedgerName.Name = "lblLedgerName";
            lblLedgerName.Size = new System.Drawing.Size(103, 20);
            lblLedgerName.TabIndex = 6;
            lblLedgerName.Text = "Ledger Name";
            // 
            // cmbLedgerName
            // 
            cmbLedgerName.FormattingEnabled = true;
            cmbLedgerName.Location = new System.Drawing.Point(758, 75);
            cmbLedgerName.Name = "cmbLedgerName";
            cmbLedgerName.Size = new System.Drawing.Size(169, 28);
            cmbLedgerName.TabIndex = 2;
            cmbLedgerName.SelectedIndexChanged += cmbLedgerName_SelectedIndexChanged;
            // 
            // lblLedgerReport
            // 
            lblLedgerReport.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblLedgerReport.AutoSize = true;
            lblLedgerReport.Font = new System.Drawing.Font("Segoe UI", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblLedgerReport.ForeColor = System.Drawing.Color.Black;
            lblLedgerReport.Location = new System.Drawing.Point(631, 9);
            lblLedgerReport.Name = "lblLedgerReport";
            lblLedgerReport.Size = new System.Drawing.Size(166, 31);
            lblLedgerReport.TabIndex = 8;
            lblLedgerReport.Text = "Ledger Report";
            lblLedgerReport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSearch
            // 
            btnSearch.BackColor = System.Drawing.Color.RoyalBlue;
            btnSearch.Font = new System.Drawing.Font("Segoe UI", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnSearch.ForeColor = System.Drawing.Color.White;
            btnSearch.Location = new System.Drawing.Point(1080, 67);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new System.Drawing.Size(130, 36);
            btnSearch.TabIndex = 9;
            btnSearch.Text = "Search";
            btnSearch.UseVisualStyleBackColor = false;
            btnSearch.Click += btnSearch_Click;
            // 
            // dgvLedgerReport
            // 
            dgvLedgerReport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvLedgerReport.Location = new System.Drawing.Point(121, 173);
            dgvLedgerReport.Name = "dgvLedgerReport";
            dgvLedgerReport.RowHeadersWidth = 51;
            dgvLedgerReport.Size = new System.Drawing.Size(1054, 188);
            dgvLedgerReport.TabIndex = 4;
            dgvLedgerReport.CellContentClick += dgvLedgerReport_CellContentClick;
            dgvLedgerReport.CellDoubleClick += dgvLedgerReport_CellDoubleClick;
            dgvLedgerReport.CellFormatting += dgvLedgerReport_CellFormatting;
            // 
            // btnExportPDF
            // 
            btnExportPDF.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            btnExportPDF.ForeColor = System.Drawing.Color.Black;
            btnExportPDF.Location = new System.Drawing.Point(36, 438);
            btnExportPDF.Name = "btnExportPDF";
            btnExportPDF.Size = new System.Drawing.Size(165, 37);
            btnExportPDF.TabIndex = 5;
            btnExportPDF.Text = "📝 Export(PDF)";
            btnExportPDF.UseVisualStyleBackColor = true;
            btnExportPDF.Click += btnExportPDF_Click;
            // 
            // btnResetFilters
            // 
            btnResetFilters.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            btnResetFilters.ForeColor = System.Drawing.Color.Black;
            btnResetFilters.Location = new System.Drawing.Point(222, 438);
            btnResetFilters.Name = "btnResetFilters";
            btnResetFilters.Size = new System.Drawing.Size(111, 37);
            btnResetFilters.TabIndex = 6;
            btnResetFilters.Text = "Reset Filters";
            btnResetFilters.UseVisualStyleBackColor = true;
            btnResetFilters.Click += btnResetFilters_Click;
            // 
            // btnExport
            // 
            btnExport.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            btnExport.ForeColor = System.Drawing.Color.Black;
            btnExport.Location = new System.Drawing.Point(357, 438);
            btnExport.Name = "btnExport";
            btnExport.Size = new System.Drawing.Size(123, 37);
            btnExport.TabIndex = 7;
            btnExport.Text = "Export(Excel)";
            btnExport.UseVisualStyleBackColor = true;
            btnExport.Click += btnExport_Click;
            // 
            // btnPrintReport
            // 
            btnPrintReport.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            btnPrintReport.ForeColor = System.Drawing.Color.Black;
            btnPrintReport.Location = new System.Drawing.Point(498, 438);
            btnPrintReport.Name = "btnPrintReport";
            btnPrintReport.Size = new System.Drawing.Size(135, 37);
            btnPrintReport.TabIndex = 8;
            btnPrintReport.Text = "🖨 Print Report";
            btnPrintReport.UseVisualStyleBackColor = true;
            btnPrintReport.Click += btnPrintReport_Click;
            // 
            // LedgerReport
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            BackColor = System.Drawing.Color.MistyRose;
            ClientSize = new System.Drawing.Size(1537, 517);
            Controls.Add(btnPrintReport);
            Controls.Add(btnExport);
            Controls.Add(btnResetFilters);
            Controls.Add(btnExportPDF);
            Controls.Add(dgvLedgerReport);
            Controls.Add(btnSearch);
            Controls.Add(lblLedgerReport);
            Controls.Add(cmbLedgerName);
            Controls.Add(lblLedgerName);
            Controls.Add(dtToDate);
            Controls.Add(lblToDate);
            Controls.Add(dtFromDate);
            Controls.Add(lblFromDate);
            Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Name = "LedgerReport";
            Text = "LedgerReport";
            Load += LedgerReport_Load;
            ((System.ComponentModel.ISupportInitialize)dgvLedgerReport).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
