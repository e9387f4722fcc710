/*
 * Shows a user-entry form above a paged grid of existing users, and either registers a new user or
 * updates the one picked for editing through the injected users service. The constructor builds
 * the password and confirm-password rows in code and wires the grid painting and form events. Load
 * then fills and styles the grid and places the paging controls under it. _selectedUserId is the
 * shared mode switch: null means Save registers, a value means Save updates that user. Grid clicks
 * and the Enter key set it, and ClearFields resets it. The paging fields are written only by
 * LoadUsersGrid and the Previous/Next handlers, so each reload refreshes the rows, the page label
 * and the button states together.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using DataAccessLayer.Models;
using GoldSmith.Core;
using GoldSmith.Helpers;
using GoldSmith.Localization;
using ServiceAccessLayer.Interfaces;

namespace GoldSmith
{
    /// <summary>
    /// Form for registering new users and managing user information.
    /// </summary>
    public partial class UserRegisterForm : BaseForm
    {
        /// <summary>
        /// Every read and write of user records goes through this service: paging, lookup by id or
        /// username, register, update and delete.
        /// </summary>
        private readonly ServiceAccessLayer.Interfaces.IUsersService _usersService;
        /// <summary>
        /// Set through the out parameter of GetPagedUsers on each LoadUsersGrid call, and used only
        /// to derive _totalPages.
        /// </summary>
        private int _totalRecords = 0;
        /// <summary>
        /// One-based page index. BtnPrevious_Click and BtnNext_Click only move it while it stays
        /// between 1 and _totalPages.
        /// </summary>
        private int _currentPage = 1;
        /// <summary>
        /// Fixed page length. It is passed to the service and is also the divisor in the page
        /// count.
        /// </summary>
        private int _pageSize = 10;
        private int _totalPages = 0;
        /// <summary>
        /// These five controls are built in code rather than in InitializeComponent, so they are
        /// null until the constructor's password regions and InitializePaginationControls have run;
        /// anything touching them earlier would fail.
        /// </summary>
        private Button btnPrevious;
        private Button btnNext;
        private Label lblPageInfo;
        private TextBox txtPassword;
        private TextBox txtConfirmPass;
        /// <summary>
        /// Id of the user being edited, or null for add mode. Both btnsave_Click and ValidateInputs
        /// branch on it.
        /// </summary>
        private int? _selectedUserId = null;
        public UserRegisterForm(ServiceAccessLayer.Interfaces.IUsersService usersService)
        {
            // Must run first, because the rest of the constructor reads designer-created controls
            // such as btnsave, cmbrole and pnlRole.
            InitializeComponent();
            _usersService = usersService;
            // Lets the form receive key events before the focused child control does.
            this.KeyPreview = true;
            btnsave.TabStop = true;
            btnclear.TabStop = true;

            #region Create Password Row
            // The password field is drawn as a bordered white panel that holds a borderless text
            // box and an eye button, so the pair looks like one input. TabIndex 12 puts it between
            // the username box (11) and the confirm row (13).
            Panel passwordPanel = new Panel
            {
                Name = "passwordPanel",
                Size = new Size(231.Px(this), 32.Px(this)),
                Location = new Point(152.Px(this), 100.Px(this)),
                BorderStyle = BorderStyle.FixedSingle,
                BackColor = Color.White,
                TabIndex = 12
            };
            Controls.Add(passwordPanel);

            // Password TextBox
            txtPassword = new TextBox
            {
                Name = "txtPassword",
                UseSystemPasswordChar = true,
                BorderStyle = BorderStyle.None,
                Font = new Font("Segoe UI", 12F),
                Location = new Point(5.Px(this), 0),
                Width = passwordPanel.Width - 35,
                Height = 20.Px(this),
                TabIndex = 0
            };
            passwordPanel.Controls.Add(txtPassword);
           

            // Eye button
            Button btnTogglePassword = new Button
            {
                Name = "btnTogglePassword",
                Size = new Size(24.Px(this), 24.Px(this)),
                Location = new Point(passwordPanel.Width - 28.Px(this), (passwordPanel.Height - 30.Px(this)) / 2),
                FlatStyle = FlatStyle.Flat,
                BackColor = Color.Transparent,
                TabStop = false,
                Text = "👁",
                Cursor = Cursors.Hand
            };
            btnTogglePassword.FlatAppearance.BorderSize = 0;
            passwordPanel.Controls.Add(btnTogglePassword);

            // The password is revealed only while the pointer hovers over the eye button, and it
            // is masked again when the pointer leaves. Clicking the button has no handler of its
            // own.
            btnTogglePassword.MouseEnter += (s, e) => txtPassword.UseSystemPasswordChar = false;
            btnTogglePassword.MouseLeave += (s, e) => txtPassword.UseSystemPasswordChar = true;
            #endregion


            #region Confirm Password Row
            // Mirrors the password row, with TabIndex 13 and a slightly taller panel.
            Panel cnfPasswordPanel = new Panel
            {
                Name = "cnfPasswordPanel",
                Size = new Size(231.Px(this), 34.Px(this)),
                Location = new Point(568.Px(this), 100.Px(this)),
                BorderStyle = BorderStyle.FixedSingle,
                BackColor = Color.White,
                TabIndex = 13
            };
            this.Controls.Add(cnfPasswordPanel);

            // Password TextBox
            txtConfirmPass = new TextBox
            {
                Name = "txtConfirmPass",
                UseSystemPasswordChar = true,
                BorderStyle = BorderStyle.None,
                Font = new Font("Segoe UI", 12F),
                Location = new Point(5.Px(this), 0),
                Width = cnfPasswordPanel.Width - 35,
                Height = 20.Px(this),
                TabIndex = 0
            };
            cnfPasswordPanel.Controls.Add(txtConfirmPass);

            // Eye button
            Button btnToggleCnfPassword = new Button
            {
                Name = "btnToggleCnfPassword",
                Size = new Size(24.Px(this), 24.Px(this)),
                Location = new Point(cnfPasswordPanel.Width - 28.Px(this), (cnfPasswordPanel.Height - 30.Px(this)) / 2),
                FlatStyle = FlatStyle.Flat,
                BackColor = Color.Transparent,
                TabStop = false,
                Text = "👁",
                Cursor = Cursors.Hand
            };
            btnToggleCnfPassword.FlatAppearance.BorderSize = 0;
            cnfPasswordPanel.Controls.Add(btnToggleCnfPassword);

            // Same hover-to-reveal behaviour as the password row, applied to the confirm box.
            btnToggleCnfPassword.MouseEnter += (s, e) => txtConfirmPass.UseSystemPasswordChar = false;
            btnToggleCnfPassword.MouseLeave += (s, e) => txtConfirmPass.UseSystemPasswordChar = true;
            #endregion

            // Tabbing or clicking into the role box drops its list open at once.
            cmbrole.Enter += ComboBox_Enter_Open;

            // Runs after InitializeComponent, so the strings from LanguageManager replace the
            // captions set in the designer.
            SetLanguageText();
            // Must come before Load, because LoadUsersGrid writes lblPageInfo and the paging
            // buttons, which do not exist until this call.
            InitializePaginationControls();

            #region Grid Events
            // Paint draws one merged "Actions" header over the Edit and Delete columns, and
            // CellPainting draws the button cells themselves.
            usersDataGridView.Paint += usersDataGridView_Paint;
            usersDataGridView.CellPainting += usersDataGridView_CellPainting;
            #endregion
            // The first grid fill happens in the Load handler, not in the constructor.
            this.Load += UserRegisterForm_Load;
            this.Resize += UserRegisterForm_Resize;
            CreateUserlbl.AutoSize = true;
            // Show Role selector only for SuperAdmin
            pnlRole.Visible = string.Equals(AppSession.UserRole, "superadmin", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Event handler for form load event.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void UserRegisterForm_Load(object sender, EventArgs e)
        {
            // Maximize the form; if hosted in an MDI parent and not maximized,
            // fit it to the MdiClient area, leaving room for the taskbar.
            this.WindowState = FormWindowState.Maximized;
            // Lets the form scroll when its content is larger than the client area.
            this.AutoScroll = true;
                if (this.MdiParent != null && this.WindowState != FormWindowState.Maximized)
                {
                    var clientBounds = this.MdiParent.MdiClientArea();
                    int leftMargin = 20.Px(this);
                    int topMargin = 5.Px(this);
                    int bottomMargin = 70.Px(this); // Space for taskbar

                    int w = clientBounds.Width - (leftMargin * 2);
                    int h = clientBounds.Height - (topMargin + bottomMargin);

                    this.Location = new Point(leftMargin, topMargin);
                    this.Size = new Size(w, h);
                }
                // The same colour is reused for the grid header and the merged Actions header.
                this.BackColor = ColorTranslator.FromHtml("#F9EEE5");
            // Add mode defaults to Customer, one of the two items the designer puts in the list.
            cmbrole.SelectedItem = "Customer";
            cmbrole.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbrole.AutoCompleteSource = AutoCompleteSource.ListItems;
            // DropDown style lets the user type, and SuggestAppend over ListItems completes typed
            // text toward "Admin" or "Customer". ValidateInputs rejects a SelectedIndex of -1, so
            // the role must end up as a list item.
            cmbrole.DropDownStyle = ComboBoxStyle.DropDown;

            // Fills the grid before it is styled. The styles set below belong to the grid and its
            // default cell styles, not to single columns, so they survive the Columns.Clear in
            // later reloads.
            LoadUsersGrid();

            // Make sure selection always shows like normal
            usersDataGridView.DefaultCellStyle.SelectionBackColor = usersDataGridView.DefaultCellStyle.BackColor;
            usersDataGridView.DefaultCellStyle.SelectionForeColor = usersDataGridView.DefaultCellStyle.ForeColor;
            usersDataGridView.RowHeadersVisible = false;


            // Rows cannot be edited in place; changes go through the text boxes and Save.
            usersDataGridView.ReadOnly = true;
            usersDataGridView.AllowUserToAddRows = false;
            usersDataGridView.AllowUserToResizeRows = false;
            usersDataGridView.MultiSelect = false;
            usersDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            usersDataGridView.BackgroundColor = Color.White;
            usersDataGridView.BorderStyle = BorderStyle.FixedSingle;
            usersDataGridView.EnableHeadersVisualStyles = false;

            // Header style
            usersDataGridView.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            // The header background matches the form background.
            usersDataGridView.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(249, 238, 229); // #F9EEE5
            usersDataGridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            usersDataGridView.ColumnHeadersHeight = 30.Px(this);

            // Row style
            usersDataGridView.DefaultCellStyle.Font = new Font("Segoe UI", 9F);
            // Adds horizontal padding on both sides of every cell and none above or below.
            usersDataGridView.DefaultCellStyle.Padding = new Padding(
            8.Px(this), 0, 8.Px(this), 0);
            // Make cell selection look same as normal (no highlight)
            usersDataGridView.DefaultCellStyle.SelectionBackColor = Color.White;
            usersDataGridView.DefaultCellStyle.SelectionForeColor = Color.Black;
            // Alternate rows use the same white background, so no striping appears.
            usersDataGridView.AlternatingRowsDefaultCellStyle.BackColor = Color.White;

            // Borders
            usersDataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            // Fixed row height, so rows cannot grow, and row resizing is already turned off above.
            usersDataGridView.RowTemplate.Height = 30.Px(this);

            // Place grid under save button with extra spacing
            usersDataGridView.Location = new Point(20.Px(this), btnsave.Bottom + 60.Px(this));
            // The grid sits 60 below the Save button and keeps a margin of 20 on each side, so its
            // width is the client width minus 40.
            usersDataGridView.Size = new Size(ClientSize.Width - 40.Px(this), 200.Px(this));

            // Anchor grid so it resizes with form
            usersDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            // The designer has already added the grid to Controls, so this only re-adds it if it
            // has been removed, and it never adds a second copy.
            if (!Controls.Contains(usersDataGridView))
            {
                Controls.Add(usersDataGridView);
            }

            // The paging controls are placed from the grid's Bottom, so this must follow the
            // grid's Location and Size above.
            PositionControlsBelowGrid();
            // Centres the title using the client size after the form has been maximized.
            SetHeader();

        }

        /// <summary>
        /// Called from Load and on every resize. It sets a 16-point font on each call and
        /// recomputes the centre from the current client width.
        /// </summary>
        private void SetHeader()
        {
            CreateUserlbl.Text = "Create User";
            CreateUserlbl.Font = new Font("Segoe UI", 16F, FontStyle.Bold);
            // Change label to create new user
            CreateUserlbl.AutoSize = true;
            // AutoSize updates Width for the new font before the centre is computed. For example,
            // a 1327-wide client and a 136-wide label give a Left of (1327 - 136) / 2 = 595.
            CreateUserlbl.Left = (ClientSize.Width - CreateUserlbl.Width) / 2;
            CreateUserlbl.Top = 10.Px(this); // vertical distance from top of form
        }
        /// <summary>
        /// Sets text and captions on form to values in a language pack.
        /// </summary>
        private void SetLanguageText()
        {
            // Each caption is looked up by key through LanguageManager. The grid headers reuse the
            // same keys in LoadUsersGrid.
            lblFirstName.Text = LanguageManager.GetString("First_Name");
            lblLastName.Text = LanguageManager.GetString("Last_Name");
            lblUserName.Text = LanguageManager.GetString("User_Name");
            lblPassword.Text = LanguageManager.GetString("Password");
            lblConfirmPassword.Text = LanguageManager.GetString("Confirm_Password");
            lblPhoneNumber.Text = LanguageManager.GetString("Phone_Number");
            lblEmailAddress.Text = LanguageManager.GetString("Email_Address");
            lblRole.Text = LanguageManager.GetString("Role");

            btnsave.Text = LanguageManager.GetString("Save");
            btnclear.Text = LanguageManager.GetString("Clear");

            // Sets the window title.
            this.Text = LanguageManager.GetString("UserRegisterForm");

            // Marks first name, username, both password fields and role as required, matching the
            // fields ValidateInputs checks. Last name, phone and email are optional.
            UtilityHelper.AddAsteriskToLabel(this, lblFirstName);
            UtilityHelper.AddAsteriskToLabel(this, lblUserName);
            UtilityHelper.AddAsteriskToLabel(this, lblPassword);
            UtilityHelper.AddAsteriskToLabel(this, lblConfirmPassword);
            UtilityHelper.AddAsteriskToLabel(this, lblRole);
        }

        /// <summary>
        /// Creates the paging controls without placing them; PositionControlsBelowGrid sets their
        /// locations once the grid has its final bounds.
        /// </summary>
        private void InitializePaginationControls()
        {
            btnPrevious = new Button
            {
                ForeColor = Color.Black,
                Text = LanguageManager.GetString("Previous"),
                Size = new Size(75.Px(this), 30.Px(this)),
                BackColor = ColorTranslator.FromHtml("#F1F3F5"),
                Font = new Font("Segoe UI", 8, FontStyle.Bold),
            };
            btnNext = new Button
            {
                ForeColor = Color.Black,
                Text = LanguageManager.GetString("Next"),
                Size = new Size(75.Px(this), 30.Px(this)),
                BackColor = ColorTranslator.FromHtml("#F1F3F5"),
                Font = new Font("Segoe UI", 8, FontStyle.Bold),
            };
            lblPageInfo = new Label
            {
                ForeColor = Color.Black,
                Name = "lblPageInfo",
                AutoSize = true,
                Font = new Font("Segoe UI", 8, FontStyle.Bold),
            };
            // The controls are added straight to the form, not to a container, so their positions
            // are in form client coordinates.
            Controls.Add(btnPrevious);
            Controls.Add(btnNext);
            Controls.Add(lblPageInfo);
            btnPrevious.Click += BtnPrevious_Click;
            btnNext.Click += BtnNext_Click;
        }

        /// <summary>
        /// The guard keeps the page at 1 or above; LoadUsersGrid also disables this button on page
        /// 1.
        /// </summary>
        private void BtnPrevious_Click(object? sender, EventArgs e)
        {
            if (_currentPage > 1)
            {
                _currentPage--;
                LoadUsersGrid();
            }
        }

        /// <summary>
        /// For example, with 25 records there are 3 pages, so on page 3 this does nothing;
        /// LoadUsersGrid also disables the button there.
        /// </summary>
        private void BtnNext_Click(object? sender, EventArgs e)
        {
            if (_currentPage < _totalPages)
            {
                _currentPage++;
                LoadUsersGrid();
            }
        }

        /// <summary>
        /// Retrieves Users from the database and loads them to grid.
        /// </summary>
        private void LoadUsersGrid()
        {
            // Fetches only the current page and receives the overall record count through the out
            // parameter, in one call.
            var pagedUsers = _usersService.GetPagedUsers(_currentPage, _pageSize, out _totalRecords);
            // Rounds up so a partly filled last page still counts. For example, 25 records give 3
            // pages, 20 give 2, and 0 give 0, which shows "Page 1 of 0" with both buttons
            // disabled.
            _totalPages = (int)Math.Ceiling((double)_totalRecords / _pageSize);
            lblPageInfo.Text = $"Page {_currentPage} of {_totalPages}";
            btnPrevious.Enabled = _currentPage > 1;
            btnNext.Enabled = _currentPage < _totalPages;

            // The rows are projected to an anonymous type whose property names become the grid's
            // column names, which the lookups below and the click and key handlers depend on. Null
            // strings become "", and CreatedOn becomes day/month/year text.
            var displayData = pagedUsers.Select(u => new
            {
                Id = u.Id,
                Username = u.Username ?? "",
                FirstName = u.FirstName ?? "",
                LastName = u.LastName ?? "",
                PhoneNumber = u.PhoneNumber ?? "",
                EmailAddress = u.EmailAddress ?? "",
                CreatedOn = u.CreatedOn.ToString("dd/MM/yyyy"),
                Role = u.Role ?? ""
            }).ToList();

            // Mono lets go of a pressed button cell only after its click: leave it before its column goes.
            usersDataGridView.CurrentCell = null;
            // Clearing the columns also removes the Edit and Delete columns added by the previous
            // call, so each reload adds exactly one of each.
            usersDataGridView.Columns.Clear();
            // Binding generates one column for each property of the projection, in declaration
            // order.
            usersDataGridView.DataSource = displayData;

            // Hide Id column if exists
            if (usersDataGridView.Columns.Contains("Id"))
            {
                // The Id column stays bound even while hidden; the click and key handlers read
                // Cells["Id"] to know which user a row belongs to.
                usersDataGridView.Columns["Id"].Visible = false;
            }

            // Set proper headers
            usersDataGridView.Columns["Username"].HeaderText = LanguageManager.GetString("User_Name");
            usersDataGridView.Columns["FirstName"].HeaderText = LanguageManager.GetString("First_Name");
            usersDataGridView.Columns["LastName"].HeaderText = LanguageManager.GetString("Last_Name");
            usersDataGridView.Columns["PhoneNumber"].HeaderText = LanguageManager.GetString("Phone_Number");
            usersDataGridView.Columns["EmailAddress"].HeaderText = LanguageManager.GetString("Email_Address");
            // This header is fixed English text, while the other headers come from
            // LanguageManager.
            usersDataGridView.Columns["CreatedOn"].HeaderText = "Created Date";
            usersDataGridView.Columns["Role"].HeaderText = LanguageManager.GetString("Role");

            // With UseColumnTextForButtonValue set, every Edit cell shows the column Text. The
            // Delete column instead relies on the per-row values set in the loop below.
            DataGridViewButtonColumn editButtonColumn = new DataGridViewButtonColumn
            {
                HeaderText = "",
                Text = LanguageManager.GetString("Edit"),
                Name = "Edit",
                UseColumnTextForButtonValue = true,
                Width = 60.Px(this)
            };

            DataGridViewButtonColumn deleteButtonColumn = new DataGridViewButtonColumn
            {
                Name = "Delete",
                HeaderText = "",
                Text = LanguageManager.GetString("Delete"),
                UseColumnTextForButtonValue = false,
                Width = 60.Px(this)
            };


            // Adding the two button columns after binding places them to the right of the data
            // columns, with Delete directly after Edit, which is the layout
            // usersDataGridView_Paint assumes.
            usersDataGridView.Columns.Add(editButtonColumn);
            usersDataGridView.Columns.Add(deleteButtonColumn);
            // Fix button column widths
            usersDataGridView.Columns["Edit"].Width = 50.Px(this);
            usersDataGridView.Columns["Delete"].Width = 55.Px(this);
            // SuperAdmin rows get null in both button cells, and every other row gets the
            // localized captions.
            foreach (DataGridViewRow row in usersDataGridView.Rows)
            {
                // Skips the placeholder row for new entries, which appears only when
                // AllowUserToAddRows is on.
                if (!row.IsNewRow)
                {
                    // The Role value comes from the projection, which turned null into "", so
                    // ToString has a string to compare.
                    if (string.Equals(row.Cells["Role"].Value.ToString(), "SuperAdmin", StringComparison.OrdinalIgnoreCase))
                    {
                        row.Cells["Delete"].Value = null;
                        row.Cells["Edit"].Value = null;
                    }
                    else
                    {
                        row.Cells["Delete"].Value = LanguageManager.GetString("Delete");
                        row.Cells["Edit"].Value = LanguageManager.GetString("Edit");
                    }
                }
            }
        }

        /// <summary>
        /// Handles cell click event in DataGridView.
        /// </summary>
        /// <param name="sender">Event sender (DataGridView)</param>
        /// <param name="e">Event arguments</param>
        private void usersDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The designer wires this handler to CellContentClick. Clicks on the header row or the
            // row-header column give an index of -1 and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // only superadmin can edit/delete
            bool isSuperAdmin = string.Equals(AppSession.UserRole, "SuperAdmin", StringComparison.OrdinalIgnoreCase);
            // Only a SuperAdmin session can edit or delete; any other role returns with no action.
            if (!isSuperAdmin) return;

            var senderGrid = usersDataGridView;
            var row = senderGrid.Rows[e.RowIndex];
            // Rows without an Id value are skipped before the Convert.ToInt32 call.
            if (row.Cells["Id"].Value == null) return;
            int id = Convert.ToInt32(row.Cells["Id"].Value);
            string colName = senderGrid.Columns[e.ColumnIndex].Name;
            // A SuperAdmin row cannot be edited or deleted, even by a SuperAdmin session.
            if (string.Equals(row.Cells["Role"].Value?.ToString(), "SuperAdmin", StringComparison.OrdinalIgnoreCase)) return;

            // Edit reloads the user from the service by id instead of reading the grid cells, and
            // then sets _selectedUserId, which turns the next Save into an update.
            if (colName == "Edit")
            {
                var user = _usersService.GetById(id);
                if (user != null)
                {
                    _selectedUserId = id;
                    txtusername.Text = user.Username;
                    txtfirstname.Text = user.FirstName;
                    txtlastname.Text = user.LastName;
                    txtphonenumber.Text = user.PhoneNumber;
                    txtemailaddress.Text = user.EmailAddress;
                    cmbrole.SelectedItem = user.Role;

                    // Make password optional
                    txtPassword.Text = "";
                    txtConfirmPass.Text = "";
                    // Focus username/first name
                    txtfirstname.Focus();
                }
            }
            else if (colName == "Delete")
            {
                // The delete runs only after a Yes answer. Any exception from the service shows
                // the CanNotDelete warning and leaves the grid as it was.
                if (MessageBox.Show(LanguageManager.GetString("Delete_ConfirmMessage"), LanguageManager.GetString("Delete_ConfirmTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    try
                    {
                        _usersService.Delete(id);
                        LoadUsersGrid();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(LanguageManager.GetString("CanNotDelete"), LanguageManager.GetString("Validation_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the grid has painted itself and draws one rectangle labelled "Actions" across
        /// the Edit and Delete header cells. It returns early until LoadUsersGrid has added both
        /// columns.
        /// </summary>
        private void usersDataGridView_Paint(object sender, PaintEventArgs e)
        {
            if (!usersDataGridView.Columns.Contains("Edit") || !usersDataGridView.Columns.Contains("Delete"))
                return;

            // Get bounds of Edit and Delete columns
            Rectangle editColBounds = usersDataGridView.GetCellDisplayRectangle(usersDataGridView.Columns["Edit"].Index, -1, true);
            Rectangle deleteColBounds = usersDataGridView.GetCellDisplayRectangle(usersDataGridView.Columns["Delete"].Index, -1, true);

            // Merge width
            Rectangle mergedBounds = new Rectangle(
                editColBounds.X,
                editColBounds.Y,
                editColBounds.Width + deleteColBounds.Width,
                editColBounds.Height
            );

            // Fill header background
            using (SolidBrush backBrush = new SolidBrush(Color.FromArgb(249, 238, 229))) // #F9EEE5
            {
                e.Graphics.FillRectangle(backBrush, mergedBounds);
            }

            // Optional border
            using (Pen borderPen = new Pen(Color.Gray))
            {
                // The border is drawn on top of the fill, so it stays visible.
                e.Graphics.DrawRectangle(borderPen, mergedBounds);
            }

            // Draw "Actions" text at center
            using (StringFormat sf = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            })
            using (Brush textBrush = new SolidBrush(Color.Black))
            {
                e.Graphics.DrawString(
                    LanguageManager.GetString("Actions"),
                    usersDataGridView.ColumnHeadersDefaultCellStyle.Font,
                    textBrush,
                    mergedBounds,
                    sf
                );
            }
        }

        /// <summary>
        /// The header row and row headers are skipped here, so Paint alone handles the merged
        /// Actions header.
        /// </summary>
        private void usersDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // The branches below key on the column name, so the button drawing stays attached to
            // the Edit and Delete columns whatever their position.
            string colName = usersDataGridView.Columns[e.ColumnIndex].Name;

            if (colName == "IsActive")
            {
                // Clear background
                e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);

                int radius = 15;      // smaller corner curve
                int padding = 5.Px(this);  // space between cell and oval
                Rectangle ovalBounds = new Rectangle(
                    e.CellBounds.X + padding,
                    e.CellBounds.Y + padding,
                    e.CellBounds.Width - (2 * padding),
                    e.CellBounds.Height - (2 * padding)
                );

                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddArc(ovalBounds.X, ovalBounds.Y, radius, radius, 180, 120);
                    path.AddArc(ovalBounds.X + ovalBounds.Width - radius, ovalBounds.Y, radius, radius, 270, 110);
                    path.AddArc(ovalBounds.X + ovalBounds.Width - radius, ovalBounds.Y + ovalBounds.Height - radius, radius, radius, 0, 90);
                    path.AddArc(ovalBounds.X, ovalBounds.Y + ovalBounds.Height - radius, radius, radius, 90, 110);
                    path.CloseAllFigures();

                    using (SolidBrush brush = new SolidBrush(ColorTranslator.FromHtml("#3BAD54")))
                    {
                        e.Graphics.FillPath(brush, path);
                    }

                    using (StringFormat sf = new StringFormat
                    {
                        Alignment = StringAlignment.Center,
                        LineAlignment = StringAlignment.Center
                    })
                    using (Brush textBrush = new SolidBrush(Color.White))
                    {
                        e.Graphics.DrawString("Active", usersDataGridView.Font, textBrush, ovalBounds, sf);
                    }
                }

                // Prevent default painting
                e.Handled = true;
            }
            // ✅ Delete / Edit button cell styling
            if (colName == "Edit" || colName == "Delete")
            {
                // Clear the background to avoid row highlight
                e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);

                // Smaller button
                int buttonWidth = 50.Px(this);
                // The button is drawn smaller than the cell and centred inside it.
                int buttonHeight = 22.Px(this);

                // For example, with a cell at X 800 that is 56 wide and a button that works out to
                // 50 wide, the button starts at 800 + (56 - 50) / 2 = 803. The vertical position
                // is worked out the same way.
                Rectangle buttonBounds = new Rectangle(
                    e.CellBounds.X + (e.CellBounds.Width - buttonWidth) / 2,
                    e.CellBounds.Y + (e.CellBounds.Height - buttonHeight) / 2,
                    buttonWidth,
                    buttonHeight
                );

                // Fill with background color
                using (SolidBrush brush =
                    new SolidBrush(colName == "Edit" ? Color.Wheat : Color.RosyBrown))
                {
                    // Edit is filled Wheat and Delete RosyBrown.
                    e.Graphics.FillRectangle(brush, buttonBounds);
                }

                // Draw text
                using (Brush textBrush = new SolidBrush(Color.Black))
                {
                    StringFormat sf = new StringFormat
                    {
                        Alignment = StringAlignment.Center,
                        LineAlignment = StringAlignment.Center
                    };
                    // The caption is looked up from the column name, not the cell's Value, so the
                    // cell's own Value is not what gets drawn.
                    string buttonText = LanguageManager.GetString(colName);
                    e.Graphics.DrawString(buttonText,  // ✅ Always use "Edit" or "Delete"
                                          usersDataGridView.Font,
                                          textBrush,
                                          buttonBounds,
                                          sf);
                }

                // Optional: border around button
                using (Pen pen = new Pen(Color.Black))
                {
                    e.Graphics.DrawRectangle(pen, buttonBounds);
                }

                // Handled stops the grid from drawing its default button over the custom one.
                e.Handled = true;
                if (usersDataGridView.Columns[e.ColumnIndex].Name == "Delete" ||
                usersDataGridView.Columns[e.ColumnIndex].Name == "Edit")
                {
                    // For any session other than SuperAdmin, the background is repainted over the
                    // cell, so the drawn button disappears. This matches the click and key
                    // handlers, which ignore those sessions.
                    if (!string.Equals(AppSession.UserRole, "SuperAdmin", StringComparison.OrdinalIgnoreCase))
                    {
                        e.PaintBackground(e.CellBounds, true);
                        e.Handled = true;
                    }

                }
            }
        }
        /// <summary>
        /// Saves valid inputs in controls to database.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void btnsave_Click(object sender, EventArgs e)
        {
            // Each validation failure shows its own message inside ValidateInputs, so this only
            // has to return.
            if (!ValidateInputs()) return;

            try
            {
                // The trimmed username is used both for the existence check and as the stored
                // value.
                string username = txtusername.Text.Trim();

                //  Check if username already exists (only for new user, not edit)
                if (_selectedUserId == null)
                {
                    // The duplicate-username lookup runs only in add mode; any non-null match
                    // stops the save.
                    var existingUser = _usersService.GetByUsername(username);
                    if (existingUser != null)
                    {
                        MessageBox.Show(
                            LanguageManager.GetString("UsernameExists"),
                            LanguageManager.GetString("Validation_Title"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }
                }

                // Create user object
                var newUser = new Users
                {
                    FirstName = txtfirstname.Text.Trim(),
                    LastName = txtlastname.Text.Trim(),
                    Username = username,
                    EmailAddress = txtemailaddress.Text.Trim(),
                    Role = cmbrole.SelectedItem?.ToString(),
                    PhoneNumber = txtphonenumber.Text.Trim()
                };

                // In edit mode the Id is copied across so that Update targets the existing record;
                // all other fields are taken from the form.
                if (_selectedUserId != null) // EDIT MODE
                {
                    newUser.Id = _selectedUserId.Value;

                    // If password is empty → keep existing
                    if (string.IsNullOrWhiteSpace(txtPassword.Text))
                    {
                        // A blank password keeps the stored value by fetching the user again by id
                        // and copying its Password across.
                        newUser.Password = _usersService.GetById(_selectedUserId.Value).Password;
                    }
                    else
                    {
                        // A new password is hashed before it is stored. ValidateInputs has already
                        // made sure it equals the confirm box.
                        newUser.Password = UtilityHelper.HashPassword(txtPassword.Text.Trim());
                    }

                    _usersService.Update(newUser);
                    MessageBox.Show(
                        LanguageManager.GetString("RecordUpdatedSuccess"),
                        LanguageManager.GetString("UpdatedTitle"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                else // ADD MODE
                {
                    // Password required for new user
                    newUser.Password = UtilityHelper.HashPassword(txtPassword.Text.Trim());
                    // New users always get a hashed password; ValidateInputs rejected blank
                    // password boxes before this point.
                    _usersService.Register(newUser);
                    MessageBox.Show(
                        LanguageManager.GetString("RecordAddedSuccess"),
                        LanguageManager.GetString("SuccessTitle"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }

                // ClearFields returns the form to add mode, and the reload shows the change on the
                // current page.
                ClearFields();
                LoadUsersGrid();
            }
            catch (Exception ex)
            {
                // Any exception from the lookup, hashing, update or register shows its message,
                // and the fields are left filled so the user can try again.
                MessageBox.Show("Error: " + ex.Message, "Save Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Ensures that all required fields are filled out and that the email address has a valid format.
        /// </summary>
        /// <returns></returns>
        private bool ValidateInputs()
        {
            // Checks run in order and stop at the first failure, which shows a single message.
            // First name, username and a selected role are always required.
            if (string.IsNullOrWhiteSpace(txtfirstname.Text) ||
                string.IsNullOrWhiteSpace(txtusername.Text) ||
                cmbrole.SelectedIndex == -1)
            {
                MessageBox.Show(LanguageManager.GetString("Validation_MandatoryFields"),
                                LanguageManager.GetString("Validation_Title"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Both password boxes must be filled only when adding; in edit mode they may stay
            // blank.
            if (_selectedUserId == null) // Only required for new users
            {
                if (string.IsNullOrWhiteSpace(txtPassword.Text) ||
                    string.IsNullOrWhiteSpace(txtConfirmPass.Text))
                {
                    MessageBox.Show(LanguageManager.GetString("Validation_MandatoryFields"),
                                    LanguageManager.GetString("Validation_Title"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            // The match check runs in both modes. For example, when editing, two blank boxes pass,
            // but "abc" with an empty confirm box fails.
            if (txtPassword.Text != txtConfirmPass.Text)
            {
                MessageBox.Show(LanguageManager.GetString("Validation_PasswordMismatch"),
                                LanguageManager.GetString("Validation_Title"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Email is optional and is checked only when something has been entered.
            if (!string.IsNullOrWhiteSpace(txtemailaddress.Text) &&
                !UtilityHelper.IsValidEmail(txtemailaddress.Text))
            {
                MessageBox.Show(LanguageManager.GetString("Validation_InvalidEmail"),
                                LanguageManager.GetString("Validation_Title"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Phone follows the same rule: it is checked only when something has been entered.
            if (!string.IsNullOrWhiteSpace(txtphonenumber.Text) &&
                !UtilityHelper.IsValidPhoneNumber(txtphonenumber.Text))
            {
                MessageBox.Show(LanguageManager.GetString("Validation_InvalidPhone"),
                                LanguageManager.GetString("Validation_Title"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Reached only when every check above has passed.
            return true;
        }

        /// <summary>
        /// Clears all text fields and moves focus back to first name.
        /// </summary>
        private void ClearFields()
        {
            // Clearing the name boxes raises their TextChanged handlers, which run harmlessly on
            // empty text.
            txtfirstname.Clear();
            txtlastname.Clear();
            txtusername.Clear();
            txtPassword.Clear();
            txtConfirmPass.Clear();
            txtemailaddress.Clear();
            // Role goes back to the same Customer default that Load sets.
            cmbrole.SelectedItem = "Customer";
            txtphonenumber.Clear();
            // Resetting this is what switches the next Save back to registering a new user.
            _selectedUserId = null; // Always new user after clear
            txtfirstname.Focus();
        }

        /// <summary>
        /// Event handler for clearing all text boxes using the clear button.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void btnclear_Click(object sender, EventArgs e)
        {
            ClearFields();
        }

        /// <summary>
        /// Handler that repositions irregular controls.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void UserRegisterForm_Resize(object sender, EventArgs e)
        {
            // Keep grid width responsive
            usersDataGridView.Width = ClientSize.Width - 40.Px(this);

            // The paging controls follow the grid's Bottom, and the title is recentred on the new
            // client width.
            PositionControlsBelowGrid();
            SetHeader();
        }

        /// <summary>
        /// Positions the page buttons and page info below the DataGridView.
        /// </summary>
        private void PositionControlsBelowGrid()
        {
            // Previous, Next and the page label share one row, a gap of 10 below the grid. For
            // example, if the grid bottom is at 600 and the gap is 10, the buttons go at y 610 and
            // the label 5 lower, at 615, to line up with the button text.
            int gridBottom = usersDataGridView.Bottom;
            int gap = 10.Px(this);
            btnPrevious.Location = new Point(20.Px(this), gridBottom + gap);
            btnNext.Location = new Point(110.Px(this), gridBottom + gap);
            lblPageInfo.Location = new Point(200.Px(this), gridBottom + gap + 5.Px(this));
        }

        /// <summary>
        /// Provides functionality for form-specific shortcut keys.
        /// </summary>
        /// <param name="msg">Message</param>
        /// <param name="keyData">Key Press</param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // CANCEL / EXIT - ESC
            if (keyData == Keys.Escape)
            {
                // Escape closes the form, whichever control has focus.
                this.Close();
                return true;
            }

            // SAVE (F2)
            if (keyData == Keys.F2)
            {
                // F2 on a focused button clicks that button, so F2 while Clear has focus clears
                // the form instead of saving.
                if (this.ActiveControl is System.Windows.Forms.Button btn)
                {
                    btn.PerformClick();
                    return true;
                }
                // With the grid focused, F2 is left to normal processing, and the form does not
                // save.
                if (this.ActiveControl is DataGridView)
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }
                // From any other control, F2 saves.
                btnsave.PerformClick();
                return true;
            }

            // CLEAR (F4)
            if (keyData == Keys.F4)
            {
                // F4 runs the Clear button's handler, then puts focus on the first name box.
                btnclear.PerformClick();
                txtfirstname.Focus();
                return true;
            }

            // COMBO BOX OPEN (SPACE)
            if (keyData == Keys.Space)
            {
                // Space opens the list only when a ComboBox has focus; anywhere else it reaches
                // the base call at the end unchanged.
                if (this.ActiveControl is ComboBox combo)
                {
                    combo.DroppedDown = true;
                    return true;
                }
            }

            // ENTER KEY (move like Tab unless in DataGridView or button)
            else if (keyData == Keys.Enter)
            {
                // With the grid focused, Enter is left to normal processing.
                if (this.ActiveControl is DataGridView)
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }
                else if (this.ActiveControl is System.Windows.Forms.Button)
                {
                    // A focused button keeps its standard Enter handling.
                    return base.ProcessCmdKey(ref msg, keyData);
                }
                // Anywhere else, Enter moves to the next tab stop, entering containers and
                // wrapping at the end. Returning true means the Save AcceptButton never fires from
                // a text box.
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        //These are useful convenience handlers if you want Enter/Delete on the selected DataGridView row without double-click.
        private void usersDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Does nothing when the grid has no current row, for example before any data is
            // loaded.
            if (usersDataGridView.CurrentRow == null) return;

            // only superadmin can edit/delete
            bool isSuperAdmin = string.Equals(AppSession.UserRole, "SuperAdmin", StringComparison.OrdinalIgnoreCase);
            // Enforces the same SuperAdmin-only rule as the cell click handler.
            if (!isSuperAdmin) return;

            int rowIndex = usersDataGridView.CurrentRow.Index;
            if (rowIndex < 0) return;
            // Rows without an Id value are skipped before conversion.
            if (usersDataGridView.Rows[rowIndex].Cells["Id"].Value == null) return;
            int userId = Convert.ToInt32(usersDataGridView.Rows[rowIndex].Cells["Id"].Value);
            // SuperAdmin rows are also protected from the keyboard.
            if (string.Equals(usersDataGridView.Rows[rowIndex].Cells["Role"].Value?.ToString(), "SuperAdmin", StringComparison.OrdinalIgnoreCase)) return;

            // Enter loads the user into the form, like the Edit button, but maps null fields to ""
            // before writing the text boxes.
            if (e.KeyCode == Keys.Enter)
            {
                var user = _usersService.GetById(userId);
                if (user != null)
                {
                    _selectedUserId = user.Id;
                    txtusername.Text = user.Username ?? "";
                    txtfirstname.Text = user.FirstName ?? "";
                    txtlastname.Text = user.LastName ?? "";
                    txtphonenumber.Text = user.PhoneNumber ?? "";
                    txtemailaddress.Text = user.EmailAddress ?? "";
                    cmbrole.SelectedItem = user.Role;
                    txtPassword.Text = "";
                    txtConfirmPass.Text = "";
                    txtfirstname.Focus();
                }
                // Marks the key as handled even when the lookup returns no user.
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Delete asks for confirmation and handles failures the same way as the Delete
                // button.
                if (MessageBox.Show(LanguageManager.GetString("Delete_ConfirmMessage"), LanguageManager.GetString("Delete_ConfirmTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    try
                    {
                        _usersService.Delete(userId);
                        LoadUsersGrid();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(LanguageManager.GetString("CanNotDelete"), LanguageManager.GetString("Validation_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                // Marks the key as handled whether or not the user confirmed.
                e.Handled = true;
            }
        }

        private void txtfirstname_TextChanged(object sender, EventArgs e)
        {
            // Passes the changed text box to UtilityHelper.CapitalizeEachWord on every change,
            // including changes made by code when a user is loaded for editing or the form is
            // cleared.
            UtilityHelper.CapitalizeEachWord(sender);
        }

        private void txtlastname_TextChanged(object sender, EventArgs e)
        {
            // The last name box gets the same treatment as the first name box.
            UtilityHelper.CapitalizeEachWord(sender);
        }
        /// <summary>
        /// Opens up a ComboBox immediately upon tabbing on the control.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void ComboBox_Enter_Open(object sender, EventArgs e)
        {
            // The type check lets this handler serve any ComboBox; the constructor attaches it
            // only to cmbrole.
            if (sender is ComboBox combo)
            {
                combo.DroppedDown = true;
            }
        }

        private void CreateUserlbl_Click(object sender, EventArgs e)
        {

        }
    }
}
