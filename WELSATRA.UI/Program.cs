/*
 * Starts the desktop program. It hooks a handler for unhandled exceptions, sets visual styles and
 * the skin, points DataDirectory at the shared data folder, makes sure the database exists and is
 * migrated up, and then shows the account list form until it closes. The database steps depend on
 * DataDirectory being set first, and the form opens only after migration. Unhandled errors are
 * shown in a message box that lists every inner exception.
 */
using System;
using System.Windows.Forms;
using WELSATRA.Data.Models;
using WELSATRA.Data;
using DevExpress.UserSkins;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using WELSATRA.Common;
using WELSATRA.Migration;
using WELSATRA.Data.BusinessObjects;
using System.Text;

namespace WELSATRA.UI
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            //Set Unhandled Exception Handling:
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(ApplicationErrorHandler);

            Application.EnableVisualStyles();
            // Must run before any window is created; otherwise Windows Forms throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);

            //Setup UI Skin:
            BonusSkins.Register();
            SkinManager.EnableFormSkins();
            UserLookAndFeel.Default.SetSkinStyle("DevExpress Style");

            //Set base folder for Database
            AppDomain.CurrentDomain.SetData("DataDirectory", AssemblyInfoHelper.CommonDataPath);
            
            //Check database migration version and auto-migrate up:
            DbManager.CreateDatabase("welsatraConnectionString");
            // Runs after CreateDatabase so that a freshly created database reaches the current
            // schema before AccountList is constructed.
            DbManager.MigrateUp("welsatraConnectionString");

            //Start the main form:
            Application.Run(new AccountList());
        }

        private static void ApplicationErrorHandler(object sender, UnhandledExceptionEventArgs args)
        {
            Exception ex = (Exception)args.ExceptionObject;
            string caption = string.Format("{0} Error", AssemblyInfoHelper.Product);
            StringBuilder err = new StringBuilder("An unexpected error has occured.");
            err.AppendLine();
            
            do
            {
                // Each pass adds one level of the exception chain, outermost first, until
                // InnerException is null.
                err.AppendLine(string.Format("{0}Error: {1}", Environment.NewLine, GetErrorDetails(ex)));
                ex = ex.InnerException;
            }
            while (ex != null);
            
            // Blocks until the user dismisses the box; Application.Exit then closes the running
            // message loops.
            MessageBox.Show(err.ToString(), caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            Application.Exit();
        }

        private static string GetErrorDetails(Exception e)
        {
            StringBuilder err = new StringBuilder();
            err.AppendLine();
            // Data is an IDictionary, so this shows its type name, not its entries.
            err.AppendLine(string.Format("Data: {0}", e.Data));
            err.AppendLine(string.Format("HelpLink: {0}", e.HelpLink));
            err.AppendLine(string.Format("InnerException: {0}", e.InnerException));
            err.AppendLine(string.Format("Message: {0}", e.Message));
            err.AppendLine(string.Format("Source: {0}", e.Source));
            err.AppendLine(string.Format("TargetSite: {0}", e.TargetSite));
            err.AppendLine("StackTrace:");
            err.AppendLine(e.StackTrace);
            return err.ToString();
        }
    }
}
