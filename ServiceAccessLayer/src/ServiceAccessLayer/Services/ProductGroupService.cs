/*
 * Manages product groups with soft deletion: every query here skips rows whose IsDeleted is set,
 * and Delete sets that flag instead of removing the row. CreateProductGroup rejects a name already
 * held by a live group, and Delete refuses a group that still has products; both report this by
 * throwing InvalidOperationException. Each write method saves through the context straight away,
 * and GetPagedProductGroup returns one page plus the total count for a pager.
 */
using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using Microsoft.EntityFrameworkCore;
using ServiceAccessLayer.Interfaces;

namespace ServiceAccessLayer.Services
{
    public class ProductGroupService : IProductGroupService
    {
        private readonly ApplicationDbContext _context;
        public ProductGroupService(ApplicationDbContext context) {
            _context = context;
        }
        public List<ProductGroups> GetAll()
        {
            return _context.ProductGroups
                          .Where(u => u.IsDeleted == false)
                          .ToList();
        }
        public ProductGroups GetByGroupName(string pgName)
        {
            return _context.ProductGroups
                    .FirstOrDefault(u => u.Name == pgName && !u.IsDeleted);
        }
        public void CreateProductGroup(ProductGroups pgroup)
        {
            // Only live groups are checked, so a name used by a soft-deleted group can be taken
            // again.
            var exists = _context.ProductGroups
                .Any(x => x.Name == pgroup.Name && !x.IsDeleted);
            if (exists)
            {
                throw new InvalidOperationException("Product Group name already exists.");
            }

            _context.ProductGroups.Add(pgroup);
            _context.SaveChanges();
        }
        public void Update(ProductGroups pgroup)
        {
            // A missing or deleted group is ignored without error; only the fields copied below
            // change, so IsDeleted and any other column keep their stored values.
            var existing = _context.ProductGroups
                                  .FirstOrDefault(c => c.Id == pgroup.Id && c.IsDeleted == false);
            if (existing != null)
            {
                existing.Name = pgroup.Name;
                existing.MetalType = pgroup.MetalType;
                existing.DefaultUnitId = pgroup.DefaultUnitId;
                existing.DefaultTaxCategory = pgroup.DefaultTaxCategory;
                existing.Description = pgroup.Description;
                _context.SaveChanges();
            }
        }
        public ProductGroups GetById(int id)
        {
            return _context.ProductGroups.FirstOrDefault(c => c.Id == id && c.IsDeleted == false);
        }
        public void Delete(int pgroupId)
        {
            var pgroup = _context.ProductGroups
                .Include(pg => pg.Products)
                .FirstOrDefault(pg => pg.Id == pgroupId && pg.IsDeleted == false);
            if (pgroup != null)
            {
                // Any product loaded by the Include blocks the delete, and the exception is thrown
                // before the flag is set, so nothing is saved.
                if (pgroup.Products != null && pgroup.Products.Any())
                {
                    throw new InvalidOperationException("This Product Group is mapped to products and cannot be deleted.");
                }

                pgroup.IsDeleted = true;
                _context.SaveChanges();
            }
        }
        public IEnumerable<ProductGroups> GetPagedProductGroup(int page, int pageSize, out int totalRecords)
        {
            // Newest Id first; page is 1-based, so page 3 with pageSize 10 skips 20 rows and
            // returns rows 21 to 30, while totalRecords counts every live group.
            var query = _context.ProductGroups.Where(u => u.IsDeleted == false).OrderByDescending(u => u.Id);
            totalRecords = query.Count();
            return query.Skip((page - 1) * pageSize)
                       .Take(pageSize)
                       .ToList();
        }
    }
}
