/*
 * Stores contra vouchers as a header row with child entry rows, and handles numbering, saving,
 * lookup and browsing by VoucherNo rather than Id. Saving an existing number flags its old entries
 * IsDeleted and inserts the new list, so earlier lines stay in the table. Reads and saves match
 * only headers whose IsDeleted is false, while the numbering and previous/next helpers look across
 * all headers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using DataAccessLayer.APPDbContext; 
using DataAccessLayer.Models;
using ServiceAccessLayer.Interfaces;

namespace ServiceAccessLayer.Services
{
    public class ContraVoucherService : IContraVoucherService
    {
        private readonly ApplicationDbContext _context;

        public ContraVoucherService(ApplicationDbContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Returns one more than the highest VoucherNo, deleted headers included: an empty table
        /// gives 1, and a highest of 7 gives 8. The Any check avoids calling Max on an empty set.
        /// </summary>
        public int GetNextVoucherNo()
        {
            // Get the last voucher number and increment
            return (_context.ContraVouchers.Any() ? _context.ContraVouchers.Max(v => v.VoucherNo) : 0) + 1;
        }

        /// <summary>
        /// Save or update master and child entries, marking replaced entries as deleted
        /// </summary>
        /// <param name="voucher"></param>
        /// <param name="entries"></param>
        /// <returns></returns>
        public int SaveVoucher(ContraVouchers voucher, List<ContraVoucherEntries> entries)
        {
            var existingVoucher = _context.ContraVouchers
                .Include(v => v.ContraEntries)
                .FirstOrDefault(v => v.VoucherNo == voucher.VoucherNo && !v.IsDeleted);

            // A live header with the same VoucherNo is updated in place and keeps its Id; the
            // incoming voucher object is not attached in this branch.
            if (existingVoucher != null)
            {
                // Update master
                existingVoucher.Date = voucher.Date;
                existingVoucher.Series = voucher.Series;
                existingVoucher.TotalCredit = voucher.TotalCredit;
                existingVoucher.TotalDebit = voucher.TotalDebit;
                existingVoucher.ClosingBalance = voucher.ClosingBalance;
                existingVoucher.CommonNarration = voucher.CommonNarration;
                existingVoucher.UpdatedOn = DateTime.Now;
                existingVoucher.UpdatedBy = 1;
                existingVoucher.Status = voucher.Status;

                // Mark existing child entries as deleted and update
                foreach (var entry in existingVoucher.ContraEntries.Where(e => !e.IsDeleted).ToList())
                {
                    entry.IsDeleted = true;
                    entry.UpdatedOn = DateTime.Now;
                    entry.UpdatedBy = 1;
                }

                // Add new entries
                foreach (var entry in entries)
                {
                    entry.VoucherId = existingVoucher.Id;
                    _context.ContraVoucherEntries.Add(entry);
                }
            }
            else
            {
                // New voucher
                voucher.ContraEntries = entries;
                // Attaching the entries to the navigation collection lets EF Core insert them with
                // the header and set their foreign key once the header's Id is generated.
                _context.ContraVouchers.Add(voucher);
            }

            _context.SaveChanges();
       
            // After SaveChanges a newly inserted voucher carries its generated Id, so either
            // branch returns the header's database Id.
            return existingVoucher?.Id ?? voucher.Id;
        }

        /// <summary>
        /// Get voucher by number including child entries
        /// </summary>
        /// <param name="voucherNo"></param>
        /// <returns></returns>
        public ContraVouchers GetVoucherByNumber(int voucherNo)
        {
            return _context.ContraVouchers
                .Include(v => v.ContraEntries)
                .FirstOrDefault(v => v.VoucherNo == voucherNo && !v.IsDeleted);
        }
     
        public void DeleteVoucherEntries(int voucherNo)
        {
            var voucher = _context.ContraVouchers
                .Include(v => v.ContraEntries)
                .FirstOrDefault(v => v.VoucherNo == voucherNo && !v.IsDeleted);

            // Only the entries are flagged, so the header stays live; an unknown or deleted number
            // does nothing.
            if (voucher != null)
            {
                foreach (var entry in voucher.ContraEntries)
                {
                    entry.IsDeleted = true; // Soft delete
                }
                _context.SaveChanges();
            }
        }

        public int GetPreviousVoucherNo(int currentVoucherNo)
        {
            // Gives the largest VoucherNo below the current one, or 0 when none exists; with
            // numbers 3, 5 and 9, current 5 yields 3.
            return _context.ContraVouchers
                .Where(v => v.VoucherNo < currentVoucherNo)
                .OrderByDescending(v => v.VoucherNo)
                .Select(v => v.VoucherNo)
                .FirstOrDefault();
        }

        public int GetNextVoucherNo(int currentVoucherNo)
        {
            // Gives the smallest VoucherNo above the current one, or 0 when none exists; with 3, 5
            // and 9, current 5 yields 9 and current 9 yields 0.
            return _context.ContraVouchers
                .Where(v => v.VoucherNo > currentVoucherNo)
                .OrderBy(v => v.VoucherNo)
                .Select(v => v.VoucherNo)
                .FirstOrDefault();
        }


    }
}
