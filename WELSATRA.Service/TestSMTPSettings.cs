/*
 * Checks an account's SMTP settings by sending one test email with the account's server, port,
 * credentials and SSL flag. It runs as a single progress step reported at 50%, followed by an
 * appended Passed once Send returns. Any exception becomes a Failed result carrying the innermost
 * exception message. The finally block stamps completion and returns the TestResult as the worker
 * result.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Mail;
using WELSATRA.Data.Models;

namespace WELSATRA.Service
{
    public class TestSMTPSettings : BaseSettingsTest
    {
        public TestSMTPSettings()
            : base()
        {
            // With one step, GetPercentProgress(1) is truncate(1/2*100) = 50.
            MaximumOnDoWorkSteps = 1;
            TestName = "SMTP Settings Test";
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            ReportProgress(0, GetTestStarted());
            this.TestResult = new TestResult();
            var account = (Account)e.Argument;
            try
            {
                //Test SMTP server connectivity and sending an email

                string emailTo = String.IsNullOrWhiteSpace(account.EmailTo) ? account.EmailFrom : account.EmailTo;
                // A blank EmailTo falls back to EmailFrom, so the test mail goes to the sender
                // address.
                ReportProgress(GetPercentProgress(1), $"Sending Email to {emailTo}...");
                if (CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                using (SmtpClient sc = new SmtpClient())
                {
                    sc.Host = account.SmtpServer;
                    sc.Port = account.SmtpPort;
                    sc.Credentials = new NetworkCredential(account.SmtpUserName, account.SmtpPassword);
                    sc.EnableSsl = account.SmtpEnableSsl;

                    using (MailMessage msg = new MailMessage())
                    {
                        msg.From = new MailAddress(account.EmailFrom);
                        msg.To.Add(emailTo);
                        msg.Subject = "WELSATRA Service SMTP Settings Test";
                        msg.Body = $"Test email generated on {DateTime.Now.ToLongDateString()} at {DateTime.Now.ToLongTimeString()}.";
                        // Send blocks until the server accepts or rejects the message; a rejection
                        // throws into the catch below.
                        sc.Send(msg);
                        ReportProgress(GetPercentProgress(1), new UserState("Passed", true));
                    }
                }
                TestPassed();
            }
            catch (Exception ex)
            {
                while (ex.InnerException != null) { ex = ex.InnerException; }
                TestFailed(ex.Message);
            }
            finally
            {
                this.TestResult.ProcessCompleted = DateTime.Now;
                e.Result = this.TestResult;
                // Only a passing run reports 100% completion.
                if (this.TestResult.Status == TestStatus.Passed)
                {
                    ReportProgress(100, GetTestCompleted());
                }
            }
        }
    }
}
