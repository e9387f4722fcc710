/*
 * Drives the master-data services (users, company, product groups, products, units, purity stamps,
 * accounts) and some of their WinForms screens against the fixture's database. Each test opens its
 * own scope. Screens are resolved from that scope, shown, pumped with Application.DoEvents, and
 * driven by setting control values or by calling private event handlers through reflection;
 * AppFixture.AnsweringMessages closes and collects any message boxes they raise. Checks that must
 * see stored rows rather than tracked entities read through a second scope. AppSession is static
 * and is reset to a super admin in the constructor, which xUnit runs before each test.
 */
using System.Reflection;
using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using GoldSmith.Core;
using Microsoft.Extensions.DependencyInjection;
using ServiceAccessLayer.Interfaces;

namespace GoldSmith.Tests;

/// <summary>The master screens' jobs, through the services the program's container gives them.</summary>
[Collection("app")]
public class MasterTests
{
    private readonly AppFixture _app;

    public MasterTests(AppFixture app)
    {
        _app = app;
        // AppSession is static and shared by all tests. Resetting it here undoes the Admin role
        // that the paging test switches to.
        AppSession.UserId = 1;
        AppSession.UserRole = "SuperAdmin";
    }

    /// <summary>
    /// Appends the first 8 hex characters of a new GUID, so names stay distinct across tests on the
    /// shared database. The unique-name checks depend on this.
    /// </summary>
    private static string Unique(string name) => name + " " + Guid.NewGuid().ToString("N").Substring(0, 8);

    /// <summary>
    /// Resolves from the given scope, so each service gets that scope's ApplicationDbContext.
    /// </summary>
    private static T Get<T>(IServiceScope scope) where T : notnull => scope.ServiceProvider.GetRequiredService<T>();

    private static ProductGroups NewGroup(IServiceScope scope, int? defaultHsnId = null)
    {
        // Uses the first seeded unit as default. DefaultHSNId is optional: the product tests
        // expect a group without one to give its products HSN 7113, and a group with one to pass
        // it on.
        var group = new ProductGroups { Name = Unique("Gold"), MetalType = "Gold", DefaultUnitId = Get<IProductService>(scope).GetUnits().First().Id, DefaultTaxCategory = 3, DefaultHSNId = defaultHsnId };
        Get<IProductGroupService>(scope).CreateProductGroup(group);
        return group;
    }

    private static Products NewProduct(IServiceScope scope, ProductGroups group, int? purityStampId = null)
    {
        // Takes its unit from the group. NewGroup always sets DefaultUnitId, so the ! holds for
        // groups made here.
        var product = new Products { Name = Unique("Ring"), Grade = "Finished", ProductGroupId = group.Id, UnitId = group.DefaultUnitId!.Value, TaxCategory = 3, PurityStampId = purityStampId };
        Get<IProductService>(scope).AddProduct(product);
        return product;
    }

    [Fact]
    public void UsersAreAddedEditedAndMadeInactive()
    {
        using var scope = _app.Scope();
        var users = Get<IUsersService>(scope);
        var user = new Users { FirstName = "Ravi", Username = Unique("ravi"), Password = "hash", Role = "Admin" };
        // Register is expected to set user.Id, which the Delete and GetById calls use.
        users.Register(user);

        user.LastName = "Shah";
        users.Update(user);
        Assert.Equal("Shah", users.GetByUsername(user.Username).LastName);

        users.Delete(user.Id);
        // Delete does not remove the row; GetById still finds it, now with IsActive false.
        Assert.False(users.GetById(user.Id).IsActive);

        // a super admin's row keeps its account: its Edit and Delete are blanked, and a click on them does nothing
        var owner = new Users { FirstName = "Owner", Username = Unique("owner"), Password = "hash", Role = "SuperAdmin" };
        users.Register(owner);
        using var form = Get<UserRegisterForm>(scope);
        form.Show();
        Application.DoEvents();
        var grid = (DataGridView)form.Controls.Find("usersDataGridView", true).Single();
        // The grid keeps each user's Id in a cell named "Id", which is used to find the owner's
        // row.
        var row = grid.Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells["Id"].Value, owner.Id));
        // The private click handler is called directly with the Delete column's index. An empty
        // list of message texts means no confirmation or notice was shown.
        Assert.Empty(AppFixture.AnsweringMessages(() => typeof(UserRegisterForm).GetMethod("usersDataGridView_CellClick", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(form, new object[] { grid, new DataGridViewCellEventArgs(grid.Columns["Delete"].Index, row.Index) })));
        // Read through a new scope, so the value comes from the database rather than this scope's
        // tracked entity.
        Assert.True(Get<IUsersService>(_app.Scope()).GetById(owner.Id).IsActive);
    }

    [Fact]
    public void CompanyIsAddedEditedAndDeletedWithItsState()
    {
        using var scope = _app.Scope();
        var companies = Get<ICompanyService>(scope);
        // "Delhi" comes from the seeded states. Its CountryId keeps country and state consistent.
        var state = Get<ApplicationDbContext>(scope).States.First(s => s.StateName == "Delhi");
        var company = new Company { RegisteredName = Unique("Shree"), Phone = "9876543210", Email = "shop@example.com", CountryId = state.CountryId, StateId = state.Id };
        companies.AddCompany(company);
        // HasAnyCompany is true once this company is stored.
        Assert.True(companies.HasAnyCompany());

        // Updates with a new, untracked object that carries the same Id, as a screen would.
        companies.UpdateCompany(new Company { Id = company.Id, RegisteredName = "Shree Gold House", Phone = "9876543210", Email = "shop@example.com", CountryId = state.CountryId, StateId = state.Id, BankName = "State Bank" });
        using (var other = _app.Scope())
            Assert.Equal("Shree Gold House", Get<ICompanyService>(other).GetCompanyById(company.Id).RegisteredName);

        // Enter on its row opens it for editing with its bank and state, as a click on Edit does
        using (var screen = Get<CreateCompany>(scope))
        {
            screen.Show();
            Application.DoEvents();
            var grid = (DataGridView)screen.Controls.Find("companyDataGrid", true).Single();
            // Focuses the first visible cell of the company's row, since Enter acts on the current
            // row.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells["Id"].Value, company.Id)).Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            // Calls the grid's private KeyDown handler with the given key, as a key press on the
            // focused row would.
            void Press(Keys key) => typeof(CreateCompany).GetMethod("companyDataGrid_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(screen, new object[] { grid, new KeyEventArgs(key) });
            Press(Keys.Enter);
            // SelectedValue is boxed, so state.Id is cast to object for the tuple comparison.
            Assert.Equal(("State Bank", (object)state.Id), (screen.Controls.Find("txtBankName", true).Single().Text, ((ComboBox)screen.Controls.Find("comboBoxStates", true).Single()).SelectedValue));

            // after Clear, or once the company open is deleted, what is typed and saved is a new company, not the one that was open
            void Fill()
            {
                foreach (var (name, text) in new[] { ("txtregisteredname", "Other Gold"), ("txtBankName", "Union Bank"), ("txtAccountHolderName", "Mohan Lal"), ("txtAccountNo", "987654"), ("txtIFSCCode", "UBIN0002"), ("txtBranch", "East") })
                    screen.Controls.Find(name, true).Single().Text = text;
            }
            void Save() => typeof(CreateCompany).GetMethod("btnSave_Click", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(screen, new object[] { screen, EventArgs.Empty });
            // The Cancel handler is the screen's Clear. Afterwards the typed fields belong to no
            // open company, so Save tries to add a new one.
            typeof(CreateCompany).GetMethod("btnCancel_Click", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(screen, new object[] { screen, EventArgs.Empty });
            Fill();
            // Only one company may exist, and this one still stands, so Save refuses with this
            // message.
            Assert.Equal(new[] { "A Company Already Exists. You Cannot Create Another One." }, AppFixture.AnsweringMessages(Save));
            // Enter reopens the row that is still current, so Delete acts on this test's company.
            Press(Keys.Enter);
            // Yes answers the delete confirmation.
            AppFixture.AnsweringMessages(() => Press(Keys.Delete), DialogResult.Yes);
            Fill();
            Assert.Contains(AppFixture.AnsweringMessages(Save)[0], new[] { "Record added successfully.", "A Company Already Exists. You Cannot Create Another One." }); // as another company stands or not
        }

        // The Delete key removed the company opened by Enter.
        Assert.Null(companies.GetCompanyById(company.Id));
        // Removes any "Other Gold" company the second Save may have added, so later runs of the
        // company check start from the same state.
        using (var other = _app.Scope())
            foreach (var added in Get<ICompanyService>(other).GetPagedCompanies(1, 10, out _).Where(c => c.RegisteredName == "Other Gold"))
                companies.DeleteCompany(added.Id);
    }

    [Fact]
    public void ProductGroupsAreAddedEditedAndDeleted()
    {
        using var scope = _app.Scope();
        var groups = Get<IProductGroupService>(scope);
        var group = NewGroup(scope);

        // A new untracked object with the same Id. DefaultTaxCategory 0.25 differs from NewGroup's
        // 3.
        groups.Update(new ProductGroups { Id = group.Id, Name = group.Name, MetalType = "Stone", DefaultUnitId = group.DefaultUnitId, DefaultTaxCategory = 0.25m });
        Assert.Equal("Stone", groups.GetById(group.Id).MetalType);

        groups.Delete(group.Id);
        // Unlike users, a deleted group is no longer returned by GetById.
        Assert.Null(groups.GetById(group.Id));
    }

    [Fact]
    public void ProductsAreAddedEditedDeletedAndListed()
    {
        using var scope = _app.Scope();
        var products = Get<IProductService>(scope);
        var product = NewProduct(scope, NewGroup(scope));

        product.Description = "Plain band";
        products.UpdateProduct(product);
        var row = products.GetPagedProducts(1, 10, out _).Single(p => p.Id == product.Id);
        Assert.Equal("Plain band", row.Description);
        // The product has no HSNId of its own and its group has no default, so the listed HSN code
        // is 7113.
        Assert.Equal(7113, row.HSNCode);

        // DeleteProduct reports success as its bool result, with a message in the out parameter.
        Assert.True(products.DeleteProduct(product.Id, out _));
        Assert.Null(products.GetProductById(product.Id));
    }

    [Fact]
    public void UnitTypesListTheSeededUnits()
    {
        using var scope = _app.Scope();
        var units = Get<IUnitDetails>(scope).GetPagedUnits(1, 1000, out int total);
        // At least six units are seeded. The page size of 1000 takes all of them.
        Assert.True(total >= 6);
        Assert.Contains(units, u => u.Unit == "Gram" && u.IsMasterValue);
    }

    [Fact]
    public void PurityStampsAreAddedEditedAndDeletedForTheirGroups()
    {
        using var scope = _app.Scope();
        var stamps = Get<IPurityStampService>(scope);
        var gold = NewGroup(scope);
        var silver = NewGroup(scope);
        var stamp = new PurityStamp { PurityName = "916" };
        stamps.AddPurityStamp(stamp, new List<int> { gold.Id });

        // The update replaces the stamp's group links with both groups.
        stamps.UpdatePurityStamp(new PurityStamp { Id = stamp.Id, PurityName = "916", Description = "22 carat" }, new List<int> { gold.Id, silver.Id });
        using (var other = _app.Scope())
            Assert.Equal(new[] { gold.Id, silver.Id }, Get<IPurityStampService>(other).GetById(stamp.Id)!.PurityStampProductGroups!.Select(g => g.ProductGroupId).OrderBy(i => i));
        // The new silver link is enough for the stamp to be listed under that group.
        Assert.Equal("916", Assert.Single(stamps.GetPurityStampsByProductGroupId(silver.Id))!.PurityName);

        stamps.Delete(stamp.Id);
        Assert.Null(stamps.GetById(stamp.Id));
        // Deleting the stamp also removes it from its groups' lists.
        Assert.Empty(stamps.GetPurityStampsByProductGroupId(gold.Id));
    }

    [Fact]
    public void AccountsAreAddedEditedListedAndDeleted()
    {
        using var scope = _app.Scope();
        var accounts = Get<IAccountService>(scope);
        var customer = new Accounts { Name = Unique("Ramesh"), Category = "Customer", OpeningBalance = 15000, BalanceType = "Dr" };
        var bank = new Accounts { Name = Unique("SBI"), Category = "Bank", OpeningBalance = 250000, BalanceType = "Cr", BankInterest = 4.5m };
        accounts.AddAccount(customer);
        accounts.AddAccount(bank);

        accounts.UpdateAccount(new Accounts { Id = customer.Id, Name = customer.Name, Category = "Customer", OpeningBalance = 20000, BalanceType = "Dr" });
        using (var other = _app.Scope())
            Assert.Equal(20000, Get<IAccountService>(other).GetAccountById(customer.Id).OpeningBalance);

        var page = accounts.GetPagedAccounts(1, 2, out _);
        // A page of two holds exactly these accounts, the later-added bank first, so listing goes
        // from the newest account down.
        Assert.Equal(new[] { bank.Id, customer.Id }, page.Select(a => a.Id));

        accounts.DeleteAccount(bank.Id);
        Assert.DoesNotContain(accounts.GetPagedAccounts(1, 20, out _), a => a.Id == bank.Id);
    }

    [Fact]
    public void AccountScreenSavesNoDateLeftEmptyAndEditsAnAccountWithItsCategoryTabAndBirthDate()
    {
        using var scope = _app.Scope();
        string name = Unique("Hdfc");
        using (var form = Get<AccountsForm>(scope))
        {
            form.Show();
            Application.DoEvents();
            // The screen's own controls are filled in, as a user would, and found by name anywhere
            // in the form's control tree.
            form.Controls.Find("txtName", true).Single().Text = name;
            ((ComboBox)form.Controls.Find("cmbCategory", true).Single()).SelectedItem = "Bank";
            ((DateTimePicker)form.Controls.Find("dtdateDOB", true).Single()).Value = new DateTime(1980, 5, 1);   // joining and separation dates left empty
            // PerformClick runs the Save handler, and AnsweringMessages closes its success box.
            Assert.Contains("Account saved successfully!", AppFixture.AnsweringMessages(() => ((Button)form.Controls.Find("btnSave", true).Single()).PerformClick()));
        }
        // Read in a new scope. The name is compared ignoring case, since the stored name may
        // differ in case from what was typed.
        var bank = Get<IAccountService>(_app.Scope()).GetAllAccounts().Single(a => a.Name.Equals(name, StringComparison.OrdinalIgnoreCase));

        // Built directly with the service and the account's Id, instead of from the container.
        using (var form = new AccountsForm(Get<IAccountService>(scope), bank.Id))   // as Account Details' Edit opens it; saved unchanged
        {
            form.Show();
            Application.DoEvents();
            // For a Bank account, the category tab is present when the account is opened for
            // editing.
            Assert.Contains(((TabControl)form.Controls.Find("tabAccountDetails", true).Single()).TabPages.Cast<TabPage>(), t => t.Name == "tabCategoryDetails");
            Assert.Contains("Account update successfully!", AppFixture.AnsweringMessages(() => ((Button)form.Controls.Find("btnSave", true).Single()).PerformClick()));
        }
        var saved = Get<IAccountService>(_app.Scope()).GetAccountById(bank.Id);
        // The empty joining and separation dates come back null, not as some default date. The
        // birth date is kept through both saves.
        Assert.Equal((new DateTime(1980, 5, 1), (DateTime?)null, (DateTime?)null), (saved.DOB!.Value, saved.JoiningDate, saved.SeparationDate));
    }

    [Fact]
    public void ASaveTheDatabaseRefusesLeavesLaterSavesOfTheSameContextWorking()
    {
        using var scope = _app.Scope();
        var groups = Get<IProductGroupService>(scope);
        var name = Unique("Gold");
        // DefaultUnitId 0 refers to no unit, so the database refuses the insert and the call
        // throws.
        Assert.ThrowsAny<Exception>(() => groups.CreateProductGroup(new ProductGroups { Name = name, MetalType = "Gold", DefaultUnitId = 0 }));

        // The same name again, since the refused group was never stored.
        var group = new ProductGroups { Name = name, MetalType = "Gold", DefaultUnitId = Get<IProductService>(scope).GetUnits().First().Id };
        groups.CreateProductGroup(group);
        // These saves go through the same scope's ApplicationDbContext as the failed one. Any of
        // them fails if the refused insert is still pending.
        Get<IUsersService>(scope).Register(new Users { FirstName = "Asha", Username = Unique("asha"), Password = "hash", Role = "Customer" });
        Get<IPurityStampService>(scope).AddPurityStamp(new PurityStamp { PurityName = Unique("916") }, new List<int> { group.Id });
        // Looked up in another scope, which shows the group really reached the database.
        using (var other = _app.Scope())
            Assert.Equal(group.Id, Get<IProductGroupService>(other).GetByGroupName(name).Id);
    }

    [Fact]
    public void TakenNamesAreFoundOnlyAmongLiveRecords()
    {
        using var scope = _app.Scope();
        var users = Get<IUsersService>(scope);
        var user = new Users { FirstName = "Meena", Username = Unique("meena"), Password = "hash", Role = "Customer" };
        users.Register(user);
        Assert.NotNull(users.GetByUsername(user.Username));
        Assert.True(users.CheckUsernameExists(user.Username));
        users.Delete(user.Id);
        // A deactivated user is no longer found by name, and its username counts as free again.
        Assert.Null(users.GetByUsername(user.Username));
        Assert.False(users.CheckUsernameExists(user.Username));

        var groups = Get<IProductGroupService>(scope);
        var group = NewGroup(scope);
        Assert.Equal(group.Id, groups.GetByGroupName(group.Name).Id);
        // A name held by a live group is refused with InvalidOperationException, even before any
        // other fields are checked.
        Assert.Throws<InvalidOperationException>(() => groups.CreateProductGroup(new ProductGroups { Name = group.Name }));
        groups.Delete(group.Id);
        // Once that group is deleted, its name can be used again.
        groups.CreateProductGroup(new ProductGroups { Name = group.Name });

        var stamps = Get<IPurityStampService>(scope);
        var gold = NewGroup(scope);
        var silver = NewGroup(scope);
        var name = Unique("750");
        stamps.AddPurityStamp(new PurityStamp { PurityName = name }, new List<int> { gold.Id });
        // The name is taken if any of the given groups already has a stamp with it. Gold does
        // here.
        Assert.False(stamps.IsNameUnique(name, new List<int> { silver.Id, gold.Id }));
        // Silver alone has no stamp of that name, so the same name is allowed for it.
        Assert.True(stamps.IsNameUnique(name, new List<int> { silver.Id }));

        var products = Get<IProductService>(scope);
        var product = NewProduct(scope, gold);
        Assert.False(products.IsProductNameUnique(product.Name));
        Assert.True(products.IsProductNameUnique(Unique("Ring")));
    }

    [Fact]
    public void UserPagesCountActiveUsersAndAnAdminSeesOnlyTheUsersItCreated()
    {
        using var scope = _app.Scope();
        var users = Get<IUsersService>(scope);
        // Only the total is wanted, as a baseline for the users left by earlier tests.
        users.GetPagedUsers(1, 10, out int before);
        var made = Enumerable.Range(0, 3).Select(i => new Users { FirstName = "User", Username = Unique("user"), Password = "hash", Role = "Customer" }).ToList();
        made.ForEach(users.Register);
        // The third user is deactivated, so it is left out of both the count and the pages.
        users.Delete(made[2].Id);

        // One user per page: the newest active user comes first, which is made[1], since made[2]
        // is inactive.
        var page = users.GetPagedUsers(1, 1, out int total);
        Assert.Equal(before + 2, total);
        Assert.Equal(made[1].Id, Assert.Single(page).Id);
        Assert.Equal(made[0].Id, Assert.Single(users.GetPagedUsers(2, 1, out _)).Id);

        // As an Admin, the page holds only the users that this user registered. The constructor
        // resets the session before the next test.
        AppSession.UserRole = "Admin";
        AppSession.UserId = made[0].Id;
        var mine = new Users { FirstName = "Staff", Username = Unique("staff"), Password = "hash", Role = "Customer" };
        users.Register(mine);
        // The new user is expected to be recorded as created by made[0], the session's user, so it
        // is the only one in this admin's list and count.
        Assert.Equal(mine.Id, Assert.Single(users.GetPagedUsers(1, 10, out int adminTotal)).Id);
        Assert.Equal(1, adminTotal);
    }

    [Fact]
    public void UsersScreenReachesTheEleventhUserOnItsSecondPage()
    {
        using var scope = _app.Scope();
        var users = Get<IUsersService>(scope);
        users.GetPagedUsers(1, 10, out int before);
        // Adds users until at least 11 are listed. If there are already 11 or more, none are
        // added.
        for (int i = before; i < 11; i++)
            users.Register(new Users { FirstName = "User", Username = Unique("user"), Password = "hash", Role = "Customer" });
        // The ids the service gives for page two, in its order, before the screen is opened.
        var secondPage = users.GetPagedUsers(2, 10, out _).Select(u => u.Id).ToList();

        using var form = Get<UserRegisterForm>(scope);
        form.Show();
        Application.DoEvents();
        ((Button)typeof(UserRegisterForm).GetField("btnNext", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(form)!).PerformClick();

        var grid = (DataGridView)form.Controls.Find("usersDataGridView", true).Single();
        // Guards against an empty second page, which would make the comparison below pass
        // trivially.
        Assert.NotEmpty(secondPage);
        Assert.Equal(secondPage, grid.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells["Id"].Value));
    }

    [Fact]
    public void ProductDetailsEditOpensThatProductOnTheProductScreen()
    {
        using var scope = _app.Scope();
        var group = NewGroup(scope);
        var product = NewProduct(scope, group);
        using var view = Get<ProductView>(scope);
        view.Show();
        Application.DoEvents();
        var grid = (DataGridView)view.Controls.Find("productDataGridView", true).Single();
        // The grid keeps product ids as int in its "Id" cell.
        int row = grid.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["Id"].Value == product.Id).Index;

        string? name = null;
        object? groupId = null;
        using var timer = new System.Windows.Forms.Timer { Interval = 100 };
        // The handler call below blocks until the dialog closes. So this timer, running in the
        // dialog's message loop, reads the fields and closes the form, and it stops at its first
        // tick so it runs only once.
        timer.Tick += (s, e) =>   // the Product screen opens as a dialog: read it, then close it
        {
            timer.Stop();
            foreach (var screen in Application.OpenForms.OfType<Product>().ToList())
            {
                name = screen.Controls.Find("txtName", true).Single().Text;
                groupId = ((ComboBox)screen.Controls.Find("cmbProductGroup", true).Single()).SelectedValue;
                screen.Close();
            }
        };
        timer.Start();
        // The private click handler is called directly with the Edit column's index, as a click on
        // that cell.
        typeof(ProductView).GetMethod("productDataGridView_CellClick", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(view, new object[] { grid, new DataGridViewCellEventArgs(grid.Columns["Edit"].Index, row) });

        Assert.Equal(product.Name, name, ignoreCase: true);   // the name box capitalises each word
        Assert.Equal(group.Id, groupId);
    }

    [Fact]
    public void ProductTakesItsGroupsHsnAndThePagesCountOnlyProducts()
    {
        using var scope = _app.Scope();
        var context = Get<ApplicationDbContext>(scope);
        var products = Get<IProductService>(scope);
        // HSN 7108 is one of the seeded HSN rows.
        var hsn7108 = context.HSNDetails.Single(h => h.HSN == 7108);
        // Only the total is wanted, as a baseline.
        products.GetPagedProducts(1, 2, out int before);

        var withDefault = NewProduct(scope, NewGroup(scope, hsn7108.Id));
        var without = NewProduct(scope, NewGroup(scope));
        var third = NewProduct(scope, NewGroup(scope));
        Assert.Equal(hsn7108.Id, withDefault.HSNId);
        // A group with no default HSN gives its product the 7113 row.
        Assert.Equal(7113, context.HSNDetails.Find(without.HSNId)!.HSN);

        var page = products.GetPagedProducts(1, 2, out int total);
        Assert.Equal(before + 3, total);
        // Newest first: the page of two holds the last two products made.
        Assert.Equal(new[] { third.Id, without.Id }, page.Select(p => p.Id));
        Assert.Equal(withDefault.Id, products.GetPagedProducts(2, 2, out _).First().Id);
        // The third product from the end is the one that took 7108 from its group.
        Assert.Equal(7108, products.GetPagedProducts(2, 2, out _).First().HSNCode);
    }

    [Fact]
    public void GroupsAndStampsInUseByProductsAreNotDeleted()
    {
        using var scope = _app.Scope();
        var stamps = Get<IPurityStampService>(scope);
        var group = NewGroup(scope);
        var stamp = new PurityStamp { PurityName = Unique("916") };
        stamps.AddPurityStamp(stamp, new List<int> { group.Id });
        var product = NewProduct(scope, group, stamp.Id);

        // A group or a stamp used by a product is refused with InvalidOperationException and stays
        // in place.
        Assert.Throws<InvalidOperationException>(() => Get<IProductGroupService>(scope).Delete(group.Id));
        Assert.Throws<InvalidOperationException>(() => stamps.Delete(stamp.Id));
        Assert.NotNull(Get<IProductGroupService>(scope).GetById(group.Id));

        Assert.True(Get<IProductService>(scope).DeleteProduct(product.Id, out _));
        // A second delete of the same product returns false, and its message names the cause.
        Assert.False(Get<IProductService>(scope).DeleteProduct(product.Id, out string message));
        Assert.Equal("Product not found", message);
    }
}
