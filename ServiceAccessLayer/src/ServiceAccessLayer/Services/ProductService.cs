/*
 * Serves the product screens: lookup lists of groups, units and HSN codes, single-product reads
 * with their group, unit and purity stamp, and create, update, delete and a paged listing.
 * AddProduct assigns the HSN itself before inserting, and GetPagedProducts projects products into
 * ProductViewModel, taking the code and tax rate from the linked HSN row. DeleteProduct removes
 * the row outright, but only when no sale, purchase, return or opening voucher detail refers to
 * the product, and it reports the outcome through a bool and a message instead of an exception.
 * Only GetPagedProducts filters on the product IsDeleted flag.
 */
using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using Microsoft.EntityFrameworkCore;
using ServiceAccessLayer.Interfaces;

namespace ServiceAccessLayer.Services
{
    public class ProductService : IProductService
    {
        private readonly ApplicationDbContext _context;

        public ProductService(ApplicationDbContext context)
        {
            _context = context;
        }

        public List<ProductGroups> GetProductGroups()
        {
            return _context.ProductGroups
                .Where(pg => !pg.IsDeleted)
                .ToList();
        }

        /// <summary>
        /// Units and HSN codes are returned in full, with no deleted filter.
        /// </summary>
        public List<UnitDetails> GetUnits()
        {
            return _context.UnitDetails
                .ToList();
        }

        public List<HSNDetails> GetHSNDetails()
        {
            return _context.HSNDetails
                .ToList();
        }

        /// <summary>
        /// The ?? fallback runs when no group has that Id or the group's DefaultHSNId is null, and
        /// deleted groups still match here; First throws InvalidOperationException on an empty HSN
        /// table before anything is added.
        /// </summary>
        public void AddProduct(Products product)
        {
            // The product screen has no HSN field: the product takes its group's default HSN, else the first one (7113).
            product.HSNId = GetProductGroupById(product.ProductGroupId)?.DefaultHSNId ?? _context.HSNDetails.OrderBy(h => h.Id).First().Id;
            _context.Products.Add(product);
            _context.SaveChanges();
        }

        public ProductGroups GetProductGroupById(int productGroupId)
        {
            return _context.ProductGroups
                .FirstOrDefault(pg => pg.Id == productGroupId);
        }

        public HSNDetails GetHSNById(int  hsnId)
        {
            return _context.HSNDetails
                .FirstOrDefault(h => h.Id == hsnId);
        }

        /// <summary>
        /// Compares against every product, including any flagged deleted; AddProduct does not call
        /// this, so a caller must check before adding.
        /// </summary>
        public bool IsProductNameUnique(string name)
        {
            return !_context.Products.Any(p => p.Name == name);
        }

        public List<Products> GetAllProducts()
        {
            // The group is not loaded here, so ProductGroups stays unset on these results, unlike
            // GetProductById, which includes it.
            return _context.Products
                .Include(p => p.PurityStamp)
                .Include(p => p.Unit)
                .ToList();
            
        }

        public Products GetProductById(int productId)
        {

            return _context.Products
                .Include(p => p.ProductGroups)
                .Include(p => p.Unit)
                .Include(p => p.PurityStamp)
                .FirstOrDefault(p => p.Id == productId);
        }
        public void UpdateProduct(Products updatedProduct) { 
             // An unknown Id does nothing; fields not copied below, such as HSNId, ReturnLoss and
             // the opening stock values, keep what is stored.
             var existingProduct = _context.Products.FirstOrDefault(p => p.Id == updatedProduct.Id);
            if (existingProduct != null)
            {
                existingProduct.Name = updatedProduct.Name;
                existingProduct.Description = updatedProduct.Description;
                existingProduct.Alias = updatedProduct.Alias;
                existingProduct.Grade = updatedProduct.Grade;
                existingProduct.ProductGroupId = updatedProduct.ProductGroupId;
                existingProduct.UnitId = updatedProduct.UnitId;
                existingProduct.TaxCategory = updatedProduct.TaxCategory;
                existingProduct.PieceQty = updatedProduct.PieceQty;
                existingProduct.SetCriticalLevel = updatedProduct.SetCriticalLevel;
                existingProduct.CriticalQty = updatedProduct.CriticalQty;
                existingProduct.AddField1Name = updatedProduct.AddField1Name;
                existingProduct.AddField1Value = updatedProduct.AddField1Value;
                existingProduct.AddField2Name = updatedProduct.AddField2Name;
                existingProduct.AddField2Value = updatedProduct.AddField2Value;
                existingProduct.PurityStampId = updatedProduct.PurityStampId;

                _context.SaveChanges();
            }
        }
        public bool DeleteProduct(int productId, out string message)
        {
            // Find returns an entity the context is already tracking before it queries by key.
            var product = _context.Products.Find(productId);
            if (product == null)
            {
                message = "Product not found";
                return false;
            }

            // The || chain stops at the first table with a match, so between one and five
            // existence queries run.
            bool isUsed =
                   _context.SaleProductVoucherDetail.Any(x => x.ProductId == productId)
                || _context.PurchaseProductVoucherDetail.Any(x => x.ProductId == productId)
                || _context.SaleProductReturnVoucherDetail.Any(x => x.ProductId == productId)
                || _context.PurchaseProductReturnVoucherDetail.Any(x => x.ProductId == productId)
                || _context.OpeningVoucherDetail.Any(x => x.ProductId == productId);

            if (isUsed)
            {
                message = "Product already exists in voucher";
                return false;
            }

            // The row is removed rather than flagged, so it also disappears from GetPagedProducts
            // and every other read.
            _context.Products.Remove(product);
            _context.SaveChanges();

            message = "Product deleted successfully";
            return true;
        }

        public List<ProductViewModel> GetPagedProducts(int pageNumber, int pageSize, out int totalRecords)
        {
            var query = _context.Products.Where(p => !p.IsDeleted);
            // totalRecords counts all non-deleted products before paging; pageNumber is 1-based,
            // so page 2 with pageSize 25 skips 25 rows.
            totalRecords = query.Count();

            // The Select runs inside the EF query, so the group, unit, HSN and purity stamp reads
            // become joins; ?? and the null checks turn a missing HSN into code 0 and rate 0, and
            // null stock or critical quantities into 0.
            return query
                .OrderByDescending(p => p.Id)
                .Skip((pageNumber - 1) * pageSize)
                .Take(pageSize)
                .Select(p => new ProductViewModel
                {
                    Id = p.Id,
                    Name = p.Name,
                    Description = p.Description,
                    Grade = p.Grade,
                    ReturnLoss = p.ReturnLoss,
                    OpeningStockQty = p.OpeningStockQty ?? 0,
                    OpeningStockValue = p.OpeningStockValue ?? 0,
                    ProductGroupName = p.ProductGroups.Name,
                    UnitName = p.Unit.Unit,
                    HSNCode = p.HSN != null ? p.HSN.HSN : 0,
                    TaxRate = p.HSN != null ? p.HSN.TaxRate ?? 0 : 0,
                    TaxCategory = p.TaxCategory,
                    SetCriticalLevel = p.SetCriticalLevel,
                    CriticalQty = p.CriticalQty ?? 0,
                    PurityStampName = p.PurityStamp != null ? p.PurityStamp.PurityName : null
                })
                .ToList();
        }

    }
}
