/*
 * Defines the Accounts entity, a single flat record for a ledger. It holds personal, tax-number,
 * bank, opening-balance and employee details side by side. Every property except IsDeleted is
 * nullable, so a row can fill only the group of fields its ledger needs and leave the rest null.
 * The trailing comments name the input each property is read from, and the properties follow them
 * one to one.
 */
using DataAccessLayer.Models.Base;

namespace DataAccessLayer.Models
{
    public class Accounts : BaseEntity
    {

        /// <summary>
        /// Soft-delete flag; as a plain bool it starts as false, so a new account is not deleted
        /// until set.
        /// </summary>
        public bool IsDeleted { get; set; }
        public string? Name { get; set; } // personal.Name - Ledger Name

        public string? Category { get; set; } // personal.Category

        /// <summary>
        /// A nullable long; null means no value was given.
        /// </summary>
        public long? AccountID { get; set; } // personal.AccountId 

        public string? Address { get; set; } // personal.Address
        public string? City { get; set; } // personal.City
        public string? State { get; set; } // personal.State
        /// <summary>
        /// Held as a number, so any leading zero in the entered code is not kept.
        /// </summary>
        public int? Pin { get; set; } // personal.ZipCode
        public string? Country { get; set; } // personal.Country
        public string? Email { get; set; } // personal.Email
        public DateTime? DOB { get; set; } // personal.DateOfBirth
        public decimal? AnnualIncome { get; set; } // personal.AnnualIncome

        public string? ReferenceName { get; set; } // personal.ReferenceName
        public int? ReferenceAccountId { get; set; } // personal.ReferenceAccountId
        public string? GST { get; set; } // personal.GSTNo
        public string? TSC { get; set; } // personal.TSINo
        public string? TDS { get; set; } // personal.TDSNo
        public string? PAN { get; set; } // personal.PANNo
        public string? TAN { get; set; } // personal.TANNo
        public string? CST { get; set; } // personal.SBCode

        public string? BankAccountType { get; set; } // bank.BankAccountType
        public long? AccountNumber { get; set; } // bank.AccountId
        public string? AccountName { get; set; } // bank.AccountName
        public string? BankName { get; set; } // bank.BankName
        public string? Branch { get; set; } // bank.Branch
        public string? IFSCCode { get; set; } // bank.IFSCCode
        /// <summary>
        /// Gold, silver and money each have their own nullable opening figure, so each can start
        /// from a separate balance or be left null.
        /// </summary>
        public decimal? OpeningGold { get; set; } // bank.OpeningGold
        public decimal? OpeningSilver { get; set; } // bank.OpeningSilver
        public decimal? OpeningBalance { get; set; } // bank.OpeningBalance

        public decimal? LoanInterest { get; set; } // bank.LoanInterestPercentage
        public decimal? BankInterest { get; set; } // bank.BankInterestPercentage

        public string? SwiftCode { get; set; } // txtSWIFTCode.Text
        public string? AdditionalNotes { get; set; } // txtAdditionalNotes.Text
        public decimal? Depreciation { get; set; } // dPreciation.Text
        public decimal? Profit { get; set; } // Profit.Text

        // employee
        public string? Department { get; set; } // hr.Department
        public string? PersonnelID { get; set; } // hr.personnelId
        public string? Post { get; set; } // hr.Post
        /// <summary>
        /// Both dates are nullable; a null SeparationDate leaves the end of employment open.
        /// </summary>
        public DateTime? JoiningDate { get; set; } // hr.JoiningDate
        public DateTime? SeparationDate { get; set; } // hr.SeparationDate
        public string? PFUAN { get; set; } // hr.PFUAN


        /// <summary>
        /// The balance types are free text with no fixed set of values here, and LastOpeningBalance
        /// is stored separately from OpeningBalance.
        /// </summary>
        public string? BalanceType { get; set; } //ob.BalanceType
        public decimal? LastOpeningBalance { get; set; } //ob.Balance
        public string? LastBalanceType { get; set; } //ob.BalanceType

    }
}
