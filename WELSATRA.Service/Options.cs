using System;
using CommandLine;
using CommandLine.Text;
using WELSATRA.Common;

namespace WELSATRA.Service
{
    /// [Options]           | -a or --account        Account Description (Only used in Console Mode)
    /// [None]              | -c or --console        Run in Console Mode.
    /// [None]              | -p or --pause          Pause After Execution.
    /// install
    /// [None]              | -i or --install        Installs the service in the Service Control Manager.
    /// maintenance
    /// [None]              | -m or --maintenance    Performs database maintenance.
    /// restart
    /// [None]              |                        Restarts the service in the Service Control Manager.
    /// start
    /// [None]              |                        Starts the service in the Service Control Manager.
    /// stop
    /// [None]              |                        Stops the service in the Service Control Manager.
    /// uninstall
    /// [None]              | -u or --uninstall      Uninstalls the service from the Service Control Manager.
    internal class Options
    {
        [Option('a', "account", Required = false, MutuallyExclusiveSet = "console", HelpText = "Account Description (Only used in Console Mode).")]
        public string AccountDescription { get; set; }

        [Option('c', "console", Required = false, MutuallyExclusiveSet = "console", HelpText = "Run in Console Mode.")]
        public bool ConsoleMode { get; set; }

        [Option('p', "pause", Required = false, HelpText = "Pause After Execution.")]
        public bool Pause { get; set; }

        [Option('i', "install", Required = false, MutuallyExclusiveSet = "install", HelpText = "Installs the service in the Service Control Manager.")]
        public bool ServiceInstall { get; set; }

        [Option('m', "maintenance", Required = false, MutuallyExclusiveSet = "maintenance", HelpText = "Performs database maintenance.")]
        public bool Maintenance { get; set; }

        [Option("restart", Required = false, MutuallyExclusiveSet = "restart", HelpText = "Restarts the service in the Service Control Manager.")]
        public bool ServiceRestart { get; set; }

        [Option("start", Required = false, MutuallyExclusiveSet = "start", HelpText = "Starts the service in the Service Control Manager.")]
        public bool ServiceStart { get; set; }

        [Option("stop", Required = false, MutuallyExclusiveSet = "stop", HelpText = "Stops the service in the Service Control Manager.")]
        public bool ServiceStop { get; set; }

        [Option('u', "uninstall", Required = false, MutuallyExclusiveSet = "uninstall", HelpText = "Uninstalls the service from the Service Control Manager.")]
        public bool ServiceUninstall { get; set; }

        [HelpOption]
        public string GetUsage()
        {
            HelpText help = new HelpText
            {
                Heading = new HeadingInfo(AssemblyInfoHelper.VersionedProduct),
                Copyright = new CopyrightInfo(AssemblyInfoHelper.Company, Convert.ToInt16(AssemblyInfoHelper.Copyright)),
                AddDashesToOption = true,
                AdditionalNewLineAfterOption = true
            };
            help.AddOptions(this);

            return help;
        }
    }
}
