/*
 * Checks how design codes are numbered and how the design screen loads images, using services and
 * a form from the program's container. One test adds a product, then asks the catalog service for
 * the next code and saves a design under it, twice, so each new code must follow the saved ones.
 * Another test passes a file that is not an image to the screen's private loader through
 * reflection.
 */
using System.Reflection;
using DataAccessLayer.Models;
using Microsoft.Extensions.DependencyInjection;
using ServiceAccessLayer.Interfaces;

namespace GoldSmith.Tests;

[Collection("app")]
public class DesignCatalogTests
{
    private readonly AppFixture _app;

    public DesignCatalogTests(AppFixture app) => _app = app;

    [Fact]
    public async Task DesignsOfOneProductGetConsecutiveCodes()
    {
        using var scope = _app.Scope();
        var products = scope.ServiceProvider.GetRequiredService<IProductService>();
        var designs = scope.ServiceProvider.GetRequiredService<IDesignCatalogService>();
        var product = new Products
        {
            Name = "ring " + Guid.NewGuid().ToString("N"), Grade = "A", ReturnLoss = 0,
            ProductGroups = new ProductGroups { Name = "Group " + Guid.NewGuid().ToString("N") },
            UnitId = products.GetUnits().First().Id, HSNId = products.GetHSNDetails().First().Id
        };
        products.AddProduct(product);

        // Saving each design before asking again moves the expected code on: R001 is saved, then
        // R002, which leaves R003 as the next code.
        foreach (var expected in new[] { "R001", "R002" })
        {
            string code = await designs.GenerateDesignCodeAsync(product.Id);
            Assert.Equal(expected, code);
            await designs.SaveAsync(new DesignCatalog { DesignCode = code, ProductId = product.Id, DesignName = "Design " + code, ImagePath = "/images/" + code + ".png", CreatedOn = DateTime.UtcNow, CreatedBy = 1 });
        }
        Assert.Equal("R003", await designs.GenerateDesignCodeAsync(product.Id));

        // rope is in the ring's group and has the same first letter, and the test expects its
        // first code to continue at R003 instead of starting again at R001.
        var rope = new Products { Name = "rope " + Guid.NewGuid().ToString("N"), Grade = "A", ReturnLoss = 0, ProductGroupId = product.ProductGroupId, UnitId = product.UnitId, HSNId = product.HSNId };
        products.AddProduct(rope);
        Assert.Equal("R003", await designs.GenerateDesignCodeAsync(rope.Id));   // R001 and R002 are the ring's
    }

    [Fact]
    public void AFileThatIsNotAnImageIsRefusedAndItsPathNotKeptForTheSave()
    {
        using var scope = _app.Scope();
        using var form = scope.ServiceProvider.GetRequiredService<Design_Catalog>();
        form.Show();
        Application.DoEvents();
        string path = Path.GetTempFileName();
        File.WriteAllText(path, "not an image");

        // ShowImage is private, so it is called through reflection, which wraps anything it throws
        // in TargetInvocationException; the real error is the inner one.
        var refused = Assert.Throws<TargetInvocationException>(() =>
            typeof(Design_Catalog).GetMethod("ShowImage", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(form, new object[] { path }));
        Assert.IsType<OutOfMemoryException>(refused.InnerException);   // what the browse button tells the user of
        // A refused file must leave _imagePath null, so a later save has no path from it.
        Assert.Null(typeof(Design_Catalog).GetField("_imagePath", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(form));
        File.Delete(path);
    }

    [Fact]
    public async Task UnknownProductGetsTheFallbackCode()
    {
        using var scope = _app.Scope();
        var designs = scope.ServiceProvider.GetRequiredService<IDesignCatalogService>();

        // int.MaxValue is used as an id that has no product, and the test expects the D prefix
        // with the first number.
        Assert.Equal("D001", await designs.GenerateDesignCodeAsync(int.MaxValue));
    }
}
