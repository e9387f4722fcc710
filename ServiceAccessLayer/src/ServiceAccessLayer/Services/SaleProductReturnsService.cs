/*
 * Handles sale-return vouchers through an EF Core context: it loads a voucher with its live detail
 * rows, finds neighbouring voucher numbers, proposes the next number, and saves a voucher with its
 * details inside one transaction. Saving runs in a fixed order. Each detail row is rounded and any
 * missing amount is filled in, the live rows are summed into header totals, and discount and tax
 * percentages are then applied to get the final amount. Rows are soft-deleted through an IsDeleted
 * flag, and every query here filters on it. Two queries sum net weight per invoice and product,
 * one over returns and one over sales.
 */
using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using Microsoft.EntityFrameworkCore;
using ServiceAccessLayer.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace ServiceAccessLayer.Services
{
    public class SaleProductReturnsService : ISaleProductReturnsService
    {
        private readonly ApplicationDbContext _context;
        /// <summary>
        /// Every method shares this one context, and SaveVoucher opens its transaction on it.
        /// </summary>
        public SaleProductReturnsService(ApplicationDbContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Returns null when no live voucher has this number. The entity is untracked, so replacing
        /// its Details list afterwards changes only the returned object, not the database.
        /// </summary>
        public SaleProductReturnVoucher GetVoucherByNumber(int voucherNo)
        {
            // EF Core 3.1 has no filtered Include: the deleted lines are left out after loading.
            var voucher = _context.SaleProductReturnVoucher
                .AsNoTracking()
                .Include(v => v.Details)
                .FirstOrDefault(v => v.VoucherNo == voucherNo
                                  && v.IsDeleted == false);
            if (voucher != null)
                voucher.Details = voucher.Details.Where(d => d.IsDeleted == false).ToList();
            return voucher;
        }
        /// <summary>
        /// Returns the nearest lower live number, or 0 when there is none. For example, with live
        /// numbers 3, 5 and 9, current 9 gives 5 and current 3 gives 0.
        /// </summary>
        public int GetPreviousVoucherNo(int currentVoucherNo)
        {
            return _context.SaleProductReturnVoucher
                .Where(v => v.IsDeleted == false
                         && v.VoucherNo < currentVoucherNo)
                .OrderByDescending(v => v.VoucherNo)
                .Select(v => (int?)v.VoucherNo)
                .FirstOrDefault() ?? 0;
        }

        /// <summary>
        /// Mirrors GetPreviousVoucherNo upward. With live numbers 3, 5 and 9, current 5 gives 9 and
        /// current 9 gives 0, so 0 means there is no next voucher.
        /// </summary>
        public int GetNextVoucherNo(int currentVoucherNo)
        {
            return _context.SaleProductReturnVoucher
                .Where(v => v.IsDeleted == false
                         && v.VoucherNo > currentVoucherNo)
                .OrderBy(v => v.VoucherNo)
                .Select(v => (int?)v.VoucherNo)
                .FirstOrDefault() ?? 0;
        }

        /// <summary>
        /// The int? cast lets Max return null on an empty set instead of throwing, so no live
        /// vouchers gives 1. Soft-deleted numbers are not counted: live 3 and 5 with a deleted 9
        /// gives 6.
        /// </summary>
        public int GenerateNextVoucherNo()
        {
            int maxVouchNo = _context.SaleProductReturnVoucher
               .Where(v => v.IsDeleted == false)
               .Select(v => (int?)v.VoucherNo)
               .Max() ?? 0;

            return maxVouchNo + 1;
        }

        public void SaveVoucher(SaleProductReturnVoucher voucher,
                        ICollection<SaleProductReturnVoucherDetail> details)
        {
            // If anything throws before Commit, disposing the transaction undoes both SaveChanges
            // calls of the new-voucher path.
            using var transaction = _context.Database.BeginTransaction();

            // ✅ Step 1 — Round every detail field BEFORE computing/saving
            NormalizeAndComputeDetailFields(details);

            // ✅ Step 2 — Compute header totals from normalized details
            decimal totalAmt, totalFineGold, totalFineSilver;
            // Totals are taken from the incoming details only, never from rows already stored.
            ComputeVoucherTotals(details, out totalAmt, out totalFineGold, out totalFineSilver);

            // This query is tracked, unlike the read methods, so the header edits and deletion
            // flags below are picked up by SaveChanges.
            var existing = _context.SaleProductReturnVoucher
                .Include(v => v.Details)
                .FirstOrDefault(v => v.VoucherNo == voucher.VoucherNo
                                  && v.IsDeleted == false);

            if (existing != null)
            {
                // Update header
                existing.VoucherDate    = voucher.VoucherDate;
                // Only the date, account, discount and tax are copied. Other fields of the passed
                // voucher, such as InvoiceNo, are not applied to the stored header.
                existing.AccountId      = voucher.AccountId;
                existing.Discount       = voucher.Discount;
                existing.TaxCharges     = voucher.TaxCharges;

                // Soft delete old details
                foreach (var d in existing.Details.Where(e => e.IsDeleted == false).ToList())
                    d.IsDeleted = true;

                // Insert new details
                foreach (var det in details)
                {
                    // Old rows stay in the table flagged as deleted, so each edit adds a complete
                    // fresh set of detail rows.
                    det.VoucherId = existing.Id;
                    det.IsDeleted = false;
                    _context.SaleProductReturnVoucherDetail.Add(det);
                }

                // ✅ Set header totals before final save
                existing.TotalAmount      = totalAmt;
                existing.TotalFineGold    = totalFineGold;
                existing.TotalFineSilver  = totalFineSilver;
                // This must run after Discount, TaxCharges and TotalAmount are set above, because
                // CalculateFinalAmount reads them from this same object.
                existing.FinalReturnAmount = CalculateFinalAmount(existing);

                _context.SaveChanges();
                transaction.Commit();
                return;
            }

            // ── NEW VOUCHER ──
            // ✅ Set header totals before first save
            voucher.TotalAmount       = totalAmt;
            voucher.TotalFineGold     = totalFineGold;
            voucher.TotalFineSilver   = totalFineSilver;
            voucher.FinalReturnAmount = CalculateFinalAmount(voucher);
            voucher.IsDeleted         = false;
            _context.SaleProductReturnVoucher.Add(voucher);
            // This first save is needed so the key assigned to the new header is available as
            // VoucherId for its details.
            _context.SaveChanges();

            foreach (var det in details)
            {
                det.VoucherId = voucher.Id;
                det.IsDeleted = false;
                _context.SaleProductReturnVoucherDetail.Add(det);
            }

            _context.SaveChanges();
            transaction.Commit();
        }

        // ─── Step 1: Normalize & compute per-row fields ───────────────────
        // ✅ Rounds every stored decimal field to prevent DB vs memory mismatches
        private void NormalizeAndComputeDetailFields(
                ICollection<SaleProductReturnVoucherDetail> details)
        {
            // Weights are rounded to 3 places, and Tounch, Wastage and Rate to 2, before anything
            // is derived from them.
            foreach (var d in details)
            {
                // ✅ Round all raw input fields from UI
                d.GrossWt  = Math.Round(d.GrossWt,  3);
                d.LessWt   = Math.Round(d.LessWt,   3);
                d.NetWt    = Math.Round(d.NetWt,    3);
                d.Tounch   = Math.Round(d.Tounch,   2);
                d.Wastage  = Math.Round(d.Wastage,  2);
                d.Rate     = Math.Round(d.Rate,     2);

                // ✅ Round nullable fields
                d.Labor           = d.Labor           != null ? Math.Round((decimal)d.Labor,           2) : null;
                d.TotalLaborCharge= d.TotalLaborCharge!= null ? Math.Round((decimal)d.TotalLaborCharge,2) : null;
                d.FineGold        = d.FineGold        != null ? Math.Round((decimal)d.FineGold,        3) : null;
                d.FineSilver      = d.FineSilver      != null ? Math.Round((decimal)d.FineSilver,      3) : null;

                // ✅ Recompute Amount if not supplied, then round
                //    This ensures DB value == memory value
                if (d.Amount == 0)
                {
                    // An Amount of 0 counts as not supplied, so even a true zero is recomputed.
                    // Gold and silver fine are added and priced at one rate: FineGold 10.5, no
                    // FineSilver, Rate 60 and labour 25 give 655.00.
                    var fine        = (d.FineGold ?? 0) + (d.FineSilver ?? 0);
                    var laborCharge = d.TotalLaborCharge ?? 0;
                    d.Amount = Math.Round(fine * d.Rate + laborCharge, 2);
                }
                else
                {
                    d.Amount = Math.Round(d.Amount, 2);
                }
            }
        }

        // ─── Step 2: Compute header totals from normalized details ────────
        private void ComputeVoucherTotals(
                ICollection<SaleProductReturnVoucherDetail> details,
                out decimal totalAmt,
                out decimal totalFineGold,
                out decimal totalFineSilver)
        {
            // Rows flagged as deleted are skipped. Amounts of 655.00 and 120.50 give a total of
            // 775.50.
            totalAmt        = details.Where(d => d.IsDeleted == false).Sum(d => d.Amount);
            totalFineGold   = details.Where(d => d.IsDeleted == false).Sum(d => d.FineGold   ?? 0);
            totalFineSilver = details.Where(d => d.IsDeleted == false).Sum(d => d.FineSilver ?? 0);

            // ✅ Round totals too — so header matches sum of rounded rows
            totalAmt        = Math.Round(totalAmt,        2);
            totalFineGold   = Math.Round(totalFineGold,   3);
            totalFineSilver = Math.Round(totalFineSilver, 3);
        }

        // ─── FinalReturnAmount ────────────────────────────────────────────
        private decimal CalculateFinalAmount(SaleProductReturnVoucher voucher)
        {
            var total    = voucher.TotalAmount   ?? 0;
            var discount = voucher.Discount      ?? 0;
            var tax      = voucher.TaxCharges    ?? 0;
            // Discount and tax are percentages, with tax applied after discount, and nulls count
            // as 0. For example, total 1000, discount 10 and tax 3 give 900 after discount and
            // 927.00 final.
            var afterDiscount = total - (total * discount / 100);
            var final         = afterDiscount + (afterDiscount * tax / 100);
            // ✅ Round FinalReturnAmount
            return Math.Round(final, 2);
        }

        public decimal GetAlreadyReturnedQty(int invoiceNo, int productId)
        {
            // Sums NetWt over live return rows of live vouchers tied to this invoice and product.
            // The nullable cast turns an empty match into 0.
            return _context.SaleProductReturnVoucherDetail
                .Include(x => x.Voucher)
                .Where(x => !x.IsDeleted &&
                            !x.Voucher.IsDeleted &&
                            x.ProductId == productId &&
                            x.Voucher.InvoiceNo == invoiceNo)
                .Sum(x => (decimal?)x.NetWt) ?? 0;
        }

        public decimal GetSoldQty(int invoiceNo, int productId)
        {
            // The invoice number is matched against the sale voucher's own VoucherNo, and NetWt is
            // summed the same way as for returns.
            return _context.SaleProductVoucherDetail
                .Include(x => x.Voucher)
                .Where(x => !x.IsDeleted &&
                            !x.Voucher.IsDeleted &&
                            x.ProductId == productId &&
                            x.Voucher.VoucherNo == invoiceNo)
                .Sum(x => (decimal?)x.NetWt) ?? 0;
        }
    }
}
