/*
 * Checks the ledger report end to end. Each test makes a fresh account through IAccountService,
 * posts vouchers of each kind against it through that kind's own service, and asks ILedgerService
 * for a summary (no account id) and a detail (with the account id) over a date range. All calls in
 * a test go through one scope from the shared AppFixture, so the services share that scope's
 * ApplicationDbContext. Account names carry a GUID, and the second test's category does too, so
 * rows left by other tests in the same database cannot match the filters.
 */
using DataAccessLayer.Models;
using Microsoft.Extensions.DependencyInjection;
using ServiceAccessLayer.Interfaces;

namespace GoldSmith.Tests;

/// <summary>
/// Every class in the "app" collection shares the one AppFixture, and xUnit does not run tests of
/// one collection in parallel, so these tests take turns on the same database.
/// </summary>
[Collection("app")]
public class LedgerTests
{
    /// <summary>
    /// A fixed base date: each voucher is placed on an offset from it, so the report periods below
    /// cover exactly the intended vouchers.
    /// </summary>
    private static readonly DateTime Day = new DateTime(2025, 3, 10);
    private readonly AppFixture _app;

    public LedgerTests(AppFixture app) => _app = app;

    [Fact]
    public void SummaryAndDetailShowTheSavedVouchersWithRunningBalance()
    {
        using var scope = _app.Scope();
        var sp = scope.ServiceProvider;
        // A "Dr" opening counts as a positive balance, so the detail starts at 1000. The second
        // test's "Cr" opening counts as negative.
        var account = NewAccount(sp, 1000, "Dr", "Customer");
        Sale(sp, account, Day, 500);
        Purchase(sp, account, Day.AddDays(1), 300);
        Payment(sp, account, Day.AddDays(2), 200, 0);
        Receipt(sp, account, Day.AddDays(3), 0, 100);
        Transfer(sp, account, Day.AddDays(4), 50, 0);
        Contra(sp, account, Day.AddDays(5), 0, 30);
        var ledger = sp.GetRequiredService<ILedgerService>();

        // With no account id, the report gives one "Summary" row per account; Single picks out
        // this account's row. Debits are 500 + 200 + 50 = 750, credits are 300 + 100 + 30 = 430,
        // and the balance is 1000 + 750 − 430 = 1320.
        var summary = Assert.Single(ledger.GetLedgerReport(Day, Day.AddDays(5), null, null), r => r.LedgerId == account.Id);
        Assert.Equal(("Summary", 750m, 430m, 1320m), (summary.TransactionType, summary.DebitAmount, summary.CreditAmount, summary.Balance));

        var detail = ledger.GetLedgerReport(Day, Day.AddDays(5), account.Id, null);
        // The detail starts with the "Opening" row, then gives one row per voucher in date order.
        Assert.Equal(new[] { "Opening", "Sale", "Purchase", "Payment", "Receipt", "Transfer", "Contra" }, detail.Select(r => r.TransactionType));
        // Running balance: 1000, +500 sale, −300 purchase, +200 payment debit, −100 receipt
        // credit, +50 transfer debit, −30 contra credit.
        Assert.Equal(new[] { 1000m, 1500m, 1200m, 1400m, 1300m, 1350m, 1320m }, detail.Select(r => r.Balance));
        // Each voucher row carries its source voucher number as its reference text. Skip(1) leaves
        // out the Opening row, which has no voucher.
        Assert.All(detail.Skip(1), r => Assert.Equal(r.SourceVoucherNo.ToString(), r.ReferenceNo));
    }

    [Fact]
    public void PeriodBoundsBalanceTypeDeletedVouchersAndCategory()
    {
        using var scope = _app.Scope();
        var sp = scope.ServiceProvider;
        // A category of its own, so the summary filtered by it can hold only this account.
        var category = "Supplier " + Guid.NewGuid().ToString("N");
        var account = NewAccount(sp, 400, "Cr", category);
        var other = NewAccount(sp, 0, "Dr", "Customer");
        // The report period is Day to Day + 5, so each voucher below is dated just outside it,
        // inside it, or deleted.
        Sale(sp, account, Day.AddDays(-1), 100);               // before the period: carried into the opening
        // 18:00 on the last day must still count, so the report's upper bound has to take in the
        // whole last day, not only its midnight.
        Sale(sp, account, Day.AddDays(5).AddHours(18), 70);    // on the last day, late: inside
        Sale(sp, account, Day.AddDays(6), 999);                // after the period
        // Sale returns the voucher, so its Id can be handed to DeleteVoucher.
        var deleted = Sale(sp, account, Day.AddDays(1), 888);
        sp.GetRequiredService<ISaleProductVoucherService>().DeleteVoucher(deleted.Id);
        // Payment returns the voucher number, which DeleteVoucherEntries takes.
        var payment = Payment(sp, account, Day.AddDays(2), 777, 0);
        sp.GetRequiredService<IPaymentVoucherService>().DeleteVoucherEntries(payment);
        var ledger = sp.GetRequiredService<ILedgerService>();

        var detail = ledger.GetLedgerReport(Day, Day.AddDays(5), account.Id, null);
        Assert.Equal(new[] { "Opening", "Sale" }, detail.Select(r => r.TransactionType));
        // The 400 Cr opening is −400. The earlier 100 sale moves it to −300, and the late-day 70
        // brings it to −230. The 999, 888 and 777 amounts leave no trace.
        Assert.Equal(new[] { -300m, -230m }, detail.Select(r => r.Balance));

        var summary = Assert.Single(ledger.GetLedgerReport(Day, Day.AddDays(5), null, category));
        Assert.Equal((account.Id, 70m, 0m, -230m), (summary.LedgerId, summary.DebitAmount, summary.CreditAmount, summary.Balance));
        // The other account is in "Customer", so asking for it under this category gives no rows
        // at all.
        Assert.Empty(ledger.GetLedgerReport(Day, Day.AddDays(5), other.Id, category));
    }

    /// <summary>
    /// Account.Id is read by callers after AddAccount, so the save is expected to fill it in.
    /// </summary>
    private static Accounts NewAccount(IServiceProvider sp, decimal opening, string balanceType, string category)
    {
        var account = new Accounts { Name = "Ledger " + Guid.NewGuid().ToString("N"), Category = category, OpeningBalance = opening, BalanceType = balanceType };
        sp.GetRequiredService<IAccountService>().AddAccount(account);
        return account;
    }

    /// <summary>
    /// The whole amount goes on a single detail line, and the report shows it as the sale's debit.
    /// </summary>
    private static SaleProductVoucher Sale(IServiceProvider sp, Accounts account, DateTime date, decimal amount)
    {
        var service = sp.GetRequiredService<ISaleProductVoucherService>();
        // TransactionType "Sale" is the text the detail rows show for this voucher.
        var voucher = new SaleProductVoucher { VoucherNo = service.GenerateNextVoucherNo(), VoucherDate = date, AccountId = account.Id, TransactionType = "Sale" };
        service.SaveVoucher(voucher, new List<SaleProductVoucherDetail> { new SaleProductVoucherDetail { Amount = amount } });
        return voucher;
    }

    private static void Purchase(IServiceProvider sp, Accounts account, DateTime date, decimal amount)
    {
        var service = sp.GetRequiredService<IPurchaseProductVoucherService>();
        var voucher = new PurchaseProductVoucher { VoucherNo = service.GenerateNextVoucherNo(), VoucherDate = date, AccountId = account.Id, CurrentBalanceType = "Dr" };
        service.SaveVoucher(voucher, new List<PurchaseProductVoucherDetail> { new PurchaseProductVoucherDetail { Amount = amount } });
    }

    /// <summary>
    /// The one entry carries both debit and credit as given; the callers pass one of them as zero.
    /// </summary>
    private static int Payment(IServiceProvider sp, Accounts account, DateTime date, decimal debit, decimal credit)
    {
        var service = sp.GetRequiredService<IPaymentVoucherService>();
        var voucher = new PaymentVouchers { VoucherNo = service.GetNextVoucherNo(), Date = date, Series = "Main" };
        service.SaveVoucher(voucher, new List<PaymentVoucherEntries> { new PaymentVoucherEntries { Type = "Dr", AccountId = account.Id, Debit = debit, Credit = credit } });
        return voucher.VoucherNo;
    }

    private static void Receipt(IServiceProvider sp, Accounts account, DateTime date, decimal debit, decimal credit)
    {
        // Receipt vouchers go through IVoucherService and the plain Vouchers entity.
        var service = sp.GetRequiredService<IVoucherService>();
        var voucher = new Vouchers { VoucherNo = service.GetNextVoucherNo(), Date = date, Series = "Main", CommonNarration = "", Status = "Saved" };
        service.SaveVoucher(voucher, new List<VoucherEntries> { new VoucherEntries { Type = "Cr", AccountId = account.Id, Debit = debit, Credit = credit } });
    }

    private static void Transfer(IServiceProvider sp, Accounts account, DateTime date, decimal debit, decimal credit)
    {
        var service = sp.GetRequiredService<ITransferVoucherService>();
        var voucher = new TransferVouchers { VoucherNo = service.GetNextVoucherNo(), Date = date, Series = "Main", CommonNarration = "", Status = "Saved" };
        service.SaveVoucher(voucher, new List<TransferVoucherEntries> { new TransferVoucherEntries { Type = "Dr", AccountId = account.Id, SubAccount = "", Debit = debit, Credit = credit } });
    }

    private static void Contra(IServiceProvider sp, Accounts account, DateTime date, decimal debit, decimal credit)
    {
        var service = sp.GetRequiredService<IContraVoucherService>();
        // The header totals repeat the single entry's debit and credit.
        var voucher = new ContraVouchers { VoucherNo = service.GetNextVoucherNo(), Date = date, Series = "Contra", TotalDebit = debit, TotalCredit = credit };
        service.SaveVoucher(voucher, new List<ContraVoucherEntries> { new ContraVoucherEntries { Type = "Cr", AccountId = account.Id, Narration = "", Debit = debit, Credit = credit } });
    }
}
