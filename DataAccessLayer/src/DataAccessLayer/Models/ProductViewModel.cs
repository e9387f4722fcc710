/*
 * Defines a flattened product for display. It carries group, unit and purity stamp names in place
 * of their ids, with the HSN code and tax rate held directly.
 */
using DataAccessLayer.Models.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataAccessLayer.Models
{
    /// <summary>
    /// It derives from BaseEntity, unlike DailyTransaction and ProductStockSummary, so it inherits
    /// that base class's members.
    /// </summary>
    public class ProductViewModel : BaseEntity// Inherit from BaseEntity
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Grade { get; set; }
        public decimal ReturnLoss { get; set; }
        public decimal OpeningStockQty { get; set; }
        public decimal OpeningStockValue { get; set; }
        public string ProductGroupName { get; set; } // Product Group Name (string)
        public string UnitName { get; set; } // Unit Name (string)
        public int HSNCode { get; set; }
        public decimal TaxRate { get; set; }
        public decimal TaxCategory { get; set; }
        /// <summary>
        /// These are non-nullable here, so a missing value reads as false or zero.
        /// </summary>
        public bool SetCriticalLevel { get; set; }
        public decimal CriticalQty { get; set; }
        public string PurityStampName { get; set; } // PurityStamp Name (string)
    }
}
