/*
 * Checks the data layer against the shared migrated database. One test saves, edits, lists and
 * deletes accounts and logs through the business objects. One checks the reflection helpers that
 * copy and trim properties. One checks how event log type numbers map to LogType. The database
 * test starts from Database.Fresh, so it sees only the rows it adds itself. The xUnit collection
 * keeps it from running in parallel with the other tests of the "database" collection.
 */
using System;
using System.Linq;
using WELSATRA.Data.BusinessObjects;
using WELSATRA.Data.Models;
using Xunit;

namespace WELSATRA.Tests
{
    [Collection("database")]
    public class DataTests
    {
        [Fact]
        public void AccountsAndLogsAreSavedListedAndDeleted()
        {
            Database.Fresh();
            // The padded description and URL are expected back trimmed. A new account is expected
            // to have AddedOn set but no UpdatedOn until a later save.
            var a = Database.AddAccount("  Site  ", " http://x/ ");
            var b = Database.AddAccount("Other", "http://y/", x => x.Inactive = true);
            using (var bo = new AccountBusinessObject())
            {
                var saved = bo.GetAccount(a.AccountPK);
                Assert.Equal("Site", saved.Description);
                Assert.Equal("http://x/", saved.URL);
                Assert.NotNull(saved.AddedOn);
                Assert.Null(saved.UpdatedOn);
            }

            // A fresh object with only the key and a new description is saved over account a. The
            // test later expects the account to be found under the trimmed name "Renamed", with
            // UpdatedOn now set.
            var edit = AccountBusinessObject.NewAccount();
            edit.AccountPK = a.AccountPK;
            edit.Description = "Renamed ";
            using (var bo = new AccountBusinessObject())
                bo.SaveAccount(edit);

            using (var logBO = new LogBusinessObject())
            {
                logBO.SaveLog(new Log { AccountFK = a.AccountPK, LogType = 8, Results = "first" });
                logBO.SaveLog(new Log { AccountFK = a.AccountPK, LogType = 16, Results = "second" });
            }
            using (var logBO = new LogBusinessObject())
            {
                var logs = LogBusinessObject.GetLogList(logBO.GetAllLogs(a.AccountPK)).ToList();
                // Logs are expected newest first ("second" was saved last). Each log carries the
                // account's current description rather than the one it had when the log was saved.
                Assert.Equal(new[] { "second", "first" }, logs.Select(l => l.Results));
                Assert.All(logs, l => Assert.Equal("Renamed", l.AccountDescription));
                // Deleting logs[0], "second" of type 16, leaves "first" of type 8. The status list
                // below therefore expects Success as account a's last result, not the Failure that
                // type 16 maps to.
                logBO.DeleteLog(logs[0].LogPK);
            }

            using (var bo = new AccountBusinessObject())
            {
                var renamed = bo.GetAccount("Renamed");
                Assert.Equal(a.AccountPK, renamed.AccountPK);
                Assert.NotNull(renamed.UpdatedOn);
                // Account a is expected first and b second. Account b has no logs, so its last
                // result is expected to be Unknown and its LastRun null.
                var status = AccountBusinessObject.GetAccountStatusList(bo.GetAllAccounts()).ToList();
                Assert.Equal(AccountStatus.Active, status[0].Status);
                Assert.Equal(LogType.Success, status[0].LastResult);
                Assert.NotNull(status[0].LastRun);
                Assert.Equal(AccountStatus.Inactive, status[1].Status);
                Assert.Equal(LogType.Unknown, status[1].LastResult);
                Assert.Null(status[1].LastRun);
                // Only a counts as active, since b was saved with Inactive set.
                Assert.Equal(new[] { a.AccountPK }, bo.GetActiveAccounts().Select(x => x.AccountPK));

                bo.DeleteAccount(a.AccountPK);
            }
            using (var bo = new AccountBusinessObject())
            using (var logBO = new LogBusinessObject())
            {
                // Deleting the account is expected to remove its remaining log as well.
                Assert.Null(bo.GetAccount(a.AccountPK));
                Assert.Empty(logBO.GetAllLogs(a.AccountPK));
            }
        }

        private class Sample
        {
            public int Id { get; set; }
            public int? Count { get; set; }
            public bool Flag { get; set; }
            public DateTime? When { get; set; }
            public string Name { get; set; }
            public string Kept { get; set; }
            public long Big { get; set; }
        }

        [Fact]
        public void UpdatePropertiesAndTrimAllStringsFollowTheirRules()
        {
            var destination = new Sample { Id = 1, Count = 5, Flag = true, When = DateTime.Today, Name = "old", Kept = "kept", Big = 7 };
            // Id and Kept are in the skip list. The null Count and When must not overwrite 5 and
            // today, while the false Flag does. Name is expected trimmed to "new". Big is expected
            // to stay 7 although 9 is given, so a long property is not copied.
            BaseBusinessObject.UpdateProperties(destination, new Sample { Id = 2, Count = null, Flag = false, When = null, Name = "  new ", Kept = "no", Big = 9 }, new[] { "Id", "Kept" });
            Assert.Equal(1, destination.Id);
            Assert.Equal(5, destination.Count);
            Assert.False(destination.Flag);
            Assert.Equal(DateTime.Today, destination.When);
            Assert.Equal("new", destination.Name);
            Assert.Equal("kept", destination.Kept);
            Assert.Equal(7, destination.Big);

            var trimmed = new Sample { Name = " a ", Kept = " b " };
            // Kept is excluded from trimming, so it keeps its spaces while Name loses them.
            BaseBusinessObject.TrimAllStrings(trimmed, new[] { "Kept" });
            Assert.Equal("a", trimmed.Name);
            Assert.Equal(" b ", trimmed.Kept);
        }

        [Fact]
        public void GetLogTypeKnowsTheEventLogTypes()
        {
            // Only known event log type numbers map to a named LogType; 2 and null both fall to
            // Unknown.
            Assert.Equal(LogType.Failure, LogModel.GetLogType(16));
            Assert.Equal(LogType.Information, LogModel.GetLogType(4));
            Assert.Equal(LogType.Unknown, LogModel.GetLogType(2));
            Assert.Equal(LogType.Unknown, LogModel.GetLogType(null));
        }
    }
}
