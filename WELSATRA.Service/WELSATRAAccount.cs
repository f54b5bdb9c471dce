/*
 * Monitors one website account. A background thread repeatedly fetches the configured URL, checks
 * the page for a search phrase, purges old log rows and sends a result email. Settings are filled
 * in through properties after construction and checked by ValidateAccountSetting; Start, Stop,
 * Pause, Continue and Shutdown create or abort the worker thread. ExecuteThread waits out a
 * start-up delay, then uses IsExecuteDue and a fixed grid of run times anchored at
 * ScheduleStartRunAt to decide when Execute runs, with a retry wait after a failure.
 * ScheduleLastRunSuccess is the shared state: Execute writes it and the scheduler reads it.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Threading;
using WELSATRA.Common;
using WELSATRA.Data.BusinessObjects;

namespace WELSATRA.Service
{
    /// <summary>
    /// Information and Methods for Single WELSATRA Account
    /// </summary>
    public class WELSATRAAccount
    {
        #region Constants

        /// <summary>
        /// Seconds the worker waits before its first check when not in console mode.
        /// </summary>
        private const short EXECUTE_DELAY = 30;

        #endregion Constants

        #region Fields

        private readonly EventLogger _eventLogger;
        /// <summary>
        /// Worker thread running ExecuteThread; it stays null until the first Start or Continue.
        /// </summary>
        private Thread _thread;

        #endregion Fields

        #region Properties

        public int AccountPK { get; protected set; }

        public bool ConsoleMode { get; protected set; }

        /// <summary>
        /// ExecuteThread reads this and then clears it: a positive value makes the loop sleep that
        /// many seconds once, before any check.
        /// </summary>
        public short DelayExecuteForSeconds { get; protected set; }

        public string AccountDescription { get; set; }

        public string AccountSearchFor { get; set; }

        public string AccountURL { get; set; }

        public short AccountTimeoutAfterSeconds { get; set; }

        public string NotificationEmailBcc { get; set; }

        public string NotificationEmailCc { get; set; }

        public string NotificationEmailFrom { get; set; }

        public string NotificationEmailSubject { get; set; }

        public string NotificationEmailTo { get; set; }

        public bool NotificationSendSuccess { get; set; }

        public short PurgeLogAfterDays { get; set; }

        /// <summary>
        /// Spacing in seconds of the run grid built by GetNextScheduledRun; validation limits it to
        /// 15 through 86400.
        /// </summary>
        public int ScheduleCheckEverySeconds { get; set; }

        public DateTime? ScheduleLastRunError { get; set; }

        public DateTime? ScheduleLastRunSuccess { get; set; }

        /// <summary>
        /// Wait after a failed run; zero makes a failure wait for the next grid slot instead.
        /// </summary>
        public int ScheduleRetryAfterSeconds { get; set; }

        /// <summary>
        /// Anchor of the run grid; before this moment IsExecuteDue returns false.
        /// </summary>
        public DateTime ScheduleStartRunAt { get; set; }

        public string SmtpServer { get; set; }

        public string SmtpPassword { get; set; }

        public int SmtpPort { get; set; }

        public string SmtpUserName { get; set; }

        public bool SmtpEnableSsl { get; set; }

        #endregion Properties

        #region Constructors

        public WELSATRAAccount(int accountPK, bool consoleMode)
        {
            AccountPK = accountPK;
            ConsoleMode = consoleMode;

            // Console mode gets no start-up delay, so the first check can happen at once.
            if (ConsoleMode == false)
            {
                DelayExecuteForSeconds = EXECUTE_DELAY;
            }

            _eventLogger = new EventLogger(accountPK, consoleMode);
        }

        #endregion Constructors

        #region Methods

        public void Continue()
        {
            string message = String.Format("Continuing {0}...", this.GetAccountDescription());

            // A new thread is needed whenever the old one has ended or been aborted, because a
            // Thread that has finished cannot be started again.
            if (_thread == null || !_thread.IsAlive)
            {
                _thread = new Thread(ExecuteThread);
            }

            _thread.Start();

            _eventLogger.LogEvent(message + "Success!", EventLogEntryType.Information);
        }

        /// <summary>
        /// Runs one check and returns whether it succeeded; website and purge errors are caught
        /// here, logged together with every inner exception, and do not leave this method.
        /// </summary>
        public bool Execute()
        {
            DateTime startedOn;
            bool executeSuccess;

            _eventLogger.LogMessage(string.Format("Processing {0}...", this.GetAccountDescription()), true);

            startedOn = DateTime.Now;
            executeSuccess = false;

            try
            {
                this.CheckWebsite();
                this.PurgeOldLogs();

                _eventLogger.LogMessage(string.Format("Total Process: {0} Seconds", DateTime.Now.Subtract(startedOn).TotalSeconds), false);

                // The queued messages go to the event log as one success-audit entry.
                _eventLogger.LogEvent(_eventLogger.GetMessageFromQueue(), EventLogEntryType.SuccessAudit);

                // Only a success updates this time, so after a failure IsExecuteDue still reports
                // the current slot as due.
                this.ScheduleLastRunSuccess = DateTime.Now;
                executeSuccess = true;
            }
            catch (Exception ex)
            {
                do
                {
                    _eventLogger.LogMessage(String.Format("{0}Error: {1}", Environment.NewLine, GetErrorDetails(ex)), false);
                    ex = ex.InnerException;
                } while (ex != null);

                _eventLogger.LogEvent(_eventLogger.GetMessageFromQueue(), EventLogEntryType.FailureAudit);
            }

            // The notification step runs whether the run passed or failed; SendNotification
            // decides whether to actually send.
            this.SendNotification(executeSuccess);

            return executeSuccess;
        }

        public void Pause()
        {
            string message;

            message = String.Format("Pausing {0}...", this.GetAccountDescription());

            if (_thread != null)
            {
                // Abort raises ThreadAbortException inside ExecuteThread, whose catch lets it end;
                // Join then blocks until the thread has finished.
                _thread.Abort();
                _thread.Join();
            }

            _eventLogger.LogEvent(message + "Success!", EventLogEntryType.Information);
        }

        public void Shutdown()
        {
            string message;

            message = String.Format("Shutting Down {0}...", this.GetAccountDescription());

            if (_thread != null)
            {
                _thread.Abort();
                _thread.Join();
            }

            _eventLogger.LogEvent(message + "Success!", EventLogEntryType.Information);
        }

        public void Start()
        {
            string message = String.Format("Starting {0}...", this.GetAccountDescription());

            if (ConsoleMode == false)
            {
                DelayExecuteForSeconds = EXECUTE_DELAY;
            }

            // A thread is created only when none exists yet; Continue is the path that replaces an
            // ended thread.
            if (_thread == null)
            {
                _thread = new Thread(ExecuteThread);
            }

            _thread.Start();

            _eventLogger.LogEvent(message + "Success!", EventLogEntryType.Information);
        }

        public void Stop()
        {
            string message;

            message = String.Format("Stopping {0}...", this.GetAccountDescription());

            if (_thread != null)
            {
                _thread.Abort();
                _thread.Join();
            }

            _eventLogger.LogEvent(message + "Success!", EventLogEntryType.Information);
        }

        /// <summary>
        /// Collects the name of every invalid setting and logs either one success entry or one
        /// error entry listing them all; callers keep only the accounts that pass.
        /// </summary>
        public bool ValidateAccountSetting()
        {
            string message;
            StringBuilder invalidFields;

            message = String.Format("Validating {0}...", this.GetAccountDescription());
            invalidFields = new StringBuilder();

            if (String.IsNullOrWhiteSpace(AccountDescription))
            {
                invalidFields.Append(", Description");
            }

            if (String.IsNullOrWhiteSpace(AccountURL))
            {
                invalidFields.Append(", URL");
            }

            // Timeouts under 5 seconds are rejected.
            if (AccountTimeoutAfterSeconds < 5 || AccountTimeoutAfterSeconds > short.MaxValue)
            {
                invalidFields.Append(", Timeout After Seconds");
            }

            if (PurgeLogAfterDays < 0 || PurgeLogAfterDays > short.MaxValue)
            {
                invalidFields.Append(", Purge Log After Days");
            }

            // Both the check interval and the retry interval must lie between 15 seconds and one
            // day (86400 seconds).
            if (ScheduleCheckEverySeconds < 15 || ScheduleCheckEverySeconds > 86400)
            {
                invalidFields.Append(", Check Every Seconds");
            }

            if (ScheduleRetryAfterSeconds < 15 || ScheduleRetryAfterSeconds > 86400)
            {
                invalidFields.Append(", Retry After Seconds");
            }

            if (invalidFields.Length == 0)
            {
                _eventLogger.LogEvent(message + "Success!", EventLogEntryType.Information);
                return true;
            }
            else
            {
                message += "Error!";
                // Each name was added with a leading comma and space, and Substring(2) drops the
                // first pair, so a missing description and URL give "Description, URL".
                message += Environment.NewLine + String.Format("Invalid Settings: {0}.", invalidFields.ToString().Substring(2));

                _eventLogger.LogEvent(message, EventLogEntryType.Error);
                return false;
            }
        }

        /// <summary>
        /// Fetches the page and, when a search phrase is set, requires it to appear somewhere in
        /// the content, ignoring case; a missing phrase throws, so Execute records the run as
        /// failed.
        /// </summary>
        private void CheckWebsite()
        {
            ProcessWebsite process = new ProcessWebsite();

            string content = process.GetContent(AccountURL, AccountTimeoutAfterSeconds);

            _eventLogger.LogMessage(string.Format("Website Get Content Process: {0} Seconds", process.LastProcessCompletedInSeconds), false);

            if (!String.IsNullOrWhiteSpace(AccountSearchFor))
            {
                if (content.IndexOf(AccountSearchFor, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    _eventLogger.LogMessage(string.Format("Website Search For '{0}': Found", AccountSearchFor), false);
                }
                else
                {
                    throw new Exception(string.Format("Search For '{0}': Not Found", AccountSearchFor));
                }
            }
        }

        /// <summary>
        /// Worker loop: sleeps out the start-up delay, then runs Execute when a run is due and
        /// sleeps until the next grid slot or the retry time.
        /// </summary>
        private void ExecuteThread()
        {
            int milliSecondsToWait;

            // The loop has no exit condition; Stop, Pause and Shutdown end it by aborting the
            // thread, and the empty catch absorbs the abort.
            try
            {
                milliSecondsToWait = 0;

                while (true)
                {
                    if (DelayExecuteForSeconds > 0)
                    {
                        Thread.Sleep(DelayExecuteForSeconds * 1000);
                        DelayExecuteForSeconds = 0;
                        // Continuing goes back to the top of the loop, so the schedule is checked
                        // right after the delay.
                        continue;
                    }

                    if (IsExecuteDue())
                    {
                        // With no retry interval, a failure waits for the next slot just as a
                        // success does.
                        if (Execute() == true || ScheduleRetryAfterSeconds == 0)
                        {
                            // The wait runs to the next grid slot, rounded to whole seconds, plus
                            // one millisecond.
                            milliSecondsToWait = (GetSecondsUntilNextScheduledRun() * 1000) + 1;
                        }
                        else
                        {
                            milliSecondsToWait = (GetSecondsUntilRetry() * 1000);
                        }
                    }
                    else
                    {
                        milliSecondsToWait = (GetSecondsUntilNextScheduledRun() * 1000) + 1;
                    }

                    Thread.Sleep(milliSecondsToWait);
                }
            }
            catch (ThreadAbortException)
            {
            }
        }

        /// <summary>
        /// A run is due when the grid has started and no success has been recorded since the latest
        /// slot at or before now. Example: anchor 00:00, every 900 seconds, now 00:20; the previous
        /// slot is 00:15, so a success at 00:16 means not due, while one at 00:05 means due.
        /// </summary>
        private bool IsExecuteDue()
        {
            DateTime previousScheduledRunTime;

            if (ScheduleStartRunAt > DateTime.Now)
            {
                return false;
            }

            // With no recorded success, the check runs at once.
            if (ScheduleLastRunSuccess == null)
            {
                return true;
            }

            previousScheduledRunTime = this.GetPreviousScheduledRun();

            if (ScheduleLastRunSuccess.Value >= previousScheduledRunTime)
            {
                return false;
            }

            return true;
        }

        private string GetAccountDescription()
        {
            if (!String.IsNullOrWhiteSpace(AccountDescription))
            {
                return AccountDescription;
            }

            return String.Format("AccountPK: {0}", AccountPK);
        }

        /// <summary>
        /// Formats the fields of a single exception; callers walk the InnerException chain
        /// themselves.
        /// </summary>
        private static string GetErrorDetails(Exception ex)
        {
            StringBuilder errorDetails;

            errorDetails = new StringBuilder();
            errorDetails.AppendLine();
            errorDetails.AppendLine(String.Format("Data: {0}", ex.Data));
            errorDetails.AppendLine(String.Format("HelpLink: {0}", ex.HelpLink));
            errorDetails.AppendLine(String.Format("InnerException: {0}", ex.InnerException));
            errorDetails.AppendLine(String.Format("Message: {0}", ex.Message));
            errorDetails.AppendLine(String.Format("Source: {0}", ex.Source));
            errorDetails.AppendLine(String.Format("TargetSite: {0}", ex.TargetSite));
            errorDetails.AppendLine("StackTrace:");
            errorDetails.AppendLine(ex.StackTrace);

            return errorDetails.ToString();
        }

        /// <summary>
        /// Steps forward from ScheduleStartRunAt by ScheduleCheckEverySeconds until the time passes
        /// now, so the result is the first slot strictly after now. With anchor 00:00, 900 seconds
        /// and now exactly 00:30, it returns 00:45. The number of steps grows with the time since
        /// the anchor.
        /// </summary>
        private DateTime GetNextScheduledRun()
        {
            DateTime nextRunTime;
            DateTime scheduledRunTime;

            nextRunTime = DateTime.Now;

            //Start From First Check Time
            for (scheduledRunTime = ScheduleStartRunAt; scheduledRunTime <= nextRunTime; scheduledRunTime = scheduledRunTime.AddSeconds(ScheduleCheckEverySeconds))
            {
            }

            return scheduledRunTime;
        }

        /// <summary>
        /// The slot just before the next one is the latest slot at or before now.
        /// </summary>
        private DateTime GetPreviousScheduledRun()
        {
            //Go Back One From Next
            return GetNextScheduledRun().AddSeconds(-ScheduleCheckEverySeconds);
        }

        private int GetSecondsUntilNextScheduledRun()
        {
            TimeSpan timeUntilNextScheduledRun;

            timeUntilNextScheduledRun = GetNextScheduledRun().Subtract(DateTime.Now);

            // A wait longer than a day is capped at 86400 seconds; the loop works out the wait
            // again when it wakes.
            if (timeUntilNextScheduledRun.TotalSeconds > 86400)
            {
                //24 hours -> seconds in a day
                return 86400;
            }

            // Convert.ToInt32 rounds the fractional seconds to the nearest whole number.
            return Convert.ToInt32(timeUntilNextScheduledRun.TotalSeconds);
        }

        /// <summary>
        /// Turns ScheduleRetryAfterSeconds into a whole-second wait, capped at one day like the
        /// scheduled wait.
        /// </summary>
        private int GetSecondsUntilRetry()
        {
            TimeSpan timeUntilRetry;

            timeUntilRetry = new TimeSpan(0, 0, ScheduleRetryAfterSeconds);

            if (timeUntilRetry.TotalSeconds > 86400)
            {
                //24 hours -> seconds in a day
                return 86400;
            }

            return Convert.ToInt32(timeUntilRetry.TotalSeconds);
        }

        /// <summary>
        /// Deletes this account's log rows added before midnight of the day PurgeLogAfterDays ago.
        /// For 7 days at 14:00 on day 10, rows from before 00:00 on day 3 are deleted. Zero or
        /// negative days skip deletion.
        /// </summary>
        private void PurgeOldLogs()
        {
            using (LogBusinessObject logBO = new LogBusinessObject())
            {
                if (PurgeLogAfterDays < 1)
                {
                    _eventLogger.LogMessage(String.Format("Account Logs Deleted: {0}", "Not Required"), false);
                    return;
                }

                DateTime purgeDate = DateTime.Now.AddDays(this.PurgeLogAfterDays * -1);

                // The filtered query runs twice, once to count and once to delete.
                var results = logBO.GetAllLogs(this.AccountPK).Where(x => x.AddedOn < purgeDate.Date);
                int countOfResults = results.Count();

                foreach (var item in results)
                {
                    logBO.DeleteLog(item.LogPK);
                }

                _eventLogger.LogMessage(String.Format("Account Logs Deleted: {0}", countOfResults), false);
            }
        }

        private void SendNotification(bool executeSuccess)
        {
            if (String.IsNullOrWhiteSpace(NotificationEmailTo))
            {
                return;
            }

            // Failures are always sent when a recipient is set; successes are sent only when
            // NotificationSendSuccess is on.
            if (executeSuccess == true && NotificationSendSuccess == false)
            {
                return;
            }

            try
            {
                using (SmtpClient smtp = new SmtpClient())
                {
                    smtp.Host = SmtpServer;
                    smtp.Port = SmtpPort;
                    smtp.EnableSsl = SmtpEnableSsl;
                    smtp.Credentials = new NetworkCredential(SmtpUserName, SmtpPassword);

                    using (MailMessage mail = new MailMessage())
                    {
                        mail.From = new MailAddress(NotificationEmailFrom);
                        mail.To.Add(NotificationEmailTo);

                        if (!String.IsNullOrWhiteSpace(NotificationEmailBcc))
                        {
                            mail.Bcc.Add(NotificationEmailBcc);
                        }
                        if (!String.IsNullOrWhiteSpace(NotificationEmailCc))
                        {
                            mail.CC.Add(NotificationEmailCc);
                        }

                        // Without a configured subject, the product name, outcome and account
                        // description form the subject; otherwise the outcome is added after the
                        // configured subject.
                        if (String.IsNullOrWhiteSpace(NotificationEmailSubject))
                        {
                            mail.Subject = String.Format("{0} {1}: {2}", AssemblyInfoHelper.Product, executeSuccess ? "Completed" : "Failed", this.GetAccountDescription());
                        }
                        else
                        {
                            mail.Subject = String.Format("{0} {1}", NotificationEmailSubject, executeSuccess ? "Completed" : "Failed");
                        }

                        // The body is read from the event logger's message queue, the same source
                        // Execute used for its audit entry.
                        mail.Body = _eventLogger.GetMessageFromQueue();

                        smtp.Send(mail);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the innermost exception is reported, and the failure is logged rather than
                // rethrown, so Execute's result is not changed by a failed email.
                while (ex.InnerException != null) { ex = ex.InnerException; }

                StringBuilder message = new StringBuilder();
                message.AppendLine(string.Format("Sending Notification: {0}", this.GetAccountDescription()));
                message.AppendLine("Error: " + GetErrorDetails(ex));

                _eventLogger.LogEvent(message.ToString(), EventLogEntryType.Error);
            }
        }

        #endregion Methods
    }
}
