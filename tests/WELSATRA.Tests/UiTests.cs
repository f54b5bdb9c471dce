/*
 * Drives the Windows Forms screens of the monitor against the same fresh database the service
 * tests use. Forms are created and shown on the test thread, and controls and menu items are
 * reached by their field names through the Ui helper. Message boxes and modal dialogs are handled
 * in advance with Ui.Answer and Ui.When, because a modal window blocks the call that shows it
 * until it closes. Ui.Pump runs the message loop until a condition holds; that is how the tests
 * wait for forms to open, background work to end and saved rows to appear. Two tests start the
 * service from the UI and end it afterwards with pkill.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using WELSATRA.Data.BusinessObjects;
using WELSATRA.Data.Models;
using WELSATRA.UI;
using WELSATRA.UI.Forms;
using Xunit;

namespace WELSATRA.Tests
{
    [Collection("database")]
    public class UiTests
    {
        /// <summary>
        /// Waits until a visible form of the given type exists and returns the first one. Hidden
        /// forms are skipped, so a form from an earlier step that was only hidden is never
        /// returned.
        /// </summary>
        private static T Open<T>() where T : Form
        {
            Ui.Pump(() => Application.OpenForms.OfType<T>().Any(f => f.Visible), 10);
            return Application.OpenForms.OfType<T>().First(f => f.Visible);
        }

        /// <summary>
        /// Sets a DevExpress editor's value by its field name; validation on save reads that value.
        /// </summary>
        private static void Edit(Form form, string field, object value)
        {
            Ui.Field<BaseEdit>(form, field).EditValue = value;
        }

        /// <summary>
        /// Reads an account straight from the database by description. The tests treat null as "not
        /// saved".
        /// </summary>
        private static Account Saved(string description)
        {
            using (var bo = new AccountBusinessObject())
                return bo.GetAccount(description);
        }

        /// <summary>
        /// Copies the list first, because disposing a form removes it from OpenForms while the loop
        /// would still be walking it.
        /// </summary>
        private static void CloseAll()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
        }

        [Fact]
        public void AccountListShowsTheAccounts()
        {
            Database.Fresh();
            using (var list = new AccountList())
            {
                Assert.Equal("Website Monitor - Example Software", list.Text);
                // With no account listed, the items that need a selected account start disabled.
                Assert.All(Ui.Items(list).Where(i => new[] { "iEdit", "iDelete", "iLogs" }.Contains(i.Name)), i => Assert.False(i.Enabled));

                var account = Database.AddAccount("Site", "http://127.0.0.1:9/");
                Database.AddLog(account.AccountPK, 16, "failed");
                // Refresh picks up the account and log added outside the form.
                Ui.Click(list, "iRefresh");

                var row = (AccountStatusModel)Ui.Field<GridView>(list, "grvMain").GetRow(0);
                Assert.Equal("Site", row.Description);
                Assert.Equal(AccountStatus.Active, row.Status);
                // A logged type 16 shows as LogType.Failure in the last-result column.
                Assert.Equal(LogType.Failure, row.LastResult);
                Assert.True(Ui.Items(list).First(i => i.Name == "iEdit").Enabled);
            }
        }

        [Fact]
        public void NewAndEditAccountSaveValidateAndAskOnClose()
        {
            Database.Fresh();
            var list = new AccountList();
            list.Show();
            Ui.Click(list, "iNew");
            var form = Open<AccountMaintenance>();
            // A new account starts with a 600-second check interval.
            Assert.Equal(600m, Convert.ToDecimal(Ui.Field<BaseEdit>(form, "spnCheckEverySeconds").EditValue));
            Edit(form, "txtURL", "http://127.0.0.1:9/");
            // Saving without a description sets an error on the form and leaves it open.
            Ui.Click(form, "iSave");
            Assert.True(Ui.Field<DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider>(form, "dxErrorProvider").HasErrors);
            Assert.True(form.Visible);

            Edit(form, "txtDescription", "New site");
            Edit(form, "spnTimeoutAfterSeconds", 7m);
            Ui.Click(form, "iSave");
            // A valid save hides the form once the account is stored, and the list then shows one
            // row.
            Ui.Pump(() => !form.Visible);
            Assert.Equal(7, Saved("New site").TimeoutAfterSeconds);
            Assert.Equal(1, Ui.Field<GridView>(list, "grvMain").RowCount);

            // Finds the inner DataGridView among the list's child controls and raises its
            // protected OnCellDoubleClick by reflection for column 0, row 0. That must open the
            // first account for editing.
            var grid = Ui.Controls(Ui.Field<Control>(list, "grdAccountList")).OfType<DataGridView>().First();
            Ui.Pump(() => grid.Rows.Count > 0);
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 0) });
            form = Open<AccountMaintenance>();
            Assert.Equal("New site", Ui.Field<BaseEdit>(form, "txtDescription").EditValue);

            Edit(form, "txtDescription", "Discarded");
            var asked = new List<string>();
            // Answering Cancel to the close question keeps the form open; answering No closes it
            // and drops the edit, so "New site" is still saved. The list collects what each
            // question reports, "Close" both times.
            Ui.Answer("Cancel", asked);
            form.Close();
            Assert.True(form.Visible);
            Ui.Answer("No", asked);
            form.Close();
            Assert.Equal(new[] { "Close", "Close" }, asked);
            Assert.NotNull(Saved("New site"));

            Ui.Click(list, "iEdit");
            form = Open<AccountMaintenance>();
            Edit(form, "txtDescription", "");
            // A Yes answer saves on close, but only when the form validates.
            Ui.Answer("Yes");
            form.Close();
            Assert.True(form.Visible); // not valid: the form and its edits stay
            Edit(form, "txtDescription", "Renamed");
            Ui.Answer("Yes");
            form.Close();
            // Waits until the renamed account can be read back.
            Ui.Pump(() => Saved("Renamed") != null);
            Assert.NotNull(Saved("Renamed"));
            // The list was shown without a using block, so it and any forms left open are disposed
            // here.
            CloseAll();
        }

        [Fact]
        public void DeleteAccountAsksFirst()
        {
            Database.Fresh();
            var account = Database.AddAccount("Doomed", "http://127.0.0.1:9/");
            Database.AddLog(account.AccountPK, 4, "log");
            using (var list = new AccountList())
            {
                list.Show();
                var view = Ui.Field<GridView>(list, "grvMain");
                view.FocusedRowHandle = -1; // a group row: no account to delete, edit or list
                // Each of these items must do nothing while no account row is focused; the account
                // is found still saved below.
                foreach (var item in new[] { "iDelete", "iEdit", "iLogs" })
                    Ui.Click(list, item);
                view.FocusedRowHandle = 0;
                Ui.Answer("No");
                // Declining the confirmation keeps the account.
                Ui.Click(list, "iDelete");
                Assert.NotNull(Saved("Doomed"));
                Ui.Answer("Yes");
                Ui.Click(list, "iDelete");
                Assert.Null(Saved("Doomed"));
                // Deleting an account also removes its log, and the grid drops the row.
                Assert.Equal(0L, Database.Query("SELECT count(*) FROM Log"));
                Assert.Equal(0, Ui.Field<GridView>(list, "grvMain").RowCount);
            }
        }

        [Fact]
        public void AccountLogsListDeleteAndRefresh()
        {
            Database.Fresh();
            var account = Database.AddAccount("Logged", "http://127.0.0.1:9/");
            Database.AddLog(account.AccountPK, 8, "older");
            Database.AddLog(account.AccountPK, 16, "newer");
            using (var list = new AccountList())
            {
                list.Show();
                Ui.Click(list, "iLogs");
                var logs = Open<LogList>();
                var view = Ui.Field<GridView>(logs, "grvMain");
                // Logs show newest first.
                Assert.Equal(new[] { "newer", "older" }, Enumerable.Range(0, view.RowCount).Select(i => ((LogModel)view.GetRow(i)).Results));
                Assert.Equal(LogType.Failure, ((LogModel)view.GetRow(0)).LogType);

                view.FocusedRowHandle = -1; // a group row
                Ui.Click(logs, "iDelete");
                // Nothing is deleted while a group row is focused.
                Assert.Equal(2, view.RowCount);
                view.FocusedRowHandle = 0;
                Ui.Answer("Yes");
                // Confirming deletes the focused newest entry, leaving only "older".
                Ui.Click(logs, "iDelete");
                Assert.Equal("older", ((LogModel)view.GetRow(0)).Results);
                Assert.Equal(1, view.RowCount);

                Database.AddLog(account.AccountPK, 4, "added");
                // Refresh reloads the entry added outside the form, bringing the count back to 2.
                Ui.Click(logs, "iRefresh");
                Assert.Equal(2, view.RowCount);
                logs.Close();
            }
        }

        /// <summary>Clicks a button of the account form and reads the Process Status dialog it shows.</summary>
        private static (string[] lines, Color bar) RunDialog(Account account, string button, bool cancel = false)
        {
            // The handlers are registered before the button is clicked. The dialog is modal, so
            // the click returns only after the handler has read the lines and closed it.
            using (var form = new AccountMaintenance(account.AccountPK))
            {
                form.Show();
                string[] lines = null;
                Color bar = Color.Empty;
                // When the Process Status form appears, it presses Cancel at once if asked to. It
                // then waits for a Result, copies the detail lines and the bar's start color, and
                // closes the dialog.
                Ui.When(f => f is ProcessStatus, f =>
                {
                    if (cancel)
                        Ui.Field<Button>(f, "btnCancel").PerformClick();
                    Ui.When(g => g == f && ((ProcessStatus)g).Result != null, g =>
                    {
                        lines = Ui.Field<ListBox>(g, "lstProcessDetails").Items.Cast<object>().Select(o => o.ToString()).ToArray();
                        bar = Ui.Field<BaseEdit>(g, "progressBarControl").Properties.StartColor;
                        Ui.Field<Button>(g, "btnClose").PerformClick();
                    });
                });
                Ui.Field<Button>(form, button).PerformClick();
                return (lines, bar);
            }
        }

        [Fact]
        public void TestAccountSettingsShowsEachOutcome()
        {
            Database.Fresh();
            using (var site = new Site("Hello Monitor OK", 1000))
            {
                var passed = RunDialog(Database.AddAccount("Up", site.Url, a => a.SearchFor = "monitor ok"), "cmdTestAccountSettings");
                Assert.Contains("Testing URL...Passed", passed.lines);
                Assert.Contains("Testing Search For...Passed", passed.lines);
                Assert.Contains(passed.lines, l => l.StartsWith("Account Settings Test Completed at"));
                // The bar turns green for a pass, red for a failure and yellow for a cancel.
                Assert.Equal(Color.Green, passed.bar);

                var failed = RunDialog(Database.AddAccount("Down", site.Url, a => a.SearchFor = "absent"), "cmdTestAccountSettings");
                // The failure detail begins with a line break, so it is matched with NewLine in
                // front.
                Assert.Contains(Environment.NewLine + "Search For 'absent': Not Found", failed.lines);
                Assert.Equal(Color.Red, failed.bar);

                // Reloads the first account to run the same passing test again, this time
                // cancelled.
                var cancelled = RunDialog(Saved("Up"), "cmdTestAccountSettings", true);
                Assert.Contains(cancelled.lines, l => l.StartsWith("Account Settings Test Cancelled at"));
                Assert.Equal(Color.Yellow, cancelled.bar);
            }
        }

        [Fact]
        public void TestSmtpSettingsSendsATestMail()
        {
            Database.Fresh();
            using (var smtp = new SmtpSink())
            {
                // With no recipient set, the test mail goes to the sender's address, as the RCPT
                // TO check shows.
                var passed = RunDialog(Database.AddAccount("Mail", "http://x/", a => { a.SmtpServer = "127.0.0.1"; a.SmtpPort = smtp.Port; a.EmailFrom = "from@example.com"; a.EmailTo = ""; }), "cmdTestSmtpSettings");
                Assert.Contains("Sending Email to from@example.com...Passed", passed.lines);
                Assert.Contains(smtp.Mails, m => m.Contains("RCPT TO:<from@example.com>") && m.Contains("SMTP Settings Test"));
                Assert.Equal(Color.Green, passed.bar);

                // The send goes to the port Site.FreePort() supplies, fails there and turns the
                // bar red.
                var failed = RunDialog(Database.AddAccount("No server", "http://x/", a => { a.SmtpServer = "127.0.0.1"; a.SmtpPort = Site.FreePort(); a.EmailFrom = "from@example.com"; }), "cmdTestSmtpSettings");
                Assert.Equal(Color.Red, failed.bar);
            }
        }

        /// <summary>
        /// Wires a ProcessStatus dialog to the import worker: Cancel goes to the worker, and
        /// progress and completion go to the dialog. The worker starts before ShowDialog, and the
        /// When handler closes the dialog once a Result is set, so ShowDialog returns with the
        /// lines already captured.
        /// </summary>
        private static string[] Import(string folder)
        {
            string[] lines = null;
            using (var processStatus = new ProcessStatus())
            {
                using (var import = new ProcessImportAccountSettings())
                {
                    processStatus.Cancel += import.Cancel;
                    import.ProgressChanged += processStatus.ProgressChanged;
                    import.RunWorkerCompleted += processStatus.RunWorkerCompleted;
                    import.RunWorkerAsync(folder);
                }
                Ui.When(f => f == processStatus && processStatus.Result != null, f =>
                {
                    lines = Ui.Field<ListBox>(f, "lstProcessDetails").Items.Cast<object>().Select(o => o.ToString()).ToArray();
                    f.Close();
                });
                processStatus.ShowDialog();
            }
            return lines;
        }

        [Fact]
        public void ImportAccountsFromAPreviousInstallation()
        {
            Database.Fresh();
            Database.AddAccount("Existing", "http://kept/");
            string folder = Path.Combine(Path.GetTempPath(), "welsatra-import");
            Directory.CreateDirectory(folder);
            // An earlier installation's service config supplies the mail settings, and
            // websites.xml supplies the sites. The second site repeats an existing account name.
            File.WriteAllText(Path.Combine(folder, "WELSATRA.Service.exe.config"), "<configuration><system.net><mailSettings><smtp from=\"mon@example.com\"><network host=\"mail.example.com\" port=\"587\" userName=\"user\" password=\"secret\" /></smtp></mailSettings></system.net></configuration>");
            File.WriteAllText(Path.Combine(folder, "websites.xml"), "<websites><website sitename=\"Shop\" url=\"http://shop/\" searchfor=\"Buy\" notify=\"ops@example.com\" purgelogsafterdays=\"10\" checkeveryseconds=\"300\" onerrorcheckeveryseconds=\"30\" /><website sitename=\"Existing\" url=\"http://new/\" searchfor=\"\" notify=\"\" purgelogsafterdays=\"1\" checkeveryseconds=\"60\" onerrorcheckeveryseconds=\"60\" /></websites>");

            Assert.Contains("Creating Accounts...Passed", Import(folder));
            var shop = Saved("Shop");
            // Imported accounts are saved as inactive.
            Assert.True(shop.Inactive);
            // Each site attribute lands in one account field, and the mail server, login and
            // sender come from the config file.
            Assert.Equal(new object[] { "http://shop/", "Buy", "mail.example.com", 587, "user", "secret", "mon@example.com", "ops@example.com", (short)10, 300, 30 },
                new object[] { shop.URL, shop.SearchFor, shop.SmtpServer, shop.SmtpPort, shop.SmtpUserName, shop.SmtpPassword, shop.EmailFrom, shop.EmailTo, shop.PurgeLogAfterDays, shop.CheckEverySeconds, shop.RetryAfterSeconds });
            // An account whose name already exists keeps its own URL; the imported site is not
            // applied to it.
            Assert.Equal("http://kept/", Saved("Existing").URL);

            // A folder without the config file reports the full path it looked for.
            Assert.Contains(Environment.NewLine + "File Not Found: " + Path.Combine(folder, "missing", "WELSATRA.Service.exe.config"), Import(Path.Combine(folder, "missing")));
        }

        private static void KillService()
        {
            // Ends any service process started from the UI by matching its full command line, and
            // waits until pkill is done.
            Process.Start("pkill", "-f welsatra.service.exe").WaitForExit();
        }

        [Fact]
        public void RunNowChecksTheAccount()
        {
            Database.Fresh();
            using (var site = new Site("up"))
            using (var form = new AccountMaintenance(Database.AddAccount("Run \"me\"", site.Url).AccountPK))
            {
                // Sets the working directory to the folder holding the built executables, so that
                // relative paths resolve there.
                Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                form.Show();
                Ui.Click(form, "iRun");
                // Run Now makes the service check the account. Once a type 8 entry exists, the
                // service is ended and exactly one such entry is expected.
                Ui.Pump(() => (long)Database.Query("SELECT count(*) FROM Log WHERE LogType = 8") > 0, 30);
                KillService();
                Assert.Equal(1L, Database.Query("SELECT count(*) FROM Log WHERE LogType = 8"));
            }
        }

        [Fact]
        public void ServiceMenuMaintenanceAndCheckForUpdate()
        {
            Database.Fresh();
            Database.AddAccount("Kept", "http://127.0.0.1:9/");
            using (var list = new AccountList())
            {
                Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                list.Show();
                GC.Collect();
                GC.WaitForPendingFinalizers();
                DateTime written = File.GetLastWriteTime(Database.File);
                Ui.Click(list, "iMaintenance");
                // The wait tolerates the database file being briefly absent and ends once its
                // write time has changed.
                Ui.Pump(() => File.Exists(Database.File) && File.GetLastWriteTime(Database.File) != written, 30);
                KillService();
                Assert.NotEqual(written, File.GetLastWriteTime(Database.File));
                // The account must survive maintenance.
                Assert.NotNull(Saved("Kept"));

                Ui.Click(list, "iCheckForUpdate");
                // With no update server, the updater control's text says so.
                Assert.Equal("No update server is available.", Ui.Field<Control>(list, "automaticUpdater").Text);
            }
        }
    }
}
