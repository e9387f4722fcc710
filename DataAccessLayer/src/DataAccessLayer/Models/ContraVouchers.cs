/*
 * Defines the contra voucher header, with number, date, series, totals, closing balance, status
 * and its lines in ContraEntries.
 */
using DataAccessLayer.Models.Base;

namespace DataAccessLayer.Models
{
    public class ContraVouchers : BaseEntity
    {
        public int VoucherNo { get; set; }
        public DateTime Date { get; set; }
        public string Series { get; set; }
        /// <summary>
        /// Totals are stored fields, not computed from ContraEntries, so they must be rewritten
        /// whenever the entries change.
        /// </summary>
        public decimal TotalDebit { get; set; }
        public decimal TotalCredit { get; set; }
        public string? CommonNarration { get; set; }
        public decimal ClosingBalance { get; set; }
        public string? Status { get; set; }
        public bool IsDeleted { get; set; }
        public  ICollection<ContraVoucherEntries>? ContraEntries { get; set; }
    }
}
