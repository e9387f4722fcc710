/*
 * Adds, lists, edits and deletes unit records, saving immediately after each write. Deletion
 * removes the row, but first refuses a missing unit, a master unit, or one referenced as a product
 * group's default unit or a product's unit, and reports the reason through an out message. Paging
 * and the uniqueness check read the whole table without filters.
 */
using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using ServiceAccessLayer.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServiceAccessLayer.Services
{
    public class UnitDetailsService : IUnitDetails
    {
        private readonly ApplicationDbContext _context;
        public UnitDetailsService(ApplicationDbContext context)
        {
            _context = context;
        }

        public void AddUnit(UnitDetails unit)
        {
            _context.UnitDetails.Add(unit);
            _context.SaveChanges();
        }

        public bool IsUnitNameUnique(string unitName)
        {
            // True only when no unit row already has this exact Unit value.
            return !_context.UnitDetails.Any(u => u.Unit == unitName);
        }

        public IEnumerable<UnitDetails> GetPagedUnits(int page, int pageSize, out int totalRecords)
        {
            // The count covers the whole table, not the page, and page is 1-based. For example, 23
            // units with pageSize 10 give totalRecords 23, and page 3 skips 20 and returns the 3
            // lowest Ids.
            totalRecords = _context.UnitDetails.Count();

            return _context.UnitDetails
                .OrderByDescending(u => u.Id)
                .Skip((page - 1) * pageSize)
                .Take(pageSize)
                .ToList();
        }

        public UnitDetails GetUnitById(int id)
        {
            return _context.UnitDetails.FirstOrDefault(u => u.Id == id);
        }

        public void UpdateUnit(UnitDetails unit)
        {
            var existing = _context.UnitDetails.FirstOrDefault(c => c.Id == unit.Id);
            if (existing != null)
            {
                // SetValues copies every matching property of the passed object onto the tracked
                // row, so its unset fields overwrite stored values. An unknown Id does nothing.
                _context.Entry(existing).CurrentValues.SetValues(unit);
                _context.SaveChanges();
            }
        }

        public bool DeleteUnit(int id, out string message)
        {
            // Find returns an already-tracked entity without a query when one is present.
            var unit = _context.UnitDetails.Find(id);
            if (unit == null)
            {
                message = "Unit not found";
                return false;
            }

            if (unit.IsMasterValue)
            {
                message = "This is a master unit and cannot be deleted.";
                return false;
            }

            // The single | does not short-circuit, so both queries run, and a match in either
            // blocks the delete.
            bool isUsedInProducts = _context.ProductGroups.Any(pg => pg.DefaultUnitId == id) |
                          _context.Products.Any(p => p.UnitId == id);
            if (isUsedInProducts)
            {
                message = "Unit is used in products or product groups.";
                return false;
            }

            _context.UnitDetails.Remove(unit);
            _context.SaveChanges();

            message = "Unit deleted successfully";
            return true;
        }


    }
}
