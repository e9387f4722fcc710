/*
 * Reads, navigates and saves purchase product vouchers, whose detail lines each reference a
 * Product. Rows flagged IsDeleted are filtered out of every query. SaveVoucher rounds each line
 * and fills in missing amounts, then sums the lines into header totals and a discounted, taxed
 * FinalAmount. It updates the live voucher with the incoming number or inserts a new one, inside a
 * single transaction. Old lines of an updated voucher are soft-deleted and the incoming lines are
 * added as new rows. Two list queries return headers by account or for all live vouchers.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using ServiceAccessLayer.Interfaces;

namespace ServiceAccessLayer.Services
{
    /// <summary>
    /// Implements <see cref="IPurchaseProductVoucherService"/>.
    /// </summary>
    public class PurchaseProductVoucherService : IPurchaseProductVoucherService
    {
        /// <summary>
        /// This single context serves both the untracked reads and the tracked load inside
        /// SaveVoucher.
        /// </summary>
        private readonly ApplicationDbContext _context;

        public PurchaseProductVoucherService(ApplicationDbContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Loads the lines together with each line's Product so callers can show product data
        /// without another query. Returns null when no live voucher matches.
        /// </summary>
        public PurchaseProductVoucher? GetVoucherByNumber(int voucherNo)
        {
            // EF Core 3.1 has no filtered Include: the deleted lines are left out after loading.
            var voucher = _context.PurchaseProductVoucher
                .AsNoTracking()
                .Include(v => v.Details)
                .ThenInclude(d => d.Product)
                .FirstOrDefault(v => v.VoucherNo == voucherNo && !v.IsDeleted);
            // The filtered list replaces Details so that soft-deleted lines never reach the
            // caller.
            if (voucher != null)
                voucher.Details = voucher.Details.Where(d => !d.IsDeleted).ToList();
            return voucher;
        }

        /// <summary>
        /// FirstOrDefault over ints returns 0 when no live voucher lies below currentVoucherNo.
        /// Callers therefore receive 0 at the start of the sequence.
        /// </summary>
        public int GetPreviousVoucherNo(int currentVoucherNo)
        {
            return _context.PurchaseProductVoucher
                .Where(v => !v.IsDeleted && v.VoucherNo < currentVoucherNo)
                .OrderByDescending(v => v.VoucherNo)
                .Select(v => v.VoucherNo)
                .FirstOrDefault();
        }

        /// <summary>
        /// Returns the smallest live number above currentVoucherNo, or 0 past the end. With live
        /// numbers 3, 5 and 9, passing 5 gives 9.
        /// </summary>
        public int GetNextVoucherNo(int currentVoucherNo)
        {
            return _context.PurchaseProductVoucher
                .Where(v => !v.IsDeleted && v.VoucherNo > currentVoucherNo)
                .OrderBy(v => v.VoucherNo)
                .Select(v => v.VoucherNo)
                .FirstOrDefault();
        }

        /// <summary>
        /// Highest live number plus one. An empty table gives 1, because the nullable cast makes
        /// Max yield null rather than throw.
        /// </summary>
        public int GenerateNextVoucherNo()
        {
            return (_context.PurchaseProductVoucher
                .Where(v => !v.IsDeleted)
                .Select(v => (int?)v.VoucherNo)
                .Max() ?? 0) + 1;
        }

        public void SaveVoucher(PurchaseProductVoucher voucher, ICollection<PurchaseProductVoucherDetail> details)
        {
            // An exception before Commit leaves the transaction uncommitted, and disposing it
            // rolls back both saves.
            using var transaction = _context.Database.BeginTransaction();

            NormalizeAndComputeDetailFields(details);
            ComputeVoucherTotals(details, out var totalAmt, out var totalFineGold, out var totalFineSilver);

            // This load is tracked, so the header assignments and deleted flags below are saved by
            // the last SaveChanges.
            var existing = _context.PurchaseProductVoucher
                .Include(v => v.Details)
                .FirstOrDefault(v => v.VoucherNo == voucher.VoucherNo && !v.IsDeleted);

            if (existing != null)
            {
                existing.VoucherDate     = voucher.VoucherDate;
                existing.AccountId       = voucher.AccountId;
                existing.Discount        = voucher.Discount;
                existing.TaxCharges      = voucher.TaxCharges;

                // Copying to a list first fixes the set of lines being flagged. The old rows
                // remain in the table, marked deleted.
                foreach (var d in existing.Details.Where(e => !e.IsDeleted).ToList())
                    d.IsDeleted = true;

                foreach (var d in details)
                {
                    d.VoucherId = existing.Id;
                    d.IsDeleted = false;
                    _context.PurchaseProductVoucherDetail.Add(d);
                }

                existing.TotalAmount     = totalAmt;
                existing.TotalFineGold   = totalFineGold;
                existing.TotalFineSilver = totalFineSilver;
                // CalculateFinalAmount reads TotalAmount, Discount and TaxCharges from existing,
                // so all three are set before this call.
                existing.FinalAmount     = CalculateFinalAmount(existing);
            }
            else
            {
                voucher.TotalAmount     = totalAmt;
                voucher.TotalFineGold   = totalFineGold;
                voucher.TotalFineSilver = totalFineSilver;
                voucher.FinalAmount     = CalculateFinalAmount(voucher);
                voucher.IsDeleted       = false;

                _context.PurchaseProductVoucher.Add(voucher);
                // Saving the header first gives voucher.Id a database value, and each detail line
                // uses it as its VoucherId.
                _context.SaveChanges();

                foreach (var d in details)
                {
                    d.VoucherId = voucher.Id;
                    d.IsDeleted = false;
                    _context.PurchaseProductVoucherDetail.Add(d);
                }
            }

            // This one save writes the new lines and, on the update path, the header changes and
            // deleted flags.
            _context.SaveChanges();
            transaction.Commit();
        }

        /// <summary>
        /// Weights and fine values round to 3 places, and rates, percentages and charges to 2.
        /// Decimal Math.Round rounds halves to even, so 2.345 becomes 2.34. Null Labor,
        /// TotalLaborCharge and fine values stay null.
        /// </summary>
        private void NormalizeAndComputeDetailFields(ICollection<PurchaseProductVoucherDetail> details)
        {
            foreach (var d in details)
            {
                d.GrossWt   = Math.Round(d.GrossWt   , 3);
                d.LessWt    = Math.Round(d.LessWt    , 3);
                d.NetWt     = Math.Round(d.NetWt     , 3);
                d.Tounch    = Math.Round(d.Tounch    , 2);
                d.Wastage   = Math.Round(d.Wastage   , 2);
                d.Rate      = Math.Round(d.Rate      , 2);
                d.Labor     = d.Labor.HasValue     ? Math.Round(d.Labor.Value, 2)            : (decimal?)null;
                d.TotalLaborCharge = d.TotalLaborCharge.HasValue ? Math.Round(d.TotalLaborCharge.Value, 2) : (decimal?)null;
                if (d.FineGold.HasValue)   d.FineGold   = Math.Round(d.FineGold.Value   , 3);
                if (d.FineSilver.HasValue) d.FineSilver = Math.Round(d.FineSilver.Value , 3);

                // A zero Amount is computed as (fine gold + fine silver) × Rate + labour charge.
                // For example, 2.000 gold, 1.500 silver, Rate 100 and labour 50 give 3.5 × 100 +
                // 50 = 400.00.
                if (d.Amount == 0)
                {
                    decimal fine = (d.FineGold ?? 0) + (d.FineSilver ?? 0);
                    decimal labour = d.TotalLaborCharge ?? 0;
                    d.Amount = Math.Round((fine * d.Rate) + labour, 2);
                }
                else
                {
                    d.Amount = Math.Round(d.Amount, 2);
                }
            }
        }

        /// <summary>
        /// Sums the lines not flagged deleted, with null fine values counting as 0. Money is
        /// rounded to 2 places and fine weights to 3.
        /// </summary>
        private void ComputeVoucherTotals(
            ICollection<PurchaseProductVoucherDetail> details,
            out decimal totalAmt,
            out decimal totalFineGold,
            out decimal totalFineSilver)
        {
            totalAmt        = details.Where(d => !d.IsDeleted).Sum(d => d.Amount);
            totalFineGold   = details.Where(d => !d.IsDeleted).Sum(d => d.FineGold   ?? 0);
            totalFineSilver = details.Where(d => !d.IsDeleted).Sum(d => d.FineSilver ?? 0);
            totalAmt        = Math.Round(totalAmt, 2);
            totalFineGold   = Math.Round(totalFineGold,   3);
            totalFineSilver = Math.Round(totalFineSilver, 3);
        }

        /// <summary>
        /// Tax is charged on the already discounted total. A total of 1000 with 10 percent discount
        /// and 3 percent tax gives 900, then 927.00.
        /// </summary>
        private decimal CalculateFinalAmount(PurchaseProductVoucher voucher)
        {
            decimal total    = voucher.TotalAmount   ?? 0;
            decimal discount = voucher.Discount      ?? 0;
            decimal tax      = voucher.TaxCharges    ?? 0;

            decimal afterDiscount = total - (total * discount / 100);
            decimal finalAmount   = afterDiscount + (afterDiscount * tax / 100);

            return Math.Round(finalAmount, 2);
        }

        /// <summary>
        /// Returns an empty list when the account has no live vouchers. The query does not include
        /// Details.
        /// </summary>
        public List<PurchaseProductVoucher> GetVouchersByAccount(int accountId)
        {
            return _context.PurchaseProductVoucher
                .Where(v => v.AccountId == accountId && !v.IsDeleted)
                .ToList();
        }

        /// <summary>
        /// Returns every live voucher header, and the query does not include Details.
        /// </summary>
        public List<PurchaseProductVoucher> GetAllVouchers()
        {
            return _context.PurchaseProductVoucher
                .Where(v => !v.IsDeleted)
                .ToList();
        }
    }
}
