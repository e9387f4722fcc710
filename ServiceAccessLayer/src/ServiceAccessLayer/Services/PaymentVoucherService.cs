/*
 * Reads and writes payment vouchers and their entry lines through the shared EF Core context,
 * finding vouchers by VoucherNo rather than by Id. SaveVoucher either updates the live voucher
 * with the given number, soft-deleting its current entries and attaching the new list, or inserts
 * a new voucher with the entries as its children. The remaining methods let a caller pick a fresh
 * number, load a voucher to edit, or step to neighbouring numbers. SaveVoucher, GetVoucherByNumber
 * and DeleteVoucherEntries ignore vouchers whose IsDeleted flag is set.
 */
using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using Microsoft.EntityFrameworkCore;
using ServiceAccessLayer.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace ServiceAccessLayer.Services
{
    public class PaymentVoucherService : IPaymentVoucherService
    {
        private readonly ApplicationDbContext _context;

        public PaymentVoucherService(ApplicationDbContext context)
        {
            _context = context;
        }

        public int GetNextVoucherNo()
        {
            // Any() guards Max, which throws on an empty sequence, so an empty table yields 1 and
            // a highest number of 41 yields 42; soft-deleted vouchers still count toward the
            // maximum.
            var maxVoucherNo = _context.PaymentVouchers.Any()
                ? _context.PaymentVouchers.Max(v => v.VoucherNo)
                : 0;
            return maxVoucherNo + 1;
        }

        public int SaveVoucher(PaymentVouchers voucher, List<PaymentVoucherEntries> entries)
        {
            // The Include loads the entries so the update branch can flag them in memory before
            // the single SaveChanges.
            var existingVoucher = _context.PaymentVouchers
                .Include(v => v.PaymentEntries)
                .FirstOrDefault(v => v.VoucherNo == voucher.VoucherNo && !v.IsDeleted);

            if (existingVoucher != null)
            {
                // Update existing voucher
                existingVoucher.Date = voucher.Date;
                existingVoucher.Series = voucher.Series;
                existingVoucher.TotalCredit = voucher.TotalCredit;
                existingVoucher.TotalDebit = voucher.TotalDebit;
                existingVoucher.ClosingBalance = voucher.ClosingBalance;
                existingVoucher.CommonNarration = voucher.CommonNarration;
                existingVoucher.UpdatedOn = System.DateTime.Now;
                existingVoucher.UpdatedBy = 1;
                existingVoucher.Status = voucher.Status;

                // Soft delete existing entries
                foreach (var entry in existingVoucher.PaymentEntries.Where(e => !e.IsDeleted).ToList())
                {
                    // Old lines stay in the table, flagged as deleted, so after the save only the
                    // newly passed list is live for this voucher.
                    entry.IsDeleted = true;
                    entry.UpdatedOn = System.DateTime.Now;
                    entry.UpdatedBy = 1;
                }

                // Add new entries
                foreach (var entry in entries)
                {
                    // The incoming entries are added as new rows and linked to the existing
                    // voucher by its Id, not to the voucher object that was passed in.
                    entry.VoucherId = existingVoucher.Id;
                    _context.PaymentVoucherEntries.Add(entry);
                }
            }
            else
            {
                // Create new voucher
                voucher.PaymentEntries = entries;
                // Setting the collection before Add lets EF insert the voucher and its entries in
                // one SaveChanges and fill in the entries' foreign key.
                _context.PaymentVouchers.Add(voucher);
            }

            _context.SaveChanges();
            // The Id is read after SaveChanges, so for an insert any key the store generates is
            // already on the entity.
            return existingVoucher?.Id ?? voucher.Id; // Return the voucher ID
        }

        public PaymentVouchers GetVoucherByNumber(int voucherNo)
        {
            return _context.PaymentVouchers
                .Include(v => v.PaymentEntries)
                .FirstOrDefault(v => v.VoucherNo == voucherNo && !v.IsDeleted);
        }

        public void DeleteVoucherEntries(int voucherNo)
        {
            var voucher = _context.PaymentVouchers
                .Include(v => v.PaymentEntries)
                .FirstOrDefault(v => v.VoucherNo == voucherNo && !v.IsDeleted);
            if (voucher != null)
            {
                // Every loaded entry is flagged, including ones already deleted; when no live
                // voucher has that number, nothing is saved.
                foreach (var entry in voucher.PaymentEntries)
                {
                    entry.IsDeleted = true;
                }
                _context.SaveChanges();
            }
        }

        public int GetPreviousVoucherNo(int currentVoucherNo)
        {
            // Scans all vouchers, deleted or not; FirstOrDefault gives 0 when none is lower, so
            // with numbers 1 to 5 and current 1 the result is 0.
            return _context.PaymentVouchers
                .Where(v => v.VoucherNo < currentVoucherNo)
                .OrderByDescending(v => v.VoucherNo)
                .Select(v => v.VoucherNo)
                .FirstOrDefault();
        }

        public int GetNextVoucherNo(int currentVoucherNo)
        {
            // Gives the smallest higher number, or 0 when the current number is the highest, e.g.
            // 5 among 1 to 5 returns 0.
            return _context.PaymentVouchers
                .Where(v => v.VoucherNo > currentVoucherNo)
                .OrderBy(v => v.VoucherNo)
                .Select(v => v.VoucherNo)
                .FirstOrDefault();
        }
    }
}
