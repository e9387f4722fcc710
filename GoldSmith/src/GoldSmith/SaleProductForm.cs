/*
 * Runs a sale voucher screen on a grid of a fixed number of blank lines, each line tied to a
 * product group, product, purity and unit. When a cell changes, the line's net weight, labour,
 * fine gold or silver and amount are recalculated, then the footer totals and the final amount
 * after discount and tax. Save checks the inputs, builds a voucher and one detail per product
 * line, and hands both to the voucher service. Previous, next and load fill the grid from a stored
 * voucher. The _isLoadingVoucher flag stops writes made in code from re-entering the change
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ServiceAccessLayer.Interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using DataAccessLayer.Models;
using GoldSmith.Localization;

namespace GoldSmith
{
    public partial class SaleProductForm : BaseForm
    {
        private readonly IAccountService _accountService;
        private readonly IProductService _productService;
        private readonly IServiceProvider _serviceProvider;
        private readonly IPurityStampService _purityStampService;
        private readonly ISaleProductVoucherService _saleProductVoucherService;
        /// <summary>
        /// Lookup lists filled once in Load; every line lookup and combo source reads from these
        /// copies until the form is reopened.
        /// </summary>
        private List<Accounts> _accounts;
        private List<Products> _products;
        private List<PurityStamp> _purityStamps;
        private List<UnitDetails> _unitDetailsList;
        private List<ProductGroups> _productGroups;

        private int _voucherNo = 0;
        /// <summary>
        /// While true, CellValueChanged ignores all edits, so code that writes many cells does not
        /// trigger recalculation on each write.
        /// </summary>
        private bool _isLoadingVoucher = false;
        private readonly int _defaultRowCount;

        /// <summary>
        /// Columns whose change triggers CalculateRow; "Product" and "Unit" are included because
        /// metal type and unit decide the fine weight and the per-10-gm rate.
        /// </summary>
        private static readonly string[] InputColumns = { "Product", "Unit", "Pc", "GrossWt", "LessWt", "Tounch", "Wastage", "LaborCharge", "LaborOn", "Rate" };

        public SaleProductForm(IProductService productService, IConfiguration config, IPurityStampService purityStampService, IAccountService accountService, IServiceProvider serviceProvider, ISaleProductVoucherService saleProductVoucherService)
        {
            InitializeComponent();

            _serviceProvider = serviceProvider;
            _accountService = accountService;
            _productService = productService;
            _purityStampService = purityStampService;
            _saleProductVoucherService = saleProductVoucherService;
            // Falls back to 40 blank lines when the setting is missing or not an integer.
            _defaultRowCount = int.TryParse(config["AppSettings:DefaultVoucherRowCount"], out var count) ? count : 40;
            // Holds the database id of the loaded voucher; only LoadVoucherByNo sets it to a real
            // id, and delete reads it.
            txtHiddenVoucherId = new TextBox
            {
                Visible = false
            };
            this.Controls.Add(txtHiddenVoucherId);
            btnDelete.Text = LanguageManager.GetString("Delete");

            dgvSaleProducts.EnableHeadersVisualStyles = false;
            dgvSaleProducts.ColumnHeadersDefaultCellStyle.BackColor = Color.Honeydew;
            dgvSaleProducts.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            // With AllowUserToAddRows off, the grid only has the rows added by InitializeRows or
            // LoadVoucherByNo.
            dgvSaleProducts.EditMode = DataGridViewEditMode.EditOnEnter;
            dgvSaleProducts.AllowUserToAddRows = false;

            dgvSaleProducts.CurrentCellDirtyStateChanged += dgvSaleProducts_CurrentCellDirtyStateChanged;
            dgvSaleProducts.CellValueChanged += dgvSaleProducts_CellValueChanged;
            // Swallows grid data errors, such as a combo value that is missing from the cell's
            // current list, instead of letting them throw.
            dgvSaleProducts.DataError += (s, e) => e.ThrowException = false;
        }

        private void SaleProductForm_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
            this.AutoScroll = true;

            _accounts = _accountService.GetAllAccounts().ToList();
            // Deleted products are left out here, so a saved line whose product is later deleted
            // fails the lookup at save time.
            _products = _productService.GetAllProducts().Where(p => !p.IsDeleted).ToList();
            _unitDetailsList = _productService.GetUnits().ToList();
            _purityStamps = _purityStampService.GetAll().ToList();
            _productGroups = _productService.GetProductGroups();

            // Column-level sources hold the full lists; FilterRowLists later narrows the Product
            // and PurityStamp lists per cell.
            SetComboSource(ProductGroup, _productGroups, "Name");
            SetComboSource(Product, _products, "Name");
            SetComboSource(PurityStamp, _purityStamps, "PurityName");
            SetComboSource(Unit, _unitDetailsList, "Unit");

            InitializeRows();
            txtVoucherNo.Text = _saleProductVoucherService.GenerateNextVoucherNo().ToString();
            cmbAccount.DisplayMember = "Name";
            cmbAccount.ValueMember = "Id";
            cmbAccount.DataSource = _accounts;
            // Leaves no account chosen, which validation then requires the user to pick.
            cmbAccount.SelectedIndex = -1;
            if (_voucherNo > 0)
            {
                LoadVoucherByNo(_voucherNo);
            }
            this.AddAsteriskToLabel(lblDate);
            this.AddAsteriskToLabel(lblAccount);
        }

        private static void SetComboSource(DataGridViewComboBoxColumn column, object source, string displayMember)
        {
            column.DataSource = source;
            column.DisplayMember = displayMember;
            column.ValueMember = "Id";
        }

        /// <summary>
        /// Clears every line and adds _defaultRowCount empty rows numbered from 1.
        /// </summary>
        private void InitializeRows()
        {
            dgvSaleProducts.Rows.Clear();
            for (int i = 0; i < _defaultRowCount; i++)
            {
                int rowIndex = dgvSaleProducts.Rows.Add();
                dgvSaleProducts.Rows[rowIndex].Cells["SerialNumb"].Value = (i + 1).ToString();
            }
        }

        // ===== Lines =====
        private void dgvSaleProducts_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a combo selection at once, so CellValueChanged fires on pick rather than
            // only when the cell is left.
            if (dgvSaleProducts.IsCurrentCellDirty && dgvSaleProducts.CurrentCell is DataGridViewComboBoxCell)
                dgvSaleProducts.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dgvSaleProducts_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Skips header cells and any change made while loading or recalculating.
            if (_isLoadingVoucher || e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            var row = dgvSaleProducts.Rows[e.RowIndex];
            string colName = dgvSaleProducts.Columns[e.ColumnIndex].Name;

            if (colName == "ProductGroup")
            {
                List<Products> groupProducts;
                // Clearing Product, PurityStamp and Unit under the flag keeps those writes from
                // running the Product branch or CalculateRow on a half-emptied line.
                _isLoadingVoucher = true;
                try
                {
                    row.Cells["Product"].Value = null;
                    row.Cells["PurityStamp"].Value = null;
                    row.Cells["Unit"].Value = null;
                    groupProducts = FilterRowLists(row, ToInt(row.Cells["ProductGroup"].Value));
                }
                finally
                {
                    _isLoadingVoucher = false;
                }

                // A group with one product gets it picked; this write runs outside the flag, so it
                // re-enters the handler through the Product branch and fills purity, unit and
                // amounts.
                if (groupProducts.Count == 1)
                    row.Cells["Product"].Value = groupProducts[0].Id;
                UpdateTotals();
                return;
            }

            if (colName == "Product")
            {
                var product = _products.FirstOrDefault(p => p.Id == ToInt(row.Cells["Product"].Value));
                if (product != null)
                {
                    // Product defaults for purity and unit are written under the flag; the Product
                    // column is an input column, so the code below then recalculates the line
                    // once.
                    _isLoadingVoucher = true;
                    row.Cells["PurityStamp"].Value = product.PurityStampId;
                    row.Cells["Unit"].Value = product.UnitId;
                    _isLoadingVoucher = false;
                }
            }

            if (InputColumns.Contains(colName))
            {
                CalculateRow(row);
                UpdateTotals();
            }
        }

        /// <summary>
        /// Narrows this one row's Product list to the group's products and its PurityStamp list to
        /// stamps linked to the group, and returns the products. A group id of 0 from an empty cell
        /// matches only products whose group id is 0.
        /// </summary>
        private List<Products> FilterRowLists(DataGridViewRow row, int groupId)
        {
            var groupProducts = _products.Where(p => p.ProductGroupId == groupId).ToList();
            var productCell = (DataGridViewComboBoxCell)row.Cells["Product"];
            productCell.DataSource = groupProducts;
            productCell.DisplayMember = "Name";
            productCell.ValueMember = "Id";

            var purityCell = (DataGridViewComboBoxCell)row.Cells["PurityStamp"];
            purityCell.DataSource = _purityStamps
                .Where(p => p.PurityStampProductGroups != null && p.PurityStampProductGroups.Any(pg => pg.ProductGroupId == groupId))
                .ToList();
            purityCell.DisplayMember = "PurityName";
            purityCell.ValueMember = "Id";
            return groupProducts;
        }

        // NetWt, labour, fine gold/silver and amount, as on the purchase screen.
        private void CalculateRow(DataGridViewRow row)
        {
            // The writes below include LaborOn, an input column; without the flag they would
            // recurse into CellValueChanged.
            _isLoadingVoucher = true;
            try
            {
                // Example: GrossWt 10.5 and LessWt 0.5 give NetWt 10.000; empty or unparseable
                // cells count as 0.
                decimal netWt = Math.Round(ToDec(row.Cells["GrossWt"].Value) - ToDec(row.Cells["LessWt"].Value), 3);
                row.Cells["NetWt"].Value = netWt;

                string laborOn = NormalizeLaborOn(Convert.ToString(row.Cells["LaborOn"].Value));
                row.Cells["LaborOn"].Value = laborOn;
                decimal laborCharge = ToDec(row.Cells["LaborCharge"].Value);
                // With "Pc" the charge is per piece, else per net weight: 20 on 10.000 gm gives
                // labour 200.00.
                decimal totalLabor = laborOn == "Pc" ? ToDec(row.Cells["Pc"].Value) * laborCharge : netWt * laborCharge;
                row.Cells["TotalLaborCharge"].Value = Math.Round(totalLabor, 2);

                // A blank or unparseable tounch means 100, pure metal, not 0.
                decimal tounch = decimal.TryParse(Convert.ToString(row.Cells["Tounch"].Value), out decimal t) ? t : 100;
                // Tounch 91.6 and wastage 2 on NetWt 10 give fine weight 10 × 93.6 / 100 = 9.360.
                decimal fineWeight = Math.Round(netWt * ((tounch + ToDec(row.Cells["Wastage"].Value)) / 100), 3);
                string metalType = GetMetalType(row);
                decimal fineGold = metalType.Equals("Gold", StringComparison.OrdinalIgnoreCase) ? fineWeight : 0;
                decimal fineSilver = metalType.Equals("Silver", StringComparison.OrdinalIgnoreCase) ? fineWeight : 0;
                row.Cells["FineGold"].Value = fineGold;
                row.Cells["FineSilver"].Value = fineSilver;

                // A gold/silver rate in grams is entered per 10 gm.
                decimal rate = ToDec(row.Cells["Rate"].Value);
                // Example: gold in "gm" at rate 60000 per 10 gm becomes 6000 per gm, and 9.360 ×
                // 6000 + 200 gives Amount 56360.00.
                bool per10Gm = IsGoldSilverGram(metalType, GetUnitName(row));
                row.Cells["Rate"].ToolTipText = per10Gm ? "per 10 gm" : "";
                decimal ratePerUnit = per10Gm ? rate / 10m : rate;
                // For a product that is neither gold nor silver both fine weights are 0, so the
                // amount is the labour charge alone.
                decimal baseWeight = fineGold > 0 ? fineGold : fineSilver;
                row.Cells["Amount"].Value = (baseWeight * ratePerUnit + Math.Round(totalLabor, 2)).ToString("0.00");
            }
            finally
            {
                _isLoadingVoucher = false;
            }
        }

        /// <summary>
        /// Any value other than "Pc", in any case and including blank, becomes "Wt.".
        /// </summary>
        private string NormalizeLaborOn(string? laborOn)
        {
            laborOn = laborOn?.Trim();
            return laborOn != null && laborOn.Equals("Pc", StringComparison.OrdinalIgnoreCase) ? "Pc" : "Wt.";
        }

        /// <summary>
        /// Returns "" when the line has no known product or its group is missing, which makes the
        /// line count as neither gold nor silver.
        /// </summary>
        private string GetMetalType(DataGridViewRow row)
        {
            var product = _products.FirstOrDefault(p => p.Id == ToInt(row.Cells["Product"].Value));
            return _productGroups.FirstOrDefault(g => g.Id == product?.ProductGroupId)?.MetalType ?? "";
        }

        private string GetUnitName(DataGridViewRow row)
        {
            return _unitDetailsList.FirstOrDefault(u => u.Id == ToInt(row.Cells["Unit"].Value))?.Unit ?? "";
        }

        /// <summary>
        /// True only for gold or silver measured in "gm" or "gram", the case where the rate is per
        /// 10 gm.
        /// </summary>
        private bool IsGoldSilverGram(string metalType, string unitName)
        {
            if (metalType.Equals("Gold", StringComparison.OrdinalIgnoreCase) ||
                metalType.Equals("Silver", StringComparison.OrdinalIgnoreCase))
            {
                return unitName.Equals("gm", StringComparison.OrdinalIgnoreCase) ||
                       unitName.Equals("gram", StringComparison.OrdinalIgnoreCase);
            }
            return false;
        }

        // ===== Totals =====
        private IEnumerable<DataGridViewRow> ProductRows()
        {
            return dgvSaleProducts.Rows.Cast<DataGridViewRow>().Where(r => ToInt(r.Cells["Product"].Value) > 0);
        }

        private void UpdateTotals()
        {
            // Amounts are stored as text in the grid, so they are parsed back here; unparseable
            // values add 0.
            txtTotalAmount.Text = ProductRows().Sum(r => ToDec(r.Cells["Amount"].Value)).ToString("0.00");
            txtTotalFineGold.Text = ProductRows().Sum(r => ToDec(r.Cells["FineGold"].Value)).ToString("0.000");
            txtTotalFineSilver.Text = ProductRows().Sum(r => ToDec(r.Cells["FineSilver"].Value)).ToString("0.000");
            RecalculateBillSummary();
        }

        private void txtDiscountOrTax_TextChanged(object sender, EventArgs e)
        {
            RecalculateBillSummary();
        }

        // Discount and tax are percentages, as the voucher service saves them.
        private void RecalculateBillSummary()
        {
            decimal totalAmount = ToDec(txtTotalAmount.Text);
            decimal afterDiscount = totalAmount - (totalAmount * ToPercent(txtDiscount.Text) / 100m);
            txtFinalAmount.Text = Math.Round(afterDiscount + (afterDiscount * ToPercent(txtTaxCharges.Text) / 100m), 2).ToString("0.00");
        }

        /// <summary>
        /// Accepts values typed with or without a trailing "%".
        /// </summary>
        private static decimal ToPercent(string text) => ToDec(text.Replace("%", "").Trim());

        private static decimal ToDec(object? value)
        {
            // Any null, blank or unparseable value becomes 0 and is parsed with the current
            // culture.
            return decimal.TryParse(Convert.ToString(value), out decimal d) ? d : 0;
        }

        private static int ToInt(object? value)
        {
            return int.TryParse(Convert.ToString(value), out int i) ? i : 0;
        }

        private void cmbAccount_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the opening balance as a positive figure followed by its Dr/Cr type; a null
            // balance shows as 0.00.
            if (cmbAccount.SelectedItem is Accounts selectedAcc)
                txtCurrentBalance.Text = $"{Math.Abs(selectedAcc.OpeningBalance ?? 0):0.00} {selectedAcc.BalanceType}";
            else
                txtCurrentBalance.Clear();
        }

        // ===== Save / delete =====
        private string? ValidateFormInputs()
        {
            if (!(cmbAccount.SelectedItem is Accounts) || cmbAccount.SelectedIndex == -1)
                return "Please select an Account.";

            foreach (DataGridViewRow row in dgvSaleProducts.Rows)
            {
                // A line counts as started when any of these five cells holds text; lines that are
                // not started are skipped, however the other cells are filled.
                bool started = new[] { "ProductGroup", "Product", "GrossWt", "Pc", "Rate" }
                    .Any(c => !string.IsNullOrWhiteSpace(Convert.ToString(row.Cells[c].Value)));
                if (!started)
                    continue;

                string line = $"Line {row.Index + 1}: ";
                if (ToInt(row.Cells["Product"].Value) <= 0)
                    return line + "Product is required.";
                if (ToInt(row.Cells["Unit"].Value) <= 0)
                    return line + "Unit is required.";
                string metalType = GetMetalType(row);
                if ((metalType.Equals("Gold", StringComparison.OrdinalIgnoreCase) || metalType.Equals("Silver", StringComparison.OrdinalIgnoreCase))
                    && ToDec(row.Cells["GrossWt"].Value) <= 0)
                    return line + "Gross Weight is required for Gold/Silver Products.";
                if (ToDec(row.Cells["Rate"].Value) <= 0)
                    return line + "Rate must be greater than zero.";
            }

            // Blocks saving an all-empty grid, since the loop above passes when no line is
            // started.
            if (!ProductRows().Any())
                return "At least one product entry is required.";

            return null;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string? error = ValidateFormInputs();
            if (error != null)
            {
                MessageBox.Show(error, "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var account = (Accounts)cmbAccount.SelectedItem;
            // A "Cr" balance is stored as a negative figure: opening 500 Cr becomes -500 and type
            // "Cr"; a zero balance gets type "Dr".
            decimal? currentBalance = account.OpeningBalance.HasValue
                ? (string.Equals(account.BalanceType, "Cr", StringComparison.OrdinalIgnoreCase) ? -account.OpeningBalance : account.OpeningBalance)
                : null;
            var voucher = new SaleProductVoucher
            {
                VoucherDate = dtpDate.Value,
                AccountId = account.Id,
                CurrentBalance = currentBalance,
                CurrentBalanceType = currentBalance.HasValue ? (currentBalance >= 0 ? "Dr" : "Cr") : null,
                VoucherNo = int.TryParse(txtVoucherNo.Text, out var vn) ? vn : _saleProductVoucherService.GenerateNextVoucherNo(),
                Discount = ToPercent(txtDiscount.Text),
                TaxCharges = ToPercent(txtTaxCharges.Text),
                TransactionType = "Sale",
                IsDeleted = false
            };

            var details = new List<SaleProductVoucherDetail>();
            foreach (DataGridViewRow row in ProductRows())
            {
                var product = _products.FirstOrDefault(p => p.Id == ToInt(row.Cells["Product"].Value));
                if (product == null)
                {
                    // One missing product aborts the whole save before anything is sent to the
                    // service.
                    MessageBox.Show($"Line {row.Index + 1}: Product is no longer available.", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int purityId = ToInt(row.Cells["PurityStamp"].Value);
                details.Add(new SaleProductVoucherDetail
                {
                    SN = details.Count + 1,
                    ProductId = product.Id,
                    ProductGroupId = product.ProductGroupId,
                    PurityId = purityId > 0 ? purityId : (int?)null,
                    UnitId = ToInt(row.Cells["Unit"].Value),
                    Pc = int.TryParse(Convert.ToString(row.Cells["Pc"].Value), out int pc) ? pc : (int?)null,
                    GrossWt = ToDec(row.Cells["GrossWt"].Value),
                    LessWt = ToDec(row.Cells["LessWt"].Value),
                    NetWt = ToDec(row.Cells["NetWt"].Value),
                    Tounch = decimal.TryParse(Convert.ToString(row.Cells["Tounch"].Value), out decimal t) ? t : 100m,
                    Wastage = ToDec(row.Cells["Wastage"].Value),
                    Labor = ToDec(row.Cells["LaborCharge"].Value),
                    LaborOn = NormalizeLaborOn(Convert.ToString(row.Cells["LaborOn"].Value)),
                    TotalLaborCharge = ToDec(row.Cells["TotalLaborCharge"].Value),
                    Rate = ToDec(row.Cells["Rate"].Value),
                    FineGold = ToDec(row.Cells["FineGold"].Value),
                    FineSilver = ToDec(row.Cells["FineSilver"].Value),
                    Amount = ToDec(row.Cells["Amount"].Value),
                    IsDeleted = false
                });
            }

            try
            {
                _saleProductVoucherService.SaveVoucher(voucher, details);
                MessageBox.Show("Voucher saved successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The form is cleared only on success; on failure the entries stay for another
                // try.
                ClearForm();
            }
            catch (Exception ex)
            {
                // Shows the innermost exception, which usually carries the real cause of a save
                // error.
                MessageBox.Show("Error while saving: " + ex.GetBaseException().Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Zero after ClearForm or for a voucher never loaded, so only a loaded voucher can be
            // deleted.
            int voucherId = int.TryParse(txtHiddenVoucherId.Text, out var vid) ? vid : 0;
            if (voucherId <= 0)
            {
                MessageBox.Show("Open a saved voucher to delete it.");
                return;
            }

            if (MessageBox.Show(LanguageManager.GetString("Delete_ConfirmMessage"), LanguageManager.GetString("Delete_ConfirmTitle"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            _saleProductVoucherService.DeleteVoucher(voucherId);
            ClearForm();
        }

        /// <summary>
        /// Resets the form to a new voucher: new number, today's date, blank lines and zeroed
        /// totals.
        /// </summary>
        private void ClearForm()
        {
            txtHiddenVoucherId.Text = "0";
            txtVoucherNo.Text = _saleProductVoucherService.GenerateNextVoucherNo().ToString();
            dtpDate.Value = DateTime.Today;
            InitializeRows();
            txtTotalAmount.Text = "0.00";
            txtTotalFineGold.Text = "0.000";
            txtTotalFineSilver.Text = "0.000";
            txtDiscount.Text = "0.00";
            txtTaxCharges.Text = "0.00";
            txtFinalAmount.Text = "0.00";
            // A bound combo box goes to its first item on the first -1: set it twice.
            cmbAccount.SelectedIndex = -1;
            cmbAccount.SelectedIndex = -1;
            dtpDate.Focus();
        }

        private void btnNewVoucher_Click(object sender, EventArgs e)
        {
            ClearForm();
        }

        // ===== Previous / next =====
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            // Does nothing when the voucher number box does not hold an integer.
            if (int.TryParse(txtVoucherNo.Text, out int currentVoucher))
            {
                // The service returns 0 or less when there is no earlier voucher.
                int prevVoucher = _saleProductVoucherService.GetPreviousVoucherNo(currentVoucher);
                if (prevVoucher > 0)
                    LoadVoucherByNo(prevVoucher);
                else
                    MessageBox.Show("No previous voucher found.");
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (int.TryParse(txtVoucherNo.Text, out int currentVoucher))
            {
                int nextVoucher = _saleProductVoucherService.GetNextVoucherNo(currentVoucher);
                if (nextVoucher > 0)
                    LoadVoucherByNo(nextVoucher);
                else
                    MessageBox.Show("No next voucher found.");
            }
        }

        /// <summary>
        /// Fills the whole form from the stored voucher; when none is found it shows a message and
        /// leaves the form unchanged.
        /// </summary>
        private void LoadVoucherByNo(int voucherNo)
        {
            var voucher = _saleProductVoucherService.GetVoucherByNumber(voucherNo);
            if (voucher == null)
            {
                MessageBox.Show("Voucher not found.");
                return;
            }

            _isLoadingVoucher = true;
            try
            {
                txtHiddenVoucherId.Text = voucher.Id.ToString();
                txtVoucherNo.Text = voucher.VoucherNo.ToString();
                dtpDate.Value = voucher.VoucherDate;
                cmbAccount.SelectedValue = voucher.AccountId;
                // Footer totals come from the stored voucher rather than being summed again from
                // the lines.
                txtTotalAmount.Text = voucher.TotalAmount?.ToString("0.00");
                txtTotalFineGold.Text = voucher.TotalFineGold?.ToString("0.000");
                txtTotalFineSilver.Text = voucher.TotalFineSilver?.ToString("0.000");
                txtDiscount.Text = voucher.Discount?.ToString("0.00");
                txtTaxCharges.Text = voucher.TaxCharges?.ToString("0.00");
                txtFinalAmount.Text = voucher.FinalAmount?.ToString("0.00");

                InitializeRows();
                var entries = (voucher.Details ?? new List<SaleProductVoucherDetail>()).OrderBy(d => d.SN).ToList();
                // Adds rows when the voucher has more lines than the default count; after Add,
                // Rows.Count equals the new row's 1-based serial number.
                while (dgvSaleProducts.Rows.Count < entries.Count)
                    dgvSaleProducts.Rows[dgvSaleProducts.Rows.Add()].Cells["SerialNumb"].Value = dgvSaleProducts.Rows.Count.ToString();

                for (int i = 0; i < entries.Count; i++)
                {
                    var entry = entries[i];
                    var row = dgvSaleProducts.Rows[i];
                    row.Cells["ProductGroup"].Value = entry.ProductGroupId;
                    // The row's lists must be narrowed before the product and purity values are
                    // set, so those ids are in the cell's list.
                    FilterRowLists(row, entry.ProductGroupId);
                    row.Cells["Product"].Value = entry.ProductId;
                    row.Cells["PurityStamp"].Value = entry.PurityId;
                    row.Cells["Unit"].Value = entry.UnitId;
                    row.Cells["Pc"].Value = entry.Pc;
                    row.Cells["GrossWt"].Value = entry.GrossWt.ToString("0.000");
                    row.Cells["LessWt"].Value = entry.LessWt.ToString("0.000");
                    row.Cells["NetWt"].Value = entry.NetWt.ToString("0.000");
                    row.Cells["Tounch"].Value = entry.Tounch.ToString("0.00");
                    row.Cells["Wastage"].Value = entry.Wastage.ToString("0.00");
                    row.Cells["LaborCharge"].Value = entry.Labor?.ToString("0.00");
                    row.Cells["LaborOn"].Value = NormalizeLaborOn(entry.LaborOn);
                    row.Cells["TotalLaborCharge"].Value = entry.TotalLaborCharge?.ToString("0.00");
                    row.Cells["Rate"].Value = entry.Rate.ToString("0.00");
                    row.Cells["FineGold"].Value = entry.FineGold?.ToString("0.000");
                    row.Cells["FineSilver"].Value = entry.FineSilver?.ToString("0.000");
                    row.Cells["Amount"].Value = entry.Amount.ToString("0.00");
                }
            }
            finally
            {
                _isLoadingVoucher = false;
            }
        }

        // ===== Other screens =====
        private void btnSaleReturn_Click(object sender, EventArgs e)
        {
            // Each screen is resolved from the dependency injection container and shown modally,
            // blocking this form until it closes.
            var form = _serviceProvider.GetRequiredService<SaleProductReturnsForm>();
            form.ShowDialog();
        }

        private void btnReceipt_Click(object sender, EventArgs e)
        {
            var form = _serviceProvider.GetRequiredService<ReceiptVoucherForm>();
            form.ShowDialog();
        }
    }
}
