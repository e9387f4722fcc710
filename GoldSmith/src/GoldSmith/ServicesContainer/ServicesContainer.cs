/*
 * Fills a ServiceCollection with the application's registrations: service-layer interfaces are
 * mapped to implementations with scoped lifetime, and concrete classes are registered as
 * themselves with transient lifetime. A provider built from the collection afterwards supplies
 * constructor dependencies, so a class registered here can request any of the interfaces
 * registered here. The order of these calls does not matter because no type is registered twice.
 */
using DataAccessLayer.Models;
using GoldSmith.Localization;
using Microsoft.Extensions.DependencyInjection;
using ServiceAccessLayer.Interfaces;
using ServiceAccessLayer.Services;

namespace GoldSmith.ServicesContainer
{
    public static class ServicesContainer
    {
        /// <summary>
        /// Call this before building the provider; registrations added after BuildServiceProvider
        /// are not seen by that provider.
        /// </summary>
        public static void AddServices(ServiceCollection services)
        {
            // Scoped means all requests for an interface inside one scope receive the same
            // instance, while separate scopes get separate instances.
            services.AddScoped<IMsg91Service, Msg91Service>();
            services.AddScoped<IDailyTransactionService, DailyTransactionService>();
            services.AddScoped<IUsersService, UsersService>();
            services.AddScoped<IProductService, ProductService>();
            services.AddScoped<IUnitDetails,UnitDetailsService>();
            services.AddScoped<ICompanyService, CompanyService>();
            services.AddScoped<IPurityStampService, PurityStampService>();
            services.AddScoped<IAccountService, AccountService>();
            services.AddScoped<ITransferVoucherService, TransferVoucherService>();
            services.AddScoped<IVoucherService, VoucherService>();
            services.AddScoped<IContraVoucherService, ContraVoucherService>();
            services.AddScoped<IPaymentVoucherService, PaymentVoucherService>();
            services.AddScoped<ISalesVoucherService, SalesVoucherService>();
            services.AddScoped<IPurchaseVoucherService, PurchaseVoucherService>();
            services.AddScoped<IProductGroupService, ProductGroupService>();
            services.AddScoped<IOpeningVoucherService, OpeningVoucherService>();
            services.AddScoped<ISaleProductVoucherService, SaleProductVoucherService>();
            services.AddScoped<IPurchaseProductVoucherService, PurchaseProductVoucherService>();
            services.AddScoped<ISaleProductReturnsService, SaleProductReturnsService>();
            services.AddScoped<IPurchaseProductReturnsService, PurchaseProductReturnsService>();
            services.AddScoped<ILedgerService, LedgerService>();
            // Registering an interface a second time would make the later mapping win for single
            // resolution, so each interface appears only once.
            services.AddScoped<IDesignCatalogService, DesignCatalogService>();
            // Transient means every resolve builds a new instance, so a disposed instance is never
            // handed out again; disposable transients are still tracked by the container until
            // their scope ends.
            services.AddTransient<LoginForm>();
            services.AddTransient<Admindashboard>();
            services.AddTransient<Userdashboard>();
            services.AddTransient<Customerdashboard>();
            services.AddTransient<UserRegisterForm>();
            services.AddTransient<Product>();
            services.AddTransient<ProductUnitType>();
            services.AddTransient<CreateCompany>();
            services.AddTransient<PurityStampForm>();
            services.AddTransient<ProductView>();
            services.AddTransient<AccountsForm>();
            services.AddTransient<AccountsDetails>();
            services.AddTransient<TransferVoucherForm>();
            services.AddTransient<ReceiptVoucherForm>();
            services.AddTransient<ContraVoucherForm>();
            services.AddTransient<PaymentVoucherForm>();
            services.AddTransient<SaleVoucherForm>();
            services.AddTransient<PurchaseVoucherForm>();
            services.AddTransient<ProductGroupForm>();
            services.AddTransient<ProductOpeningVoucherForm>();
            services.AddTransient<SaleProductForm>();
            services.AddTransient<SaleProductReturnsForm>();
            services.AddTransient<PurchaseProductsForm>();
            services.AddTransient<PurchaseProductsReturnForm>();
            services.AddTransient<OpeningStockReport>();
            services.AddTransient<LedgerReport>();
            services.AddTransient<DailyTransactionReport>();
            // Concrete classes are resolved by their exact type, for example
            // GetRequiredService<Design_Catalog>(), since no interface stands in front of them.
            services.AddTransient<Design_Catalog>();
            services.AddTransient<OtpForm>();

        }
    }
}
