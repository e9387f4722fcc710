/*
 * Declares transfer voucher operations: number generation, saving with entries, lookup and entry
 * deletion by number, navigation, and an account's latest closing balance as a nullable decimal.
 */
using DataAccessLayer.Models;

namespace ServiceAccessLayer.Interfaces;

public interface ITransferVoucherService
{
    int GetNextVoucherNo();

    int SaveVoucher(TransferVouchers transferVouchers, List<TransferVoucherEntries> entries);

    TransferVouchers GetVoucherByNumber(int voucherNo);

    void DeleteVoucherEntries(int voucherNo);

    int GetPreviousVoucherNo(int currentVoucherNo);

    int GetNextVoucherNo(int currentVoucherNo);

    decimal? GetLatestClosingBalance(int accountId);
}
