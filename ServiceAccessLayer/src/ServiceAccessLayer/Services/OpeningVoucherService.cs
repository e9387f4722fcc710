/*
 * Stores opening vouchers with their detail lines and keeps a running balance chain across live
 * vouchers ordered by voucher number. SaveVoucher rounds and fills the detail lines, totals them,
 * then either replaces the lines of an existing voucher or inserts a new one. After that it
 * recomputes the previous and current balances of that voucher and every later one, and refreshes
 * product opening stock, all inside one transaction. Lookup methods skip soft-deleted rows.
 * GetProductStockSummary reads a report from a stored procedure over its own connection.
 */
using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using DataAccessLayer.Models.Base;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ServiceAccessLayer.Interfaces;
using DataAccessLayer.Models;
using Microsoft.EntityFrameworkCore;

namespace ServiceAccessLayer.Services
{
    public class OpeningVoucherService : IOpeningVoucherService
    {
        /// <summary>
        /// The one context every method shares; the helpers called by SaveVoucher each call
        /// SaveChanges on it, so their writes fall inside the transaction SaveVoucher opens.
        /// </summary>
        private readonly ApplicationDbContext _context;

        public OpeningVoucherService(ApplicationDbContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Returns null when the number is absent or its voucher is soft-deleted; with no tracking,
        /// replacing the detail collection here is never written back by a later SaveChanges.
        /// </summary>
        public OpeningVoucher? GetVoucherByNumber(int voucherNo)
        {
            // EF Core 3.1 has no filtered Include: the deleted lines are left out after loading.
            var voucher = _context.OpeningVoucher
                .AsNoTracking()
                .Include(v => v.OpeningVoucherDetails)
                .FirstOrDefault(v => v.VoucherNo == voucherNo && !v.IsDeleted);
            if (voucher != null)
                voucher.OpeningVoucherDetails = voucher.OpeningVoucherDetails.Where(d => !d.IsDeleted).ToList();
            return voucher;
        }

        /// <summary>
        /// Returns the highest live number below the given one, or 0 when there is none; with live
        /// numbers 3, 5 and 9, a current of 9 gives 5 and a current of 3 gives 0.
        /// </summary>
        public int GetPreviousVoucherNo(int currentVoucherNo)
        {
            return _context.OpeningVoucher
                .Where(v => !v.IsDeleted && v.VoucherNo < currentVoucherNo)
                .OrderByDescending(v => v.VoucherNo)
                .Select(v => (int?)v.VoucherNo)
                .FirstOrDefault() ?? 0;
        }

        /// <summary>
        /// Mirrors GetPreviousVoucherNo upward: the lowest live number above the given one, with 0
        /// meaning there is no next voucher.
        /// </summary>
        public int GetNextVoucherNo(int currentVoucherNo)
        {
            return _context.OpeningVoucher
                .Where(v => !v.IsDeleted && v.VoucherNo > currentVoucherNo)
                .OrderBy(v => v.VoucherNo)
                .Select(v => (int?)v.VoucherNo)
                .FirstOrDefault() ?? 0;
        }

        /// <summary>
        /// Max over a nullable projection yields null on an empty set, so the first number is 1; a
        /// live maximum of 9 gives 10, and the number of a deleted top voucher is issued again.
        /// </summary>
        public int GenerateNextVoucherNo()
        {
            var maxVoucher = _context.OpeningVoucher
                .Where(v => !v.IsDeleted)
                .Select(v => (int?)v.VoucherNo)
                .Max();

            return (maxVoucher ?? 0) + 1;
        }


        public void SaveVoucher(OpeningVoucher voucher, ICollection<OpeningVoucherDetail> details)
        {
            // Covers the helper saves too; if anything throws before Commit, disposing the
            // transaction rolls every step back.
            using var transaction = _context.Database.BeginTransaction();

            // Rounding runs before totalling so the voucher totals are sums of the rounded line
            // values.
            NormalizeAndComputeDetailFields(details);
            ComputeVoucherTotals(details, out var totalAmt, out var totalFineGold, out var totalFineSilver);

            // Loaded with tracking so edits to the header and its lines are written by
            // SaveChanges.
            var existing = _context.OpeningVoucher
                .Include(v => v.OpeningVoucherDetails)
                .FirstOrDefault(v => v.VoucherNo == voucher.VoucherNo && !v.IsDeleted);

            if (existing != null)
            {
                // Product ids are captured before the old lines are flagged, so products dropped
                // by the edit also get their stock recomputed.
                var productIds = existing.OpeningVoucherDetails.Where(e => !e.IsDeleted).Select(e => e.ProductId).ToList();
                // Only the date and the totals are copied from the incoming header; balances are
                // left to RebalanceChainFrom.
                existing.VoucherDate = voucher.VoucherDate;

                foreach (var d in existing.OpeningVoucherDetails.Where(e => !e.IsDeleted).ToList())
                    d.IsDeleted = true;

                // Incoming lines are added as new rows, so an edit always produces fresh detail
                // records beside the flagged old ones.
                foreach (var d in details)
                {
                    d.VoucherId = existing.Id;
                    d.IsDeleted = false;
                    _context.OpeningVoucherDetail.Add(d);
                }

                existing.TotalAmount = totalAmt;
                existing.TotalFineGold = totalFineGold;
                existing.TotalFineSilver = totalFineSilver;

                // Must run before UpdateOpeningStockQty, whose detail query reads the database and
                // would otherwise miss the new lines and the deletions.
                _context.SaveChanges();
                RebalanceChainFrom(existing.VoucherNo);
                UpdateOpeningStockQty(productIds.Concat(details.Select(d => d.ProductId)));
                transaction.Commit();
                return;
            }

            // A new voucher's opening balances come from the nearest lower live voucher, or zero
            // when it is the first.
            var prev = _context.OpeningVoucher
                .Where(v => !v.IsDeleted && v.VoucherNo < voucher.VoucherNo)
                .OrderByDescending(v => v.VoucherNo)
                .FirstOrDefault();

            voucher.PreviousBalanceAmount = prev?.CurrentBalanceAmount ?? 0;
            voucher.PreviousBalanceFineGold = prev?.CurrentBalanceFineGold ?? 0;
            voucher.PreviousBalanceFineSilver = prev?.CurrentBalanceFineSilver ?? 0;

            voucher.TotalAmount = totalAmt;
            voucher.TotalFineGold = totalFineGold;
            voucher.TotalFineSilver = totalFineSilver;

            // With a previous current balance of 1000 and a total of 250, the new current balance
            // is 1250.
            voucher.CurrentBalanceAmount = voucher.PreviousBalanceAmount + totalAmt;
            voucher.CurrentBalanceFineGold = voucher.PreviousBalanceFineGold + totalFineGold;
            voucher.CurrentBalanceFineSilver = voucher.PreviousBalanceFineSilver + totalFineSilver;

            voucher.IsDeleted = false;
            _context.OpeningVoucher.Add(voucher);
            // Saved first so the generated voucher Id exists before the lines point at it.
            _context.SaveChanges();

            foreach (var d in details)
            {
                d.VoucherId = voucher.Id;
                d.IsDeleted = false;
                _context.OpeningVoucherDetail.Add(d);
            }
            _context.SaveChanges();

            // Inserting between existing numbers shifts every later voucher's balances by this
            // voucher's totals.
            RebalanceChainFrom(voucher.VoucherNo);
            UpdateOpeningStockQty(details.Select(d => d.ProductId));
            transaction.Commit();
        }

        // The sales voucher checks each line against Products.OpeningStockQty: the opening quantity
        // over the opening stock lines (pieces for a product sold by the piece, else net weight).
        private void UpdateOpeningStockQty(IEnumerable<int> productIds)
        {
            // Distinct keeps a product appearing in both old and new lines from being recomputed
            // twice. The sum covers every live line in any voucher: a Piece product with Pc 2 and
            // null gives 2, any other unit with net weights 1.5 and 2.25 gives 3.75.
            var ids = productIds.Distinct().ToList();
            foreach (var product in _context.Products.Include(p => p.Unit).Where(p => ids.Contains(p.Id)).ToList())
                product.OpeningStockQty = _context.OpeningVoucherDetail.Where(d => d.ProductId == product.Id && !d.IsDeleted).ToList()
                    .Sum(d => product.Unit?.Unit == "Piece" ? d.Pc ?? 0 : d.NetWt);
            _context.SaveChanges();
        }


        /// <summary>
        /// Math.Round uses banker's rounding by default, so 0.125 at two places becomes 0.12.
        /// </summary>
        private void NormalizeAndComputeDetailFields(ICollection<OpeningVoucherDetail> details)
        {
            foreach (var d in details)
            {
                d.GrossWt = Math.Round(d.GrossWt, 3);
                d.LessWt = Math.Round(d.LessWt, 3);
                d.NetWt = Math.Round(d.NetWt, 3);
                d.Tounch = Math.Round(d.Tounch, 2);
                d.Wastage = Math.Round(d.Wastage, 2);
                d.Rate = Math.Round(d.Rate, 2);
                d.Labor = d.Labor.HasValue ? Math.Round(d.Labor.Value, 2) : d.Labor;
                d.TotalLaborCharge = d.TotalLaborCharge.HasValue ? Math.Round(d.TotalLaborCharge.Value, 2) : d.TotalLaborCharge;

                if (d.FineGold.HasValue)
                    d.FineGold = Math.Round(d.FineGold.Value, 3);
                if (d.FineSilver.HasValue)
                    d.FineSilver = Math.Round(d.FineSilver.Value, 3);

                // Any line with Amount exactly 0 is recalculated from fine and rate. Fine gold
                // 2.5, no fine silver, rate 60 and labor 15 give 165.00; gold and silver fine
                // share one rate.
                if (d.Amount == 0m)
                {
                    var fine = (d.FineGold ?? 0m) + (d.FineSilver ?? 0m);
                    var laborCharge = d.TotalLaborCharge ?? 0m;
                    d.Amount = Math.Round((fine * d.Rate) + laborCharge, 2);
                }
                else
                {
                    d.Amount = Math.Round(d.Amount, 2);
                }
            }
        }
        /// <summary>
        /// Only lines not flagged deleted count, and each sum is rounded once after adding, not per
        /// line.
        /// </summary>
        private void ComputeVoucherTotals(ICollection<OpeningVoucherDetail> details, out decimal totalAmt, out decimal totalFineGold, out decimal totalFineSilver)
        {
            totalAmt = details.Where(d => !d.IsDeleted).Sum(d => d.Amount);
            totalFineGold = details.Where(d => !d.IsDeleted).Sum(d => d.FineGold ?? 0m);
            totalFineSilver = details.Where(d => !d.IsDeleted).Sum(d => d.FineSilver ?? 0m);

            totalAmt = Math.Round(totalAmt, 2);
            totalFineGold = Math.Round(totalFineGold, 3);
            totalFineSilver = Math.Round(totalFineSilver, 3);
        }

        /// <summary>
        /// Seeds running totals from the nearest lower live voucher, then walks every live voucher
        /// from startVoucherNo upward. With a prior current of 1000 and vouchers 5 and 7 totalling
        /// 200 and 50, voucher 5 gets 1000 to 1200 and voucher 7 gets 1200 to 1250.
        /// </summary>
        private void RebalanceChainFrom(int startVoucherNo)
        {
            var prev = _context.OpeningVoucher
                .Where(v => !v.IsDeleted && v.VoucherNo < startVoucherNo)
                .OrderByDescending(v => v.VoucherNo)
                .FirstOrDefault();

            decimal runningAmt = prev?.CurrentBalanceAmount ?? 0m;
            decimal runningGold = prev?.CurrentBalanceFineGold ?? 0m;
            decimal runningSilver = prev?.CurrentBalanceFineSilver ?? 0m;

            var chain = _context.OpeningVoucher
                .Where(v => !v.IsDeleted && v.VoucherNo >= startVoucherNo)
                .OrderBy(v => v.VoucherNo)
                .ToList();

            foreach (var v in chain)
            {
                // Totals already stored are trusted as they are; only a missing total triggers a
                // recount from the voucher's live lines.
                if (v.TotalAmount == null || v.TotalFineGold == null || v.TotalFineSilver == null)
                {
                    var detailsList = _context.OpeningVoucherDetail
                        .Where(d => d.VoucherId == v.Id && !d.IsDeleted)
                        .ToList();
                    ComputeVoucherTotals(detailsList, out var tAmt, out var tgold, out var tsilver);
                    v.TotalAmount = tAmt;
                    v.TotalFineGold = tgold;
                    v.TotalFineSilver = tsilver;
                }

                v.PreviousBalanceAmount = runningAmt;
                v.PreviousBalanceFineGold = runningGold;
                v.PreviousBalanceFineSilver = runningSilver;

                runningAmt += v.TotalAmount ?? 0m;
                runningGold += v.TotalFineGold ?? 0m;
                runningSilver += v.TotalFineSilver ?? 0m;

                v.CurrentBalanceAmount = runningAmt;
                v.CurrentBalanceFineGold = runningGold;
                v.CurrentBalanceFineSilver = runningSilver;

                // Every voucher in the chain gets a local-time stamp, even when its balances did
                // not change.
                v.UpdatedOn = DateTime.Now;
            }

            _context.SaveChanges();
        }

       
        /// <summary>
        /// Grouping on a constant puts all live vouchers in one group so the three sums come from
        /// one query. With no live vouchers there is no group, the result is null and zeros are
        /// returned; null totals count as zero.
        /// </summary>
        public (decimal FineGold, decimal FineSilver, decimal Amount) GetTotals()
        {
            var totalQuery = _context.OpeningVoucher
                .Where(x => !x.IsDeleted)
                .GroupBy(x => 1)
                .Select(g => new
                {
                    FineGold = g.Sum(x => x.TotalFineGold ?? 0),
                    FineSilver = g.Sum(x => x.TotalFineSilver ?? 0),
                    Amount = g.Sum(x => x.TotalAmount ?? 0)
                });

            var result = totalQuery.FirstOrDefault();

            if (result == null)
                return (0, 0, 0);

            return (result.FineGold, result.FineSilver, result.Amount);
        }



        /// <summary>
        /// Calls the GetProductStockSummary stored procedure and maps its
        /// result set onto a flat list of ProductStockSummary models.
        /// </summary>
        /// <param name="startDate">Date range start</param>
        /// <param name="endDate">Date range end</param>
        /// <param name="targetProductId">Optional — filter to a single product by Id</param>
        public List<ProductStockSummary> GetProductStockSummary(
            DateTime startDate,
            DateTime endDate,
            int? targetProductId = null)
        {
            var results = new List<ProductStockSummary>();

            // A separate connection built from the context's connection string, so this query runs
            // outside any transaction held by the context and is opened and disposed here.
            using var connection = new NpgsqlConnection(_context.Database.GetDbConnection().ConnectionString);
            using var command = connection.CreateCommand();

            command.CommandText = "dbo.GetProductStockSummary";
            command.CommandType = System.Data.CommandType.StoredProcedure;

            command.Parameters.Add(new NpgsqlParameter("@StartDate", DbType.DateTime)
            {
                Value = startDate
            });
            command.Parameters.Add(new NpgsqlParameter("@EndDate", DbType.DateTime)
            {
                Value = endDate
            });
            // A missing product id is sent as DBNull so the procedure receives SQL NULL.
            command.Parameters.Add(new NpgsqlParameter("@TargetProductId", DbType.Int32)
            {
                Value = targetProductId.HasValue
                    ? (object)targetProductId.Value
                    : DBNull.Value
            });

            connection.Open();

            using var reader = command.ExecuteReader();

            while (reader.Read())
            {
                // Only Date and ProductName are null-checked, mapping to DateTime.MinValue and an
                // empty string; every decimal column must be non-null, as GetDecimal throws on a
                // null.
                results.Add(new ProductStockSummary
                {
                    // Opening
                    Date = reader.IsDBNull(reader.GetOrdinal("Date"))
                        ? DateTime.MinValue
                        : reader.GetDateTime(reader.GetOrdinal("Date")),
                    ProductName = reader.IsDBNull(reader.GetOrdinal("ProductName"))
                        ? string.Empty
                        : reader.GetString(reader.GetOrdinal("ProductName")),
                    OpeningNetWt = reader.GetDecimal(reader.GetOrdinal("OpeningNetWt")),
                    OpeningFineSilver = reader.GetDecimal(reader.GetOrdinal("OpeningFineSilver")),
                    OpeningFineGold = reader.GetDecimal(reader.GetOrdinal("OpeningFineGold")),

                    // Sales
                    SaleNetWt = reader.GetDecimal(reader.GetOrdinal("SaleNetWt")),
                    SaleFineSilver = reader.GetDecimal(reader.GetOrdinal("SaleFineSilver")),
                    SaleFineGold = reader.GetDecimal(reader.GetOrdinal("SaleFineGold")),

                    // Remaining
                    NetWtRemaining = reader.GetDecimal(reader.GetOrdinal("NetWtRemaining")),
                    FineSilverRemaining = reader.GetDecimal(reader.GetOrdinal("FineSilverRemaining")),
                    FineGoldRemaining = reader.GetDecimal(reader.GetOrdinal("FineGoldRemaining")),
                });
            }

            // An empty list means the procedure returned no rows.
            return results;
        }
    }
}
