/*
 * Defines a product group. It has a required name of at most 100 characters and default tax
 * category, return loss, HSN and unit values. It also holds a metal type and its Products.
 */
using DataAccessLayer.Models.Base;
using System.ComponentModel.DataAnnotations;

namespace DataAccessLayer.Models
{
    public class ProductGroups:BaseEntity
    {
        [Required]
        [MaxLength(100)]
        public string Name { get; set; }

        public string? Description { get; set; }

        public decimal? DefaultTaxCategory { get; set; }

        public decimal? DefaultReturnLoss { get; set; }
        /// <summary>
        /// Each default is an optional id paired with its navigation, so a group may have no
        /// default HSN or unit.
        /// </summary>
        public int? DefaultHSNId { get; set; }
        public HSNDetails? DefaultHSN { get; set; }

        public int? DefaultUnitId { get; set; }
        public UnitDetails? DefaultUnit { get; set; }

        public bool IsDeleted { get; set; }
        public string? MetalType { get; set; }
        public ICollection<Products>? Products { get; set; }
    }
}
