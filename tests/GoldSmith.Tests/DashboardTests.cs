/*
 * Tests the dashboards' menus using the shared fixture. The first test makes sure a company exists
 * and sets the session to a SuperAdmin user. It then shows the admin dashboard and clicks every
 * item under each top menu, expecting each click to add exactly one MDI child. Failures are
 * gathered so one bad item does not hide the rest. The second test checks that only the admin
 * dashboard has a top menu entry whose text is the localized "Menu_Create".
 */
using DataAccessLayer.Models;
using GoldSmith.Core;
using GoldSmith.Localization;
using Microsoft.Extensions.DependencyInjection;
using ServiceAccessLayer.Interfaces;

namespace GoldSmith.Tests;

[Collection("app")]
public class DashboardTests
{
    private readonly AppFixture _app;

    public DashboardTests(AppFixture app) => _app = app;

    [Fact]
    public void EachMenuItemOpensItsScreen()
    {
        using var scope = _app.Scope();
        var companies = scope.ServiceProvider.GetRequiredService<ICompanyService>();
        // A company is added only when the database has none.
        if (!companies.HasAnyCompany())
            companies.AddCompany(new Company { RegisteredName = "Test Jewellers", Phone = "9876543210", Email = "shop@example.com" });
        // AppSession is static, so these values are set before the dashboard is resolved and stay
        // set for later tests in the process.
        AppSession.UserId = 1;
        AppSession.UserRole = "SuperAdmin";

        using var dashboard = scope.ServiceProvider.GetRequiredService<Admindashboard>();
        dashboard.Show();
        Application.DoEvents();

        var failures = new List<string>();
        // The menus are copied to lists first, so clicks that open and close forms do not change
        // the collections being iterated.
        foreach (var menu in dashboard.MainMenuStrip.Items.OfType<ToolStripMenuItem>().ToList())
        {
            Assert.True(menu.Enabled, menu.Text);
            foreach (var item in menu.DropDownItems.OfType<ToolStripItem>().ToList())
            {
                int before = dashboard.MdiChildren.Length;
                try
                {
                    item.PerformClick();
                    Application.DoEvents();
                    // Exactly one new child must appear; zero means the item opened nothing.
                    if (dashboard.MdiChildren.Length != before + 1)
                        failures.Add(item.Text + ": no screen");
                }
                catch (Exception ex)
                {
                    // GetBaseException unwraps exceptions such as TargetInvocationException to the
                    // innermost one, whose message and stack point at the failure.
                    failures.Add(item.Text + ": " + ex.GetBaseException().Message + "\n" + ex.GetBaseException().StackTrace);
                }
                // Every child is closed after each item, so the next count starts from the same
                // number.
                foreach (var child in dashboard.MdiChildren.ToList())
                    child.Close();
            }
        }
        Assert.True(failures.Count == 0, string.Join("\n\n", failures));
    }

    [Fact]
    public void OnlyAdministratorsHaveTheCreateMenu()
    {
        using var scope = _app.Scope();
        // The text comes from LanguageManager, so the comparisons hold in whatever language the
        // fixture initialized.
        string create = LanguageManager.GetString("Menu_Create");
        using var admin = scope.ServiceProvider.GetRequiredService<Admindashboard>();
        using var customer = scope.ServiceProvider.GetRequiredService<Customerdashboard>();
        using var user = scope.ServiceProvider.GetRequiredService<Userdashboard>();

        Assert.Contains(admin.MainMenuStrip.Items.Cast<ToolStripItem>(), i => i.Text == create);
        Assert.DoesNotContain(customer.MainMenuStrip.Items.Cast<ToolStripItem>(), i => i.Text == create);
        Assert.DoesNotContain(user.MainMenuStrip.Items.Cast<ToolStripItem>(), i => i.Text == create);
    }
}
