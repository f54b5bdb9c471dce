/*
 * Display row for one log, with a mapping from the stored short code to the LogType enum.
 * GetLogList fills it, and GetAccountStatusList reuses the mapping for an account's last result.
 */
using System;

namespace WELSATRA.Data.Models
{
    public class LogModel
    {
        public int LogPK { get; set; }
        public int AccountFK { get; set; }
        public string AccountDescription { get; set; }
        public DateTime? AddedOn { get; set; }
        public LogType LogType { get; set; }
        public string Results { get; set; }

        public static LogType GetLogType(short? logType)
        {
            // Only the four exact codes match. A null, 0, an unlisted number, or a combination
            // such as 5 (1 plus 4) all fall through to Unknown.
            switch (logType)
            {
                #region Error

                case (short)LogType.Error:
                    return LogType.Error;

                #endregion

                #region Information

                case (short)LogType.Information:
                    return LogType.Information;

                #endregion

                #region Success

                case (short)LogType.Success:
                    return LogType.Success;

                #endregion

                #region Failure

                case (short)LogType.Failure:
                    return LogType.Failure;

                #endregion
            }

            return LogType.Unknown;
        }
    }

    /// <summary>
    /// The non-zero values are single bits 1, 4, 8 and 16, but GetLogType treats them as exact
    /// codes, not flags.
    /// </summary>
    public enum LogType
    {
        Unknown = 0,
        Error = 0x01,
        Information = 0x04,
        Success = 0x08,
        Failure = 0x10
    }
}
