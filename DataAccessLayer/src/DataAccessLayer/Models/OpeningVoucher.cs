/*
 * Defines an opening voucher header with number, date and detail lines. It holds three parallel
 * sets of figures for previous balance, voucher total and current balance, each split into amount,
 * fine gold and fine silver.
 */
using System;
using System.Collections.Generic;
using DataAccessLayer.Models.Base;

namespace DataAccessLayer.Models
{
    public class OpeningVoucher : BaseEntity
    {
        public int Id { get; set; }
        public DateTime VoucherDate { get; set; }
        public int VoucherNo { get; set; }
        /// <summary>
        /// Each figure is a separate nullable decimal, and nothing in this class derives the
        /// current set from the previous set plus the totals.
        /// </summary>
        public decimal? CurrentBalanceAmount { get; set; }
        public decimal? CurrentBalanceFineGold { get; set; }
        public decimal? CurrentBalanceFineSilver { get; set; }
        public decimal? TotalAmount { get; set; }
        public decimal? TotalFineGold { get; set; }
        public decimal? TotalFineSilver { get; set; }
        public decimal? PreviousBalanceAmount { get; set; }
        public decimal? PreviousBalanceFineGold { get; set; }
        public decimal? PreviousBalanceFineSilver { get; set; }
        public bool IsDeleted { get; set; }

        public ICollection<OpeningVoucherDetail>? OpeningVoucherDetails { get; set; }
    }
}
