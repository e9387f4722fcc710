/*
 * Shows product unit types in a read-only grid filled from an IUnitDetails service. The
 * constructor builds the designer controls and sets the grid to single-cell selection. The Load
 * handler then fills the grid through LoadUnitGrid and applies the display settings. LoadUnitGrid
 * asks the service for one large first page and hides bookkeeping columns that auto-generation may
 * produce.
 */
using ServiceAccessLayer.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace GoldSmith
{
    public class ProductUnitType : BaseForm
    {
        private readonly IUnitDetails _unitDetails;

        private int _currentPage = 1;
        private int _pageSize = 10;
        private int _totalRecords = 0;
        private int _totalPages = 0;
        private int? _selectedUnitId = null;


        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Label lblPageInfo;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label ProductUnittypelbl;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblProductUnitType;
        private System.Windows.Forms.DataGridView unitDataGridView;

        public ProductUnitType(IUnitDetails unitDetails)
        {
            // Must run before the grid settings below, because unitDataGridView is only created
            // inside InitializeComponent.
            InitializeComponent();
            _unitDetails = unitDetails;
            // KeyPreview lets the form see key events before the focused control does.
            this.KeyPreview = true;

            unitDataGridView.TabStop = true;
            unitDataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            unitDataGridView.MultiSelect = false;

        }

        private void ProductUnitType_Load(object sender, EventArgs e)
        {
            LoadUnitGrid();
            unitDataGridView.Visible = true;
            unitDataGridView.ReadOnly = true;
            unitDataGridView.AllowUserToAddRows = false;
            unitDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

        }

        private void LoadUnitGrid()
        {
            int totalRecords = 0;
            // Requests page 1 with a size of 1000, so the grid shows at most the first 1000 units
            // the service returns for that page.
            var units = _unitDetails.GetPagedUnits(1, 1000, out totalRecords);

            // ToList materializes the result, so the grid binds to a concrete list and not to a
            // deferred sequence.
            unitDataGridView.DataSource = units.ToList();

            // Optional: hide 'Id' column
            if (unitDataGridView.Columns.Contains("Id"))
                unitDataGridView.Columns["Id"].Visible = false;
            // The Contains checks guard against the service's item type lacking these properties,
            // since the columns come from auto-generation.
            if (unitDataGridView.Columns.Contains("IsMasterValue"))
                unitDataGridView.Columns["IsMasterValue"].Visible = false;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when called from Dispose(true); the finalizer path
            // leaves managed objects alone.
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
            this.lblProductUnitType = new System.Windows.Forms.Label();
            this.unitDataGridView = new System.Windows.Forms.DataGridView();
            this.ProductUnittypelbl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.unitDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // lblProductUnitType
            // 
            this.lblProductUnitType.Location = new System.Drawing.Point(0, 0);
            this.lblProductUnitType.Name = "lblProductUnitType";
            this.lblProductUnitType.Size = new System.Drawing.Size(100, 23);
            this.lblProductUnitType.TabIndex = 8;
            // 
            // unitDataGridView
            // 
            this.unitDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.unitDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.unitDataGridView.Location = new System.Drawing.Point(32, 160);
            this.unitDataGridView.Name = "unitDataGridView";
            this.unitDataGridView.RowHeadersWidth = 51;
            this.unitDataGridView.Size = new System.Drawing.Size(834, 294);
            this.unitDataGridView.TabIndex = 7;
            // 
            // ProductUnittypelbl
            // 
            this.ProductUnittypelbl.AutoSize = true;
            this.ProductUnittypelbl.Font = new System.Drawing.Font("Segoe UI", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProductUnittypelbl.ForeColor = System.Drawing.Color.Black;
            this.ProductUnittypelbl.Location = new System.Drawing.Point(748, 9);
            this.ProductUnittypelbl.Name = "ProductUnittypelbl";
            this.ProductUnittypelbl.Size = new System.Drawing.Size(191, 31);
            this.ProductUnittypelbl.TabIndex = 9;
            this.ProductUnittypelbl.Text = "Create Unit Type";
            this.ProductUnittypelbl.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ProductUnitType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1072, 693);
            this.Controls.Add(this.ProductUnittypelbl);
            this.Controls.Add(this.unitDataGridView);
            this.Controls.Add(this.lblProductUnitType);
            this.Name = "ProductUnitType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Product Unit Type";
            this.Load += new System.EventHandler(this.ProductUnitType_Load);
            ((System.ComponentModel.ISupportInitialize)(this.unitDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

}
