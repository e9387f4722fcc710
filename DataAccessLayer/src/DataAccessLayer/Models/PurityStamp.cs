/*
 * Defines a purity stamp with a name, optional description and soft-delete flag. It is linked to
 * product groups through PurityStampProductGroup rows.
 */
using DataAccessLayer.Models.Base;
using System.ComponentModel.DataAnnotations;

namespace DataAccessLayer.Models
{
    public class PurityStamp : BaseEntity
    {
        [Required]
        public string PurityName { get; set; }
        public string? Description {  get; set; }
        public bool IsDeleted { get; set; }

        public ICollection<PurityStampProductGroup>? PurityStampProductGroups { get; set; }
    }
}
