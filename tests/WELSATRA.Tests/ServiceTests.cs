/*
 * Exercises the monitoring service against a fresh SQLite database. Accounts are seeded through
 * the Database helper, while a local Site serves the page to check and an SmtpSink receives the
 * mails. The assertions then read back the logs the service wrote. WELSATRAAccounts loads the
 * accounts to run, and Execute makes one console pass over them. WELSATRAAccount instances are
 * also driven directly through Start, Stop, Pause, Continue and Shutdown to check their timing,
 * and Run starts the service executable under mono as a separate process to check its command-line
 * modes. The "database" collection keeps these tests from running in parallel with the UI tests,
 * which use the same database file.
 */
using System;
using System.Diagnostics;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using CommandLine;
using WELSATRA.Data.BusinessObjects;
using WELSATRA.Data.Models;
using WELSATRA.Service;
using Xunit;

namespace WELSATRA.Tests
{
    [Collection("database")]
    public class ServiceTests
    {
        /// <summary>
        /// Reads every log of one account through the business object. The assertions rely on
        /// GetAllLogs putting the newest entry first, as the positive time gaps checked later show.
        /// </summary>
        private static Log[] Logs(int accountPK)
        {
            using (var bo = new LogBusinessObject())
                return bo.GetAllLogs(accountPK).ToArray();
        }

        [Fact]
        public void ConsoleCheckLogsMailsAndPurges()
        {
            // Starts from an empty database, so the logs and mails counted below come only from
            // this test.
            Database.Fresh();
            using (var site = new Site("<html>Hello Monitor OK</html>"))
            using (var smtp = new SmtpSink())
            {
                // Points an account's mail settings at the local sink. Good, Bad and Quiet all
                // share it, so every mail the pass sends ends up in smtp.Mails.
                Action<Account> mail = a => { a.SmtpServer = "127.0.0.1"; a.SmtpPort = smtp.Port; a.EmailFrom = "mon@example.com"; a.EmailTo = "ops@example.com"; };
                // Good must find "monitor ok" in a page that says "Monitor OK", so the search is
                // expected to ignore case. It also asks for a mail on success and keeps logs for
                // two days.
                var good = Database.AddAccount("Good", site.Url, a => { a.SearchFor = "monitor ok"; mail(a); a.SendNotificationSuccess = true; a.PurgeLogAfterDays = 2; });
                // Bad searches for text the page lacks, so its check fails and mails a failure.
                // Quiet has no search and no success mail, so it passes silently.
                var bad = Database.AddAccount("Bad", site.Url, a => { a.SearchFor = "missing"; mail(a); });
                var quiet = Database.AddAccount("Quiet", site.Url, mail);
                Database.AddAccount("Inactive", site.Url, a => a.Inactive = true);
                using (var bo = new LogBusinessObject())
                {
                    // Seeds one entry, then reloads it and saves it again dated three days back.
                    // That puts it past Good's two-day purge limit, so the pass must delete
                    // exactly this one.
                    bo.SaveLog(new Log { AccountFK = good.AccountPK, LogType = 8, Results = "old" });
                    var old = bo.GetAllLogs(good.AccountPK).Single();
                    old.AddedOn = DateTime.Now.AddDays(-3);
                    bo.SaveLog(old);
                }

                // One console pass over the accounts selected without a name. The inactive account
                // is left out, as the next test shows for the selection.
                new WELSATRAAccounts(null, true).Execute();

                // Newest first: the pass writes a type 8 result above a type 4 entry, and the
                // backdated type 8 entry is gone.
                Assert.Equal(new short?[] { 8, 4 }, Logs(good.AccountPK).Select(l => l.LogType));
                // The purge count is reported in the newest result entry.
                Assert.Contains("Account Logs Deleted: 1", Logs(good.AccountPK)[0].Results);
                // The failing check logs type 16 where a pass logs 8.
                Assert.Equal(new short?[] { 16, 4 }, Logs(bad.AccountPK).Select(l => l.LogType));
                Assert.Contains("Search For 'missing': Not Found", Logs(bad.AccountPK)[0].Results);
                Assert.Equal(new short?[] { 8, 4 }, Logs(quiet.AccountPK).Select(l => l.LogType));
                // Gives the sink time to take in the mails before they are counted.
                Thread.Sleep(500);
                // Two mails: Good's success mail and Bad's failure mail. Quiet, which passes
                // without asking for a success mail, sends none.
                Assert.Equal(2, smtp.Mails.Count);
                Assert.Contains(smtp.Mails, m => m.Contains("Subject: Website Monitor Completed: Good") && m.Contains("ops@example.com"));
                Assert.Contains(smtp.Mails, m => m.Contains("Subject: Website Monitor Failed: Bad"));
            }
        }

        [Fact]
        public void OneAccountByNameAndInvalidSettingsAreLeftOut()
        {
            Database.Fresh();
            // Each account is kept out of the default selection for a different reason: it is
            // inactive, its URL is empty, or it checks every 14 seconds, one below the 15 the
            // validation test accepts.
            var inactive = Database.AddAccount("Inactive", "http://127.0.0.1:9/", a => a.Inactive = true);
            var noUrl = Database.AddAccount("No URL", "", null);
            var tooOften = Database.AddAccount("Too often", "http://127.0.0.1:9/", a => a.CheckEverySeconds = 14);

            // Naming an account selects it even when it is inactive.
            Assert.Equal(new[] { inactive.AccountPK }, new WELSATRAAccounts("Inactive", true).Select(a => a.AccountPK));
            // Without a name, none of the three qualifies. Loading also logs one entry for each
            // account with invalid settings, which the lines below read.
            Assert.Empty(new WELSATRAAccounts(null, true));
            Assert.Contains("Invalid Settings: URL.", Logs(noUrl.AccountPK).Single().Results);
            // The invalid-settings entry carries the Error event type as its log type.
            Assert.Equal((short)EventLogEntryType.Error, Logs(tooOften.AccountPK).Single().LogType);
            Assert.Contains("Invalid Settings: Check Every Seconds.", Logs(tooOften.AccountPK).Single().Results);
        }

        [Fact]
        public void ValidateAccountSettingKeepsEachLimit()
        {
            // Builds an account that validates, applies one change and returns whether it still
            // validates, so each assertion below tests a single limit on its own.
            Func<Action<WELSATRAAccount>, bool> valid = change =>
            {
                // The baseline sits on the accepted edges: a 5-second timeout, a 15-second check
                // and an 86400-second (one day) retry. Each false case below moves one step past
                // an edge, for example timeout 5 to 4 or retry 86400 to 86401.
                var a = new WELSATRAAccount(0, true) { AccountDescription = "A", AccountURL = "http://x/", AccountTimeoutAfterSeconds = 5, ScheduleCheckEverySeconds = 15, ScheduleRetryAfterSeconds = 86400 };
                change(a);
                return a.ValidateAccountSetting();
            };
            Assert.True(valid(a => { }));
            // A description of only blanks counts as missing.
            Assert.False(valid(a => a.AccountDescription = " "));
            Assert.False(valid(a => a.AccountTimeoutAfterSeconds = 4));
            Assert.False(valid(a => a.PurgeLogAfterDays = -1));
            Assert.False(valid(a => a.ScheduleRetryAfterSeconds = 86401));
        }

        [Fact]
        public void ScheduleRunsEveryCheckAndRetriesAfterAFailure()
        {
            Database.Fresh();
            using (var site = new Site("up"))
            {
                // Up passes and should run every 2 seconds. Its start time, today's midnight, has
                // already gone by when the test runs.
                var up = new WELSATRAAccount(Database.AddAccount("Up", site.Url).AccountPK, true) { AccountURL = site.Url, AccountTimeoutAfterSeconds = 5, ScheduleCheckEverySeconds = 2, ScheduleRetryAfterSeconds = 60, ScheduleStartRunAt = DateTime.Today };
                // Down fails its search, so after each failure it should wait its 1-second retry,
                // not its one-day check interval. The gap asserted below tells which one applied.
                var down = new WELSATRAAccount(Database.AddAccount("Down", site.Url).AccountPK, true) { AccountURL = site.Url, AccountSearchFor = "down", AccountTimeoutAfterSeconds = 5, ScheduleCheckEverySeconds = 86400, ScheduleRetryAfterSeconds = 1, ScheduleStartRunAt = DateTime.Today };
                up.Start();
                down.Start();
                // Stopped right after a run has logged, so that no abort lands in a database write.
                Ui.Pump(() => Logs(down.AccountPK).Count(l => l.LogType == 16) >= 3, 10);
                down.Stop();
                Ui.Pump(() => Logs(up.AccountPK).Count(l => l.LogType == 8) >= 3, 10);
                // Pause, not Stop, so that Continue can resume this same instance later.
                up.Pause();
                var failed = Logs(down.AccountPK).Where(l => l.LogType == 16).Select(l => l.AddedOn.Value).ToArray();
                var passed = Logs(up.AccountPK).Where(l => l.LogType == 8).Select(l => l.AddedOn.Value).ToArray();
                // Newest first: the last two failures must be about the 1-second retry apart, and
                // the last two passes about the 2-second interval apart. Each range leaves room
                // for the time a run takes.
                Assert.InRange((failed[0] - failed[1]).TotalSeconds, 0.9, 3);
                Assert.InRange((passed[0] - passed[1]).TotalSeconds, 1.5, 3);
                // Counts the passes at the pause, so that the wait below proves a new run came
                // after Continue.
                int runs = passed.Length;

                up.Continue();
                Ui.Pump(() => Logs(up.AccountPK).Count(l => l.LogType == 8) > runs, 5);
                up.Shutdown();
                Assert.True(Logs(up.AccountPK).Count(l => l.LogType == 8) > runs);
                // Type 4 entries, newest first, record the life cycle in reverse order. "Shutting
                // Down" is two words, so it is rebuilt from its first word, while the other
                // entries keep only their first word.
                Assert.Equal(new[] { "Shutting Down", "Continuing", "Pausing", "Starting" }, Logs(up.AccountPK).Where(l => l.LogType == 4).Select(l => l.Results.Split(' ')[0] == "Shutting" ? "Shutting Down" : l.Results.Split(' ')[0]).ToArray());
            }
        }

        [Fact]
        public void MaintenanceCompactsAndKeepsTheData()
        {
            Database.Fresh();
            var account = Database.AddAccount("Kept", "http://127.0.0.1:9/");
            Database.AddLog(account.AccountPK, 4, "kept");
            // Writes 1,000,000 bytes into a throwaway table and drops it. The write-ahead log is
            // then checkpointed into the main file, so the file size taken next includes free
            // space that maintenance can give back.
            Database.Query("CREATE TABLE Waste (Data BLOB); INSERT INTO Waste VALUES (zeroblob(1000000)); DROP TABLE Waste; PRAGMA wal_checkpoint");
            long before = new FileInfo(Database.File).Length;

            string output;
            using (var held = new SQLiteConnection("Data Source=" + Database.File)) // as the UI holds one while it runs maintenance
            {
                held.Open();
                // Maintenance runs in a child process while this connection stays open. A log
                // added on the held connection afterwards must still land in the database.
                output = Run("--maintenance --pause");
                Database.AddLog(account.AccountPK, 4, "after");
            }

            Assert.Contains("Website Monitor database maintenance completed.", output);
            // The file must be smaller, leave no .tmp file beside it and pass SQLite's integrity
            // check.
            Assert.True(new FileInfo(Database.File).Length < before);
            Assert.False(File.Exists(Database.File + ".tmp"));
            Assert.Equal("ok", Database.Query("PRAGMA integrity_check"));
            using (var bo = new AccountBusinessObject())
                Assert.Equal("kept,after", string.Join(",", bo.GetAccount("Kept").Logs.Select(l => l.Results)));
        }

        [Fact]
        public void OptionsParseTheCommandLine()
        {
            var options = new Options();
            // -p sets the same flag as --pause, and the quoted "A B" arrives as one value.
            Assert.True(Parser.Default.ParseArguments(new[] { "--console", "--account", "A B", "-p" }, options));
            Assert.True(options.ConsoleMode && options.Pause);
            Assert.Equal("A B", options.AccountDescription);
            // An unknown option makes parsing return false.
            Assert.False(Parser.Default.ParseArguments(new[] { "--console", "--unknown" }, new Options()));
            Assert.Contains("Copyright (C) 2026 Example Software", new Options().GetUsage());
        }

        private static string Run(string arguments)
        {
            // Runs the service executable by a relative path under mono, with all three standard
            // streams redirected.
            var info = new ProcessStartInfo("mono", "welsatra.service.exe " + arguments) { RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = true, UseShellExecute = false };
            using (var process = Process.Start(info))
            {
                // Gives the process one character of input and then end of input, so a console
                // read returns instead of waiting.
                process.StandardInput.Write("x");
                process.StandardInput.Close();
                // Output and errors are joined, so callers can search either one.
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                // Commands that report failure still exit with 0, as the next test shows. The
                // outcome is read only from the text.
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }

        [Fact]
        public void ServiceControlCommandsGiveTheirAnswers()
        {
            // In the environment these tests run in, install, start and restart report failure,
            // while uninstall and stop report success.
            Assert.Contains("Website Monitor installation failed.", Run("--install --pause"));
            Assert.Contains("Website Monitor was uninstalled successfully.", Run("--uninstall"));
            Assert.Contains("Website Monitor start failed.", Run("--start"));
            Assert.Contains("Website Monitor was stopped successfully.", Run("--stop"));
            Assert.Contains("Website Monitor restart failed.", Run("--restart"));
            Assert.Contains("Website Monitor 2.3.0.0", Run("--help"));
        }
    }
}
