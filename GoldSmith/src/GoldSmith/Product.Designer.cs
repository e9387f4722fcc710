namespace GoldSmith
{
    partial class Product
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
            lblName = new System.Windows.Forms.Label();
            lblDescription = new System.Windows.Forms.Label();
            lblAliasPrintName = new System.Windows.Forms.Label();
            lblProductGroup = new System.Windows.Forms.Label();
            lblUnit = new System.Windows.Forms.Label();
            lblTaxCategory = new System.Windows.Forms.Label();
            lblPiece = new System.Windows.Forms.Label();
            txtName = new System.Windows.Forms.TextBox();
            txtDescription = new System.Windows.Forms.TextBox();
            txtAlias = new System.Windows.Forms.TextBox();
            cmbProductGroup = new System.Windows.Forms.ComboBox();
            cmbUnit = new System.Windows.Forms.ComboBox();
            txtTaxCategory = new System.Windows.Forms.TextBox();
            txtPieceQty = new System.Windows.Forms.TextBox();
            lblSetCriticalLevel = new System.Windows.Forms.Label();
            lblCriticalQty = new System.Windows.Forms.Label();
            rdoCriticalYes = new System.Windows.Forms.RadioButton();
            rdoCriticalNo = new System.Windows.Forms.RadioButton();
            txtCriticalQty = new System.Windows.Forms.TextBox();
            btnCancel = new System.Windows.Forms.Button();
            btnSave = new System.Windows.Forms.Button();
            lblPurity = new System.Windows.Forms.Label();
            cmbPurity = new System.Windows.Forms.ComboBox();
            lblGrade = new System.Windows.Forms.Label();
            cmbGrade = new System.Windows.Forms.ComboBox();
            productDataGridView = new System.Windows.Forms.DataGridView();
            CreateProductlbl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)productDataGridView).BeginInit();
            SuspendLayout();
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.ForeColor = System.Drawing.Color.Black;
            lblName.Location = new System.Drawing.Point(34, 98);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(49, 20);
            lblName.TabIndex = 1;
            lblName.Text = "Name";
            // 
            // lblDescription
            // 
            lblDescription.AutoSize = true;
            lblDescription.ForeColor = System.Drawing.Color.Black;
            lblDescription.Location = new System.Drawing.Point(441, 270);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new System.Drawing.Size(85, 20);
            lblDescription.TabIndex = 2;
            lblDescription.Text = "Description";
            // 
            // lblAliasPrintName
            // 
            lblAliasPrintName.AutoSize = true;
            lblAliasPrintName.ForeColor = System.Drawing.Color.Black;
            lblAliasPrintName.Location = new System.Drawing.Point(441, 98);
            lblAliasPrintName.Name = "lblAliasPrintName";
            lblAliasPrintName.Size = new System.Drawing.Size(121, 20);
            lblAliasPrintName.TabIndex = 3;
            lblAliasPrintName.Text = "Alias/Print Name";
            // 
            // lblProductGroup
            // 
            lblProductGroup.AutoSize = true;
            lblProductGroup.ForeColor = System.Drawing.Color.Black;
            lblProductGroup.Location = new System.Drawing.Point(34, 157);
            lblProductGroup.Name = "lblProductGroup";
            lblProductGroup.Size = new System.Drawing.Size(105, 20);
            lblProductGroup.TabIndex = 5;
            lblProductGroup.Text = "Product Group";
            lblProductGroup.Click += lblProductGroup_Click;
            // 
            // lblUnit
            // 
            lblUnit.AutoSize = true;
            lblUnit.ForeColor = System.Drawing.Color.Black;
            lblUnit.Location = new System.Drawing.Point(441, 157);
            lblUnit.Name = "lblUnit";
            lblUnit.Size = new System.Drawing.Size(36, 20);
            lblUnit.TabIndex = 7;
            lblUnit.Text = "Unit";
            // 
            // lblTaxCategory
            // 
            lblTaxCategory.AutoSize = true;
            lblTaxCategory.ForeColor = System.Drawing.Color.Black;
            lblTaxCategory.Location = new System.Drawing.Point(34, 217);
            lblTaxCategory.Name = "lblTaxCategory";
            lblTaxCategory.Size = new System.Drawing.Size(94, 20);
            lblTaxCategory.TabIndex = 9;
            lblTaxCategory.Text = "Tax Category";
            // 
            // lblPiece
            // 
            lblPiece.AutoSize = true;
            lblPiece.ForeColor = System.Drawing.Color.Black;
            lblPiece.Location = new System.Drawing.Point(441, 217);
            lblPiece.Name = "lblPiece";
            lblPiece.Size = new System.Drawing.Size(84, 20);
            lblPiece.TabIndex = 10;
            lblPiece.Text = "Piece (QTY)";
            // 
            // txtName
            // 
            txtName.Font = new System.Drawing.Font("Segoe UI", 12F);
            txtName.Location = new System.Drawing.Point(158, 88);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(239, 34);
            txtName.TabIndex = 12;
            txtName.TextChanged += txtName_TextChanged;
            // 
            // txtDescription
            // 
            txtDescription.Font = new System.Drawing.Font("Segoe UI", 12F);
            txtDescription.Location = new System.Drawing.Point(581, 260);
            txtDescription.Multiline = true;
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new System.Drawing.Size(660, 68);
            txtDescription.TabIndex = 23;
            // 
            // txtAlias
            // 
            txtAlias.Font = new System.Drawing.Font("Segoe UI", 12F);
            txtAlias.Location = new System.Drawing.Point(581, 90);
            txtAlias.Name = "txtAlias";
            txtAlias.Size = new System.Drawing.Size(239, 34);
            txtAlias.TabIndex = 13;
            // 
            // cmbProductGroup
            // 
            cmbProductGroup.Font = new System.Drawing.Font("Segoe UI", 12F);
            cmbProductGroup.FormattingEnabled = true;
            cmbProductGroup.ItemHeight = 28;
            cmbProductGroup.Location = new System.Drawing.Point(158, 147);
            cmbProductGroup.Name = "cmbProductGroup";
            cmbProductGroup.Size = new System.Drawing.Size(239, 36);
            cmbProductGroup.TabIndex = 15;
            cmbProductGroup.Text = "Please Select";
            cmbProductGroup.SelectedIndexChanged += cmbProductGroup_SelectedIndexChanged;
            // 
            // cmbUnit
            // 
            cmbUnit.Font = new System.Drawing.Font("Segoe UI", 12F);
            cmbUnit.FormattingEnabled = true;
            cmbUnit.ItemHeight = 28;
            cmbUnit.Location = new System.Drawing.Point(581, 147);
            cmbUnit.Name = "cmbUnit";
            cmbUnit.Size = new System.Drawing.Size(239, 36);
            cmbUnit.TabIndex = 16;
            // 
            // txtTaxCategory
            // 
            txtTaxCategory.Font = new System.Drawing.Font("Segoe UI", 12F);
            txtTaxCategory.Location = new System.Drawing.Point(158, 207);
            txtTaxCategory.Name = "txtTaxCategory";
            txtTaxCategory.Size = new System.Drawing.Size(239, 34);
            txtTaxCategory.TabIndex = 18;
            // 
            // txtPieceQty
            // 
            txtPieceQty.Font = new System.Drawing.Font("Segoe UI", 12F);
            txtPieceQty.Location = new System.Drawing.Point(581, 203);
            txtPieceQty.Name = "txtPieceQty";
            txtPieceQty.Size = new System.Drawing.Size(239, 34);
            txtPieceQty.TabIndex = 19;
            txtPieceQty.Text = "0";
            // 
            // lblSetCriticalLevel
            // 
            lblSetCriticalLevel.AutoSize = true;
            lblSetCriticalLevel.ForeColor = System.Drawing.Color.Black;
            lblSetCriticalLevel.Location = new System.Drawing.Point(884, 207);
            lblSetCriticalLevel.Name = "lblSetCriticalLevel";
            lblSetCriticalLevel.Size = new System.Drawing.Size(118, 20);
            lblSetCriticalLevel.TabIndex = 24;
            lblSetCriticalLevel.Text = "Set Critical Level";
            // 
            // lblCriticalQty
            // 
            lblCriticalQty.AutoSize = true;
            lblCriticalQty.ForeColor = System.Drawing.Color.Black;
            lblCriticalQty.Location = new System.Drawing.Point(34, 270);
            lblCriticalQty.Name = "lblCriticalQty";
            lblCriticalQty.Size = new System.Drawing.Size(82, 20);
            lblCriticalQty.TabIndex = 25;
            lblCriticalQty.Text = "Critical Qty";
            // 
            // rdoCriticalYes
            // 
            rdoCriticalYes.AutoSize = true;
            rdoCriticalYes.Font = new System.Drawing.Font("Segoe UI", 12F);
            rdoCriticalYes.ForeColor = System.Drawing.Color.Black;
            rdoCriticalYes.Location = new System.Drawing.Point(1181, 195);
            rdoCriticalYes.Name = "rdoCriticalYes";
            rdoCriticalYes.Size = new System.Drawing.Size(60, 32);
            rdoCriticalYes.TabIndex = 21;
            rdoCriticalYes.TabStop = true;
            rdoCriticalYes.Text = "Yes";
            rdoCriticalYes.UseVisualStyleBackColor = true;
            rdoCriticalYes.CheckedChanged += rdoCriticalYes_CheckedChanged;
            // 
            // rdoCriticalNo
            // 
            rdoCriticalNo.AutoSize = true;
            rdoCriticalNo.Checked = true;
            rdoCriticalNo.Font = new System.Drawing.Font("Segoe UI", 12F);
            rdoCriticalNo.ForeColor = System.Drawing.Color.Black;
            rdoCriticalNo.Location = new System.Drawing.Point(1066, 198);
            rdoCriticalNo.Name = "rdoCriticalNo";
            rdoCriticalNo.Size = new System.Drawing.Size(60, 32);
            rdoCriticalNo.TabIndex = 20;
            rdoCriticalNo.TabStop = true;
            rdoCriticalNo.Text = "No";
            rdoCriticalNo.UseVisualStyleBackColor = true;
            rdoCriticalNo.CheckedChanged += rdoCriticalNo_CheckedChanged;
            // 
            // txtCriticalQty
            // 
            txtCriticalQty.Font = new System.Drawing.Font("Segoe UI", 12F);
            txtCriticalQty.Location = new System.Drawing.Point(158, 260);
            txtCriticalQty.Name = "txtCriticalQty";
            txtCriticalQty.ReadOnly = true;
            txtCriticalQty.Size = new System.Drawing.Size(239, 34);
            txtCriticalQty.TabIndex = 22;
            // 
            // btnCancel
            // 
            btnCancel.BackColor = System.Drawing.Color.FromArgb(241, 243, 245);
            btnCancel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnCancel.ForeColor = System.Drawing.Color.Black;
            btnCancel.Location = new System.Drawing.Point(204, 327);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(118, 44);
            btnCancel.TabIndex = 25;
            btnCancel.Text = "Clear";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnSave
            // 
            btnSave.BackColor = System.Drawing.Color.FromArgb(138, 90, 13);
            btnSave.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnSave.ForeColor = System.Drawing.Color.White;
            btnSave.Location = new System.Drawing.Point(34, 327);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(118, 44);
            btnSave.TabIndex = 24;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // lblPurity
            // 
            lblPurity.AutoSize = true;
            lblPurity.ForeColor = System.Drawing.Color.Black;
            lblPurity.Location = new System.Drawing.Point(884, 157);
            lblPurity.Name = "lblPurity";
            lblPurity.Size = new System.Drawing.Size(95, 20);
            lblPurity.TabIndex = 42;
            lblPurity.Text = "Purity/Stamp";
            // 
            // cmbPurity
            // 
            cmbPurity.Font = new System.Drawing.Font("Segoe UI", 12F);
            cmbPurity.FormattingEnabled = true;
            cmbPurity.ItemHeight = 28;
            cmbPurity.Location = new System.Drawing.Point(1003, 153);
            cmbPurity.Name = "cmbPurity";
            cmbPurity.Size = new System.Drawing.Size(238, 36);
            cmbPurity.TabIndex = 17;
            // 
            // lblGrade
            // 
            lblGrade.AutoSize = true;
            lblGrade.ForeColor = System.Drawing.Color.Black;
            lblGrade.Location = new System.Drawing.Point(894, 98);
            lblGrade.Name = "lblGrade";
            lblGrade.Size = new System.Drawing.Size(49, 20);
            lblGrade.TabIndex = 43;
            lblGrade.Text = "Grade";
            // 
            // cmbGrade
            // 
            cmbGrade.Font = new System.Drawing.Font("Segoe UI", 12F);
            cmbGrade.FormattingEnabled = true;
            cmbGrade.ItemHeight = 28;
            cmbGrade.Items.AddRange(new object[] { "Finished", "UnFinished", "Raw" });
            cmbGrade.Location = new System.Drawing.Point(1003, 90);
            cmbGrade.Name = "cmbGrade";
            cmbGrade.Size = new System.Drawing.Size(239, 36);
            cmbGrade.TabIndex = 14;
            cmbGrade.SelectedIndexChanged += cmbGrade_SelectedIndexChanged;
            // 
            // productDataGridView
            // 
            productDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            productDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            productDataGridView.Location = new System.Drawing.Point(34, 392);
            productDataGridView.Name = "productDataGridView";
            productDataGridView.RowHeadersWidth = 51;
            productDataGridView.Size = new System.Drawing.Size(1365, 275);
            productDataGridView.TabIndex = 44;
            // 
            // CreateProductlbl
            // 
            CreateProductlbl.Anchor = System.Windows.Forms.AnchorStyles.None;
            CreateProductlbl.AutoSize = true;
            CreateProductlbl.Font = new System.Drawing.Font("Segoe UI", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            CreateProductlbl.ForeColor = System.Drawing.Color.Black;
            CreateProductlbl.Location = new System.Drawing.Point(770, 18);
            CreateProductlbl.Name = "CreateProductlbl";
            CreateProductlbl.Size = new System.Drawing.Size(173, 31);
            CreateProductlbl.TabIndex = 45;
            CreateProductlbl.Text = "Create Product";
            CreateProductlbl.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Product
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(1413, 688);
            Controls.Add(CreateProductlbl);
            Controls.Add(productDataGridView);
            Controls.Add(cmbGrade);
            Controls.Add(lblGrade);
            Controls.Add(cmbPurity);
            Controls.Add(lblPurity);
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            Controls.Add(txtCriticalQty);
            Controls.Add(rdoCriticalNo);
            Controls.Add(rdoCriticalYes);
            Controls.Add(lblCriticalQty);
            Controls.Add(lblSetCriticalLevel);
            Controls.Add(txtPieceQty);
            Controls.Add(txtTaxCategory);
            Controls.Add(cmbUnit);
            Controls.Add(cmbProductGroup);
            Controls.Add(txtAlias);
            Controls.Add(txtDescription);
            Controls.Add(txtName);
            Controls.Add(lblPiece);
            Controls.Add(lblTaxCategory);
            Controls.Add(lblUnit);
            Controls.Add(lblProductGroup);
            Controls.Add(lblAliasPrintName);
            Controls.Add(lblDescription);
            Controls.Add(lblName);
            Name = "Product";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Product";
            ((System.ComponentModel.ISupportInitialize)productDataGridView).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblAliasPrintName;
        private System.Windows.Forms.Label lblProductGroup;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblTaxCategory;
        private System.Windows.Forms.Label lblPiece;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtAlias;
        private System.Windows.Forms.ComboBox cmbProductGroup;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.TextBox txtTaxCategory;
        private System.Windows.Forms.TextBox txtPieceQty;
        private System.Windows.Forms.Label lblSetCriticalLevel;
        private System.Windows.Forms.Label lblCriticalQty;
        private System.Windows.Forms.RadioButton rdoCriticalYes;
        private System.Windows.Forms.RadioButton rdoCriticalNo;
        private System.Windows.Forms.TextBox txtCriticalQty;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblPurity;
        private System.Windows.Forms.ComboBox cmbPurity;
        private System.Windows.Forms.Label lblGrade;
        private System.Windows.Forms.ComboBox cmbGrade;
        private System.Windows.Forms.DataGridView productDataGridView;
        private System.Windows.Forms.Label CreateProductlbl;
    }
}
