/*
 * Stores and reads sales vouchers through the shared ApplicationDbContext, matching them by
 * Voucher_InvoiceNo rather than by Id. SaveSalesVoucher creates a voucher with its entries and
 * bill sundries. When a non-deleted voucher with the same number already exists, it instead copies
 * the header fields onto it, flags its live children IsDeleted and adds the supplied children, all
 * in one database transaction. The navigation methods step to the neighbouring non-deleted invoice
 * number, and GetSalesVoucherByNo loads one voucher with both child collections for display.
 * AddSaleVouchers inserts a batch of SaleProductVoucher rows in a single save.
 */
using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using Microsoft.EntityFrameworkCore;
using ServiceAccessLayer.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace ServiceAccessLayer.Services
{
    public class SalesVoucherService : ISalesVoucherService
    {
        private readonly ApplicationDbContext _context;

        public SalesVoucherService(ApplicationDbContext context)
        {
            _context = context;
        }

        // ✅ Get next voucher number (last + 1)
        public int GetNextVoucherNo()
        {
            // Takes the highest invoice number over all rows, soft-deleted ones included, so with
            // 1, 2 and 5 stored it returns 6, and an empty table gives 1. Any() is checked first
            // because Max over an empty set of ints throws.
            return _context.SalesVoucher.Any()
                ? _context.SalesVoucher.Max(v => v.Voucher_InvoiceNo) + 1
                : 1;
        }

        // ✅ Save or update sales voucher with entries and bill sundries
        public void SaveSalesVoucher(SalesVoucher voucher, List<SalesVoucherEntries> entries, List<SalesVoucherBillSundry> billSundries)
        {
            // Flagging the old children and adding the new ones happen in one SaveChanges, and the
            // transaction makes that whole replacement commit or roll back together.
            using var transaction = _context.Database.BeginTransaction();

            try
            {
                // Both Includes load the child collections so the flagging loops below have rows
                // to mark, and only a non-deleted voucher with the same number counts as existing.
                var existing = _context.SalesVoucher
                    .Include(v => v.Entries)
                    .Include(v => v.BillSundries)
                    .FirstOrDefault(v => v.Voucher_InvoiceNo == voucher.Voucher_InvoiceNo && !v.IsDeleted);

                // On update the old child rows stay in the table flagged IsDeleted, and the
                // passed-in lists become the only live children. ToList() takes the filtered set
                // before the flags change.
                if (existing != null)
                {
                    // Update main voucher
                    existing.Date = voucher.Date;
                    existing.AccountId = voucher.AccountId;
                    existing.TotalAmountExclTax = voucher.TotalAmountExclTax;
                    existing.TotalTaxAmount = voucher.TotalTaxAmount;
                    existing.TotalAmountInclTax = voucher.TotalAmountInclTax;
                    existing.FinalTotal = voucher.FinalTotal;
                    existing.Narration = voucher.Narration;

                    // Soft delete existing child entries
                    foreach (var e in existing.Entries.Where(e => !e.IsDeleted).ToList())
                        e.IsDeleted = true;

                    foreach (var s in existing.BillSundries.Where(s => !s.IsDeleted).ToList())
                        s.IsDeleted = true;

                    // Re-add new child entries
                    foreach (var entry in entries)
                    {
                        // The foreign key is set by hand because the child is added through its
                        // own DbSet and not through existing.Entries.
                        entry.SalesVoucherId = existing.Id;
                        _context.SalesVoucherEntries.Add(entry);
                    }

                    foreach (var sundry in billSundries)
                    {
                        sundry.SalesVoucherId = existing.Id;
                        _context.SalesVoucherBillSundry.Add(sundry);
                    }
                }
                else
                {
                    // New voucher
                    voucher.Entries = entries;
                    voucher.BillSundries = billSundries;
                    // For a new voucher the children hang off the navigation properties, so
                    // SaveChanges inserts the header and fills in their foreign keys itself.
                    _context.SalesVoucher.Add(voucher);
                }

                _context.SaveChanges();
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                // Rethrows the original exception after rollback, so the caller still sees the
                // failure.
                throw;
            }
        }

        // ✅ Get previous voucher number
        public int GetPreviousVoucherNo(int currentVoucherNo)
        {
            // Nearest lower non-deleted number, for example 7 when 5 and 7 exist and the current
            // number is 9. FirstOrDefault gives 0 when there is none.
            return _context.SalesVoucher
                .Where(v => !v.IsDeleted && v.Voucher_InvoiceNo < currentVoucherNo)
                .OrderByDescending(v => v.Voucher_InvoiceNo)
                .Select(v => v.Voucher_InvoiceNo)
                .FirstOrDefault();
        }

        // ✅ Get next voucher number by current number
        public int GetNextVoucherNo(int currentVoucherNo)
        {
            // Smallest non-deleted number above the current one, or 0 when none exists.
            return _context.SalesVoucher
                .Where(v => !v.IsDeleted && v.Voucher_InvoiceNo > currentVoucherNo)
                .OrderBy(v => v.Voucher_InvoiceNo)
                .Select(v => v.Voucher_InvoiceNo)
                .FirstOrDefault();
        }

        // ✅ Return full voucher for reload into UI
        public SalesVoucher GetSalesVoucherByNo(int voucherNo)
        {
            // Returns null when no non-deleted voucher has this number. Include loads every child
            // row, flagged or not, so callers see IsDeleted on each.
            return _context.SalesVoucher
                .Include(v => v.Entries)
                .Include(v => v.BillSundries)
                .FirstOrDefault(v => v.Voucher_InvoiceNo == voucherNo && !v.IsDeleted);
        }



        public void AddSaleVouchers(List<SaleProductVoucher> vouchers)
        {
            // Inserts every row in one SaveChanges with no check for existing rows, so each call
            // adds new rows.
            _context.SaleProductVoucher.AddRange(vouchers);
            _context.SaveChanges();
        }



    }

}
