/*
 * Defines the Company entity with data annotations. RegisteredName, Phone and Email are marked
 * Required, and several strings carry StringLength caps that validation checks.
 */
using DataAccessLayer.Models.Base;
using System.ComponentModel.DataAnnotations;

namespace DataAccessLayer.Models
{
    public class Company : BaseEntity
    {
        /// <summary>
        /// Required together with StringLength(200) rejects a null name, an empty name or one over
        /// 200 characters.
        /// </summary>
        [Required]
        [StringLength(200)]
        public string RegisteredName { get; set; }

        [StringLength(100)]
        public string? Alias { get; set; }

        [StringLength(20)]
        public string? GSTNumber { get; set; }

        [StringLength(500)]
        public string? Address { get; set; }

        public DateTime? DateOfIncorporation { get; set; }

        public DateTime? FYStartDate { get; set; }

        [StringLength(20)]
        public string? PAN { get; set; }

        [StringLength(30)]
        public string? CIN { get; set; }

        [Required]
        [StringLength(20)]
        public string Phone { get; set; }

        [Required]
        [StringLength(150)]
        public string Email { get; set; }

        /// <summary>
        /// The bank fields carry no attributes, so no length cap applies to them here.
        /// </summary>
        public string? BankName { get; set; }
        public string? AccountHolderName { get; set; }
        public string? AccountNo { get; set; }
        public string? IFSCCode { get; set; }
        public string? BankBranch { get; set; }

        /// <summary>
        /// Country and state are kept as plain nullable ids, with no navigation property.
        /// </summary>
        public int? CountryId { get; set; }
        public int? StateId { get; set; }




    }
}
