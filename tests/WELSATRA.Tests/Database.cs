using System;
using System.Data.SQLite;
using System.IO;
using WELSATRA.Common;
using WELSATRA.Data.BusinessObjects;
using WELSATRA.Data.Models;
using WELSATRA.Migration;

namespace WELSATRA.Tests
{
    /// <summary>
    /// The database in the shared data folder, created and migrated up twice as the UI starts it
    /// (before any EF use: under the test host, EF hides the test's config from later look-ups),
    /// and emptied for each test.
    /// </summary>
    public static class Database
    {
        static Database()
        {
            AppDomain.CurrentDomain.SetData("DataDirectory", AssemblyInfoHelper.CommonDataPath);
            System.IO.File.Delete(File);
            for (int i = 0; i < 2; i++)
            {
                DbManager.CreateDatabase("welsatraConnectionString");
                DbManager.MigrateUp("welsatraConnectionString");
            }
        }

        public static string File => Path.Combine(AssemblyInfoHelper.CommonDataPath, "welsatra.sdf");

        public static object Query(string sql)
        {
            using (var connection = new SQLiteConnection("Data Source=" + File))
            {
                connection.Open();
                return new SQLiteCommand(sql, connection).ExecuteScalar();
            }
        }

        public static void Fresh()
        {
            Query("DELETE FROM Log; DELETE FROM Account");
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

        public static void AddLog(int accountPK, short logType, string results)
        {
            using (var bo = new LogBusinessObject())
            {
                bo.SaveLog(new Log { AccountFK = accountPK, LogType = logType, Results = results });
            }
        }
    }
}
