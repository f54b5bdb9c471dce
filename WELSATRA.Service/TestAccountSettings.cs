/*
 * Checks an account's web settings in two progress steps: it fetches the account URL, then looks
 * for the account's SearchFor text in the returned body. Each step reports a Testing message and
 * then an appended Passed. Any exception, including a missing search text, becomes a Failed result
 * whose summary is the innermost exception message. The finally block stamps completion and hands
 * the TestResult back as the worker result.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using WELSATRA.Data.Models;

namespace WELSATRA.Service
{
    public class TestAccountSettings : BaseSettingsTest
    {
        public TestAccountSettings()
            : base()
        {
            MaximumOnDoWorkSteps = 2;
            TestName = "Account Settings Test";
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            ReportProgress(0, GetTestStarted());
            this.TestResult = new TestResult();
            var account = (Account)e.Argument;
            try
            {
                //Test URL connectivity and searching for a string in the document returned

                ReportProgress(GetPercentProgress(1), "Testing URL...");
                // Cancellation is checked after each step message; returning still runs finally,
                // which leaves the status Running, so no completion message is sent.
                if (CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                Uri endpointUri = new Uri(account.URL);
                WebRequest request = WebRequest.Create(endpointUri);
                // TimeoutAfterSeconds is converted to milliseconds, for example 30 becomes 30000.
                request.Timeout = account.TimeoutAfterSeconds * 1000;
                using (var response = request.GetResponse())
                {
                    var content = "";
                    using (var sr = new StreamReader(response.GetResponseStream()))
                    {
                        content = sr.ReadToEnd();
                    }
                    ReportProgress(GetPercentProgress(1), new UserState("Passed", true));

                    ReportProgress(GetPercentProgress(2), "Testing Search For...");
                    if (CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    // A blank SearchFor passes; otherwise the match is a case-insensitive ordinal
                    // search anywhere in the body.
                    if (String.IsNullOrWhiteSpace(account.SearchFor))
                    {
                        ReportProgress(GetPercentProgress(2), new UserState("Passed", true));
                    }
                    else if (content.IndexOf(account.SearchFor, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        ReportProgress(GetPercentProgress(2), new UserState("Passed", true));
                    }
                    else
                    {
                        throw new Exception($"Search For '{account.SearchFor}': Not Found");
                    }
                }
                TestPassed();
            }
            catch (Exception ex)
            {
                // Walks to the deepest inner exception so the summary carries its message.
                while (ex.InnerException != null) { ex = ex.InnerException; }
                TestFailed(ex.Message);
            }
            finally
            {
                this.TestResult.ProcessCompleted = DateTime.Now;
                e.Result = this.TestResult;
                // Only a pass sends the 100% completion message; a failure has already reported
                // Failed.
                if (this.TestResult.Status == TestStatus.Passed)
                {
                    ReportProgress(100, GetTestCompleted());
                }
            }
        }
    }
}
