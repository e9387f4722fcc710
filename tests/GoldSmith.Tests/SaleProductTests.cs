/*
 * Tests sale vouchers through ISaleProductVoucherService and through the SaleProductForm screen.
 * On the service side it covers saving, totals, rounding, updating by number and deleting; on the
 * form it covers loading by number, line computation and validation. MakeMasters builds a fresh
 * account plus a gold and a silver product, each in its own group with its own purity stamp, all
 * tagged with one random suffix. Form tests show the screen and pump Application.DoEvents before
 * reading controls found by name. The private ValidateFormInputs is called through reflection, and
 * its message, or null, is asserted.
 */
using System.Reflection;
using DataAccessLayer.Models;
using Microsoft.Extensions.DependencyInjection;
using ServiceAccessLayer.Interfaces;

namespace GoldSmith.Tests;

[Collection("app")]
public class SaleProductTests
{
    private readonly AppFixture _app;

    public SaleProductTests(AppFixture app) => _app = app;

    /// <summary>
    /// Filled by MakeMasters right after construction, which is why the reference fields start as
    /// null-forgiving placeholders.
    /// </summary>
    private sealed class Masters
    {
        public Accounts Account = null!;
        public Products Gold = null!;
        public Products Silver = null!;
        public int GramId;
    }

    private static Masters MakeMasters(IServiceProvider sp)
    {
        string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        var products = sp.GetRequiredService<IProductService>();
        var groups = sp.GetRequiredService<IProductGroupService>();
        // First throws when no unit is named exactly "Gram", so that unit must already exist.
        var m = new Masters { GramId = products.GetUnits().First(u => u.Unit == "Gram").Id };
        // The account opens with a balance of 500 Dr.
        m.Account = new Accounts { Name = "Buyer " + tag, OpeningBalance = 500, BalanceType = "Dr" };
        sp.GetRequiredService<IAccountService>().AddAccount(m.Account);

        // Local function that shares tag, groups and m.GramId with MakeMasters. Each call makes a
        // group of that metal, a purity stamp linked to that group alone, and a product in gram
        // units that points at both.
        Products MakeProduct(string metal)
        {
            var group = new ProductGroups { Name = metal + " " + tag, MetalType = metal };
            groups.CreateProductGroup(group);
            var stamp = new PurityStamp { PurityName = "P" + metal + tag };
            sp.GetRequiredService<IPurityStampService>().AddPurityStamp(stamp, new List<int> { group.Id });
            var product = new Products { Name = metal + " ring " + tag, Grade = "A", ProductGroupId = group.Id, UnitId = m.GramId,
                                         HSNId = products.GetHSNDetails().First().Id, PurityStampId = stamp.Id };
            products.AddProduct(product);
            return product;
        }

        m.Gold = MakeProduct("Gold");
        m.Silver = MakeProduct("Silver");
        return m;
    }

    /// <summary>
    /// Gross weight equals net weight, touch is 100 and SN is left at its default. Callers pass an
    /// amount of 0 where the service is left to compute the amount.
    /// </summary>
    private static SaleProductVoucherDetail Line(Products p, int unitId, decimal netWt, decimal? fineGold, decimal? fineSilver, decimal rate, decimal amount) =>
        new SaleProductVoucherDetail { ProductId = p.Id, ProductGroupId = p.ProductGroupId, UnitId = unitId, GrossWt = netWt, NetWt = netWt,
                                       Tounch = 100, FineGold = fineGold, FineSilver = fineSilver, Rate = rate, Amount = amount };

    private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

    // As a user picks an item from a grid cell's drop-down.
    private static void Choose(DataGridView grid, DataGridViewRow row, string column, int id)
    {
        grid.CurrentCell = row.Cells[column];
        // BeginEdit(true) creates the combo-box editing control that SelectedValue is set on.
        // EndEdit commits the chosen id to the cell, and DoEvents lets any queued UI work run.
        grid.BeginEdit(true);
        ((ComboBox)grid.EditingControl).SelectedValue = id;
        grid.EndEdit();
        Application.DoEvents();
    }

    [Fact]
    public void SaleIsSavedAndOpensOnTheScreenByNumber()
    {
        using var scope = _app.Scope();
        var sp = scope.ServiceProvider;
        var sales = sp.GetRequiredService<ISaleProductVoucherService>();
        var m = MakeMasters(sp);
        int no = sales.GenerateNextVoucherNo();

        // 54960 + 6475 = 61435 total. With no discount or tax, the final amount equals the total.
        sales.SaveVoucher(new SaleProductVoucher { VoucherNo = no, VoucherDate = DateTime.Today, AccountId = m.Account.Id, TransactionType = "Sale" },
            new List<SaleProductVoucherDetail> { Line(m.Gold, m.GramId, 10, 9.16m, 0, 60000, 54960), Line(m.Silver, m.GramId, 100, 0, 92.5m, 700, 6475) });

        var saved = sales.GetVoucherByNumber(no);
        Assert.Equal(2, saved.Details!.Count);
        Assert.Equal((61435m, 9.16m, 92.5m, 61435m), (saved.TotalAmount, saved.TotalFineGold, saved.TotalFineSilver, saved.FinalAmount));
        // The voucher before no+1 is no itself.
        Assert.Equal(no, sales.GetPreviousVoucherNo(no + 1));
        Assert.Equal(2, sales.GetProductsByInvoice(no).Count(d => d.Product != null));

        // As the ledger report's drill-down opens it.
        using var form = sp.GetRequiredService<SaleProductForm>();
        // The number is set before Show, so the voucher is already loaded when the form opens.
        form.SetVoucherNo(no);
        form.Show();
        Application.DoEvents();
        Assert.Equal(no.ToString(), Find<TextBox>(form, "txtVoucherNo").Text);
        Assert.Equal(m.Account.Id, Find<ComboBox>(form, "cmbAccount").SelectedValue);
        // Fine gold is shown with three decimals, amounts with two.
        Assert.Equal("9.160", Find<TextBox>(form, "txtTotalFineGold").Text);
        Assert.Equal("61435.00", Find<TextBox>(form, "txtFinalAmount").Text);
        var grid = Find<DataGridView>(form, "dgvSaleProducts");
        Assert.Equal(m.Silver.Id, grid.Rows[1].Cells["Product"].Value);
        // After the two loaded lines, a third row exists with no product.
        Assert.Null(grid.Rows[2].Cells["Product"].Value);
    }

    [Fact]
    public void ScreenComputesLinesAndRefusesAnEmptyAccountOrLine()
    {
        using var scope = _app.Scope();
        var sp = scope.ServiceProvider;
        var m = MakeMasters(sp);
        using var form = sp.GetRequiredService<SaleProductForm>();
        form.Show();
        Application.DoEvents();
        var grid = Find<DataGridView>(form, "dgvSaleProducts");
        // ValidateFormInputs is private, so it is reached by reflection. It returns the refusal
        // message, or null when the inputs pass.
        var validate = typeof(SaleProductForm).GetMethod("ValidateFormInputs", BindingFlags.NonPublic | BindingFlags.Instance)!;
        string? Refusal() => (string?)validate.Invoke(form, null);

        Assert.Equal("Please select an Account.", Refusal());
        Find<ComboBox>(form, "cmbAccount").SelectedValue = m.Account.Id;
        Assert.Equal("At least one product entry is required.", Refusal());

        var row = grid.Rows[0];
        Choose(grid, row, "ProductGroup", m.Gold.ProductGroupId);   // its only product is chosen, with its unit
        Assert.Equal(m.Gold.Id, row.Cells["Product"].Value);
        Assert.Equal(m.Gold.Name, row.Cells["Product"].FormattedValue);
        Assert.Equal(m.GramId, row.Cells["Unit"].Value);
        // Cells are given text, as typed input would be.
        foreach (var (col, val) in new[] { ("GrossWt", "10.5"), ("LessWt", "0.5"), ("Tounch", "91.6"), ("Wastage", "2"), ("LaborCharge", "100"), ("Rate", "60000") })
            row.Cells[col].Value = val;
        Find<TextBox>(form, "txtDiscount").Text = "10";
        Find<TextBox>(form, "txtTaxCharges").Text = "3";

        // fine 10 x 93.6% = 9.360; rate per 10 gm: 9.36 x 6000 + labour 10 x 100
        Assert.Equal(10m, row.Cells["NetWt"].Value);
        Assert.Equal("9.360", Find<TextBox>(form, "txtTotalFineGold").Text);
        Assert.Equal("57160.00", Find<TextBox>(form, "txtTotalAmount").Text);
        // 57160 less the 10% discount is 51444, plus 3% tax gives 52987.32, so the discount is
        // taken before the tax.
        Assert.Equal("52987.32", Find<TextBox>(form, "txtFinalAmount").Text);
        Assert.Null(Refusal());

        grid.Rows[1].Cells["GrossWt"].Value = "5";
        Assert.Equal("Line 2: Product is required.", Refusal());
        Choose(grid, grid.Rows[1], "ProductGroup", m.Silver.ProductGroupId);
        // Choosing the silver group fills in its product, but no rate has been entered yet.
        Assert.Equal("Line 2: Rate must be greater than zero.", Refusal());

        // A new voucher starts with no account again, so the next sale is not put on the last one's.
        Find<Button>(form, "btnNewVoucher").PerformClick();
        Assert.Equal("Please select an Account.", Refusal());
    }

    [Fact]
    public void SaveRoundsLinesAndAppliesDiscountThenTax()
    {
        using var scope = _app.Scope();
        var sp = scope.ServiceProvider;
        var sales = sp.GetRequiredService<ISaleProductVoucherService>();
        var m = MakeMasters(sp);
        int no = sales.GenerateNextVoucherNo();
        // The inputs carry more decimals than are kept. Amount 0 is passed so the service computes
        // the amount.
        var line = Line(m.Gold, m.GramId, 2.34567m, 2.34567m, null, 100.126m, 0);
        line.TotalLaborCharge = 10.004m;

        sales.SaveVoucher(new SaleProductVoucher { VoucherNo = no, VoucherDate = DateTime.Today, AccountId = m.Account.Id, Discount = 10, TaxCharges = 3, TransactionType = "Sale" },
            new List<SaleProductVoucherDetail> { line });

        var saved = sales.GetVoucherByNumber(no);
        var d = saved.Details!.Single();
        // 2.34567 rounds to 2.346 at three places; 100.126 rounds to 100.13 and 10.004 to 10.00 at
        // two.
        Assert.Equal((2.346m, 2.346m, 100.13m, 10.00m), (d.NetWt, d.FineGold!.Value, d.Rate, d.TotalLaborCharge!.Value));
        Assert.Equal(244.90m, d.Amount);                  // 2.346 x 100.13 + 10.00, when no amount is given
        Assert.Equal(227.02m, saved.FinalAmount);         // 244.90 - 10% = 220.41, + 3% tax
    }

    [Fact]
    public void UpdateReplacesEarlierLinesAndDeleteHidesTheVoucher()
    {
        using var scope = _app.Scope();
        var sp = scope.ServiceProvider;
        var sales = sp.GetRequiredService<ISaleProductVoucherService>();
        var m = MakeMasters(sp);
        int no = sales.GenerateNextVoucherNo();
        // Each save gets a new voucher object with the same number, so the second save is matched
        // to the first only by VoucherNo.
        SaleProductVoucher Voucher() => new SaleProductVoucher { VoucherNo = no, VoucherDate = DateTime.Today, AccountId = m.Account.Id, TransactionType = "Sale" };

        sales.SaveVoucher(Voucher(), new List<SaleProductVoucherDetail> { Line(m.Gold, m.GramId, 10, 9.16m, 0, 60000, 54960), Line(m.Silver, m.GramId, 100, 0, 92.5m, 700, 6475) });
        int id = sales.GetVoucherByNumber(no).Id;
        // Saving again under the same number swaps both earlier lines for one 50 g silver line.
        sales.SaveVoucher(Voucher(), new List<SaleProductVoucherDetail> { Line(m.Silver, m.GramId, 50, 0, 46.25m, 700, 3237.5m) });

        var updated = sales.GetVoucherByNumber(no);
        // The Id is unchanged, so the existing voucher was updated rather than a new one created.
        Assert.Equal(id, updated.Id);
        Assert.Equal(m.Silver.Id, updated.Details!.Single().ProductId);
        Assert.Equal((3237.5m, 0m, 46.25m), (updated.TotalAmount, updated.TotalFineGold, updated.TotalFineSilver));
        // The sold quantity reflects only the replacing 50 g line.
        Assert.Equal(50m, sales.GetSoldQty(no, m.Silver.Id));

        sales.DeleteVoucher(id);
        // After the delete, lookup by number finds nothing, the voucher has no lines, and its
        // number is no longer returned as a previous voucher.
        Assert.Null(sales.GetVoucherByNumber(no));
        Assert.Empty(sales.GetProductsByInvoice(no));
        Assert.NotEqual(no, sales.GetPreviousVoucherNo(no + 1));
    }
}
