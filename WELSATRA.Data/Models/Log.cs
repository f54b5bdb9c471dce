/*
 * Entity for one Logs row, tied to its Account by AccountFK. LogType holds the raw short that
 * LogModel.GetLogType turns into the enum.
 */
using System;

namespace WELSATRA.Data.Models
{
    public class Log
    {
        public int LogPK { get; set; }
        public int AccountFK { get; set; }
        public Nullable<System.DateTime> AddedOn { get; set; }
        public Nullable<short> LogType { get; set; }
        public string Results { get; set; }
    
        public virtual Account Account { get; set; }
    }
}
