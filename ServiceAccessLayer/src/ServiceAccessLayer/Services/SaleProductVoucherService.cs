/*
 * Reads and writes sale product vouchers and their detail lines through one Entity Framework
 * context, and most lookups skip rows whose IsDeleted flag is set. SaveVoucher is the main write
 * path. It rounds each incoming line and fills in a zero Amount, sums the lines into voucher
 * totals, and derives FinalAmount from discount and tax percentages. It then either replaces the
 * lines of an existing live voucher number or inserts a new voucher, all inside one database
 * transaction. The navigation helpers step between live voucher numbers, and the quantity helpers
 * sum net weight sold and already returned for an invoice and product.
 */
using System;
using System.Collections.Generic;
using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using ServiceAccessLayer.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace ServiceAccessLayer.Services
{
    public class SaleProductVoucherService : ISaleProductVoucherService
    {
        /// <summary>
        /// All queries and saves share this one context, so the transaction opened in SaveVoucher
        /// covers every SaveChanges made during that call.
        /// </summary>
        private readonly ApplicationDbContext _context;

        public SaleProductVoucherService(ApplicationDbContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Returns null when no live voucher has this number.
        /// </summary>
        public SaleProductVoucher GetVoucherByNumber(int voucherNo)
        {
            // EF Core 3.1 has no filtered Include: the deleted lines are left out after loading.
            var voucher = _context.SaleProductVoucher
                .AsNoTracking()
                .Include(v => v.Details)
                .ThenInclude(d => d.Product)
                .FirstOrDefault(v => v.VoucherNo == voucherNo && !v.IsDeleted);
            // The voucher is loaded with AsNoTracking, so replacing its Details list here only
            // changes the returned object, and later SaveChanges calls do not see it.
            if (voucher != null)
                voucher.Details = voucher.Details.Where(d => !d.IsDeleted).ToList();
            return voucher;
        }

        /// <summary>
        /// Returns 0 when no live voucher has a lower number, because FirstOrDefault on an int
        /// projection gives 0 for an empty result.
        /// </summary>
        public int GetPreviousVoucherNo(int currentVoucherNo)
        {
            return _context.SaleProductVoucher
                .Where(v => !v.IsDeleted && v.VoucherNo < currentVoucherNo)
                .OrderByDescending(v => v.VoucherNo)
                .Select(v => v.VoucherNo)
                .FirstOrDefault();
        }

        /// <summary>
        /// Returns 0 when the current voucher is the highest live one.
        /// </summary>
        public int GetNextVoucherNo(int currentVoucherNo)
        {
            return _context.SaleProductVoucher
                .Where(v => !v.IsDeleted && v.VoucherNo > currentVoucherNo)
                .OrderBy(v => v.VoucherNo)
                .Select(v => v.VoucherNo)
                .FirstOrDefault();
        }

        /// <summary>
        /// The cast to int? lets Max return null on an empty table, which gives 0 + 1 = 1. For
        /// example, if the live numbers are 3, 7 and 41, the result is 42. Numbers held only by
        /// deleted vouchers are ignored, so they can be handed out again.
        /// </summary>
        public int GenerateNextVoucherNo()
        {
            return (_context.SaleProductVoucher
                .Where(v => !v.IsDeleted)
                .Select(v => (int?)v.VoucherNo)
                .Max() ?? 0) + 1;
        }

        public void SaveVoucher(SaleProductVoucher voucher, ICollection<SaleProductVoucherDetail> details)
        {
            // If SaveChanges throws before Commit, the using block disposes the uncommitted
            // transaction and the earlier writes are rolled back.
            using (var transaction = _context.Database.BeginTransaction())
            {
                // --- Enforce: 3-decimals for weights/qty, 2-decimals for Labor & Rate ---
                NormalizeAndComputeDetailFields(details);
                // Totals come from the rounded lines, so they must be computed after
                // normalization. They are computed before the existing voucher is looked up
                // because both branches use them.
                ComputeVoucherTotals(details, out var totalAmt, out var totalFineGold, out var totalFineSilver);

                var existing = _context.SaleProductVoucher
                    .Include(v => v.Details)
                    .FirstOrDefault(v => v.VoucherNo == voucher.VoucherNo && !v.IsDeleted);

                if (existing != null)
                {
                    existing.VoucherDate = voucher.VoucherDate;
                    existing.AccountId = voucher.AccountId;
                    existing.Discount = voucher.Discount;
                    existing.TaxCharges = voucher.TaxCharges;

                    // Old lines are soft-deleted rather than edited in place, so each save leaves
                    // a full history of replaced lines under the same voucher Id.
                    foreach (var e in existing.Details.Where(e => !e.IsDeleted).ToList())
                        e.IsDeleted = true;

                    foreach (var d in details)
                    {
                        d.VoucherId = existing.Id;
                        d.IsDeleted = false;
                        _context.SaleProductVoucherDetail.Add(d);
                    }
                    existing.TotalAmount = totalAmt;
                    existing.TotalFineGold = totalFineGold;
                    existing.TotalFineSilver = totalFineSilver;
                    // This is computed after the new totals are assigned, because
                    // CalculateFinalAmount reads TotalAmount from the entity itself.
                    existing.FinalAmount = CalculateFinalAmount(existing);
                    _context.SaveChanges();
                    transaction.Commit();
                }
                else
                {
                    voucher.TotalAmount = totalAmt;
                    voucher.TotalFineGold = totalFineGold;
                    voucher.TotalFineSilver = totalFineSilver;
                    voucher.FinalAmount = CalculateFinalAmount(voucher);
                    voucher.IsDeleted = false;
                    _context.SaleProductVoucher.Add(voucher);
                    // This first save makes the database generate voucher.Id, which the detail
                    // lines need as their VoucherId.
                    _context.SaveChanges();

                    foreach (var d in details)
                    {
                        d.VoucherId = voucher.Id;
                        d.IsDeleted = false;
                        _context.SaleProductVoucherDetail.Add(d);
                    }
                    _context.SaveChanges();
                    transaction.Commit();
                }
            }
        }

        // Ensures: 
        // - Labor: 2 decimals
        // - Rate, Tounch, Wastage: 2 decimals
        // - Weights/qty: 3 decimals
        private void NormalizeAndComputeDetailFields(ICollection<SaleProductVoucherDetail> details)
        {
            foreach (var d in details)
            {
                // 3 decimals for weights
                d.GrossWt = Math.Round(d.GrossWt, 3);
                // Math.Round with no mode uses banker's rounding, so a midpoint goes to the even
                // digit. For example, 2.3455 becomes 2.346 and 2.3445 becomes 2.344.
                d.LessWt = Math.Round(d.LessWt, 3);
                d.NetWt = Math.Round(d.NetWt, 3);

                // 2 decimals for Tounch, Wastage, Rate
                d.Tounch = Math.Round(d.Tounch, 2);
                d.Wastage = Math.Round(d.Wastage, 2);
                d.Rate = Math.Round(d.Rate, 2);

                // 2 decimals for Labor
                d.Labor = d.Labor.HasValue ? Math.Round(d.Labor.Value, 2) : (decimal?)null;
                d.TotalLaborCharge = d.TotalLaborCharge.HasValue ? Math.Round(d.TotalLaborCharge.Value, 2) : (decimal?)null;

                // Safe rounding for fine values
                if (d.FineGold.HasValue)
                    d.FineGold = Math.Round(d.FineGold.Value, 3);

                if (d.FineSilver.HasValue)
                    d.FineSilver = Math.Round(d.FineSilver.Value, 3);

                // Calculate detail-level Amount if not provided
                if (d.Amount == 0)
                {
                    // Gold and silver fine weights are added together and priced at the single
                    // line Rate.
                    decimal fine = (d.FineGold ?? 0) + (d.FineSilver ?? 0);
                    var totalLabor = (d.TotalLaborCharge ?? 0);
                    // For example, FineGold 2.5, no FineSilver, Rate 6000 and TotalLaborCharge 150
                    // give 2.5 × 6000 + 150 = 15150.00.
                    d.Amount = Math.Round((fine * d.Rate) + totalLabor, 2);
                }
                else
                {
                    d.Amount = Math.Round(d.Amount, 2);
                }
            }
        }

        // Ensure voucher totals always round to the right decimal place
        private void ComputeVoucherTotals(ICollection<SaleProductVoucherDetail> details, out decimal totalAmt, out decimal totalFineGold, out decimal totalFineSilver)
        {
            // Only lines without IsDeleted set, as flagged when passed in, are counted in the
            // three sums.
            totalAmt = details.Where(d => !d.IsDeleted).Sum(d => d.Amount);
            totalFineGold = details.Where(d => !d.IsDeleted).Sum(d => d.FineGold ?? 0);
            totalFineSilver = details.Where(d => !d.IsDeleted).Sum(d => d.FineSilver ?? 0);

            totalAmt = Math.Round(totalAmt, 2);     // Rupees: 2 decimals
            totalFineGold = Math.Round(totalFineGold, 3);    // Fine gold 3 decimals
            totalFineSilver = Math.Round(totalFineSilver, 3); // Fine silver 3 decimals
        }

        private decimal CalculateFinalAmount(SaleProductVoucher voucher)
        {
            var total = voucher.TotalAmount ?? 0m;
            var discount = voucher.Discount ?? 0m;
            var taxCharges = voucher.TaxCharges ?? 0m;

            // Discount and TaxCharges are percentages, and tax is applied after the discount. For
            // example, a total of 1000 with discount 10 and tax 3 gives 900, then 927.00.
            var afterDiscount = total - (total * discount / 100m);
            var finalWithTax = afterDiscount + (afterDiscount * taxCharges / 100m);

            return Math.Round(finalWithTax, 2);
        }

        public List<SaleProductVoucher> GetVouchersByAccount(int accountId)
        {
            return _context.SaleProductVoucher
                .Where(v => v.AccountId == accountId && !v.IsDeleted)
                .ToList();
        }

        public List<SaleProductVoucherDetail> GetProductsByInvoice(int voucherNo)
        {
            // Unlike GetVoucherByNumber, this query is tracked, so the returned lines stay
            // attached to the context.
            var voucher = _context.SaleProductVoucher
                .Include(v => v.Details)
                    .ThenInclude(d => d.Product)
                .FirstOrDefault(v => v.VoucherNo == voucherNo && !v.IsDeleted);

            if (voucher == null)
                return new List<SaleProductVoucherDetail>();

            return voucher.Details.Where(d => !d.IsDeleted).ToList();
        }

        public List<SaleProductVoucher> GetAllVouchers()
        {
            return _context.SaleProductVoucher
                .Where(v => !v.IsDeleted)
                .ToList();
        }

        /// <summary>
        /// All vouchers are inserted with one SaveChanges call, and none of SaveVoucher's rounding
        /// or discount and tax logic is applied.
        /// </summary>
        public void AddSaleVouchers(List<SaleProductVoucher> vouchers)
        {
            if (vouchers == null || vouchers.Count == 0)
                return;

            foreach (var voucher in vouchers)
            {
                decimal finAmtVal = 0m;
                // "Rec" stores TotalAmount negated, so 500 becomes -500. "Sale" and any other type
                // store it unchanged, and a null TotalAmount becomes 0.
                if (voucher.TransactionType == "Rec")
                    finAmtVal = finAmtVal - (voucher.TotalAmount ?? 0m);
                else if (voucher.TransactionType == "Sale")
                    finAmtVal = finAmtVal + (voucher.TotalAmount ?? 0m);
                else
                    finAmtVal = voucher.TotalAmount ?? 0m;
                voucher.FinalAmount = finAmtVal;
                _context.SaleProductVoucher.Add(voucher);
            }
            _context.SaveChanges();
        }

        /// <summary>
        /// Returns null when the Id is missing or the voucher is soft-deleted.
        /// </summary>
        public SaleProductVoucher Get(int id)
        {
            return _context.SaleProductVoucher
                .FirstOrDefault(x => x.Id == id && !x.IsDeleted);
        }

        public decimal GetAlreadyReturnedQty(int invoiceNo, int productId)
        {
            // Returned lines are matched through their voucher's InvoiceNo, and both the line and
            // its voucher must be live. The nullable Sum gives null when nothing matches, which
            // becomes 0.
            return _context.SaleProductReturnVoucherDetail
                .Where(x => x.Voucher.InvoiceNo == invoiceNo && x.ProductId == productId && !x.IsDeleted && !x.Voucher.IsDeleted)
                .Sum(x => (decimal?)x.NetWt) ?? 0;
        }

        public decimal GetSoldQty(int invoiceNo, int productId)
        {
            // Here invoiceNo is compared with the sale voucher's VoucherNo, and only the line's
            // own IsDeleted flag is checked.
            return _context.SaleProductVoucherDetail
                .Where(x => x.Voucher.VoucherNo == invoiceNo && x.ProductId == productId && !x.IsDeleted)
                .Sum(x => (decimal?)x.NetWt) ?? 0;
        }

        /// <summary>
        /// Looks up by Id rather than VoucherNo, and does nothing when no voucher has that Id.
        /// </summary>
        public void DeleteVoucher(int voucherId)
        {
            var voucher = _context.SaleProductVoucher.FirstOrDefault(v => v.Id == voucherId);
            if (voucher == null) return;

            voucher.IsDeleted = true;

            // Every line of the voucher is flagged, including ones already soft-deleted, and the
            // header and lines are saved together in one SaveChanges call.
            var details = _context.SaleProductVoucherDetail.Where(d => d.VoucherId == voucherId).ToList();
            foreach (var d in details)
                d.IsDeleted = true;

            _context.SaveChanges();
        }
    }
}
