/*
 * Declares account operations: add, update, delete by ID, lookups, a paged listing that returns
 * the total record count through an out parameter, and a last-balance update by amount and balance
 * type.
 */
using DataAccessLayer.Models;

namespace ServiceAccessLayer.Interfaces;

public interface IAccountService
{
    void AddAccount(Accounts account);

    void UpdateAccount(Accounts account);

    void DeleteAccount(int accountId);

    Accounts GetAccountById(int accountId);

    List<Accounts> GetAllAccounts();

    List<Accounts> GetPagedAccounts(int pageNumber, int pageSize, out int totalRecords);

    List<Accounts> GetAllReferenceAccountID();

    void UpdateLastBalance(int accountId, decimal closingBalance, string balanceType);
}
