/*
 * One item line of a sales voucher, joined to its header by SalesVoucherId. It carries quantity,
 * rate, tax rate and amounts before and after tax.
 */
namespace DataAccessLayer.Models
{
    public class SalesVoucherEntries : DataAccessLayer.Models.Base.BaseEntity
    {
        public int SalesVoucherId { get; set; }
        public int SNo { get; set; }
        public int ProductId { get; set; }
        public decimal Quantity { get; set; }
        public decimal Rate { get; set; }
        public decimal AmountExclTax { get; set; }
        public decimal TaxRate { get; set; }
        public decimal TaxAmount { get; set; }
        public decimal AmountInclTax { get; set; }
        /// <summary>
        /// The unit, purity stamp and HSN references are optional plain ids with no navigation
        /// properties, so loading them takes separate queries.
        /// </summary>
        public int? UnitId { get; set; }
        public int? PurityStampId { get; set; }
        public int? HSNId { get; set; }
        public bool IsDeleted { get; set; }
    }
}
