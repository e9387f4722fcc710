/*
 * Lists products in a paged, read-only grid with Edit and Delete actions, backed by
 * IProductService. The constructor creates the pager buttons and page label in code and hooks Load
 * and Resize. Load defines fixed columns with ConfigureGrid, then binds the first page with
 * LoadGrid, styles the grid and places the pager under it. LoadGrid is the single refresh point:
 * paging, edits, deletes and the Enter key all call it. It updates _totalRecords and _totalPages,
 * which the Next button then checks. The Edit and Delete cells are drawn as buttons in
 * CellPainting, their headers are painted over as one "Action" header, and clicks on them are
 * routed by column name.
 */
using ServiceAccessLayer.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static ClosedXML.Excel.XLPredefinedFormat;
using GoldSmith.Helpers;
using GoldSmith.Localization;

namespace GoldSmith
{
    public partial class ProductView : BaseForm
    {
        /// <summary>
        /// Passed along with _purityStampService to the Product edit dialog, so the dialog uses the
        /// same service instances.
        /// </summary>
        private readonly IProductService _productService;
        private readonly IPurityStampService _purityStampService;

        /// <summary>
        /// One-based page index. BtnPrevious_Click keeps it at 1 or above, and BtnNext_Click keeps
        /// it at _totalPages or below.
        /// </summary>
        private int _currentPage = 1;
        /// <summary>
        /// Number of rows requested per call to GetPagedProducts.
        /// </summary>
        private int _pageSize = 50;
        /// <summary>
        /// Filled through the out parameter of GetPagedProducts on each LoadGrid call.
        /// </summary>
        private int _totalRecords = 0;
        /// <summary>
        /// Derived in LoadGrid and read by BtnNext_Click to stop paging past the last page.
        /// </summary>
        private int _totalPages = 0;
        private Label lblPageInfo;
        private Button btnPrevious;
        private System.Windows.Forms.Button btnNext;

        public ProductView(IProductService productService, IPurityStampService purityStampService)
        {
            InitializeComponent();
            _productService = productService;
            _purityStampService = purityStampService;
            SetLanguageText();

            // The pager controls are built here and not in the designer file, so they must be
            // added to Controls and placed by PositionControlsBelowGrid.
            btnPrevious = new Button
            {
                ForeColor = Color.Black,
                Text = LanguageManager.GetString("Previous"),
                Size = new Size(this.Px(75), this.Px(30)),
                BackColor = ColorTranslator.FromHtml("#F1F3F5"),
                Font = new Font("Segoe UI", 8f, FontStyle.Bold, GraphicsUnit.Point, 0)
            };
            btnNext = new Button
            {
                ForeColor = Color.Black,
                Text = LanguageManager.GetString("Next"),
                Size = new Size(this.Px(75), this.Px(30)),
                BackColor = ColorTranslator.FromHtml("#F1F3F5"),
                Font = new Font("Segoe UI", 8f, FontStyle.Bold, GraphicsUnit.Point, 0)
            };
            lblPageInfo = new Label
            {
                ForeColor = Color.Black,
                Name = "lblPageInfo",
                AutoSize = true,
                Font = new Font("Segoe UI", 8f, FontStyle.Bold, GraphicsUnit.Point, 0)
            };

            // Add the controls to the form
            Controls.Add(btnPrevious);
            Controls.Add(btnNext);
            Controls.Add(lblPageInfo);
            // Event handlers
            btnPrevious.Click += BtnPrevious_Click;
            btnNext.Click += BtnNext_Click;
            // Load and Resize are wired here because the designer does not hook either of them.
            this.Load += ProductView_Load;
            this.Resize += ProductView_Resize;
        }

        private void ProductView_Load(object sender, EventArgs e)
        {
            // The form is maximized as soon as it loads.
            this.WindowState = FormWindowState.Maximized;
            this.BackColor = ColorTranslator.FromHtml("#F9EEE5");
            this.AutoScroll = true;
            if (this.MdiParent != null && this.WindowState != FormWindowState.Maximized)
            {
                var clientSize = this.MdiParent.MdiClientArea();
                int marginX = this.Px(20);
                int marginY = this.Px(5);
                int formTop = this.Px(70);
                int newWidth = clientSize.Width - (marginX * 2);
                int newHeight = clientSize.Height - (marginY + formTop);
                this.Location = new Point(marginX, marginY);
                this.Size = new Size(newWidth, newHeight);
            }
            // Columns must be defined before LoadGrid binds, because auto-generation is off and
            // each column maps to a property through DataPropertyName.
            ConfigureGrid();
            LoadGrid();
            productDataGridView.DefaultCellStyle.SelectionBackColor = productDataGridView.DefaultCellStyle.BackColor;
            productDataGridView.DefaultCellStyle.SelectionForeColor = productDataGridView.DefaultCellStyle.ForeColor;
            // These handlers are attached after the first bind. Later repaints and clicks still go
            // through them.
            productDataGridView.CellPainting += productDataGridView_CellPainting;
            productDataGridView.CellClick += productDataGridView_CellClick;
            productDataGridView.Paint += productDataGridView_Paint;

            productDataGridView.RowHeadersVisible = false;
            productDataGridView.ReadOnly = true;
            productDataGridView.AllowUserToAddRows = false;
            productDataGridView.AllowUserToResizeRows = false;
            productDataGridView.MultiSelect = false;
            productDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            productDataGridView.BackgroundColor = Color.White;
            productDataGridView.BorderStyle = BorderStyle.FixedSingle;
            productDataGridView.EnableHeadersVisualStyles = false;
            productDataGridView.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 10, FontStyle.Bold);
            productDataGridView.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(249, 238, 229);
            productDataGridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            // The header height only holds because the designer set ColumnHeadersHeightSizeMode to
            // AutoSize before this line; the mode is not changed here.
            productDataGridView.ColumnHeadersHeight = this.Px(30);
            productDataGridView.DefaultCellStyle.Font = new Font("Segoe UI", 9);
            productDataGridView.DefaultCellStyle.Padding = new Padding(this.Px(8), 0, this.Px(8), 0);
            productDataGridView.DefaultCellStyle.SelectionBackColor = Color.White;
            productDataGridView.DefaultCellStyle.SelectionForeColor = Color.Black;
            productDataGridView.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            productDataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            productDataGridView.RowTemplate.Height = this.Px(30);

            productDataGridView.Location = new Point(this.Px(20), this.Px(80));
            // The grid width follows the client width through the Left|Right anchor, but its
            // height stays fixed. This keeps the pager row at a constant offset below the grid.
            productDataGridView.Size = new Size(ClientSize.Width - this.Px(40), this.Px(600));
            productDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            if (!Controls.Contains(productDataGridView))
                Controls.Add(productDataGridView);
            // Runs after the grid is sized, since the pager position is computed from the grid's
            // bottom edge.
            PositionControlsBelowGrid();
        }
        private void SetLanguageText()
        {
            // The window caption comes from LanguageManager under the key "Product_Details".
            this.Text = LanguageManager.GetString("Product_Details");
        }
        private void ConfigureGrid()
        {
            // Clearing first means a repeat call rebuilds the same set of nine columns instead of
            // appending a second set.
            productDataGridView.Columns.Clear();
            productDataGridView.AutoGenerateColumns = false;

            // Add Id column
            productDataGridView.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "Id",
                Name = "Id",
                HeaderText = "Product Id",
                Visible = false
            });

            // Add Name column
            productDataGridView.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "Name",
                Name = "Name",
                HeaderText = LanguageManager.GetString("Name")
            });

            // Add Grade column
            productDataGridView.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "Grade",
                Name = "Grade",
                HeaderText = LanguageManager.GetString("Grade")
            });

            // Add TaxCategory column
            productDataGridView.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "TaxCategory",
                Name = "TaxCategory",
                HeaderText = LanguageManager.GetString("Tax_Category")
            });

            // Add UnitName column
            productDataGridView.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "UnitName",
                Name = "UnitName",
                HeaderText = LanguageManager.GetString("Unit")
            });

            // Add ProductGroupName column
            productDataGridView.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "ProductGroupName",
                Name = "ProductGroupName",
                HeaderText = LanguageManager.GetString("Product_Group")
            });

            // Add PurityStampName column
            productDataGridView.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "PurityStampName",
                Name = "PurityStampName",
                HeaderText = LanguageManager.GetString("Purity/Stamp")
            });

            // Add Action column
            productDataGridView.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "Edit",
                HeaderText = LanguageManager.GetString("Edit")
            });

            productDataGridView.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "Delete",
                HeaderText = LanguageManager.GetString("Delete")
            });
            productDataGridView.Columns["Edit"].Width = this.Px(60);
            productDataGridView.Columns["Delete"].Width = this.Px(80);
        }
        private void LoadGrid()
        {
            // The out argument writes straight into _totalRecords, so the counts below always
            // describe this page's query.
            var products = _productService.GetPagedProducts(_currentPage, _pageSize, out _totalRecords);

            productDataGridView.AutoGenerateColumns = false;
            productDataGridView.DataSource = products;

            // Example: 120 records with a page size of 50 gives Ceiling(2.4), so the label reads
            // "Page 1 of 3". With 0 records it reads "Page 1 of 0".
            lblPageInfo.Text = $"Page {_currentPage} of {Math.Ceiling((double)_totalRecords / _pageSize)}";

            // Integer ceiling division: (120 + 49) / 50 = 3. With 0 records it gives 0, which
            // leaves Next disabled.
            _totalPages = (_totalRecords + _pageSize - 1) / _pageSize;
            btnPrevious.Enabled = _currentPage > 1;
            // Uses the same ceiling formula as _totalPages, so the button state matches the guard
            // in BtnNext_Click.
            btnNext.Enabled = _currentPage < (_totalRecords + _pageSize - 1) / _pageSize;

            if (productDataGridView.Columns.Contains("Id"))
                productDataGridView.Columns["Id"].Visible = false;
        }

        /// <summary>
        /// Runs after the grid paints. It overdraws the Edit and Delete header cells with one
        /// merged, centered "Action" caption.
        /// </summary>
        private void productDataGridView_Paint(object sender, PaintEventArgs e)
        {
            if (!productDataGridView.Columns.Contains("Edit") || !productDataGridView.Columns.Contains("Delete"))
                return;

            // Row index -1 addresses the column header cell. The true argument returns only the
            // visible part of the rectangle.
            Rectangle editHeader = productDataGridView.GetCellDisplayRectangle(productDataGridView.Columns["Edit"].Index, -1, true);
            Rectangle deleteHeader = productDataGridView.GetCellDisplayRectangle(productDataGridView.Columns["Delete"].Index, -1, true);
            // The merged width assumes Delete sits directly to the right of Edit, which holds for
            // the order that ConfigureGrid adds them.
            Rectangle combinedRect = new Rectangle(editHeader.X, editHeader.Y, editHeader.Width + deleteHeader.Width, editHeader.Height);

            using (SolidBrush bgBrush = new SolidBrush(Color.FromArgb(249, 238, 229)))
                e.Graphics.FillRectangle(bgBrush, combinedRect);
            e.Graphics.DrawRectangle(Pens.Gray, combinedRect);

            using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                e.Graphics.DrawString(
                    LanguageManager.GetString("Action"),
                    productDataGridView.ColumnHeadersDefaultCellStyle.Font,
                    Brushes.Black,
                    combinedRect,
                    sf);
            }
        }

        private void productDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the header row was clicked, and there is no product id to
            // read there.
            if (e.RowIndex < 0) return;
            if (productDataGridView.Columns[e.ColumnIndex].Name != "Edit" && productDataGridView.Columns[e.ColumnIndex].Name != "Delete")
                return;

            // Reads the hidden Id cell of the clicked row. Edit and Delete both need the id, so it
            // is read once here.
            int productId = Convert.ToInt32(productDataGridView.Rows[e.RowIndex].Cells["Id"].Value);

            if (productDataGridView.Columns[e.ColumnIndex].Name == "Edit")
            {
                // The Product dialog is modal, so LoadGrid only runs after it closes and then
                // shows any saved changes on the current page.
                using (var form = new Product(_productService, _purityStampService, productId))
                {
                    form.ShowDialog();
                }
                LoadGrid();
            }
            else if (productDataGridView.Columns[e.ColumnIndex].Name == "Delete")
            {
                if (MessageBox.Show(
                    LanguageManager.GetString("Delete_ConfirmMessage"),
                    LanguageManager.GetString("Delete_ConfirmTitle"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The service reports success and a message through its out parameter. The
                    // message is shown either way, and the grid reloads only when the delete
                    // succeeded.
                    bool deleted = _productService.DeleteProduct(productId, out string message);
                    MessageBox.Show(message);
                    if (deleted) LoadGrid();
                }
            }
        }

        private void productDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Skips header cells, which the Paint handler covers, and the row-header column.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            string colName = productDataGridView.Columns[e.ColumnIndex].Name;
            if (colName == "Edit" || colName == "Delete")
            {
                // Only the background and border are painted, so the cell's normal content does
                // not show beneath the drawn button.
                e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
                int buttonWidth = this.Px(50);
                int buttonHeight = this.Px(20);
                // The button is centered in the cell. Example: in a cell 60 wide, a 50-wide button
                // starts 5 units in from the left edge.
                Rectangle buttonRect = new Rectangle(
                    e.CellBounds.X + (e.CellBounds.Width - buttonWidth) / 2,
                    e.CellBounds.Y + (e.CellBounds.Height - buttonHeight) / 2,
                    buttonWidth,
                    buttonHeight);

                Color btnColor = colName == "Edit" ? Color.Wheat : Color.RosyBrown;
                e.Graphics.FillRectangle(new SolidBrush(btnColor), buttonRect);
                e.Graphics.DrawRectangle(Pens.Black, buttonRect);
                using (SolidBrush textBrush = new SolidBrush(Color.Black))
                using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    // The button caption uses the column name as the language key, giving "Edit"
                    // or "Delete".
                    e.Graphics.DrawString(LanguageManager.GetString(colName), productDataGridView.Font, textBrush, buttonRect, sf);
                    // Handled = true stops the grid from painting this cell over the custom
                    // drawing.
                    e.Handled = true;
                }
            }
        }

        private void BtnPrevious_Click(object sender, EventArgs e)
        {
            if (_currentPage > 1)
            {
                _currentPage--;
                LoadGrid(); // Method to fetch and update grid data
            }
        }

        private void BtnNext_Click(object sender, EventArgs e)
        {
            // _totalPages was set by the last LoadGrid, so Next cannot request a page past the
            // last one.
            if (_currentPage < _totalPages)
            {
                _currentPage++;
                LoadGrid(); // Method to fetch and update grid data
            }
        }
        private void ProductView_Resize(object sender, EventArgs e)
        {
            // Keeps the pager row attached to the grid's bottom edge after each resize.
            PositionControlsBelowGrid();
        }
        private void PositionControlsBelowGrid()
        {
            // The pager row sits 10 Px below the grid. The label is set 5 Px lower to line up with
            // the button text.
            int controlsYPosition = productDataGridView.Location.Y + productDataGridView.Height + this.Px(10);
            btnPrevious.Location = new Point(this.Px(20), controlsYPosition);
            btnNext.Location = new Point(this.Px(110), controlsYPosition);
            lblPageInfo.Location = new Point(this.Px(200), controlsYPosition + this.Px(5));
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // ProcessCmdKey runs before the focused control gets the key. These shortcuts
            // therefore apply anywhere on the form.
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }

            // Matches only a plain N or P with no modifiers, because keyData includes the modifier
            // flags.
            if (keyData == Keys.N)
            {
                // PerformClick goes through the same click handler, so the page-bound checks there
                // still apply.
                btnNext.PerformClick();
                return true;
            }

            if (keyData == Keys.P)
            {
                btnPrevious.PerformClick();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void productDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // There is no current row when the grid is empty, so the handler returns early.
            if (productDataGridView.CurrentRow == null) return;

            int rowIndex = productDataGridView.CurrentRow.Index;
            if (rowIndex < 0) return;

            // The id is read before the key is checked, so every key pressed on a current row
            // converts its Id cell.
            int id = Convert.ToInt32(productDataGridView.Rows[rowIndex].Cells["Id"].Value);

            if (e.KeyCode == Keys.Enter)
            {
                // Enter reloads the current page and marks the key as handled.
                LoadGrid();
                e.Handled = true;
            }

            // Follows the same confirm, delete and reload steps as the Delete button in
            // productDataGridView_CellClick.
            if (e.KeyCode == Keys.Delete)
            {
                if (MessageBox.Show(
                    LanguageManager.GetString("Delete_ConfirmMessage"),
                    LanguageManager.GetString("Delete_ConfirmTitle"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    bool deleted = _productService.DeleteProduct(id, out string message);
                    MessageBox.Show(message);
                    if (deleted) LoadGrid();
                }
                e.Handled = true;
            }
        }

    }
}
