/*
 * Builds account ledger reports with Entity Framework Core. It lists non-deleted accounts,
 * optionally filtered by category, and gathers dated movements from sale, purchase, payment,
 * receipt, transfer and contra records up to an end date. GetLedgerReport splits each account's
 * movements into those before the period, which fold into an opening balance, and those inside it.
 * With no ledger id it returns one summary row per account; with one it returns an opening row
 * followed by each period movement with its running balance. Balances use debit-positive signs
 * throughout.
 */
using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using Microsoft.EntityFrameworkCore;
using ServiceAccessLayer.Interfaces;

namespace ServiceAccessLayer.Services;

public class LedgerService : ILedgerService
{
    private readonly ApplicationDbContext _context;

    public LedgerService(ApplicationDbContext context)
    {
        _context = context;
    }

    /// <summary>
    /// Leaves out soft-deleted accounts and sorts the rest alphabetically by Name.
    /// </summary>
    public List<Accounts> GetAllLedgers()
    {
        return _context.Accounts
            .Where(x => x.IsDeleted == false)
            .OrderBy(x => x.Name)
            .ToList();
    }

    /// <summary>
    /// A null, empty or whitespace type applies no category filter, so the result matches
    /// GetAllLedgers; otherwise Category must equal the given value.
    /// </summary>
    public List<Accounts> GetLedgersByType(string ledgerType)
    {
        var query = _context.Accounts.Where(x => x.IsDeleted == false);

        if (!string.IsNullOrWhiteSpace(ledgerType))
        {
            query = query.Where(x => x.Category == ledgerType);
        }

        return query
            .OrderBy(x => x.Name)
            .ToList();
    }

    public List<LedgerReportModel> GetLedgerReport(DateTime fromDate, DateTime toDate, int? ledgerId, string ledgerType)
    {
        // Truncating to midnight places every movement dated on fromDate, whatever its time,
        // inside the period.
        var from = fromDate.Date;
        // If the given ledger id is deleted or outside the requested type, no account survives and
        // the report comes back empty.
        var accounts = GetLedgersByType(ledgerType)
            .Where(x => ledgerId == null || x.Id == ledgerId)
            .ToList();
        // The bound is exclusive midnight after toDate: toDate 10 Mar 15:30 gives 11 Mar 00:00, so
        // all of 10 Mar is included. There is no lower bound, because earlier history is needed
        // for the opening balance.
        var transactions = GetTransactions(toDate.Date.AddDays(1), ledgerId);
        var report = new List<LedgerReportModel>();

        foreach (var account in accounts)
        {
            // LINQ OrderBy is stable, so movements on the same date keep the source order from
            // GetTransactions, and own.Last() is the latest movement.
            var own = transactions.Where(t => t.AccountId == account.Id).OrderBy(t => t.Date).ToList();
            var period = own.Where(t => t.Date >= from).ToList();

            // Debit balances are positive, credit balances negative.
            decimal balance = (account.OpeningBalance ?? 0) * (IsCredit(account.BalanceType) ? -1 : 1)
                + own.Where(t => t.Date < from).Sum(t => t.DebitAmount - t.CreditAmount);

            if (ledgerId == null)
            {
                // Balance here is the closing figure, opening plus the period's net. The day count
                // runs from today back to the account's latest movement at any date, and is 0 when
                // the account has none.
                report.Add(new LedgerReportModel
                {
                    AccountId = account.Id,
                    LedgerId = account.Id,
                    LedgerName = account.Name,
                    Date = toDate.Date,
                    TransactionType = "Summary",
                    DebitAmount = period.Sum(t => t.DebitAmount),
                    CreditAmount = period.Sum(t => t.CreditAmount),
                    Balance = balance + period.Sum(t => t.DebitAmount - t.CreditAmount),
                    DaysSinceLastTransaction = own.Count > 0 ? (DateTime.Today - own.Last().Date.Date).Days : 0
                });
                // Summary mode skips the opening row and the individual movement rows.
                continue;
            }

            // Carries no amounts, only the balance brought forward to the start date.
            report.Add(new LedgerReportModel
            {
                AccountId = account.Id,
                LedgerId = account.Id,
                LedgerName = account.Name,
                Date = from,
                TransactionType = "Opening",
                Description = "Opening Balance",
                Balance = balance
            });

            foreach (var t in period)
            {
                balance += t.DebitAmount - t.CreditAmount;
                // Each period row is the object built by GetTransactions, filled in with the
                // running total and then added to the report.
                t.Balance = balance;
                t.LedgerName = account.Name;
                // Counted from today, not from toDate.
                t.DaysSinceLastTransaction = (DateTime.Today - t.Date.Date).Days;
                report.Add(t);
            }
        }

        return report;
    }

    /// <summary>
    /// Only a "Cr" prefix in any letter case marks a credit account; null or any other text is
    /// treated as debit.
    /// </summary>
    private static bool IsCredit(string? balanceType)
    {
        return balanceType != null && balanceType.StartsWith("Cr", StringComparison.OrdinalIgnoreCase);
    }

    // Every saved movement of the ledger(s) before the end date: sales debit the account,
    // purchases credit it, voucher lines carry their own debit and credit.
    private List<LedgerReportModel> GetTransactions(DateTime endDate, int? ledgerId)
    {
        // Each source is materialised separately, one query per voucher kind. The amount falls
        // back from FinalAmount to TotalAmount, then to 0.
        var sales = _context.SaleProductVoucher
            .Where(v => !v.IsDeleted && v.VoucherDate < endDate && (ledgerId == null || v.AccountId == ledgerId))
            .Select(v => new LedgerReportModel
            {
                AccountId = v.AccountId, LedgerId = v.AccountId, Date = v.VoucherDate, TransactionType = "Sale",
                ReferenceNo = v.VoucherNo.ToString(), DebitAmount = v.FinalAmount ?? v.TotalAmount ?? 0,
                FineGold = v.TotalFineGold ?? 0, FineSilver = v.TotalFineSilver ?? 0,
                SourceVoucherNo = v.VoucherNo, SourceVoucherId = v.Id
            })
            .ToList();

        // Uses the same fallback as sales but fills CreditAmount instead.
        var purchases = _context.PurchaseProductVoucher
            .Where(v => !v.IsDeleted && v.VoucherDate < endDate && (ledgerId == null || v.AccountId == ledgerId))
            .Select(v => new LedgerReportModel
            {
                AccountId = v.AccountId, LedgerId = v.AccountId, Date = v.VoucherDate, TransactionType = "Purchase",
                ReferenceNo = v.VoucherNo.ToString(), CreditAmount = v.FinalAmount ?? v.TotalAmount ?? 0,
                FineGold = v.TotalFineGold ?? 0, FineSilver = v.TotalFineSilver ?? 0,
                SourceVoucherNo = v.VoucherNo, SourceVoucherId = v.Id
            })
            .ToList();

        // Excludes an entry when either the entry or its parent voucher is soft-deleted; the date
        // and voucher number come from the parent.
        var payments = _context.PaymentVoucherEntries
            .Where(e => !e.IsDeleted && !e.PaymentVouchers!.IsDeleted && e.PaymentVouchers.Date < endDate
                && (ledgerId == null || e.AccountId == ledgerId))
            .Select(e => new LedgerReportModel
            {
                AccountId = e.AccountId, LedgerId = e.AccountId, Date = e.PaymentVouchers!.Date, TransactionType = "Payment",
                ReferenceNo = e.PaymentVouchers.VoucherNo.ToString(), Description = e.Narration,
                DebitAmount = e.Debit, CreditAmount = e.Credit,
                SourceVoucherNo = e.PaymentVouchers.VoucherNo, SourceVoucherId = e.VoucherId
            })
            .ToList();

        // Entries from VoucherEntries are labelled Receipt and filtered the same way as payments.
        var receipts = _context.VoucherEntries
            .Where(e => !e.IsDeleted && !e.Vouchers!.IsDeleted && e.Vouchers.Date < endDate
                && (ledgerId == null || e.AccountId == ledgerId))
            .Select(e => new LedgerReportModel
            {
                AccountId = e.AccountId, LedgerId = e.AccountId, Date = e.Vouchers!.Date, TransactionType = "Receipt",
                ReferenceNo = e.Vouchers.VoucherNo.ToString(), Description = e.Narration,
                DebitAmount = e.Debit, CreditAmount = e.Credit,
                SourceVoucherNo = e.Vouchers.VoucherNo, SourceVoucherId = e.VoucherId
            })
            .ToList();

        // Follows the payment pattern with TransferVoucherEntries as the source.
        var transfers = _context.TransferVoucherEntries
            .Where(e => !e.IsDeleted && !e.TransferVouchers.IsDeleted && e.TransferVouchers.Date < endDate
                && (ledgerId == null || e.AccountId == ledgerId))
            .Select(e => new LedgerReportModel
            {
                AccountId = e.AccountId, LedgerId = e.AccountId, Date = e.TransferVouchers.Date, TransactionType = "Transfer",
                ReferenceNo = e.TransferVouchers.VoucherNo.ToString(), Description = e.Narration,
                DebitAmount = e.Debit, CreditAmount = e.Credit,
                SourceVoucherNo = e.TransferVouchers.VoucherNo, SourceVoucherId = e.VoucherId
            })
            .ToList();

        // Follows the payment pattern with ContraVoucherEntries as the source.
        var contras = _context.ContraVoucherEntries
            .Where(e => !e.IsDeleted && !e.ContraVouchers!.IsDeleted && e.ContraVouchers.Date < endDate
                && (ledgerId == null || e.AccountId == ledgerId))
            .Select(e => new LedgerReportModel
            {
                AccountId = e.AccountId, LedgerId = e.AccountId, Date = e.ContraVouchers!.Date, TransactionType = "Contra",
                ReferenceNo = e.ContraVouchers.VoucherNo.ToString(), Description = e.Narration,
                DebitAmount = e.Debit, CreditAmount = e.Credit,
                SourceVoucherNo = e.ContraVouchers.VoucherNo, SourceVoucherId = e.VoucherId
            })
            .ToList();

        // The concatenation order decides how rows with the same date are ordered after the stable
        // sort in GetLedgerReport.
        return sales.Concat(purchases).Concat(payments).Concat(receipts).Concat(transfers).Concat(contras).ToList();
    }
}
