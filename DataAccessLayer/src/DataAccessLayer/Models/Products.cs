/*
 * Defines the product entity. It has a required name, grade, group, return loss and unit, plus
 * links to an HSN entry and an optional purity stamp. It also holds tax category, opening stock, a
 * critical-level setting and two free-form name and value pairs. The sale detail lines that refer
 * to the product are kept in a collection.
 */
using DataAccessLayer.Models.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataAccessLayer.Models
{
    public class Products:BaseEntity
    {
        /// <summary>
        /// Required plus MaxLength(100) reject a null name, an empty name or one longer than 100
        /// characters.
        /// </summary>
        [Required]
        [MaxLength(100)]
        public string Name { get; set; }
        public string? Description { get; set; }
        public string? Alias { get; set; }
        [Required]
        public String Grade { get; set; }
        [Required]
        public int ProductGroupId { get; set; }
        [ForeignKey("ProductGroupId")]
        public ProductGroups? ProductGroups { get; set; }
        [Required]
        public decimal ReturnLoss { get; set; }
        [Required]
        public int UnitId { get; set; }

        [ForeignKey("UnitId")]
        public UnitDetails? Unit { get; set; }
        /// <summary>
        /// HSNId is a non-nullable int, so every product carries an HSN id even though the HSN
        /// navigation is nullable.
        /// </summary>
        public int HSNId { get; set; }
        public HSNDetails? HSN { get; set; }
        public decimal TaxCategory { get; set; }
        public decimal? OpeningStockQty { get; set; }
        public decimal? OpeningStockValue { get; set; }
        /// <summary>
        /// CriticalQty is nullable, so SetCriticalLevel can be true with no quantity given.
        /// </summary>
        public bool SetCriticalLevel { get; set; }
        public decimal? CriticalQty { get; set; }
        /// <summary>
        /// Two extra fields, each stored as a name with its value.
        /// </summary>
        public string? AddField1Name { get; set; }
        public string? AddField1Value { get; set; }
        public string? AddField2Name { get; set; }
        public string? AddField2Value { get; set; }

        public int? PurityStampId { get; set; }
        public bool IsDeleted { get; set; }
        public int? PieceQty { get; set; }

        [ForeignKey("PurityStampId")]
        public PurityStamp? PurityStamp { get; set; }
        public ICollection<SaleProductVoucherDetail>? SaleProductVoucherDetails { get; set; }
    }
}
