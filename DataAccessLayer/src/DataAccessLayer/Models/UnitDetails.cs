/*
 * Unit master record with a required name, an optional description and flags, plus the products
 * that use the unit.
 */
using DataAccessLayer.Models.Base;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace DataAccessLayer.Models
{
    public class UnitDetails : DataAccessLayer.Models.Base.BaseEntity
    {

        /// <summary>
        /// Required makes the column non-nullable and fails validation when the value is null.
        /// </summary>
        [Required]
        public string Unit { get; set; }
        public string? Description { get; set; }
        /// <summary>
        /// New instances start with both flags false unless they are set.
        /// </summary>
        public bool IsDeleted { get; set; } = false;
        public bool IsMasterValue { get; set; } = false;
        public ICollection<Products> Products { get; set; }

    }
}
