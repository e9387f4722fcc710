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
        _context.DesignCatalogs.Add(designCatalog);
        await _context.SaveChangesAsync();
    }
    public async Task<string> GenerateDesignCodeAsync(int productId)
    {
        var product = await _context.Products
            .FirstOrDefaultAsync(x => x.Id == productId);

        if (product == null)
            return "D001"; // fallback (safe)

        // Product name first letter
        string prefix = product.Name.Substring(0, 1).ToUpper();

        // Count existing designs for that product
        int count = await _context.DesignCatalogs
             .CountAsync(x => x.ProductId == productId);


        // Generate next number
        return $"{prefix}{(count + 1):D3}";
    }
}
