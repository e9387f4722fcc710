/*
 * Declares sale product return voucher operations: sold and already-returned quantities for a
 * product on an invoice, lookup by number, previous and next navigation, number generation, and
 * saving with details.
 */
using DataAccessLayer.Models;

namespace ServiceAccessLayer.Interfaces;

public interface ISaleProductReturnsService
{
    decimal GetAlreadyReturnedQty(int invoiceNo, int productId);

    decimal GetSoldQty(int invoiceNo, int productId);

    SaleProductReturnVoucher GetVoucherByNumber(int voucherNo);

    int GetPreviousVoucherNo(int currentVoucherNo);

    int GetNextVoucherNo(int currentVoucherNo);

    int GenerateNextVoucherNo();

    void SaveVoucher(SaleProductReturnVoucher voucher, ICollection<SaleProductReturnVoucherDetail> details);
}
