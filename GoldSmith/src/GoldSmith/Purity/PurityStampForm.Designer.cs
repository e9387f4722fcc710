namespace GoldSmith
{
    partial class PurityStampForm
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
            lblCreateNewPurity = new Label();
            lblPurityStampName = new Label();
            lblAppliesTo = new Label();
            lblDescription = new Label();
            txtPurityName = new TextBox();
            txtDescription = new TextBox();
            btnSave = new Button();
            btnCancel = new Button();
            clbProductGroups = new CheckedListBox();
            purityDataGrid = new DataGridView();
            PurityStamplbl = new Label();
            chkShowCarat = new CheckBox();
            lblCarat = new Label();
            ((System.ComponentModel.ISupportInitialize)purityDataGrid).BeginInit();
            SuspendLayout();
            // 
            // lblCreateNewPurity
            // 
            lblCreateNewPurity.Location = new Point(0, 0);
            lblCreateNewPurity.Name = "lblCreateNewPurity";
            lblCreateNewPurity.Size = new Size(100, 23);
            lblCreateNewPurity.TabIndex = 10;
            // 
            // lblPurityStampName
            // 
            lblPurityStampName.AutoSize = true;
            lblPurityStampName.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblPurityStampName.ForeColor = Color.Black;
            lblPurityStampName.Location = new Point(36, 92);
            lblPurityStampName.Name = "lblPurityStampName";
            lblPurityStampName.Size = new Size(149, 20);
            lblPurityStampName.TabIndex = 1;
            lblPurityStampName.Text = "Purity/Stamp Name";
            // 
            // lblAppliesTo
            // 
            lblAppliesTo.AutoSize = true;
            lblAppliesTo.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblAppliesTo.ForeColor = Color.Black;
            lblAppliesTo.Location = new Point(534, 92);
            lblAppliesTo.Name = "lblAppliesTo";
            lblAppliesTo.Size = new Size(82, 20);
            lblAppliesTo.TabIndex = 2;
            lblAppliesTo.Text = "Applies To";
            // 
            // lblDescription
            // 
            lblDescription.AutoSize = true;
            lblDescription.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDescription.ForeColor = Color.Black;
            lblDescription.Location = new Point(36, 199);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new Size(89, 20);
            lblDescription.TabIndex = 3;
            lblDescription.Text = "Description";
            // 
            // txtPurityName
            // 
            txtPurityName.Font = new Font("Segoe UI", 12F);
            txtPurityName.Location = new Point(210, 82);
            txtPurityName.Name = "txtPurityName";
            txtPurityName.Size = new Size(226, 34);
            txtPurityName.TabIndex = 4;
            txtPurityName.TextChanged += txtPurityName_TextChanged;
            // 
            // txtDescription
            // 
            txtDescription.Font = new Font("Segoe UI", 12F);
            txtDescription.Location = new Point(210, 178);
            txtDescription.Multiline = true;
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new Size(689, 67);
            txtDescription.TabIndex = 6;
            // 
            // btnSave
            // 
            btnSave.BackColor = Color.FromArgb(138, 90, 13);
            btnSave.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSave.ForeColor = Color.White;
            btnSave.Location = new Point(36, 286);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(118, 44);
            btnSave.TabIndex = 7;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // btnCancel
            // 
            btnCancel.BackColor = Color.FromArgb(241, 243, 245);
            btnCancel.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnCancel.ForeColor = Color.Black;
            btnCancel.Location = new Point(210, 286);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(118, 44);
            btnCancel.TabIndex = 8;
            btnCancel.Text = "Clear";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += btnCancel_Click;
            // 
            // clbProductGroups
            // 
            clbProductGroups.Font = new Font("Segoe UI", 12F);
            clbProductGroups.FormattingEnabled = true;
            clbProductGroups.Location = new Point(673, 61);
            clbProductGroups.Name = "clbProductGroups";
            clbProductGroups.Size = new Size(226, 91);
            clbProductGroups.TabIndex = 5;
            clbProductGroups.ItemCheck += clbProductGroups_ItemCheck;
            clbProductGroups.SelectedIndexChanged += clbProductGroups_SelectedIndexChanged;
            // 
            // purityDataGrid
            // 
            purityDataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            purityDataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            purityDataGrid.Location = new Point(36, 375);
            purityDataGrid.Name = "purityDataGrid";
            purityDataGrid.RowHeadersWidth = 51;
            purityDataGrid.Size = new Size(1095, 188);
            purityDataGrid.TabIndex = 9;
            purityDataGrid.CellContentClick += purityDataGrid_CellClick;
            purityDataGrid.KeyDown += purityDataGrid_KeyDown;
            // 
            // PurityStamplbl
            // 
            PurityStamplbl.Anchor = AnchorStyles.None;
            PurityStamplbl.AutoSize = true;
            PurityStamplbl.Font = new Font("Segoe UI", 13.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            PurityStamplbl.ForeColor = Color.Black;
            PurityStamplbl.Location = new Point(738, 9);
            PurityStamplbl.Name = "PurityStamplbl";
            PurityStamplbl.Size = new Size(227, 31);
            PurityStamplbl.TabIndex = 11;
            PurityStamplbl.Text = "Create Purity Stamp";
            PurityStamplbl.TextAlign = ContentAlignment.TopCenter;
            // 
            // chkShowCarat
            // 
            chkShowCarat.AutoSize = true;
            chkShowCarat.BackColor = Color.White;
            chkShowCarat.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            chkShowCarat.ForeColor = Color.Black;
            chkShowCarat.Location = new Point(1029, 80);
            chkShowCarat.Name = "chkShowCarat";
            chkShowCarat.Size = new Size(110, 24);
            chkShowCarat.TabIndex = 12;
            chkShowCarat.Text = "Show Carat";
            chkShowCarat.UseVisualStyleBackColor = false;
            chkShowCarat.Visible = false;
            chkShowCarat.CheckedChanged += chkShowCarat_CheckedChanged;
            // 
            // lblCarat
            // 
            lblCarat.AutoSize = true;
            lblCarat.ForeColor = Color.Black;
            lblCarat.Location = new Point(1066, 110);
            lblCarat.Name = "lblCarat";
            lblCarat.Size = new Size(0, 20);
            lblCarat.TabIndex = 13;
            // 
            // PurityStampForm
            // 
            AutoScaleDimensions = new SizeF(120F, 120F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(1234, 692);
            Controls.Add(lblCarat);
            Controls.Add(chkShowCarat);
            Controls.Add(PurityStamplbl);
            Controls.Add(purityDataGrid);
            Controls.Add(clbProductGroups);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            Controls.Add(txtDescription);
            Controls.Add(txtPurityName);
            Controls.Add(lblDescription);
            Controls.Add(lblAppliesTo);
            Controls.Add(lblPurityStampName);
            Controls.Add(lblCreateNewPurity);
            Name = "PurityStampForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Purity Stamp";
            Load += PurityStampForm_Load;
            MouseDown += PurityStampForm_MouseDown;
            ((System.ComponentModel.ISupportInitialize)purityDataGrid).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private Label lblCreateNewPurity;
        private Label lblPurityStampName;
        private Label lblAppliesTo;
        private Label lblDescription;
        private TextBox txtPurityName;
        private TextBox txtDescription;
        private Button btnSave;
        private Button btnCancel;
        private CheckedListBox clbProductGroups;
        private DataGridView purityDataGrid;
        private Label PurityStamplbl;
        private CheckBox chkShowCarat;
        private Label lblCarat;
    }
}
