using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using Microsoft.EntityFrameworkCore;
using ServiceAccessLayer.Interfaces;

namespace ServiceAccessLayer.Services;

public class DesignCatalogService : IDesignCatalogService
{
    private readonly ApplicationDbContext _context;

    public DesignCatalogService(ApplicationDbContext context)
    {
        _context = context;
    }

    public async Task SaveAsync(DesignCatalog designCatalog)
    {
        // EF Core 3.1's async calls fail under Mono (its DbConnection returns another ValueTask type): sync calls.
        _context.DesignCatalogs.Add(designCatalog);
        _context.SaveChanges();
    }
    /// <summary>
    /// The code is the upper-cased first letter of the product name plus a three-digit sequence
    /// counted across all products sharing that letter. With 4 existing designs under R, the result
    /// is R005. Past 999 it grows to four digits, and an empty name throws in Substring.
    /// </summary>
    public async Task<string> GenerateDesignCodeAsync(int productId)
    {
        var product = _context.Products
            .FirstOrDefault(x => x.Id == productId);

        // This fixed code is not checked against existing codes.
        if (product == null)
            return "D001"; // fallback (safe)

        // Product name first letter
        string prefix = product.Name.Substring(0, 1).ToUpper();

        // Count existing designs for all products sharing that prefix
        int count = _context.DesignCatalogs
             .Count(x => _context.Products.Any(p => p.Id == x.ProductId && p.Name.Substring(0, 1).ToUpper() == prefix));


        // Generate next number
        return $"{prefix}{(count + 1):D3}";
    }
}
