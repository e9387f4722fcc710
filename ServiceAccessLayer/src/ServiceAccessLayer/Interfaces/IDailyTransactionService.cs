/*
 * Declares daily transaction queries filtered by date range, transaction type, customer name and
 * invoice number, plus the known customer names, invoice numbers and overall date range.
 */
using DataAccessLayer.Models;

namespace ServiceAccessLayer.Interfaces;

public interface IDailyTransactionService
{
    List<DailyTransaction> GetDailyTransactions(DateTime startDate, DateTime endDate, string transactionType, string customerName, string invoiceNumber);

    List<string> GetCustomerNames();

    List<string> GetInvoiceNumbers();

    (DateTime minDate, DateTime maxDate) GetTransactionDateRange();
}
