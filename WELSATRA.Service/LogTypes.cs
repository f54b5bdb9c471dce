using System.Diagnostics;

namespace WELSATRA.Service
{
    /// <summary>
    /// Log types that WELSATRAAccount.Execute writes for the outcome of a check.
    /// </summary>
    public static class LogTypes
    {
        public const short SCHEDULE_LASTRUNERROR = (short)EventLogEntryType.FailureAudit;
        public const short SCHEDULE_LASTRUNSUCCESS = (short)EventLogEntryType.SuccessAudit;
    }
}
