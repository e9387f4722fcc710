/*
 * Gives a maximized screen for creating, editing and deleting product groups, with the entry
 * fields above a paged grid of existing groups. On load the unit combo is bound from
 * IProductService, one page of groups is fetched from IProductGroupService, and the grid is styled
 * with custom-painted Edit and Delete button columns. An Edit click, Enter or F2 on a row copies
 * that group into the fields and stores its id in _selectedGroupId. Save then updates that group,
 * or creates a new one while the id is null. Every successful save, delete or page change rebuilds
 * the grid, and key handlers move Enter through the fields, the buttons and the grid.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataAccessLayer.Models;
using GoldSmith.Localization;
using ServiceAccessLayer.Interfaces;
using GoldSmith.Helpers;

namespace GoldSmith
{
    /// <summary>
    /// Entry form for product groups; the designer part declares the controls at the bottom and the
    /// constructor adds the pagination controls at runtime.
    /// </summary>
    public class ProductGroupForm : BaseForm
    {
        /// <summary>
        /// Source of paged group rows plus the lookup, create, update, delete and name-duplicate
        /// calls used by the grid and Save.
        /// </summary>
        private readonly IProductGroupService _productGroupService;
        /// <summary>
        /// Used only to fetch the unit list bound to cmbDefaultUnit.
        /// </summary>
        private readonly IProductService _productService;

        /// <summary>
        /// One-based page shown in the grid; the Previous and Next handlers keep it between 1 and
        /// _totalPages before reloading.
        /// </summary>
        private int _currentPage = 1;
        /// <summary>
        /// Rows per page passed to GetPagedProductGroup and used as the divisor for _totalPages.
        /// </summary>
        private int _pageSize = 10;
        /// <summary>
        /// Filled through the out parameter of GetPagedProductGroup on every grid load.
        /// </summary>
        private int _totalRecords;
        /// <summary>
        /// Derived from _totalRecords in LoadProductGroupGrid; with no records it is 0, so the Next
        /// guard (_currentPage &lt; _totalPages) blocks any move.
        /// </summary>
        private int _totalPages;

        /// <summary>
        /// Null means the fields describe a new group; a value is the id loaded by Edit or Enter,
        /// which makes Save call Update and lets the duplicate-name check accept that same record.
        /// </summary>
        private int? _selectedGroupId = null;

        /// <summary>
        /// Created in code rather than by the designer and placed under the grid by
        /// PositionControlsBelowGrid.
        /// </summary>
        private Button btnPrevious;
        private Button btnNext;
        private Label lblPageInfo;

        /// <summary>
        /// InitializeComponent must run first, because every handler hookup below touches controls
        /// it creates.
        /// </summary>
        public ProductGroupForm(IProductGroupService productGroupService, IProductService productService)
        {
            // InitializeComponent also subscribes ProductGroupForm_Load_1 to Load, so that handler
            // runs before ProductGroupForm_Load, which is added at the end of this constructor.
            InitializeComponent();
            // Lets the form see keys before the focused control does, as the Enter, F2 and F4
            // handling in ProcessCmdKey relies on.
            KeyPreview = true;
            _productGroupService = productGroupService;
            _productService = productService;

            // Focusing either combo drops its list open at once.
            cmbMetalType.Enter += ComboBox_Enter_Open;
            cmbDefaultUnit.Enter += ComboBox_Enter_Open;

            // Enter key navigation: text boxes move to next control, comboboxes open dropdown, save specially handled
           txtname.KeyDown      += Control_KeyDown_MoveNext;
            // Enter or Tab in these fields moves focus on; Control_KeyDown_MoveNext sends the
            // multiline description box to Save instead of the next control.
            txtTaxCategory.KeyDown += Control_KeyDown_MoveNext;
            cmbMetalType.KeyDown   += Control_KeyDown_MoveNext;
            cmbDefaultUnit.KeyDown += Control_KeyDown_MoveNext;
            txtDescription.KeyDown += Control_KeyDown_MoveNext;

            // Save and Clear get their own handler so Enter moves focus (Save to Clear, Clear to
            // grid) instead of clicking.
            btnsave.KeyDown  += Button_KeyDown_MoveNext;
            btnclear.KeyDown += Button_KeyDown_MoveNext;

            // The designer wires CellContentClick to the same handler; removing it and keeping
            // only CellClick means one click runs the handler once, and the -= before += stops a
            // second CellClick subscription.
            pdGroupDataGridView.CellContentClick -= pdGroupDataGridView_CellClick;
            pdGroupDataGridView.CellClick -= pdGroupDataGridView_CellClick;
            pdGroupDataGridView.CellClick += pdGroupDataGridView_CellClick;

            // The designer already added this handler, so removing it before adding leaves exactly
            // one subscription.
            pdGroupDataGridView.KeyDown -= pdGroupDataGridView_KeyDown;
            pdGroupDataGridView.KeyDown += pdGroupDataGridView_KeyDown;
            // Keeps both buttons in the Tab order that SelectNextControl walks.
            btnsave.TabStop  = true;
            btnclear.TabStop = true;

            // Labels get localized text (and asterisks on the starred fields) before the form is
            // shown.
            SetLanguageText();
            // The pagination buttons use localized text and share the light grey of btnclear.
            btnPrevious = new Button
            {
                Text = LanguageManager.GetString("Previous"),
                Size = new Size(this.Px(75), this.Px(30)),
                BackColor = ColorTranslator.FromHtml("#F1F3F5"),
                ForeColor = Color.Black,
                Font = new Font("Segoe UI", 8, FontStyle.Bold)
            };

            btnNext = new Button
            {
                Text = LanguageManager.GetString("Next"),
                Size = new Size(this.Px(75), this.Px(30)),
                BackColor = ColorTranslator.FromHtml("#F1F3F5"),
                ForeColor = Color.Black,
                Font = new Font("Segoe UI", 8, FontStyle.Bold)
            }; lblPageInfo = new Label
            {
                Name = "lblPageInfo",
                AutoSize = true,
                ForeColor = Color.Black,
                Font = new Font("Segoe UI", 8, FontStyle.Bold)
            };
            // Added straight to the form, not to a container, so their Location is in form client
            // coordinates like the grid's.
            this.Controls.Add(btnPrevious);
            this.Controls.Add(btnNext);
            this.Controls.Add(lblPageInfo);
            // Paint draws the merged Action header over the two button columns, and CellPainting
            // draws the buttons inside their cells.
            pdGroupDataGridView.Paint += pdGroupDataGridView_Paint;
            pdGroupDataGridView.CellPainting += pdGroupDataGridView_CellPainting;
            // Layout work that needs the final client size waits for Load; Resize keeps the grid
            // width and pager position in step afterward.
            this.Load += ProductGroupForm_Load;
            this.Resize += ProductGroupForm_Resize;
        }

        /// <summary>
        /// Runs after ProductGroupForm_Load_1, so it re-binds the unit combo and sets metal-type
        /// autocomplete to ListItems over what EnableComboAutoSelect set there.
        /// </summary>
        private void ProductGroupForm_Load(object sender, EventArgs e)
        {
            // Maximizing comes first, so the ClientSize used below for the grid width and the
            // header centering is the maximized size.
            this.WindowState = FormWindowState.Maximized;

            // Let the grid resize while this is a child of the MDI parent.
            this.AutoScroll = true;

            if (this.MdiParent != null && this.WindowState != FormWindowState.Maximized)
            {
                int clientWidth = this.MdiParent.MdiClientArea().Width;
                int clientHeight = this.MdiParent.MdiClientArea().Height;

                int leftMargin = this.Px(20);
                int topMargin = this.Px(5);
                int rightMargin = this.Px(20);
                int bottomMargin = this.Px(70);

                int newWidth = clientWidth - (leftMargin + rightMargin);
                int newHeight = clientHeight - (topMargin + bottomMargin);

                this.Location = new Point(leftMargin, topMargin);
                this.Size = new Size(newWidth, newHeight);
            }

            this.BackColor = ColorTranslator.FromHtml("#F9EEE5");

            // ListItems offers autocomplete from the fixed Gold/Silver/Stone/Other items added by
            // the designer.
            cmbMetalType.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbMetalType.SelectedItem = "";

            // make text editable until edit clicked
            if (_selectedGroupId.HasValue)
                txtname.ReadOnly = true;    // editing existing → locked
            else
                txtname.ReadOnly = false;   // NEW entry → editable

            // Data binding and pager hookup happen before the grid styling below;
            // LoadProductGroupGrid rebuilds columns, so the column-level styling must come after
            // it.
            BindDropdowns();
            LoadProductGroupGrid();
            // Attaches the Previous and Next click handlers, which call LoadProductGroupGrid again
            // on each page change.
            InitializePaginationControls();

            // make it permanently non-clickable
            pdGroupDataGridView.DefaultCellStyle.SelectionBackColor =
                pdGroupDataGridView.DefaultCellStyle.BackColor;

            // Copying the normal colors makes a selected cell look unselected; the White/Black
            // values set further down then replace these.
            pdGroupDataGridView.DefaultCellStyle.SelectionForeColor =
                pdGroupDataGridView.DefaultCellStyle.ForeColor;
            pdGroupDataGridView.RowHeadersVisible = false;
            // Read-only stops in-cell editing; Edit and Delete work only through the click and key
            // handlers.
            pdGroupDataGridView.ReadOnly = true;                  // prevent manual text edit
            pdGroupDataGridView.AllowUserToAddRows = false;       // remove empty last row
            pdGroupDataGridView.AllowUserToResizeRows = false;    // disable any drag behavior
            pdGroupDataGridView.MultiSelect = false;

            // Fill spreads the data columns across the grid width, while the Edit and Delete
            // widths set in LoadProductGroupGrid act as fill weights.
            pdGroupDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            pdGroupDataGridView.BackgroundColor = Color.White;
            pdGroupDataGridView.BorderStyle = BorderStyle.FixedSingle;
            pdGroupDataGridView.EnableHeadersVisualStyles = false;

            pdGroupDataGridView.ColumnHeadersDefaultCellStyle.Font =
                new Font("Segoe UI", 10, FontStyle.Bold);

            // Same RGB as the form's #F9EEE5 background and the Action header painted in
            // pdGroupDataGridView_Paint, so all headers match.
            pdGroupDataGridView.ColumnHeadersDefaultCellStyle.BackColor =
                Color.FromArgb(249, 238, 229);

            pdGroupDataGridView.ColumnHeadersDefaultCellStyle.ForeColor =
                Color.Black;

            pdGroupDataGridView.ColumnHeadersHeight = this.Px(30);
            pdGroupDataGridView.DefaultCellStyle.Font = new Font("Segoe UI", 9);

            pdGroupDataGridView.DefaultCellStyle.Padding = new Padding(
                  this.Px(8),
                  0,
                  this.Px(8),
                  0
              );

            // These replace the colors copied from DefaultCellStyle above, so selected cells show
            // black on white.
            pdGroupDataGridView.DefaultCellStyle.SelectionBackColor = Color.White;
            pdGroupDataGridView.DefaultCellStyle.SelectionForeColor = Color.Black;

            pdGroupDataGridView.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            pdGroupDataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            pdGroupDataGridView.RowTemplate.Height = this.Px(30);

            
            // The grid sits Px(60) below the Save button, spans the client width less Px(20) on
            // each side, and has a fixed Px(400) height.
            pdGroupDataGridView.Location = new Point(this.Px(20), btnsave.Bottom + this.Px(60));
            pdGroupDataGridView.Size = new Size(
       this.ClientSize.Width - this.Px(40),
       this.Px(400)
   );

            // Top, Left and Right anchoring lets the width follow the form while the height stays
            // fixed.
            pdGroupDataGridView.Anchor =
                AnchorStyles.Left |
                AnchorStyles.Right |
                AnchorStyles.Top;

            // The designer already added the grid, so this only adds it when it is missing and
            // never adds it twice.
            if (!this.Controls.Contains(pdGroupDataGridView))
                this.Controls.Add(pdGroupDataGridView);

            // Must follow the grid's final Location and Size, since the pager row is placed from
            // them.
            PositionControlsBelowGrid();
            SetHeader();
        }
        /// <summary>
        /// Shows the title in a larger font and centers it using the maximized client width; for
        /// example a 1588-pixel client and a 246-pixel label give Left = (1588 - 246) / 2 = 671.
        /// </summary>
        private void SetHeader()
        {
            CreateProductlbl.Text = "Create Product Group";
            CreateProductlbl.Font = new Font("Segoe UI", 16, FontStyle.Bold);
            CreateProductlbl.AutoSize = true;

            // AutoSize is set just before, so Width here is the measured width of the new text and
            // font.
            CreateProductlbl.Left = (this.ClientSize.Width - CreateProductlbl.Width) / 2;
            CreateProductlbl.Top = this.Px(10);

        }

        /// <summary>
        /// Binds units by Id and clears the selection so a new entry starts with no unit; Save
        /// reads SelectedValue, which is the Id.
        /// </summary>
        private void BindDropdowns()
        {
            cmbDefaultUnit.DataSource = _productService.GetUnits();
            cmbDefaultUnit.DisplayMember = "Unit";
            cmbDefaultUnit.ValueMember = "Id";
            cmbDefaultUnit.SelectedIndex = -1;
        }

        /// <summary>
        /// Fills label and button text from LanguageManager; the labels passed to
        /// AddAsteriskToLabel are the ones shown as required.
        /// </summary>
        private void SetLanguageText()
        {
            lblName.Text = LanguageManager.GetString("Name");
            UtilityHelper.AddAsteriskToLabel(this, lblName);

            lblProductBaseMetal.Text = LanguageManager.GetString("Metal_Type");      
            UtilityHelper.AddAsteriskToLabel(this, lblProductBaseMetal);

            lblDefaultUnit.Text = LanguageManager.GetString("Default_Unit");
            UtilityHelper.AddAsteriskToLabel(this, lblDefaultUnit);

            lblDefaultTaxCategory.Text = LanguageManager.GetString("Default_Tax_Category");
            lblDescription.Text = LanguageManager.GetString("Description");

            btnsave.Text = LanguageManager.GetString("Save");
            btnclear.Text = LanguageManager.GetString("Clear");
        }

        /// <summary>
        /// Both handlers check the page range before moving, so the grid never asks for page 0 or
        /// past the last page; Ctrl+P and Ctrl+N reach them through PerformClick.
        /// </summary>
        private void InitializePaginationControls()
        {

            btnPrevious.Click += (s, e) =>
            {
                if (_currentPage > 1)
                {
                    _currentPage--;
                    LoadProductGroupGrid();
                }
            };

            btnNext.Click += (s, e) =>
            {
                if (_currentPage < _totalPages)
                {
                    _currentPage++;
                    LoadProductGroupGrid();
                }
            };

        }

        /// <summary>
        /// Fetches the current page, recomputes the page count, rebinds the grid to a projection,
        /// then adds the two button columns and updates the page label.
        /// </summary>
        private void LoadProductGroupGrid()
        {

            // The service returns only this page's rows and reports the total count of all groups
            // through the out parameter.
            var groups = _productGroupService.GetPagedProductGroup(_currentPage, _pageSize, out _totalRecords);

            // Rounds the page count up; for example 23 records at 10 per page give 23 / 10 = 2.3,
            // so 3 pages, while 0 records give 0 pages.
            _totalPages = (int)Math.Ceiling((double)_totalRecords / _pageSize);

            // The projection flattens the unit to its text, giving an empty string when
            // DefaultUnit is null so binding never dereferences a missing unit.
            var productGroup = groups.Select(u => new
            {
                u.Id,
                u.Name,
                u.DefaultTaxCategory,
                DefaultUnit = u.DefaultUnit != null ? u.DefaultUnit.Unit : string.Empty,
                u.MetalType
                
            }).ToList();

            // Mono lets go of a pressed button cell only after its click: leave it before its column goes.
            pdGroupDataGridView.CurrentCell = null;
            // Removing every column first drops the Edit and Delete columns from the last load, so
            // the two Adds below do not pile up a new pair on each page change or save.
            pdGroupDataGridView.Columns.Clear();          // ⭐ VERY IMPORTANT
            // AutoGenerateColumns builds one column per projected property, named after it, which
            // is why the Id, Name, MetalType, DefaultUnit and DefaultTaxCategory lookups below
            // work.
            pdGroupDataGridView.DataSource = productGroup;

            // Id stays bound but hidden; the click and key handlers read the row's Id cell to know
            // which group to load or delete.
            if (pdGroupDataGridView.Columns.Contains("Id"))
                pdGroupDataGridView.Columns["Id"].Visible = false;

            pdGroupDataGridView.Columns["Name"].HeaderText =
                LanguageManager.GetString("Name");

            pdGroupDataGridView.Columns["MetalType"].HeaderText =
                LanguageManager.GetString("Metal_Type");

            pdGroupDataGridView.Columns["DefaultUnit"].HeaderText =
                LanguageManager.GetString("Default_Unit");

            pdGroupDataGridView.Columns["DefaultTaxCategory"].HeaderText =
                LanguageManager.GetString("Default_Tax_Category");

            // The button columns come after the data columns, so Delete sits directly right of
            // Edit, which the merged header rectangle in pdGroupDataGridView_Paint assumes.
            DataGridViewButtonColumn editColumn = new DataGridViewButtonColumn
            {
                HeaderText = "",
                Text = LanguageManager.GetString("Edit"),
                Name = "Edit",
                UseColumnTextForButtonValue = true,
                Width = this.Px(60)
            };

            DataGridViewButtonColumn deleteColumn = new DataGridViewButtonColumn
            {
                Name = "Delete",
                HeaderText = "",
                Text = LanguageManager.GetString("Delete"), 
                UseColumnTextForButtonValue = false,
                Width = this.Px(60)
            };

            pdGroupDataGridView.Columns.Add(editColumn);
            pdGroupDataGridView.Columns.Add(deleteColumn);

            // These widths replace the Px(60) given in the initializers.
            pdGroupDataGridView.Columns["Edit"].Width = this.Px(50);
            pdGroupDataGridView.Columns["Delete"].Width = this.Px(55);

            // With no records this reads "Page 1 of 0", since _currentPage stays 1 while
            // _totalPages is 0.
            lblPageInfo.Text = $"{LanguageManager.GetString("Page")} {_currentPage} {LanguageManager.GetString("of")} {_totalPages}";


        }
        /// <summary>
        /// Handles both the Edit and Delete button columns; clicks on other cells pass the guards
        /// but match neither name and do nothing. PerformGridAction calls it directly with made-up
        /// event args.
        /// </summary>
        private void pdGroupDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // This runs before the header check, so any click on the grid locks the name box; only
            // ClearFields unlocks it.
            txtname.ReadOnly = true;
            // Header row and row-header clicks come in with index -1 and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            DataGridViewRow row = pdGroupDataGridView.Rows[e.RowIndex];

            if (row.Cells["Id"].Value == null)
                return;

            // Id is the hidden column, so this works no matter which visible column was clicked.
            int id = Convert.ToInt32(row.Cells["Id"].Value);
            string columnName = pdGroupDataGridView.Columns[e.ColumnIndex].Name;

            if (columnName == "Edit")
            {
                // Edit reloads the group from the service instead of reading grid cells, so the
                // fields get Description and DefaultUnitId, which the grid does not show.
                var group = _productGroupService.GetById(id);
                if (group != null)
                {
                    _selectedGroupId = id;
                    txtname.Text = group.Name;
                    // "0.##" drops trailing zeros, so 5.50 shows as "5.5" and 12 as "12"; a null
                    // category shows "0".
                    txtTaxCategory.Text = group.DefaultTaxCategory?.ToString("0.##") ?? "0";
                    cmbMetalType.SelectedItem = group.MetalType;
                    // Matched against ValueMember "Id" of the bound unit list.
                    cmbDefaultUnit.SelectedValue = group.DefaultUnitId;
                    txtDescription.Text = group.Description;
           

                }
            }

            else if (columnName == "Delete")
            {
                // Nothing is deleted unless the user picks Yes.
                if (MessageBox.Show(LanguageManager.GetString("Delete_ConfirmMessage"),
                    LanguageManager.GetString("Delete_ConfirmTitle"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    try
                    {
                        // The grid is reloaded only when Delete returns without throwing.
                        _productGroupService.Delete(id);
                        LoadProductGroupGrid();
                    }
                    catch (InvalidOperationException ex)
                    {
                        // An InvalidOperationException from Delete is shown with its own message
                        // as a warning; any other exception is prefixed with "Unexpected error: ".
                        MessageBox.Show(
                            ex.Message,
                            "Cannot Delete",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(
                            "Unexpected error: " + ex.Message,
                            "Error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Paints one "Action" header across the Edit and Delete headers; it returns early until
        /// LoadProductGroupGrid has added both columns.
        /// </summary>
        private void pdGroupDataGridView_Paint(object sender, PaintEventArgs e)
        {
            if (!pdGroupDataGridView.Columns.Contains("Edit") ||
                !pdGroupDataGridView.Columns.Contains("Delete"))
                return;

            // Row index -1 asks for the column header cell, and true means only the part currently
            // visible.
            var editRect = pdGroupDataGridView.GetCellDisplayRectangle(
                pdGroupDataGridView.Columns["Edit"].Index, -1, true);

            var deleteRect = pdGroupDataGridView.GetCellDisplayRectangle(
                pdGroupDataGridView.Columns["Delete"].Index, -1, true);

            // The rectangle starts at the Edit header and spans both widths, relying on Delete
            // being the next column to the right.
            Rectangle headerRect = new Rectangle(
                editRect.X,
                editRect.Y,
                editRect.Width + deleteRect.Width,
                editRect.Height);

            // Header background
            using (SolidBrush bg = new SolidBrush(Color.FromArgb(249, 238, 229)))
                e.Graphics.FillRectangle(bg, headerRect);

            // Header border
            using (Pen borderPen = new Pen(Color.Gray))
                e.Graphics.DrawRectangle(borderPen, headerRect);
            // Header text "Action"
            using (StringFormat stringFormat = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            })
            using (Brush brush = new SolidBrush(Color.Black))
                e.Graphics.DrawString(LanguageManager.GetString("Action"), pdGroupDataGridView.ColumnHeadersDefaultCellStyle.Font, brush, headerRect, stringFormat);
        }
        /// <summary>
        /// Replaces the stock button look in the Edit and Delete columns with a filled, outlined
        /// rectangle labeled with the localized word.
        /// </summary>
        private void pdGroupDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells (row -1) fall through to the default painting, which the Paint handler
            // then covers.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            string columnName = pdGroupDataGridView.Columns[e.ColumnIndex].Name;

            if (columnName == "Edit" || columnName == "Delete")
            {
                // Only the background and border are drawn by the grid; the content is painted by
                // hand below.
                e.Paint(e.CellBounds,
                    DataGridViewPaintParts.Background |
                    DataGridViewPaintParts.Border);

                // The button is centered in the cell; for a cell 60 wide and 30 high this gives X
                // offset (60 - 50) / 2 = 5 and Y offset (30 - 22) / 2 = 4.
                int btnWidth = this.Px(50);
                int btnHeight = this.Px(22);

                Rectangle btnRect = new Rectangle(
                    e.CellBounds.X + (e.CellBounds.Width - btnWidth) / 2,
                    e.CellBounds.Y + (e.CellBounds.Height - btnHeight) / 2,
                    btnWidth,
                    btnHeight);

                // Edit is filled with Wheat and Delete with RosyBrown.
                using (SolidBrush b = new SolidBrush(
                    columnName == "Edit" ? Color.Wheat : Color.RosyBrown))
                    e.Graphics.FillRectangle(b, btnRect);

                using (Brush textBrush = new SolidBrush(Color.Black))
                {
                    StringFormat sf = new StringFormat
                    {
                        Alignment = StringAlignment.Center,
                        LineAlignment = StringAlignment.Center
                    };
                    string text = columnName == "Edit"
                        ? LanguageManager.GetString("Edit")
                        : LanguageManager.GetString("Delete");
                    e.Graphics.DrawString(text, pdGroupDataGridView.Font, textBrush, btnRect, sf);
                }

                using (Pen p = new Pen(Color.Black))
                    e.Graphics.DrawRectangle(p, btnRect);

                // Handled stops the grid from painting its own button content over the custom one.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Validates, blocks a name already used by another group, builds the entity from the
        /// fields, then updates or creates depending on _selectedGroupId, and finally clears the
        /// fields and reloads the grid.
        /// </summary>
        private void btnsave_Click(object sender, EventArgs e)
        {
            if (!ValidateInputs()) return;

            try
            {
                // The trimmed name is used both for the duplicate lookup and for the stored value.
                string name = txtname.Text.Trim();

                // 🔥 Duplicate check
                var existing = _productGroupService.GetByGroupName(name);

                // A match is accepted only when editing and the match is the record being edited;
                // for example, editing id 4 and finding id 4 passes, while finding id 7, or any
                // match on a new entry, stops the save.
                if (existing != null)
                {
                    if (!_selectedGroupId.HasValue || existing.Id != _selectedGroupId.Value)
                    {
                        MessageBox.Show("Product Group name already exists.",
                            "Validation",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }
                }

                // An empty or whitespace tax box saves as 0; non-numeric text makes
                // Convert.ToDecimal throw, which the catch below reports.
                decimal defaultTaxCategory = 0;

                if (!string.IsNullOrWhiteSpace(txtTaxCategory.Text))
                    defaultTaxCategory = Convert.ToDecimal(txtTaxCategory.Text);

                // With no unit selected SelectedValue is null, which Convert.ToInt32 turns into 0.
                var entity = new ProductGroups
                {
                    Name = name,
                    DefaultTaxCategory = defaultTaxCategory,
                    MetalType = cmbMetalType.Text?.Trim(),
                    DefaultUnitId = Convert.ToInt32(cmbDefaultUnit.SelectedValue),
                    Description = txtDescription.Text?.Trim(),

                };

                // The id loaded by Edit or Enter picks Update; without one a new group is created.
                if (_selectedGroupId.HasValue)
                {
                    entity.Id = _selectedGroupId.Value;
                    _productGroupService.Update(entity);
                   MessageBox.Show("Record updated successfully.","Updated",MessageBoxButtons.OK,MessageBoxIcon.Information);
                }
                else
                {
                    _productGroupService.CreateProductGroup(entity);
                    MessageBox.Show("Record added successfully.","Success",MessageBoxButtons.OK,MessageBoxIcon.Information);
                }

                // ClearFields resets _selectedGroupId, so the next save is a create unless another
                // row is loaded.
                ClearFields();
                LoadProductGroupGrid();
                // Focus moves to Clear after ClearFields has put it on the name box.
                btnclear.Focus();


            }
            catch (Exception ex)
            {
                // Appends up to two levels of inner exception messages, so errors wrapped by the
                // data layer still show their cause.
                string msg = ex.Message;
                if (ex.InnerException != null)
                    msg += "\n\nInner: " + ex.InnerException.Message;
                if (ex.InnerException?.InnerException != null)
                    msg += "\n\nSQL: " + ex.InnerException.InnerException.Message;
                MessageBox.Show(msg, "Save Failed",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Only the name is checked here; a warning box is shown and false returned when it is
        /// blank.
        /// </summary>
        private bool ValidateInputs()
        {
            if (string.IsNullOrWhiteSpace(txtname.Text))
            {
                MessageBox.Show(LanguageManager.GetString("Validation_MandatoryFields"),
                    LanguageManager.GetString("Validation_Title"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resets every field and leaves edit mode by nulling _selectedGroupId and unlocking the
        /// name box.
        /// </summary>
        private void ClearFields()
        {
            txtname.Clear();
            txtname.ReadOnly = false;
            txtTaxCategory.Clear();
            cmbMetalType.SelectedIndex = -1;
            cmbDefaultUnit.SelectedIndex = -1;
            txtDescription.Clear();
            _selectedGroupId = null;
            txtname.Focus();
        }

        private void btnclear_Click(object sender, EventArgs e)
        {
            ClearFields();
        }

        /// <summary>
        /// Keeps the grid Px(20) in from each side, as set in Load, then moves the pager row under
        /// it.
        /// </summary>
        private void ProductGroupForm_Resize(object sender, EventArgs e)
        {
            // Make grid match form width
            pdGroupDataGridView.Width =
                this.ClientSize.Width - this.Px(40);

            PositionControlsBelowGrid();
        }

        /// <summary>
        /// Places Previous, Next and the page label on one row Px(10) below the grid; the label is
        /// shifted down Px(5) to line up with the button text.
        /// </summary>
        private void PositionControlsBelowGrid()
        {
            int y = pdGroupDataGridView.Location.Y +
                    pdGroupDataGridView.Height +
                    this.Px(10);

            btnPrevious.Location = new Point(this.Px(20), y);
            btnNext.Location = new Point(this.Px(110), y);
            lblPageInfo.Location = new Point(this.Px(200), y + this.Px(5));
        }

        /// <summary>
        /// Handles form-level shortcuts before the focused control sees the key; each handled key
        /// returns true so the control never gets it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
        

            // Escape closes the form from any control.
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }

            /* ---------------- F2 : GRID ACTION / SAVE ---------------- */
            if (keyData == Keys.F2)
            {
                // If focus is inside grid → Edit action
                if (pdGroupDataGridView.ContainsFocus)
                {
                    // With focus in the grid, F2 acts on the current cell through
                    // PerformGridAction.
                    PerformGridAction();   // ✅ safe
                    return true;
                }

                // Normal form → trigger button via code
                if (this.ActiveControl is Button btn)
                {
                    // F2 on a focused button clicks that button; anywhere else it clicks Save.
                    btn.PerformClick();     // ✅ triggers Click safely
                    return true;
                }

                // fallback → direct save
                btnsave.PerformClick();     // ✅
                return true;
            }

            /* ---------------- F4 : CLEAR ---------------- */
            if (keyData == Keys.F4)
            {
                // F4 clears the fields and returns focus to the name box.
                btnclear.PerformClick();   // ✅ triggers Click safely
                txtname.Focus();
                return true;
            }

            /* ---------------- CTRL + N / CTRL + P : PAGINATION ---------------- */
            if (keyData == (Keys.Control | Keys.N))
            {
                // The pager handlers themselves ignore these keys on the first or last page.
                btnNext.PerformClick();    // ✅
                return true;
            }

            if (keyData == (Keys.Control | Keys.P))
            {
                btnPrevious.PerformClick(); // ✅
                return true;
            }

            /* ---------------- ENTER : NAVIGATION / GRID ---------------- */
            if (keyData == Keys.Enter)
            {
                
                // Let grid handle its own Enter
                if (this.ActiveControl is DataGridView)
                    return base.ProcessCmdKey(ref msg, keyData);

             

                // Enter on Save moves to Clear without saving; Enter on Clear moves into the grid.
                if (this.ActiveControl == btnsave)
                {
                    btnclear.Focus();
                    return true;
                }

                if (this.ActiveControl == btnclear)
                {
                    FocusProductGroupGrid();
                    return true;
                }
                // Other controls move to the next TabIndex, wrapping around at the end.
                SelectNextControl(this.ActiveControl, true, true, true, true);
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Runs the Edit or Delete action for the current cell; on any other column it moves the
        /// current cell to Edit in the same row and runs Edit, so F2 anywhere in a row loads it.
        /// </summary>
        private void PerformGridAction()
        {
            // No current cell, as when the grid is empty, means nothing to act on.
            if (pdGroupDataGridView.CurrentCell == null)
                return;

            int rowIndex = pdGroupDataGridView.CurrentCell.RowIndex;
            int colIndex = pdGroupDataGridView.CurrentCell.ColumnIndex;

            if (rowIndex < 0 || colIndex < 0)
                return;

            string columnName = pdGroupDataGridView.Columns[colIndex].Name;

            if (columnName == "Edit" || columnName == "Delete")
            {
                pdGroupDataGridView_CellClick(
                    pdGroupDataGridView,
                    new DataGridViewCellEventArgs(colIndex, rowIndex));
            }
            else
            {
                // Moving CurrentCell first keeps the visible focus on the Edit cell being acted
                // on.
                int editColIndex = pdGroupDataGridView.Columns["Edit"].Index;
                pdGroupDataGridView.CurrentCell = pdGroupDataGridView.Rows[rowIndex].Cells[editColIndex];

                pdGroupDataGridView_CellClick(
                    pdGroupDataGridView,
                    new DataGridViewCellEventArgs(editColIndex, rowIndex));
            }
        }

        /// <summary>
        /// Keyboard counterpart of the cell clicks: F2 runs PerformGridAction, Enter loads the
        /// current row into the fields, and Delete removes it after confirmation.
        /// </summary>
        private void pdGroupDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Every branch needs the row's Id, so the handler returns before any key check when
            // there is no row or no Id.
            if (pdGroupDataGridView.CurrentRow == null)
                return;

            int rowIndex = pdGroupDataGridView.CurrentRow.Index;

            if (rowIndex < 0)
                return;

            if (pdGroupDataGridView.Rows[rowIndex].Cells["Id"].Value == null)
                return;

            int id = Convert.ToInt32(pdGroupDataGridView.Rows[rowIndex].Cells["Id"].Value);

            if (e.KeyCode == Keys.F2)
            {
                PerformGridAction();
                e.Handled = true;
                return;
            }

            // Enter loads the row like Edit, locking the name box and storing the id so Save
            // updates.
            if (e.KeyCode == Keys.Enter)
            {
                txtname.ReadOnly = true;
                var group = _productGroupService.GetById(id);
                if (group != null)
                {
                    _selectedGroupId = group.Id;
                    txtname.Text = group.Name;
                    txtTaxCategory.Text = group.DefaultTaxCategory?.ToString("0.##") ?? "0";
                    cmbMetalType.SelectedItem = group.MetalType;
                    // This branch sets the unit through SelectedItem with the group's DefaultUnit,
                    // while the Edit click sets SelectedValue from DefaultUnitId.
                    cmbDefaultUnit.SelectedItem = group.DefaultUnit;
                    txtDescription.Text = group.Description;
                  
                }

                // Handled keeps the grid's own Enter from moving to the next row.
                e.Handled = true;
                return;
            }

            // Same confirm, delete, reload and error display as the Delete button column.
            if (e.KeyCode == Keys.Delete)
            {
                if (MessageBox.Show(LanguageManager.GetString("Delete_ConfirmMessage"),
                    LanguageManager.GetString("Delete_ConfirmTitle"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    try
                    {
                        _productGroupService.Delete(id);
                        LoadProductGroupGrid();
                    }
                    catch (InvalidOperationException ex)
                    {
                        MessageBox.Show(
                            ex.Message,
                            "Cannot Delete",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(
                            "Unexpected error: " + ex.Message,
                            "Error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }

                e.Handled = true;
            }
        }
        /// <summary>
        /// Passes the name box to UtilityHelper.CapitalizeEachWord on every text change.
        /// </summary>
        private void txtname_TextChanged(object sender, EventArgs e)
        {
            UtilityHelper.CapitalizeEachWord(sender);
        }

        /// <summary>
        /// Subscribed by InitializeComponent, so it runs before ProductGroupForm_Load; it binds
        /// units and attaches the type-ahead handlers to both combos.
        /// </summary>
        private void ProductGroupForm_Load_1(object sender, EventArgs e)
        {

            cmbDefaultUnit.DataSource = _productService.GetUnits();
            cmbDefaultUnit.DisplayMember = "Unit";
            cmbDefaultUnit.ValueMember = "Id";
            cmbDefaultUnit.SelectedIndex = -1;

            EnableComboAutoSelect(cmbMetalType);
            EnableComboAutoSelect(cmbDefaultUnit);
        }
        /// <summary>
        /// Turns off built-in autocomplete and uses the TextUpdate and KeyUp handlers below for
        /// prefix matching; the -= before each += keeps repeated calls from doubling the handlers.
        /// </summary>
        private void EnableComboAutoSelect(ComboBox cmb)
        {
            cmb.AutoCompleteMode = AutoCompleteMode.None;
            cmb.AutoCompleteSource = AutoCompleteSource.None;
            cmb.AutoCompleteCustomSource = null;
            cmb.DropDownStyle = ComboBoxStyle.DropDown; // allow typing

            cmb.KeyUp -= ComboBox_KeyUp_Common;
            cmb.KeyUp += ComboBox_KeyUp_Common;

            cmb.TextUpdate -= ComboBox_TextUpdate;
            cmb.TextUpdate += ComboBox_TextUpdate;
        }

        /// <summary>
        /// Selects the first item whose text starts with what was typed and highlights the rest;
        /// for example "si" selects "Silver" with SelectionStart 2 and SelectionLength 4, so
        /// further typing replaces the suggested part.
        /// </summary>
        private void ComboBox_TextUpdate(object sender, EventArgs e)
        {
            var cmb = sender as ComboBox;
            string typed = cmb.Text;

            // Empty text is left alone so the box can be cleared.
            if (string.IsNullOrEmpty(typed))
                return;

            // Locate matching item by prefix
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                if (cmb.GetItemText(cmb.Items[i])
                       .StartsWith(typed, StringComparison.OrdinalIgnoreCase))
                {
                    // Setting SelectedIndex replaces the text with the full item text, which is
                    // why the selection is then set over only the untyped part.
                    cmb.SelectedIndex = i;

                    // Place cursor after typed string and highlight remainder
                    cmb.SelectionStart = typed.Length;
                    cmb.SelectionLength = cmb.Text.Length - typed.Length;

                    // Open dropdown
                    cmb.DroppedDown = true;
                    return;
                }
            }

            // Keep dropdown open even if no match
            cmb.DroppedDown = true;

            // Restore DropDown mode after TextUpdate may have changed it
            cmb.AutoCompleteMode = AutoCompleteMode.None;
            // These restore DropDown style and no autocomplete after a typed text that matches no
            // item.
            cmb.AutoCompleteSource = AutoCompleteSource.None;
            cmb.DropDownStyle = ComboBoxStyle.DropDown;

            // Re-attach KeyUp
            cmb.KeyUp -= ComboBox_KeyUp_Common;
            // Removing and adding again leaves one KeyUp subscription.
            cmb.KeyUp += ComboBox_KeyUp_Common;
        }

        /// <summary>
        /// Repeats the prefix match on key release, for text that reaches the box without a
        /// TextUpdate.
        /// </summary>
        void ComboBox_KeyUp_Common(object sender, KeyEventArgs e)
        {
            var cmb = sender as ComboBox;

            // Allow navigation keys
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down ||
                e.KeyCode == Keys.Left || e.KeyCode == Keys.Right ||
                e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab ||
                e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
                return;

            // Arrow, Enter, Tab, Back and Delete are skipped above, so deleting the highlighted
            // suffix does not bring it straight back.
            string typed = cmb.Text;
            if (string.IsNullOrWhiteSpace(typed))
                return;

            int matchIndex = -1;

            for (int i = 0; i < cmb.Items.Count; i++)
            {
                if (cmb.GetItemText(cmb.Items[i])
                       .StartsWith(typed, StringComparison.OrdinalIgnoreCase))
                {
                    matchIndex = i;
                    break;
                }
            }

            // Without a match the text stays as typed and the selection is not changed.
            if (matchIndex >= 0)
            {
                cmb.SelectedIndex = matchIndex;
                cmb.SelectionStart = typed.Length;
                cmb.SelectionLength = cmb.Text.Length - typed.Length;
                cmb.DroppedDown = true;
            }
        }


        

        /// <summary>
        /// Opening on Enter lets keyboard users see the choices as soon as they tab in.
        /// </summary>
        private void ComboBox_Enter_Open(object sender, EventArgs e)
        {
            var combo = sender as ComboBox;
            if (combo != null)
                combo.DroppedDown = true;
        }

        /// <summary>
        /// Shared by the text boxes and combos; Enter or Tab moves focus on instead of being typed.
        /// </summary>
        private void Control_KeyDown_MoveNext(object sender, KeyEventArgs e)
        {
            // Move focus when pressing Enter or Tab
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                // Suppress for all controls now since they are text/combo/datagrid
                e.SuppressKeyPress = true;
                // SuppressKeyPress keeps Enter from adding a line in the multiline description
                // box.
                e.Handled = true;

                // Special-case: after Description (multi-line textbox) move focus to Save button
                if (sender == txtDescription)
                {
                    btnsave.Focus();
                    return;
                }
                // Move to next control in tab order
                this.SelectNextControl(sender as Control, true, true, true, true);
            }
        }
        // For buttons: set focus explicitly 
        private void Button_KeyDown_MoveNext(object sender, KeyEventArgs e)
        {
            // Enter and Tab are suppressed so Save or Clear is not clicked, and focus goes Save to
            // Clear, then Clear to the grid.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                // Suppress the key so ENTER doesn't trigger Click
                e.SuppressKeyPress = true;
                e.Handled = true;

                if (sender == btnsave)
                {
                    btnclear.Focus();
                    return;
                }
                else if (sender == btnclear)
                {
                    // Focus first column header in grid (safe)
                    FocusProductGroupGrid();
                    return;
                }
            }
        }
        /// <summary>
        /// Focuses the grid and makes the first visible column of the first row current; on an
        /// empty grid it stops after giving focus.
        /// </summary>
        private void FocusProductGroupGrid()
        {
            // Focus the grid first
            pdGroupDataGridView.Focus();


            // The check before First() matters: with no rows there is no row 0 to make current.
            if (pdGroupDataGridView.Rows.Count == 0)
                return; // no rows to focus


            // Clear previous selection
            pdGroupDataGridView.ClearSelection();

            // Optional: pick a specific column to focus (first visible column)
            int colIndex = pdGroupDataGridView.Columns
                .Cast<DataGridViewColumn>()
                .Where(c => c.Visible)
                .OrderBy(c => c.DisplayIndex)
                .First()
                .Index;

            // Set current cell to first row (index 0), first visible column
            pdGroupDataGridView.CurrentCell = pdGroupDataGridView.Rows[0].Cells[colIndex];

            // Select the row for visual feedback
            pdGroupDataGridView.Rows[0].Selected = true;
        }
        private void cmbDefaultUnit_SelectedIndexChanged(object sender, EventArgs e)
        {


        }

        private void cmbMetalType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private System.ComponentModel.IContainer components = null;
        private Label lblName;
        private Label lblProductBaseMetal;
        private Label lblDefaultTaxCategory;
        private TextBox txtname;
        private TextBox txtTaxCategory;
        private ComboBox cmbMetalType;
        private Button btnsave;
        private Button btnclear;
        private DataGridView pdGroupDataGridView;
        private Label lblDefaultUnit;
        private ComboBox cmbDefaultUnit;
        private Label lblDescription;
        private TextBox txtDescription;
        private Label CreateProductlbl;

        /// <summary>
        /// Disposes the designer component container when it exists, then the base form.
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
        /// Creates and places the designer controls; the TabIndex values set Enter and Tab order as
        /// name, metal type, unit, tax, description, Save, Clear, grid. It also wires
        /// CellContentClick and KeyDown on the grid, which the constructor rewires, and
        /// ProductGroupForm_Load_1 as the first Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.lblProductBaseMetal = new Label();
            this.lblDefaultTaxCategory = new Label();
            this.txtname = new TextBox();
            this.txtTaxCategory = new TextBox();
            this.cmbMetalType = new ComboBox();
            this.btnsave = new Button();
            this.btnclear = new Button();
            this.pdGroupDataGridView = new DataGridView();
            this.lblDefaultUnit = new Label();
            this.cmbDefaultUnit = new ComboBox();
            this.lblDescription = new Label();
            this.txtDescription = new TextBox();
            this.CreateProductlbl = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.pdGroupDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.ForeColor = Color.Black;
            this.lblName.Location = new Point(29, 77);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(49, 20);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Name";
            // 
            // lblProductBaseMetal
            // 
            this.lblProductBaseMetal.AutoSize = true;
            this.lblProductBaseMetal.ForeColor = Color.Black;
            this.lblProductBaseMetal.Location = new Point(432, 71);
            this.lblProductBaseMetal.Name = "lblProductBaseMetal";
            this.lblProductBaseMetal.Size = new Size(174, 20);
            this.lblProductBaseMetal.TabIndex = 2;
            this.lblProductBaseMetal.Text = "Product Base Metal/Type";
            // 
            // lblDefaultTaxCategory
            // 
            this.lblDefaultTaxCategory.AutoSize = true;
            this.lblDefaultTaxCategory.ForeColor = Color.Black;
            this.lblDefaultTaxCategory.Location = new Point(29, 143);
            this.lblDefaultTaxCategory.Name = "lblDefaultTaxCategory";
            this.lblDefaultTaxCategory.Size = new Size(147, 20);
            this.lblDefaultTaxCategory.TabIndex = 3;
            this.lblDefaultTaxCategory.Text = "Default Tax Category";
            // 
            // txtname
            // 
            this.txtname.Font = new Font("Segoe UI", 12F);
            this.txtname.Location = new Point(125, 67);
            this.txtname.Name = "txtname";
            this.txtname.Size = new Size(231, 34);
            this.txtname.TabIndex = 9;
            this.txtname.TextChanged += new EventHandler(this.txtname_TextChanged);
            // 
            // txtTaxCategory
            // 
            this.txtTaxCategory.Font = new Font("Segoe UI", 12F);
            this.txtTaxCategory.Location = new Point(182, 139);
            this.txtTaxCategory.Name = "txtTaxCategory";
            this.txtTaxCategory.Size = new Size(174, 34);
            this.txtTaxCategory.TabIndex = 12;
            // 
            // cmbMetalType
            // 
            this.cmbMetalType.Font = new Font("Segoe UI", 12F);
            this.cmbMetalType.FormattingEnabled = true;
            this.cmbMetalType.Items.AddRange(new object[] {
            "Gold",
            "Silver",
            "Stone",
            "Other"});
            this.cmbMetalType.Location = new Point(647, 61);
            this.cmbMetalType.Name = "cmbMetalType";
            this.cmbMetalType.Size = new Size(231, 36);
            this.cmbMetalType.TabIndex = 10;
            this.cmbMetalType.SelectedIndexChanged += new EventHandler(this.cmbMetalType_SelectedIndexChanged);
            // 
            // btnsave
            // 
            this.btnsave.BackColor = Color.FromArgb(138, 90, 13);
            this.btnsave.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnsave.ForeColor = Color.White;
            this.btnsave.Location = new Point(29, 232);
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new Size(118, 44);
            this.btnsave.TabIndex = 14;
            this.btnsave.Text = "Save";
            this.btnsave.UseVisualStyleBackColor = false;
            this.btnsave.Click += new EventHandler(this.btnsave_Click);
            // 
            // btnclear
            // 
            this.btnclear.BackColor = Color.FromArgb(241, 243, 245);
            this.btnclear.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnclear.ForeColor = Color.Black;
            this.btnclear.Location = new Point(182, 232);
            this.btnclear.Name = "btnclear";
            this.btnclear.Size = new Size(118, 44);
            this.btnclear.TabIndex = 15;
            this.btnclear.Text = "Clear";
            this.btnclear.UseVisualStyleBackColor = false;
            this.btnclear.Click += new EventHandler(this.btnclear_Click);
            // 
            // pdGroupDataGridView
            // 
            this.pdGroupDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.pdGroupDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pdGroupDataGridView.Location = new Point(29, 317);
            this.pdGroupDataGridView.Name = "pdGroupDataGridView";
            this.pdGroupDataGridView.RowHeadersWidth = 51;
            this.pdGroupDataGridView.Size = new Size(877, 188);
            this.pdGroupDataGridView.TabIndex = 16;
            this.pdGroupDataGridView.CellContentClick += new DataGridViewCellEventHandler(this.pdGroupDataGridView_CellClick);
            this.pdGroupDataGridView.KeyDown += new KeyEventHandler(this.pdGroupDataGridView_KeyDown);
            // 
            // lblDefaultUnit
            // 
            this.lblDefaultUnit.AutoSize = true;
            this.lblDefaultUnit.ForeColor = Color.Black;
            this.lblDefaultUnit.Location = new Point(932, 71);
            this.lblDefaultUnit.Name = "lblDefaultUnit";
            this.lblDefaultUnit.Size = new Size(89, 20);
            this.lblDefaultUnit.TabIndex = 22;
            this.lblDefaultUnit.Text = "Default Unit";
            // 
            // cmbDefaultUnit
            // 
            this.cmbDefaultUnit.Font = new Font("Segoe UI", 12F);
            this.cmbDefaultUnit.FormattingEnabled = true;
            this.cmbDefaultUnit.Location = new Point(1050, 61);
            this.cmbDefaultUnit.Name = "cmbDefaultUnit";
            this.cmbDefaultUnit.Size = new Size(231, 36);
            this.cmbDefaultUnit.TabIndex = 11;
            this.cmbDefaultUnit.SelectedIndexChanged += new EventHandler(this.cmbDefaultUnit_SelectedIndexChanged);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.ForeColor = Color.Black;
            this.lblDescription.Location = new Point(432, 163);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(85, 20);
            this.lblDescription.TabIndex = 24;
            this.lblDescription.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.Font = new Font("Segoe UI", 12F);
            this.txtDescription.Location = new Point(647, 143);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new Size(634, 71);
            this.txtDescription.TabIndex = 13;
            // 
            // CreateProductlbl
            // 
            this.CreateProductlbl.Anchor = AnchorStyles.None;
            this.CreateProductlbl.AutoSize = true;
            this.CreateProductlbl.Font = new Font("Segoe UI", 13.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.CreateProductlbl.ForeColor = Color.Black;
            this.CreateProductlbl.Location = new Point(699, 9);
            this.CreateProductlbl.Name = "CreateProductlbl";
            this.CreateProductlbl.Size = new Size(246, 31);
            this.CreateProductlbl.TabIndex = 25;
            this.CreateProductlbl.Text = "Create Product Group";
            this.CreateProductlbl.TextAlign = ContentAlignment.TopCenter;
            // 
            // ProductGroupForm
            // 
            this.AcceptButton = this.btnsave;
            this.AutoScaleDimensions = new SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(1588, 698);
            this.Controls.Add(this.CreateProductlbl);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.cmbDefaultUnit);
            this.Controls.Add(this.lblDefaultUnit);
            this.Controls.Add(this.pdGroupDataGridView);
            this.Controls.Add(this.btnclear);
            this.Controls.Add(this.btnsave);
            this.Controls.Add(this.cmbMetalType);
            this.Controls.Add(this.txtTaxCategory);
            this.Controls.Add(this.txtname);
            this.Controls.Add(this.lblDefaultTaxCategory);
            this.Controls.Add(this.lblProductBaseMetal);
            this.Controls.Add(this.lblName);
            this.Name = "ProductGroupForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Product Group";
            this.Load += new EventHandler(this.ProductGroupForm_Load_1);
            ((System.ComponentModel.ISupportInitialize)(this.pdGroupDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
