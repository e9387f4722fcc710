/*
 * Provides create, update, soft-delete and query operations for account rows through one injected
 * ApplicationDbContext, and each write method saves before it returns. Deletion is refused with an
 * InvalidOperationException while any contra, payment, transfer or general voucher entry still
 * refers to the account; otherwise it only sets IsDeleted. The paged and reference lists leave out
 * accounts whose IsDeleted is true, while GetAllAccounts and GetAccountById do not filter on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataAccessLayer.APPDbContext;
using DataAccessLayer.Models;
using Microsoft.EntityFrameworkCore;
using ServiceAccessLayer.Interfaces;

namespace ServiceAccessLayer.Services
{
    public class AccountService : IAccountService
    {
        private readonly ApplicationDbContext _context;

        public AccountService(ApplicationDbContext context)
        {
            _context = context;
        }

        // Add new account
        public void AddAccount(Accounts account)
        {
            _context.Accounts.Add(account);
            _context.SaveChanges();
        }

        // Update account
        public void UpdateAccount(Accounts account)
        {
            // SetValues copies every matching property of the passed object onto the tracked row,
            // so values left at their defaults in the argument overwrite the stored ones. An
            // unknown Id changes nothing and raises no error.
            var existing = _context.Accounts.FirstOrDefault(c => c.Id == account.Id);
            if (existing != null)
            {
                _context.Entry(existing).CurrentValues.SetValues(account);
                _context.SaveChanges();
            }
        }
        public void DeleteAccount(int accountId)
        {

            var account = _context.Accounts.Find(accountId);

            // Check usage in other tables
            if (_context.ContraVoucherEntries.Any(e => e.AccountId == accountId))
            {
                throw new InvalidOperationException("Cannot delete this account because it is being used in a Contra Voucher.");
            }
            if (_context.PaymentVoucherEntries.Any(e => e.AccountId == accountId))
            {
                throw new InvalidOperationException("Cannot delete this account because it is being used in a Payment Voucher.");
            }
            if (_context.TransferVoucherEntries.Any(e => e.AccountId == accountId))
            {
                throw new InvalidOperationException("Cannot delete this account because it is being used in a Transfer Voucher.");
            }
            if (_context.VoucherEntries.Any(e => e.AccountId == accountId))
            {
                throw new InvalidOperationException("Cannot delete this account because it is being used in a Voucher Entries.");
            }

            if (account != null)
            {
                account.IsDeleted = true;
                _context.SaveChanges();
            }

        }


        // Get account by Id
        public Accounts GetAccountById(int accountId)
        {
            return _context.Accounts.Find(accountId);
        }

        // Get all accounts
        public List<Accounts> GetAllAccounts()
        {
            return _context.Accounts.AsNoTracking().ToList();
        }

        // Get paginated accounts
        public List<Accounts> GetPagedAccounts(int pageNumber, int pageSize, out int totalRecords)
        {
            // Counting before paging makes totalRecords the full filtered total. For example,
            // pageNumber 3 with pageSize 10 skips 20 rows and returns the 21st to 30th newest by
            // Id.
            var query = _context.Accounts.Where(a => a.IsDeleted != true);
            totalRecords = query.Count();
            var pagedAccounts = query
                .OrderByDescending(c => c.Id)
                .Skip((pageNumber - 1) * pageSize)
                .Take(pageSize)
                .ToList();

            return pagedAccounts;
        }
        public List<Accounts> GetAllReferenceAccountID()
        {
            return _context.Accounts.Where(a => a.IsDeleted != true).ToList();
        }


        public void UpdateLastBalance(int accountId, decimal closingBalance, string balanceType)
        {
            // An unknown id is ignored and nothing is saved; otherwise the given closing balance
            // and its type become the account's last opening balance.
            var account = _context.Accounts.FirstOrDefault(a => a.Id == accountId);
            if (account != null)
            {
                account.LastOpeningBalance = closingBalance;
                account.LastBalanceType = balanceType;
                _context.SaveChanges();
            }
        }

    }
}
