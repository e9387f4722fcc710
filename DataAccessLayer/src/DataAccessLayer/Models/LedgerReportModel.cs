/*
 * Declares two types in two separate namespaces. LedgerReportFilterModel is the input for a ledger
 * report: a date range, a ledger type and an optional ledger id. LedgerReportModel is one output
 * row, holding debit, credit, balance, fine metal figures and the source voucher.
 */
namespace ServiceAccessLayer.ReportModels
{
    public class LedgerReportFilterModel
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string LedgerType { get; set; }
        /// <summary>
        /// Nullable, so a filter can be built without choosing a single ledger.
        /// </summary>
        public int? LedgerId { get; set; }
    }
}

namespace DataAccessLayer.Models
{
    public class LedgerReportModel
    {
        public int AccountId { get; set; }
        public DateTime Date { get; set; }
        public string LedgerName { get; set; }
        public string TransactionType { get; set; }
        public string ReferenceNo { get; set; }
        public string Description { get; set; }
        public decimal DebitAmount { get; set; }
        public decimal CreditAmount { get; set; }
        public decimal Balance { get; set; }
        public int LedgerId { get; set; }
        public decimal FineGold { get; set; }
        public decimal FineSilver { get; set; }
        /// <summary>
        /// A plain int, so every row carries a count here.
        /// </summary>
        public int DaysSinceLastTransaction { get; set; }
        /// <summary>
        /// Both source fields are nullable, so a row can have no originating voucher.
        /// </summary>
        public int? SourceVoucherNo { get; set; }
        public int? SourceVoucherId { get; set; }
    }
}
