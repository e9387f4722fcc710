/*
 * One line of a voucher, joined to its Vouchers parent, holding an account, an optional
 * sub-account, balance, debit and credit amounts and a narration.
 */
using DataAccessLayer.Models.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataAccessLayer.Models
{
    public class VoucherEntries : BaseEntity
    {
        public int VoucherId { get; set; }
        public string Type { get; set; }
        public int AccountId { get; set; }
        public string? SubAccount { get; set; }
        public decimal Balance { get; set; }
        public decimal Debit { get; set; }
        public decimal Credit { get; set; }
        public string? Narration { get; set; }
        public bool IsDeleted { get; set; }

        /// <summary>
        /// The attribute binds this navigation to the VoucherId column instead of a key found by
        /// naming convention.
        /// </summary>
        [ForeignKey("VoucherId")]
        public Vouchers? Vouchers { get; set; }
    }
}
