/*
 * Wraps an ApplicationDbContext with basic persistence for company records. Each write saves
 * immediately, deletion removes the row outright, and the paged listing returns the newest Ids
 * first along with the full row count.
 */
using System.Collections.Generic;
using System.Linq;
using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using ServiceAccessLayer.Interfaces;

namespace ServiceAccessLayer.Services
{
    public class CompanyService : ICompanyService
    {
        private readonly ApplicationDbContext _context;
        public CompanyService(ApplicationDbContext context)
        {
            _context = context;
        }

        public void AddCompany(Company company)
        {
            _context.Company.Add(company);
            _context.SaveChanges();
        }

        public void UpdateCompany(Company company)
        {
            // Copies all matching properties from the argument onto the tracked row; nothing is
            // saved when no row has that Id.
            var existing = _context.Company.FirstOrDefault(c => c.Id == company.Id);
            if (existing != null)
            {
                _context.Entry(existing).CurrentValues.SetValues(company);
                _context.SaveChanges();
            }
        }

        public void DeleteCompany(int id)
        {
            // An unknown id is ignored without saving.
            var company = _context.Company.Find(id);
            if (company != null)
            {
                _context.Company.Remove(company);
                _context.SaveChanges();
            }
        }

        public Company GetCompanyById(int id)
        {
            return _context.Company.FirstOrDefault(c => c.Id == id);
        }

        public IEnumerable<Company> GetPagedCompanies(int page, int pageSize, out int totalRecords)
        {
            // The count covers every company regardless of page; page 2 with pageSize 5 skips 5
            // rows and returns up to the next 5.
            totalRecords = _context.Company.Count();
            return _context.Company
                .OrderByDescending(c => c.Id) // latest first
                .Skip((page - 1) * pageSize)
                .Take(pageSize)
                .ToList();
        }

        // Check if any company exists
        public bool HasAnyCompany()
        {
            return _context.Company.Any();
        }
    }
}
