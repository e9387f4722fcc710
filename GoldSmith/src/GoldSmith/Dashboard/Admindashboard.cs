/*
 * Builds the main MDI window in code: a menu strip whose items each resolve a screen from the
 * dependency-injection container and show it as a child. Menus flagged as needing a company are
 * collected and enabled or disabled together by RefreshCompanyMenuStatus. That method runs on Load
 * and is public, so it can be run again later. Customerdashboard and Userdashboard reuse the same
 * construction and then remove the Create menu.
 */
using GoldSmith.Localization;
using Microsoft.Extensions.DependencyInjection;
using ServiceAccessLayer.Interfaces;

namespace GoldSmith
{
    /// <summary>
    /// The main window of a SuperAdmin or Admin: an MDI window whose menus open every screen as a
    /// child. The menus that need a company are enabled only once one exists.
    /// </summary>
    public class Admindashboard : Form
    {
        /// <summary>
        /// Used by Open&lt;T&gt; to resolve each screen; GetRequiredService throws when the screen
        /// type is not registered.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;
        private readonly ICompanyService _companyService;
        private readonly MenuStrip menuStrip;
        private readonly ToolStripMenuItem mnuCreate;
        /// <summary>
        /// Filled by AddMenu for menus passed needsCompany true; Create and Settings stay out of
        /// it, so they stay usable before any company exists.
        /// </summary>
        private readonly List<ToolStripMenuItem> _companyMenus = new();

        public Admindashboard(IServiceProvider serviceProvider, ICompanyService companyService)
        {
            _serviceProvider = serviceProvider;
            _companyService = companyService;

            Text = "GoldSmith - " + LanguageManager.GetString("Admindashboard");
            IsMdiContainer = true;
            WindowState = FormWindowState.Maximized;
            MinimumSize = new Size(1000, 700);
            menuStrip = new MenuStrip { Font = new Font("Segoe UI", 10F) };
            // MainMenuStrip marks this strip as the form's menu, the one WinForms merges MDI child
            // menus into.
            MainMenuStrip = menuStrip;
            Controls.Add(menuStrip);

            // Kept in a field so HideCreateMenu can find and remove it later.
            mnuCreate = AddMenu(LanguageManager.GetString("Menu_Create"), false,
                (LanguageManager.GetString("Menu_Create_Company"), Open<CreateCompany>),
                (LanguageManager.GetString("Menu_Create_User"), Open<UserRegisterForm>));
            AddMenu(LanguageManager.GetString("Menu_Account"), true,
                (LanguageManager.GetString("Menu_Account"), Open<AccountsForm>),
                (LanguageManager.GetString("Menu_Account_Details"), Open<AccountsDetails>));
            AddMenu(LanguageManager.GetString("Menu_Product"), true,
                ("Product Group", Open<ProductGroupForm>),
                (LanguageManager.GetString("Menu_Product"), Open<Product>),
                (LanguageManager.GetString("Menu_Product_Details"), Open<ProductView>),
                (LanguageManager.GetString("Menu_Product_Purity"), Open<PurityStampForm>),
                (LanguageManager.GetString("Menu_Product_UnitType"), Open<ProductUnitType>),
                ("Design Catalog", Open<Design_Catalog>));
            AddMenu("Vouchers", true,
                ("Receipt Voucher", Open<ReceiptVoucherForm>),
                ("Payment Voucher", Open<PaymentVoucherForm>),
                ("Contra Voucher", Open<ContraVoucherForm>),
                ("Transfer Voucher", Open<TransferVoucherForm>),
                ("Sales Voucher", Open<SaleVoucherForm>),
                ("Purchase Voucher", Open<PurchaseVoucherForm>));
            AddMenu("Stock", true,
                ("Opening Stock", Open<ProductOpeningVoucherForm>),
                ("Purchase Products", Open<PurchaseProductsForm>),
                ("Sale Products", Open<SaleProductForm>),
                ("Sale Returns", Open<SaleProductReturnsForm>),
                ("Purchase Returns", Open<PurchaseProductsReturnForm>));
            AddMenu("Reports", true,
                ("Ledger Report", Open<LedgerReport>),
                ("Daily Transactions", Open<DailyTransactionReport>),
                ("Opening Stock Report", Open<OpeningStockReport>));
            AddMenu("Settings", false,
                ("Verify Mobile Number", Open<OtpForm>));

            // Until Load fires, the company menus keep the default Enabled value of true.
            Load += (s, e) => RefreshCompanyMenuStatus();
        }

        /// <summary>Enables the menus that need a company only once one exists.</summary>
        public void RefreshCompanyMenuStatus()
        {
            // Queried on every call rather than cached, so a later call reflects companies added
            // since the window opened.
            bool hasCompany = _companyService.HasAnyCompany();
            foreach (var menu in _companyMenus)
                menu.Enabled = hasCompany;
        }

        /// <summary>The Create menu (company and users) is only for administrators.</summary>
        protected void HideCreateMenu() => menuStrip.Items.Remove(mnuCreate);

        private ToolStripMenuItem AddMenu(string text, bool needsCompany, params (string Text, Action Open)[] items)
        {
            var menu = new ToolStripMenuItem(text);
            foreach (var item in items)
                menu.DropDownItems.Add(item.Text, null, (s, e) => item.Open());
            menuStrip.Items.Add(menu);
            if (needsCompany)
                _companyMenus.Add(menu);
            return menu;
        }

        /// <summary>Opens a screen as a child of this window.</summary>
        private void Open<T>() where T : Form
        {
            // Whether each click gives a new window or the same one depends on how T is registered
            // in the container.
            var form = _serviceProvider.GetRequiredService<T>();
            // MdiParent must be set before Show so the screen opens inside this window rather than
            // as a separate top-level one.
            form.MdiParent = this;
            form.Show();
        }
    }

    /// <summary>The main window of a Customer: the admin dashboard without the Create menu.</summary>
    public class Customerdashboard : Admindashboard
    {
        /// <summary>
        /// HideCreateMenu runs after the base constructor has added mnuCreate, so the removal finds
        /// it.
        /// </summary>
        public Customerdashboard(IServiceProvider serviceProvider, ICompanyService companyService)
            : base(serviceProvider, companyService) => HideCreateMenu();
    }

    /// <summary>The main window of any other role: the admin dashboard without the Create menu.</summary>
    public class Userdashboard : Admindashboard
    {
        public Userdashboard(IServiceProvider serviceProvider, ICompanyService companyService)
            : base(serviceProvider, companyService) => HideCreateMenu();
    }
}
