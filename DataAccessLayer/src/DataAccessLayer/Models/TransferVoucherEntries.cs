/*
 * One line of a transfer voucher, with account, sub-account, balance, debit, credit and optional
 * closing balance. It is linked to its header by VoucherId.
 */
using DataAccessLayer.Models.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataAccessLayer.Models
{
    public class TransferVoucherEntries : DataAccessLayer.Models.Base.BaseEntity
    {
        /// <summary>
        /// The ForeignKey attribute on the navigation below names this as the key column, because
        /// VoucherId does not follow EF Core's naming convention for TransferVouchers.
        /// </summary>
        public int VoucherId { get; set; }
        public string Type { get; set; }
        public int AccountId { get; set; }
        public string SubAccount { get; set; }
        public decimal Balance { get; set; }
        public decimal Debit { get; set; }
        public decimal Credit { get; set; }
        /// <summary>
        /// Nullable here, while the header's ClosingBalance is required.
        /// </summary>
        public decimal? ClosingBalance { get; set; }
        public string? Narration { get; set; }
        public bool IsDeleted { get; set; }

        // Navigation property
        [ForeignKey("VoucherId")]
        public TransferVouchers TransferVouchers { get; set; }
    }
}
