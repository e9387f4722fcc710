/*
 * Declares unit operations: add, name uniqueness check, paged listing with an out total count,
 * lookup and update by ID, and delete returning a bool with an out message.
 */
using DataAccessLayer.Models;

namespace ServiceAccessLayer.Interfaces
{
    public interface IUnitDetails
    {
        void AddUnit(UnitDetails unit);

        bool IsUnitNameUnique(string unitName);

        IEnumerable<UnitDetails> GetPagedUnits(int page, int pageSize, out int totalRecords);

        bool DeleteUnit(int id, out string message);

        UnitDetails GetUnitById(int id);

        void UpdateUnit(UnitDetails unit);
    }
}
