/*
 * An Entity Framework Core context that exposes one DbSet per model type, maps Country and State
 * to singular table names, and stamps audit fields whenever SaveChanges runs. SaveChanges
 * snapshots every added or modified BaseEntity, fills CreatedOn and CreatedBy on inserts, or
 * UpdatedOn and UpdatedBy on updates while shielding the creation fields, and then writes. The
 * user id comes from AppSession.UserId at save time. Only the synchronous SaveChanges() overload
 * is overridden here. If the write throws, every pending entry is detached before the exception is
 * rethrown.
 */
using DataAccessLayer.Models;
using DataAccessLayer.Models.Base;
using GoldSmith.Core;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System;
using System.Linq;

namespace DataAccessLayer.APPDbContext
{
    public class ApplicationDbContext : DbContext
    {
        public ApplicationDbContext() : base()
        { }

        /// <summary>
        /// Takes options built by the caller, such as the provider and connection, and passes them
        /// to DbContext.
        /// </summary>
        public ApplicationDbContext(DbContextOptions<ApplicationDbContext> options) : base(options)
        {

        }


        /// <summary>
        /// By EF Core convention, each DbSet property name becomes the default table name, unless
        /// OnModelCreating maps it elsewhere.
        /// </summary>
        public DbSet<DesignCatalog> DesignCatalogs { get; set; }
        public DbSet<Users> Users { get; set; }
        public DbSet<Products> Products { get; set; }
        public DbSet<ProductGroups> ProductGroups { get; set; }
        public DbSet<HSNDetails> HSNDetails { get; set; }
        public DbSet<UnitDetails> UnitDetails { get; set; }
        public DbSet<Company> Company { get; set; }
        /// <summary>
        /// The lower-case property name is used as the default table name, as it stands.
        /// </summary>
        public DbSet<PurityStamp> purityStamps { get; set; }
        public DbSet<PurityStampProductGroup> PurityStampProductGroups { get; set; }
        public DbSet<Accounts> Accounts { get; set; }
        public DbSet<TransferVouchers> TransferVouchers { get; set; }
        public DbSet<TransferVoucherEntries> TransferVoucherEntries { get; set; }
        public DbSet<Vouchers> Vouchers { get; set; }
        public DbSet<VoucherEntries> VoucherEntries { get; set; }
        public DbSet<ContraVouchers> ContraVouchers { get; set; }
        public DbSet<ContraVoucherEntries> ContraVoucherEntries { get; set; }
        public DbSet<PaymentVouchers> PaymentVouchers { get; set; }
        public DbSet<PaymentVoucherEntries> PaymentVoucherEntries { get; set; }
        public DbSet<SalesVoucher> SalesVoucher { get; set; }
        public DbSet<SalesVoucherEntries> SalesVoucherEntries { get; set; }
        public DbSet<SalesVoucherBillSundry> SalesVoucherBillSundry { get; set; }
        public DbSet<PurchaseVoucher> PurchaseVoucher { get; set; }
        public DbSet<PurchaseVoucherEntries> PurchaseVoucherEntries { get; set; }
        public DbSet<PurchaseVoucherBillSundry> PurchaseVoucherBillSundry { get; set; }
        public DbSet<OpeningVoucher> OpeningVoucher { get; set; }
        public DbSet<OpeningVoucherDetail> OpeningVoucherDetail { get; set; }
        public DbSet<SaleProductVoucher> SaleProductVoucher { get; set; }
        public DbSet<SaleProductVoucherDetail> SaleProductVoucherDetail { get; set; }
        public DbSet<Country> Countries { get; set; }
        public DbSet<State> States { get; set; }
        public DbSet<PurchaseProductVoucher> PurchaseProductVoucher { get; set; }
        public DbSet<PurchaseProductVoucherDetail> PurchaseProductVoucherDetail { get; set; }
        public DbSet<SaleProductReturnVoucher> SaleProductReturnVoucher { get; set; }
        public DbSet<SaleProductReturnVoucherDetail> SaleProductReturnVoucherDetail { get; set; }
        public DbSet<PurchaseProductReturnVoucher> PurchaseProductReturnVoucher { get; set; }
        public DbSet<PurchaseProductReturnVoucherDetail> PurchaseProductReturnVoucherDetail { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Runs the base configuration first so that the explicit mappings below are applied on
            // top of it.
            base.OnModelCreating(modelBuilder);

            // Overrides the DbSet names Countries and States, so these two entities map to the
            // tables Country and State.
            modelBuilder.Entity<Country>().ToTable("Country");
            modelBuilder.Entity<State>().ToTable("State");
        }

        public override int SaveChanges()
        {
            // Entries() runs change detection, so edits made before saving show up as Modified.
            // ToList takes a snapshot before the loop changes property flags.
            var entries = ChangeTracker.Entries()
                .Where(e => e.Entity is BaseEntity &&
                            (e.State == EntityState.Added ||
                             e.State == EntityState.Modified)).ToList();

            foreach (var entityEntry in entries)
            {
                var entity = (BaseEntity)entityEntry.Entity;
                var currentUser = AppSession.UserId; // The signed-in user
                // Read once per entry, so rows in one save can carry timestamps a few ticks apart.
                var now = DateTime.UtcNow;

                if (entityEntry.State == EntityState.Added)
                {
                    // Set on creation
                    entity.CreatedOn = now;
                    entity.CreatedBy = currentUser;
                }
                else if (entityEntry.State == EntityState.Modified)
                {
                    // Keep the creation fields unchanged
                    entityEntry.Property(nameof(entity.CreatedOn)).IsModified = false;
                    // Without this, an UPDATE would overwrite the stored creation values with
                    // whatever the attached object holds, for example a default CreatedOn on an
                    // object built by hand and attached as modified.
                    entityEntry.Property(nameof(entity.CreatedBy)).IsModified = false;

                    // Set on update
                    entity.UpdatedOn = now;
                    entity.UpdatedBy = currentUser;
                }
            }

            try
            {
                // Returns the number of state entries written to the database.
                return base.SaveChanges();
            }
            catch
            {
                // The program keeps one context: a refused row left queued would be tried again by every later save.
                foreach (var entry in ChangeTracker.Entries().Where(e => e.State != EntityState.Unchanged).ToList())
                    entry.State = EntityState.Detached;
                // Added, modified and deleted entries are all dropped, so a retry must add or
                // attach the objects again. A bare throw keeps the original exception and stack
                // trace.
                throw;
            }
        }
    }
}
