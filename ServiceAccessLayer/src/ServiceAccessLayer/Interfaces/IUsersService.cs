/*
 * Declares user operations: listing, lookup by username or ID, register, update, delete, a
 * username existence check, paged listing with an out total count, and mobile verification for a
 * user and phone number.
 */
using DataAccessLayer.Models;

namespace ServiceAccessLayer.Interfaces;

public interface IUsersService
{
    List<Users> GetAll();

    Users GetByUsername(string username);

    void Register(Users user);

    void Update(Users user);

    void Delete(int userId);

    bool CheckUsernameExists(string username);

    IEnumerable<Users> GetPagedUsers(int page, int pageSize, out int totalRecords);

    Users GetById(int id);

    void VerifyMobile(int userId, string phoneNumber);
}
