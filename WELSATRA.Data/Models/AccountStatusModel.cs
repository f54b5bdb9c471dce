/*
 * Display row built by GetAccountStatusList: an account's key, description and active state, plus
 * the time and result of its latest log.
 */
using System;

namespace WELSATRA.Data.Models
{
    public class AccountStatusModel
    {
        public int AccountPK { get; set; }
        public string Description { get; set; }
        public AccountStatus Status { get; set; }
        public DateTime? LastRun { get; set; }
        public LogType LastResult { get; set; }
        public DateTime? StartRunAt { get; set; }

        public static AccountStatus GetAccountStatus(bool? inactive)
        {
            // Both null and false map to Active; only true maps to Inactive.
            if (inactive != true)
            {
                return AccountStatus.Active;
            }

            return AccountStatus.Inactive;
        }
    }

    public enum AccountStatus
    {
        Active = 0,
        Inactive = 1
    }
}
