/*
 * Declares purchase product voucher operations: lookup by number, previous and next navigation,
 * new number generation, saving with details, and listing the vouchers of one account or all
 * vouchers.
 */
using DataAccessLayer.Models;

namespace ServiceAccessLayer.Interfaces;

public interface IPurchaseProductVoucherService
{
    PurchaseProductVoucher GetVoucherByNumber(int voucherNo);

    int GetPreviousVoucherNo(int currentVoucherNo);

    int GetNextVoucherNo(int currentVoucherNo);

    int GenerateNextVoucherNo();

    void SaveVoucher(PurchaseProductVoucher voucher, ICollection<PurchaseProductVoucherDetail> details);

    List<PurchaseProductVoucher> GetVouchersByAccount(int accountId);

    List<PurchaseProductVoucher> GetAllVouchers();
}
