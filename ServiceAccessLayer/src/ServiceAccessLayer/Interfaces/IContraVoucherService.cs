/*
 * Declares contra voucher operations: next-number generation, saving a voucher with its entries,
 * lookup and entry deletion by number, and previous or next number navigation.
 */
using DataAccessLayer.Models;

namespace ServiceAccessLayer.Interfaces;

public interface IContraVoucherService
{
    int GetNextVoucherNo();

    int SaveVoucher(ContraVouchers vouchers, List<ContraVoucherEntries> entries);

    ContraVouchers GetVoucherByNumber(int voucherNo);

    void DeleteVoucherEntries(int voucherNo);

    int GetPreviousVoucherNo(int currentVoucherNo);

    int GetNextVoucherNo(int currentVoucherNo);
}
