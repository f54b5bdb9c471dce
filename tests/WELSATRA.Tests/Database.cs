using System;
using System.IO;
using WELSATRA.Common;
using WELSATRA.Data.BusinessObjects;
using WELSATRA.Data.Models;
using WELSATRA.Migration;

namespace WELSATRA.Tests
{
    /// <summary>A fresh, migrated database in the shared data folder, as the programs start it.</summary>
    public static class Database
    {
        public static string File => Path.Combine(AssemblyInfoHelper.CommonDataPath, "welsatra.sdf");

        public static void Fresh()
        {
            AppDomain.CurrentDomain.SetData("DataDirectory", AssemblyInfoHelper.CommonDataPath);
            System.IO.File.Delete(File);
            DbManager.CreateDatabase("welsatraConnectionString");
            DbManager.MigrateUp("welsatraConnectionString");
        }

        public static Account AddAccount(string description, string url, Action<Account> change = null)
        {
            var account = AccountBusinessObject.NewAccount();
            account.Description = description;
            account.URL = url;
            change?.Invoke(account);
            using (var bo = new AccountBusinessObject())
            {
                bo.SaveAccount(account);
            }
            return account;
        }
    }
}
