/*
 * Runs the main window: a read-only DevExpress grid of account status rows plus toolbar and menu
 * commands that act on them. InitializeGrid loads every account through AccountBusinessObject,
 * binds the result to the grid, and then recomputes which row-dependent buttons are enabled. Focus
 * changes store the current row in SelectedAccount, and the edit, delete, logs and double-click
 * actions read that field instead of querying the grid. Child windows open without blocking, and
 * each reloads the grid when it closes. The service menu items start welsatra.service.exe elevated
 * with a command flag and then reload the grid.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using WELSATRA.Common;
using WELSATRA.Data.BusinessObjects;
using WELSATRA.Data.Models;
using WELSATRA.UI.Forms;

namespace WELSATRA.UI
{
    public partial class AccountList : XtraForm
    {
        #region Variables
        /// <summary>
        /// Holds the rows currently bound to the grid. Each reload replaces it with a new list
        /// instead of changing the existing one, so any other reference to an earlier list goes
        /// stale.
        /// </summary>
        private System.ComponentModel.BindingList<AccountStatusModel> AccountStatusList = new System.ComponentModel.BindingList<AccountStatusModel>();
        /// <summary>
        /// Starts as an empty, non-null model, so the null guards in the handlers pass before the
        /// grid reports a focused row. grvMain_FocusedRowChanged is the only place that updates it.
        /// </summary>
        private AccountStatusModel SelectedAccount = new AccountStatusModel();
        #endregion

        #region Events
        public AccountList()
        {
            // Must run first, because InitializeGrid and InitializeToolbar use the grid and bar
            // items that the designer code creates.
            InitializeComponent();
            InitializeGrid();
            // Overrides the fixed caption set in the designer with the application title.
            this.Text = AssemblyInfoHelper.ApplicationTitle;
        }
        #endregion

        #region Methods

        /// <summary>Get the currently selected row from the view.</summary>
        /// <param name="view">The view.</param>
        static AccountStatusModel GetSelectedRow(GridView view)
        {
            // Uses a direct cast, so a null row gives null, but a row object of any other type
            // throws InvalidCastException.
            return (AccountStatusModel)view.GetRow(view.FocusedRowHandle);
        }

        /// <summary>Initialize the grid with a list of accounts.</summary>
        private void InitializeGrid()
        {
            using (AccountBusinessObject bo = new AccountBusinessObject())
            {
                // ToList runs the whole query inside the using block, so any deferred enumeration
                // finishes before the business object is disposed.
                var list = AccountBusinessObject.GetAccountStatusList(bo.GetAllAccounts()).ToList();
                AccountStatusList = new BindingList<AccountStatusModel>(list);
                // Setting the data source rebinds the grid to the new list, which drops the
                // earlier bindings.
                grdAccountList.DataSource = AccountStatusList;
            }
            // Runs after every reload so the row-dependent buttons follow the new row count. For
            // example, deleting the only account makes RowCount 0 and disables Edit, Delete and
            // Logs.
            InitializeToolbar();
        }

        /// <summary>Initialize the toolbar with custom settings.</summary>
        private void InitializeToolbar()
        {
            // Delete, Edit and Logs.
            bool enabled = grdAccountList.MainView.RowCount > 0;
            // The designer starts these three buttons disabled. New, Import and Refresh are never
            // changed here, so they stay usable on an empty grid.
            iDelete.Enabled = enabled;
            iEdit.Enabled = enabled;
            iLogs.Enabled = enabled;
        }

        /// <summary>
        /// Reload the grid after saving details when an Account Maintance window closes.
        /// </summary>
        private void accountMaintenance_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Shared by the new and edit windows, so any save made there appears in the list once
            // the window closes.
            InitializeGrid();
        }

        /// <summary>Open up an existing account.</summary>
        private void grvMain_DoubleClick(object sender, EventArgs e)
        {
            // Opens the account stored by the last focus change, not the row under the mouse.
            // Because Show does not block, several maintenance windows can be open at once.
            if (SelectedAccount != null)
            {
                AccountMaintenance accountMaintenance = new AccountMaintenance(SelectedAccount.AccountPK);
                accountMaintenance.FormClosed += accountMaintenance_FormClosed;
                accountMaintenance.Show();
            }
        }

        /// <summary>Stores the current account.</summary>
        private void grvMain_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The cast holds because grvMain is the only view the designer subscribes to this
            // event.
            GridView view = (GridView)sender;
            SelectedAccount = GetSelectedRow(view);
        }

        /// <summary>Check for, cancel or install updates.</summary>
        private void iCheckForUpdate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // One menu item does three jobs, chosen by the updater's current step. While a check,
            // download or extraction is running, a click cancels it. Once an update is available,
            // downloaded or ready, a click installs it. In any other step, the click starts a
            // fresh check.
            switch (automaticUpdater.UpdateStepOn)
            {
                case wyDay.Controls.UpdateStepOn.Checking:
                case wyDay.Controls.UpdateStepOn.DownloadingUpdate:
                case wyDay.Controls.UpdateStepOn.ExtractingUpdate:
                    {
                        automaticUpdater.Cancel();
                        break;
                    }
                case wyDay.Controls.UpdateStepOn.UpdateAvailable:
                case wyDay.Controls.UpdateStepOn.UpdateDownloaded:
                case wyDay.Controls.UpdateStepOn.UpdateReadyToInstall:
                    {
                        automaticUpdater.InstallNow();
                        break;
                    }
                default:
                    {
                        // Shows the updater's icon at the top right of the window before forcing
                        // the check. The designer sets the update type to check only.
                        automaticUpdater.Visible = true;
                        automaticUpdater.ForceCheckForUpdate();
                        break;
                    }
            }
        }

        /// <summary>Delete an existing account.</summary>
        private void iDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (SelectedAccount == null)
                return;
            // Puts the key and description in the prompt so the user can confirm which row is
            // being deleted.
            string message = String.Format("Do you really want to permanently delete the ({0}) {1} account and all of it's associated logs?", SelectedAccount.AccountPK, SelectedAccount.Description);
            // Button2 (No) is the default button, so pressing Enter does not delete.
            DialogResult result = MessageBox.Show(this, message, "Delete Account", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
            {
                // Try to delete the websiteAccount.

                try
                {
                    using (AccountBusinessObject bo = new AccountBusinessObject())
                    {
                        // The grid reloads only if this call returns. On failure the old rows stay
                        // on screen.
                        bo.DeleteAccount(SelectedAccount.AccountPK);
                    }
                    InitializeGrid();
                }
                catch (Exception ex)
                {
                    while (ex.InnerException != null) ex = ex.InnerException;
                    // Reports the innermost exception's message, reached by the loop that follows
                    // each InnerException.
                    message = String.Format("Error: {0}.", ex.Message);
                    MessageBox.Show(this, message, "Delete Account", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }

        /// <summary>Edit the selected account.</summary>
        private void iEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (SelectedAccount == null)
                return;
            // Same path as a double-click. The window gets the account key, not the row object.
            AccountMaintenance accountMaintenance = new AccountMaintenance(SelectedAccount.AccountPK);
            accountMaintenance.FormClosed += accountMaintenance_FormClosed;
            accountMaintenance.Show();
        }

        /// <summary>Exit the application.</summary>
        private void iExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Exit closes every open form, including maintenance and log windows that have not
            // been saved.
            Application.Exit();
        }

        /// <summary>Import account settings from a previous installation.</summary>
        private void iImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                folderBrowserDialog.Description = string.Format("Select the directory where the previous version of {0} was installed.", AssemblyInfoHelper.Product);
                // Starts browsing at Program Files. The new-folder button is hidden because an
                // existing folder must be chosen.
                folderBrowserDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                folderBrowserDialog.ShowNewFolderButton = false;
                DialogResult result = folderBrowserDialog.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    using (ProcessStatus processStatus = new ProcessStatus())
                    {
                        processStatus.Text = "Import Account Settings";
                        using (ProcessImportAccountSettings processImportAccountSettings = new ProcessImportAccountSettings())
                        {
                            // Links the status window and the worker both ways. A cancel in the
                            // window reaches the worker, and the worker's progress and completion
                            // events update the window. These links are made before
                            // RunWorkerAsync, so no early progress report is missed.
                            processStatus.Cancel += processImportAccountSettings.Cancel;
                            processImportAccountSettings.ProgressChanged += processStatus.ProgressChanged;
                            processImportAccountSettings.RunWorkerCompleted += processStatus.RunWorkerCompleted;
                            // Starts the import on the chosen folder before the status window
                            // opens. ShowDialog below then blocks until that window closes.
                            processImportAccountSettings.RunWorkerAsync(folderBrowserDialog.SelectedPath);
                        }
                        processStatus.ShowDialog(this);
                    }
                    // Reloads only after a folder was chosen and the status window has closed, so
                    // imported accounts show up.
                    InitializeGrid();
                }
            }
        }

        /// <summary>Run the service executable to install the service.</summary>
        private void iInstall_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // ShellExecute is needed for the runas verb, which triggers elevation, and for the
            // error dialog parented to this window. The install, maintenance, restart, start, stop
            // and uninstall handlers differ only in the first argument they pass.
            ProcessStartInfo processStartInfo = new ProcessStartInfo
            {
                Arguments = "--install --pause",
                ErrorDialog = true,
                ErrorDialogParentHandle = this.Handle,
                FileName = "welsatra.service.exe",
                UseShellExecute = true,
                Verb = "runas",
                WindowStyle = ProcessWindowStyle.Normal
            };
            try
            {
                // Process.Start does not wait for the executable to finish, so the reload below
                // can run before the service has acted.
                System.Diagnostics.Process.Start(processStartInfo);
            }
            catch (Win32Exception ex) when (ex.NativeErrorCode == 1223)
            {
                // The user declined the elevation prompt (ERROR_CANCELLED).
            }
			// Other launch failures are not caught here and pass to the caller. Only a declined
			// elevation prompt is ignored.
			InitializeGrid();
        }

        /// <summary>Show the logs of the selected account.</summary>
        private void iLogs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (SelectedAccount == null)
                return;
            // Opens the log window for the stored account's key without blocking, and reloads the
            // grid when that window closes.
            LogList logList = new LogList(SelectedAccount.AccountPK);
            logList.FormClosed += logList_FormClosed;
            logList.Show();
        }

        /// <summary>Run the service executable to perform service maintenance.</summary>
        private void iMaintenance_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Passes the maintenance flag. The rest of the setup matches the install handler.
            ProcessStartInfo processStartInfo = new ProcessStartInfo
            {
                Arguments = "--maintenance --pause",
                ErrorDialog = true,
                ErrorDialogParentHandle = this.Handle,
                FileName = "welsatra.service.exe",
                UseShellExecute = true,
                Verb = "runas",
                WindowStyle = ProcessWindowStyle.Normal
            };
            try
            {
                System.Diagnostics.Process.Start(processStartInfo);
            }
            catch (Win32Exception ex) when (ex.NativeErrorCode == 1223)
            {
                // The user declined the elevation prompt (ERROR_CANCELLED).
            }
			InitializeGrid();
        }

        /// <summary>Add a new account.</summary>
        private void iNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Passes null where the edit path passes the selected account's key.
            AccountMaintenance accountMaintenance = new AccountMaintenance(null);
            accountMaintenance.FormClosed += accountMaintenance_FormClosed;
            accountMaintenance.Show();
        }

        /// <summary>Refresh the list of accounts.</summary>
        private void iRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Reruns the full load, including the toolbar's enabled state.
            InitializeGrid();
        }

        /// <summary>Run the service executable to restart the service.</summary>
        private void iRestart_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Passes the restart flag, with the same elevated launch as the other service
            // commands.
            ProcessStartInfo processStartInfo = new ProcessStartInfo
            {
                Arguments = "--restart --pause",
                ErrorDialog = true,
                ErrorDialogParentHandle = this.Handle,
                FileName = "welsatra.service.exe",
                UseShellExecute = true,
                Verb = "runas",
                WindowStyle = ProcessWindowStyle.Normal
            };
            try
            {
                System.Diagnostics.Process.Start(processStartInfo);
            }
            catch (Win32Exception ex) when (ex.NativeErrorCode == 1223)
            {
                // The user declined the elevation prompt (ERROR_CANCELLED).
            }
			InitializeGrid();
        }

        /// <summary>Run the service executable to start the service.</summary>
        private void iStart_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Passes the start flag, with the same elevated launch as the other service commands.
            ProcessStartInfo processStartInfo = new ProcessStartInfo
            {
                Arguments = "--start --pause",
                ErrorDialog = true,
                ErrorDialogParentHandle = this.Handle,
                FileName = "welsatra.service.exe",
                UseShellExecute = true,
                Verb = "runas",
                WindowStyle = ProcessWindowStyle.Normal
            };
            try
            {
                System.Diagnostics.Process.Start(processStartInfo);
            }
            catch (Win32Exception ex) when (ex.NativeErrorCode == 1223)
            {
                // The user declined the elevation prompt (ERROR_CANCELLED).
            }
			InitializeGrid();
        }

        /// <summary>Run the service executable to stop the service.</summary>
        private void iStop_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Passes the stop flag, with the same elevated launch as the other service commands.
            ProcessStartInfo processStartInfo = new ProcessStartInfo
            {
                Arguments = "--stop --pause",
                ErrorDialog = true,
                ErrorDialogParentHandle = this.Handle,
                FileName = "welsatra.service.exe",
                UseShellExecute = true,
                Verb = "runas",
                WindowStyle = ProcessWindowStyle.Normal
            };
            try
            {
                System.Diagnostics.Process.Start(processStartInfo);
            }
            catch (Win32Exception ex) when (ex.NativeErrorCode == 1223)
            {
                // The user declined the elevation prompt (ERROR_CANCELLED).
            }
			InitializeGrid();
        }

        /// <summary>Run the service executable to uninstall the service.</summary>
        private void iUninstall_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Passes the uninstall flag, with the same elevated launch as the other service
            // commands.
            ProcessStartInfo processStartInfo = new ProcessStartInfo
            {
                Arguments = "--uninstall --pause",
                ErrorDialog = true,
                ErrorDialogParentHandle = this.Handle,
                FileName = "welsatra.service.exe",
                UseShellExecute = true,
                Verb = "runas",
                WindowStyle = ProcessWindowStyle.Normal
            };
            try
            {
                System.Diagnostics.Process.Start(processStartInfo);
            }
            catch (Win32Exception ex) when (ex.NativeErrorCode == 1223)
            {
                // The user declined the elevation prompt (ERROR_CANCELLED).
            }
			InitializeGrid();
        }

        /// <summary>
        /// Reload the grid after any changes when an Log List window closes.
        /// </summary>
        private void logList_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Reloads the whole list, so changes made while the log window was open, such as
            // status or last-result values, become visible.
            InitializeGrid();
        }
        #endregion
    }
}
