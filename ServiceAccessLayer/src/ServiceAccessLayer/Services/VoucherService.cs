/*
 * Persists and navigates vouchers with their entry lines through an injected EF Core context,
 * keyed by a voucher number separate from the database Id. Lookups, saves and navigation skip
 * vouchers flagged IsDeleted, and a save commits master and entry changes in one SaveChanges call.
 */
using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using Microsoft.EntityFrameworkCore;
using ServiceAccessLayer.Interfaces;

namespace ServiceAccessLayer.Services
{
    public class VoucherService : IVoucherService
    {
        private readonly ApplicationDbContext _context;

        public VoucherService(ApplicationDbContext context)
        {
            _context = context;
        }

        public int GetNextVoucherNo()
        {
            // Takes the highest number across all vouchers, deleted ones included, plus one; e.g.
            // numbers 3 and 7 give 8, and an empty table gives 1.
            return _context.Vouchers.Any() ? _context.Vouchers.Max(v => v.VoucherNo) + 1 : 0 + 1;
        }

        public int SaveVoucher(Vouchers voucher, List<VoucherEntries> entries)
        {
            // Check if this is an update
            var existing = _context.Vouchers
                .Include(v => v.VoucherEntries)
                .FirstOrDefault(v => v.VoucherNo == voucher.VoucherNo && !v.IsDeleted);

            // An active voucher with the same number is updated in place and its active entries
            // are soft-deleted and replaced, not merged, so callers must pass the full entry list.
            if (existing != null)
            {
                // Update master
                existing.Date = voucher.Date;
                existing.Series = voucher.Series;
                existing.TotalCredit = voucher.TotalCredit;
                existing.TotalDebit = voucher.TotalDebit;
                existing.ClosingBalance = voucher.ClosingBalance;
                existing.CommonNarration = voucher.CommonNarration;
                existing.UpdatedOn = DateTime.Now;
                existing.UpdatedBy = 1;
                existing.Status = voucher.Status;

                // Delete old entries (soft delete)
                foreach (var entry in existing.VoucherEntries.Where(e => !e.IsDeleted).ToList())
                {
                    entry.IsDeleted = true;
                    entry.UpdatedOn = DateTime.Now;
                    entry.UpdatedBy = 1;
                }

                // Add new entries
                foreach (var entry in entries)
                {
                    // New entries link to the existing row's Id, since the passed voucher object
                    // is never added to the context in this branch.
                    entry.VoucherId = existing.Id;
                    _context.VoucherEntries.Add(entry);
                }
            }
            else
            {
                voucher.VoucherEntries = entries;
                _context.Vouchers.Add(voucher);
            }

            _context.SaveChanges();
            // Returns the updated row's Id, or for an insert the key EF Core fills in on the
            // passed voucher during SaveChanges.
            return existing?.Id ?? voucher.Id;
        }

        public Vouchers GetVoucherByNumber(int voucherNo)
        {
            return _context.Vouchers
                .Include(v => v.VoucherEntries)
                .FirstOrDefault(v => v.VoucherNo == voucherNo && !v.IsDeleted);
        }

        public void DeleteVoucherEntries(int voucherNo)
        {
            var existing = _context.Vouchers
                .Include(v => v.VoucherEntries)
                .FirstOrDefault(v => v.VoucherNo == voucherNo && !v.IsDeleted);

            if (existing != null)
            {
                // Flags every entry, already-deleted ones too, but leaves the voucher itself
                // active and the entries' audit fields unchanged; an unknown number does nothing.
                foreach (var entry in existing.VoucherEntries)
                {
                    entry.IsDeleted = true;
                }
                _context.SaveChanges();
            }
        }

        public int GetPreviousVoucherNo(int currentVoucherNo)
        {
            // FirstOrDefault yields 0 when no active voucher lies below; e.g. with numbers 2, 5
            // and 9, current 5 gives 2.
            return _context.Vouchers
                .Where(v => !v.IsDeleted && v.VoucherNo < currentVoucherNo)
                .OrderByDescending(v => v.VoucherNo)
                .Select(v => v.VoucherNo)
                .FirstOrDefault();
        }

        /// <summary>
        /// Same pattern upward: with 2, 5 and 9, current 5 gives 9 and current 9 gives 0.
        /// </summary>
        public int GetNextVoucherNo(int currentVoucherNo)
        {
            return _context.Vouchers
                .Where(v => !v.IsDeleted && v.VoucherNo > currentVoucherNo)
                .OrderBy(v => v.VoucherNo)
                .Select(v => v.VoucherNo)
                .FirstOrDefault();
        }
    }
}
