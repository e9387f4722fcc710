/*
 * Declares sales voucher operations: saving a voucher with entries and bill sundries together,
 * number generation, previous and next navigation, and lookup by number.
 */
using DataAccessLayer.Models;

namespace ServiceAccessLayer.Interfaces;

public interface ISalesVoucherService
{
    void SaveSalesVoucher(SalesVoucher voucher, List<SalesVoucherEntries> entries, List<SalesVoucherBillSundry> billSundries);

    int GetNextVoucherNo();

    int GetPreviousVoucherNo(int currentVoucherNo);

    int GetNextVoucherNo(int currentVoucherNo);

    SalesVoucher GetSalesVoucherByNo(int voucherNo);
}
