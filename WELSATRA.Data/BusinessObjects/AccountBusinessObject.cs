/*
 * Reads, creates, updates and deletes Account rows through the _db context from the base class,
 * and turns accounts into AccountStatusModel rows. Each save or delete ends with its own
 * SaveChanges call, so each commits its own work, while the Get and enumerable methods only build
 * or run queries. SaveAccount chooses insert or update by whether AccountPK is zero. An update
 * copies the incoming values onto the stored row fetched by GetAccount. GetAccountStatusList is
 * static and accepts any account sequence, such as the result of GetActiveAccounts or
 * GetAllAccounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELSATRA.Data.Models;

namespace WELSATRA.Data.BusinessObjects
{
    public class AccountBusinessObject : BaseBusinessObject
    {
        #region Constructors

        public AccountBusinessObject()
            : base()
        {
        }

        public AccountBusinessObject(welsatraEntities we)
            : base(we)
        {
        }

        #endregion

        #region Delete

        public void DeleteAccount(int? accountPK)
        {
            Account a = GetAccount(accountPK);

            // The log rows are removed before the account, in the same unit of work, because they
            // point at it through AccountFK. ToList takes a snapshot first, since removing a log
            // can change a.Logs while it is being looped over.
            foreach (Log l in a.Logs.ToList())
            {
                _db.Logs.Remove(l);
            }

            _db.Accounts.Remove(a);
            _db.SaveChanges();
        }

        #endregion

        #region Get

        public Account GetAccount(int? accountPK)
        {
            // FirstOrDefault gives null when no row matches, and a null accountPK matches no row.
            Account ac = _db.Accounts.Where(a => a.AccountPK ==
                accountPK).FirstOrDefault();

            return ac;
        }

        public Account GetAccount(string description)
        {
            // The match is exact and unordered, so if two accounts share a description, which one
            // comes back is not fixed.
            Account ac = _db.Accounts.Where(a => a.Description ==
                description).FirstOrDefault();

            return ac;
        }

        #endregion

        #region Get Account Status Enumerable

        public static IEnumerable<AccountStatusModel> GetAccountStatusList(
            IEnumerable<Account> ieAccounts)
        {
            // ToList reads the input once, but Select is deferred: the models are rebuilt each
            // time the result is enumerated. Reading a.Logs needs the logs to be loaded or lazily
            // loadable.
            IEnumerable<AccountStatusModel> model = ieAccounts.ToList().
                Select(a =>
                {
                    AccountStatusModel m = new AccountStatusModel();

                    m.AccountPK = a.AccountPK;
                    m.Description = a.Description;
                    m.Status = AccountStatusModel.GetAccountStatus(a.Inactive);
                    if (a.Logs.Count() != 0)
                    {
                        // Sorting ascending and taking the last item picks the latest AddedOn:
                        // logs at 09:00 and 10:00 give 10:00. Null times sort first, so a null is
                        // chosen only when every time is null.
                        m.LastRun = a.Logs.OrderBy(x => x.AddedOn).LastOrDefault().AddedOn;
                    }
                    else
                    {
                        m.LastRun = null;
                    }

                    if (a.Logs.Count() != 0)
                    {
                        // The same latest log supplies the result. With no logs, LastRun stays
                        // null and LastResult is Unknown.
                        m.LastResult = LogModel.GetLogType(
                            a.Logs.OrderBy(x => x.AddedOn).LastOrDefault().LogType);
                    }
                    else
                    {
                        m.LastResult = LogType.Unknown;
                    }

                    return m;
                });

            return model;
        }

        #endregion

        #region Get Enumerable

        public IEnumerable<Account> GetActiveAccounts()
        {
            // Only rows with Inactive false are kept, ordered by key. The query runs against the
            // database when it is enumerated.
            IEnumerable<Account> ieAccounts = _db.Accounts.Where(a => a.Inactive != true).
                OrderBy(a => a.AccountPK);

            return ieAccounts;
        }

        public IEnumerable<Account> GetAllAccounts()
        {
            IEnumerable<Account> ieAccounts = _db.Accounts.OrderBy(a => a.AccountPK);

            return ieAccounts;
        }

        #endregion

        #region New

        public static Account NewAccount()
        {
            // The new account is not attached to the context, and its AccountPK stays 0, so
            // SaveAccount will insert it.
            Account a = new Account();

            a.TimeoutAfterSeconds = 5;
            a.PurgeLogAfterDays = 30;
            a.SmtpPort = 25;
            a.SendNotificationSuccess = false;
            a.CheckEverySeconds = 600;
            a.RetryAfterSeconds = 60;

            return a;
        }

        #endregion

        #region Save

        public void SaveAccount(Account a)
        {
            // A zero key marks a new row. Only inserts get trimmed strings and an AddedOn stamp.
            if (a.AccountPK == 0)
            {
                TrimAllStrings(a);
                a.AddedOn = GetCurrentDateTime();
                _db.Accounts.Add(a);
            }
            else
            {
                Account copy = GetAccount(a.AccountPK);
                // AccountPK is excluded so the stored key is kept. UpdatedOn is set after the
                // copy, so the new time wins over any incoming value.
                UpdateProperties(copy, a, new[] { "AccountPK" });

                copy.UpdatedOn = GetCurrentDateTime();
            }

            _db.SaveChanges();
        }

        #endregion
    }
}
