/*
 * Records when a timed step started and how many seconds it took; ProcessBegin sets the duration
 * to -1, and it stays there until ProcessEnd runs.
 */
using System;

namespace WELSATRA.Service
{
    internal class BaseProcess
    {
        public double LastProcessCompletedInSeconds { get; protected set; }

        public DateTime LastProcessStartedOn { get; protected set; }

        protected void ProcessBegin()
        {
            LastProcessStartedOn = DateTime.Now;
            LastProcessCompletedInSeconds = -1;
        }

        protected void ProcessEnd()
        {
            LastProcessCompletedInSeconds = (DateTime.Now.Subtract(LastProcessStartedOn).TotalSeconds);
        }
    }
}
