/*
 * Declares payment voucher operations: next-number generation, saving with entries, lookup and
 * entry deletion by voucher number, and previous or next number navigation.
 */
using DataAccessLayer.Models;

namespace ServiceAccessLayer.Interfaces;

public interface IPaymentVoucherService
{
    int GetNextVoucherNo();

    int SaveVoucher(PaymentVouchers vouchers, List<PaymentVoucherEntries> entries);

    PaymentVouchers GetVoucherByNumber(int voucherNo);

    void DeleteVoucherEntries(int voucherNo);

    int GetPreviousVoucherNo(int currentVoucherNo);

    int GetNextVoucherNo(int currentVoucherNo);
}
