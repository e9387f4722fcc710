using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using GoldSmith.ExceptionHandler;
using GoldSmith.Helpers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Npgsql;

namespace GoldSmith.DataSetup
{
    /// <summary>
    /// Makes the database ready before the program signs anybody in: creates it and its
    /// schema when absent and seeds the master data that no screen creates.
    /// </summary>
    public static class DbBootstrapper
    {
        public const string SeedUsername = "admin";
        public const string SeedPassword = "admin@123";

        /// <summary>The connection string named "DefaultConnection" in appsettings.json.</summary>
        public static string ConnectionString { get; set; } = new ConfigurationBuilder()
            .SetBasePath(AppContext.BaseDirectory)
            .AddJsonFile("appsettings.json", optional: false)
            .Build()
            .GetConnectionString("DefaultConnection");

        /// <summary>False, after saying why, when the database server can't be reached.</summary>
        public static bool EnsureDatabaseReady()
        {
            try
            {
                var options = new DbContextOptionsBuilder<ApplicationDbContext>()
                    .UseNpgsql(ConnectionString)
                    .Options;
                using (var context = new ApplicationDbContext(options))
                {
                    context.Database.EnsureCreated();
                    Seed(context);
                }
                return true;
            }
            catch (Exception ex) when (ex is NpgsqlException || ex is DbUpdateException || ex is InvalidOperationException)
            {
                ExceptionLogger.LogException(ex);
                MessageBox.Show("The database server can't be reached. Check the connection string in appsettings.json." +
                    Environment.NewLine + Environment.NewLine + ex.Message,
                    "GoldSmith", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private static void Seed(ApplicationDbContext context)
        {
            if (!context.Users.Any())
            {
                context.Users.Add(new Users
                {
                    FirstName = "Super",
                    LastName = "Admin",
                    Username = SeedUsername,
                    Password = UtilityHelper.HashPassword(SeedPassword),
                    Role = "SuperAdmin",
                    IsActive = true
                });
            }

            if (!context.Countries.Any())
            {
                var india = new Country { CountryName = "India", States = new List<State>() };
                foreach (var name in IndianStates)
                    india.States.Add(new State { StateName = name });
                context.Countries.Add(india);
            }

            if (!context.UnitDetails.Any())
            {
                foreach (var (unit, description) in new[] { ("Gram", "Grams"), ("Milligram", "Milligrams"), ("Kilogram", "Kilograms"),
                                                            ("Carat", "Carats"), ("Tola", "Tola (11.664 g)"), ("Piece", "Pieces") })
                    context.UnitDetails.Add(new UnitDetails { Unit = unit, Description = description, IsMasterValue = true });
            }

            if (!context.HSNDetails.Any())
            {
                foreach (var (hsn, rate, description) in new[] { (7113, 3m, "Articles of jewellery of precious metal"),
                                                                  (7108, 3m, "Gold, unwrought or semi-manufactured"),
                                                                  (7106, 3m, "Silver, unwrought or semi-manufactured"),
                                                                  (7114, 3m, "Articles of goldsmiths' or silversmiths' wares"),
                                                                  (7117, 3m, "Imitation jewellery") })
                    context.HSNDetails.Add(new HSNDetails { HSN = hsn, TaxRate = rate, Description = description });
            }

            context.SaveChanges();
        }

        private static readonly string[] IndianStates =
        {
            "Andaman and Nicobar Islands", "Andhra Pradesh", "Arunachal Pradesh", "Assam", "Bihar", "Chandigarh",
            "Chhattisgarh", "Dadra and Nagar Haveli and Daman and Diu", "Delhi", "Goa", "Gujarat", "Haryana",
            "Himachal Pradesh", "Jammu and Kashmir", "Jharkhand", "Karnataka", "Kerala", "Ladakh", "Lakshadweep",
            "Madhya Pradesh", "Maharashtra", "Manipur", "Meghalaya", "Mizoram", "Nagaland", "Odisha", "Puducherry",
            "Punjab", "Rajasthan", "Sikkim", "Tamil Nadu", "Telangana", "Tripura", "Uttar Pradesh", "Uttarakhand",
            "West Bengal"
        };
    }
}
