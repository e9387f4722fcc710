/*
 * Declares ledger queries returning accounts, all or by ledger type, and a date-bounded report
 * with an optional ledger ID.
 */
using DataAccessLayer.Models;

namespace ServiceAccessLayer.Interfaces;

public interface ILedgerService
{
    List<Accounts> GetAllLedgers();

    List<Accounts> GetLedgersByType(string ledgerType);

    List<LedgerReportModel> GetLedgerReport(DateTime fromDate, DateTime toDate, int? ledgerId, string ledgerType);
}
