/*
 * Keeps a company record through one Windows Forms screen: a form of company, tax-identifier,
 * contact and bank fields above a paged, read-only grid of saved companies. Company data moves
 * through ICompanyService (paged list, fetch by id, add, update, delete): it goes into the grid as
 * formatted display rows, and comes back from the fields as a Company entity on save. Country and
 * state lists come straight from ApplicationDbContext. _selectedCompanyId holds the mode every
 * handler shares: null means Save adds, and a value means Save updates that id. Opening a row sets
 * it; save, clear and delete reset it. Load must place and size the grid before
 * PositionControlsBelowGrid runs, because the pager controls are laid out from the grid's final
 * position and height.
 */
using DataAccessLayer.Models;
using GoldSmith.Helpers;
using GoldSmith.Localization;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataAccessLayer.APPDbContext;
using ServiceAccessLayer.Interfaces;

namespace GoldSmith
{
    /// <summary>
    /// One screen for creating, editing and deleting companies; it keeps the service and context
    /// for its lifetime and holds paging and edit-mode state in fields.
    /// </summary>
    public class CreateCompany : BaseForm
    {
        private readonly ICompanyService _companyService;
        /// <summary>
        /// Queried directly for the country and state lists only; all company reads and writes go
        /// through _companyService.
        /// </summary>
        private readonly ApplicationDbContext _context;
        /// <summary>
        /// 1-based page shown in the grid; the pager click handlers only move it within 1 to
        /// _totalPages.
        /// </summary>
        private int _currentPage = 1;
        /// <summary>
        /// Page size shared by LoadCompanyGrid and the existence check in ValidateCompanyInputs.
        /// </summary>
        private int _pageSize = 10;
        /// <summary>
        /// Filled through the service's out parameter on each page fetch, including the one
        /// ValidateCompanyInputs makes; _totalPages is derived from it in LoadCompanyGrid.
        /// </summary>
        private int _totalRecords;
        private int _totalPages;
        /// <summary>
        /// Edit-mode marker: null means Save adds a new company, and a value is the Id that Save
        /// updates. ShowCompanyForEdit sets it; save, Clear and delete reset it to null.
        /// </summary>
        private int? _selectedCompanyId = null;
        /// <summary>
        /// Pager controls are built in the constructor rather than the designer, and they get their
        /// positions only in PositionControlsBelowGrid.
        /// </summary>
        private Button btnPrevious;
        private Button btnNext;
        private Label lblPageInfo;
        /// <summary>
        /// First day of the financial year that contains today. It is worked out once in Load and
        /// reused by ClearCompanyFields to reset the FY picker.
        /// </summary>
        private DateTime _fyStartDate;

        private System.ComponentModel.IContainer components;
        private Label lblCreateCompany;
        private Label lblRegisteredName;
        private Label lblAlias;
        private Label lblCountry;
        private Label lblPANNo;
        private Label lblCIN;
        private Label lblDateofIncorporation;
        private Label lblFYStartDate;
        private Label lblPhone;
        private Label lblEmail;
        private Label lblAddress;
        private TextBox txtregisteredname;
        private TextBox txtalias;
        private TextBox txtCIN;
        private TextBox txtPAN;
        private TextBox txtemail;
        private TextBox txtphone;
        private DateTimePicker dtdateIncorporation;
        private DateTimePicker dtFYstartdate;
        private TextBox txtaddress;
        private Button btnCancel;
        private Button btnSave;
        private DataGridView companyDataGrid;
        private Label lblState;
        private Label lblBankName;
        private TextBox txtBankName;
        private Label lblAccountHolderName;
        private TextBox txtAccountHolderName;
        private Label lblAccountNo;
        private TextBox txtAccountNo;
        private Label lblIFSCCode;
        private TextBox txtIFSCCode;
        private Label lblBranch;
        private TextBox txtBranch;
        private ComboBox comboBoxStates;
        private ComboBox comboBoxCountry;

        // Constructor for Dependency Injection
        public CreateCompany(ICompanyService companyService, ApplicationDbContext context)
        {
            // Must run first, because every later step touches controls it creates.
            InitializeComponent();

            _companyService = companyService;
            _context = context;
           

            // Runs after InitializeComponent because it writes into the labels and buttons created
            // there.
            SetLanguageText();

            // The pager buttons and label start hidden and are added to Controls below. They have
            // no position until PositionControlsBelowGrid runs from Load or Resize, and their
            // Click handlers are attached later in InitializePaginationControls.
            btnPrevious = new Button
            {
                Visible = false,
                Text = LanguageManager.GetString("Previous"),
                Size = new Size(75.Px(this), 30.Px(this)),
                BackColor = ColorTranslator.FromHtml("#F1F3F5"),
                Font = new Font("Segoe UI", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)))
            };


            btnNext = new Button
            {
                Visible = false,
                Text = LanguageManager.GetString("Next"),
                Size = new Size(75.Px(this), 30.Px(this)),
                BackColor = ColorTranslator.FromHtml("#F1F3F5"),
                Font = new Font("Segoe UI", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)))
            };


            lblPageInfo = new Label
            {
                Visible = false,
                Name = "lblPageInfo",
                AutoSize = true,
                Font = new Font("Segoe UI", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))),
            };


            Controls.Add(btnPrevious);
            Controls.Add(btnNext);
            Controls.Add(lblPageInfo);


            // Set the ENTER key to trigger the Save Button
            this.AcceptButton = btnSave;
            // This handler paints the merged Action header over the Edit and Delete columns after
            // the grid has drawn itself.
            this.companyDataGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.companyDataGrid_Paint);
            this.Load += new System.EventHandler(this.CreateCompany_Load);
            this.Resize += new System.EventHandler(this.CreateCompany_Resize);
            this.comboBoxCountry.SelectedIndexChanged += comboBoxCountry_SelectedIndexChanged;

        }



        private void CreateCompany_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
            this.AutoScroll = true;
            if (MdiParent != null && WindowState != FormWindowState.Maximized)
            {
                var clientArea = MdiParent.MdiClientArea();
                int availableWidth = clientArea.Width;
                int availableHeight = clientArea.Height;

                int leftMargin = 20.Px(this); // small left offset
                int topMargin = 5.Px(this);   // small top margin
                int bottomPadding = 70.Px(this); // leave space for footer

                int adjustedWidth = availableWidth - (leftMargin * 2); // leftMargin * 2 keeps equal space on both sides
                int adjustedHeight = availableHeight - (topMargin + bottomPadding);

                // Left-aligned (20px from left)
                this.Location = new Point(leftMargin, topMargin);
                this.Size = new Size(adjustedWidth, adjustedHeight);
            }
            this.BackColor = ColorTranslator.FromHtml("#F9EEE5");

            // Fetching the first page here also sets _totalPages before any pager click can read
            // it.
            LoadCompanyGrid();
            InitializePaginationControls();
            // Selecting index 0 inside LoadCountries raises comboBoxCountry_SelectedIndexChanged,
            // which loads that country's states.
            LoadCountries();
            var today = DateTime.Today;
            // The year turns over on 1 April. A day in February of year Y gives 1 April of Y-1,
            // while a day in April or later gives 1 April of Y.
            int fyStartYear = (today.Month >= 4) ? today.Year : today.Year - 1;
            _fyStartDate = new DateTime(fyStartYear, 4, 1);
            dtFYstartdate.Value = _fyStartDate;

            companyDataGrid.ReadOnly = true;
            // Selection colours are made equal to the normal colours so a clicked row does not
            // stand out; the cell style block below sets them again to white and black.
            companyDataGrid.DefaultCellStyle.SelectionBackColor = companyDataGrid.DefaultCellStyle.BackColor;
            companyDataGrid.DefaultCellStyle.SelectionForeColor = companyDataGrid.DefaultCellStyle.ForeColor;
            companyDataGrid.CellPainting += companyDataGrid_CellPainting;
            // 👇 Grid setup — category-style
            companyDataGrid.RowHeadersVisible = false;
            companyDataGrid.ReadOnly = true;
            companyDataGrid.AllowUserToAddRows = false;
            companyDataGrid.AllowUserToResizeRows = false;
            companyDataGrid.MultiSelect = false;
            companyDataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            companyDataGrid.BackgroundColor = Color.White;
            companyDataGrid.BorderStyle = BorderStyle.FixedSingle;
            companyDataGrid.EnableHeadersVisualStyles = false;

            // Header styling (independent button color)
            companyDataGrid.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 10, FontStyle.Bold);
            // Same colour as the form background set above as #F9EEE5, and as the fill of the
            // merged Action header.
            companyDataGrid.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(249, 238, 229);
            companyDataGrid.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            companyDataGrid.ColumnHeadersHeight = 30.Px(this);

            // 👇 Cell styling — same for EVERYONE
            companyDataGrid.DefaultCellStyle.Font = new Font("Segoe UI", 9);
            companyDataGrid.DefaultCellStyle.Padding = new System.Windows.Forms.Padding(
                8.Px(this), 0, 8.Px(this), 0
            );
            companyDataGrid.DefaultCellStyle.SelectionBackColor = Color.White;
            companyDataGrid.DefaultCellStyle.SelectionForeColor = Color.Black;
            companyDataGrid.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            companyDataGrid.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            companyDataGrid.RowTemplate.Height = 30.Px(this);
            // The grid is placed 60.Px below the Save button with a fixed 200.Px height; its width
            // follows ClientSize here and again in CreateCompany_Resize.
            companyDataGrid.Location = new Point(20.Px(this), btnSave.Bottom + 60.Px(this)); 
            companyDataGrid.Size = new Size(this.ClientSize.Width - 40.Px(this), 200.Px(this));
            companyDataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            if (!this.Controls.Contains(companyDataGrid))
                this.Controls.Add(companyDataGrid);

            // Must come last, because it reads the grid's final Location and Height set just
            // above.
            PositionControlsBelowGrid();
        }

        /// <summary>
        /// Binds non-deleted countries sorted by name, with each Id as the value. If the query
        /// returns no country, selecting index 0 throws ArgumentOutOfRangeException because the
        /// list is empty.
        /// </summary>
        private void LoadCountries()
        {
            var countries = _context.Countries
                               .Where(c => !c.IsDeleted)
                               .OrderBy(c => c.CountryName)
                               .ToList();
            // DataSource is set before DisplayMember and ValueMember, so selection events raised
            // during binding can see a SelectedValue that is not yet an Id.
            comboBoxCountry.DataSource = countries;
            comboBoxCountry.DisplayMember = "CountryName";
            comboBoxCountry.ValueMember = "Id";
            comboBoxCountry.SelectedIndex = 0;
        }
        /// <summary>
        /// Reloads the state list for the chosen country. A SelectedValue whose text is not an
        /// integer, as can happen during binding, clears only the custom auto-complete list and
        /// leaves the bound states as they were.
        /// </summary>
        private void comboBoxCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxCountry.SelectedValue != null && int.TryParse(comboBoxCountry.SelectedValue.ToString(), out int countryId))
            {
                LoadStateAutoComplete(countryId);
            }
            else
            {
                comboBoxStates.AutoCompleteCustomSource = null; // clear suggestions if no country selected
            }
        }

        /// <summary>
        /// Fills every label and button from LanguageManager keys. AddAsteriskToLabel is called on
        /// the fields ValidateCompanyInputs requires, plus the two date labels.
        /// </summary>
        private void SetLanguageText()
        {
            lblRegisteredName.Text = LanguageManager.GetString("Registered_Name");
            UtilityHelper.AddAsteriskToLabel(this, lblRegisteredName);
            lblAlias.Text = LanguageManager.GetString("Alias/Print_Name");
            lblPANNo.Text = LanguageManager.GetString("PAN_No");
            lblCIN.Text = LanguageManager.GetString("CIN");
            lblDateofIncorporation.Text = LanguageManager.GetString("Date_of_Incorporation");
            UtilityHelper.AddAsteriskToLabel(this, lblDateofIncorporation);
            lblFYStartDate.Text = LanguageManager.GetString("FY_Start_Date");
            UtilityHelper.AddAsteriskToLabel(this, lblFYStartDate);
            lblPhone.Text = LanguageManager.GetString("Phone");
            lblEmail.Text = LanguageManager.GetString("Email");
            lblAddress.Text = LanguageManager.GetString("Address");
            lblBankName.Text = LanguageManager.GetString("Bank_Name");
            UtilityHelper.AddAsteriskToLabel(this, lblBankName);
            lblAccountHolderName.Text = LanguageManager.GetString("Account_Holder_Name");
            UtilityHelper.AddAsteriskToLabel(this, lblAccountHolderName);
            lblAccountNo.Text = LanguageManager.GetString("Account_Number");
            UtilityHelper.AddAsteriskToLabel(this, lblAccountNo);
            lblIFSCCode.Text = LanguageManager.GetString("IFSC_Code");
            UtilityHelper.AddAsteriskToLabel(this, lblIFSCCode);
            lblBranch.Text = LanguageManager.GetString("Branch");
            UtilityHelper.AddAsteriskToLabel(this, lblBranch);
            lblCountry.Text = LanguageManager.GetString("Country");
            lblState.Text = LanguageManager.GetString("State");
            btnSave.Text = LanguageManager.GetString("Save");
            btnCancel.Text = LanguageManager.GetString("Clear");
            this.Text = LanguageManager.GetString("Create_Company");
        }
        /// <summary>
        /// Each guard keeps _currentPage within 1 to _totalPages before reloading, so Previous on
        /// page 1 or Next on the last page does nothing. With zero records _totalPages is 0, and
        /// Next never advances.
        /// </summary>
        private void InitializePaginationControls()
        {
            btnPrevious.Click += (s, e) =>
            {
                if (_currentPage > 1)
                {
                    _currentPage--;
                    LoadCompanyGrid();
                }
            };

            btnNext.Click += (s, e) =>
            {
                if (_currentPage < _totalPages)
                {
                    _currentPage++;
                    LoadCompanyGrid();
                }
            };
        }
        /// <summary>
        /// Fetches one page, derives _totalPages, flattens each Company into an anonymous row,
        /// rebinds the grid and re-adds the Edit and Delete button columns. For example, 23 records
        /// with page size 10 gives 23/10 = 2.3, rounded up to 3 pages; 0 records gives 0 pages, and
        /// the label reads page 1 of 0.
        /// </summary>
        private void LoadCompanyGrid()
        {
            var companies = _companyService.GetPagedCompanies(_currentPage, _pageSize, out _totalRecords).ToList();
            _totalPages = (int)Math.Ceiling((double)_totalRecords / _pageSize);

            // Display rows carry text instead of the entity: nulls become empty strings, dates
            // show as dd/MM/yyyy and missing dates as N/A. Id is kept for the click and key
            // handlers.
            var displayList = companies.Select(c =>
            {
                int id = c.Id;
                string name = c.RegisteredName ?? "";
                string doi = c.DateOfIncorporation?.ToString("dd/MM/yyyy") ?? "N/A";
                string fy = c.FYStartDate?.ToString("dd/MM/yyyy") ?? "N/A";
                string pan = c.PAN ?? "";
                string cin = c.CIN ?? "";
                string phone = c.Phone ?? "";
                string email = c.Email ?? "";
                return new
                {
                    Id = id,
                    RegisteredName = name,
                    DateOfIncorporation = doi,
                    FYStartDate = fy,
                    PAN = pan,
                    CIN = cin,

                    Phone = phone,
                    Email = email
                };
            }).ToList();

            // Mono lets go of a pressed button cell only after its click: leave it before its column goes.
            companyDataGrid.CurrentCell = null;
            // Clearing before rebinding removes the button columns from the previous load;
            // otherwise they would stay and be added a second time below.
            companyDataGrid.Columns.Clear();
            // Binding generates one column per anonymous property, named after that property,
            // which the Columns[...] lookups below rely on.
            companyDataGrid.DataSource = displayList;


            // Id stays bound but hidden, so the handlers can still read it from the row's cell.
            if (companyDataGrid.Columns.Contains("Id"))
                companyDataGrid.Columns["Id"].Visible = false;

            companyDataGrid.Columns["RegisteredName"].HeaderText = LanguageManager.GetString("Registered_Name");
            companyDataGrid.Columns["DateOfIncorporation"].HeaderText = LanguageManager.GetString("Date_of_Incorporation");
            companyDataGrid.Columns["FYStartDate"].HeaderText = LanguageManager.GetString("FY_Start_Date");
            companyDataGrid.Columns["PAN"].HeaderText = LanguageManager.GetString("PAN_No");
            companyDataGrid.Columns["CIN"].HeaderText = LanguageManager.GetString("CIN");
            companyDataGrid.Columns["Phone"].HeaderText = LanguageManager.GetString("Phone");
            companyDataGrid.Columns["Email"].HeaderText = LanguageManager.GetString("Email");

            // Edit takes its cell value from Text, while Delete does not. Both cells are still
            // drawn by companyDataGrid_CellPainting, which ignores cell values and draws the
            // caption itself.
            var btnEdit = new DataGridViewButtonColumn
            {
                HeaderText = "",
                Text = LanguageManager.GetString("Edit"),
                Name = "Edit",
                UseColumnTextForButtonValue = true,
                Width = 60.Px(this)
            };
            var btnDelete = new DataGridViewButtonColumn
            {
                Name = "Delete",
                HeaderText = "",
                Text = LanguageManager.GetString("Delete"),
                UseColumnTextForButtonValue = false,
                Width = 60.Px(this)
            };

            companyDataGrid.Columns.Add(btnEdit);
            companyDataGrid.Columns.Add(btnDelete);
            // These widths replace the 60.Px given in the column initializers.
            companyDataGrid.Columns["Edit"].Width = 85.Px(this);
            companyDataGrid.Columns["Delete"].Width = 80.Px(this);
            // Localized words surround the numbers, for example Page 2 of 3.
            lblPageInfo.Text = $"{LanguageManager.GetString("Page")} {_currentPage} {LanguageManager.GetString("of")} {_totalPages}";

        }

        /// <summary>
        /// Wired to CellContentClick, so in a button column it fires on the button itself. Header
        /// clicks (row -1) and rows without an Id are ignored, and the column Name chooses between
        /// Edit and Delete.
        /// </summary>
        private void companyDataGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            var row = companyDataGrid.Rows[e.RowIndex];
            if (row.Cells["Id"].Value == null) return; // means it’s a placeholder row

            int id = Convert.ToInt32(row.Cells["Id"].Value);
            var columnName = companyDataGrid.Columns[e.ColumnIndex].Name;

            if (columnName == "Edit")
            {
                // The full entity is fetched again by Id, because the grid row holds only a few
                // fields, and those as text.
                var company = _companyService.GetCompanyById(id);
                if (company != null)
                {
                    ShowCompanyForEdit(company);
                    return;
                }
            }
            else if (columnName == "Delete")
            {
                if (MessageBox.Show(LanguageManager.GetString("Company_Delete_Confirm_Title"), LanguageManager.GetString("Delete_ConfirmTitle")
                    , MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    try
                    {
                        // On success edit mode ends and the current page reloads. Any exception
                        // from the delete or the later menu refresh lands in the catch and shows
                        // the CanNotDelete message.
                        _companyService.DeleteCompany(id);
                        _selectedCompanyId = null;
                        LoadCompanyGrid();
                        ((Admindashboard)MdiParent).RefreshCompanyMenuStatus();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(LanguageManager.GetString("CanNotDelete"), LanguageManager.GetString("Validation_Title"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }
        // Fills the fields with a company to edit, as its Edit button or Enter on its row opens it.
        private void ShowCompanyForEdit(Company company)
        {
            // Remembering the Id switches the next Save into update mode.
            _selectedCompanyId = company.Id;
            txtregisteredname.Text = company.RegisteredName ?? "";
            txtalias.Text = company.Alias ?? "";
            txtaddress.Text = company.Address ?? "";

            // Dates
            dtdateIncorporation.Value = company.DateOfIncorporation ?? DateTime.Now;
            // A null date shows today in the picker but unchecked; btnSave_Click turns an
            // unchecked picker back into null.
            dtdateIncorporation.Checked = company.DateOfIncorporation.HasValue;
            dtFYstartdate.Value = company.FYStartDate ?? DateTime.Now;
            dtFYstartdate.Checked = company.FYStartDate.HasValue;

            // Textboxes
            txtPAN.Text = company.PAN ?? "";
            txtCIN.Text = company.CIN ?? "";
            txtphone.Text = company.Phone ?? "";
            txtemail.Text = company.Email ?? "";
            txtBankName.Text = company.BankName ?? "";
            txtAccountHolderName.Text = company.AccountHolderName ?? "";
            txtAccountNo.Text = company.AccountNo ?? "";
            txtIFSCCode.Text = company.IFSCCode ?? "";
            txtBranch.Text = company.BankBranch ?? "";

            // Country is set first because changing it fires the state reload, which rebinds
            // comboBoxStates and would discard a state chosen before it.
            comboBoxCountry.SelectedValue = company.CountryId;
            comboBoxStates.SelectedValue = company.StateId;
        }

        /// <summary>
        /// Validates, builds a Company from trimmed field text, then updates when
        /// _selectedCompanyId has a value and adds otherwise. On success it clears the form, leaves
        /// edit mode and reloads the grid.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!ValidateCompanyInputs())
            {
                return; // stop here if validation fails
            }

            try
            {
                // Unchecked pickers give null dates. An empty combo selection gives a null
                // SelectedValue, which Convert.ToInt32 turns into 0 for CountryId or StateId.
                Company company = new Company

                {
                    RegisteredName = txtregisteredname.Text.Trim(),
                    Alias = txtalias.Text.Trim(),
                    Address = txtaddress.Text.Trim(),
                    DateOfIncorporation = dtdateIncorporation.Checked ? dtdateIncorporation.Value.Date : (DateTime?)null,
                    FYStartDate = dtFYstartdate.Checked ? dtFYstartdate.Value.Date : (DateTime?)null,
                    PAN = txtPAN.Text.Trim(),
                    CIN = txtCIN.Text.Trim(),
                    Phone = txtphone.Text.Trim(),
                    Email = txtemail.Text.Trim(),
                    BankName = txtBankName.Text.Trim(),
                    AccountHolderName = txtAccountHolderName.Text.Trim(),
                    AccountNo = txtAccountNo.Text.Trim(),
                    IFSCCode = txtIFSCCode.Text.Trim(),
                    BankBranch = txtBranch.Text.Trim(),
                    CountryId = Convert.ToInt32(comboBoxCountry.SelectedValue),
                    StateId = Convert.ToInt32(comboBoxStates.SelectedValue),

                };

                if (_selectedCompanyId.HasValue)
                {
                    // The entity is built fresh from the form, so the Id is copied in from edit
                    // mode for the update.
                    company.Id = _selectedCompanyId.Value;
                    _companyService.UpdateCompany(company);
                    MessageBox.Show(LanguageManager.GetString("RecordUpdatedSuccess"), LanguageManager.GetString("UpdatedTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    _companyService.AddCompany(company);
                    MessageBox.Show(LanguageManager.GetString("RecordAddedSuccess"), LanguageManager.GetString("SuccessTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ((Admindashboard)MdiParent).RefreshCompanyMenuStatus();
                }
                // Clearing comes before the reload, so the grid refresh runs with the form already
                // back in add mode.
                ClearCompanyFields();
                _selectedCompanyId = null;
                LoadCompanyGrid();
            }
            catch (Exception ex)
            {
                // Any failure while building, saving or refreshing shows the exception text and
                // keeps the typed values for another try.
                MessageBox.Show("Error: " + ex.Message, "Save Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Paints one header titled with the localized Action text across the Edit and Delete
        /// header cells, and is skipped until both columns exist. Row -1 gives header bounds.
        /// Delete is added right after Edit, so starting at Edit's X and summing both widths (85.Px
        /// + 80.Px) spans the pair.
        /// </summary>
        private void companyDataGrid_Paint(object sender, PaintEventArgs e)
        {
            if (!companyDataGrid.Columns.Contains("Edit") || !companyDataGrid.Columns.Contains("Delete")) return;

            // Get bounds of Edit & Delete columns
            Rectangle editRect = companyDataGrid.GetCellDisplayRectangle(companyDataGrid.Columns["Edit"].Index, -1, true);
            Rectangle deleteRect = companyDataGrid.GetCellDisplayRectangle(companyDataGrid.Columns["Delete"].Index, -1, true);

            // Combine into one merged rectangle
            Rectangle mergedRect = new Rectangle(
                editRect.X,
                editRect.Y,
                editRect.Width + deleteRect.Width,
                editRect.Height
            );

            // Fill background
            using (SolidBrush backBrush = new SolidBrush(Color.FromArgb(249, 238, 229)))
                e.Graphics.FillRectangle(backBrush, mergedRect);

            // Draw border
            using (Pen borderPen = new Pen(Color.Gray))
                e.Graphics.DrawRectangle(borderPen, mergedRect);

            // Draw "Action" centered
            using (var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            using (Brush textBrush = new SolidBrush(Color.Black))
            {
                e.Graphics.DrawString(LanguageManager.GetString("Action"), companyDataGrid.ColumnHeadersDefaultCellStyle.Font, textBrush, mergedRect, sf);
            }
        }
         /// <summary>
         /// Leaving edit mode here means the next Save adds a new company instead of updating the
         /// one that was open.
         /// </summary>
         private void btnCancel_Click(object sender, EventArgs e)
        {
            ClearCompanyFields();
            _selectedCompanyId = null;
        }
       
        /// <summary>
        /// Runs the checks in order and stops at the first failure with a single warning box; it
        /// returns true only when every check passes.
        /// </summary>
        private bool ValidateCompanyInputs()
        {
            // 🔴 Mandatory Field Validation
            if (string.IsNullOrWhiteSpace(txtregisteredname.Text) ||
                string.IsNullOrWhiteSpace(txtBankName.Text) ||
                string.IsNullOrWhiteSpace(txtAccountHolderName.Text) ||
                string.IsNullOrWhiteSpace(txtAccountNo.Text) ||
                string.IsNullOrWhiteSpace(txtIFSCCode.Text) ||
                string.IsNullOrWhiteSpace(txtBranch.Text))
            {
                MessageBox.Show(
                    LanguageManager.GetString("Validation_MandatoryFields"),
                    LanguageManager.GetString("Validation_Title"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return false;
            }

            // ✅ Email Validation
            if (!UtilityHelper.IsValidEmail(txtemail.Text) && !string.IsNullOrWhiteSpace(txtemail.Text))
            {
                MessageBox.Show(
                    LanguageManager.GetString("Validation_InvalidEmail"),
                    LanguageManager.GetString("Validation_Title"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return false;
            }

            // ✅ Phone Validation
            if (!UtilityHelper.IsValidPhoneNumber(txtphone.Text) && !string.IsNullOrWhiteSpace(txtphone.Text))
            {
                MessageBox.Show(
                    LanguageManager.GetString("Validation_InvalidPhone"),
                    LanguageManager.GetString("Validation_Title"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return false;
            }
            // ✅ PAN Validation
            if (!string.IsNullOrWhiteSpace(txtPAN.Text) && !UtilityHelper.IsValidPAN(txtPAN.Text))
            {
                MessageBox.Show(
                    LanguageManager.GetString("Validation_InvalidPAN"),

                    LanguageManager.GetString("Validation_Title"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }

            // ✅ CIN Validation
            if (!string.IsNullOrWhiteSpace(txtCIN.Text) && !UtilityHelper.IsValidCIN(txtCIN.Text))
            {
                MessageBox.Show(
                    LanguageManager.GetString("Validation_InvalidCIN"),
                    LanguageManager.GetString("Validation_Title"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return false;
            }
            // The account number must parse as a long. Leading zeros and a sign such as -5 pass,
            // but inner spaces, dashes or more digits than a long can hold fail.
            if (!string.IsNullOrWhiteSpace(txtAccountNo.Text) && !long.TryParse(txtAccountNo.Text, out _))
            {
                MessageBox.Show(
                    "Account Number must be a valid numeric value.",
                    LanguageManager.GetString("Validation_Title"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return false;
            }
            // The holder name may contain only letters and whitespace, so a dot, digit or
            // ampersand is rejected.
            if (string.IsNullOrWhiteSpace(txtAccountHolderName.Text) ||
     !txtAccountHolderName.Text.All(c => char.IsLetter(c) || char.IsWhiteSpace(c)))
            {
                MessageBox.Show(
                    "Account Holder Name must contain only letters.",
                    LanguageManager.GetString("Validation_Title"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return false;
            }
            // Fetches the current page again, which also refreshes _totalRecords. When no company
            // is open for edit and that page has any row, creating is refused.
            var existingCompanies = _companyService.GetPagedCompanies(_currentPage, _pageSize, out _totalRecords).ToList();
            if (!_selectedCompanyId.HasValue && existingCompanies.Count > 0)
            {
                MessageBox.Show(
                   "A Company Already Exists. You Cannot Create Another One.",
                    LanguageManager.GetString("Validation_Title"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return false;
            }
            return true; // ✅ All validations passed
        }
       
        /// <summary>
        /// Resets every input for a new entry. Both date pickers come back checked, set to today
        /// and to _fyStartDate, so a following Save sends both dates.
        /// </summary>
        private void ClearCompanyFields()
        {
            txtregisteredname.Clear();
            txtalias.Clear();
            txtaddress.Clear();
            dtdateIncorporation.Value = DateTime.Today;
            dtdateIncorporation.Checked = true;
            dtFYstartdate.Value = _fyStartDate;
            dtFYstartdate.Checked = true;
            txtPAN.Clear();
            txtCIN.Clear();
            txtphone.Clear();
            txtemail.Clear();
            txtAccountHolderName.Clear();
            txtBranch.Clear();
            txtBankName.Clear();
            txtIFSCCode.Clear();
            txtAccountNo.Clear();
            // Setting index 0 fires the state reload only if the country actually changes, so the
            // state selection is cleared explicitly afterwards either way.
            comboBoxCountry.SelectedIndex = 0;
           
            comboBoxStates.SelectedIndex = -1;
            txtregisteredname.Focus();
        }
        /// <summary>
        /// Draws Edit and Delete cells as a fixed-size coloured box with a caption, and e.Handled
        /// stops the grid's own button drawing. For example, with Px results of 50 and 22 in an 85
        /// by 30 cell, the X offset is (85-50)/2 = 17 and the Y offset is (30-22)/2 = 4.
        /// </summary>
        private void companyDataGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            var columnName = companyDataGrid.Columns[e.ColumnIndex].Name;
            if (columnName == "Edit" || columnName == "Delete")
            {
                // Fill with same as normal cell background (alternating support)
                e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);

                // Draw fixed button centered in cell
                int btnWidth = 50.Px(this);
                int btnHeight = 22.Px(this);
                var btnRect = new Rectangle(
                    e.CellBounds.X + (e.CellBounds.Width - btnWidth) / 2,
                    e.CellBounds.Y + (e.CellBounds.Height - btnHeight) / 2,
                    btnWidth,
                    btnHeight
                );

                using (SolidBrush btnBrush = new SolidBrush(
                           columnName == "Edit" ? Color.Wheat : Color.RosyBrown))
                {
                    e.Graphics.FillRectangle(btnBrush, btnRect);
                }

                using (var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                using (Brush textBrush = new SolidBrush(Color.Black))
                {
                    // The column Name doubles as the language key, so renaming a column changes
                    // which caption is looked up.
                    string caption = LanguageManager.GetString(columnName); // "Edit" or "Delete"
                    e.Graphics.DrawString(caption, companyDataGrid.Font, textBrush, btnRect, sf);
                }
                using (Pen borderPen = new Pen(Color.Black))
                {
                    e.Graphics.DrawRectangle(borderPen, btnRect);
                }
                e.Handled = true;
            }
        }
        /// <summary>
        /// Keeps the grid 40.Px narrower than the client area and moves the pager with it; the
        /// grid's height is left unchanged.
        /// </summary>
        private void CreateCompany_Resize(object sender, EventArgs e)
        {
            companyDataGrid.Width = this.ClientSize.Width - 40.Px(this);
            PositionControlsBelowGrid();
        }
        /// <summary>
        /// Form-level shortcuts that run before the focused control sees the key; returning true
        /// consumes it. Esc closes the form, F4 clears it, and Ctrl+N and Ctrl+P page through
        /// PerformClick on the pager buttons.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            if (keyData == System.Windows.Forms.Keys.Escape)
            {
                this.Close();
                return true;
            }
            if (keyData == System.Windows.Forms.Keys.F4)
            {
                btnCancel.PerformClick();
                this.txtregisteredname.Focus();
                return true;
            }
            if (keyData == (Keys.Control | Keys.N)) // Ctrl+N → Next
            {
                btnNext.PerformClick();
                return true;
            }
            if (keyData == (Keys.Control | Keys.P)) // Ctrl+P → Previous
            {
                btnPrevious.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Places the pager row 10.Px below the grid's bottom edge. With the Px results as plain
        /// numbers, a grid at Y 534 that is 200 high gives a row top of 744, and the label sits 5
        /// lower to line up with the buttons.
        /// </summary>
        private void PositionControlsBelowGrid()
        {
            int panelTop = companyDataGrid.Location.Y + companyDataGrid.Height + 10.Px(this);

            // Keep left x positions fixed
            btnPrevious.Location = new Point(20.Px(this), panelTop);
            btnNext.Location = new Point(110.Px(this), panelTop);

            // Keep label aligned beside the buttons
            lblPageInfo.Location = new Point(200.Px(this), panelTop + 5.Px(this));
        }
        /// <summary>
        /// Makes Enter in the multiline address box act as Save.
        /// </summary>
        private void txtaddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;     // prevent newline in TextBox
                btnSave.PerformClick(); // trigger Save
            }
        }
        /// <summary>
        /// Keyboard counterpart of companyDataGrid_CellClick for the current row: Enter opens the
        /// row for edit, and Delete asks for confirmation, then deletes. Rows without an Id are
        /// ignored.
        /// </summary>
        private void companyDataGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (companyDataGrid.CurrentRow == null) return;

            int rowIndex = companyDataGrid.CurrentRow.Index;
            if (rowIndex < 0) return;

            var row = companyDataGrid.Rows[rowIndex];
            if (row.Cells["Id"].Value == null) return;

            int id = Convert.ToInt32(row.Cells["Id"].Value);

            // 🔹 Edit on Enter
            if (e.KeyCode == Keys.Enter)
            {
                var company = _companyService.GetCompanyById(id);
                if (company != null)
                {
                    ShowCompanyForEdit(company);
                }

                e.Handled = true;
            }

            // 🔹 Delete on Delete key
            else if (e.KeyCode == Keys.Delete)
            {
                if (MessageBox.Show(LanguageManager.GetString("Company_Delete_Confirm_Title"), LanguageManager.GetString("Delete_ConfirmTitle"),
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    try
                    {
                        _companyService.DeleteCompany(id);
                        _selectedCompanyId = null;
                        LoadCompanyGrid();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(LanguageManager.GetString("CanNotDelete"), LanguageManager.GetString("Validation_Title"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Each text change passes the box to UtilityHelper.CapitalizeEachWord; the alias box below
        /// does the same.
        /// </summary>
        private void txtregisteredname_TextChanged(object sender, EventArgs e)
        {
            UtilityHelper.CapitalizeEachWord(sender);
        }

        private void txtalias_TextChanged(object sender, EventArgs e)
        {
            UtilityHelper.CapitalizeEachWord(sender);
        }
        /// <summary>
        /// Rebinds the state combo to one country's non-deleted states sorted by name, and builds a
        /// matching suggest-and-append auto-complete list. Binding a non-empty list selects its
        /// first item, so the index is set back to -1 to leave the state unchosen.
        /// </summary>
        private void LoadStateAutoComplete(int CountryId)
        {
            var states = _context.States
            .Where(s => s.CountryId == CountryId && !s.IsDeleted)
            .OrderBy(s => s.StateName)
            .ToList();

            comboBoxStates.DataSource = states;
            comboBoxStates.DisplayMember = "StateName";
            comboBoxStates.ValueMember = "Id";

            // Auto-complete source
            var stateSource = new AutoCompleteStringCollection();
            stateSource.AddRange(states.Select(s => s.StateName).ToArray());

            comboBoxStates.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            comboBoxStates.AutoCompleteSource = AutoCompleteSource.CustomSource;
            comboBoxStates.AutoCompleteCustomSource = stateSource;
            // Keep the selection empty initially
            if (states.Any())
                comboBoxStates.SelectedIndex = -1;
        }
        /// <summary>
        /// Disposes the designer components with the form; the pager controls are children in
        /// Controls and are disposed along with them.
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
        /// Designer layout: creates each control and sets its font, position, size and tab order on
        /// a 120 DPI design surface, which AutoScaleMode.Dpi rescales at run time. It also wires
        /// the control events handled above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateCompany));
            lblCreateCompany = new Label();
            lblRegisteredName = new Label();
            lblAlias = new Label();
            lblCountry = new Label();
            lblPANNo = new Label();
            lblCIN = new Label();
            lblDateofIncorporation = new Label();
            lblFYStartDate = new Label();
            lblPhone = new Label();
            lblEmail = new Label();
            lblAddress = new Label();
            txtregisteredname = new TextBox();
            txtalias = new TextBox();
            txtCIN = new TextBox();
            txtPAN = new TextBox();
            txtemail = new TextBox();
            txtphone = new TextBox();
            dtdateIncorporation = new DateTimePicker();
            dtFYstartdate = new DateTimePicker();
            txtaddress = new TextBox();
            btnCancel = new Button();
            btnSave = new Button();
            companyDataGrid = new DataGridView();
            lblState = new Label();
            lblBankName = new Label();
            txtBankName = new TextBox();
            lblAccountHolderName = new Label();
            txtAccountHolderName = new TextBox();
            lblAccountNo = new Label();
            txtAccountNo = new TextBox();
            lblIFSCCode = new Label();
            txtIFSCCode = new TextBox();
            lblBranch = new Label();
            txtBranch = new TextBox();
            comboBoxStates = new ComboBox();
            
            comboBoxCountry = new ComboBox();
            ((System.ComponentModel.ISupportInitialize)companyDataGrid).BeginInit();
            SuspendLayout();
            // 
            // lblCreateCompany
            // 
            lblCreateCompany.Location = new Point(0, 0);
            lblCreateCompany.Name = "lblCreateCompany";
            lblCreateCompany.Size = new Size(100, 23);
            lblCreateCompany.TabIndex = 24;
            // 
            // lblRegisteredName
            // 
            lblRegisteredName.AutoSize = true;
            lblRegisteredName.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblRegisteredName.ForeColor = Color.Black;
            lblRegisteredName.Location = new Point(37, 44);
            lblRegisteredName.Name = "lblRegisteredName";
            lblRegisteredName.Size = new Size(124, 20);
            lblRegisteredName.TabIndex = 1;
            lblRegisteredName.Text = "Registered Name";
            // 
            // lblAlias
            // 
            lblAlias.AutoSize = true;
            lblAlias.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblAlias.ForeColor = Color.Black;
            lblAlias.Location = new Point(37, 98);
            lblAlias.Name = "lblAlias";
            lblAlias.Size = new Size(125, 20);
            lblAlias.TabIndex = 2;
            lblAlias.Text = " Print Name/Alias";
            // 
            // lblCountry
            // 
            lblCountry.AutoSize = true;
            lblCountry.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblCountry.ForeColor = Color.Black;
            lblCountry.Location = new Point(37, 153);
            lblCountry.Name = "lblCountry";
            lblCountry.Size = new Size(60, 20);
            lblCountry.TabIndex = 3;
            lblCountry.Text = "Country";
            // 
            // lblPANNo
            // 
            lblPANNo.AutoSize = true;
            lblPANNo.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblPANNo.ForeColor = Color.Black;
            lblPANNo.Location = new Point(536, 98);
            lblPANNo.Name = "lblPANNo";
            lblPANNo.Size = new Size(61, 20);
            lblPANNo.TabIndex = 4;
            lblPANNo.Text = "PAN No";
            // 
            // lblCIN
            // 
            lblCIN.AutoSize = true;
            lblCIN.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblCIN.ForeColor = Color.Black;
            lblCIN.Location = new Point(536, 44);
            lblCIN.Name = "lblCIN";
            lblCIN.Size = new Size(33, 20);
            lblCIN.TabIndex = 5;
            lblCIN.Text = "CIN";
            // 
            // lblDateofIncorporation
            // 
            lblDateofIncorporation.AutoSize = true;
            lblDateofIncorporation.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblDateofIncorporation.ForeColor = Color.Black;
            lblDateofIncorporation.Location = new Point(536, 213);
            lblDateofIncorporation.Name = "lblDateofIncorporation";
            lblDateofIncorporation.Size = new Size(153, 20);
            lblDateofIncorporation.TabIndex = 6;
            lblDateofIncorporation.Text = "Date of Incorporation";
            // 
            // lblFYStartDate
            // 
            lblFYStartDate.AutoSize = true;
            lblFYStartDate.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblFYStartDate.ForeColor = Color.Black;
            lblFYStartDate.Location = new Point(536, 153);
            lblFYStartDate.Name = "lblFYStartDate";
            lblFYStartDate.Size = new Size(95, 20);
            lblFYStartDate.TabIndex = 7;
            lblFYStartDate.Text = "FY Start Date";
            // 
            // lblPhone
            // 
            lblPhone.AutoSize = true;
            lblPhone.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblPhone.ForeColor = Color.Black;
            lblPhone.Location = new Point(536, 271);
            lblPhone.Name = "lblPhone";
            lblPhone.Size = new Size(50, 20);
            lblPhone.TabIndex = 8;
            lblPhone.Text = "Phone";
            // 
            // lblEmail
            // 
            lblEmail.AutoSize = true;
            lblEmail.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblEmail.ForeColor = Color.Black;
            lblEmail.Location = new Point(37, 271);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new Size(46, 20);
            lblEmail.TabIndex = 9;
            lblEmail.Text = "Email";
            // 
            // lblAddress
            // 
            lblAddress.AutoSize = true;
            lblAddress.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblAddress.ForeColor = Color.Black;
            lblAddress.Location = new Point(37, 337);
            lblAddress.Name = "lblAddress";
            lblAddress.Size = new Size(62, 20);
            lblAddress.TabIndex = 10;
            lblAddress.Text = "Address";
            // 
            // txtregisteredname
            // 
            txtregisteredname.Font = new Font("Segoe UI", 12F);
            txtregisteredname.Location = new Point(193, 34);
            txtregisteredname.Margin = new Padding(3, 4, 3, 4);
            txtregisteredname.Name = "txtregisteredname";
            txtregisteredname.Size = new Size(250, 34);
            txtregisteredname.TabIndex = 11;
            txtregisteredname.TextChanged += txtregisteredname_TextChanged;
            // 
            // txtalias
            // 
            txtalias.Font = new Font("Segoe UI", 12F);
            txtalias.Location = new Point(193, 88);
            txtalias.Margin = new Padding(3, 4, 3, 4);
            txtalias.Name = "txtalias";
            txtalias.Size = new Size(250, 34);
            txtalias.TabIndex = 12;
            txtalias.TextChanged += txtalias_TextChanged;
            // 
            // txtCIN
            // 
            txtCIN.Font = new Font("Segoe UI", 12F);
            txtCIN.Location = new Point(634, 34);
            txtCIN.Margin = new Padding(3, 4, 3, 4);
            txtCIN.MaxLength = 21;
            txtCIN.Name = "txtCIN";
            txtCIN.Size = new Size(250, 34);
            txtCIN.TabIndex = 16;
            // 
            // txtPAN
            // 
            txtPAN.Font = new Font("Segoe UI", 12F);
            txtPAN.Location = new Point(634, 88);
            txtPAN.Margin = new Padding(3, 4, 3, 4);
            txtPAN.MaxLength = 10;
            txtPAN.Name = "txtPAN";
            txtPAN.Size = new Size(250, 34);
            txtPAN.TabIndex = 17;
            // 
            // txtemail
            // 
            txtemail.Font = new Font("Segoe UI", 12F);
            txtemail.Location = new Point(193, 261);
            txtemail.Margin = new Padding(3, 4, 3, 4);
            txtemail.Name = "txtemail";
            txtemail.Size = new Size(253, 34);
            txtemail.TabIndex = 15;
            // 
            // txtphone
            // 
            txtphone.Font = new Font("Segoe UI", 12F);
            txtphone.Location = new Point(634, 261);
            txtphone.Margin = new Padding(3, 4, 3, 4);
            txtphone.MaxLength = 10;
            txtphone.Name = "txtphone";
            txtphone.Size = new Size(250, 34);
            txtphone.TabIndex = 20;
            // 
            // dtdateIncorporation
            // 
            dtdateIncorporation.CustomFormat = "dd/MM/yyyy";
            dtdateIncorporation.Font = new Font("Segoe UI", 12F);
            dtdateIncorporation.Format = DateTimePickerFormat.Custom;
            dtdateIncorporation.Location = new Point(715, 201);
            dtdateIncorporation.Margin = new Padding(3, 4, 3, 4);
            dtdateIncorporation.Name = "dtdateIncorporation";
            dtdateIncorporation.Size = new Size(169, 34);
            dtdateIncorporation.TabIndex = 19;
            // 
            // dtFYstartdate
            // 
            dtFYstartdate.CustomFormat = "dd/MM/yyyy";
            dtFYstartdate.Font = new Font("Segoe UI", 12F);
            dtFYstartdate.Format = DateTimePickerFormat.Custom;
            dtFYstartdate.Location = new Point(715, 141);
            dtFYstartdate.Margin = new Padding(3, 4, 3, 4);
            dtFYstartdate.Name = "dtFYstartdate";
            dtFYstartdate.Size = new Size(169, 34);
            dtFYstartdate.TabIndex = 18;
            // 
            // txtaddress
            // 
            txtaddress.Font = new Font("Segoe UI", 12F);
            txtaddress.Location = new Point(193, 316);
            txtaddress.Margin = new Padding(3, 4, 3, 4);
            txtaddress.Multiline = true;
            txtaddress.Name = "txtaddress";
            txtaddress.Size = new Size(1215, 65);
            txtaddress.TabIndex = 26;
            txtaddress.KeyPress += txtaddress_KeyPress;
            // 
            // btnCancel
            // 
            btnCancel.BackColor = Color.FromArgb(241, 243, 245);
            btnCancel.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnCancel.ForeColor = Color.Black;
            btnCancel.Location = new Point(37, 430);
            btnCancel.Margin = new Padding(3, 4, 3, 4);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(118, 44);
            btnCancel.TabIndex = 28;
            btnCancel.Text = "Clear";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnSave
            // 
            btnSave.BackColor = Color.FromArgb(138, 90, 13);
            btnSave.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSave.ForeColor = Color.White;
            btnSave.Location = new Point(193, 430);
            btnSave.Margin = new Padding(3, 4, 3, 4);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(118, 44);
            btnSave.TabIndex = 27;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // companyDataGrid
            // 
            companyDataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            companyDataGrid.Location = new Point(37, 515);
            companyDataGrid.Name = "companyDataGrid";
            companyDataGrid.RowHeadersWidth = 51;
            companyDataGrid.Size = new Size(1064, 167);
            companyDataGrid.TabIndex = 29;
            companyDataGrid.CellContentClick += companyDataGrid_CellClick;
            companyDataGrid.KeyDown += companyDataGrid_KeyDown;
            // 
            // lblState
            // 
            lblState.AutoSize = true;
            lblState.ForeColor = Color.Black;
            lblState.Location = new Point(37, 213);
            lblState.Name = "lblState";
            lblState.Size = new Size(43, 20);
            lblState.TabIndex = 25;
            lblState.Text = "State";
            // 
            // lblBankName
            // 
            lblBankName.AutoSize = true;
            lblBankName.ForeColor = Color.Black;
            lblBankName.Location = new Point(967, 44);
            lblBankName.Name = "lblBankName";
            lblBankName.Size = new Size(85, 20);
            lblBankName.TabIndex = 28;
            lblBankName.Text = "Bank Name";
            // 
            // txtBankName
            // 
            txtBankName.Font = new Font("Segoe UI", 12F);
            txtBankName.Location = new Point(1150, 34);
            txtBankName.Multiline = true;
            txtBankName.Name = "txtBankName";
            txtBankName.Size = new Size(258, 34);
            txtBankName.TabIndex = 21;
            // 
            // lblAccountHolderName
            // 
            lblAccountHolderName.AutoSize = true;
            lblAccountHolderName.ForeColor = Color.Black;
            lblAccountHolderName.Location = new Point(967, 98);
            lblAccountHolderName.Name = "lblAccountHolderName";
            lblAccountHolderName.Size = new Size(157, 20);
            lblAccountHolderName.TabIndex = 30;
            lblAccountHolderName.Text = "Account Holder Name";
            // 
            // txtAccountHolderName
            // 
            txtAccountHolderName.Font = new Font("Segoe UI", 12F);
            txtAccountHolderName.Location = new Point(1150, 88);
            txtAccountHolderName.Multiline = true;
            txtAccountHolderName.Name = "txtAccountHolderName";
            txtAccountHolderName.Size = new Size(258, 34);
            txtAccountHolderName.TabIndex = 22;
            // 
            // lblAccountNo
            // 
            lblAccountNo.AutoSize = true;
            lblAccountNo.ForeColor = Color.Black;
            lblAccountNo.Location = new Point(967, 153);
            lblAccountNo.Name = "lblAccountNo";
            lblAccountNo.Size = new Size(87, 20);
            lblAccountNo.TabIndex = 32;
            lblAccountNo.Text = "Account No";
            // 
            // txtAccountNo
            // 
            txtAccountNo.Font = new Font("Segoe UI", 12F);
            txtAccountNo.Location = new Point(1150, 143);
            txtAccountNo.Multiline = true;
            txtAccountNo.Name = "txtAccountNo";
            txtAccountNo.Size = new Size(258, 37);
            txtAccountNo.TabIndex = 23;
            // 
            // lblIFSCCode
            // 
            lblIFSCCode.AutoSize = true;
            lblIFSCCode.ForeColor = Color.Black;
            lblIFSCCode.Location = new Point(967, 213);
            lblIFSCCode.Name = "lblIFSCCode";
            lblIFSCCode.Size = new Size(76, 20);
            lblIFSCCode.TabIndex = 34;
            lblIFSCCode.Text = "IFSC Code";
            // 
            // txtIFSCCode
            // 
            txtIFSCCode.Font = new Font("Segoe UI", 12F);
            txtIFSCCode.Location = new Point(1150, 203);
            txtIFSCCode.Multiline = true;
            txtIFSCCode.Name = "txtIFSCCode";
            txtIFSCCode.Size = new Size(258, 34);
            txtIFSCCode.TabIndex = 24;
            // 
            // lblBranch
            // 
            lblBranch.AutoSize = true;
            lblBranch.ForeColor = Color.Black;
            lblBranch.Location = new Point(967, 271);
            lblBranch.Name = "lblBranch";
            lblBranch.Size = new Size(58, 20);
            lblBranch.TabIndex = 36;
            lblBranch.Text = "Branch ";
            // 
            // txtBranch
            // 
            txtBranch.Font = new Font("Segoe UI", 12F);
            txtBranch.Location = new Point(1150, 261);
            txtBranch.Multiline = true;
            txtBranch.Name = "txtBranch";
            txtBranch.Size = new Size(258, 34);
            txtBranch.TabIndex = 25;
            // 
            // comboBoxStates
            // 
            comboBoxStates.DropDownHeight = 200;
            comboBoxStates.Font = new Font("Segoe UI", 12F);
            comboBoxStates.FormattingEnabled = true;
            comboBoxStates.IntegralHeight = false;  // Prevent auto-resize to item height
            comboBoxStates.Location = new Point(193, 203);
            comboBoxStates.Name = "comboBoxStates";
            comboBoxStates.Size = new Size(253, 36);
            comboBoxStates.TabIndex = 14;
            // 
            // comboBoxCountry
            // 
            comboBoxCountry.Font = new Font("Segoe UI", 12F);
            comboBoxCountry.FormattingEnabled = true;
            comboBoxCountry.Location = new Point(193, 143);
            comboBoxCountry.Name = "comboBoxCountry";
            comboBoxCountry.Size = new Size(250, 36);
            comboBoxCountry.TabIndex = 13;
            comboBoxCountry.SelectedIndexChanged += comboBoxCountry_SelectedIndexChanged;
            // 
            // CreateCompany
            // 
            AutoScaleDimensions = new SizeF(120F, 120F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(1602, 971);
            Controls.Add(comboBoxCountry);
            Controls.Add(comboBoxStates);
            Controls.Add(txtBranch);
            Controls.Add(lblBranch);
            Controls.Add(txtIFSCCode);
            Controls.Add(lblIFSCCode);
            Controls.Add(txtAccountNo);
            Controls.Add(lblAccountNo);
            Controls.Add(txtAccountHolderName);
            Controls.Add(lblAccountHolderName);
            Controls.Add(txtBankName);
            Controls.Add(lblBankName);
            Controls.Add(lblState);
            Controls.Add(companyDataGrid);
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            Controls.Add(txtaddress);
            Controls.Add(dtFYstartdate);
            Controls.Add(dtdateIncorporation);
            Controls.Add(txtphone);
            Controls.Add(txtemail);
            Controls.Add(txtPAN);
            Controls.Add(txtCIN);
            Controls.Add(txtalias);
            Controls.Add(txtregisteredname);
            Controls.Add(lblAddress);
            Controls.Add(lblEmail);
            Controls.Add(lblPhone);
            Controls.Add(lblFYStartDate);
            Controls.Add(lblDateofIncorporation);
            Controls.Add(lblCIN);
            Controls.Add(lblPANNo);
            Controls.Add(lblCountry);
            Controls.Add(lblAlias);
            Controls.Add(lblRegisteredName);
            Controls.Add(lblCreateCompany);
            Margin = new Padding(3, 4, 3, 4);
            Name = "CreateCompany";
            StartPosition = FormStartPosition.CenterScreen;
            Load += CreateCompany_Load;
            ((System.ComponentModel.ISupportInitialize)companyDataGrid).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
