/*
 * Base for settings tests that run on a background worker with progress reporting and cancellation
 * turned on. Subclasses set MaximumOnDoWorkSteps and TestName, then in OnDoWork send started,
 * step, pass or fail, and completed messages through the ReportProgress overloads. Those overloads
 * record the last percentage so a failure can be reported at the same point. Status changes go
 * into the shared TestResult, whose Status setter stamps the completion time, so GetTestCancelled
 * and GetTestCompleted usually reuse that stamp.
 */
using System;
using System.ComponentModel;

namespace WELSATRA.Service
{
    public class BaseSettingsTest : BackgroundWorker
    {
        public int MaximumOnDoWorkSteps { get; protected set; }
        public int PercentageCompleted { get; protected set; }
        public string TestName { get; set; }
        public TestResult TestResult { get; protected set; }

        public BaseSettingsTest() : base()
        {
            MaximumOnDoWorkSteps = 1;
            PercentageCompleted = 0;
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Has the EventHandler signature so it can be wired to a cancel event; it requests
        /// cancellation, marks the result Cancelled and reports the cancel message at 0%.
        /// </summary>
        public void Cancel(object sender, EventArgs e)
        {
            CancelAsync();
            this.TestResult.Status = TestStatus.Cancelled;
            ReportProgress(0, GetTestCancelled());
        }

        public int GetPercentProgress(int stepNo)
        {
            // Divides by the step count plus one so no step reaches 100: with MaximumOnDoWorkSteps
            // 2, step 1 gives truncate(1/3*100) = 33 and step 2 gives 66.
            return Convert.ToInt32(Math.Truncate((Convert.ToDouble(stepNo) / Convert.ToDouble(MaximumOnDoWorkSteps + 1)) * 100));
        }

        public string GetTestCancelled()
        {
            if (this.TestResult.ProcessCompleted == null)
            {
                this.TestResult.ProcessCompleted = DateTime.Now;
            }
            return String.Format("{0} Cancelled at {1}", TestName, this.TestResult.ProcessCompleted.Value.ToLongTimeString());
        }

        public string GetTestCompleted()
        {
            if (this.TestResult.ProcessCompleted == null)
            {
                this.TestResult.ProcessCompleted = DateTime.Now;
            }
            return String.Format("{0} Completed at {1}", TestName, this.TestResult.ProcessCompleted.Value.ToLongTimeString());
        }

        public string GetTestStarted()
        {
            if (this.TestResult == null)
            {
                this.TestResult = new TestResult();
            }
            return String.Format("{0} Started at {1}", TestName, this.TestResult.ProcessStarted.ToLongTimeString());
        }

        /// <summary>
        /// Hides the base method with new, so calls through a BackgroundWorker reference skip the
        /// PercentageCompleted tracking.
        /// </summary>
        public new void ReportProgress(int percentProgress)
        {
            PercentageCompleted = percentProgress;
            base.ReportProgress(percentProgress);
        }

        public void ReportProgress(int percentProgress, string userState)
        {
            PercentageCompleted = percentProgress;
            base.ReportProgress(percentProgress, userState);
        }

        public void ReportProgress(int percentProgress, UserState userState)
        {
            PercentageCompleted = percentProgress;
            base.ReportProgress(percentProgress, userState);
        }

        public void TestFailed(string trSummary)
        {
            // Reports at the last recorded percentage with Append set, before the status change
            // stamps the completion time.
            ReportProgress(PercentageCompleted, new UserState("Failed", true));
            this.TestResult.Status = TestStatus.Failed;
            this.TestResult.Summary = trSummary;
        }

        public void TestPassed()
        {
            this.TestResult.Status = TestStatus.Passed;
        }
    }
}
