/*
 * Prepares a PostgreSQL database at start-up. EnsureDatabaseReady builds an ApplicationDbContext
 * from the DefaultConnection string, lets EF Core create the database and its tables when absent,
 * redefines the stock-summary SQL function, and seeds master data. Each seed step checks its own
 * table, so a rerun adds nothing to tables that already hold rows, and every addition goes in one
 * SaveChanges. Connection, save and context failures are logged and shown, and the caller gets
 * false instead of an exception.
 */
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
        /// <summary>
        /// The first user's sign-in name and password. Seed stores only the result of
        /// UtilityHelper.HashPassword applied to SeedPassword.
        /// </summary>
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
                // The options are built on each call, so a ConnectionString changed through its
                // setter takes effect on the next call.
                var options = new DbContextOptionsBuilder<ApplicationDbContext>()
                    .UseNpgsql(ConnectionString)
                    .Options;
                using (var context = new ApplicationDbContext(options))
                {
                    // EnsureCreated creates the database and the model's tables only when they are
                    // absent, without migrations. It does not alter existing tables to match a
                    // changed model.
                    context.Database.EnsureCreated();
                    // CREATE OR REPLACE runs on every start, so the function always matches the
                    // text in ProductStockSummarySql. It comes after EnsureCreated because its
                    // query names the tables that call makes. Per product, opening weight counts
                    // vouchers up to EndDate, while sales count only those from StartDate to
                    // EndDate. For example, an opening of 10 and sales of 4 give NetWtRemaining 6.
                    // A product with neither comes out as zeros through COALESCE.
                    context.Database.ExecuteSqlRaw(ProductStockSummarySql);
                    // Seeding shares this context, so any failure in it lands in the same catch
                    // below.
                    Seed(context);
                }
                return true;
            }
            catch (Exception ex) when (ex is NpgsqlException || ex is DbUpdateException || ex is InvalidOperationException)
            {
                // The exception is logged before the dialog, so the cause is on disk even if the
                // user just dismisses the message.
                ExceptionLogger.LogException(ex);
                MessageBox.Show("The database server can't be reached. Check the connection string in appsettings.json." +
                    Environment.NewLine + Environment.NewLine + ex.Message,
                    "GoldSmith", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The caller gets false rather than an exception and decides whether to go on.
                return false;
            }
        }

        /// <summary>The function IOpeningVoucherService.GetProductStockSummary calls: one row per product.</summary>
        private const string ProductStockSummarySql = @"
            CREATE SCHEMA IF NOT EXISTS dbo;
            CREATE OR REPLACE FUNCTION dbo.GetProductStockSummary(""StartDate"" timestamp, ""EndDate"" timestamp, ""TargetProductId"" integer)
            RETURNS TABLE (""Date"" timestamp, ""ProductName"" text,
                           ""OpeningNetWt"" numeric, ""OpeningFineSilver"" numeric, ""OpeningFineGold"" numeric,
                           ""SaleNetWt"" numeric, ""SaleFineSilver"" numeric, ""SaleFineGold"" numeric,
                           ""NetWtRemaining"" numeric, ""FineSilverRemaining"" numeric, ""FineGoldRemaining"" numeric)
            LANGUAGE sql AS $$
                SELECT GREATEST(o.LastDate, s.LastDate), p.""Name"",
                       COALESCE(o.NetWt, 0), COALESCE(o.FineSilver, 0), COALESCE(o.FineGold, 0),
                       COALESCE(s.NetWt, 0), COALESCE(s.FineSilver, 0), COALESCE(s.FineGold, 0),
                       COALESCE(o.NetWt, 0) - COALESCE(s.NetWt, 0),
                       COALESCE(o.FineSilver, 0) - COALESCE(s.FineSilver, 0),
                       COALESCE(o.FineGold, 0) - COALESCE(s.FineGold, 0)
                FROM ""Products"" p
                LEFT JOIN (SELECT d.""ProductId"", SUM(d.""NetWt"") AS NetWt, SUM(COALESCE(d.""FineSilver"", 0)) AS FineSilver,
                                  SUM(COALESCE(d.""FineGold"", 0)) AS FineGold, MAX(v.""VoucherDate"") AS LastDate
                           FROM ""OpeningVoucherDetail"" d JOIN ""OpeningVoucher"" v ON v.""Id"" = d.""VoucherId""
                           WHERE NOT d.""IsDeleted"" AND NOT v.""IsDeleted"" AND v.""VoucherDate""::date <= ""EndDate""::date
                           GROUP BY d.""ProductId"") o ON o.""ProductId"" = p.""Id""
                LEFT JOIN (SELECT d.""ProductId"", SUM(d.""NetWt"") AS NetWt, SUM(COALESCE(d.""FineSilver"", 0)) AS FineSilver,
                                  SUM(COALESCE(d.""FineGold"", 0)) AS FineGold, MAX(v.""VoucherDate"") AS LastDate
                           FROM ""SaleProductVoucherDetail"" d JOIN ""SaleProductVoucher"" v ON v.""Id"" = d.""VoucherId""
                           WHERE NOT d.""IsDeleted"" AND NOT v.""IsDeleted""
                             AND v.""VoucherDate""::date BETWEEN ""StartDate""::date AND ""EndDate""::date
                           GROUP BY d.""ProductId"") s ON s.""ProductId"" = p.""Id""
                WHERE ""TargetProductId"" IS NULL OR p.""Id"" = ""TargetProductId""
                ORDER BY p.""Name"";
            $$;";

        private static void Seed(ApplicationDbContext context)
        {
            // The SuperAdmin is added only when the table has no users at all, so an existing
            // installation never gets a second one.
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
                // The states are attached through the navigation list without a CountryId, and EF
                // Core fills that key from the new country's generated Id when saving.
                var india = new Country { CountryName = "India", States = new List<State>() };
                foreach (var name in IndianStates)
                    india.States.Add(new State { StateName = name });
                context.Countries.Add(india);
            }

            // Units are seeded only into an empty table, each flagged IsMasterValue true.
            if (!context.UnitDetails.Any())
            {
                foreach (var (unit, description) in new[] { ("Gram", "Grams"), ("Milligram", "Milligrams"), ("Kilogram", "Kilograms"),
                                                            ("Carat", "Carats"), ("Tola", "Tola (11.664 g)"), ("Piece", "Pieces") })
                    context.UnitDetails.Add(new UnitDetails { Unit = unit, Description = description, IsMasterValue = true });
            }

            // Five HSN codes, each with a tax rate of 3 and a description, added only when the
            // table is empty.
            if (!context.HSNDetails.Any())
            {
                foreach (var (hsn, rate, description) in new[] { (7113, 3m, "Articles of jewellery of precious metal"),
                                                                  (7108, 3m, "Gold, unwrought or semi-manufactured"),
                                                                  (7106, 3m, "Silver, unwrought or semi-manufactured"),
                                                                  (7114, 3m, "Articles of goldsmiths' or silversmiths' wares"),
                                                                  (7117, 3m, "Imitation jewellery") })
                    context.HSNDetails.Add(new HSNDetails { HSN = hsn, TaxRate = rate, Description = description });
            }

            // One SaveChanges writes every pending seed in a single transaction. A failure raises
            // DbUpdateException, which EnsureDatabaseReady catches.
            context.SaveChanges();
        }

        /// <summary>
        /// Read only by Seed, which adds these 36 names in this alphabetical order under the single
        /// seeded country.
        /// </summary>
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
