/*
 * Shows a grid of product stock between two dates, optionally filtered to one product. On load it
 * sets the date pickers to the last month, fills the product list with an "All" entry first, and
 * runs the first search. LoadStockSummary reads the pickers and the product list, binds the
 * service's result to the grid, and then renames and formats the columns that binding generated.
 * The Search button and F2 rerun it, and Escape closes the form.
 */
using DataAccessLayer.Models;
using ServiceAccessLayer.Interfaces;

namespace GoldSmith
{
    /// <summary>
    /// Each product's opening stock, what was sold of it between two dates and what remains,
    /// from IOpeningVoucherService.GetProductStockSummary.
    /// </summary>
    public partial class OpeningStockReport : BaseForm
    {
        private readonly IOpeningVoucherService _openingVoucherService;
        private readonly IProductService _productService;

        public OpeningStockReport(IOpeningVoucherService openingVoucherService, IProductService productService)
        {
            InitializeComponent();
            _openingVoucherService = openingVoucherService;
            _productService = productService;
            // Lets the form see key presses before the focused control does.
            KeyPreview = true;
        }

        private void OpeningStockReport_Load(object sender, EventArgs e)
        {
            dtFromDate.Format = DateTimePickerFormat.Custom;
            dtFromDate.CustomFormat = "dd-MM-yyyy";
            dtToDate.Format = DateTimePickerFormat.Custom;
            dtToDate.CustomFormat = "dd-MM-yyyy";
            // Defaults to the month up to today.
            dtFromDate.Value = DateTime.Today.AddMonths(-1);
            dtToDate.Value = DateTime.Today;

            // The product list must be filled first, because LoadStockSummary reads its selected
            // item.
            LoadProductDropdown();
            LoadStockSummary();
            WindowState = FormWindowState.Maximized;
        }

        private void LoadProductDropdown()
        {
            var list = _productService.GetAllProducts();

            // Insert "All" option at index 0
            list.Insert(0, new Products { Id = 0, Name = "All" });

            // Clearing DataSource first drops the old binding before the members change, and the
            // new list is bound with Name shown and Id as the value.
            cmbProduct.DataSource = null;
            cmbProduct.DisplayMember = "Name";
            cmbProduct.ValueMember = "Id";
            cmbProduct.DataSource = list;
            cmbProduct.SelectedIndex = 0;
        }

        /// <summary>Loads the grid for the chosen dates and product ("All": every product).</summary>
        public void LoadStockSummary()
        {
            int? productId = null;
            // With "All" or no item selected, productId stays null and every product is listed.
            if (cmbProduct.SelectedItem is Products selected && selected.Id != 0)
                productId = selected.Id;

            // Only the date parts are passed, so the time of day on the pickers has no effect.
            dgvOpeningStock.DataSource = _openingVoucherService.GetProductStockSummary(
                dtFromDate.Value.Date, dtToDate.Value.Date, productId);

            // The result rows must have Date and ProductName properties, or these column lookups
            // return null and the formatting fails.
            dgvOpeningStock.Columns["Date"].DefaultCellStyle.Format = "dd-MM-yyyy";
            dgvOpeningStock.Columns["ProductName"].DisplayIndex = 0;
            foreach (DataGridViewColumn column in dgvOpeningStock.Columns)
            {
                // OpeningNetWt → "Opening Net Wt"; weights with three decimals.
                column.HeaderText = System.Text.RegularExpressions.Regex.Replace(column.Name, "\\B([A-Z])", " $1");
                // Every decimal column gets three decimals, e.g. 12.5 shows as 12.500.
                if (column.ValueType == typeof(decimal))
                    column.DefaultCellStyle.Format = "0.000";
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            LoadStockSummary();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the report from any control on it.
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            if (keyData == Keys.F2)
            {
                // PerformClick runs the same handler as clicking Search.
                btnSearch.PerformClick();
                return true;
            }
            // Any other key gets the form's normal handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
