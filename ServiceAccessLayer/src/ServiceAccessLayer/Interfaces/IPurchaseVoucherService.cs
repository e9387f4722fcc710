/*
 * Declares purchase voucher operations: saving a voucher with its entries and bill sundries in one
 * call, number generation, previous and next navigation, and lookup by number.
 */
using DataAccessLayer.Models;

namespace ServiceAccessLayer.Interfaces;

public interface IPurchaseVoucherService
{
    void SavePurchaseVoucher(PurchaseVoucher voucher, List<PurchaseVoucherEntries> entries, List<PurchaseVoucherBillSundry> billSundries);

    int GetNextVoucherNo();

    int GetPreviousVoucherNo(int currentVoucherNo);

    int GetNextVoucherNo(int currentVoucherNo);

    PurchaseVoucher GetPurchaseVoucherByNo(int voucherNo);
}
