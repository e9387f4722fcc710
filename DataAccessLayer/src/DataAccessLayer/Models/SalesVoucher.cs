/*
 * Header of a sales voucher, carrying the invoice number, date, account, tax totals and narration.
 * Its item lines and bill sundries hang off it through the two lists.
 */
using System;
using System.Collections.Generic;

namespace DataAccessLayer.Models
{
    public class SalesVoucher : DataAccessLayer.Models.Base.BaseEntity
    {
        public int Voucher_InvoiceNo { get; set; }
        public DateTime Date { get; set; }
        public int AccountId { get; set; }
        public decimal TotalAmountExclTax { get; set; }
        public decimal TotalTaxAmount { get; set; }
        public decimal TotalAmountInclTax { get; set; }
        public decimal FinalTotal { get; set; }
        public string Narration { get; set; }
        public bool IsDeleted { get; set; }

        // Navigation properties
        public List<SalesVoucherEntries> Entries { get; set; }
        /// <summary>
        /// Both lists stay null unless they are loaded or assigned. EF Core links them to the
        /// children by their SalesVoucherId properties, through its naming convention.
        /// </summary>
        public List<SalesVoucherBillSundry> BillSundries { get; set; }
    }
}
