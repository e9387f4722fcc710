/*
 * One product line of a sale product voucher, holding weights, purity, labour, fine metal and
 * amount figures. It is linked to its voucher header through VoucherId and the Voucher navigation.
 */
using DataAccessLayer.Models.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataAccessLayer.Models
{
    public class SaleProductVoucherDetail:BaseEntity
    {
        /// <summary>
        /// Declared again here, so it hides BaseEntity.Id: code typed as BaseEntity reads the base
        /// property, while code typed as this class reads this one.
        /// </summary>
        public int Id { get; set; }
        public int VoucherId { get; set; }
        public int SN { get; set; }
        /// <summary>
        /// Nullable, so a line can exist without a product, and then Product is null.
        /// </summary>
        public int? ProductId { get; set; }
        public Products Product { get; set; }
        public int ProductGroupId { get; set; }
        public int? PurityId { get; set; }
        public int UnitId { get; set; }
        public int? Pc { get; set; }
        public decimal GrossWt { get; set; }
        public decimal LessWt { get; set; }
        public decimal NetWt { get; set; }
        public decimal Tounch { get; set; }
        public decimal Wastage { get; set; }
        public decimal? Labor { get; set; }
        /// <summary>
        /// Free text with no values enforced here; nothing in these models derives TotalLaborCharge
        /// from it.
        /// </summary>
        public string? LaborOn { get; set; }
        public decimal? TotalLaborCharge { get; set; }
        public decimal Rate { get; set; }
        public decimal? FineGold { get; set; }
        public decimal? FineSilver { get; set; }
        public decimal Amount { get; set; }
        public bool IsDeleted { get; set; }

        // Navigation property
        [ForeignKey("VoucherId")]
        public SaleProductVoucher Voucher { get; set; }
    }
}
