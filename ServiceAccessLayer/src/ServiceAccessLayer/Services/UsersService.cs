/*
 * Manages user accounts: registration, lookup, edits, mobile verification and paged listing.
 * Deletion is soft, setting IsActive to false. GetAll, GetByUsername, the username check and
 * paging consider active users only, while GetById returns a user whatever its state.
 * GetPagedUsers reads the current role and user Id from AppSession to choose between all active
 * users and only those the current user created.
 */
using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using GoldSmith.Core;
using ServiceAccessLayer.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServiceAccessLayer.Services
{
    public class UsersService : IUsersService
    {
        private readonly ApplicationDbContext _context;
        public UsersService(ApplicationDbContext context)
        {
            _context = context;
        }

        public void VerifyMobile(int userId, string phoneNumber)
        {
            // Returns quietly for an unknown userId. Otherwise it stores the number, marks it
            // verified and stamps the local time.
            var user = _context.Users.FirstOrDefault(x => x.Id == userId);
            if (user == null)
                return;

            user.PhoneNumber = phoneNumber;
            user.IsMobileVerified = true;
            user.MobileVerifiedOn = DateTime.Now;

            _context.SaveChanges();
        }

        public List<Users> GetAll()
        {
            return _context.Users.Where(u => u.IsActive).ToList();
        }
        public Users GetByUsername(string username)
        {
            return _context.Users.FirstOrDefault(u => u.Username == username && u.IsActive == true);
        }
        public void Register(Users user)
        {
            // IsActive is forced on so the new user shows up in the active-only queries.
            user.IsActive = true;
            _context.Users.Add(user);
            _context.SaveChanges();
        }
        public void Update(Users user)
        {
            var existing = _context.Users.FirstOrDefault(c => c.Id == user.Id);
            if (existing != null)
            {
                // Only the listed fields are copied, so IsActive, CreatedBy and the verification
                // fields keep their stored values. An unknown Id is ignored.
                existing.FirstName = user.FirstName;
                existing.LastName = user.LastName;
                existing.Username = user.Username;
                existing.Password = user.Password;
                existing.EmailAddress = user.EmailAddress;
                existing.Role = user.Role;
                existing.PhoneNumber = user.PhoneNumber;

                _context.SaveChanges();
            }
        }
        public DataAccessLayer.Models.Users GetById(int id)
        {
            return _context.Users.FirstOrDefault(c => c.Id == id);
        }
        public void Delete(int userId)
        {
            var user = _context.Users.Find(userId);
            if (user != null)
            {
                // The row stays in the table: the user drops out of GetAll, GetByUsername and
                // paging, but GetById still finds it.
                user.IsActive = false;
                _context.SaveChanges();
            }
        }

        public bool CheckUsernameExists(string username)
        {
            return _context.Users.Any(u => u.Username == username && u.IsActive == true); // active users only
        }
        public IEnumerable<Users> GetPagedUsers(int page, int pageSize, out int totalRecords)
        {
            IQueryable<Users> query;

            // The role comparison ignores case. Any other role, including null, falls into the
            // creator filter below.
            if (string.Equals(AppSession.UserRole, "superadmin", StringComparison.OrdinalIgnoreCase))
            {
                // 🔹 super admin → directly sirf ACTIVE users
                query = _context.Users
                    .Where(u => u.IsActive)
                    .OrderByDescending(u => u.Id);
            }
            else
            {
                // 🔹 admin → ACTIVE + apne banaye hue users
                query = _context.Users
                    .Where(u => u.IsActive && u.CreatedBy == AppSession.UserId)
                    .OrderByDescending(u => u.Id);
            }

            // The total is taken from the filtered query before Skip and Take, so it counts every
            // visible user, not just this page.
            totalRecords = query.Count();

            return query
                .Skip((page - 1) * pageSize)
                .Take(pageSize)
                .ToList();
        }
    }
}
