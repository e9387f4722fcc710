/*
 * Declares sale product voucher operations: sold and already-returned quantities per invoice and
 * product, lookup by number, navigation, number generation, saving with details, listing by
 * account or in full, one invoice's detail lines, batch adding, and deletion by voucher ID rather
 * than number.
 */
using DataAccessLayer.Models;

namespace ServiceAccessLayer.Interfaces;

public interface ISaleProductVoucherService
{
    decimal GetAlreadyReturnedQty(int invoiceNo, int productId);

    decimal GetSoldQty(int invoiceNo, int productId);

    SaleProductVoucher GetVoucherByNumber(int voucherNo);

    int GetPreviousVoucherNo(int currentVoucherNo);

    int GetNextVoucherNo(int currentVoucherNo);

    int GenerateNextVoucherNo();

    void SaveVoucher(SaleProductVoucher voucher, ICollection<SaleProductVoucherDetail> details);

    List<SaleProductVoucher> GetVouchersByAccount(int accountId);

    List<SaleProductVoucherDetail> GetProductsByInvoice(int voucherNo);

    List<SaleProductVoucher> GetAllVouchers();

    void AddSaleVouchers(List<SaleProductVoucher> vouchers);

    void DeleteVoucher(int voucherId);
}
