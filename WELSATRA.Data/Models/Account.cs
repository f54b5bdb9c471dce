/*
 * Entity for one row of the Accounts set in welsatraEntities. It holds a URL and search text,
 * timing values in seconds and days, SMTP and e-mail settings, an inactive flag and audit times,
 * and it owns its Log rows through Logs.
 */
using System;
using System.Collections.Generic;

namespace WELSATRA.Data.Models
{
    public class Account
    {
        public int AccountPK { get; set; }
        public string Description { get; set; }
        public string URL { get; set; }
        public string SearchFor { get; set; }
        /// <summary>
        /// Both short fields hold at most 32767.
        /// </summary>
        public short TimeoutAfterSeconds { get; set; }
        public short PurgeLogAfterDays { get; set; }
        public bool Inactive { get; set; }
        public string SmtpServer { get; set; }
        public int SmtpPort { get; set; }
        public string SmtpUserName { get; set; }
        public string SmtpPassword { get; set; }
        public bool SmtpEnableSsl { get; set; }
        public string EmailFrom { get; set; }
        public string EmailTo { get; set; }
        public string EmailBcc { get; set; }
        public string EmailCc { get; set; }
        public string EmailSubject { get; set; }
        public bool SendNotificationSuccess { get; set; }
        public int CheckEverySeconds { get; set; }
        public int RetryAfterSeconds { get; set; }
        public Nullable<System.DateTime> AddedOn { get; set; }
        public Nullable<System.DateTime> UpdatedOn { get; set; }
    
        /// <summary>
        /// Being virtual lets Entity Framework lazy-load the logs through a proxy.
        /// </summary>
        public virtual ICollection<Log> Logs { get; set; }

        public Account()
        {
            // Starting with an empty set lets Count and enumeration on a new account work before
            // any log exists.
            this.Logs = new HashSet<Log>();
        }
    }
}
