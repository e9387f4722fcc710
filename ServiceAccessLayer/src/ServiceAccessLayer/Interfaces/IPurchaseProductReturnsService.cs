/*
 * Declares purchase product return voucher operations: lookup by number, previous and next
 * navigation, new number generation, and saving a voucher together with its detail collection.
 */
using DataAccessLayer.Models;

namespace ServiceAccessLayer.Interfaces;

public interface IPurchaseProductReturnsService
{
    PurchaseProductReturnVoucher GetVoucherByNumber(int voucherNo);

    int GetPreviousVoucherNo(int currentVoucherNo);

    int GetNextVoucherNo(int currentVoucherNo);

    int GenerateNextVoucherNo();

    void SaveVoucher(PurchaseProductReturnVoucher voucher, ICollection<PurchaseProductReturnVoucherDetail> details);
}
