/*
 * Defines a design catalog entry keyed by DesignId and tied to a product by ProductId. It carries
 * its own audit fields instead of deriving from BaseEntity.
 */
using System.ComponentModel.DataAnnotations;

namespace DataAccessLayer.Models
{
    public class DesignCatalog
    {
        /// <summary>
        /// Key marks DesignId as the identifier, since the class has no Id property.
        /// </summary>
        [Key]
        public int DesignId { get; set; }

        public string DesignCode { get; set; }

        public int ProductId { get; set; }

        public string DesignName { get; set; }
        public string? ImagePath { get; set; }

        public string? Description { get; set; }

        public bool IsDeleted { get; set; }

        /// <summary>
        /// The created pair is non-nullable while the updated pair is nullable, so a row never
        /// edited keeps nulls there.
        /// </summary>
        public DateTime CreatedOn { get; set; }
        public int CreatedBy { get; set; }

        public DateTime? UpdatedOn { get; set; }
        public int? UpdatedBy { get; set; }

    }
}
