/*
 * Entry point of the service executable. It parses the command line and runs the first matching
 * mode in a fixed order: console run, database maintenance, install, restart, start, stop and
 * uninstall, and otherwise either an in-process run under a debugger or the Windows service host.
 * Before parsing, it hooks a process-wide handler for unhandled exceptions and sets DataDirectory
 * to the shared data folder, so a |DataDirectory| placeholder in a connection string resolves
 * there. The console modes print a result line and can wait for a key before exiting.
 */
using CommandLine;
using System;
using System.Diagnostics;
using System.ServiceProcess;
using WELSATRA.Common;
using WELSATRA.Migration;

namespace WELSATRA.Service
{
    internal static class Program
    {
        private static void Main(string[] arguments)
        {
            // Hooked first so that failures in every later step, including creating the data
            // folder on the next line, reach ApplicationErrorHandler.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(ApplicationErrorHandler);
            // Has to run before any database work below (compaction, worker runs), because those
            // resolve their file location through this setting.
            AppDomain.CurrentDomain.SetData("DataDirectory", AssemblyInfoHelper.CommonDataPath);

            var options = new Options();
            // If the arguments do not parse, no branch runs and Main simply returns.
            if (Parser.Default.ParseArguments(arguments, options))
            {
                // The flags are tested in order, so when several are set only the first one
                // counts; for example, console mode wins over maintenance.
                if (options.ConsoleMode)
                {
                    Console.WriteLine($"{AssemblyInfoHelper.Product} - Console Mode");
                    Console.Write(Environment.NewLine);
                    // The worker's Execute is called directly on this thread; the debugger branch
                    // below calls Start on a worker built without arguments instead.
                    var worker = new WELSATRAAccounts(options.AccountDescription, options.ConsoleMode);
                    worker.Execute();
                    if (options.Pause)
                    {
                        Console.Write(Environment.NewLine);
                        Console.Write("Press any key to continue . . .");
                        Console.ReadKey();
                    }
                }
                else if (options.Maintenance)
                {
                    // Whether the service was running is captured before it is stopped, so only a
                    // service that was running gets started again and a stopped service stays
                    // stopped.
                    var restart = SelfInstaller.IsServiceRunning();
                    if (restart)
                    {
                        if (SelfInstaller.StopService())
                            Console.Write(Environment.NewLine + $"{AssemblyInfoHelper.Product} was stopped successfully for maintenance.");
                        else
                            Console.Write(Environment.NewLine + $"{AssemblyInfoHelper.Product} stop for maintenance failed.");
                    }

                    Console.Write(Environment.NewLine + $"{AssemblyInfoHelper.Product} database maintenance started.");
                    // Compaction runs even if the stop above failed; the stop result is only
                    // reported.
                    DbManager.CompactDatabase("welsatraConnectionString");
                    Console.Write(Environment.NewLine + $"{AssemblyInfoHelper.Product} database maintenance completed.");

                    if (restart)
                    {
                        if (SelfInstaller.StartService())
                            Console.Write(Environment.NewLine + $"{AssemblyInfoHelper.Product} was restarted after maintenance successfully.");
                        else
                            Console.Write(Environment.NewLine + $"{AssemblyInfoHelper.Product} restart after maintenance failed.");
                    }

                    if (options.Pause)
                    {
                        Console.Write(Environment.NewLine);
                        Console.Write("Press any key to continue . . .");
                        Console.ReadKey();
                    }
                }
                else if (options.ServiceInstall)
                {
                    if (SelfInstaller.Install())
                        Console.Write(Environment.NewLine + $"{AssemblyInfoHelper.Product} was installed successfully.");
                    else
                        Console.Write(Environment.NewLine + $"{AssemblyInfoHelper.Product} installation failed.");

                    if (options.Pause)
                    {
                        Console.Write(Environment.NewLine);
                        Console.Write("Press any key to continue . . .");
                        Console.ReadKey();
                    }
                }

                else if (options.ServiceRestart)
                {
                    if (SelfInstaller.RestartService())
                        Console.Write(Environment.NewLine + $"{AssemblyInfoHelper.Product} was restarted successfully.");
                    else
                        Console.Write(Environment.NewLine + $"{AssemblyInfoHelper.Product} restart failed.");

                    if (options.Pause)
                    {
                        Console.Write(Environment.NewLine);
                        Console.Write("Press any key to continue . . .");
                        Console.ReadKey();
                    }
                }
                else if (options.ServiceStart)
                {
                    if (SelfInstaller.StartService())
                        Console.Write(Environment.NewLine + $"{AssemblyInfoHelper.Product} was started successfully.");
                    else
                        Console.Write(Environment.NewLine + $"{AssemblyInfoHelper.Product} start failed.");

                    if (options.Pause)
                    {
                        Console.Write(Environment.NewLine);
                        Console.Write("Press any key to continue . . .");
                        Console.ReadKey();
                    }
                }
                else if (options.ServiceStop)
                {
                    if (SelfInstaller.StopService())
                        Console.Write(Environment.NewLine + $"{AssemblyInfoHelper.Product} was stopped successfully.");
                    else
                        Console.Write(Environment.NewLine + $"{AssemblyInfoHelper.Product} stop failed.");

                    if (options.Pause)
                    {
                        Console.Write(Environment.NewLine);
                        Console.Write("Press any key to continue . . .");
                        Console.ReadKey();
                    }
                }
                else if (options.ServiceUninstall)
                {
                    if (SelfInstaller.Uninstall())
                        Console.Write(Environment.NewLine + $"{AssemblyInfoHelper.Product} was uninstalled successfully.");
                    else
                        Console.Write(Environment.NewLine + $"{AssemblyInfoHelper.Product} uninstall failed.");

                    if (options.Pause)
                    {
                        Console.Write(Environment.NewLine);
                        Console.Write("Press any key to continue . . .");
                        Console.ReadKey();
                    }
                }
                else if (Debugger.IsAttached)
                {
                    // With a debugger attached and no mode flag, the worker runs inside this
                    // process, because ServiceBase.Run only works when the service control manager
                    // starts the process.
                    var worker = new WELSATRAAccounts();
                    worker.Start();
                }
                else
                {
                    ServiceBase[] ServicesToRun = new ServiceBase[] { new WELSATRAService() };
                    // Hands control to the service control manager and blocks until the service
                    // ends.
                    ServiceBase.Run(ServicesToRun);
                }
            }
        }

        /// <summary>
        /// Collects the exception and each inner exception, outermost first, writes them to the
        /// console, and ends the process with exit code -1.
        /// </summary>
        private static void ApplicationErrorHandler(object sender, UnhandledExceptionEventArgs args)
        {
            Exception e = (Exception)args.ExceptionObject;
            var msg = new System.Text.StringBuilder("An unexpected error has occured.");
            msg.AppendLine();
            do
            {
                // GetErrorDetails also prints InnerException as text, so each inner exception
                // appears both inside its parent's entry and as its own entry on the next pass.
                msg.AppendLine($"{Environment.NewLine}Error: {GetErrorDetails(e)}");
                e = e.InnerException;
            } while (e != null);
            Console.WriteLine(msg.ToString());
            Environment.Exit(-1);
        }

        private static string GetErrorDetails(Exception e)
        {
            var msg = new System.Text.StringBuilder();
            msg.AppendLine();
            // Data is an IDictionary, so this line shows its type name rather than its keys and
            // values.
            msg.AppendLine($"Data: {e.Data}");
            msg.AppendLine($"HelpLink: {e.HelpLink}");
            msg.AppendLine($"InnerException: {e.InnerException}");
            msg.AppendLine($"Message: {e.Message}");
            msg.AppendLine($"Source: {e.Source}");
            msg.AppendLine($"TargetSite: {e.TargetSite}");
            msg.AppendLine($"StackTrace:");
            // StackTrace is null for an exception that was never thrown, and AppendLine then
            // writes only a line break.
            msg.AppendLine(e.StackTrace);
            return msg.ToString();
        }

    }
}
