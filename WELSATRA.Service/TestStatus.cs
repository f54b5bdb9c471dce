/*
 * States a TestResult moves through; new results start as Running.
 */
namespace WELSATRA.Service
{
    public enum TestStatus
    {
        Cancelled,
        Failed,
        Passed,
        Running
    }
}
