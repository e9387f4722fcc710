/*
 * Declares the voucher type that sale product detail rows reference through VoucherId.
 */
namespace DataAccessLayer.Models
{
    public class SaleProductVoucher 
    {
    }
}
