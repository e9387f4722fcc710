/*
 * Defines a stock row for one date and product. It holds opening, sale and remaining figures for
 * net weight, fine silver and fine gold.
 */
using System;

namespace DataAccessLayer.Models
{
    public class ProductStockSummary
    {
        public DateTime Date { get; set; }
        public string ProductName { get; set; }
        public decimal OpeningNetWt { get; set; }
        public decimal OpeningFineSilver { get; set; }
        public decimal OpeningFineGold { get; set; }
        public decimal SaleNetWt { get; set; }
        public decimal SaleFineSilver { get; set; }
        public decimal SaleFineGold { get; set; }
        /// <summary>
        /// Remaining values are stored as given; this class does not compute opening minus sale.
        /// </summary>
        public decimal NetWtRemaining { get; set; }
        public decimal FineSilverRemaining { get; set; }
        public decimal FineGoldRemaining { get; set; }
    }
}
