namespace GoldSmith
{
    partial class Design_Catalog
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
            DesignCataloglbl = new Label();
            lblProduct = new Label();
            cmbProduct = new ComboBox();
            lblDesignCode = new Label();
            txtDesignCode = new TextBox();
            lblDesignName = new Label();
            txtDesignName = new TextBox();
            lblImage = new Label();
            btnBrowse = new Button();
            lblDescription = new Label();
            txtDescription = new TextBox();
            picDesign = new PictureBox();
            lblImagePath = new Label();
            btnSave = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)picDesign).BeginInit();
            SuspendLayout();
            // 
            // DesignCataloglbl
            // 
            DesignCataloglbl.Anchor = AnchorStyles.None;
            DesignCataloglbl.AutoSize = true;
            DesignCataloglbl.Font = new Font("Segoe UI", 13.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            DesignCataloglbl.ForeColor = Color.Black;
            DesignCataloglbl.Location = new Point(530, 9);
            DesignCataloglbl.Name = "DesignCataloglbl";
            DesignCataloglbl.Size = new Size(174, 31);
            DesignCataloglbl.TabIndex = 13;
            DesignCataloglbl.Text = "Design Catalog";
            DesignCataloglbl.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblProduct
            // 
            lblProduct.AutoSize = true;
            lblProduct.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblProduct.ForeColor = Color.Black;
            lblProduct.Location = new Point(36, 92);
            lblProduct.Name = "lblProduct";
            lblProduct.Size = new Size(64, 20);
            lblProduct.TabIndex = 14;
            lblProduct.Text = "Product";
            // 
            // cmbProduct
            // 
            cmbProduct.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbProduct.Font = new Font("Segoe UI", 12F);
            cmbProduct.FormattingEnabled = true;
            cmbProduct.Location = new Point(210, 82);
            cmbProduct.Name = "cmbProduct";
            cmbProduct.Size = new Size(226, 36);
            cmbProduct.TabIndex = 0;
            // 
            // lblDesignCode
            // 
            lblDesignCode.AutoSize = true;
            lblDesignCode.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDesignCode.ForeColor = Color.Black;
            lblDesignCode.Location = new Point(534, 92);
            lblDesignCode.Name = "lblDesignCode";
            lblDesignCode.Size = new Size(97, 20);
            lblDesignCode.TabIndex = 15;
            lblDesignCode.Text = "Design Code";
            // 
            // txtDesignCode
            // 
            txtDesignCode.Font = new Font("Segoe UI", 12F);
            txtDesignCode.Location = new Point(673, 82);
            txtDesignCode.Name = "txtDesignCode";
            txtDesignCode.ReadOnly = true;
            txtDesignCode.Size = new Size(226, 34);
            txtDesignCode.TabIndex = 1;
            txtDesignCode.TabStop = false;
            // 
            // lblDesignName
            // 
            lblDesignName.AutoSize = true;
            lblDesignName.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDesignName.ForeColor = Color.Black;
            lblDesignName.Location = new Point(36, 150);
            lblDesignName.Name = "lblDesignName";
            lblDesignName.Size = new Size(101, 20);
            lblDesignName.TabIndex = 16;
            lblDesignName.Text = "Design Name";
            // 
            // txtDesignName
            // 
            txtDesignName.Font = new Font("Segoe UI", 12F);
            txtDesignName.Location = new Point(210, 140);
            txtDesignName.Name = "txtDesignName";
            txtDesignName.Size = new Size(226, 34);
            txtDesignName.TabIndex = 2;
            // 
            // lblImage
            // 
            lblImage.AutoSize = true;
            lblImage.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblImage.ForeColor = Color.Black;
            lblImage.Location = new Point(534, 150);
            lblImage.Name = "lblImage";
            lblImage.Size = new Size(52, 20);
            lblImage.TabIndex = 17;
            lblImage.Text = "Image";
            // 
            // btnBrowse
            // 
            btnBrowse.BackColor = Color.FromArgb(241, 243, 245);
            btnBrowse.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnBrowse.ForeColor = Color.Black;
            btnBrowse.Location = new Point(673, 140);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(118, 34);
            btnBrowse.TabIndex = 3;
            btnBrowse.Text = "Browse...";
            btnBrowse.UseVisualStyleBackColor = false;
            btnBrowse.Click += btnBrowse_Click;
            // 
            // lblDescription
            // 
            lblDescription.AutoSize = true;
            lblDescription.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDescription.ForeColor = Color.Black;
            lblDescription.Location = new Point(36, 209);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new Size(89, 20);
            lblDescription.TabIndex = 18;
            lblDescription.Text = "Description";
            // 
            // txtDescription
            // 
            txtDescription.Font = new Font("Segoe UI", 12F);
            txtDescription.Location = new Point(210, 198);
            txtDescription.Multiline = true;
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new Size(589, 67);
            txtDescription.TabIndex = 4;
            // 
            // picDesign
            // 
            picDesign.BackColor = Color.White;
            picDesign.BorderStyle = BorderStyle.FixedSingle;
            picDesign.Location = new Point(960, 82);
            picDesign.Name = "picDesign";
            picDesign.Size = new Size(220, 183);
            picDesign.SizeMode = PictureBoxSizeMode.Zoom;
            picDesign.TabIndex = 19;
            picDesign.TabStop = false;
            // 
            // lblImagePath
            // 
            lblImagePath.Font = new Font("Segoe UI", 8F);
            lblImagePath.ForeColor = Color.Black;
            lblImagePath.Location = new Point(960, 270);
            lblImagePath.Name = "lblImagePath";
            lblImagePath.Size = new Size(220, 40);
            lblImagePath.TabIndex = 20;
            // 
            // btnSave
            // 
            btnSave.BackColor = Color.FromArgb(138, 90, 13);
            btnSave.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSave.ForeColor = Color.White;
            btnSave.Location = new Point(36, 296);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(118, 44);
            btnSave.TabIndex = 5;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // btnCancel
            // 
            btnCancel.BackColor = Color.FromArgb(241, 243, 245);
            btnCancel.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnCancel.ForeColor = Color.Black;
            btnCancel.Location = new Point(210, 296);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(118, 44);
            btnCancel.TabIndex = 6;
            btnCancel.Text = "Clear";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += btnCancel_Click;
            // 
            // Design_Catalog
            // 
            AutoScaleDimensions = new SizeF(120F, 120F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(1234, 692);
            Controls.Add(lblImagePath);
            Controls.Add(picDesign);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            Controls.Add(txtDescription);
            Controls.Add(lblDescription);
            Controls.Add(btnBrowse);
            Controls.Add(lblImage);
            Controls.Add(txtDesignName);
            Controls.Add(lblDesignName);
            Controls.Add(txtDesignCode);
            Controls.Add(lblDesignCode);
            Controls.Add(cmbProduct);
            Controls.Add(lblProduct);
            Controls.Add(DesignCataloglbl);
            Name = "Design_Catalog";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Design Catalog";
            Load += Design_Catalog_Load;
            ((System.ComponentModel.ISupportInitialize)picDesign).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private Label DesignCataloglbl;
        private Label lblProduct;
        private ComboBox cmbProduct;
        private Label lblDesignCode;
        private TextBox txtDesignCode;
        private Label lblDesignName;
        private TextBox txtDesignName;
        private Label lblImage;
        private Button btnBrowse;
        private Label lblDescription;
        private TextBox txtDescription;
        private PictureBox picDesign;
        private Label lblImagePath;
        private Button btnSave;
        private Button btnCancel;
    }
}
