/*
 * Declares opening voucher operations: lookup by number, previous and next navigation, new number
 * generation, saving with details, combined fine gold, fine silver and amount totals, and a
 * product stock summary over dates, optionally for one product.
 */
using DataAccessLayer.Models;

namespace ServiceAccessLayer.Interfaces;

public interface IOpeningVoucherService
{
    OpeningVoucher GetVoucherByNumber(int voucherNo);

    int GetPreviousVoucherNo(int currentVoucherNo);

    int GetNextVoucherNo(int currentVoucherNo);

    int GenerateNextVoucherNo();

    void SaveVoucher(OpeningVoucher voucher, ICollection<OpeningVoucherDetail> details);

    (decimal FineGold, decimal FineSilver, decimal Amount)
        GetTotals();

    List<ProductStockSummary> GetProductStockSummary(DateTime startDate, DateTime endDate, int? targetProductId = null);
}
