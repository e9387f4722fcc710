/*
 * Defines a purchase return voucher header. It holds voucher and invoice numbers, account, current
 * balance and its type, and amount and fine-metal totals. It also holds discount, tax, final
 * return amount and detail lines.
 */
using DataAccessLayer.Models.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataAccessLayer.Models
{
    public class PurchaseProductReturnVoucher : BaseEntity
    {
        public int Id { get; set; }
        public DateTime VoucherDate { get; set; }
        public int VoucherNo { get; set; }
        public int AccountId { get; set; }
        public int InvoiceNo { get; set; }
        /// <summary>
        /// These are nullable decimals stored as given; FinalReturnAmount is not computed from the
        /// total, discount and tax here.
        /// </summary>
        public decimal? CurrentBalance { get; set; }
        public string? CurrentBalanceType { get; set; }
        public decimal? TotalAmount { get; set; }
        public decimal? TotalFineGold { get; set; }
        public decimal? TotalFineSilver { get; set; }
        public decimal? Discount { get; set; }
        public decimal? TaxCharges { get; set; }
        public decimal? FinalReturnAmount { get; set; }
        public bool IsDeleted { get; set; }

        public ICollection<PurchaseProductReturnVoucherDetail>? Details { get; set; }
    }
}
