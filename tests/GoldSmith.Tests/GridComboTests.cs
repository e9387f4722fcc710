/*
 * Checks that a product combo cell in the opening-stock grid shows a product's name while it holds
 * the product's id, and parses that name back to the id. It also checks that the cell passes both
 * into its editing ComboBox and keeps its value when the edit ends with the group unchanged. The
 * group and its products carry a random tag so their names do not clash with other tests' rows.
 */
using DataAccessLayer.Models;
using Microsoft.Extensions.DependencyInjection;
using ServiceAccessLayer.Interfaces;

namespace GoldSmith.Tests;

[Collection("app")]
public class GridComboTests
{
    private readonly AppFixture _app;

    public GridComboTests(AppFixture app) => _app = app;

    [Fact]
    public void OpeningStockGridShowsPicksAndParsesProductsByName()
    {
        using var scope = _app.Scope();
        var sp = scope.ServiceProvider;
        string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        var products = sp.GetRequiredService<IProductService>();
        var group = new ProductGroups { Name = "Gold " + tag, MetalType = "Gold" };
        sp.GetRequiredService<IProductGroupService>().CreateProductGroup(group);
        Products Product(string name)
        {
            var p = new Products { Name = name + " " + tag, Grade = "A", ProductGroupId = group.Id, UnitId = products.GetUnits().First().Id, HSNId = products.GetHSNDetails().First().Id };
            products.AddProduct(p);
            return p;
        }
        Product("Anklet");
        // Anklet gives the group's list two products, so the cell has to match the ring from among
        // them.
        var ring = Product("Ring");

        using var form = sp.GetRequiredService<ProductOpeningVoucherForm>();
        form.Show();
        Application.DoEvents();
        var grid = (DataGridView)form.Controls.Find("dgvSalesVoucher", true).Single();
        var row = grid.Rows[1];
        row.Cells["ProductGroup"].Value = group.Id; // the screen narrows the row's product list to the group
        row.Cells["Product"].Value = ring.Id;
        var cell = (DataGridViewComboBoxCell)row.Cells["Product"];

        Assert.Equal("Gold " + tag, row.Cells["ProductGroup"].FormattedValue);
        Assert.Equal(ring.Name, cell.FormattedValue);
        Assert.Equal(ring.Id, cell.ParseFormattedValue(ring.Name, cell.InheritedStyle, null, null));

        // Making the cell current and starting the edit creates the grid's editing control, which
        // must be a ComboBox showing the same name and id.
        grid.CurrentCell = cell;
        grid.BeginEdit(false);
        var editor = Assert.IsAssignableFrom<ComboBox>(grid.EditingControl);
        Assert.Equal(ring.Name, editor.Text);
        Assert.Equal(ring.Id, editor.SelectedValue);

        grid.CurrentCell = row.Cells["ProductGroup"]; // leaving the group as it was keeps the product
        grid.EndEdit();
        Assert.Equal(ring.Id, row.Cells["Product"].Value);
    }
}
