/*
 * Shows accounts from the account service in a paged, read-only grid, with Previous and Next
 * buttons and a page label laid out below it. The constructor builds the paging controls and wires
 * the events. The load handler configures the columns, fetches the first page and lays out the
 * controls. Every page change, edit or delete goes back through LoadGrid, which refetches the
 * current page and resets the paging controls from the returned total. Edit and Delete cells are
 * drawn as buttons, and their two header cells are painted over with one shared header. Clicks and
 * keyboard shortcuts open an edit dialog or confirm and delete the row under the cursor.
 */
using GoldSmith.Helpers;
using GoldSmith.Localization;
using ServiceAccessLayer.Interfaces;

namespace GoldSmith
{
    public class AccountsDetails : BaseForm
    {
        /// <summary>
        /// Used to fetch pages of accounts and delete them, and passed on to every AccountsForm
        /// this form opens.
        /// </summary>
        private readonly IAccountService _accountService;

        /// <summary>
        /// One-based page number sent to GetPagedAccounts; only the Previous and Next handlers
        /// change it.
        /// </summary>
        private int currentPage = 1;
        private int pageSize = 20;
        /// <summary>
        /// Filled by the out parameter of GetPagedAccounts on each LoadGrid, and read by
        /// BtnNext_Click to decide whether another page exists.
        /// </summary>
        private int totalRecords;

        private Label lblPageInfo;
        private System.ComponentModel.IContainer components = null;
        private Label lblAccountsDetails;
        private DataGridView accountDataGridView;
        private Label AccountDetaillbl;
        private Button btnPrevious;
        private Button btnNext;

        public AccountsDetails(IAccountService accountService)
        {
            // The designer controls must exist before the lines below set tab order on the grid
            // and before SetLanguageText runs.
            InitializeComponent();
            // With KeyPreview on, the form receives key events before the focused control does.
            KeyPreview = true;
            accountDataGridView.TabStop = true;
            // The grid takes tab index 0 and the paging buttons take 1 and 2, so Tab moves from
            // the grid to Previous and then to Next.
            accountDataGridView.TabIndex = 0;

            _accountService = accountService;

            SetLanguageText();

            // The paging controls are built here rather than in InitializeComponent; they get
            // their positions only later, in PositionControlsBelowGrid.
            btnPrevious = new Button
            {
                ForeColor = Color.Black,
                Text = LanguageManager.GetString("Previous"),
                Size = new Size(this.Px(75), this.Px(30)),
                BackColor = ColorTranslator.FromHtml("#F1F3F5"),
                Font = new Font("Segoe UI", 8, FontStyle.Bold, GraphicsUnit.Point)
            };

            btnNext = new Button
            {
                ForeColor = Color.Black,
                Text = LanguageManager.GetString("Next"),
                Size = new Size(this.Px(75), this.Px(30)),
                BackColor = ColorTranslator.FromHtml("#F1F3F5"),
                Font = new Font("Segoe UI", 8, FontStyle.Bold, GraphicsUnit.Point)
            };

            lblPageInfo = new Label
            {
                ForeColor = Color.Black,
                Name = "lblPageInfo",
                AutoSize = true,
                Font = new Font("Segoe UI", 8, FontStyle.Bold, GraphicsUnit.Point)
            };

            btnPrevious.TabStop = true;
            btnPrevious.TabIndex = 1;
            btnNext.TabStop = true;
            btnNext.TabIndex = 2;

            Controls.Add(btnPrevious);
            Controls.Add(btnNext);
            Controls.Add(lblPageInfo);

            btnPrevious.Click += BtnPrevious_Click;
            btnNext.Click += BtnNext_Click;
            Load += AccountsDetails_Load;
            Resize += AccountsDetails_Resize;
        }

        private void AccountsDetails_Load(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Maximized;
            BackColor = ColorTranslator.FromHtml("#F9EEE5");

            if (MdiParent != null && WindowState != FormWindowState.Maximized)
            {
                int cw = MdiParent.MdiClientArea().Width;
                int ch = MdiParent.MdiClientArea().Height;

                int left = this.Px(20);
                int top = this.Px(5);
                int bottom = this.Px(70);

                int width = cw - (left * 2);
                int height = ch - (top + bottom);

                Location = new Point(left, top);
                Size = new Size(width, height);
            }

            // The columns must exist before LoadGrid binds data, because AutoGenerateColumns is
            // off and only the declared columns are shown.
            ConfigureGrid();
            LoadGrid();

            accountDataGridView.DefaultCellStyle.SelectionBackColor = accountDataGridView.DefaultCellStyle.BackColor;
            accountDataGridView.DefaultCellStyle.SelectionForeColor = accountDataGridView.DefaultCellStyle.ForeColor;
            accountDataGridView.RowHeadersVisible = false;
            accountDataGridView.ReadOnly = true;
            accountDataGridView.AllowUserToAddRows = false;
            accountDataGridView.AllowUserToResizeRows = false;
            accountDataGridView.MultiSelect = false;
            accountDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            accountDataGridView.BackgroundColor = Color.White;
            accountDataGridView.BorderStyle = BorderStyle.FixedSingle;
            accountDataGridView.EnableHeadersVisualStyles = false;

            accountDataGridView.ColumnHeadersDefaultCellStyle.Font =
                new Font("Segoe UI", 10, FontStyle.Bold);
            accountDataGridView.ColumnHeadersDefaultCellStyle.BackColor =
                Color.FromArgb(249, 238, 229);
            accountDataGridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            accountDataGridView.ColumnHeadersHeight = this.Px(30);

            accountDataGridView.DefaultCellStyle.Font = new Font("Segoe UI", 9);
            accountDataGridView.DefaultCellStyle.Padding =
                new Padding(this.Px(8), 0, this.Px(8), 0);
            accountDataGridView.DefaultCellStyle.SelectionBackColor = Color.White;
            accountDataGridView.DefaultCellStyle.SelectionForeColor = Color.Black;

            accountDataGridView.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            accountDataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            accountDataGridView.RowTemplate.Height = this.Px(30);

            accountDataGridView.CellPainting += accountDataGridView_CellPainting;
            accountDataGridView.Paint += accountDataGridView_Paint;

            accountDataGridView.Location = new Point(this.Px(20), this.Px(80));
            // The grid width leaves a 20-unit margin on each side, matching the left offset on the
            // line above; its fixed height sets where the paging row goes.
            accountDataGridView.Size = new Size(ClientSize.Width - this.Px(40), this.Px(600));
            accountDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            // The designer has already added the grid, so this check stops a second add.
            if (!Controls.Contains(accountDataGridView))
                Controls.Add(accountDataGridView);

            ActiveControl = accountDataGridView;
            accountDataGridView.Focus();

            FocusGrid();
            // This has to run after the grid's final Location and Size are set, because the paging
            // row is placed from them.
            PositionControlsBelowGrid();
            SetHeader();
        }

        /// <summary>
        /// Puts keyboard focus on the grid and, when it has rows, selects the first row with the
        /// visible Name cell as current. Hidden Id cannot be the current cell.
        /// </summary>
        private void FocusGrid()
        {
            if (accountDataGridView.Rows.Count > 0)
            {
                accountDataGridView.Focus();
                accountDataGridView.ClearSelection();
                accountDataGridView.CurrentCell = accountDataGridView.Rows[0].Cells["Name"];
                accountDataGridView.Rows[0].Selected = true;
            }
            else
            {
                accountDataGridView.Focus();
            }
        }

        private void SetHeader()
        {
            AccountDetaillbl.Text = "Account Details";
            AccountDetaillbl.Font = new Font("Segoe UI", 16, FontStyle.Bold);
            AccountDetaillbl.AutoSize = true;
            // Centres the title horizontally. For example, a client width of 1779 and a label
            // width of 183 give Left = (1779 − 183) / 2 = 798.
            AccountDetaillbl.Left = (ClientSize.Width - AccountDetaillbl.Width) / 2;
            AccountDetaillbl.Top = this.Px(10);
        }

        private void SetLanguageText()
        {
            Text = LanguageManager.GetString("Accounts_Details");
        }

        /// <summary>
        /// Clears the columns and rebuilds them each time, so calling it again does not duplicate
        /// them. Bound columns match the account properties by DataPropertyName.
        /// </summary>
        private void ConfigureGrid()
        {
            accountDataGridView.Columns.Clear();
            accountDataGridView.AutoGenerateColumns = false;

            // The hidden Id column holds the key that the edit and delete handlers read from the
            // current row.
            accountDataGridView.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "Id",
                Name = "Id",
                HeaderText = "ID",
                Visible = false
            });

            accountDataGridView.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "Name",
                Name = "Name",
                HeaderText = LanguageManager.GetString("Name")
            });

            accountDataGridView.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "AccountID",
                Name = "AccountID",
                HeaderText = LanguageManager.GetString("Account_ID")
            });

            accountDataGridView.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "Category",
                Name = "Category",
                HeaderText = LanguageManager.GetString("Category")
            });

            accountDataGridView.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "Country",
                Name = "Country",
                HeaderText = LanguageManager.GetString("Country")
            });

            accountDataGridView.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "BankAccountType",
                Name = "BankAccountType",
                HeaderText = LanguageManager.GetString("Bank_Account_Type")
            });

            // Edit and Delete have no DataPropertyName, so their cells stay empty, and
            // CellPainting draws the button faces in them.
            accountDataGridView.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "Edit",
                HeaderText = LanguageManager.GetString("Edit")
            });

            accountDataGridView.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "Delete",
                HeaderText = LanguageManager.GetString("Delete")
            });

            accountDataGridView.Columns["Edit"].Width = this.Px(60);
            accountDataGridView.Columns["Delete"].Width = this.Px(80);
        }

        /// <summary>
        /// Fetches the current page, rebinds the grid and recomputes the page count and button
        /// states. Call it again after any change to the data or to currentPage.
        /// </summary>
        private void LoadGrid()
        {
            var accounts = _accountService.GetPagedAccounts(currentPage, pageSize, out totalRecords);
            accountDataGridView.DataSource = accounts;

            // Rounds the page count up. For example, 45 records at 20 per page give 45 / 20 =
            // 2.25, which becomes 3 pages. With 0 records the label reads "Page 1 of 0" and both
            // buttons are disabled.
            int totalPages = (int)Math.Ceiling((double)totalRecords / pageSize);
            lblPageInfo.Text = $"Page {currentPage} of {totalPages}";

            btnPrevious.Enabled = currentPage > 1;
            // Enables Next only while pages remain, and this matches the test in BtnNext_Click.
            // For example, page 2 of 3 leaves Next enabled, and page 3 of 3 disables it.
            btnNext.Enabled = currentPage < totalPages;

            if (accountDataGridView.Columns.Contains("Id"))
                accountDataGridView.Columns["Id"].Visible = false;
        }

        private void BtnPrevious_Click(object sender, EventArgs e)
        {
            if (currentPage > 1)
            {
                currentPage--;
                LoadGrid();
            }
        }

        private void BtnNext_Click(object sender, EventArgs e)
        {
            // Steps forward only while records lie past the current page. For example, with 45
            // records, page 2 gives 2 × 20 = 40 < 45 and moves to page 3, while page 3 gives 60,
            // which is not below 45.
            if (currentPage * pageSize < totalRecords)
            {
                currentPage++;
                LoadGrid();
            }
        }

        /// <summary>
        /// After the grid paints, draws one "Action" header across the Edit and Delete header
        /// cells, hiding their separate headers.
        /// </summary>
        private void accountDataGridView_Paint(object sender, PaintEventArgs e)
        {
            if (!accountDataGridView.Columns.Contains("Edit") ||
                !accountDataGridView.Columns.Contains("Delete"))
                return;

            // A row index of −1 gives the column header cell; the true argument asks only for the
            // visible part of it.
            Rectangle editHeader =
                accountDataGridView.GetCellDisplayRectangle(
                    accountDataGridView.Columns["Edit"].Index, -1, true);
            Rectangle deleteHeader =
                accountDataGridView.GetCellDisplayRectangle(
                    accountDataGridView.Columns["Delete"].Index, -1, true);

            // The merged rectangle starts at the Edit header and widens by the Delete header's
            // width. This relies on Delete being shown directly to the right of Edit, which is the
            // order ConfigureGrid adds them in.
            Rectangle multiActionHeader = new Rectangle(
                editHeader.X,
                editHeader.Y,
                editHeader.Width + deleteHeader.Width,
                editHeader.Height);

            using (SolidBrush headerBrush = new SolidBrush(Color.FromArgb(249, 238, 229)))
            {
                e.Graphics.FillRectangle(headerBrush, multiActionHeader);
            }

            e.Graphics.DrawRectangle(Pens.Gray, multiActionHeader);

            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;

                e.Graphics.DrawString(
                    LanguageManager.GetString("Action"),
                    accountDataGridView.ColumnHeadersDefaultCellStyle.Font,
                    Brushes.Black,
                    multiActionHeader,
                    format);
            }
        }

        /// <summary>
        /// Draws the Edit and Delete cells as coloured, centred button faces instead of empty text
        /// cells. Header cells and row-header cells, which have a negative index, are left to
        /// default painting.
        /// </summary>
        private void accountDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            string columnName = accountDataGridView.Columns[e.ColumnIndex].Name;

            if (columnName == "Edit" || columnName == "Delete")
            {
                // Paints only the background and border, so the cell keeps its grid styling and
                // the button face is drawn on top.
                e.Paint(e.CellBounds, DataGridViewPaintParts.Background |
                                       DataGridViewPaintParts.Border);

                int buttonWidth = this.Px(50);
                int buttonHeight = this.Px(20);

                // Centres the button in the cell. For example, a 60-wide, 30-high cell with a 50 ×
                // 20 button gives offsets of 5 horizontally and 5 vertically.
                Rectangle buttonRect = new Rectangle(
                    e.CellBounds.X + (e.CellBounds.Width - buttonWidth) / 2,
                    e.CellBounds.Y + (e.CellBounds.Height - buttonHeight) / 2,
                    buttonWidth,
                    buttonHeight);

                Color buttonColor = columnName == "Edit"
                    ? Color.Wheat
                    : Color.RosyBrown;

                e.Graphics.FillRectangle(new SolidBrush(buttonColor), buttonRect);
                e.Graphics.DrawRectangle(Pens.Black, buttonRect);

                using (SolidBrush textBrush = new SolidBrush(Color.Black))
                using (StringFormat sf = new StringFormat
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                })
                {
                    e.Graphics.DrawString(
                        LanguageManager.GetString(columnName),
                        accountDataGridView.Font,
                        textBrush,
                        buttonRect,
                        sf);

                    // Marking the cell handled stops the grid from painting the cell's own content
                    // over the button.
                    e.Handled = true;
                }
            }
        }

        private void AccountsDetails_Resize(object sender, EventArgs e)
        {
            PositionControlsBelowGrid();
        }

        /// <summary>
        /// Places the Previous and Next buttons and the page label in one row, 10 units below the
        /// grid's bottom edge. The label sits 5 units lower than the buttons.
        /// </summary>
        private void PositionControlsBelowGrid()
        {
            int yPos = accountDataGridView.Location.Y +
                       accountDataGridView.Height + this.Px(10);

            btnPrevious.Location = new Point(this.Px(20), yPos);
            btnNext.Location = new Point(this.Px(110), yPos);
            lblPageInfo.Location = new Point(this.Px(200), yPos + this.Px(5));
        }

        /// <summary>
        /// Shortcuts: Escape closes the form. Ctrl+N and Ctrl+P page forward and back. F2 acts on
        /// the focused control: it clicks a focused button, opens the editor for the grid's current
        /// row, or otherwise pages forward.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }

            if (keyData == Keys.F2)
            {
                // A button that has focus takes F2 before the grid case below, so F2 on Previous
                // pages back.
                if (ActiveControl is Button activeButton)
                {
                    activeButton.PerformClick();
                    return true;
                }

                if (ActiveControl == accountDataGridView && accountDataGridView.CurrentRow != null)
                {
                    int rowIndex = accountDataGridView.CurrentRow.Index;
                    if (rowIndex >= 0)
                    {
                        // Convert.ToInt32 returns 0 for a null cell value, so a row without an Id
                        // would open the editor with account 0.
                        int accountId = Convert.ToInt32(
                            accountDataGridView.Rows[rowIndex].Cells["Id"].Value);

                        using (var form = new AccountsForm(_accountService, accountId))
                        {
                            form.ShowDialog();
                        }
                        // Refetches the page after the dialog closes, so any edits show in the
                        // grid.
                        LoadGrid();
                    }
                    return true;
                }

                btnNext.PerformClick();
                return true;
            }

            if (keyData == (Keys.Control | Keys.N))
            {
                btnNext.PerformClick();
                return true;
            }

            if (keyData == (Keys.Control | Keys.P))
            {
                btnPrevious.PerformClick();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Handles clicks on the drawn Edit and Delete buttons; the account key comes from the
        /// hidden Id cell of the clicked row. A click anywhere in the cell counts, not only on the
        /// drawn button face.
        /// </summary>
        private void accountDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row have index −1, and there is no data row to read an Id from.
            if (e.RowIndex < 0) return;

            int accountId = Convert.ToInt32(
                accountDataGridView.Rows[e.RowIndex].Cells["Id"].Value);

            if (accountDataGridView.Columns[e.ColumnIndex].Name == "Edit")
            {
                using (var form = new AccountsForm(_accountService, accountId))
                {
                    form.ShowDialog();
                    LoadGrid();
                }
            }
            else if (accountDataGridView.Columns[e.ColumnIndex].Name == "Delete")
            {
                // Deletes only after the user confirms with Yes. The page is then reloaded so the
                // removed row disappears and the page count is updated.
                if (MessageBox.Show(LanguageManager.GetString("Delete_ConfirmMessage"),
                    LanguageManager.GetString("Delete_ConfirmTitle"),
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    try
                    {
                        _accountService.DeleteAccount(accountId);
                        LoadGrid();
                        MessageBox.Show("Account deleted successfully.", "Success",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (InvalidOperationException ex)
                    {
                        MessageBox.Show(ex.Message, "Cannot Delete",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Enter is passed on to the grid or to a button, so they handle it themselves. From any
        /// other control, Enter sends focus back to the grid.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                if (ActiveControl == accountDataGridView)
                    return base.ProcessDialogKey(keyData);

                if (ActiveControl is Button)
                    return base.ProcessDialogKey(keyData);

                FocusGrid();
                return true;
            }

            if (keyData == (Keys.Shift | Keys.Enter))
            {
                // Shift+Enter from the grid jumps to Next. Anywhere else it moves focus backward
                // through the tab order and wraps at the start.
                if (ActiveControl == accountDataGridView)
                {
                    btnNext.Focus();
                    return true;
                }

                SelectNextControl(ActiveControl, false, true, true, true);
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Enter opens the editor for the current row and reloads after the dialog closes. Delete
        /// asks for confirmation and then deletes that row. Both keys set Handled, so the grid
        /// skips its own handling of them.
        /// </summary>
        private void accountDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // The grid has no current row when it is empty, and without one there is no Id to
            // read.
            if (accountDataGridView.CurrentRow == null) return;
            int rowIndex = accountDataGridView.CurrentRow.Index;
            if (rowIndex < 0) return;

            int accountId = Convert.ToInt32(
                accountDataGridView.Rows[rowIndex].Cells["Id"].Value);

            if (e.KeyCode == Keys.Enter)
            {
                using (var form = new AccountsForm(_accountService, accountId))
                {
                    form.ShowDialog();
                }
                LoadGrid();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                if (MessageBox.Show(
                    LanguageManager.GetString("Delete_ConfirmMessage"),
                    LanguageManager.GetString("Delete_ConfirmTitle"),
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    try
                    {
                        _accountService.DeleteAccount(accountId);
                        LoadGrid();
                    }
                    catch (InvalidOperationException ex)
                    {
                        MessageBox.Show(ex.Message, "Cannot Delete",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Disposes the designer component container, if one exists, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the title label and the grid with their design-time sizes, and hooks the grid's
        /// click and key handlers. The load handler later replaces the grid's size, position and
        /// styling.
        /// </summary>
        private void InitializeComponent()
        {
            lblAccountsDetails = new System.Windows.Forms.Label();
            accountDataGridView = new System.Windows.Forms.DataGridView();
            AccountDetaillbl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)accountDataGridView).BeginInit();
            SuspendLayout();
            //
            // lblAccountsDetails
            //
            lblAccountsDetails.Location = new Point(0, 0);
            lblAccountsDetails.Name = "lblAccountsDetails";
            lblAccountsDetails.Size = new Size(100, 23);
            lblAccountsDetails.TabIndex = 2;
            // 
            // accountDataGridView
            // 
            accountDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            accountDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            accountDataGridView.Location = new Point(25, 80);
            accountDataGridView.Name = "accountDataGridView";
            accountDataGridView.RowHeadersWidth = 51;
            accountDataGridView.Size = new Size(1742, 311);
            accountDataGridView.TabIndex = 1;
            accountDataGridView.CellClick += accountDataGridView_CellClick;
            accountDataGridView.KeyDown += accountDataGridView_KeyDown;
            // 
            // AccountDetaillbl
            // 
            AccountDetaillbl.Anchor = AnchorStyles.None;
            AccountDetaillbl.AutoSize = true;
            AccountDetaillbl.Font = new Font("Segoe UI", 13.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            AccountDetaillbl.ForeColor = System.Drawing.Color.Black;
            AccountDetaillbl.Location = new Point(692, 9);
            AccountDetaillbl.Name = "AccountDetaillbl";
            AccountDetaillbl.Size = new Size(183, 31);
            AccountDetaillbl.TabIndex = 3;
            AccountDetaillbl.Text = "Account Details";
            AccountDetaillbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // AccountsDetails
            // 
            AutoScaleDimensions = new SizeF(120F, 120F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(1779, 513);
            Controls.Add(AccountDetaillbl);
            Controls.Add(accountDataGridView);
            Controls.Add(lblAccountsDetails);
            Name = "AccountsDetails";
            Text = "AccountsDetails";
            Load += AccountsDetails_Load;
            ((System.ComponentModel.ISupportInitialize)accountDataGridView).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
