/*
 * Defines a plain row shape for one daily transaction, with date, type, customer, item, amount and
 * fine gold or silver. It does not derive from BaseEntity.
 */
namespace DataAccessLayer.Models
{
    public class DailyTransaction
    {
        public decimal? FineGold { get; set; }
        public decimal? FineSilver { get; set; }
        public string? InvoiceNumber { get; set; }
        public DateTime Date { get; set; }
        public string TransactionType { get; set; }
        public string CustomerName { get; set; }
        public string ItemName { get; set; }
        public decimal? Amount { get; set; }
    }
}
