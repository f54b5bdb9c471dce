/*
 * Installs, uninstalls, starts, stops and restarts the Windows service named by
 * AssemblyInfoHelper.Product, reporting each outcome as a bool instead of throwing. Every control
 * method first checks IsServiceInstalled, which asks the Service Control Manager for the service's
 * status. Install and uninstall run the framework installer on this executable's own path and
 * write an Application event log entry under the product name. Uninstall calls StopService first
 * and only removes the service once it has stopped. Start, stop and restart wait up to ten seconds
 * for the target state, and a timeout or control error becomes false.
 */
using System;
using System.Configuration.Install;
using System.Diagnostics;
using System.ServiceProcess;
using WELSATRA.Common;

namespace WELSATRA.Service
{
    internal static class SelfInstaller
    {
        #region Methods

        public static bool Install()
        {
            // An existing installation counts as success, so a repeat request returns true without
            // running the installer again.
            if (IsServiceInstalled())
            {
                return true;
            }

            try
            {
                using (EventLog eventLog = new EventLog("Application"))
                {
                    eventLog.Source = AssemblyInfoHelper.Product;
                    // InstallHelper runs the installers found in the given assembly, doing the
                    // same work as InstallUtil; an exception from it or from the event log makes
                    // Install return false.
                    ManagedInstallerClass.InstallHelper(new string[] { GetExeFileName() });
                    eventLog.WriteEntry(String.Format("{0} was Installed", AssemblyInfoHelper.Product));
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        public static bool Uninstall()
        {
            // A service that is not installed counts as already uninstalled.
            if (IsServiceInstalled() == false)
            {
                return true;
            }

            // Removal is only tried once the service has stopped; if stopping fails, Uninstall
            // returns false and leaves the installation in place.
            if (StopService())
            {
                try
                {
                    using (EventLog eventLog = new EventLog("Application"))
                    {
                        eventLog.Source = AssemblyInfoHelper.Product;
                        // The /u argument makes InstallHelper uninstall rather than install.
                        ManagedInstallerClass.InstallHelper(new string[] { "/u", GetExeFileName() });
                        eventLog.WriteEntry(String.Format("{0} was Uninstalled", AssemblyInfoHelper.Product));
                    }
                }
                catch
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        public static bool IsServiceInstalled()
        {
            ServiceController controller;

            using (controller = new ServiceController(AssemblyInfoHelper.Product))
            {
                try
                {
                    // Reading Status throws when no service of that name exists, which is how a
                    // missing service is detected; the value itself is thrown away.
                    ServiceControllerStatus status = controller.Status;
                }
                catch
                {
                    return false;
                }

                return true;
            }
        }

        public static bool IsServiceRunning()
        {
            ServiceController controller;

            using (controller = new ServiceController(AssemblyInfoHelper.Product))
            {
                // This check keeps the Status read below from throwing for a missing service.
                if (SelfInstaller.IsServiceInstalled() == false)
                {
                    return false;
                }

                return (controller.Status == ServiceControllerStatus.Running);
            }
        }

        public static bool RestartService()
        {
            ServiceController controller;

            if (IsServiceInstalled())
            {
                using (controller = new ServiceController(AssemblyInfoHelper.Product))
                {
                    try
                    {
                        // Each step is skipped when the service is already in the wanted state, so
                        // restarting a stopped service just starts it.
                        if (controller.Status != ServiceControllerStatus.Stopped)
                        {
                            controller.Stop();
                            // WaitForStatus throws if Stopped is not reached within ten seconds,
                            // and the catch turns that into false.
                            controller.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(10));
                        }

                        if (controller.Status != ServiceControllerStatus.Running)
                        {
                            controller.Start();
                            controller.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(10));
                        }
                    }
                    catch
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        public static bool StartService()
        {
            ServiceController controller;

            if (IsServiceInstalled())
            {
                using (controller = new ServiceController(AssemblyInfoHelper.Product))
                {
                    try
                    {
                        if (controller.Status != ServiceControllerStatus.Running)
                        {
                            controller.Start();
                            controller.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(10));
                        }
                    }
                    catch
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        public static bool StopService()
        {
            ServiceController controller;

            // A service that is not installed also returns true, since there is nothing to stop.
            if (IsServiceInstalled())
            {
                using (controller = new ServiceController(AssemblyInfoHelper.Product))
                {
                    try
                    {
                        if (controller.Status != ServiceControllerStatus.Stopped)
                        {
                            controller.Stop();
                            controller.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(10));
                        }
                    }
                    catch
                    {
                        return false;
                    }
                }

                return true;
            }
            else
                return true;
        }

        private static string GetExeFileName()
        {
            // InstallHelper receives the running assembly's file path, so the service is
            // registered against this same executable.
            return typeof(Program).Assembly.Location;
        }

        #endregion Methods
    }
}
