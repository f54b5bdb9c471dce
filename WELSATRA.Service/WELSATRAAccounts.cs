/*
 * Loads accounts from the data layer, turns each into a WELSATRAAccount with its settings copied
 * over, and keeps only those that pass ValidateAccountSetting. Loading happens in the
 * constructors: by key, by exact description or, by default, the active accounts. The lifecycle
 * methods forward Start, Stop, Pause, Continue, Shutdown or Execute to every account in collection
 * order.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using WELSATRA.Data.BusinessObjects;
using WELSATRA.Data.Models;

namespace WELSATRA.Service
{
    public class WELSATRAAccounts : Collection<WELSATRAAccount>
    {
        #region Properties

        public bool ConsoleMode { get; protected set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Loads active accounts with ConsoleMode left false, as the service does.
        /// </summary>
        public WELSATRAAccounts()
            : base()
        {
            this.GetWELSATRAAccounts();
        }

        /// <summary>
        /// Matches Description exactly across all accounts, not only active ones; if several match,
        /// all of them load.
        /// </summary>
        public WELSATRAAccounts(string accountDescription, bool consoleMode = false)
            : base()
        {
            this.ConsoleMode = consoleMode;
            this.GetWELSATRAAccounts(accountDescription: accountDescription);
        }

        /// <summary>
        /// Selects by primary key across all accounts, so an inactive account can still be loaded
        /// this way.
        /// </summary>
        public WELSATRAAccounts(int accountPK, bool consoleMode = false)
            : base()
        {
            this.ConsoleMode = consoleMode;
            this.GetWELSATRAAccounts(accountPK: accountPK);
        }

        /// <summary>
        /// Wraps the given list directly, with no database load and no validation.
        /// </summary>
        public WELSATRAAccounts(IList<WELSATRAAccount> list)
            : base(list)
        { }

        #endregion Constructors

        #region Methods

        public void Continue()
        {
            foreach (var welsatraAccount in this)
            {
                welsatraAccount.Continue();
            }
        }

        /// <summary>
        /// Runs each account once, in order, on the calling thread; the individual results are
        /// ignored.
        /// </summary>
        public void Execute()
        {
            foreach (var welsatraAccount in this)
            {
                welsatraAccount.Execute();
            }
        }

        public void Pause()
        {
            foreach (var welsatraAccount in this)
            {
                welsatraAccount.Pause();
            }
        }

        public void Shutdown()
        {
            foreach (var welsatraAccount in this)
            {
                welsatraAccount.Shutdown();
            }
        }

        public void Start()
        {
            foreach (var welsatraAccount in this)
            {
                welsatraAccount.Start();
            }
        }

        public void Stop()
        {
            foreach (var welsatraAccount in this)
            {
                welsatraAccount.Stop();
            }
        }

        /// <summary>
        /// A key filter takes priority over a description; only when neither is given is the
        /// active-account query used.
        /// </summary>
        protected void GetWELSATRAAccounts(int? accountPK = null, string accountDescription = null)
        {
            WELSATRAAccount welsatraAccount;

            using (AccountBusinessObject accountBO = new AccountBusinessObject())
            {
                IEnumerable<Account> resultAccounts;

                if (accountPK != null)
                {
                    resultAccounts = accountBO.GetAllAccounts().Where(x => x.AccountPK == accountPK);
                }
                else if (accountDescription != null)
                {
                    resultAccounts = accountBO.GetAllAccounts().Where(x => x.Description == accountDescription);
                }
                else
                {
                    resultAccounts = accountBO.GetActiveAccounts();
                }

                foreach (Account account in resultAccounts)
                {
                    // ConsoleMode must be set before this call, because each account's start-up
                    // delay depends on it.
                    welsatraAccount = new WELSATRAAccount(account.AccountPK, this.ConsoleMode);

                    welsatraAccount.AccountDescription = account.Description;
                    welsatraAccount.AccountSearchFor = account.SearchFor;
                    welsatraAccount.AccountURL = account.URL;
                    welsatraAccount.AccountTimeoutAfterSeconds = account.TimeoutAfterSeconds;

                    welsatraAccount.NotificationEmailBcc = account.EmailBcc;
                    welsatraAccount.NotificationEmailCc = account.EmailCc;
                    welsatraAccount.NotificationEmailFrom = account.EmailFrom;
                    welsatraAccount.NotificationEmailSubject = account.EmailSubject;
                    welsatraAccount.NotificationEmailTo = account.EmailTo;
                    welsatraAccount.NotificationSendSuccess = account.SendNotificationSuccess;

                    welsatraAccount.PurgeLogAfterDays = account.PurgeLogAfterDays;

                    welsatraAccount.ScheduleCheckEverySeconds = account.CheckEverySeconds;
                    // Each timestamp comes from the last matching log entry in the order Logs
                    // yields them, or is null when there is none; a null last success makes the
                    // account due at its first check.
                    welsatraAccount.ScheduleLastRunError = account.Logs.Where(x => x.LogType == LogTypes.SCHEDULE_LASTRUNERROR).Count() == 0 ? (System.DateTime?)null : account.Logs.Where(x => x.LogType == LogTypes.SCHEDULE_LASTRUNERROR).Last().AddedOn;
                    welsatraAccount.ScheduleLastRunSuccess = account.Logs.Where(x => x.LogType == LogTypes.SCHEDULE_LASTRUNSUCCESS).Count() == 0 ? (System.DateTime?)null : account.Logs.Where(x => x.LogType == LogTypes.SCHEDULE_LASTRUNSUCCESS).Last().AddedOn;
                    welsatraAccount.ScheduleRetryAfterSeconds = account.RetryAfterSeconds;
                    // Anchoring the grid at today's midnight lines the run times up with the day;
                    // for example, 900 seconds gives 00:00, 00:15, 00:30 and so on.
                    welsatraAccount.ScheduleStartRunAt = System.DateTime.Now.Date;

                    welsatraAccount.SmtpServer = account.SmtpServer;
                    welsatraAccount.SmtpPassword = account.SmtpPassword;
                    welsatraAccount.SmtpPort = account.SmtpPort;
                    welsatraAccount.SmtpUserName = account.SmtpUserName;
                    welsatraAccount.SmtpEnableSsl = account.SmtpEnableSsl;

                    // Invalid accounts are dropped here, after their error entry has been logged.
                    if (welsatraAccount.ValidateAccountSetting())
                    {
                        this.Add(welsatraAccount);
                    }
                }
            }
        }

        #endregion Methods
    }
}
