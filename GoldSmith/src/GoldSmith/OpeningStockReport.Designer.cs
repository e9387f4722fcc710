using System.ComponentModel;

namespace GoldSmith
{
    public partial class OpeningStockReport
    {
        private IContainer components = null;
        private System.Windows.Forms.Label lblOpeningStockReport;
        private System.Windows.Forms.Label lblFromDate;
        private System.Windows.Forms.DateTimePicker dtFromDate;
        private System.Windows.Forms.Label lblToDate;
        private System.Windows.Forms.DateTimePicker dtToDate;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.ComboBox cmbProduct;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.DataGridView dgvOpeningStock;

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
            lblOpeningStockReport = new System.Windows.Forms.Label();
            lblFromDate = new System.Windows.Forms.Label();
            dtFromDate = new System.Windows.Forms.DateTimePicker();
            lblToDate = new System.Windows.Forms.Label();
            dtToDate = new System.Windows.Forms.DateTimePicker();
            lblProduct = new System.Windows.Forms.Label();
            cmbProduct = new System.Windows.Forms.ComboBox();
            btnSearch = new System.Windows.Forms.Button();
            dgvOpeningStock = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)dgvOpeningStock).BeginInit();
            SuspendLayout();
            // 
            // lblOpeningStockReport
            // 
            lblOpeningStockReport.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblOpeningStockReport.AutoSize = true;
            lblOpeningStockReport.Font = new System.Drawing.Font("Segoe UI", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblOpeningStockReport.ForeColor = System.Drawing.Color.Black;
            lblOpeningStockReport.Location = new System.Drawing.Point(600, 9);
            lblOpeningStockReport.Name = "lblOpeningStockReport";
            lblOpeningStockReport.Size = new System.Drawing.Size(240, 31);
            lblOpeningStockReport.TabIndex = 8;
            lblOpeningStockReport.Text = "Opening Stock Report";
            lblOpeningStockReport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFromDate
            // 
            lblFromDate.AutoSize = true;
            lblFromDate.ForeColor = System.Drawing.Color.Black;
            lblFromDate.Location = new System.Drawing.Point(36, 79);
            lblFromDate.Name = "lblFromDate";
            lblFromDate.Size = new System.Drawing.Size(80, 20);
            lblFromDate.TabIndex = 5;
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
            lblToDate.TabIndex = 6;
            lblToDate.Text = "End Date";
            // 
            // dtToDate
            // 
            dtToDate.Location = new System.Drawing.Point(417, 76);
            dtToDate.Name = "dtToDate";
            dtToDate.Size = new System.Drawing.Size(119, 27);
            dtToDate.TabIndex = 1;
            // 
            // lblProduct
            // 
            lblProduct.AutoSize = true;
            lblProduct.ForeColor = System.Drawing.Color.Black;
            lblProduct.Location = new System.Drawing.Point(649, 79);
            lblProduct.Name = "lblProduct";
            lblProduct.Size = new System.Drawing.Size(103, 20);
            lblProduct.TabIndex = 7;
            lblProduct.Text = "Product";
            // 
            // cmbProduct
            // 
            cmbProduct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbProduct.FormattingEnabled = true;
            cmbProduct.Location = new System.Drawing.Point(758, 75);
            cmbProduct.Name = "cmbProduct";
            cmbProduct.Size = new System.Drawing.Size(200, 28);
            cmbProduct.TabIndex = 2;
            // 
            // btnSearch
            // 
            btnSearch.BackColor = System.Drawing.Color.RoyalBlue;
            btnSearch.Font = new System.Drawing.Font("Segoe UI", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnSearch.ForeColor = System.Drawing.Color.White;
            btnSearch.Location = new System.Drawing.Point(1080, 67);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new System.Drawing.Size(130, 36);
            btnSearch.TabIndex = 3;
            btnSearch.Text = "Search";
            btnSearch.UseVisualStyleBackColor = false;
            btnSearch.Click += btnSearch_Click;
            // 
            // dgvOpeningStock
            // 
            dgvOpeningStock.AllowUserToAddRows = false;
            dgvOpeningStock.BackgroundColor = System.Drawing.Color.White;
            dgvOpeningStock.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvOpeningStock.Location = new System.Drawing.Point(36, 130);
            dgvOpeningStock.Name = "dgvOpeningStock";
            dgvOpeningStock.ReadOnly = true;
            dgvOpeningStock.RowHeadersWidth = 51;
            dgvOpeningStock.Size = new System.Drawing.Size(1460, 360);
            dgvOpeningStock.TabIndex = 4;
            // 
            // OpeningStockReport
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            BackColor = System.Drawing.Color.FromArgb(249, 238, 229);
            ClientSize = new System.Drawing.Size(1537, 517);
            Controls.Add(dgvOpeningStock);
            Controls.Add(btnSearch);
            Controls.Add(cmbProduct);
            Controls.Add(lblProduct);
            Controls.Add(dtToDate);
            Controls.Add(lblToDate);
            Controls.Add(dtFromDate);
            Controls.Add(lblFromDate);
            Controls.Add(lblOpeningStockReport);
            Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Name = "OpeningStockReport";
            Text = "Opening Stock Report";
            Load += OpeningStockReport_Load;
            ((System.ComponentModel.ISupportInitialize)dgvOpeningStock).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
