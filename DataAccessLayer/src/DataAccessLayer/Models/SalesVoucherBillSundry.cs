/*
 * One bill sundry row of a sales voucher, tied to it by SalesVoucherId and numbered by SNo, with a
 * percentage and an amount.
 */
namespace DataAccessLayer.Models
{
    public class SalesVoucherBillSundry : DataAccessLayer.Models.Base.BaseEntity
    {
        public int SalesVoucherId { get; set; }
        public int SNo { get; set; }
        public string Particulars { get; set; }
        public decimal Percentage { get; set; }
        public decimal Amount { get; set; }
        public bool IsDeleted { get; set; }
    }
}
