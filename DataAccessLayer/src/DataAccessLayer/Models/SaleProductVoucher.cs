/*
 * Defines a sale voucher header. It holds number, date, account, current balance and its type, and
 * totals of amount, fine gold and fine silver. It also holds discount, tax, final amount, a
 * transaction type and SaleProductVoucherDetail lines.
 */
using DataAccessLayer.Models.Base;

namespace DataAccessLayer.Models
{
    public class SaleProductVoucher : BaseEntity
    {
        public int VoucherNo { get; set; }
        public int Id { get; set; }
        public DateTime VoucherDate { get; set; }
        public int AccountId { get; set; }
        public decimal? CurrentBalance { get; set; }
        public string? CurrentBalanceType { get; set; }
        public decimal? TotalAmount { get; set; }
        public decimal? TotalFineGold { get; set; }
        public decimal? TotalFineSilver { get; set; }
        public decimal? Discount { get; set; }
        public decimal? TaxCharges { get; set; }
        public decimal? FinalAmount { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// TransactionType is non-nullable free text with no fixed set of values here.
        /// </summary>
        public string TransactionType { get; set; }

        public ICollection<SaleProductVoucherDetail>? Details { get; set; }
    }
}
