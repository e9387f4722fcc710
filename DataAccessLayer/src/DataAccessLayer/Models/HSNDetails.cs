/*
 * Defines an HSN entry: an integer code, an optional tax rate and description, and the Products
 * that refer to it.
 */
using DataAccessLayer.Models.Base;
using System.ComponentModel.DataAnnotations;

namespace DataAccessLayer.Models
{
    public class HSNDetails : BaseEntity
    {
        [Required]
        public int HSN { get; set; }

        /// <summary>
        /// Nullable, so an HSN entry can exist without a tax rate.
        /// </summary>
        public decimal? TaxRate { get; set; }

        public string? Description { get; set; }
        public bool IsDeleted { get; set; }

        public ICollection<Products>? Products { get; set; }
    }
}
