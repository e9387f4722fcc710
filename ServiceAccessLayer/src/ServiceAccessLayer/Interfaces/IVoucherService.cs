/*
 * Declares the voucher contract that VoucherService implements: number generation, saving with
 * entries, lookup, entry deletion, and previous or next navigation by voucher number.
 */
using DataAccessLayer.Models;

namespace ServiceAccessLayer.Interfaces;

public interface IVoucherService
{
    int GetNextVoucherNo();

    int SaveVoucher(Vouchers vouchers, List<VoucherEntries> entries);

    Vouchers GetVoucherByNumber(int voucherNo);

    void DeleteVoucherEntries(int voucherNo);

    int GetPreviousVoucherNo(int currentVoucherNo);

    int GetNextVoucherNo(int currentVoucherNo);
}
