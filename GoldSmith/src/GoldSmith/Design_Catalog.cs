/*
 * A screen for adding designs to the catalog. Choosing a product asks IDesignCatalogService for
 * the next design code and shows it in a read-only box. Save requires a product and a name, then
 * stores a DesignCatalog with that code, the trimmed text, the chosen image's path and the user
 * from AppSession. It then clears the inputs and fetches a fresh code for the same product. Esc
 * closes the screen, F2 saves, F4 clears, and Enter moves to the next field.
 */
using DataAccessLayer.Models;
using GoldSmith.Core;
using GoldSmith.Localization;
using ServiceAccessLayer.Interfaces;

namespace GoldSmith
{
    /// <summary>
    /// The design catalog: designs of a product, each with a code made from the product's initial
    /// and the count of its designs (R001, R002...), a name, a description and an image.
    /// </summary>
    public partial class Design_Catalog : BaseForm
    {
        private readonly IDesignCatalogService _designCatalogService;
        private readonly IProductService _productService;
        /// <summary>
        /// Null when no image is chosen; ShowImage is the only place that sets it, and it is saved
        /// as the record's ImagePath.
        /// </summary>
        private string? _imagePath;

        public Design_Catalog(IDesignCatalogService designCatalogService, IProductService productService)
        {
            InitializeComponent();
            _designCatalogService = designCatalogService;
            _productService = productService;
            KeyPreview = true;
            // This runs after InitializeComponent because it overwrites the designer's captions
            // with localized text.
            SetLanguageText();
        }

        private void Design_Catalog_Load(object? sender, EventArgs e)
        {
            BackColor = ColorTranslator.FromHtml("#F9EEE5");
            WindowState = FormWindowState.Maximized;
            AutoScroll = true;

            LoadProducts();
            // The asterisks mark the two fields btnSave_Click refuses to save without.
            AddAsteriskToLabel(lblProduct);
            AddAsteriskToLabel(lblDesignName);
            ActiveControl = cmbProduct;
        }

        private void SetLanguageText()
        {
            lblProduct.Text = LanguageManager.GetString("Menu_Product");
            lblDescription.Text = LanguageManager.GetString("Description");
            btnSave.Text = LanguageManager.GetString("Save");
            btnCancel.Text = LanguageManager.GetString("Clear");
        }

        private void LoadProducts()
        {
            // The handler is detached while the list is bound and reset. Setting DataSource and
            // SelectedIndex would otherwise fire it and trigger code lookups nobody asked for.
            cmbProduct.SelectedIndexChanged -= cmbProduct_SelectedIndexChanged;
            cmbProduct.DataSource = _productService.GetAllProducts();
            cmbProduct.DisplayMember = "Name";
            cmbProduct.ValueMember = "Id";
            // An index of -1 leaves no product chosen, so the user must pick one and the code box
            // stays empty until then.
            cmbProduct.SelectedIndex = -1;
            cmbProduct.SelectedIndexChanged += cmbProduct_SelectedIndexChanged;
        }

        private async void cmbProduct_SelectedIndexChanged(object? sender, EventArgs e)
        {
            await ShowNextDesignCodeAsync();
        }

        /// <summary>Shows the code the next design of the chosen product gets.</summary>
        private async Task ShowNextDesignCodeAsync()
        {
            // When SelectedItem is not a Products, as at index -1, the box is emptied instead of
            // calling the service.
            txtDesignCode.Text = cmbProduct.SelectedItem is Products product
                ? await _designCatalogService.GenerateDesignCodeAsync(product.Id)
                : "";
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using var dialog = new OpenFileDialog
            {
                Title = "Choose the design's image",
                Filter = "Images|*.jpg;*.jpeg;*.png;*.bmp;*.gif|All files|*.*"
            };
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;

            try
            {
                ShowImage(dialog.FileName);
            }
            catch (OutOfMemoryException)   // what Image.FromFile throws for a file that is not an image
            {
                // The preview was already cleared before Image.FromFile failed, so this also
                // resets the path and label, leaving no earlier image attached to the record.
                ShowImage(null);
                MessageBox.Show("The chosen file is not an image.", LanguageManager.GetString("Validation_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void ShowImage(string? path)
        {
            // The old bitmap is disposed before it is replaced, so each new choice does not leak
            // the previous image.
            picDesign.Image?.Dispose();
            picDesign.Image = null;
            if (path != null)
            {
                using var image = Image.FromFile(path);
                picDesign.Image = new Bitmap(image);   // a copy, so the file is not kept open
            }
            // The path is recorded only once loading has succeeded; when the file fails to load,
            // the exception skips this.
            _imagePath = path;
            lblImagePath.Text = path ?? "";
        }

        private async void btnSave_Click(object sender, EventArgs e)
        {
            // The type pattern both checks the selection and binds product for the record below;
            // the description and image are optional.
            if (!(cmbProduct.SelectedItem is Products product) || string.IsNullOrWhiteSpace(txtDesignName.Text))
            {
                MessageBox.Show(
                    LanguageManager.GetString("Validation_MandatoryFields"),
                    LanguageManager.GetString("Validation_Title"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // DesignCode is taken as shown in the box, and CreatedOn is stamped in UTC.
            await _designCatalogService.SaveAsync(new DesignCatalog
            {
                DesignCode = txtDesignCode.Text,
                ProductId = product.Id,
                DesignName = txtDesignName.Text.Trim(),
                Description = txtDescription.Text.Trim(),
                ImagePath = _imagePath,
                CreatedOn = DateTime.UtcNow,
                CreatedBy = AppSession.UserId
            });

            MessageBox.Show(
                LanguageManager.GetString("RecordAddedSuccess"),
                LanguageManager.GetString("SuccessTitle"),
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);

            ClearForm();
            // The product stays selected after ClearForm, so this fetches a new code and the box
            // no longer shows the one just used.
            await ShowNextDesignCodeAsync();
        }

        /// <summary>
        /// The product and code are kept; only the name, description and image are reset, and focus
        /// returns to the name.
        /// </summary>
        private void ClearForm()
        {
            txtDesignName.Clear();
            txtDescription.Clear();
            ShowImage(null);
            txtDesignName.Focus();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ClearForm();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }

            if (keyData == Keys.F2)
            {
                btnSave.PerformClick();
                return true;
            }

            if (keyData == Keys.F4)
            {
                btnCancel.PerformClick();
                return true;
            }

            // Enter acts like Tab, wrapping from the last field to the first. Buttons are excluded
            // so Enter still clicks them, and so is the multiline description so Enter can start a
            // new line there.
            if (keyData == Keys.Enter && !(ActiveControl is Button) && ActiveControl != txtDescription)
            {
                SelectNextControl(ActiveControl, true, true, true, true);
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
