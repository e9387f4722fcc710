/*
 * Stores purchase vouchers keyed by their invoice number and lets callers move between them.
 * GetNextVoucherNo() proposes a fresh number, while the stepping methods jump to the nearest
 * voucher that is not soft-deleted. SavePurchaseVoucher either edits the live voucher that has the
 * same number or inserts a new one, and it replaces the voucher's entry and bill-sundry rows. All
 * of that work runs inside one database transaction.
 */
using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using Microsoft.EntityFrameworkCore;
using ServiceAccessLayer.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace ServiceAccessLayer.Services
{
    public class PurchaseVoucherService : IPurchaseVoucherService
    {
        private readonly ApplicationDbContext _context;

        public PurchaseVoucherService(ApplicationDbContext context)
        {
            _context = context;
        }

        public int GetNextVoucherNo()
        {
            // Takes the highest invoice number over every row, soft-deleted ones included, and
            // adds one, so an empty table gives 1. Any() guards Max, which throws on an empty
            // sequence of non-nullable ints.
            return (_context.PurchaseVoucher.Any() ? _context.PurchaseVoucher.Max(v => v.Voucher_InvoiceNo) : 0) + 1;
        }
        /// <summary>
        /// Returns the smallest live invoice number above currentVoucherNo, or 0 when there is
        /// none; with live numbers 3, 5 and 9 and a current number of 5, it returns 9.
        /// </summary>
        public int GetNextVoucherNo(int currentVoucherNo)
        {
            var nextVoucherNo = _context.PurchaseVoucher
             .Where(v => !v.IsDeleted && v.Voucher_InvoiceNo > currentVoucherNo)
             .OrderBy(v => v.Voucher_InvoiceNo)
             .Select(v => v.Voucher_InvoiceNo)
             .FirstOrDefault();
            return nextVoucherNo;
        }

        /// <summary>
        /// Returns the largest live number below currentVoucherNo, or 0 when there is none; with
        /// live numbers 3, 5 and 9 and a current number of 3, it returns 0.
        /// </summary>
        public int GetPreviousVoucherNo(int currentVoucherNo)
        {
            var previousVoucherNo = _context.PurchaseVoucher
             .Where(v => !v.IsDeleted && v.Voucher_InvoiceNo < currentVoucherNo)
             .OrderByDescending(v => v.Voucher_InvoiceNo)
             .Select(v => v.Voucher_InvoiceNo)
             .FirstOrDefault(); 
            return previousVoucherNo;
        }

        public PurchaseVoucher? GetPurchaseVoucherByNo(int voucherNo)
        {
            return _context.PurchaseVoucher
                           .Include(v => v.Entries)
                           .Include(v => v.BillSundries)
                           .FirstOrDefault(v => v.Voucher_InvoiceNo == voucherNo && !v.IsDeleted);
    
        }

        public void SavePurchaseVoucher(PurchaseVoucher voucher, List<PurchaseVoucherEntries> entries, List<PurchaseVoucherBillSundry> billSundries)
        {
            // The header update, the flagging of old rows and the inserts must commit together or
            // not at all.
            using var transaction = _context.Database.BeginTransaction();
            try{
                var existingVoucher = _context.PurchaseVoucher
                                              .Include(v => v.Entries)
                                              .Include(v => v.BillSundries)
                                              .FirstOrDefault(v => v.Voucher_InvoiceNo == voucher.Voucher_InvoiceNo && !v.IsDeleted);

                // A live voucher with this number is edited in place and keeps its Id. The
                // incoming voucher object is never attached in this branch.
                if (existingVoucher != null)
                {
                    existingVoucher.Date = voucher.Date;
                    existingVoucher.AccountId = voucher.AccountId;
                    existingVoucher.TotalAmountExclTax = voucher.TotalAmountExclTax;
                    existingVoucher.TotalTaxAmount = voucher.TotalTaxAmount;
                    existingVoucher.TotalAmountInclTax = voucher.TotalAmountInclTax;
                    existingVoucher.FinalTotal = voucher.FinalTotal;
                    existingVoucher.Narration = voucher.Narration;

                    // Old lines are flagged IsDeleted rather than removed, so each save adds fresh
                    // rows next to the flagged ones.
                    foreach (var entry in existingVoucher.Entries.Where(e => !e.IsDeleted).ToList())
                        entry.IsDeleted = true;

              
                    foreach (var sundry in existingVoucher.BillSundries.Where(s => !s.IsDeleted).ToList())
                        sundry.IsDeleted = true;

                
                    foreach (var entry in entries)
                    {
                        // New rows are added on their own here, so they need the existing
                        // voucher's key.
                        entry.PurchaseVoucherId = existingVoucher.Id;
                        _context.PurchaseVoucherEntries.Add(entry);
                    }

                    foreach (var sundry in billSundries)
                    {
                        sundry.PurchaseVoucherId = existingVoucher.Id;
                        _context.PurchaseVoucherBillSundry.Add(sundry);
                    }
                }
                else
                {
                    // For a new voucher, the children hang off its navigation properties, so EF
                    // inserts them and fills their foreign keys from the generated Id.
                    voucher.Entries = entries;
                    voucher.BillSundries = billSundries;
                    _context.PurchaseVoucher.Add(voucher);
                }

                // One SaveChanges writes every pending change inside the open transaction.
                _context.SaveChanges();
                transaction.Commit();
            }
            catch
            {
                // Any failure undoes the partial writes, and the exception is rethrown to the
                // caller.
                transaction.Rollback();
                throw;
            }
        }

    }
}
