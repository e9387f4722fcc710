using GoldSmith.Helpers;
using System.Drawing;
using System.Windows.Forms;
using GoldSmith.Localization;

namespace GoldSmith
{
    partial class ProductView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductView));
            this.lblProductDetails = new System.Windows.Forms.Label();
            this.productDataGridView = new System.Windows.Forms.DataGridView();

            ((System.ComponentModel.ISupportInitialize)(this.productDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // lblProductDetails
            // 
            this.lblProductDetails.Location = new System.Drawing.Point(0, 0);
            this.lblProductDetails.Name = "lblProductDetails";
            this.lblProductDetails.Size = new System.Drawing.Size(100, 23);
            this.lblProductDetails.TabIndex = 2;
            // 
            // productDataGridView
            // 
            this.productDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.productDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.productDataGridView.Location = new System.Drawing.Point(29, 123);
            this.productDataGridView.Name = "productDataGridView";

            this.productDataGridView.RowHeadersWidth = 51;
            this.productDataGridView.Size = new System.Drawing.Size(1743, 350);
            this.productDataGridView.TabIndex = 1;
            this.productDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.productDataGridView_KeyDown);
            // 
            // ProductView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1784, 567);
            this.Controls.Add(this.productDataGridView);
            this.Controls.Add(this.lblProductDetails);
            this.Name = "ProductView";
            this.Text = "Product View";
            ((System.ComponentModel.ISupportInitialize)(this.productDataGridView)).EndInit();

            this.ResumeLayout(false);

        }

        #endregion
        private Label lblProductDetails;
        private DataGridView productDataGridView;

    }
}
