/*
 * Builds a daily transaction report from sale and purchase vouchers through an Entity Framework
 * context. GetDailyTransactions turns each non-deleted detail line of either voucher kind into a
 * DailyTransaction row, merges the two queries, adds optional filters and runs the whole query
 * once, newest first. The other methods supply filter choices: account names, voucher numbers and
 * the span of voucher dates. Every method reads through the one injected context and keeps no
 * other state.
 */
using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using Microsoft.EntityFrameworkCore;
using ServiceAccessLayer.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServiceAccessLayer.Services
{
    public class DailyTransactionService : IDailyTransactionService
    {
        private readonly ApplicationDbContext _context;

        public DailyTransactionService(ApplicationDbContext context)
        {
            _context = context;
        }

        public List<DailyTransaction> GetDailyTransactions(
            DateTime startDate,
            DateTime endDate,
            string transactionType,
            string customerName,
            string invoiceNumber
        )
        {
            // Each detail line becomes its own row, so a voucher with three lines gives three rows
            // with the same invoice number. A row is dropped if either its voucher or its detail
            // is flagged deleted. Null fine weights become 0, and a missing product gives an empty
            // item name.
            var salesQuery = from v in _context.SaleProductVoucher
                             join d in _context.SaleProductVoucherDetail on v.Id equals d.VoucherId
                             join a in _context.Accounts on v.AccountId equals a.Id
                             where !v.IsDeleted && !d.IsDeleted
                             select new DailyTransaction
                             {
                                 InvoiceNumber = v.VoucherNo.ToString(),
                                 Date = v.VoucherDate,
                                 CustomerName = a.Name,
                                 Amount = d.Amount,
                                 FineGold = d.FineGold ?? 0,
                                 FineSilver = d.FineSilver ?? 0,
                                 ItemName = d.Product != null ? d.Product.Name : "",
                                 TransactionType = "Sale"
                             };

            var purchasesQuery = from v in _context.PurchaseProductVoucher
                                 join d in _context.PurchaseProductVoucherDetail on v.Id equals d.VoucherId
                                 join a in _context.Accounts on v.AccountId equals a.Id
                                 where !v.IsDeleted && !d.IsDeleted
                                 select new DailyTransaction
                                 {
                                     InvoiceNumber = v.VoucherNo.ToString(),
                                     Date = v.VoucherDate,
                                     CustomerName = a.Name,
                                     Amount = d.Amount,
                                     FineGold = d.FineGold ?? 0,
                                     FineSilver = d.FineSilver ?? 0,
                                     ItemName = d.Product != null ? d.Product.Name : "",
                                     TransactionType = "Purchase"
                                 };

            // Concat keeps identical rows from both tables. Nothing runs yet, so the filters below
            // become part of the same database query.
            var transactions = salesQuery.Concat(purchasesQuery);

            // Date filter
            transactions = transactions.Where(x => x.Date >= startDate && x.Date < endDate.AddDays(1));

            // The date filter above ends just before the day after endDate, so that whole day
            // counts. With startDate 1 Mar and endDate 3 Mar, a voucher at 3 Mar 18:00 is kept.
            // Null or empty filter arguments are skipped.
            if (!string.IsNullOrEmpty(transactionType))
            {
                // The type must match exactly; anything other than "Sale" or "Purchase" returns an
                // empty list.
                transactions = transactions.Where(x => x.TransactionType == transactionType);
            }
            if (!string.IsNullOrEmpty(customerName))
            {
                // Partial match, so "Ram" also finds longer names that contain it.
                transactions = transactions.Where(x => x.CustomerName.Contains(customerName));
            }
            if (!string.IsNullOrEmpty(invoiceNumber))
            {
                transactions = transactions.Where(x => x.InvoiceNumber.Contains(invoiceNumber));
            }

            return transactions.OrderByDescending(x => x.Date).ToList();
        }

        public List<string> GetCustomerNames()
        {
            // Covers every account, including accounts with no vouchers.
            return _context.Accounts.Select(a => a.Name).Distinct().OrderBy(a => a).ToList();
        }
        public List<string> GetInvoiceNumbers()
        {
            // Union already removes a number used by both a sale and a purchase. Sorting is by
            // text, so "10" comes before "9".
            return _context.SaleProductVoucher
                .Select(x => x.VoucherNo.ToString())
            .Union(
                _context.PurchaseProductVoucher
                    .Select(x => x.VoucherNo.ToString())
            )
            .Distinct()
            .OrderBy(x => x)
            .ToList();
        }
        public (DateTime minDate, DateTime maxDate) GetTransactionDateRange()
        {
            var saleDates = _context.SaleProductVoucher.Where(x => x.VoucherDate > new DateTime(1753, 1, 1)).Select(x => x.VoucherDate);
            var purchaseDates = _context.PurchaseProductVoucher.Where(x => x.VoucherDate > new DateTime(1753, 1, 1)).Select(x => x.VoucherDate);
            var allDates = saleDates.Union(purchaseDates);
            // With no dates after the cutoff, both ends fall back to today. Min and Max then each
            // run as a separate query.
            if (!allDates.Any())
                return (DateTime.Today, DateTime.Today);
            var minDate = allDates.Min();
            var maxDate = allDates.Max();
            return (minDate, maxDate);
        }
    }
}
