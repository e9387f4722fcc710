/*
 * Defines a link row pairing a PurityStamp with a ProductGroups row by their ids, with a
 * soft-delete flag.
 */
using DataAccessLayer.Models.Base;

namespace DataAccessLayer.Models
{
    public class PurityStampProductGroup : BaseEntity
    {
        public int PurityStampId { get; set; }
        public PurityStamp PurityStamp { get; set; }

        public int ProductGroupId { get; set; }
        public bool IsDeleted { get; set; }
        public ProductGroups? ProductGroup { get; set; }
    }
}
