/*
 * A state record tied to its country by CountryId, with an optional navigation to that Country.
 */
using DataAccessLayer.Models.Base;

namespace DataAccessLayer.Models
{
    public class State : BaseEntity
    {
        public string StateName { get; set; }
        public int CountryId { get; set; }
        public bool IsDeleted { get; set; }

        public Country? Country { get; set; }
    }
}
