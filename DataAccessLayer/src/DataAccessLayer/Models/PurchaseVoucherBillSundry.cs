/*
 * Defines one bill sundry row of a purchase voucher, numbered by SNo, with particulars, a
 * percentage and an amount. It is linked only by PurchaseVoucherId, with no navigation property.
 */
using DataAccessLayer.Models.Base;

namespace DataAccessLayer.Models
{
    public class PurchaseVoucherBillSundry : BaseEntity
    {
        public int PurchaseVoucherId { get; set; }
        public int SNo { get; set; }
        public string? Particulars { get; set; }
        public decimal Percentage { get; set; }
        public decimal Amount { get; set; }
        public bool IsDeleted { get; set; }
    }
}
