/*
 * Exercises the stock and daily-transaction reports end to end. Each test creates its own
 * products, customers and vouchers through services resolved from a fresh DI scope. It then reads
 * the results either from a report screen's bound grid or straight from the report service.
 * Product and customer names carry random hex suffixes, so a test can pick out its own rows by
 * name among rows left by other tests. Each screen is shown and Application.DoEvents is pumped
 * before its grid's DataSource is read.
 */
using DataAccessLayer.Models;
using GoldSmith.Core;
using Microsoft.Extensions.DependencyInjection;
using ServiceAccessLayer.Interfaces;

namespace GoldSmith.Tests;

/// <summary>
/// Places the class in the xUnit "app" collection, so these tests share one AppFixture instance and
/// do not run in parallel with other classes in that collection.
/// </summary>
[Collection("app")]
public class ReportTests
{
    private readonly AppFixture _app;

    public ReportTests(AppFixture app) => _app = app;

    /// <summary>
    /// GetRequiredService throws when T is not registered rather than returning null, so a missing
    /// registration fails the test at once.
    /// </summary>
    private T Get<T>(IServiceScope scope) where T : notnull => scope.ServiceProvider.GetRequiredService<T>();

    /// <summary>
    /// Creates a new gold product group and one 22K product in it, using the first unit and the
    /// first HSN entry the product service lists. group.Id is read after CreateProductGroup
    /// returns, so the test relies on that call filling in the new id.
    /// </summary>
    private Products AddProduct(IServiceScope scope)
    {
        var products = Get<IProductService>(scope);
        var group = new ProductGroups { Name = "Gold " + Guid.NewGuid().ToString("N").Substring(0, 8), MetalType = "Gold" };
        Get<IProductGroupService>(scope).CreateProductGroup(group);
        var product = new Products
        {
            Name = "Ring " + Guid.NewGuid().ToString("N").Substring(0, 12), Grade = "22K", ProductGroupId = group.Id,
            UnitId = products.GetUnits().First().Id, HSNId = products.GetHSNDetails().First().Id
        };
        products.AddProduct(product);
        return product;
    }

    /// <summary>
    /// Saves one opening voucher under the next free number, with one detail per tuple and SN
    /// numbered from 1 in argument order. Gross weight equals net weight, and touch and rate are
    /// fixed. The voucher number is returned so a caller can save over the same voucher again.
    /// </summary>
    private static int AddOpening(IServiceScope scope, DateTime date, params (Products Product, decimal NetWt, decimal FineGold)[] lines)
    {
        var service = scope.ServiceProvider.GetRequiredService<IOpeningVoucherService>();
        var voucher = new OpeningVoucher { VoucherNo = service.GenerateNextVoucherNo(), VoucherDate = date };
        service.SaveVoucher(voucher, lines.Select((l, i) => new OpeningVoucherDetail
        {
            SN = i + 1, ProductId = l.Product.Id, ProductGroupId = l.Product.ProductGroupId, UnitId = l.Product.UnitId,
            GrossWt = l.NetWt, NetWt = l.NetWt, Tounch = 91.6m, FineGold = l.FineGold, Rate = 6000m
        }).ToList());
        return voucher.VoucherNo;
    }

    /// <summary>
    /// Saves a one-line Sale voucher for the customer and returns the voucher object. Callers later
    /// pass its Id to DeleteVoucher, so SaveVoucher is expected to fill that Id in.
    /// </summary>
    private static SaleProductVoucher AddSale(IServiceScope scope, Accounts customer, DateTime date, Products product, decimal netWt, decimal fineGold)
    {
        var service = scope.ServiceProvider.GetRequiredService<ISaleProductVoucherService>();
        var voucher = new SaleProductVoucher { VoucherNo = service.GenerateNextVoucherNo(), VoucherDate = date, AccountId = customer.Id, TransactionType = "Sale" };
        service.SaveVoucher(voucher, new List<SaleProductVoucherDetail>
        {
            new SaleProductVoucherDetail { SN = 1, ProductId = product.Id, ProductGroupId = product.ProductGroupId, UnitId = product.UnitId,
                                           GrossWt = netWt, NetWt = netWt, Tounch = 91.6m, FineGold = fineGold, Rate = 6000m }
        });
        return voucher;
    }

    private Accounts AddCustomer(IServiceScope scope)
    {
        var customer = new Accounts { Name = "Customer " + Guid.NewGuid().ToString("N").Substring(0, 12), Category = "Customer" };
        Get<IAccountService>(scope).AddAccount(customer);
        return customer;
    }

    [Fact]
    public void StockReportShowsOpeningSoldAndRemainingPerProduct()
    {
        AppSession.UserId = 1;
        using var scope = _app.Scope();
        var ring = AddProduct(scope);
        var chain = AddProduct(scope);
        AddOpening(scope, DateTime.Today.AddDays(-5), (ring, 10m, 9.16m), (chain, 20m, 18.32m));
        AddSale(scope, AddCustomer(scope), DateTime.Today.AddDays(-1), ring, 4m, 3.664m);

        // The screen is resolved from the same scope as the data, then shown, and DoEvents lets
        // queued UI work run before the grid is inspected.
        using var screen = Get<OpeningStockReport>(scope);
        screen.Show();
        Application.DoEvents();
        var grid = (DataGridView)screen.Controls.Find("dgvOpeningStock", true).Single();
        // ToDictionary throws on a duplicate key, so this relies on every product name in the grid
        // being unique.
        var rows = ((List<ProductStockSummary>)grid.DataSource).ToDictionary(r => r.ProductName);

        var r1 = rows[ring.Name];
        // Ring: opening 10 / 9.16 less the sale of 4 / 3.664 leaves 6 / 5.496, and Date is the day
        // of that sale.
        Assert.Equal((10m, 9.16m, 4m, 3.664m, 6m, 5.496m, DateTime.Today.AddDays(-1)),
            (r1.OpeningNetWt, r1.OpeningFineGold, r1.SaleNetWt, r1.SaleFineGold, r1.NetWtRemaining, r1.FineGoldRemaining, r1.Date));
        var r2 = rows[chain.Name];
        // The chain has no sale, so its sale net weight is 0 and what remains equals its opening
        // 20 / 18.32.
        Assert.Equal((20m, 0m, 20m, 18.32m), (r2.OpeningNetWt, r2.SaleNetWt, r2.NetWtRemaining, r2.FineGoldRemaining));
    }

    [Fact]
    public void StockSummaryKeepsToDatesTargetProductAndLiveLines()
    {
        AppSession.UserId = 1;
        using var scope = _app.Scope();
        var opening = Get<IOpeningVoucherService>(scope);
        var ring = AddProduct(scope);
        var other = AddProduct(scope);
        var customer = AddCustomer(scope);
        var day = DateTime.Today.AddDays(-20);

        // An opening voucher saved twice: the first lines are marked deleted and left out.
        int openingNo = AddOpening(scope, day, (ring, 5m, 4m));
        // Saving again under openingNo replaces the 5 / 4 line with 10 / 9, and only the newer
        // figures may count.
        opening.SaveVoucher(new OpeningVoucher { VoucherNo = openingNo, VoucherDate = day }, new List<OpeningVoucherDetail>
        {
            new OpeningVoucherDetail { SN = 1, ProductId = ring.Id, ProductGroupId = ring.ProductGroupId, UnitId = ring.UnitId,
                                       GrossWt = 10m, NetWt = 10m, Tounch = 91.6m, FineGold = 9m, Rate = 6000m }
        });
        AddOpening(scope, day.AddDays(10), (ring, 100m, 90m));                 // after the end date
        AddSale(scope, customer, day.AddDays(-1), ring, 1m, 1m);                // before the start date
        AddSale(scope, customer, day.AddDays(10), ring, 1m, 1m);                // after the end date
        AddSale(scope, customer, day.AddDays(2).AddHours(15), ring, 2m, 1.8m);  // on the end date, in the afternoon
        // Dated inside the range but deleted straight after saving, so its 3 / 2.7 must not be
        // counted.
        var deleted = AddSale(scope, customer, day.AddDays(1), ring, 3m, 2.7m);
        Get<ISaleProductVoucherService>(scope).DeleteVoucher(deleted.Id);

        // The range is day to day+2, filtered to the ring. The sale at 15:00 on day+2 still
        // counts, so the end date covers that whole day. Expected: 10 - 2 = 8 net and 9 - 1.8 =
        // 7.2 fine.
        var rows = opening.GetProductStockSummary(day, day.AddDays(2), ring.Id);

        var row = Assert.Single(rows);
        Assert.Equal((ring.Name, 10m, 9m, 2m, 1.8m, 8m, 7.2m, day.AddDays(2).AddHours(15)),
            (row.ProductName, row.OpeningNetWt, row.OpeningFineGold, row.SaleNetWt, row.SaleFineGold, row.NetWtRemaining, row.FineGoldRemaining, row.Date));
        // With no product filter, a product with no opening line, such as other, still appears
        // with an opening of zero.
        Assert.Contains(opening.GetProductStockSummary(day, day.AddDays(2)), r => r.ProductName == other.Name && r.OpeningNetWt == 0m);
    }

    [Fact]
    public void DailyTransactionsFilterByDatesTypeCustomerAndInvoice()
    {
        AppSession.UserId = 1;
        using var scope = _app.Scope();
        var ring = AddProduct(scope);
        var customer = AddCustomer(scope);
        var day = DateTime.Today.AddDays(-3);
        var sale = AddSale(scope, customer, day, ring, 2m, 1.8m);
        // Dated 30 days earlier, so it falls outside a day-only range but inside the wider range
        // checked further down.
        AddSale(scope, customer, day.AddDays(-30), ring, 1m, 0.9m);
        var purchases = Get<IPurchaseProductVoucherService>(scope);
        var purchase = new PurchaseProductVoucher { VoucherNo = purchases.GenerateNextVoucherNo(), VoucherDate = day, AccountId = customer.Id, CurrentBalanceType = "Cr" };
        purchases.SaveVoucher(purchase, new List<PurchaseProductVoucherDetail>
        {
            new PurchaseProductVoucherDetail { SN = 1, ProductId = ring.Id, ProductGroupId = ring.ProductGroupId, UnitId = ring.UnitId,
                                               GrossWt = 5m, NetWt = 5m, Tounch = 91.6m, FineGold = 4.58m, Rate = 6000m }
        });

        using var screen = Get<DailyTransactionReport>(scope);
        screen.Show();
        Application.DoEvents();
        var shown = (List<DailyTransaction>)((DataGridView)screen.Controls.Find("dgvDailyTransaction", true).Single()).DataSource;
        // With no filters touched, the screen's first load already lists this sale.
        Assert.Contains(shown, t => t.CustomerName == customer.Name && t.TransactionType == "Sale");

        var service = Get<IDailyTransactionService>(scope);
        // From and to are both day, type and invoice are null, and the filter is the customer's
        // name. Only this customer's sale and purchase on that day should come back.
        var ours = service.GetDailyTransactions(day, day, null, customer.Name, null);
        // Ordering by type descending puts "Sale" before "Purchase". InvoiceNumber is the voucher
        // number as text.
        Assert.Equal(new[] { ("Sale", sale.VoucherNo.ToString(), ring.Name), ("Purchase", purchase.VoucherNo.ToString(), ring.Name) },
            ours.Select(t => (t.TransactionType, t.InvoiceNumber, t.ItemName)).OrderByDescending(t => t.TransactionType).ToArray());
        Assert.All(ours, t => Assert.Equal(day, t.Date));
        Assert.Equal(new[] { "Purchase" }, service.GetDailyTransactions(day, day, "Purchase", customer.Name, null).Select(t => t.TransactionType));
        Assert.Contains(service.GetDailyTransactions(day, day, "Sale", null, sale.VoucherNo.ToString()), t => t.CustomerName == customer.Name);
        // Widening the start to day-30 adds the older sale, so there are 2 sales.
        Assert.Equal(2, service.GetDailyTransactions(day.AddDays(-30), day, "Sale", customer.Name, null).Count);
        Assert.Contains(customer.Name, service.GetCustomerNames());
        Assert.Contains(sale.VoucherNo.ToString(), service.GetInvoiceNumbers());
        // The earliest transaction date is at most the oldest sale added here.
        Assert.True(service.GetTransactionDateRange().minDate <= day.AddDays(-30));
    }

    [Fact]
    public void DailyTransactionsShowEachLineOfAnInvoiceWithItsOwnFiguresAndLeaveOutDeletedVouchers()
    {
        AppSession.UserId = 1;
        using var scope = _app.Scope();
        var ring = AddProduct(scope);
        var anklet = AddProduct(scope);
        var customer = AddCustomer(scope);
        var day = DateTime.Today.AddDays(-2);
        var sales = Get<ISaleProductVoucherService>(scope);
        // One voucher holds a ring line (fine gold 9.16 at rate 6000) and an anklet line (fine
        // silver 40 at rate 90). Neither line sets Amount.
        sales.SaveVoucher(new SaleProductVoucher { VoucherNo = sales.GenerateNextVoucherNo(), VoucherDate = day, AccountId = customer.Id, TransactionType = "Sale" },
            new List<SaleProductVoucherDetail>
            {
                new SaleProductVoucherDetail { SN = 1, ProductId = ring.Id, ProductGroupId = ring.ProductGroupId, UnitId = ring.UnitId,
                                               GrossWt = 10m, NetWt = 10m, Tounch = 91.6m, FineGold = 9.16m, Rate = 6000m },
                new SaleProductVoucherDetail { SN = 2, ProductId = anklet.Id, ProductGroupId = anklet.ProductGroupId, UnitId = anklet.UnitId,
                                               GrossWt = 50m, NetWt = 50m, Tounch = 80m, FineSilver = 40m, Rate = 90m }
            });
        // A second sale for the same customer on the same day, deleted at once; none of its
        // figures may show.
        sales.DeleteVoucher(AddSale(scope, customer, day, ring, 5m, 4.58m).Id);

        using var screen = Get<DailyTransactionReport>(scope);
        screen.Show();
        Application.DoEvents();
        ((ComboBox)screen.Controls.Find("cmbbxCustomerName", true).Single()).Text = customer.Name;
        ((Button)screen.Controls.Find("btnSearch", true).Single()).PerformClick();

        // Read after the customer-name filter is set and Search is clicked.
        var shown = (List<DailyTransaction>)((DataGridView)screen.Controls.Find("dgvDailyTransaction", true).Single()).DataSource;
        // Each line is its own row, with amounts of 9.16 × 6000 = 54960 and 40 × 90 = 3600. A null
        // figure becomes -1, which matches no expected value.
        Assert.Equal(new[] { (ring.Name, 54960m, 9.16m, 0m), (anklet.Name, 3600m, 0m, 40m) },
            shown.Select(t => (t.ItemName, t.Amount ?? -1, t.FineGold ?? -1, t.FineSilver ?? -1)).OrderByDescending(t => t.Item2).ToArray());
        // 54960 + 3600 = 58560, formatted with N2 in the current culture; the deleted 5 g sale
        // adds nothing.
        Assert.Equal($"Total Amount: {58560m:N2}", screen.Controls.Find("lblTotalAmount", true).Single().Text);
    }
}
