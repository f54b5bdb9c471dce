/*
 * Reads, saves and deletes Log rows through the base class's _db context and projects them into
 * LogModel rows. As with accounts, a LogPK of zero means insert with an AddedOn stamp, and any
 * other key copies the incoming values onto the stored row. Each save or delete commits with its
 * own SaveChanges call. GetAllLogs builds a deferred, newest-first query for one account, whose
 * result can be passed to GetLogList.
 */
using System.Collections.Generic;
using System.Linq;
using WELSATRA.Data.Models;

namespace WELSATRA.Data.BusinessObjects
{
    public class LogBusinessObject : BaseBusinessObject
    {
        #region Constructors

        public LogBusinessObject()
            : base()
        {
        }

        public LogBusinessObject(welsatraEntities we)
            : base(we)
        {
        }

        #endregion

        #region Delete

        public void DeleteLog(int? logPK)
        {
            Log l = GetLog(logPK);

            _db.Logs.Remove(l);
            _db.SaveChanges();
        }

        #endregion

        #region Get

        public Log GetLog(int? logPK)
        {
            // Returns null when no log has this key, including when logPK is null.
            Log log = _db.Logs.Where(l => l.LogPK ==
                logPK).FirstOrDefault();

            return log;
        }

        #endregion

        #region Get Log Enumerable

        public static IEnumerable<LogModel> GetLogList(
            IEnumerable<Log> ieLogs)
        {
            // Deferred like the account list. Each log's Account must be loaded or lazily loadable
            // to read its Description.
            IEnumerable<LogModel> model = ieLogs.ToList().
                Select(l =>
                {
                    return new LogModel
                    {
                        LogPK = l.LogPK,
                        AccountFK = l.AccountFK,
                        AccountDescription = l.Account.Description,
                        AddedOn = l.AddedOn,
                        LogType = LogModel.GetLogType(l.LogType),
                        Results = l.Results
                    };
                });

            return model;
        }

        public IEnumerable<Log> GetAllLogs(int? accountPK)
        {
            // Newest first. Logs with the same AddedOn are ordered by higher LogPK first, which
            // keeps the order fixed. A null accountPK matches nothing.
            IEnumerable<Log> ieLogs = _db.Logs.
                Where(l => l.AccountFK == accountPK).
                OrderByDescending(l => l.AddedOn).
                ThenByDescending(l => l.LogPK);

            return ieLogs;
        }

        #endregion

        #region New

        public static Log NewLog()
        {
            Log a = new Log();

            return a;
        }

        #endregion

        #region Save

        public void SaveLog(Log l)
        {
            if (l.LogPK == 0)
            {
                TrimAllStrings(l);
                l.AddedOn = GetCurrentDateTime();
                _db.Logs.Add(l);
            }
            else
            {
                Log copy = GetLog(l.LogPK);
                // LogPK is excluded so the stored key is kept. Unlike accounts, no update time is
                // stamped.
                UpdateProperties(copy, l, new[] { "LogPK" });
            }

            _db.SaveChanges();
        }

        #endregion
    }
}
