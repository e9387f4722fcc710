/*
 * Starts the desktop app: it stops early unless the database bootstrapper reports the database
 * ready, then loads appsettings.json, sets the UI language, hooks a UI-thread exception handler,
 * fills a dependency injection container and runs the login form resolved from it. The database
 * check comes before configuration is read.
 */
using DataAccessLayer.APPDbContext;
using GoldSmith.DataSetup;
using GoldSmith.ExceptionHandler;
using GoldSmith.Localization;
using GoldSmith.ServicesContainer;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Configuration.Json;
using Microsoft.Extensions.DependencyInjection;

namespace GoldSmith
{
    internal static class Program
    {
        public static IConfiguration Configuration;
        [STAThread]
        static void Main()
        {
            ApplicationConfiguration.Initialize();

            // Returning here ends Main without showing any form, so the application exits.
            if (!DbBootstrapper.EnsureDatabaseReady())
                return;

            //read configuration from JSON file
            var builder = new ConfigurationBuilder()
                .SetBasePath(AppContext.BaseDirectory)
                .AddJsonFile("appsettings.json", optional: false);
            IConfiguration configuration = builder.Build();


            // Falls back to "en" when the key is absent from the JSON file.
            LanguageManager.Initialize(configuration["Language:DefaultLanguage"] ?? "en");

            // Registered before Application.Run so exceptions raised in form event handlers from
            // the login form onward reach the handler below.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            // DI Container
            var services = new ServiceCollection();
            //inject configuration
            services.AddSingleton<IConfiguration>(configuration);
            //inject DB context
            services.AddDbContext<ApplicationDbContext>(options =>
                 options.UseNpgsql(DbBootstrapper.ConnectionString),
                 ServiceLifetime.Scoped,
                 ServiceLifetime.Scoped);
            //inject other services
            ServicesContainer.ServicesContainer.AddServices(services);

            var serviceProvider = services.BuildServiceProvider();
            Application.Run(serviceProvider.GetRequiredService<LoginForm>());
        }

        /// <summary>
        /// The exception is logged and shown as a generic message, and the message loop keeps
        /// running.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            //Receive event when exception happend in UI Thread
            ExceptionLogger.LogException(e.Exception);
            MessageBox.Show("There are some technical issue, Please contact administrator.", "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
