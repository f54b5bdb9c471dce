/*
 * Holds one test run's outcome: the start time stamped at construction, the status, a summary, and
 * a completion time that is restamped whenever the status is set.
 */
using System;

namespace WELSATRA.Service
{
    public class TestResult
    {
        protected TestStatus status = TestStatus.Running;
        public DateTime? ProcessCompleted { get; set; }
        public DateTime ProcessStarted { get; set; }

        public TestStatus Status
        {
            get { return this.status; }
            set { this.ProcessCompleted = DateTime.Now; this.status = value; }
        }

        public string Summary { get; set; }

        public TestResult()
        {
            this.ProcessStarted = DateTime.Now;
        }
    }
}
