/*
 * Shows a checklist of product names, pre-checking those also found in a second list. The caller
 * reads the checked names from SelectedProducts after the form closes. Select copies the checked
 * items into that list and closes with DialogResult.Yes. Cancel unchecks everything and closes
 * with DialogResult.Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GoldSmith
{
    public class InvoiceProductsPopupForm : Form
    {
        private IContainer components;
        private CheckedListBox chkProductList;
        private Button btnSelect;
        private Button btnCancel;

        /// <summary>
        /// Filled only by SaveSelectedProducts, so it stays empty unless Select was pressed.
        /// </summary>
        public List<string> SelectedProducts { get; private set; } = new();

        public InvoiceProductsPopupForm(List<string> products, List<string> alreadySelected = null)
        {
            InitializeComponent();

            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = btnSelect;
            CancelButton = btnCancel;

            // A null or empty list leaves the checklist blank. Duplicate names are each added, and
            // each copy is checked if it matches.
            if (products != null && products.Any())
            {
                foreach (var product in products)
                {
                    var index = chkProductList.Items.Add(product);
                    if (alreadySelected != null && alreadySelected.Contains(product))
                    {
                        chkProductList.SetItemChecked(index, true);
                    }
                }
            }

            chkProductList.CheckOnClick = true;
        }

        private void SaveSelectedProducts()
        {
            // Rebuilt from scratch in list order, so repeated calls never accumulate entries.
            SelectedProducts.Clear();
            foreach (var item in chkProductList.CheckedItems)
            {
                SelectedProducts.Add(item.ToString());
            }
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            SaveSelectedProducts();
            // Closes with Yes rather than OK, so callers must compare against DialogResult.Yes.
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
                // BeginUpdate and EndUpdate batch the per-item unchecks into one repaint.
                // SelectedProducts is not touched here.
                chkProductList.BeginUpdate();

                for (int i = 0; i < chkProductList.Items.Count; i++)
                {
                    chkProductList.SetItemChecked(i, false);

                    if (chkProductList.GetSelected(i))
                    {
                        chkProductList.SetSelected(i, false);
                    }
                }

                chkProductList.ClearSelected();
                chkProductList.EndUpdate();
                chkProductList.Refresh();

                DialogResult = DialogResult.Cancel;
                Close();
        }       

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InvoiceProductsPopupForm));
            chkProductList = new CheckedListBox();
            btnSelect = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // chkProductList
            // 
            chkProductList.FormattingEnabled = true;
            chkProductList.Location = new Point(12, 19);
            chkProductList.Name = "chkProductList";
            chkProductList.Size = new Size(222, 312);
            chkProductList.TabIndex = 0;
            // 
            // btnSelect
            // 
            btnSelect.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSelect.Location = new Point(12, 377);
            btnSelect.Name = "btnSelect";
            btnSelect.Size = new Size(96, 40);
            btnSelect.TabIndex = 1;
            btnSelect.Text = "💾 Select";
            btnSelect.UseVisualStyleBackColor = true;
            btnSelect.Click += btnSelect_Click;
            // 
            // btnCancel
            // 
            btnCancel.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnCancel.Location = new Point(130, 377);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 40);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "❌ Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // InvoiceProductsPopupForm
            // 
            AutoScaleDimensions = new SizeF(120F, 120F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.MistyRose;
            ClientSize = new Size(246, 435);
            Controls.Add(btnCancel);
            Controls.Add(btnSelect);
            Controls.Add(chkProductList);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "InvoiceProductsPopupForm";
            Text = "InvoiceProductsPopupForm";
            ResumeLayout(false);
        }
    }
}
