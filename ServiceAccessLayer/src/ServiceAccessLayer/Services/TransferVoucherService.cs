/*
 * Keeps transfer vouchers and their entry lines, matched by VoucherNo. SaveVoucher either inserts
 * the voucher with its entries or updates a non-deleted voucher with the same number. On update it
 * copies the header fields, flags that voucher's live entries IsDeleted and adds the supplied
 * ones, then returns the stored Id. The save uses a single SaveChanges without an explicit
 * transaction. The other methods compute the next number, step between neighbouring numbers, load
 * a voucher, flag its entries deleted and read an account's latest closing balance from entry
 * rows.
 */
using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using Microsoft.EntityFrameworkCore;
using ServiceAccessLayer.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace ServiceAccessLayer.Services
{
    public class TransferVoucherService : ITransferVoucherService
    {
        private readonly ApplicationDbContext _context;

        public TransferVoucherService(ApplicationDbContext context)
        {
            _context = context;
        }

        public int GetNextVoucherNo()
        {
            // Highest VoucherNo plus one across every row, deleted or not, and 1 for an empty
            // table, where Max would throw.
            return _context.TransferVouchers.Any() ? _context.TransferVouchers.Max(v => v.VoucherNo) + 1 : 1;
        }

        public int SaveVoucher(TransferVouchers voucher, List<TransferVoucherEntries> entries)
        {
            var existing = _context.TransferVouchers
                .Include(v => v.TransferEntries)
                .FirstOrDefault(v => v.VoucherNo == voucher.VoucherNo && !v.IsDeleted);

            if (existing != null)
            {
                existing.Date = voucher.Date;
                existing.Series = voucher.Series;
                existing.TotalCredit = voucher.TotalCredit;
                existing.TotalDebit = voucher.TotalDebit;
                existing.ClosingBalance = voucher.ClosingBalance;
                existing.CommonNarration = voucher.CommonNarration;
                existing.Status = voucher.Status;

                // Soft delete old entries
                foreach (var e in existing.TransferEntries.Where(e => !e.IsDeleted).ToList())
                    e.IsDeleted = true;

                // Add new entries
                foreach (var entry in entries)
                {
                    // The foreign key is set explicitly since the entry is added through
                    // TransferVoucherEntries, not through the loaded collection.
                    entry.VoucherId = existing.Id;
                    _context.TransferVoucherEntries.Add(entry);
                }
            }
            else
            {
                // Attached through the navigation, so EF inserts the voucher and sets each entry's
                // VoucherId during the save.
                voucher.TransferEntries = entries;
                _context.TransferVouchers.Add(voucher);
            }

            _context.SaveChanges();
            // On update this is the existing row's Id. On insert it is voucher.Id, which
            // SaveChanges fills when the key is store-generated.
            return existing?.Id ?? voucher.Id; // ✅ Return ID
        }


        /// <summary>
        /// Null when no non-deleted voucher matches. Entries come unfiltered, flagged ones
        /// included.
        /// </summary>
        public TransferVouchers GetVoucherByNumber(int voucherNo)
        {
            return _context.TransferVouchers
                .Include(v => v.TransferEntries)
                .FirstOrDefault(v => v.VoucherNo == voucherNo && !v.IsDeleted);
        }

        /// <summary>
        /// Flags every loaded entry IsDeleted and leaves the voucher header live. Does nothing for
        /// an unknown or deleted number.
        /// </summary>
        public void DeleteVoucherEntries(int voucherNo)
        {
            var existing = _context.TransferVouchers
                .Include(v => v.TransferEntries)
                .FirstOrDefault(v => v.VoucherNo == voucherNo && !v.IsDeleted);

            if (existing != null)
            {
                foreach (var entry in existing.TransferEntries)
                    entry.IsDeleted = true;

                _context.SaveChanges();
            }
        }

        public int GetPreviousVoucherNo(int currentVoucherNo)
        {
            // Looks at every voucher row regardless of IsDeleted and returns the nearest lower
            // number, or 0 when there is none.
            return _context.TransferVouchers
                .Where(v => v.VoucherNo < currentVoucherNo)
                .OrderByDescending(v => v.VoucherNo)
                .Select(v => v.VoucherNo)
                .FirstOrDefault();
        }

        public int GetNextVoucherNo(int currentVoucherNo)
        {
            // Nearest higher VoucherNo across all rows, or 0 when there is none.
            return _context.TransferVouchers
                .Where(v => v.VoucherNo > currentVoucherNo)
                .OrderBy(v => v.VoucherNo)
                .Select(v => v.VoucherNo)
                .FirstOrDefault();
        }

        public decimal? GetLatestClosingBalance(int accountId)
        {
            // Takes the most recently created live entry for the account that has a
            // ClosingBalance. The result is null when no such entry exists, because FirstOrDefault
            // of decimal? yields null.
            return _context.TransferVoucherEntries
                .Where(e => e.AccountId == accountId && !e.IsDeleted && e.ClosingBalance != null)
                .OrderByDescending(e => e.CreatedOn)
                .Select(e => e.ClosingBalance)
                .FirstOrDefault();
        }

    }

}
