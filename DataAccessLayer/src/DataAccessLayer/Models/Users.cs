/*
 * A user account holding names, a sign-in name, a stored password, a role string, an active flag
 * and mobile-verification state. The seed in DbBootstrapper stores the password hashed.
 */
using DataAccessLayer.Models.Base;

namespace DataAccessLayer.Models
{
    public class Users : BaseEntity
    {
        public string FirstName { get; set; }
        public string? LastName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string? EmailAddress { get; set; }
        public string? PhoneNumber { get; set; }
        public string Role { get; set; }
        public bool IsActive { get; set; }
        public bool IsMobileVerified { get; set; }
        public DateTime? MobileVerifiedOn { get; set; }
    }
}
