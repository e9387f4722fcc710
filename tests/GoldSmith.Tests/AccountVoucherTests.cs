/*
 * Tests the voucher services and the voucher screens against the fixture's database. Service tests
 * save a voucher, save it again under the same number, then read it back in a fresh scope. The
 * reread checks that the header was replaced and that the earlier lines were kept but flagged
 * deleted. Screen tests resolve a form from a scope, show it and pump events, then drive its
 * private handlers by reflection through Enter, Call and EnterLine. AppFixture.AnsweringMessages
 * closes the message boxes the form raises and returns their texts. Every test makes its own
 * accounts and products with random name suffixes, because the database is shared by the whole
 * collection.
 */
using System.Reflection;
using DataAccessLayer.Models;
using Microsoft.Extensions.DependencyInjection;
using ServiceAccessLayer.Interfaces;

namespace GoldSmith.Tests;

/// <summary>
/// Every class in the "app" collection shares one AppFixture, and xUnit runs the tests in one
/// collection one after another, not in parallel.
/// </summary>
[Collection("app")]
public class AccountVoucherTests
{
    private readonly AppFixture _app;

    public AccountVoucherTests(AppFixture app) => _app = app;

    /// <summary>
    /// Resolves from the given scope, so scoped services such as the DbContext belong to that
    /// scope; GetRequiredService throws if the type is not registered.
    /// </summary>
    private static T Get<T>(IServiceScope scope) where T : notnull => scope.ServiceProvider.GetRequiredService<T>();

    /// <summary>
    /// The name gets the first 8 hex characters of a 32-character "N" Guid so it stays unique in
    /// the shared database; the screens find accounts by Name. BalanceType is always "Debit" here,
    /// and callers read account.Id afterwards from the same instance passed to AddAccount.
    /// </summary>
    private static Accounts NewAccount(IServiceScope scope, string category, decimal opening = 0)
    {
        var account = new Accounts { Name = category + " " + Guid.NewGuid().ToString("N").Substring(0, 8), Category = category, OpeningBalance = opening, BalanceType = "Debit" };
        Get<IAccountService>(scope).AddAccount(account);
        return account;
    }

    /// <summary>
    /// Makes a fresh product group, then a product on the first unit and first HSN the product
    /// service lists. First() throws if either list is empty, so seeded units and HSN codes are
    /// needed. The OpeningStockQty of 100 is the figure the purchase screen test goes above.
    /// </summary>
    private static Products NewProduct(IServiceScope scope)
    {
        var products = Get<IProductService>(scope);
        var group = new ProductGroups { Name = "Gold " + Guid.NewGuid().ToString("N").Substring(0, 8) };
        Get<IProductGroupService>(scope).CreateProductGroup(group);
        var product = new Products { Name = "Ring " + Guid.NewGuid().ToString("N").Substring(0, 8), Grade = "22K", ProductGroupId = group.Id, UnitId = products.GetUnits().First().Id, HSNId = products.GetHSNDetails().First().Id, OpeningStockQty = 100 };
        products.AddProduct(product);
        return product;
    }

    /// <summary>
    /// Saves number no twice, first with 500 and then with 800. This checks that the second save
    /// replaces the header and lines instead of adding a second voucher, and that it does not use
    /// up another number.
    /// </summary>
    [Fact]
    public void ReceiptVoucherIsSavedWithoutSeriesFoundAndReplacedOnUpdate()
    {
        using var scope = _app.Scope();
        var service = Get<IVoucherService>(scope);
        var party = NewAccount(scope, "Sundry Debtors");
        var cash = NewAccount(scope, "Cash");
        int no = service.GetNextVoucherNo();

        // The receipt screen leaves Series and Status unset.
        service.SaveVoucher(new Vouchers { VoucherNo = no, Date = DateTime.Today, CommonNarration = "", TotalDebit = 500, TotalCredit = 500 },
            new List<VoucherEntries> { new VoucherEntries { Type = "Cr", AccountId = party.Id, Credit = 500 }, new VoucherEntries { Type = "Dr", AccountId = cash.Id, Debit = 500 } });
        // The first save uses up no, so the next number offered is no + 1.
        Assert.Equal(no + 1, service.GetNextVoucherNo());

        service.SaveVoucher(new Vouchers { VoucherNo = no, Date = DateTime.Today, CommonNarration = "", TotalDebit = 800, TotalCredit = 800 },
            new List<VoucherEntries> { new VoucherEntries { Type = "Cr", AccountId = party.Id, Credit = 800 }, new VoucherEntries { Type = "Dr", AccountId = cash.Id, Debit = 800 } });

        // A second scope gives a new DbContext, so the read comes from the database and not from
        // entities the saving scope still tracks.
        using var again = _app.Scope();
        var found = Get<IVoucherService>(again).GetVoucherByNumber(no);
        Assert.Equal(800, found.TotalDebit);
        var live = found.VoucherEntries.Where(e => !e.IsDeleted).ToList();
        Assert.Equal(2, live.Count);
        Assert.Equal(800, live.Sum(e => e.Debit));
        Assert.Equal(800, live.Sum(e => e.Credit));
        // Four lines exist in all: the two 800 lines are live, and the two 500 lines from the
        // first save remain flagged IsDeleted instead of being removed.
        Assert.Equal(2, found.VoucherEntries.Count(e => e.IsDeleted));
        // Still no + 1 after the update, so saving over an existing number does not advance the
        // sequence.
        Assert.Equal(no + 1, Get<IVoucherService>(again).GetNextVoucherNo());
    }

    [Fact]
    public void PaymentVoucherSavesUpdatesAndStepsBetweenNumbers()
    {
        using var scope = _app.Scope();
        var service = Get<IPaymentVoucherService>(scope);
        var supplier = NewAccount(scope, "Sundry Creditors");
        var cash = NewAccount(scope, "Cash", 1000);
        int first = service.GetNextVoucherNo();
        // Three saves: first with 100, first + 1 with 200, then first again with 300, which
        // replaces the 100 voucher and leaves first + 1 alone.
        foreach (var (no, amount) in new[] { (first, 100m), (first + 1, 200m), (first, 300m) })
            service.SaveVoucher(new PaymentVouchers { VoucherNo = no, Date = DateTime.Today, Series = "Payment", TotalDebit = amount, TotalCredit = amount },
                new List<PaymentVoucherEntries> { new PaymentVoucherEntries { Type = "Dr", AccountId = supplier.Id, Debit = amount }, new PaymentVoucherEntries { Type = "Cr", AccountId = cash.Id, Credit = amount } });
        Get<IAccountService>(scope).UpdateLastBalance(cash.Id, 700, "Dr");

        using var again = _app.Scope();
        var payments = Get<IPaymentVoucherService>(again);
        // Stepping from first gives first + 1, and stepping back from first + 1 gives first, so
        // the two numbers are adjacent saved vouchers.
        Assert.Equal(first + 1, payments.GetNextVoucherNo(first));
        Assert.Equal(first, payments.GetPreviousVoucherNo(first + 1));
        var found = payments.GetVoucherByNumber(first);
        Assert.Equal(300, found.TotalCredit);
        // Each line has one side zero, so Debit + Credit is its amount; both live lines give 300
        // from the third save.
        Assert.Equal(new[] { 300m, 300m }, found.PaymentEntries.Where(e => !e.IsDeleted).Select(e => e.Debit + e.Credit));
        Assert.Equal(700, Get<IAccountService>(again).GetAccountById(cash.Id).LastOpeningBalance);
    }

    [Fact]
    public void ContraAndTransferVouchersSaveAndReplaceTheirLines()
    {
        using var scope = _app.Scope();
        var cash = NewAccount(scope, "Cash");
        var bank = NewAccount(scope, "Bank");
        var contra = Get<IContraVoucherService>(scope);
        // Contra number c is saved with 50, then saved again with 70; only the 70 lines should
        // stay live.
        int c = contra.GetNextVoucherNo();
        contra.SaveVoucher(new ContraVouchers { VoucherNo = c, Date = DateTime.Today, Series = "Contra", TotalDebit = 50, TotalCredit = 50 },
            new List<ContraVoucherEntries> { new ContraVoucherEntries { Type = "Dr", AccountId = bank.Id, Narration = "", Debit = 50 }, new ContraVoucherEntries { Type = "Cr", AccountId = cash.Id, Narration = "", Credit = 50 } });
        contra.SaveVoucher(new ContraVouchers { VoucherNo = c, Date = DateTime.Today, Series = "Contra", TotalDebit = 70, TotalCredit = 70 },
            new List<ContraVoucherEntries> { new ContraVoucherEntries { Type = "Dr", AccountId = bank.Id, Narration = "", Debit = 70 }, new ContraVoucherEntries { Type = "Cr", AccountId = cash.Id, Narration = "", Credit = 70 } });

        // The transfer screen never sets Status.
        var transfer = Get<ITransferVoucherService>(scope);
        int t = transfer.GetNextVoucherNo();
        transfer.SaveVoucher(new TransferVouchers { VoucherNo = t, Date = DateTime.Today, Series = "Transfer", CommonNarration = "", TotalDebit = 40, TotalCredit = 40 },
            new List<TransferVoucherEntries> { new TransferVoucherEntries { Type = "Dr", AccountId = bank.Id, SubAccount = "", Debit = 40, ClosingBalance = -40 }, new TransferVoucherEntries { Type = "Cr", AccountId = cash.Id, SubAccount = "", Credit = 40, ClosingBalance = 40 } });
        transfer.SaveVoucher(new TransferVouchers { VoucherNo = t, Date = DateTime.Today, Series = "Transfer", CommonNarration = "", TotalDebit = 60, TotalCredit = 60 },
            new List<TransferVoucherEntries> { new TransferVoucherEntries { Type = "Dr", AccountId = bank.Id, SubAccount = "", Debit = 60, ClosingBalance = -60 }, new TransferVoucherEntries { Type = "Cr", AccountId = cash.Id, SubAccount = "", Credit = 60, ClosingBalance = 60 } });

        using var again = _app.Scope();
        var foundContra = Get<IContraVoucherService>(again).GetVoucherByNumber(c);
        Assert.Equal(new[] { 70m, 70m }, foundContra.ContraEntries.Where(e => !e.IsDeleted).Select(e => e.Debit + e.Credit));
        var transfers = Get<ITransferVoucherService>(again);
        Assert.Equal(60, transfers.GetVoucherByNumber(t).TotalDebit);
        Assert.Equal(2, transfers.GetVoucherByNumber(t).TransferEntries.Count(e => !e.IsDeleted));
        // GetLatestClosingBalance for the bank gives -60, the value on its live line from the
        // second save and not the -40 of the deleted one.
        Assert.Equal(-60, transfers.GetLatestClosingBalance(bank.Id));
        // A brand-new account with no transfer lines gives null rather than 0.
        Assert.Null(transfers.GetLatestClosingBalance(NewAccount(again, "Bank").Id));
    }

    [Fact]
    public void SalesAndPurchaseInvoicesKeepTheirProductsAndSundriesAcrossAnUpdate()
    {
        using var scope = _app.Scope();
        var party = NewAccount(scope, "Sundry Debtors");
        var product = NewProduct(scope);
        // Builds one item line from a quantity at rate 1000 and 3% tax. For example, quantity 2
        // gives AmountExclTax 2000, TaxAmount 60 and AmountInclTax 2060.
        SalesVoucherEntries Line(int sno, decimal qty) => new SalesVoucherEntries { SNo = sno, ProductId = product.Id, Quantity = qty, Rate = 1000, AmountExclTax = qty * 1000, TaxRate = 3, TaxAmount = qty * 30, AmountInclTax = qty * 1030, HSNId = product.HSNId, UnitId = product.UnitId };
        var sales = Get<ISalesVoucherService>(scope);
        int s = sales.GetNextVoucherNo();
        // First save: lines of 2 and 1 give 3090 including tax, and the 100 discount sundry brings
        // FinalTotal to 2990.
        sales.SaveSalesVoucher(new SalesVoucher { Voucher_InvoiceNo = s, Date = DateTime.Today, AccountId = party.Id, Narration = "", TotalAmountInclTax = 3090, FinalTotal = 2990 },
            new List<SalesVoucherEntries> { Line(1, 2), Line(2, 1) }, new List<SalesVoucherBillSundry> { new SalesVoucherBillSundry { SNo = 1, Particulars = "Discount", Amount = 100 } });
        // Second save: lines of 3 and 1 give 4120, so FinalTotal is 4020 after the same 100
        // discount.
        sales.SaveSalesVoucher(new SalesVoucher { Voucher_InvoiceNo = s, Date = DateTime.Today, AccountId = party.Id, Narration = "", TotalAmountInclTax = 4120, FinalTotal = 4020 },
            new List<SalesVoucherEntries> { Line(1, 3), Line(2, 1) }, new List<SalesVoucherBillSundry> { new SalesVoucherBillSundry { SNo = 1, Particulars = "Discount", Amount = 100 } });

        var purchases = Get<IPurchaseVoucherService>(scope);
        int p = purchases.GetNextVoucherNo();
        purchases.SavePurchaseVoucher(new PurchaseVoucher { Voucher_InvoiceNo = p, Date = DateTime.Today, AccountId = party.Id, Narration = "", FinalTotal = 1030 },
            new List<PurchaseVoucherEntries> { new PurchaseVoucherEntries { SNo = 1, ProductId = product.Id, Quantity = 1, AmountInclTax = 1030 } }, new List<PurchaseVoucherBillSundry>());
        // The second purchase save adds a Labor sundry where the first had none, so the update has
        // to insert sundries as well as replace them.
        purchases.SavePurchaseVoucher(new PurchaseVoucher { Voucher_InvoiceNo = p, Date = DateTime.Today, AccountId = party.Id, Narration = "", FinalTotal = 2060 },
            new List<PurchaseVoucherEntries> { new PurchaseVoucherEntries { SNo = 1, ProductId = product.Id, Quantity = 2, AmountInclTax = 2060 } }, new List<PurchaseVoucherBillSundry> { new PurchaseVoucherBillSundry { SNo = 1, Particulars = "Labor", Amount = 50 } });

        using var again = _app.Scope();
        var sale = Get<ISalesVoucherService>(again).GetSalesVoucherByNo(s);
        Assert.Equal(4020, sale.FinalTotal);
        // Only the second save's lines are live, so the quantities sum to 3 + 1 = 4 and not 7.
        Assert.Equal(4, sale.Entries.Where(e => !e.IsDeleted).Sum(e => e.Quantity));
        // Both saves carried a Discount sundry, yet exactly one is live, so the first save's
        // sundry was flagged deleted.
        Assert.Single(sale.BillSundries, b => !b.IsDeleted);
        Assert.Equal(s + 1, Get<ISalesVoucherService>(again).GetNextVoucherNo());
        var purchase = Get<IPurchaseVoucherService>(again).GetPurchaseVoucherByNo(p);
        Assert.Equal(2060, purchase.FinalTotal);
        // Exactly one live purchase line is left, and it holds the second save's quantity of 2.
        Assert.Equal(2, Assert.Single(purchase.Entries, e => !e.IsDeleted).Quantity);
        Assert.Equal("Labor", Assert.Single(purchase.BillSundries, b => !b.IsDeleted).Particulars);
    }

    // As a user types into a row (row 1 unless told) of the voucher's item grid and leaves the cell.
    private static DataGridViewRow Enter(Form form, string column, string value, int row = 0)
    {
        // Searches all nested controls for the grid named "dgvSalesVoucher"; the purchase form is
        // driven through the same name. [0] throws if the grid is missing.
        var grid = (DataGridView)form.Controls.Find("dgvSalesVoucher", true)[0];
        // Setting Value in code does not end an edit, so CellEndEdit is not raised. The private
        // handler is therefore invoked directly with the column index and row a real edit would
        // pass.
        grid.Rows[row].Cells[column].Value = value;
        form.GetType().GetMethod("dgvSalesVoucher_CellEndEdit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!
            .Invoke(form, new object[] { grid, new DataGridViewCellEventArgs(grid.Columns[column].Index, row) });
        // Returns the row so callers can read the value after the handler has reformatted it, for
        // example "8.00".
        return grid.Rows[row];
    }

    /// <summary>
    /// Runs a private instance method by name. A missing name fails at the null-forgiving operator,
    /// and exceptions the method throws arrive wrapped in TargetInvocationException.
    /// </summary>
    private static void Call(Form form, string method, params object[] args) => form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(form, args);

    // As a user enters a line of an account voucher: its type, party and amount, on the line being entered.
    private static void EnterLine(DataGridView grid, int row, string type, Accounts account, string column, string amount)
    {
        // Makes the row the grid's current row before its cells change; the tuple then sets Type,
        // PartyName and the amount cell in that order.
        grid.CurrentCell = grid.Rows[row].Cells["Narration"];
        (grid.Rows[row].Cells["Type"].Value, grid.Rows[row].Cells["PartyName"].Value, grid.Rows[row].Cells[column].Value) = (type, account.Name, amount);
    }

    [Fact]
    public void SalesVoucherChecksItsLinesAgainstTheOpeningStockEntered()
    {
        using var scope = _app.Scope();
        var product = NewProduct(scope);
        var opening = Get<IOpeningVoucherService>(scope);
        // Opening lines record stock as net weight, with touch at 100.
        OpeningVoucherDetail Line(int sn, decimal netWt) => new OpeningVoucherDetail { SN = sn, ProductId = product.Id, ProductGroupId = product.ProductGroupId, UnitId = product.UnitId, GrossWt = netWt, NetWt = netWt, Tounch = 100 };
        // Two opening lines of 6 and 4 put 10 in stock for the product.
        opening.SaveVoucher(new OpeningVoucher { VoucherNo = opening.GenerateNextVoucherNo(), VoucherDate = DateTime.Today }, new List<OpeningVoucherDetail> { Line(1, 6), Line(2, 4) });

        using var form = Get<SaleVoucherForm>(scope);
        form.Show();
        Application.DoEvents();
        Enter(form, "Product", product.Name);
        // The limit in the message is 10, the 6 + 4 from the opening lines, not the product's own
        // OpeningStockQty of 100; 12 exceeds it, so exactly one message appears.
        Assert.Equal(new[] { "Quantity exceeds available stock (10)." }, AppFixture.AnsweringMessages(() => Enter(form, "Quantity", "12")));
        // A quantity of 8 is within the 10 in stock, so no message appears and the cell is
        // reformatted to two decimals.
        Assert.Empty(AppFixture.AnsweringMessages(() => Assert.Equal("8.00", Enter(form, "Quantity", "8").Cells["Quantity"].Value)));
    }

    [Fact]
    public void PurchaseVoucherTakesALineAboveTheStock()
    {
        using var scope = _app.Scope();
        var product = NewProduct(scope);   // 100 in stock
        using var form = Get<PurchaseVoucherForm>(scope);
        form.Show();
        Application.DoEvents();
        Enter(form, "Product", product.Name);
        // A purchase adds stock, so 150, above the product's 100, raises no message and is kept as
        // "150.00".
        Assert.Empty(AppFixture.AnsweringMessages(() => Assert.Equal("150.00", Enter(form, "Quantity", "150").Cells["Quantity"].Value)));
    }

    [Fact]
    public void PurchaseVoucherRetotalsARefusedQuantityAndSavesTheLinesBelowABlankOne()
    {
        using var scope = _app.Scope();
        var party = NewAccount(scope, "Sundry Debtors");
        var product = NewProduct(scope);
        using var form = Get<PurchaseVoucherForm>(scope);
        form.Show();
        Application.DoEvents();
        var finalTotal = form.Controls.Find("txtFinalTotal", true)[0];
        // Every entry in this test goes to row index 1, so the line to be saved sits below a blank
        // first row.
        Enter(form, "Product", product.Name, 1);   // row 1 left blank
        Enter(form, "Rate", "100", 1);
        Enter(form, "Quantity", "2", 1);
        // Rate 100 times quantity 2 gives a nonzero total.
        Assert.NotEqual("0.00", finalTotal.Text);
        // Quantity -1 is refused with a message; the test does not check its text.
        AppFixture.AnsweringMessages(() => Enter(form, "Quantity", "-1", 1));
        // After the refusal the total is 0.00, not the figure from quantity 2, so the refused row
        // was retotalled.
        Assert.Equal("0.00", finalTotal.Text);

        Enter(form, "Quantity", "2", 1);
        ((ComboBox)form.Controls.Find("cmbAccount", true)[0]).SelectedValue = party.Id;
        // The number is read from the form before saving, because the save moves the form on.
        int no = int.Parse(form.Controls.Find("txtVoucherNo", true)[0].Text);
        Assert.Contains("Purchase Voucher saved successfully!", AppFixture.AnsweringMessages(() => Call(form, "btnSave_Click", form, EventArgs.Empty)));
        // Exactly one live entry was saved with quantity 2, so the blank row above it neither
        // blocked the save nor added a line.
        Assert.Equal(2, Assert.Single(Get<IPurchaseVoucherService>(_app.Scope()).GetPurchaseVoucherByNo(no).Entries, e => !e.IsDeleted).Quantity);
    }

    [Fact]
    public void ReceiptClearedAfterASaveKeepsTheNextCustomersLineCr()
    {
        using var scope = _app.Scope();
        using var form = Get<ReceiptVoucherForm>(scope);
        form.Show();
        Application.DoEvents();
        // Clears the form the way a successful save does.
        typeof(ReceiptVoucherForm).GetMethod("ClearForm", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(form, null); // as the save does
        var grid = (DataGridView)form.Controls.Find("dgvTransferVoucher", true).Single();
        // Ending the edit stands in for the user's first click on the next receipt; EndEdit
        // returns true when the edit is committed.
        Assert.True(grid.EndEdit()); // the first click on the next receipt
        // After a clear, the first line of a receipt must still default to Cr with Credit
        // editable, since that line is the customer's.
        Assert.Equal("Cr", grid.Rows[0].Cells["Type"].Value);
        Assert.False(grid.Rows[0].Cells["Credit"].ReadOnly);
    }

    [Fact]
    public void ReceiptAndTransferStoreTheClosingBalancesTheyShow()
    {
        using var scope = _app.Scope();
        // The party starts with an opening balance of 1000.
        var party = NewAccount(scope, "Customer", 1000);
        var cash = NewAccount(scope, "Cash");

        using var receipt = Get<ReceiptVoucherForm>(scope);
        receipt.Show();
        Application.DoEvents();
        var grid = (DataGridView)receipt.Controls.Find("dgvTransferVoucher", true).Single();
        foreach (var (row, type, account, column) in new[] { (0, "Cr", party, "Credit"), (1, "Dr", cash, "Debit") })
            EnterLine(grid, row, type, account, column, "500.50");
        // Recomputes the closing balance shown for the party from the lines entered.
        Call(receipt, "UpdateClosingBalanceForParty", party.Name);
        string shown = receipt.Controls.Find("txtClosingBalance", true).Single().Text;
        int no = int.Parse(receipt.Controls.Find("txtVoucherNo", true).Single().Text);
        Assert.Contains("Voucher saved!", AppFixture.AnsweringMessages(() => Call(receipt, "btnSave_Click", receipt, EventArgs.Empty)));
        // The shown text carries a suffix after a space, as in "700.00 Cr", so Split(' ')[0] keeps
        // only the number to compare with the stored ClosingBalance formatted to two decimals.
        Assert.Equal(shown.Split(' ')[0], Get<IVoucherService>(_app.Scope()).GetVoucherByNumber(no).ClosingBalance.ToString("0.00"));

        using var transfer = Get<TransferVoucherForm>(scope);
        transfer.Show();
        Application.DoEvents();
        grid = (DataGridView)transfer.Controls.Find("dgvTransferVoucher", true).Single();
        foreach (var (row, account, column) in new[] { (0, party, "Debit"), (1, cash, "Credit") })
        {
            grid.CurrentCell = grid.Rows[row].Cells["Narration"];
            // Picking a party fills the Balance cell of the current row, which was set on the line
            // above.
            Call(transfer, "FillPartyDetails", account.Name);   // as a party is picked: its balance, with its Dr/Cr
            grid.Rows[row].Cells[column].Value = "300";
        }
        Call(transfer, "UpdateClosingBalanceForParty", party.Name);
        shown = transfer.Controls.Find("txtClosingBalance", true).Single().Text;
        // The party row's Balance text is captured before saving, to be compared with the Balance
        // stored on that entry.
        var balance = Convert.ToString(grid.Rows[0].Cells["Balance"].Value);
        no = int.Parse(transfer.Controls.Find("txtVoucherNo", true).Single().Text);
        Assert.Contains("Voucher saved!", AppFixture.AnsweringMessages(() => Call(transfer, "btnSave_Click", transfer, EventArgs.Empty)));
        var saved = Get<ITransferVoucherService>(_app.Scope()).GetVoucherByNumber(no);
        Assert.Equal(shown.Split(' ')[0], saved.ClosingBalance.ToString("0.00"));
        // The stored entry Balance for the party's live line must equal the number part of the
        // Balance text the grid showed.
        Assert.Equal(balance.Split(' ')[0], saved.TransferEntries.Single(e => e.AccountId == party.Id && !e.IsDeleted).Balance.ToString("0.00"));
    }

    [Fact]
    public void PaymentEditedTakesItsEarlierLinesOffTheLastBalances()
    {
        using var scope = _app.Scope();
        var (mehta, ravi, cash, bank) = (NewAccount(scope, "Customer"), NewAccount(scope, "Supplier"), NewAccount(scope, "Cash"), NewAccount(scope, "Bank"));
        using var form = Get<PaymentVoucherForm>(scope);
        form.Show();
        Application.DoEvents();
        var grid = (DataGridView)form.Controls.Find("dgvTransferVoucher", true).Single();
        var payments = Get<IPaymentVoucherService>(scope);
        // Enters each line on rows 0, 1, 2…; the type is Dr for a Debit column and Cr otherwise.
        // It then saves and expects the success message.
        void Save(params (Accounts account, string column, decimal amount)[] lines)
        {
            for (int i = 0; i < lines.Length; i++)
                EnterLine(grid, i, lines[i].column == "Debit" ? "Dr" : "Cr", lines[i].account, lines[i].column, lines[i].amount.ToString());
            Assert.Contains("Voucher saved!", AppFixture.AnsweringMessages(() => Call(form, "btnSave_Click", form, EventArgs.Empty)));
        }

        int first = payments.GetNextVoucherNo();
        // Voucher first: Mehta Dr 2000, Cash Cr 1500, Bank Cr 500.
        Save((mehta, "Debit", 2000), (cash, "Credit", 1500), (bank, "Credit", 500));
        Save((ravi, "Debit", 100), (cash, "Credit", 100));
        // Reloads voucher first into the form, so the next save replaces it.
        Call(form, "LoadVoucherByNumber", first);
        // The edit raises Mehta to 2500 and Cash to 2000.
        Save((mehta, "Debit", 2500), (cash, "Credit", 2000), (bank, "Credit", 500));

        using var again = _app.Scope();
        var accounts = Get<IAccountService>(again);
        // Cash is 2000 + 100 = 2100 Cr, with the earlier 1500 taken off. Bank stays 500 Cr, not
        // 1000, and Mehta is 2500 Dr, not 4500. Ravi's 100 Dr from the other voucher is untouched.
        Assert.Equal(new[] { (2100m, "Cr"), (500m, "Cr"), (100m, "Dr"), (2500m, "Dr") },
            new[] { cash, bank, ravi, mehta }.Select(a => accounts.GetAccountById(a.Id)).Select(a => (a.LastOpeningBalance!.Value, a.LastBalanceType)));
    }

    [Fact]
    public void ReceiptAndPaymentAfterAPaymentReadItsDrCrBalances()
    {
        using var scope = _app.Scope();
        var (ravi, cash) = (NewAccount(scope, "Customer"), NewAccount(scope, "Cash"));
        // Shows the form and pumps events so its load code runs before the grid is looked up.
        static DataGridView Open(Form form) { form.Show(); Application.DoEvents(); return (DataGridView)form.Controls.Find("dgvTransferVoucher", true).Single(); }

        using var payment = Get<PaymentVoucherForm>(scope);
        var grid = Open(payment);
        EnterLine(grid, 0, "Dr", ravi, "Debit", "100");
        EnterLine(grid, 1, "Cr", cash, "Credit", "100");
        // Afterwards the last balances are Ravi 100 Dr and Cash 100 Cr.
        Assert.Contains("Voucher saved!", AppFixture.AnsweringMessages(() => Call(payment, "btnSave_Click", payment, EventArgs.Empty)));   // Ravi 100 Dr, Cash 100 Cr

        // The receipt comes from a new scope, so it reads the balances the payment saved.
        using var receipt = Get<ReceiptVoucherForm>(_app.Scope());
        grid = Open(receipt);
        // The rows are filled out of order, Cash on row 1 first and Ravi on row 0 second.
        EnterLine(grid, 1, "Dr", cash, "Debit", "800");
        EnterLine(grid, 0, "Cr", ravi, "Credit", "800");
        // Each Balance cell shows the party's balance before this receipt, with its Dr/Cr and a
        // trailing dot.
        Assert.Equal(new[] { "100.00 Dr.", "100.00 Cr." }, new[] { grid.Rows[0].Cells["Balance"].Value, grid.Rows[1].Cells["Balance"].Value });
        // Ravi's 100 Dr less the 800 received gives 700 Cr.
        Assert.Equal("700.00 Cr", receipt.Controls.Find("txtClosingBalance", true).Single().Text);
        int no = int.Parse(receipt.Controls.Find("txtVoucherNo", true).Single().Text);
        Assert.Contains("Voucher saved!", AppFixture.AnsweringMessages(() => Call(receipt, "btnSave_Click", receipt, EventArgs.Empty)));
        var saved = Get<IVoucherService>(_app.Scope()).GetVoucherByNumber(no);
        Assert.Equal(700, saved.ClosingBalance);
        // The stored entry balances are the bare amounts shown, 100 each, without the Dr/Cr.
        Assert.Equal(new[] { 100m, 100m }, saved.VoucherEntries.Select(e => e.Balance));

        using var next = Get<PaymentVoucherForm>(_app.Scope());
        grid = Open(next);
        grid.CurrentCell = grid.Rows[1].Cells["Narration"];
        Call(next, "FillPartyDetails", cash.Name);   // as Cash is picked
        Assert.Equal("100.00 Cr.", grid.Rows[1].Cells["Balance"].Value);
    }

    [Fact]
    public void PaymentTakesAnAccountSettledToNilFromNilAndKeepsItsLinesWhenANumberIsNotFound()
    {
        using var scope = _app.Scope();
        var ravi = NewAccount(scope, "Supplier");
        // Built here instead of through NewAccount because Cash needs an opening of 500 with
        // BalanceType "Dr", not "Debit".
        var cash = new Accounts { Name = "Cash " + Guid.NewGuid().ToString("N").Substring(0, 8), Category = "Cash", OpeningBalance = 500, BalanceType = "Dr" };
        Get<IAccountService>(scope).AddAccount(cash);
        using var form = Get<PaymentVoucherForm>(scope);
        form.Show();
        Application.DoEvents();
        var grid = (DataGridView)form.Controls.Find("dgvTransferVoucher", true).Single();
        EnterLine(grid, 0, "Dr", ravi, "Debit", "500");
        EnterLine(grid, 1, "Cr", cash, "Credit", "500");
        // Paying out 500 takes Cash's 500 Dr down to zero.
        Assert.Contains("Voucher saved!", AppFixture.AnsweringMessages(() => Call(form, "btnSave_Click", form, EventArgs.Empty)));   // Cash settled

        grid.CurrentCell = grid.Rows[1].Cells["Narration"];
        Call(form, "FillPartyDetails", cash.Name);   // as Cash is picked
        // A zero balance is shown as "NIL" rather than as an amount.
        Assert.Equal("NIL", grid.Rows[1].Cells["Balance"].Value);
        EnterLine(grid, 0, "Dr", ravi, "Debit", "100");
        EnterLine(grid, 1, "Cr", cash, "Credit", "100");
        // Asking for a number with no voucher gives one message.
        Assert.Equal(new[] { "Voucher not found." }, AppFixture.AnsweringMessages(() => Call(form, "LoadVoucherByNumber", 999999)));
        // The lines typed before the failed load are still in the grid.
        Assert.Equal(cash.Name, grid.Rows[1].Cells["PartyName"].Value);
        Assert.Contains("Voucher saved!", AppFixture.AnsweringMessages(() => Call(form, "btnSave_Click", form, EventArgs.Empty)));
        var saved = Get<IAccountService>(_app.Scope()).GetAccountById(cash.Id);
        // Cash goes from nil to 100 Cr, not from its former 500 Dr.
        Assert.Equal((100m, "Cr"), (saved.LastOpeningBalance!.Value, saved.LastBalanceType));
    }

    [Fact]
    public void AccountVouchersRefuseALineWithAnAmountWhosePartyIsNoAccount()
    {
        using var scope = _app.Scope();
        var cash = NewAccount(scope, "Cash");
        // Each of the four account voucher screens is checked in turn on a line whose party is
        // only typed in and never saved as an account.
        foreach (Form form in new Form[] { Get<ContraVoucherForm>(scope), Get<ReceiptVoucherForm>(scope), Get<PaymentVoucherForm>(scope), Get<TransferVoucherForm>(scope) })
        {
            form.Show();
            Application.DoEvents();
            var grid = (DataGridView)form.Controls.Find("dgvTransferVoucher", true).Single();
            EnterLine(grid, 0, "Dr", cash, "Debit", "50");
            EnterLine(grid, 1, "Cr", new Accounts { Name = "No such party" }, "Credit", "50");
            // The save must name the unknown party in its message.
            Assert.Contains("Party Name not found: No such party", AppFixture.AnsweringMessages(() => Call(form, "btnSave_Click", form, EventArgs.Empty)));
            // Closing each form before the next keeps the open forms, and the message boxes
            // AnsweringMessages finds, down to the one screen under test.
            form.Close();
        }
    }

    [Fact]
    public void SeriesChoiceOpensTheOtherVoucherInsideTheDashboardWithLiveServices()
    {
        using var dashboard = new Form { IsMdiContainer = true };
        dashboard.Show();
        // Resolved from the root provider and parented to an MDI container, as the dashboard does.
        var receipt = _app.Provider.GetRequiredService<ReceiptVoucherForm>();   // as the dashboard does
        receipt.MdiParent = dashboard;
        receipt.Show();
        Application.DoEvents();

        var series = (ComboBox)receipt.Controls.Find("cmbSerise", true)[0];
        // Picking "Payment" in the receipt's series list switches screens.
        series.SelectedItem = "Payment";
        Application.DoEvents();

        // Exactly one payment form opens as a child of the same dashboard, and the receipt is
        // disposed.
        var payment = Assert.Single(dashboard.MdiChildren.OfType<PaymentVoucherForm>());
        Assert.True(receipt.IsDisposed);
        // Reads the payment form's private service by reflection; a working call shows the form
        // got services that were not disposed with the receipt.
        var service = (IPaymentVoucherService)typeof(PaymentVoucherForm).GetField("_paymentVoucherService", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!.GetValue(payment)!;
        Assert.True(service.GetNextVoucherNo() > 0);
        payment.Close();
    }

    [Fact]
    public void SalesAndPurchaseVouchersStartANewInvoiceWithNoAccount()
    {
        using var scope = _app.Scope();
        NewAccount(scope, "Sundry Debtors");
        // Two accounts make sure the list has at least two items, so index 1 can be selected.
        NewAccount(scope, "Sundry Debtors");
        foreach (Form form in new Form[] { Get<SaleVoucherForm>(scope), Get<PurchaseVoucherForm>(scope) })
        {
            form.Show();
            Application.DoEvents();
            var account = (ComboBox)form.Controls.Find("cmbAccount", true)[0];
            account.SelectedIndex = 1;
            ((Button)form.Controls.Find("btnNewVoucher", true)[0]).PerformClick();
            Assert.Equal(-1, account.SelectedIndex); // else the next invoice goes on the first account
            form.Close();
        }
    }
}
