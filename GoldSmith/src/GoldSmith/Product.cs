/*
 * Drives a product entry screen that both creates and edits products and lists them in a paged
 * grid with Edit and Delete actions on each row. Input flows from the form fields through
 * ValidateProductInputs into a Products object, which btnSave_Click hands to the product service;
 * the form is then cleared and LoadGrid fetches the current page again. _selectedProductId is the
 * shared switch between create and edit: LoadProductForEdit sets it from a grid row or from the
 * constructor argument, and saving or clearing sets it back to null. ConfigureGrid must build the
 * columns before LoadGrid binds data, and the dropdowns must be bound before a product is loaded
 * into them. Keyboard shortcuts in ProcessCmdKey and the grid's KeyDown handler lead to the same
 * edit, delete, save and paging paths as the mouse.
 */
using DataAccessLayer.Models;
using GoldSmith.Helpers;
using GoldSmith.Localization;
using ServiceAccessLayer.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GoldSmith
{
    public partial class Product : BaseForm
    {
        /// <summary>
        /// Supplies product groups, units, paged product rows, name-uniqueness checks, and the add,
        /// update, get and delete calls.
        /// </summary>
        private readonly IProductService _productService;
        /// <summary>
        /// Supplies the purity stamps allowed for a chosen product group.
        /// </summary>
        private readonly IPurityStampService _purityStampService;
        /// <summary>
        /// Null means Save creates a new product; a value means Save updates the product with that
        /// id.
        /// </summary>
        private int? _selectedProductId = null;
        /// <summary>
        /// One-based page number passed to GetPagedProducts; Previous and Next keep it between 1
        /// and _totalPages.
        /// </summary>
        private int _currentPage = 1;
        private int _pageSize = 20;
        /// <summary>
        /// Filled by LoadGrid from the service's out parameter and used to derive _totalPages.
        /// </summary>
        private int _totalRecords;
        /// <summary>
        /// Ceiling of _totalRecords / _pageSize, recomputed on every LoadGrid; BtnNext_Click stops
        /// at this value.
        /// </summary>
        private int _totalPages;
        /// <summary>
        /// The paging controls are built in the constructor rather than in the designer, and
        /// PositionControlsBelowGrid places them under the grid.
        /// </summary>
        Label lblPageInfo;
        Button btnPrevious;
        Button btnNext;

        /// <summary>
        /// Builds the designer controls, records an optional product id to open in edit mode, and
        /// wires the keyboard, paging and layout handlers; data loading waits for Product_Load.
        /// </summary>
        public Product(IProductService productService, IPurityStampService purityStampService, int? productId = null)
        {
            InitializeComponent();
            _selectedProductId = productId;
            // Lets the form see key events before the focused control does, alongside the
            // shortcuts in ProcessCmdKey.
            this.KeyPreview = true;
            productDataGridView.TabStop = true; // ensure it's focusable
            // Single-cell selection keeps CurrentCell meaningful for PerformGridAction, which acts
            // on whichever Edit or Delete cell is current.
            productDataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            productDataGridView.MultiSelect = false;
            // Removing before adding keeps each handler attached at most once, so one click or key
            // press never runs the same action twice.
            productDataGridView.CellClick -= productDataGridView_CellClick;
            productDataGridView.CellClick += productDataGridView_CellClick;
            productDataGridView.KeyDown -= productDataGridView_KeyDown;
            productDataGridView.KeyDown += productDataGridView_KeyDown;
            // Enter or Tab on Save moves focus to Clear, and on Clear moves it into the grid, in
            // place of the default behaviour.
            btnSave.KeyDown -= Button_KeyDown_MoveNext;
            btnSave.KeyDown += Button_KeyDown_MoveNext;

            btnCancel.KeyDown -= Button_KeyDown_MoveNext;
            btnCancel.KeyDown += Button_KeyDown_MoveNext;


            // No sits to the left of Yes on screen, so it gets the lower tab index and is reached
            // first.
            rdoCriticalNo.TabIndex = 20;
            rdoCriticalYes.TabIndex = 21;
            _productService = productService;
            _purityStampService = purityStampService;
            // Must run after InitializeComponent so the label fields exist; it replaces the
            // designer's English texts.
            SetLanguageText();
            btnSave.TabStop = true;
            btnCancel.TabStop = true;
            // Previous and Next start with no location; PositionControlsBelowGrid places them once
            // the grid has its final size.
            btnPrevious = new Button
            {
                ForeColor = Color.Black,
                Text = LanguageManager.GetString("Previous"),
                Size = new Size(this.Px(75), this.Px(30)),
                BackColor = ColorTranslator.FromHtml("#F1F3F5"),
                Font = new Font("Segoe UI", 8, FontStyle.Bold),
            };
            btnNext = new Button
            {
                ForeColor = Color.Black,
                Text = LanguageManager.GetString("Next"),
                Size = new Size(this.Px(75), this.Px(30)),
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
            btnPrevious.TabStop = true;
            btnNext.TabStop = true;

            //tab open
            this.cmbGrade.Enter += new EventHandler(ComboBox_Enter_Open);
            // Each dropdown opens as soon as it gains focus, so tabbing into it shows the choices
            // straight away.
            this.cmbProductGroup.Enter += new EventHandler(ComboBox_Enter_Open);
            this.cmbUnit.Enter += new EventHandler(ComboBox_Enter_Open);
            this.cmbPurity.Enter += new EventHandler(ComboBox_Enter_Open);


            // Added to Controls here so they appear on the form like the designer's controls.
            this.Controls.Add(btnPrevious);
            this.Controls.Add(btnNext);
            this.Controls.Add(lblPageInfo);


            btnPrevious.Click += BtnPrevious_Click;
            btnNext.Click += BtnNext_Click;

            // Resizing moves the paging row so it stays under the grid, whose width follows the
            // window through its anchors.
            this.Resize += Product_Resize;
            // Load does the data binding, so the services are queried only when the form is about
            // to show.
            this.Load += new System.EventHandler(Product_Load);
        }
        /// <summary>
        /// Replaces the label, radio and button texts with localized strings and marks the
        /// mandatory fields (Name, Grade, Product Group, Unit, Purity) with an asterisk through
        /// UtilityHelper. The form title is set twice, and the later Create_New_Product string is
        /// the one that stays.
        /// </summary>
        private void SetLanguageText()
        {
            // labels
            this.Text = LanguageManager.GetString("Product_Details");
            lblName.Text = LanguageManager.GetString("Name");
            UtilityHelper.AddAsteriskToLabel(this, lblName);
            lblDescription.Text = LanguageManager.GetString("Description");
            lblAliasPrintName.Text = LanguageManager.GetString("Alias/Print_Name");
            lblGrade.Text = LanguageManager.GetString("Grade");
            UtilityHelper.AddAsteriskToLabel(this, lblGrade);
            lblProductGroup.Text = LanguageManager.GetString("Product_Group");
            UtilityHelper.AddAsteriskToLabel(this, lblProductGroup);
            lblUnit.Text = LanguageManager.GetString("Unit");
            UtilityHelper.AddAsteriskToLabel(this, lblUnit);
            lblTaxCategory.Text = LanguageManager.GetString("Tax_Category");
            lblPurity.Text = LanguageManager.GetString("Purity/Stamp");
            UtilityHelper.AddAsteriskToLabel(this, lblPurity);
            lblPiece.Text = LanguageManager.GetString("Piece_QTY");
            lblSetCriticalLevel.Text = LanguageManager.GetString("Set_Critical_Level");
            rdoCriticalYes.Text = LanguageManager.GetString("Yes");
            rdoCriticalNo.Text = LanguageManager.GetString("No");
            lblCriticalQty.Text = LanguageManager.GetString("Critical_Qty");
            btnSave.Text = LanguageManager.GetString("Save");
            btnCancel.Text = LanguageManager.GetString("Clear");
            this.Text = LanguageManager.GetString("Create_New_Product");
        }
        private void Product_Load(object sender, EventArgs e)
        {
            // Sets colours, window state and scrolling at load time, then binds the data and
            // finishes the grid's look.
            this.BackColor = ColorTranslator.FromHtml("#F9EEE5");
            WindowState = FormWindowState.Maximized;
            AutoScroll = true;

            if (MdiParent != null && WindowState != FormWindowState.Maximized)
            {
                int horizontalMargin = this.Px(20);
                int verticalTopMargin = this.Px(5);
                int verticalBottomMargin = this.Px(70);
                int availableWidth = MdiParent.MdiClientArea().Width - (horizontalMargin * 2);
                int availableHeight = MdiParent.MdiClientArea().Height - (verticalTopMargin + verticalBottomMargin);

                this.Location = new Point(horizontalMargin, verticalTopMargin);
                this.Size = new Size(availableWidth, availableHeight);
            }
            // Binds the dropdowns first; the lines after it turn built-in autocomplete off again,
            // so type-ahead in every dropdown comes from ComboBox_KeyUp_Common instead of
            // SuggestAppend.
            BindDropdowns();
            cmbGrade.AutoCompleteMode = AutoCompleteMode.None;
            cmbGrade.AutoCompleteSource = AutoCompleteSource.None;
            cmbGrade.DropDownStyle = ComboBoxStyle.DropDown;
            EnableComboAutoSelect(cmbGrade);
            EnableComboAutoSelect(cmbProductGroup);
            EnableComboAutoSelect(cmbUnit);
            EnableComboAutoSelect(cmbPurity);
            // cmbGrade gets this KeyUp handler on top of the common one, so both run on each key
            // release in that box.
            this.cmbGrade.KeyUp += new System.Windows.Forms.KeyEventHandler(cmbGrade_KeyUp);
            // Starts with no critical level: setting No fires rdoCriticalNo_CheckedChanged, which
            // locks and empties the quantity box.
            rdoCriticalNo.Checked = true;
            txtCriticalQty.ReadOnly = true;
            // The tax category is only filled in from the chosen product group and is never typed.
            txtTaxCategory.ReadOnly = true;

            // Columns must exist before LoadGrid binds data, because AutoGenerateColumns is off
            // and rows map to columns only through DataPropertyName.
            ConfigureGrid();      // Create columns first
            LoadGrid();
            productDataGridView.DefaultCellStyle.SelectionBackColor = productDataGridView.DefaultCellStyle.BackColor;
            productDataGridView.DefaultCellStyle.SelectionForeColor = productDataGridView.DefaultCellStyle.ForeColor;
            // CellPainting draws the Edit and Delete boxes in each row; Paint then draws one
            // merged Action header over both columns.
            productDataGridView.CellPainting += productDataGridView_CellPainting;
            productDataGridView.Paint += productDataGridView_Paint;
            productDataGridView.RowHeadersVisible = false;
            // Read-only with no new-row line, so clicks in the Edit and Delete cells only trigger
            // actions and never start editing.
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

            // Increase height so header text isn't truncated
            productDataGridView.ColumnHeadersHeight = this.Px(30);

            productDataGridView.DefaultCellStyle.Font = new Font("Segoe UI", 9);

            productDataGridView.DefaultCellStyle.Padding = new Padding(this.Px(8), 0, this.Px(8), 0);
            // Selected cells keep a white background and black text, so selection is not
            // highlighted; CellSelect still tracks the current cell for keyboard actions.
            productDataGridView.DefaultCellStyle.SelectionBackColor = Color.White;
            productDataGridView.DefaultCellStyle.SelectionForeColor = Color.Black;
            productDataGridView.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            productDataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            productDataGridView.RowTemplate.Height = this.Px(30);
            // The grid sits a Px(60) gap below the Save button and spans the client width less
            // Px(40); it keeps this fixed Px(300) height when the form is resized.
            productDataGridView.Location = new Point(this.Px(20), btnSave.Bottom + this.Px(60));
            productDataGridView.Size = new Size(ClientSize.Width - this.Px(40), this.Px(300));
            productDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // The designer already adds the grid, so this adds it only when it is missing and
            // avoids a second add.
            if (!this.Controls.Contains(productDataGridView))
            {
                this.Controls.Add(productDataGridView);
            }
            // Placed after the grid's final location and size are set, because the paging row is
            // computed from the grid's bottom edge.
            PositionControlsBelowGrid();
            SetHeader();
            // A product id passed to the constructor opens the form in edit mode; this runs after
            // BindDropdowns so the saved group, unit and purity values have items to match.
            if (_selectedProductId.HasValue) // EDIT MODE, opened from Product Details
                LoadProductForEdit(_selectedProductId.Value);
        }

        /// <summary>
        /// Handles Enter and Tab on Save and Clear: SuppressKeyPress and Handled stop the key from
        /// reaching the button, and focus moves from Save to Clear to the grid.
        /// </summary>
        private void Button_KeyDown_MoveNext(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;

                if (sender == btnSave)
                {
                    // move to Cancel
                    btnCancel.Focus();
                }
                else if (sender == btnCancel)
                {
                    // Leaving Clear lands on the first row of the grid, so keyboard Edit and
                    // Delete can follow.
                    FocusProductGrid();
                }
            }
        }

        /// <summary>
        /// Focuses the grid and, if it has rows, makes the first visible column of row 0 current.
        /// With ConfigureGrid's columns the hidden Id column is skipped, so the Name cell of row 0
        /// becomes current. On an empty grid only the focus moves.
        /// </summary>
        private void FocusProductGrid()
        {
            // focus the DataGridView control
            productDataGridView.Focus();

            if (productDataGridView.Rows.Count == 0)
                return;

            productDataGridView.ClearSelection();// clear any existing selection

            // choose the column you want to focus first
            int firstVisibleColIndex = productDataGridView.Columns
                .Cast<DataGridViewColumn>()
                .Where(c => c.Visible)
                .OrderBy(c => c.DisplayIndex)
                .First().Index;

            // Select first row and set current cell
            productDataGridView.CurrentCell = productDataGridView.Rows[0].Cells[firstVisibleColIndex];
            productDataGridView.Rows[0].Selected = true;
        }

        /// <summary>
        /// Finds the first grade item that starts with the typed text, compared in lower case, and
        /// selects it with the untyped tail highlighted. Example: typing "un" matches "UnFinished"
        /// at index 1, so SelectionStart becomes 2 and SelectionLength 10 - 2 = 8. Backspace and
        /// Delete are skipped so the user can remove text without it being filled back in. Empty
        /// text matches the first item, since every string starts with "".
        /// </summary>
        private void cmbGrade_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete) return;
            ComboBox comboBox = sender as ComboBox;
            string prefix = comboBox.Text.ToLower();

            int selectedIndex = -1;

            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                if (comboBox.Items[i].ToString().ToLower().StartsWith(prefix))
                {
                    selectedIndex = i;
                    break;
                }
            }

            // An index of -1 means nothing matched, and the box keeps the typed text unchanged.
            if (selectedIndex != -1)
            {
                comboBox.SelectedIndex = selectedIndex;
                comboBox.SelectionStart = prefix.Length;
                comboBox.SelectionLength = comboBox.Text.Length - prefix.Length;
                comboBox.DroppedDown = true;
            }
        }
        /// <summary>
        /// Sets the title text and font, then centres the label horizontally using its AutoSize
        /// width. Example: a 1400-pixel client area and a 200-pixel label give Left = (1400 - 200)
        /// / 2 = 600. It runs once, in Product_Load, and not on resize.
        /// </summary>
        private void SetHeader()
        {
            CreateProductlbl.Text = "Create Product";
            CreateProductlbl.Font = new Font("Segoe UI", 16, FontStyle.Bold);
            CreateProductlbl.AutoSize = true;
            CreateProductlbl.Left = (this.ClientSize.Width - CreateProductlbl.Width) / 2;
            CreateProductlbl.Top = this.Px(10);
        }
        /// <summary>
        /// Switches the box to free typing with no built-in autocomplete and attaches the shared
        /// KeyUp matcher; removing the handler first keeps a single subscription if this is called
        /// again.
        /// </summary>
        private void EnableComboAutoSelect(ComboBox cmb)
        {
            cmb.AutoCompleteMode = AutoCompleteMode.None;
            cmb.AutoCompleteSource = AutoCompleteSource.None;
            cmb.DropDownStyle = ComboBoxStyle.DropDown;
            cmb.KeyUp -= ComboBox_KeyUp_Common;
            cmb.KeyUp += ComboBox_KeyUp_Common;
        }
        /// <summary>
        /// Shared type-ahead for all four dropdowns: after each typed character it selects the
        /// first item whose displayed text starts with the box's text, ignoring case, highlights
        /// the remaining characters and opens the list.
        /// </summary>
        private void ComboBox_KeyUp_Common(object sender, KeyEventArgs e)
        {
            ComboBox cmb = sender as ComboBox;

            // Navigation, Enter, Tab and editing keys are ignored, so moving through the list or
            // deleting text does not trigger a new match.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down ||
                e.KeyCode == Keys.Left || e.KeyCode == Keys.Right ||
                e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab ||
                e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
                return;

            string typedText = cmb.Text;
            if (string.IsNullOrEmpty(typedText)) return;

            int matchIndex = -1;

            for (int i = 0; i < cmb.Items.Count; i++)
            {
                // GetItemText uses DisplayMember, so bound lists are matched on Name, Unit or
                // PurityName rather than on the object's ToString.
                string itemText = cmb.GetItemText(cmb.Items[i]);
                if (itemText.StartsWith(typedText, StringComparison.OrdinalIgnoreCase))
                {
                    matchIndex = i;
                    break;
                }
            }

            // Example with the grade list: typing "r" matches "Raw" at index 2, so SelectionStart
            // = 1 and SelectionLength = 3 - 1 = 2; "aw" is highlighted and the next key replaces
            // it.
            if (matchIndex >= 0)
            {
                cmb.SelectedIndex = matchIndex;
                cmb.SelectionStart = typedText.Length;
                cmb.SelectionLength = cmb.Text.Length - typedText.Length;
                cmb.DroppedDown = true; // open dropdown as user types
                Cursor.Current = Cursors.Default; // prevent laggy loading cursor
            }
        }
        /// <summary>
        /// Rebuilds the grid columns from scratch: the hidden Id, six visible bound data columns,
        /// and two unbound action columns. Other methods look columns up by Name, so renaming Id,
        /// Edit or Delete breaks CellClick, PerformGridAction and both painters.
        /// </summary>
        private void ConfigureGrid()
        {
            productDataGridView.Columns.Clear();
            productDataGridView.AutoGenerateColumns = false;

            // Hidden but kept, because CellClick and the KeyDown handler read the product id from
            // the row's Id cell.
            productDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Id", Name = "Id", HeaderText = "Product Id", Visible = false });
            productDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name", Name = "Name", HeaderText = LanguageManager.GetString("Name") });
            productDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Description", Name = "Description", HeaderText = LanguageManager.GetString("Description") });
            productDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Grade", Name = "Grade", HeaderText = LanguageManager.GetString("Grade") });
            productDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "TaxCategory", Name = "TaxCategory", HeaderText = LanguageManager.GetString("Tax_Category") });
            productDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "ProductGroupName", Name = "ProductGroupName", HeaderText = LanguageManager.GetString("Product_Group") });
            productDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "PurityStampName", Name = "PurityStampName", HeaderText = LanguageManager.GetString("Purity/Stamp") });

            // These have no DataPropertyName, so their cells stay empty and
            // productDataGridView_CellPainting draws them as buttons.
            productDataGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = "Edit", HeaderText = LanguageManager.GetString("Edit") });
            productDataGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = "Delete", HeaderText = LanguageManager.GetString("Delete") });
            productDataGridView.Columns["Edit"].Width = this.Px(60);
            productDataGridView.Columns["Delete"].Width = this.Px(80);

        }
        /// <summary>
        /// Fetches one page from the service, binds it, and updates the page label and the button
        /// states. Example: 45 records with page size 20 give (45 + 19) / 20 = 3 pages, matching
        /// Math.Ceiling(2.25) = 3 in the label; Next is disabled on page 3 and Previous on page 1.
        /// With 0 records the page count is 0 and both buttons are disabled.
        /// </summary>
        private void LoadGrid()
        {
            List<ProductViewModel> products = _productService.GetPagedProducts(_currentPage, _pageSize, out _totalRecords);

            productDataGridView.AutoGenerateColumns = false; // if you control columns manually
            // Binding a new list replaces all rows, which resets the current cell.
            productDataGridView.DataSource = products;

            lblPageInfo.Text = $"Page {_currentPage} of {Math.Ceiling((double)_totalRecords / _pageSize)}";
            _totalPages = (_totalRecords + _pageSize - 1) / _pageSize;
            btnPrevious.Enabled = _currentPage > 1;
            btnNext.Enabled = _currentPage < (_totalRecords + _pageSize - 1) / _pageSize;

            // Hides Id again after binding, so product ids never show in the grid.
            if (productDataGridView.Columns.Contains("Id"))
                productDataGridView.Columns["Id"].Visible = false;
        }
        /// <summary>
        /// Binds product groups and units with a placeholder at index 0 whose Id is 0, which
        /// ValidateProductInputs rejects because it requires values above 0. Purity starts with
        /// only the placeholder; its real list is loaded per group in
        /// cmbProductGroup_SelectedIndexChanged. A null result from the service becomes an empty
        /// list, leaving just the placeholder.
        /// </summary>
        private void BindDropdowns()
        {
            List<ProductGroups>? productGroups = _productService.GetProductGroups();
            // ToList makes a new list, so inserting the placeholder does not change the list the
            // service returned.
            List<ProductGroups> productGroupList = productGroups?.ToList() ?? new List<ProductGroups>();
            // 👇 First item is placeholder
            productGroupList.Insert(0, new ProductGroups { Id = 0, Name = "-- Please Select --" });

            // The group list is bound before the unit list, so if the group handler runs during
            // this binding, cmbUnit is still empty; that handler checks the unit count before
            // resetting it.
            cmbProductGroup.DataSource = productGroupList;
            cmbProductGroup.DisplayMember = "Name";
            cmbProductGroup.ValueMember = "Id";
            cmbProductGroup.SelectedIndex = 0; // 👈 Placeholder
                                               // Enable inline autofill
            cmbProductGroup.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbProductGroup.AutoCompleteSource = AutoCompleteSource.ListItems;

            // Same placeholder scheme as the groups, displayed through the Unit property.
            List<UnitDetails>? units = _productService.GetUnits();
            List<UnitDetails> unitList = units?.ToList() ?? new List<UnitDetails>();
            unitList.Insert(0, new UnitDetails { Id = 0, Unit = "-- Please Select --" });

            cmbUnit.DataSource = unitList;
            cmbUnit.DisplayMember = "Unit";
            cmbUnit.ValueMember = "Id";
            cmbUnit.SelectedIndex = 0; // 👈 Placeholder

            // Enable suggestion mode
            cmbUnit.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbUnit.AutoCompleteSource = AutoCompleteSource.ListItems;


            cmbPurity.DataSource = new List<PurityStamp>
            {
                new PurityStamp { Id = 0, PurityName = "-- Please Select --" }
            };
            cmbPurity.DisplayMember = "PurityName";
            cmbPurity.ValueMember = "Id";
            cmbPurity.SelectedIndex = 0; // 👈 Placeholder

            cmbPurity.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbPurity.AutoCompleteSource = AutoCompleteSource.ListItems;

            cmbGrade.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbGrade.AutoCompleteSource = AutoCompleteSource.ListItems;
        }
        /// <summary>
        /// Picking a real group fills the unit from the group's DefaultUnitId and the tax category
        /// from DefaultTaxCategory, and reloads the purity list for that group. Choosing the
        /// placeholder, or no item, resets the unit to its placeholder and the purity box to a
        /// placeholder-only list. LoadProductForEdit relies on this handler running when it sets
        /// the group, then sets the unit afterwards.
        /// </summary>
        private void cmbProductGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            ProductGroups? selectedGroup = cmbProductGroup.SelectedItem as ProductGroups;

            if (selectedGroup != null && selectedGroup.Id != 0)
            {
                // ✅ Set Unit from selected group
                cmbUnit.SelectedValue = selectedGroup.DefaultUnitId;
                txtTaxCategory.Text = selectedGroup.DefaultTaxCategory.ToString();

                // ✅ Load purity stamps for the selected product group
                List<PurityStamp>? purities = _purityStampService.GetPurityStampsByProductGroupId(selectedGroup.Id);
                List<PurityStamp> purityList = purities?.ToList() ?? new List<PurityStamp>();

                // A group with no purity stamps gets only the placeholder, and the mandatory
                // Purity check then blocks saving.
                if (purityList.Any())
                {
                    // Real stamp lists have no placeholder, so the group's first stamp is
                    // preselected.
                    cmbPurity.DataSource = purityList;
                    cmbPurity.DisplayMember = "PurityName";
                    cmbPurity.ValueMember = "Id";
                    cmbPurity.SelectedIndex = 0;
                }
                else
                {
                    cmbPurity.DataSource = new List<PurityStamp>
                {
                    new PurityStamp { Id = 0, PurityName = "-- Please Select --" }
                };
                    cmbPurity.DisplayMember = "PurityName";
                    cmbPurity.ValueMember = "Id";
                    cmbPurity.SelectedIndex = 0;
                }
            }
            else
            {
                // Reset dropdowns if placeholder selected
                if (cmbUnit.Items.Count > 0)
                    cmbUnit.SelectedIndex = 0;

                cmbPurity.DataSource = new List<PurityStamp>
        {
            new PurityStamp { Id = 0, PurityName = "-- Please Select --" }
        };
                cmbPurity.DisplayMember = "PurityName";
                cmbPurity.ValueMember = "Id";
                cmbPurity.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Validates the input, builds a Products object from the fields, then updates when
        /// _selectedProductId is set and adds otherwise. After success the form is cleared, edit
        /// mode ends and the current page reloads. Any exception from a conversion or from the
        /// service is shown in a message box and leaves the form as it was.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                bool setCriticalLevel;
                decimal? criticalQty;

                // Validation also supplies the critical-level flag and quantity, so these are not
                // read again from the controls here.
                if (!ValidateProductInputs(out setCriticalLevel, out criticalQty))
                    return;

                // Alias falls back to the name when left blank; PieceQty falls back to 0 when
                // blank or not a whole number; PurityStampId becomes null when the selected value
                // is 0 or less.
                var product = new Products
                {
                    Name = txtName.Text.Trim(),
                    Description = txtDescription.Text.Trim(),
                    Alias = string.IsNullOrWhiteSpace(txtAlias.Text) ? txtName.Text.Trim() : txtAlias.Text.Trim(),
                    Grade = Convert.ToString(cmbGrade.SelectedItem),
                    ProductGroupId = Convert.ToInt32(cmbProductGroup.SelectedValue),
                    UnitId = Convert.ToInt32(cmbUnit.SelectedValue),
                    TaxCategory = string.IsNullOrWhiteSpace(txtTaxCategory.Text) ? 0 : Convert.ToDecimal(txtTaxCategory.Text),
                    PieceQty = int.TryParse(txtPieceQty.Text, out int pieceQty) ? pieceQty : 0,
                    SetCriticalLevel = setCriticalLevel,
                    CriticalQty = criticalQty,
                    PurityStampId = (cmbPurity.SelectedValue != null && Convert.ToInt32(cmbPurity.SelectedValue) > 0)
                        ? Convert.ToInt32(cmbPurity.SelectedValue)
                        : (int?)null
                };

                // In edit mode the stored id is copied onto the new object so the service knows
                // which product to update.
                if (_selectedProductId.HasValue)
                {
                    product.Id = _selectedProductId.Value;
                    _productService.UpdateProduct(product);
                    MessageBox.Show("Product updated successfully.", "Updated", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    _productService.AddProduct(product);
                    MessageBox.Show("Product saved successfully.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // ClearProductFormFields already sets the id to null; the assignment after it also
                // puts the form back in create mode.
                ClearProductFormFields();
                _selectedProductId = null;
                // Reloads the same page, so a newly added product appears only if it falls on that
                // page.
                LoadGrid();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error : " + ex.Message, "Save Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Checks the fields in a fixed order and stops at the first failure, showing a localized
        /// warning and returning false. The order is: name, purity, name uniqueness (new products
        /// only), grade, group and unit, critical quantity, piece quantity. On success
        /// setCriticalLevel and criticalQty carry the parsed values; with No selected the quantity
        /// is 0 rather than null.
        /// </summary>
        private bool ValidateProductInputs(out bool setCriticalLevel, out decimal? criticalQty)
        {
            setCriticalLevel = false;
            criticalQty = null;

            // Name
            string name = txtName.Text.Trim();
            if (string.IsNullOrWhiteSpace(name))
            {
                MessageBox.Show(LanguageManager.GetString("Validation_MandatoryFields"),
                                LanguageManager.GetString("Validation_Title"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }
            // Purity/Stamp mandatory
            if (cmbPurity.SelectedIndex == -1 || string.IsNullOrWhiteSpace(cmbPurity.Text) || Convert.ToInt32(cmbPurity.SelectedValue) <= 0)
            {
                // Reached when no purity is selected, its text is blank, or its value is the
                // placeholder 0; focus moves to the purity box.
                MessageBox.Show(LanguageManager.GetString("Validation_MandatoryFields"),
                                LanguageManager.GetString("Validation_Title"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                cmbPurity.Focus();
                return false;
            }
            // Name must be unique (if new product)
            if (!_selectedProductId.HasValue && !_productService.IsProductNameUnique(name))
            {
                // Only new products are checked for a duplicate name; in edit mode the name box is
                // read-only, so the name cannot change.
                MessageBox.Show(LanguageManager.GetString("UniqueProductName"),
                                LanguageManager.GetString("Validation_Title"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }
            // Grade mandatory
            if (cmbGrade.SelectedIndex == -1)
            {
                MessageBox.Show(LanguageManager.GetString("Validation_MandatoryFields"),
                                LanguageManager.GetString("Validation_Title"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }
            // Product group & unit mandatory
            if (cmbProductGroup.SelectedIndex == -1 || cmbUnit.SelectedIndex == -1 ||
                Convert.ToInt32(cmbProductGroup.SelectedValue) <= 0 || Convert.ToInt32(cmbUnit.SelectedValue) <= 0)
            {
                MessageBox.Show(LanguageManager.GetString("Validation_MandatoryFields"),
                                LanguageManager.GetString("Validation_Title"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }
            // Critical Level logic
            if (rdoCriticalYes.Checked)
            {
                // Yes requires a quantity: a blank box gives one warning, and text that is not a
                // decimal or is 0 or less gives another. Example: "5.5" passes as 5.5, while "0"
                // and "abc" fail.
                setCriticalLevel = true;
                if (string.IsNullOrWhiteSpace(txtCriticalQty.Text))
                {
                    MessageBox.Show(LanguageManager.GetString("Critical_Quantity"),
                                    LanguageManager.GetString("Validation_Title"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    txtCriticalQty.Focus();
                    return false;
                }
                if (!decimal.TryParse(txtCriticalQty.Text, out var parsedQty) || parsedQty <= 0)
                {
                    MessageBox.Show(LanguageManager.GetString("Critical_QuantityGreterzero"),
                                    LanguageManager.GetString("Validation_Title"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    txtCriticalQty.Focus();
                    return false;
                }
                criticalQty = parsedQty;
            }
            else
            {
                // No critical level stores a quantity of 0.
                criticalQty = 0;
            }
            // Piece quantity may be blank; if given, it must be a whole number of 0 or more, so
            // "-3" and "2.5" are rejected.
            if (!string.IsNullOrWhiteSpace(txtPieceQty.Text))
            {
                if (!int.TryParse(txtPieceQty.Text, out int qty) || qty < 0)
                {
                    MessageBox.Show(LanguageManager.GetString("IntegerValuePiece"),
                                    LanguageManager.GetString("Validation_Title"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPieceQty.Focus();
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Resets every field to its create-mode state and returns focus to Name. Setting
        /// rdoCriticalNo fires its handler, which also locks and clears the critical quantity. The
        /// group box is deselected and shows "Please Select" as text instead of the placeholder
        /// item.
        /// </summary>
        public void ClearProductFormFields()
        {
            txtName.Clear();
            // Name is locked only while editing; clearing unlocks it for a new product.
            txtName.ReadOnly = false;
            txtDescription.Clear();
            txtAlias.Clear();
            txtPieceQty.Text = "0";
            // Deselecting the group runs its handler, which resets the unit and replaces the
            // purity list with the placeholder-only list.
            cmbProductGroup.SelectedIndex = -1;
            cmbProductGroup.Text = "Please Select";
            cmbUnit.SelectedIndex = 0;
            cmbPurity.SelectedIndex = -1;
            cmbGrade.SelectedIndex = -1;
            rdoCriticalYes.Checked = false;
            rdoCriticalNo.Checked = true;
            txtCriticalQty.Clear();
            txtCriticalQty.ReadOnly = true;
            txtName.Focus();
            _selectedProductId = null;
        }
        /// <summary>
        /// The Clear button does the same reset as after a save, which also ends edit mode.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            ClearProductFormFields();
        }
        /// <summary>
        /// Only unlocks the quantity; the No handler does the locking and clearing.
        /// </summary>
        private void rdoCriticalYes_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoCriticalYes.Checked)
                txtCriticalQty.ReadOnly = false;
        }

        /// <summary>
        /// Emptying the text means switching back to Yes starts with a blank quantity.
        /// </summary>
        private void rdoCriticalNo_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoCriticalNo.Checked)
            {
                txtCriticalQty.ReadOnly = true;
                txtCriticalQty.Text = string.Empty; // Reset the quantity if switched to No
            }
        }
        /// <summary>
        /// Form-level shortcuts are handled before the focused control sees the key: Escape closes
        /// the form, F2 acts on the grid, on a focused button or on Save, F4 clears, Ctrl+N and
        /// Ctrl+P change page, Space opens a focused dropdown, and Enter moves on. Returning true
        /// consumes the key; other keys go to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }
            // F2 depends on focus: inside the grid it runs PerformGridAction, on a button it
            // clicks that button, and anywhere else it saves.
            if (keyData == Keys.F2)
            {
                // If focus in grid and a grid cell is current, try keyboard action for Edit/Delete.
                if (productDataGridView.ContainsFocus)
                {
                    // try same logic: if current column is Edit -> open edit; if Delete -> delete; else run column0
                    PerformGridAction();
                    return true;
                }

                // If a button is active (focus inside pages), click it
                if (this.ActiveControl is Button activeBtn)
                {
                    activeBtn.PerformClick();
                    return true;
                }
                // fallback: trigger Save button
                btnSave.PerformClick();
                return true;
            }
            if (keyData == Keys.F4)
            {
                // Clear the form for adding a new product
                btnCancel.PerformClick();
                txtName.Focus();
                return true;
            }
            // 🔁 Navigate to Next Page (Ctrl + N)
            if (keyData == (Keys.Control | Keys.N))
            {
                // BtnNext_Click and BtnPrevious_Click check the page bounds themselves, so
                // pressing these shortcuts on the last or first page changes nothing.
                btnNext.PerformClick();
                return true;
            }

            // ◀️ Navigate to Previous Page (Ctrl + P)
            if (keyData == (Keys.Control | Keys.P))
            {
                btnPrevious.PerformClick();
                return true;
            }
            // Handle Space key to open dropdown in ComboBox
            if (keyData == Keys.Space)
            {
                // Space opens the list only when a ComboBox has focus; otherwise the key goes to
                // the base handler and other controls get it as usual.
                var focusedControl = this.ActiveControl;

                if (focusedControl is ComboBox combo)
                {
                    combo.DroppedDown = true;
                    return true;
                }

               
            }
            else if (keyData == Keys.Enter)
            {
                // The grid and buttons pass Enter to the base handler instead of the focus jump
                // below, leaving the key to those controls.
                var active = this.ActiveControl;
                if (active is DataGridView grid)
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }
                if (active is Button)
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }
                // Enter moves to the next control without changing radio selection
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
                return true;

            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Runs the grid action for the current cell: an Edit or Delete cell is handled as if it
        /// were clicked, and any other column is treated as Edit for the same row. Example: with
        /// the Name cell of row 2 current, the Edit cell of row 2 becomes current and that product
        /// loads into the form.
        /// </summary>
        private void PerformGridAction()
        {
            if (productDataGridView.CurrentCell == null) return;

            int rowIndex = productDataGridView.CurrentCell.RowIndex;
            int colIndex = productDataGridView.CurrentCell.ColumnIndex;

            // Guards against header or unset positions before indexing Columns.
            if (rowIndex < 0 || colIndex < 0) return;

            string colName = productDataGridView.Columns[colIndex].Name;

            // If Edit column (or current cell is in Edit/Delete action) -> simulate click
            if (colName == "Edit" || colName == "Delete")
            {
                productDataGridView_CellClick(productDataGridView, new DataGridViewCellEventArgs(colIndex, rowIndex));
                return;
            }

            // Otherwise, default to Edit column
            int editIndex = productDataGridView.Columns["Edit"].Index;
            // Moving the current cell first leaves the grid on the action cell that was run.
            productDataGridView.CurrentCell = productDataGridView.Rows[rowIndex].Cells[editIndex];
            productDataGridView_CellClick(productDataGridView, new DataGridViewCellEventArgs(editIndex, rowIndex));
        }
        // Name for txt
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke in Name; UtilityHelper.CapitalizeEachWord works on the
            // sender text box.
            UtilityHelper.CapitalizeEachWord(sender);
        }

        /// <summary>
        /// Draws one header cell, titled with the localized Action string, over the Edit and Delete
        /// headers after the grid's own painting, so it covers both. The rectangle starts at Edit's
        /// left edge and adds the two widths, so it lines up only while Delete is displayed
        /// directly to the right of Edit, as ConfigureGrid adds them.
        /// </summary>
        private void productDataGridView_Paint(object sender, PaintEventArgs e)
        {
            if (!productDataGridView.Columns.Contains("Edit") || !productDataGridView.Columns.Contains("Delete"))
                return;

            // Get column rectangles
            var editColRect = productDataGridView.GetCellDisplayRectangle(productDataGridView.Columns["Edit"].Index, -1, true);
            var deleteColRect = productDataGridView.GetCellDisplayRectangle(productDataGridView.Columns["Delete"].Index, -1, true);

            // Combine the two rects for merged header
            var headerRect = new Rectangle(
                editColRect.X,
                editColRect.Y,
                editColRect.Width + deleteColRect.Width,
                editColRect.Height);

            // Draw merged header
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(249, 238, 229)))
            {
                e.Graphics.FillRectangle(brush, headerRect);
            }
            e.Graphics.DrawRectangle(Pens.Gray, headerRect); // Border


            // Draw merged header text
            using (var sf = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            })
            {
                e.Graphics.DrawString(LanguageManager.GetString("Action"),
                    productDataGridView.ColumnHeadersDefaultCellStyle.Font,
                    Brushes.Black,
                    headerRect, sf);
            }
        }
        /// <summary>
        /// Acts only on data rows in the Edit or Delete columns; other cells and the header row do
        /// nothing. Edit loads the row's product into the form; Delete asks for confirmation, calls
        /// the service, shows its message and reloads the page only on success. PerformGridAction
        /// calls this directly to reuse the same paths from the keyboard.
        /// </summary>
        private void productDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || (productDataGridView.Columns[e.ColumnIndex].Name != "Edit" && productDataGridView.Columns[e.ColumnIndex].Name != "Delete"))
                return;

            // Reads the hidden Id cell, because the Edit and Delete cells hold no data.
            int productId = Convert.ToInt32(productDataGridView.Rows[e.RowIndex].Cells["Id"].Value);

            if (productDataGridView.Columns[e.ColumnIndex].Name == "Edit")
            {
                LoadProductForEdit(productId);
            }
            else if (productDataGridView.Columns[e.ColumnIndex].Name == "Delete")
            {
                var result = MessageBox.Show(
                    LanguageManager.GetString("Delete_ConfirmMessage"),
                    LanguageManager.GetString("Delete_ConfirmTitle"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    bool success = _productService.DeleteProduct(productId, out string message);
                    MessageBox.Show(message);

                    if (success)
                        LoadGrid();
                }
            }
        }
        /// <summary>
        /// Loads a product by id into the form and enters edit mode; when the service finds no
        /// product it returns false and changes nothing. The group is set before the unit, tax and
        /// purity because setting it runs the group handler, which fills those fields with the
        /// group's defaults and reloads the purity list that the product's purity id is then
        /// matched against.
        /// </summary>
        private bool LoadProductForEdit(int productId)
        {
            var product = _productService.GetProductById(productId);
            if (product == null) return false;

            // Name becomes read-only, which is why validation skips the uniqueness check in edit
            // mode.
            txtName.ReadOnly = true;
            _selectedProductId = product.Id;
            txtName.Text = product.Name;
            txtAlias.Text = product.Alias;
            txtDescription.Text = product.Description;
            cmbProductGroup.SelectedValue = product.ProductGroupId;
            cmbUnit.SelectedValue = product.UnitId;
            txtTaxCategory.Text = product.TaxCategory.ToString();
            // A null piece quantity shows as "0".
            txtPieceQty.Text = product.PieceQty?.ToString() ?? "0";
            cmbGrade.SelectedItem = product.Grade;
            // A product without a stamp is looked up as -1 rather than matching the placeholder id
            // 0.
            cmbPurity.SelectedValue = product.PurityStampId ?? -1;

            if (product.SetCriticalLevel)
            {
                rdoCriticalYes.Checked = true;
                // The "0.##" format drops trailing zeros: 5.50 shows as "5.5" and 10.00 as "10".
                txtCriticalQty.Text = product.CriticalQty?.ToString("0.##") ?? "";
            }
            else
            {
                // Checking No fires its handler, which locks and clears the quantity box.
                rdoCriticalNo.Checked = true;
            }

            // Reloads the current page, which also resets the grid's current cell.
            LoadGrid();
            return true;
        }
        /// <summary>
        /// Replaces the content of the Edit and Delete data cells with a small box and its
        /// localized caption; header cells and other columns keep their default painting. Example:
        /// an 80 by 30 cell with a 50 by 20 box gives an x offset of (80 - 50) / 2 = 15 and a y
        /// offset of (30 - 20) / 2 = 5. Setting Handled to true stops the grid from drawing its own
        /// content on top.
        /// </summary>
        private void productDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            string colName = productDataGridView.Columns[e.ColumnIndex].Name;

            if (colName == "Edit" || colName == "Delete")
            {
                // The grid paints only the background and border; the box and text below are drawn
                // by hand.
                e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);

                // Calculate a centered smaller rectangle
                int width = this.Px(50);
                int height = this.Px(20);
                int x = e.CellBounds.X + (e.CellBounds.Width - width) / 2;
                int y = e.CellBounds.Y + (e.CellBounds.Height - height) / 2;

                Rectangle buttonRect = new Rectangle(x, y, width, height);

                // Color: Wheat for Edit, RosyBrown for Delete
                Color backColor = (colName == "Edit") ? Color.Wheat : Color.RosyBrown;

                // Draw background and border
                e.Graphics.FillRectangle(new SolidBrush(backColor), buttonRect);
                e.Graphics.DrawRectangle(Pens.Black, buttonRect);

                // Draw text
                using (SolidBrush textBrush = new SolidBrush(Color.Black))
                using (StringFormat sf = new StringFormat
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                })
                {
                    // The column name doubles as the localization key, so the caption matches the
                    // column header texts from ConfigureGrid.
                    e.Graphics.DrawString(LanguageManager.GetString(colName), this.productDataGridView.Font, textBrush, buttonRect, sf);
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Moves back one page and reloads; on page 1 nothing happens.
        /// </summary>
        private void BtnPrevious_Click(object? sender, EventArgs e)
        {
            if (_currentPage > 1)
            {
                _currentPage--;
                LoadGrid();
            }
        }

        /// <summary>
        /// Moves forward while below _totalPages, which LoadGrid recomputes on each load.
        /// </summary>
        private void BtnNext_Click(object? sender, EventArgs e)
        {
            if (_currentPage < _totalPages)
            {
                _currentPage++;
                LoadGrid();
            }
        }

        private void Product_Resize(object? sender, EventArgs e)
        {
            PositionControlsBelowGrid();
        }

        /// <summary>
        /// Lines up Previous, Next and the page label in a row Px(10) below the grid's bottom edge,
        /// with the label moved down Px(5) to sit level with the buttons.
        /// </summary>
        private void PositionControlsBelowGrid()
        {
            int y = productDataGridView.Location.Y + productDataGridView.Height + this.Px(10);
            btnPrevious.Location = new Point(this.Px(20), y);
            btnNext.Location = new Point(this.Px(110), y);
            lblPageInfo.Location = new Point(this.Px(200), y + this.Px(5));
        }
        /// <summary>
        /// Grid keyboard actions: Enter loads the current row into the form, and Delete asks for
        /// confirmation, deletes through the service and reloads only on success. The product id is
        /// read from the current row's hidden Id cell before the key is checked.
        /// </summary>
        private void productDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (productDataGridView.CurrentRow == null) return;
            int rowIndex = productDataGridView.CurrentRow.Index;
            if (rowIndex < 0) return;

            int productId = Convert.ToInt32(productDataGridView.Rows[rowIndex].Cells["Id"].Value);


            // --- F2 = Edit ---
            if (e.KeyCode == Keys.F2)
            {
                PerformGridAction();
                e.Handled = true;
                return;
            }
            // --- Enter = Edit ---
            if (e.KeyCode == Keys.Enter)
            {
                // Fetch product by ID & populate form fields
                if (!LoadProductForEdit(productId)) return;
                // Marked handled only when the product was found, so for an id the service cannot
                // find, Enter passes on unhandled.
                e.Handled = true;
            }
            // --- Delete = Delete ---
            else if (e.KeyCode == Keys.Delete)
            {
                var result = MessageBox.Show(
                    LanguageManager.GetString("Delete_ConfirmMessage"),
                    LanguageManager.GetString("Delete_ConfirmTitle"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    bool success = _productService.DeleteProduct(productId, out string message);
                    MessageBox.Show(message);
                    if (success)
                        LoadGrid();
                }
                // Marking Delete handled keeps the grid from acting on the key itself after the
                // dialog.
                e.Handled = true;
            }
        }
        /// <summary>
        /// Shared by the four dropdowns; opens the list whenever the box gains focus, whether by
        /// Tab, by click or from code.
        /// </summary>
        private void ComboBox_Enter_Open(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            if (cb != null)
            {
                cb.DroppedDown = true;
            }
        }

        /// <summary>
        /// The body is empty: the grade is read straight from the box when validating and saving.
        /// </summary>
        private void cmbGrade_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired by the designer with an empty body, so clicking the label does nothing.
        /// </summary>
        private void lblProductGroup_Click(object sender, EventArgs e)
        {

        }
    }
}
