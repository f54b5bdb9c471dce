/*
 * Sends service messages to up to three places: a database log row tied to an account, the
 * console, and the Windows Application event log. LogEvent writes to each one that applies.
 * LogMessage instead builds an in-memory text queue, echoed to the console in console mode, which
 * GetMessageFromQueue returns whole.
 */
using System;
using System.Diagnostics;
using System.Text;
using WELSATRA.Common;
using WELSATRA.Data;
using WELSATRA.Data.BusinessObjects;

namespace WELSATRA.Service
{
    internal class EventLogger
    {
        public int AccountPK { get; protected set; }
        public bool ConsoleMode { get; protected set; }

        private readonly StringBuilder _messageQueue = new StringBuilder();
        /// <summary>
        /// Static, so database writes from every EventLogger instance are serialized, not just
        /// those within one instance.
        /// </summary>
        private static object _myLock = new object();

        public EventLogger()
        {
        }

        public EventLogger(int accountPK, bool consoleMode)
        {
            this.AccountPK = accountPK;
            this.ConsoleMode = consoleMode;
        }

        public string GetMessageFromQueue()
        {
            return _messageQueue.ToString();
        }

        public void LogEvent(string message, EventLogEntryType type)
        {
            // An AccountPK of 0, as the parameterless constructor leaves it, means no database row
            // is written.
            if (this.AccountPK != 0)
            {
                WriteToData(message, type);
            }
            // Console output is skipped while the queue holds text, since LogMessage already
            // echoes queued messages in console mode.
            if (this.ConsoleMode && _messageQueue.Length == 0)
            {
                WriteToConsole(message + Environment.NewLine);
            }
            WriteToEventLog(message, type);
        }

        public void LogMessage(string message, bool clearQueue = false)
        {
            if (clearQueue)
            {
                _messageQueue.Clear();
            }
            _messageQueue.AppendLine(message);
            if (this.ConsoleMode)
            {
                WriteToConsole(message);
            }
        }

        private static void WriteToConsole(string message)
        {
            Console.WriteLine(message);
        }

        private void WriteToData(string message, EventLogEntryType type)
        {
            lock (_myLock)
            {
                using (var logBO = new LogBusinessObject())
                {
                    var log = LogBusinessObject.NewLog();
                    log.AccountFK = this.AccountPK;
                    // Stores the entry type's numeric value, for example Error as 1 and Warning as
                    // 2.
                    log.LogType = Convert.ToInt16(type);
                    log.Results = message;
                    logBO.SaveLog(log);
                }
            }
        }

        private static void WriteToEventLog(string message, EventLogEntryType type)
        {
            using (var el = new EventLog("Application"))
            {
                el.Source = AssemblyInfoHelper.Product;
                el.WriteEntry(message, type);
            }
        }

    }
}
