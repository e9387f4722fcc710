/*
 * Declares product operations: a name uniqueness check, lists of product groups, units and HSN
 * details with lookups by ID, add and update, delete returning a bool with an out message, and
 * full or paged listings with a total count.
 */
using DataAccessLayer.Models;

namespace ServiceAccessLayer.Interfaces;

public interface IProductService
{
    bool IsProductNameUnique(string name);

    List<ProductGroups> GetProductGroups();

    List<UnitDetails> GetUnits();

    List<HSNDetails> GetHSNDetails();

    void AddProduct(Products product);

    ProductGroups GetProductGroupById(int productGroupId);

    HSNDetails GetHSNById(int hsnId);

    void UpdateProduct(Products product);

    bool DeleteProduct(int productId, out string message);

    Products GetProductById(int productId);

    List<Products> GetAllProducts();

    List<ProductViewModel> GetPagedProducts(int pageNumber, int pageSize, out int totalRecords);
}
