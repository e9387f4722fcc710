/*
 * Declares product group operations: listing all, lookup by name or ID, create, update, delete by
 * ID, and a paged listing that returns the total record count through an out parameter.
 */
using DataAccessLayer.Models;

namespace ServiceAccessLayer.Interfaces
{
    public interface IProductGroupService
    {
        List<ProductGroups> GetAll();

        ProductGroups GetByGroupName(string pGName);

        void CreateProductGroup(ProductGroups pgroup);

        void Update(ProductGroups pgroup);

        void Delete(int pgId);

        IEnumerable<ProductGroups> GetPagedProductGroup(int page, int pageSize, out int totalRecords);

        ProductGroups GetById(int id);
    }
}
