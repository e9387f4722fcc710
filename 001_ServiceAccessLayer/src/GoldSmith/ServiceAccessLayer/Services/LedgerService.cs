using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using Microsoft.EntityFrameworkCore;
using ServiceAccessLayer.Interfaces;

namespace ServiceAccessLayer.Services;

public class LedgerService : ILedgerService
{
    private readonly ApplicationDbContext _context;

    public LedgerService(ApplicationDbContext context)
    {
        _context = context;
    }

    public List<Accounts> GetAllLedgers()
    {
        return _context.Accounts
            .Where(x => x.IsDeleted == false)
            .OrderBy(x => x.Name)
            .ToList();
    }

    public List<Accounts> GetLedgersByType(string ledgerType)
    {
        var query = _context.Accounts.Where(x => x.IsDeleted == false);

        if (!string.IsNullOrWhiteSpace(ledgerType))
        {
            query = query.Where(x => x.Category == ledgerType);
        }

        return query
            .OrderBy(x => x.Name)
            .ToList();
    }

    public List<LedgerReportModel> GetLedgerReport(DateTime fromDate, DateTime toDate, int? ledgerId, string ledgerType)
    {
        return new List<LedgerReportModel>(); // TEMP
    }
}
