/*
 * Declares company add, update, delete and lookup by ID, a paged listing with an out total count,
 * and a check whether any company exists.
 */
using DataAccessLayer.Models;

namespace ServiceAccessLayer.Interfaces;

public interface ICompanyService
{
    void AddCompany(Company company);

    void UpdateCompany(Company company);

    void DeleteCompany(int id);

    Company GetCompanyById(int id);

    IEnumerable<Company> GetPagedCompanies(int page, int pageSize, out int totalRecords);

    bool HasAnyCompany();
}
