/*
 * Declares asynchronous saving of a design catalog and design-code generation for a product ID.
 */
using DataAccessLayer.Models;

namespace ServiceAccessLayer.Interfaces;

public interface IDesignCatalogService
{
    Task SaveAsync(DesignCatalog designCatalog);

    Task<string> GenerateDesignCodeAsync(int productId);
}
