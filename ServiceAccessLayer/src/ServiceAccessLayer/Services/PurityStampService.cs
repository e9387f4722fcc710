/*
 * Manages purity stamps and their many-to-many links to product groups, stored as
 * PurityStampProductGroup rows. Adding and updating write the stamp and then rebuild its link rows
 * from a list of group ids. The read methods load the links together with their product groups.
 * Deletion is refused while any product references the stamp. IsNameUnique lets callers check a
 * name against chosen groups before saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using Microsoft.EntityFrameworkCore;
using ServiceAccessLayer.Interfaces;

namespace ServiceAccessLayer.Services
{
    public class PurityStampService:IPurityStampService
    {
        private readonly ApplicationDbContext _context;

        public PurityStampService(ApplicationDbContext context)
        {
            _context = context;
        }

        public void AddPurityStamp(PurityStamp stamp, List<int> productGroupIds)
        {
            // The first save stores the stamp, so stamp.Id holds its stored key before the link
            // rows use it.
            _context.purityStamps.Add(stamp);
            _context.SaveChanges();
            // Adds one link row per id in productGroupIds; an empty list leaves the stamp with no
            // groups.
            foreach (var groupId in productGroupIds){
                var mapping = new PurityStampProductGroup{
                    PurityStampId = stamp.Id,
                    ProductGroupId = groupId
                };
                _context.PurityStampProductGroups.Add(mapping);
            }
            _context.SaveChanges();
        }
    

        public IEnumerable<PurityStamp?> GetAll()
        {
            return _context.purityStamps
                .Include(p => p.PurityStampProductGroups)
                .ThenInclude(g => g.ProductGroup)
                .ToList();
        }

        public PurityStamp? GetById(int id)
        {
            return _context.purityStamps
                .Include(p => p.PurityStampProductGroups)
                .ThenInclude(pg => pg.ProductGroup)
                .FirstOrDefault(p => p.Id == id);
        }

        /// <summary>
        /// Returns true when no link joins a stamp of exactly this name to any listed group. The
        /// same name under other groups still counts as unique, and an empty list always gives
        /// true. For example, if "X" is linked to group 2, ids [2, 5] give false and ids [5] give
        /// true.
        /// </summary>
        public bool IsNameUnique(string name, List<int> productGroupIds)
        {
            return !_context.PurityStampProductGroups
                .Any(x => x.PurityStamp.PurityName == name && productGroupIds.Contains(x.ProductGroupId));
        }

        public void Delete(int id)
        {
            // The guard stops a stamp from being removed while products still point at it.
            bool isMapped = _context.Products.Any(p => p.PurityStampId == id);
            if (isMapped)
            {
                throw new InvalidOperationException("Cannot delete this Purity Stamp. It is mapped to one or more products.");
            }

            var stamp = _context.purityStamps
                .Include(p => p.PurityStampProductGroups)
                .FirstOrDefault(p => p.Id == id);
            // An unknown id does nothing.
            if (stamp != null)
            {
               
                // Link rows and the stamp are removed in the same SaveChanges.
                _context.PurityStampProductGroups.RemoveRange(stamp.PurityStampProductGroups);
                _context.purityStamps.Remove(stamp);
                _context.SaveChanges();
            }
        }
        public void UpdatePurityStamp(PurityStamp stamp, List<int> productGroupIds)
        {
            var existing = _context.purityStamps
                .Include(p => p.PurityStampProductGroups)
                .FirstOrDefault(p => p.Id == stamp.Id);

            // Only the name, the description and the group links are copied from the incoming
            // stamp.
            if (existing == null) throw new Exception("PurityStamp not found.");

            existing.PurityName = stamp.PurityName;
            existing.Description = stamp.Description;

            // Every old link is dropped and the list is added again, so the final groups are
            // exactly productGroupIds.
            _context.PurityStampProductGroups.RemoveRange(existing.PurityStampProductGroups);
            foreach (var groupId in productGroupIds)
            {
                _context.PurityStampProductGroups.Add(new PurityStampProductGroup
                {
                    PurityStampId = stamp.Id,
                    ProductGroupId = groupId
                });
            }

            _context.SaveChanges();
        }

        /// <summary>
        /// Distinct returns each stamp once even if several link rows tie it to this group.
        /// </summary>
        public List<PurityStamp?> GetPurityStampsByProductGroupId(int productGroupId)
        {
            return _context.PurityStampProductGroups
                .Where(p => p.ProductGroupId == productGroupId)
                .Include(p => p.PurityStamp)
                .Select(p => p.PurityStamp)
                .Distinct()
                .ToList();
        }
    }
}
