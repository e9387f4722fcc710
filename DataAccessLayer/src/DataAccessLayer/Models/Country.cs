/*
 * Defines a country with its name, a soft-delete flag and a nullable collection of its State rows.
 */
using DataAccessLayer.Models.Base;

namespace DataAccessLayer.Models
{
    public class Country:BaseEntity
    {
        public int Id { get; set; }
        public string CountryName { get; set; }
        public bool IsDeleted { get; set; }

        public ICollection<State>? States { get; set; }
    }
}
