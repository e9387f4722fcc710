/*
 * Declares purity stamp operations that tie stamps to product group IDs: add and update take the
 * group ID list, name uniqueness is checked against those groups, and stamps list per group.
 */
using DataAccessLayer.Models;

namespace ServiceAccessLayer.Interfaces
{
    public interface IPurityStampService
    {
        void AddPurityStamp(PurityStamp stamp, List<int> productGroupIds);

        IEnumerable<PurityStamp> GetAll();

        bool IsNameUnique(string name, List<int> productGroupIds);

        PurityStamp GetById(int id);

        void Delete(int id);

        void UpdatePurityStamp(PurityStamp stamp, List<int> productGroupIds);

        List<PurityStamp> GetPurityStampsByProductGroupId(int productGroupId);
    }
}
