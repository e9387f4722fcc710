/*
 * Saves opening stock, purchase, sale and both kinds of return vouchers, through their services
 * and through their screens, and checks the stored lines, fine gold and amounts. MakeMasters
 * builds a fresh account, group, purity stamp and two products for each test. TwoLines fills the
 * same two detail lines for any detail type, and MakeSale puts a sale invoice on top. Screen tests
 * show a form resolved from the test's scope, pump events with Application.DoEvents, and act
 * through helpers that tick rows, type into cells, pick an invoice, answer popups on a timer and
 * press Save. Results are often read back in a new scope, so they come from the database.
 */
using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using Microsoft.Extensions.DependencyInjection;
using ServiceAccessLayer.Interfaces;

namespace GoldSmith.Tests;

[Collection("app")]
public class ProductVoucherTests
{
    private readonly AppFixture _app;

    public ProductVoucherTests(AppFixture app) => _app = app;

    /// <summary>
    /// Ids of one test's masters, passed to TwoLines and to the vouchers and checks.
    /// </summary>
    private sealed class Masters
    {
        public int AccountId, GroupId, PurityId, RingId, ChainId;
    }

    private static Masters MakeMasters(IServiceProvider sp)
    {
        // One tag per call is shared by all the masters' names, so each test's products, group and
        // stamp are distinct from earlier ones.
        string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        var products = sp.GetRequiredService<IProductService>();
        var account = new Accounts { Name = "Party " + tag, Category = "Sundry Creditors" };
        sp.GetRequiredService<IAccountService>().AddAccount(account);
        var group = new ProductGroups { Name = "Gold " + tag, MetalType = "Gold" };
        sp.GetRequiredService<IProductGroupService>().CreateProductGroup(group);
        var purity = new PurityStamp { PurityName = "22K " + tag };
        // The stamp is linked to the new group, as the detail lines use both.
        sp.GetRequiredService<IPurityStampService>().AddPurityStamp(purity, new List<int> { group.Id });
        // Takes the first seeded unit and HSN row; any existing ones serve here.
        int unitId = products.GetUnits().First().Id, hsnId = products.GetHSNDetails().First().Id;
        Products Product(string name)
        {
            // Each product carries the tag too, so "Ring " + tag and "Chain " + tag are unique
            // names.
            var p = new Products { Name = name + " " + tag, Grade = "A", ProductGroupId = group.Id, UnitId = unitId, HSNId = hsnId, PurityStampId = purity.Id };
            products.AddProduct(p);
            return p;
        }
        return new Masters { AccountId = account.Id, GroupId = group.Id, PurityId = purity.Id, RingId = Product("Ring").Id, ChainId = Product("Chain").Id };
    }

    // Two gold lines as the screens fill them: net 10 at 91.6 + 1 => fine 9.26; net 5.5 at 75 => fine 4.125.
    private static List<T> TwoLines<T>(Masters m) where T : new()
    {
        // Builds one line. Its net weight is always gross − less, and its fine and total labour
        // are given ready-computed, as a screen would store them.
        T Line(int sn, int productId, decimal gross, decimal less, decimal tounch, decimal wastage, decimal fine, decimal labour, decimal totalLabour)
        {
            var d = new T();
            // Sets a property by name so one helper fills any of the detail types. A type lacking
            // one of these properties gets null from GetProperty, and SetValue then throws.
            void Set(string name, object? value) => typeof(T).GetProperty(name)!.SetValue(d, value);
            Set("SN", sn); Set("ProductId", productId); Set("ProductGroupId", m.GroupId); Set("PurityId", m.PurityId);
            // UnitId is fixed at 1 rather than taken from the masters. Pc is 2 on both lines.
            Set("UnitId", 1); Set("Pc", 2); Set("GrossWt", gross); Set("LessWt", less); Set("NetWt", gross - less);
            // Labour on "Wt." is charged per gram of net weight: 10 × 100 = 1000 and 5.5 × 50 =
            // 275, the totals passed below.
            Set("Tounch", tounch); Set("Wastage", wastage); Set("Labor", labour); Set("LaborOn", "Wt.");
            // A rate of 6000 with the fine weights gives the stored amounts: 9.26 × 6000 + 1000 =
            // 56560 and 4.125 × 6000 + 275 = 25025.
            Set("TotalLaborCharge", totalLabour); Set("Rate", 6000m); Set("FineGold", fine); Set("FineSilver", 0m);
            return d;
        }
        return new List<T>
        {
            Line(1, m.RingId, 10.5m, 0.5m, 91.6m, 1m, 9.26m, 100m, 1000m),
            Line(2, m.ChainId, 5.5m, 0m, 75m, 0m, 4.125m, 50m, 275m),
        };
    }

    [Fact]
    public void OpeningStockVoucherIsSavedWithTotalsAndFoundByNumber()
    {
        using var scope = _app.Scope();
        var sp = scope.ServiceProvider;
        var m = MakeMasters(sp);
        var service = sp.GetRequiredService<IOpeningVoucherService>();
        // Totals over all opening vouchers so far, so the check below measures only this voucher's
        // addition.
        var before = service.GetTotals();

        int no = service.GenerateNextVoucherNo();
        service.SaveVoucher(new OpeningVoucher { VoucherNo = no, VoucherDate = DateTime.Today }, TwoLines<OpeningVoucherDetail>(m));

        var saved = sp.GetRequiredService<IOpeningVoucherService>().GetVoucherByNumber(no);
        Assert.Equal(2, saved.OpeningVoucherDetails!.Count);
        // 9.26 + 4.125 = 13.385.
        Assert.Equal(13.385m, saved.TotalFineGold);
        // amount = fine x rate + labour: 9.26 x 6000 + 1000 and 4.125 x 6000 + 275
        Assert.Equal(new[] { 56560m, 25025m }, saved.OpeningVoucherDetails.OrderBy(d => d.SN).Select(d => d.Amount));
        // 56560 + 25025 = 81585.
        Assert.Equal(81585m, saved.TotalAmount);
        var after = service.GetTotals();
        Assert.Equal(before.FineGold + 13.385m, after.FineGold);
        Assert.Equal(before.Amount + 81585m, after.Amount);
    }

    [Fact]
    public void ResavedOpeningVoucherKeepsOnlyItsNewLinesAndRebalancesTheChain()
    {
        using var scope = _app.Scope();
        var sp = scope.ServiceProvider;
        var m = MakeMasters(sp);
        var service = sp.GetRequiredService<IOpeningVoucherService>();
        int first = service.GenerateNextVoucherNo();
        service.SaveVoucher(new OpeningVoucher { VoucherNo = first, VoucherDate = DateTime.Today }, TwoLines<OpeningVoucherDetail>(m));
        // A second voucher after the first, whose previous balance is carried from the first.
        service.SaveVoucher(new OpeningVoucher { VoucherNo = first + 1, VoucherDate = DateTime.Today }, TwoLines<OpeningVoucherDetail>(m));

        // Resaving under the same number with only the ring line is treated as an edit of that
        // voucher.
        service.SaveVoucher(new OpeningVoucher { VoucherNo = first, VoucherDate = DateTime.Today }, TwoLines<OpeningVoucherDetail>(m).Take(1).ToList());

        var reread = sp.GetRequiredService<IOpeningVoucherService>();
        var edited = reread.GetVoucherByNumber(first);
        Assert.Single(edited.OpeningVoucherDetails!);
        // Only the ring's 9.26 remains.
        Assert.Equal(9.26m, edited.TotalFineGold);
        var next = reread.GetVoucherByNumber(first + 1);
        // The next voucher's balances follow the edited one: its previous balance equals the
        // edited current balance, and its current balance adds its own 13.385.
        Assert.Equal(edited.CurrentBalanceFineGold, next.PreviousBalanceFineGold);
        Assert.Equal(edited.CurrentBalanceFineGold + 13.385m, next.CurrentBalanceFineGold);
        Assert.Equal(first, reread.GetPreviousVoucherNo(first + 1));
        // Two vouchers exist in this run, so the next number is first + 2.
        Assert.Equal(first + 2, reread.GenerateNextVoucherNo());
    }

    [Fact]
    public void PurchaseVoucherIsSavedWithFinalAmountAndOpenedByNumber()
    {
        using var scope = _app.Scope();
        var sp = scope.ServiceProvider;
        var m = MakeMasters(sp);
        var service = sp.GetRequiredService<IPurchaseProductVoucherService>();
        int no = service.GenerateNextVoucherNo();
        // Discount and TaxCharges are percentages: 10% off, then 3% tax on what is left.
        service.SaveVoucher(new PurchaseProductVoucher { VoucherNo = no, VoucherDate = DateTime.Today, AccountId = m.AccountId, CurrentBalanceType = "Dr", Discount = 10m, TaxCharges = 3m },
            TwoLines<PurchaseProductVoucherDetail>(m));

        var saved = sp.GetRequiredService<IPurchaseProductVoucherService>().GetVoucherByNumber(no);
        Assert.Equal(81585m, saved.TotalAmount);
        Assert.Equal(13.385m, saved.TotalFineGold);
        // 81585 less 10% = 73426.5, plus 3% tax = 75629.295 -> 75629.30
        Assert.Equal(75629.30m, saved.FinalAmount);
        // the return screen's popup lists the lines by product name
        Assert.Equal(new[] { "Ring", "Chain" }, saved.Details!.OrderBy(d => d.SN).Select(d => d.Product!.Name.Split(' ')[0]));
        // The account's list is re-read voucher by voucher and compared by Id only, since the
        // fetched objects need not be the same instances.
        Assert.Contains(saved, service.GetVouchersByAccount(m.AccountId).Select(v => service.GetVoucherByNumber(v.VoucherNo)), new IdComparer());

        // A resave with no discount or tax and only the chain line replaces the old lines.
        service.SaveVoucher(new PurchaseProductVoucher { VoucherNo = no, VoucherDate = DateTime.Today, AccountId = m.AccountId, CurrentBalanceType = "Dr" },
            TwoLines<PurchaseProductVoucherDetail>(m).Skip(1).ToList());
        var edited = sp.GetRequiredService<IPurchaseProductVoucherService>().GetVoucherByNumber(no);
        Assert.Single(edited.Details!);
        // With no discount or tax, the final amount is the chain's 25025 alone.
        Assert.Equal(25025m, edited.FinalAmount);
    }

    private sealed class IdComparer : IEqualityComparer<PurchaseProductVoucher>
    {
        /// <summary>
        /// Two nulls count as equal, since both sides then give a null Id.
        /// </summary>
        public bool Equals(PurchaseProductVoucher? a, PurchaseProductVoucher? b) => a?.Id == b?.Id;
        public int GetHashCode(PurchaseProductVoucher v) => v.Id;
    }

    private static (Masters m, int invoiceNo) MakeSale(IServiceProvider sp)
    {
        var m = MakeMasters(sp);
        var sales = sp.GetRequiredService<ISaleProductVoucherService>();
        // a number apart from the row id, as after a deleted invoice
        int invoiceNo = sales.GenerateNextVoucherNo() + 7;
        sales.SaveVoucher(new SaleProductVoucher { VoucherNo = invoiceNo, VoucherDate = DateTime.Today, AccountId = m.AccountId, TransactionType = "Sale" },
            TwoLines<SaleProductVoucherDetail>(m));
        return (m, invoiceNo);
    }

    /// <summary>
    /// Return quantities are net weight per product on an invoice: the ring sold 10 net.
    /// </summary>
    [Fact]
    public void SaleReturnTakesBackWhatIsLeftOfItsInvoice()
    {
        using var scope = _app.Scope();
        var sp = scope.ServiceProvider;
        var (m, invoiceNo) = MakeSale(sp);
        var returns = sp.GetRequiredService<ISaleProductReturnsService>();
        Assert.Equal(10m, returns.GetSoldQty(invoiceNo, m.RingId));
        Assert.Equal(0m, returns.GetAlreadyReturnedQty(invoiceNo, m.RingId));

        int no = returns.GenerateNextVoucherNo();
        var line = TwoLines<SaleProductReturnVoucherDetail>(m).Take(1).ToList();
        // A partial return of the ring: 4 net at 92.6% (91.6 + 1) gives fine 3.704, and labour is
        // 4 × 100 = 400.
        line[0].GrossWt = 4m; line[0].LessWt = 0m; line[0].NetWt = 4m; line[0].FineGold = 3.704m; line[0].TotalLaborCharge = 400m;
        returns.SaveVoucher(new SaleProductReturnVoucher { VoucherNo = no, VoucherDate = DateTime.Today, AccountId = m.AccountId, InvoiceNo = invoiceNo }, line);

        var saved = sp.GetRequiredService<ISaleProductReturnsService>().GetVoucherByNumber(no);
        Assert.Equal(invoiceNo, saved.InvoiceNo);
        Assert.Equal(22624m, saved.TotalAmount);   // 3.704 x 6000 + 400
        // Returns are totalled per invoice and product. Only the ring has any, and the sale
        // service reports the same figure.
        Assert.Equal(4m, returns.GetAlreadyReturnedQty(invoiceNo, m.RingId));
        Assert.Equal(0m, returns.GetAlreadyReturnedQty(invoiceNo, m.ChainId));
        Assert.Equal(4m, sp.GetRequiredService<ISaleProductVoucherService>().GetAlreadyReturnedQty(invoiceNo, m.RingId));
    }

    [Fact]
    public void SaleReturnScreenOffersOnlyTheRemainderOfTheChosenInvoice()
    {
        using var scope = _app.Scope();
        var sp = scope.ServiceProvider;
        var (m, invoiceNo) = MakeSale(sp);
        var returns = sp.GetRequiredService<ISaleProductReturnsService>();
        var chain = TwoLines<SaleProductReturnVoucherDetail>(m).Skip(1).ToList();
        // The whole chain line (5.5 net) is returned first, leaving none of it.
        returns.SaveVoucher(new SaleProductReturnVoucher { VoucherNo = returns.GenerateNextVoucherNo(), VoucherDate = DateTime.Today, AccountId = m.AccountId, InvoiceNo = invoiceNo }, chain);

        using var form = sp.GetRequiredService<SaleProductReturnsForm>();
        form.Show();
        Application.DoEvents();
        Control Find(string name) => form.Controls.Find(name, true).Single();
        ((ComboBox)Find("cmbAccount")).SelectedValue = m.AccountId;
        ((ComboBox)Find("cmbInvoiceNo")).SelectedValue = invoiceNo;
        Application.DoEvents();

        var grid = (DataGridView)Find("dgvSalesVoucher");
        // The fully returned chain is not offered, so the ring is the only row.
        var row = Assert.Single(grid.Rows.Cast<DataGridViewRow>());
        // This grid shows the product's name in its Product cell; the purchase return grid keeps
        // the product id there.
        Assert.StartsWith("Ring", (string)row.Cells["Product"].Value);
        // Remaining weight is shown as text to three decimals; none of the ring has been returned.
        Assert.Equal("10.000", row.Cells["RemainingWt"].Value);
    }

    [Fact]
    public void PurchaseReturnIsSavedAgainstItsPurchaseAndFoundByNumber()
    {
        using var scope = _app.Scope();
        var sp = scope.ServiceProvider;
        var m = MakeMasters(sp);
        var purchases = sp.GetRequiredService<IPurchaseProductVoucherService>();
        int invoiceNo = purchases.GenerateNextVoucherNo();
        purchases.SaveVoucher(new PurchaseProductVoucher { VoucherNo = invoiceNo, VoucherDate = DateTime.Today, AccountId = m.AccountId, CurrentBalanceType = "Dr" },
            TwoLines<PurchaseProductVoucherDetail>(m));

        var returns = sp.GetRequiredService<IPurchaseProductReturnsService>();
        int no = returns.GenerateNextVoucherNo();
        returns.SaveVoucher(new PurchaseProductReturnVoucher { VoucherNo = no, VoucherDate = DateTime.Today, AccountId = m.AccountId, InvoiceNo = invoiceNo, Discount = 10m },
            TwoLines<PurchaseProductReturnVoucherDetail>(m));

        var saved = sp.GetRequiredService<IPurchaseProductReturnsService>().GetVoucherByNumber(no);
        Assert.Equal(2, saved.Details!.Count);
        Assert.Equal(invoiceNo, saved.InvoiceNo);
        Assert.Equal(13.385m, saved.TotalFineGold);
        Assert.Equal(73426.50m, saved.FinalReturnAmount);
        Assert.Equal(no, returns.GetNextVoucherNo(no - 1));
    }

    [Fact]
    public void OpeningStockGridLaidOutAgainKeepsRowOnesSerialNumberInItsEdit()
    {
        using var scope = _app.Scope();
        using var form = scope.ServiceProvider.GetRequiredService<ProductOpeningVoucherForm>();
        form.Show();
        Application.DoEvents();
        // Lays the grid out a second time, as the screen does when it starts a new voucher.
        typeof(ProductOpeningVoucherForm).GetMethod("InitializeSalesVoucherRows", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!.Invoke(form, null);
        var grid = (DataGridView)form.Controls.Find("dgvSalesVoucher", true).Single();
        // EditedFormattedValue reads what the cell's editor would show, and EndEdit must succeed
        // once the grid is laid out again.
        Assert.Equal("1", Convert.ToString(grid.Rows[0].Cells["SerialNumb"].EditedFormattedValue));
        Assert.True(grid.EndEdit());
    }

    [Fact]
    public void PurchaseProductsGridLaidOutAgainKeepsRowOnesSerialNumberInItsEdit()
    {
        using var scope = _app.Scope();
        using var form = scope.ServiceProvider.GetRequiredService<PurchaseProductsForm>();
        form.Show();
        Application.DoEvents();
        typeof(PurchaseProductsForm).GetMethod("InitializeSalesVoucherRows", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!.Invoke(form, null);
        var grid = (DataGridView)form.Controls.Find("dgvPurchaseProducts", true).Single();
        Assert.Equal("1", Convert.ToString(grid.Rows[0].Cells["SerialNumb"].EditedFormattedValue));
        Assert.True(grid.EndEdit());
    }

    private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

    // As a user ticks a line: the tick, then the screen's click handler.
    private static void Tick(Form form, DataGridView grid, DataGridViewRow row)
    {
        // Setting the value by code does not raise the click event, so the handler is called
        // directly afterwards.
        row.Cells["Select"].Value = true;
        form.GetType().GetMethod("dgvSalesVoucher_CellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!
            .Invoke(form, new object[] { grid, new DataGridViewCellEventArgs(grid.Columns["Select"].Index, row.Index) });
    }

    // As a user types into a cell; fails where the cell is read-only.
    private static void Type(DataGridView grid, DataGridViewRow row, string column, string text)
    {
        grid.CurrentCell = row.Cells[column];
        grid.BeginEdit(true);
        // A read-only cell does not enter edit mode, so typing into it fails here.
        Assert.True(grid.IsCurrentCellInEditMode);
        grid.EditingControl.Text = text;
        grid.EndEdit();
        // Lets the grid's value-changed and validation handlers run and recompute the row.
        Application.DoEvents();
    }

    // As a user picks the return's account, then its invoice.
    private static void PickInvoice(Form form, int accountId, int invoiceNo)
    {
        Find<ComboBox>(form, "cmbAccount").SelectedValue = accountId;
        Find<ComboBox>(form, "cmbInvoiceNo").SelectedValue = invoiceNo;
        Application.DoEvents();
    }

    // Presses a return screen's Save, answering its message; the number it saved under.
    private static int Save(Form form)
    {
        // The number is read before the click, so it is the one the voucher was saved under.
        int no = int.Parse(Find<TextBox>(form, "txtVoucherNo").Text);
        Assert.Contains("Voucher saved successfully!", AppFixture.AnsweringMessages(() => Find<Button>(form, "btnSave").PerformClick()));
        return no;
    }

    // Ticks the given products in the invoice's product list when it opens, and presses Select.
    private static void PickWhenListed(params string[] products)
    {
        // The popup is modal and blocks the call that opens it, so this timer must be started
        // before that call; it polls every 50 ms.
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            var popup = Application.OpenForms.OfType<InvoiceProductsPopupForm>().FirstOrDefault();
            // Keeps polling until the popup is open.
            if (popup == null) return;
            // Disposed at the first tick that finds the popup, so the items are picked only once.
            timer.Dispose();
            var list = Find<CheckedListBox>(popup, "chkProductList");
            for (int i = 0; i < list.Items.Count; i++)
                list.SetItemChecked(i, products.Contains((string)list.Items[i]));
            Find<Button>(popup, "btnSelect").PerformClick();
        };
        timer.Start();
    }

    [Fact]
    public void SaleReturnScreenTakesPartOfATickedLineAtItsInvoicesTouchAndTotalsTheTickedLinesOnly()
    {
        using var scope = _app.Scope();
        var sp = scope.ServiceProvider;
        var (m, invoiceNo) = MakeSale(sp);
        using var form = sp.GetRequiredService<SaleProductReturnsForm>();
        form.Show();
        Application.DoEvents();
        PickInvoice(form, m.AccountId, invoiceNo);

        var grid = Find<DataGridView>(form, "dgvSalesVoucher");
        var ring = grid.Rows[0];
        Tick(form, grid, ring);
        // Gross 4 with less 0 is net 4, the part returned out of the ring's 10.
        Type(grid, ring, "GrossWt", "4");

        // the ring's 91.6 + 1 and labour 100 a gram; its rate 6000 is per 10 gm: 3.704 x 600 + 400
        Assert.Equal(("1", "91.60"), (Convert.ToString(ring.Cells["SerialNumb"].Value), ring.Cells["Tounch"].Value));
        // 4 × (91.6 + 1) / 100 = 3.704.
        Assert.Equal(3.704m, ring.Cells["FineGold"].Value);
        Assert.Equal(2622.40m, ring.Cells["Amount"].Value);
        // the chain's line is left unticked
        Assert.Equal(("3.704", "2622.40"), (Find<TextBox>(form, "txtTotalFineGold").Text, Find<TextBox>(form, "txtTotalAmount").Text));
        grid.CurrentCell = ring.Cells["Unit"];   // a unit picked in its list and confirmed with Tab
        grid.BeginEdit(true);
        var units = (ComboBox)grid.EditingControl;
        units.SelectedIndex = 0;
        object unit = units.SelectedValue;
        // The combo's private KeyDown handler with Tab commits the picked unit to the cell.
        form.GetType().GetMethod("GridComboBox_KeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!.Invoke(form, new object[] { grid.EditingControl, new KeyEventArgs(Keys.Tab) });
        Assert.Equal(unit, ring.Cells["Unit"].Value);

        int no = Save(form);
        // Read in a new scope, so it reflects the database.
        var saved = _app.Scope().ServiceProvider.GetRequiredService<ISaleProductReturnsService>().GetVoucherByNumber(no);
        // Only lines not deleted count; the unticked chain line must not be saved.
        var line = Assert.Single(saved.Details!.Where(d => !d.IsDeleted));
        Assert.Equal((91.6m, 3.704m, 2622.40m, 2622.40m), (line.Tounch, line.FineGold!.Value, line.Amount, saved.TotalAmount!.Value));
    }

    [Fact]
    public void PurchaseReturnScreenTakesPartOfATickedLineAtItsInvoicesTouch()
    {
        using var scope = _app.Scope();
        var sp = scope.ServiceProvider;
        var m = MakeMasters(sp);
        var purchases = sp.GetRequiredService<IPurchaseProductVoucherService>();
        int invoiceNo = purchases.GenerateNextVoucherNo();
        purchases.SaveVoucher(new PurchaseProductVoucher { VoucherNo = invoiceNo, VoucherDate = DateTime.Today, AccountId = m.AccountId, CurrentBalanceType = "Dr" },
            TwoLines<PurchaseProductVoucherDetail>(m));
        using var form = sp.GetRequiredService<PurchaseProductsReturnForm>();
        form.Show();
        Application.DoEvents();
        // Started before the invoice is chosen, since choosing it on this screen opens the product
        // popup. Both product names are passed, so both lines are listed.
        PickWhenListed(purchases.GetVoucherByNumber(invoiceNo).Details!.Select(d => d.Product!.Name).ToArray());
        Find<ComboBox>(form, "cmbInvoiceNo").SelectedValue = invoiceNo;
        Application.DoEvents();

        var grid = Find<DataGridView>(form, "dgvSalesVoucher");
        // This grid keeps the product id in its Product cell, so the ring's row is matched by id.
        var ring = grid.Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells["Product"].Value, m.RingId));
        Tick(form, grid, ring);
        // The line's less weight of 0.5 stays, so the net is 4.
        Type(grid, ring, "GrossWt", "4.5");   // less 0.5, as bought

        // net 4 at 91.6 + 1, labour 100 a gram, 6000 per 10 gm: 3.704 x 600 + 400
        Assert.Equal("91.60", ring.Cells["Tounch"].Value);
        // Fine and amount match the sale return case: same net, touch and labour.
        Assert.Equal(3.704m, ring.Cells["FineGold"].Value);
        Assert.Equal(2622.40m, ring.Cells["Amount"].Value);
        Assert.Equal(("3.704", "2622.40"), (Find<TextBox>(form, "txtTotalFineGold").Text, Find<TextBox>(form, "txtTotalAmount").Text)); // the chain's line left unticked

        int no = Save(form);
        var saved = _app.Scope().ServiceProvider.GetRequiredService<IPurchaseProductReturnsService>().GetVoucherByNumber(no);
        var line = Assert.Single(saved.Details!.Where(d => !d.IsDeleted));
        Assert.Equal((91.6m, 3.704m, 2622.40m, 2622.40m), (line.Tounch, line.FineGold!.Value, line.Amount, saved.TotalAmount!.Value));
    }

    [Fact]
    public void PurchaseReturnScreenTakesTwoLinesOfOneProductEachWithItsOwnFigures()
    {
        using var scope = _app.Scope();
        var sp = scope.ServiceProvider;
        var m = MakeMasters(sp);
        var lines = TwoLines<PurchaseProductVoucherDetail>(m);
        // Both lines are now the ring, so one product appears twice, at different touches.
        lines[1].ProductId = m.RingId;   // the ring bought twice, at 91.6 and at 75
        var purchases = sp.GetRequiredService<IPurchaseProductVoucherService>();
        int invoiceNo = purchases.GenerateNextVoucherNo();
        purchases.SaveVoucher(new PurchaseProductVoucher { VoucherNo = invoiceNo, VoucherDate = DateTime.Today, AccountId = m.AccountId, CurrentBalanceType = "Dr" }, lines);
        using var form = sp.GetRequiredService<PurchaseProductsReturnForm>();
        form.Show();
        Application.DoEvents();
        PickWhenListed(purchases.GetVoucherByNumber(invoiceNo).Details!.Select(d => d.Product!.Name).ToArray());
        Find<ComboBox>(form, "cmbInvoiceNo").SelectedValue = invoiceNo;
        Application.DoEvents();

        var grid = Find<DataGridView>(form, "dgvSalesVoucher");
        // Each line keeps its own touch, in invoice order. Rows with no product, such as the
        // grid's blank new row, are left out.
        Assert.Equal(new object[] { "91.60", "75.00" }, grid.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["Product"].Value != null).Select(r => r.Cells["Tounch"].Value));
    }

    [Fact]
    public void OpeningStockAndPurchaseScreensTakeAnEmptyTouchAsAHundred()
    {
        using var scope = _app.Scope();
        // The same check runs on both screens, each with its own grid name.
        foreach (var (form, gridName) in new (Form, string)[] { (scope.ServiceProvider.GetRequiredService<ProductOpeningVoucherForm>(), "dgvSalesVoucher"), (scope.ServiceProvider.GetRequiredService<PurchaseProductsForm>(), "dgvPurchaseProducts") })
        {
            form.Show();
            Application.DoEvents();
            var grid = Find<DataGridView>(form, gridName);
            // Typing nothing into the touch cell commits an empty value.
            Type(grid, grid.Rows[0], "Tounch", "");
            // An empty touch is filled in as 100, shown to two decimals.
            Assert.Equal("100.00", grid.Rows[0].Cells["Tounch"].Value);
            form.Close();
        }
    }

    [Fact]
    public void SaleReturnScreenShowsALoadedVoucherTotalsAndTakesANewReturnAfterPrevious()
    {
        using var scope = _app.Scope();
        var sp = scope.ServiceProvider;
        var (m, invoiceNo) = MakeSale(sp);
        var returns = sp.GetRequiredService<ISaleProductReturnsService>();
        // A stored return of the whole chain, which Previous will load.
        returns.SaveVoucher(new SaleProductReturnVoucher { VoucherNo = returns.GenerateNextVoucherNo(), VoucherDate = DateTime.Today, AccountId = m.AccountId, InvoiceNo = invoiceNo },
            TwoLines<SaleProductReturnVoucherDetail>(m).Skip(1).ToList());
        using var form = sp.GetRequiredService<SaleProductReturnsForm>();
        form.Show();
        Application.DoEvents();

        // Previous opens the last saved return, this chain return.
        Find<Button>(form, "btnPrevious").PerformClick();
        // A loaded voucher's amount total is shown with a thousands separator, unlike the ticked
        // totals in the earlier tests.
        Assert.Equal(("4.125", "25,025.00"), (Find<TextBox>(form, "txtTotalFineGold").Text, Find<TextBox>(form, "txtTotalAmount").Text));

        // New Voucher clears the loaded return. A fresh return on the same invoice then works as
        // before: 4 net of the ring gives fine 3.704.
        Find<Button>(form, "btnNewVoucher").PerformClick();
        PickInvoice(form, m.AccountId, invoiceNo);
        var grid = Find<DataGridView>(form, "dgvSalesVoucher");
        var ring = grid.Rows[0];
        Tick(form, grid, ring);
        Type(grid, ring, "GrossWt", "4");
        Assert.Equal(3.704m, ring.Cells["FineGold"].Value);
    }

    [Fact]
    public void SaleReturnAddPathTakesThePickedProductsToSave()
    {
        using var scope = _app.Scope();
        var sp = scope.ServiceProvider;
        var (m, invoiceNo) = MakeSale(sp);
        using var form = sp.GetRequiredService<SaleProductReturnsForm>();
        form.Show();
        Application.DoEvents();
        PickInvoice(form, m.AccountId, invoiceNo);
        // The product's full stored name, tag included, since the popup lists products by name.
        string chain = sp.GetRequiredService<IProductService>().GetAllProducts().Single(p => p.Id == m.ChainId).Name;

        PickWhenListed(chain);
        // Add Products opens the popup, and the timer picks only the chain.
        Find<Button>(form, "btnAddProducts").PerformClick();
        var grid = Find<DataGridView>(form, "dgvSalesVoucher");
        // Only the picked chain is added to the grid.
        var row = Assert.Single(grid.Rows.Cast<DataGridViewRow>());
        Tick(form, grid, row);
        Type(grid, row, "GrossWt", "2");

        // Remaining is 5.5 − 2 = 3.5. Fine is 2 × 75 / 100 = 1.5, since the chain's wastage is 0.
        Assert.Equal((3.5m, 1.5m), ((decimal)row.Cells["RemainingWt"].Value, (decimal)row.Cells["FineGold"].Value));
        int no = Save(form);
        var line = Assert.Single(_app.Scope().ServiceProvider.GetRequiredService<ISaleProductReturnsService>().GetVoucherByNumber(no).Details!.Where(d => !d.IsDeleted));
        Assert.Equal((m.ChainId, 2m, 1.5m), (line.ProductId, line.NetWt, line.FineGold!.Value));
    }

    /// <summary>
    /// Calls a private instance method of the form by name, passing the given arguments.
    /// </summary>
    private static object? Call(object form, string method, params object[] args) =>
        form.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!.Invoke(form, args);

    // The purchase screen with a saved voucher opened on it, as Previous, Next and F10 open one.
    private static PurchaseProductsForm OpenPurchase(IServiceProvider sp, int no)
    {
        // Resolved from the caller's scope and not disposed here; callers wrap it in using.
        var form = sp.GetRequiredService<PurchaseProductsForm>();
        form.Show();
        Application.DoEvents();
        // Loads the saved voucher into the screen through its private loader.
        Call(form, "LoadVoucherByNo", no);
        return form;
    }

    [Fact]
    public void ReopenedPurchaseKeepsItsAmountsWhenALineIsLeftAgain()
    {
        using var scope = _app.Scope();
        var sp = scope.ServiceProvider;
        var m = MakeMasters(sp);
        var service = sp.GetRequiredService<IPurchaseProductVoucherService>();
        int no = service.GenerateNextVoucherNo();
        // as the screen saves a gold line in grams: the rate entered per 10 gm, the amount at a tenth of it per gram
        var lines = TwoLines<PurchaseProductVoucherDetail>(m);
        // Rate is stored per 10 gm. Amount uses a tenth of it per gram: 9.26 × 6000 + 1000 = 56560
        // and 4.125 × 6000 + 275 = 25025.
        lines.ForEach(d => { d.Rate = 60000m; d.Amount = d.FineGold!.Value * 6000m + d.TotalLaborCharge!.Value; });
        service.SaveVoucher(new PurchaseProductVoucher { VoucherNo = no, VoucherDate = DateTime.Today, AccountId = m.AccountId, CurrentBalanceType = "Dr" }, lines);

        using var form = OpenPurchase(sp, no);
        var grid = (DataGridView)form.Controls.Find("dgvPurchaseProducts", true).Single();
        // Validating row 0 recomputes its figures. The amounts must come out the same as stored,
        // not recalculated from the 60000 as a per-gram rate.
        Call(form, "dgvPurchaseProducts_RowValidating", grid, new DataGridViewCellCancelEventArgs(0, 0));

        Assert.Equal(new[] { "56560.00", "25025.00" }, grid.Rows.Cast<DataGridViewRow>().Take(2).Select(r => r.Cells["Amount"].Value));
    }

    [Fact]
    public void PurchaseScreenShowsTheFinalAmountTheVoucherIsSavedWith()
    {
        using var scope = _app.Scope();
        var sp = scope.ServiceProvider;
        var m = MakeMasters(sp);
        var service = sp.GetRequiredService<IPurchaseProductVoucherService>();
        int no = service.GenerateNextVoucherNo();
        service.SaveVoucher(new PurchaseProductVoucher { VoucherNo = no, VoucherDate = DateTime.Today, AccountId = m.AccountId, CurrentBalanceType = "Dr", Discount = 10m, TaxCharges = 3m },
            TwoLines<PurchaseProductVoucherDetail>(m));

        using var form = OpenPurchase(sp, no);
        ((TextBox)form.Controls.Find("txtDiscount", true).Single()).Text = "10";

        // 81585 less 10% = 73426.5, plus 3% tax: 75629.30 saved
        Assert.Equal(service.GetVoucherByNumber(no)!.FinalAmount!.Value.ToString("0.00"), form.Controls.Find("txtFinalAmount", true).Single().Text);
    }

    [Fact]
    public void ReloadedPurchaseAndOpeningStockListTheirLinesBySerialNumber()
    {
        using var scope = _app.Scope();
        var sp = scope.ServiceProvider;
        var m = MakeMasters(sp);
        var purchases = sp.GetRequiredService<IPurchaseProductVoucherService>();
        int no = purchases.GenerateNextVoucherNo();
        purchases.SaveVoucher(new PurchaseProductVoucher { VoucherNo = no, VoucherDate = DateTime.Today, AccountId = m.AccountId, CurrentBalanceType = "Dr" },
            TwoLines<PurchaseProductVoucherDetail>(m));
        var openings = sp.GetRequiredService<IOpeningVoucherService>();
        int openingNo = openings.GenerateNextVoucherNo();
        openings.SaveVoucher(new OpeningVoucher { VoucherNo = openingNo, VoucherDate = DateTime.Today }, TwoLines<OpeningVoucherDetail>(m));

        // the line stored first is S.N. 2, as a save can store them
        var db = sp.GetRequiredService<ApplicationDbContext>();
        int purchaseId = purchases.GetVoucherByNumber(no)!.Id, openingId = openings.GetVoucherByNumber(openingNo)!.Id;
        // The lines in insertion order; the first one stored is the ring.
        var bought = db.PurchaseProductVoucherDetail.Where(d => d.VoucherId == purchaseId && !d.IsDeleted).OrderBy(d => d.Id).ToList();
        var opened = db.OpeningVoucherDetail.Where(d => d.VoucherId == openingId && !d.IsDeleted).OrderBy(d => d.Id).ToList();
        (bought[0].SN, bought[1].SN, opened[0].SN, opened[1].SN) = (2, 1, 2, 1);
        // Written straight through the context, bypassing the voucher services.
        db.SaveChanges();

        using var purchase = OpenPurchase(sp, no);
        var grid = (DataGridView)purchase.Controls.Find("dgvPurchaseProducts", true).Single();
        // Row 0 is the line with S.N. 1, the one stored second, so the reload sorts lines by
        // serial number. Its Transaction cell reads "Purchase".
        Assert.Equal((1, bought[1].ProductId, "Purchase"), (grid.Rows[0].Cells["SerialNumb"].Value, grid.Rows[0].Cells["Product"].Value, grid.Rows[0].Cells["Transaction"].Value));
        Assert.Equal(2, grid.Rows[1].Cells["SerialNumb"].Value);

        using var opening = sp.GetRequiredService<ProductOpeningVoucherForm>();
        opening.Show();
        Application.DoEvents();
        Call(opening, "LoadVoucherByNo", openingNo);
        var rows = ((DataGridView)opening.Controls.Find("dgvSalesVoucher", true).Single()).Rows;
        // The opening stock screen sorts its lines the same way.
        Assert.Equal((1, opened[1].ProductId), (rows[0].Cells["SerialNumb"].Value, rows[0].Cells["Product"].Value));
        Assert.Equal(2, rows[1].Cells["SerialNumb"].Value);
    }
}
