/*
 * Edits one Account record in a form. The constructor loads or creates the record, binds the
 * editors to its properties, hooks change tracking and points the error provider at it, so edits
 * flow through data binding straight into _Account. The save paths force validation of the focused
 * editor, check required fields and ranges, persist through AccountBusinessObject, and then either
 * close the form or start the service executable for this account. A user close with pending
 * changes asks whether to save, discard or stay.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WELSATRA.Data.Models;
using WELSATRA.Data.BusinessObjects;
using WELSATRA.Service;
 
namespace WELSATRA.UI.Forms
{
	public partial class AccountMaintenance : DevExpress.XtraEditors.XtraForm
	{
		#region Private Fields
 
		/// <summary>
		/// The single instance every editor binds to, the one that is saved and the one handed to
		/// the test workers; it is assigned only in InitializeData.
		/// </summary>
		private Account _Account;
		/// <summary>
		/// Set by any grouped editor's EditValueChanged. It is cleared when the form is shown,
		/// after a successful save and on cancel, and it decides whether closing or running asks to
		/// save.
		/// </summary>
		private bool IsModified = false;
 
		#endregion
 
		#region Public Methods
 
		/// <summary>
		/// The order is required: binding and the error provider both need _Account, which
		/// InitializeData sets first.
		/// </summary>
		public AccountMaintenance(Int32? accountPK = null)
		{
			this.InitializeComponent();
			InitializeData(accountPK);
			InitializeControlsDataBinding();
			InitializeControlsValidation();
			InitializeErrorProvider();
		}
 
		#endregion
 
		#region Private Methods/Events
 
		#region Event Handlers
 
		private void AccountMaintenance_Shown(object sender, EventArgs e)
		{
			// Discards any change flagged while the bound editors were filled during setup, so
			// only later edits count as modifications.
			IsModified = false;
		}
 
		private void BaseEdit_EditValueChanged(object sender, EventArgs e)
		{
			IsModified = true;
		}
 
		private void CancelAndClose()
		{
			// Cleared before Close so that OnFormClosing does not offer to save the edits being
			// discarded.
			IsModified = false;
			this.Close();
		}
 
		private void ForceValidation()
		{
			// Descends through nested ContainerControls to the innermost focused control. A
			// DevExpress mask box is swapped for its parent editor so that DoValidate runs on the
			// editor and a value still being typed is validated before HasErrors reads _Account.
			Control c = this.ActiveControl;
 
			while (c is ContainerControl)
				c = ((ContainerControl)c).ActiveControl;
 
			if (c is DevExpress.XtraEditors.TextBoxMaskBox)
				c = c.Parent;
 
			if (c is DevExpress.XtraEditors.BaseEdit)
				((DevExpress.XtraEditors.BaseEdit)c).DoValidate();
		}
 
		/// <summary>
		/// Reads the bound Account, not the editors, and reports through dxErrorProvider.HasErrors.
		/// short.MaxValue is 32,767, matching the spin editors' MaxValue.
		/// </summary>
		private bool HasErrors()
		{
			if (string.IsNullOrWhiteSpace(_Account.Description))
				dxErrorProvider.SetError(txtDescription, string.Format("The {0} field is required.", this.lblDescription.Text));
 
			if (string.IsNullOrWhiteSpace(_Account.URL))
				dxErrorProvider.SetError(txtURL, string.Format("The {0} field is required.", this.lblURL.Text));
 
			if (_Account.TimeoutAfterSeconds < 0 || _Account.TimeoutAfterSeconds > short.MaxValue)
				dxErrorProvider.SetError(spnTimeoutAfterSeconds, string.Format("The {0} field must be between 5 and 32,767.", this.lblTimeoutAfterSeconds.Text));
 
			if (_Account.PurgeLogAfterDays < 0 || _Account.PurgeLogAfterDays > short.MaxValue)
				dxErrorProvider.SetError(spnPurgeLogAfterDays, string.Format("The {0} field must be between 0 and 32,767.", this.lblPurgeLogAfterDays.Text));
 
			if (_Account.CheckEverySeconds < 0 || _Account.CheckEverySeconds > 86400)
				dxErrorProvider.SetError(spnCheckEverySeconds, string.Format("The {0} field must be between 15 and 86,400.", this.lblCheckEverySeconds.Text));
 
			if (_Account.RetryAfterSeconds < 0 || _Account.RetryAfterSeconds > 86400)
				dxErrorProvider.SetError(spnRetryAfterSeconds, string.Format("The {0} field must be between 15 and 86,400.", this.lblRetryAfterSeconds.Text));
 
			return dxErrorProvider.HasErrors;
		}
 
		#endregion
 
		#region Initialization
 
		private void InitializeData(Int32? accountPK)
		{
			using (AccountBusinessObject accountBusinessObject = new AccountBusinessObject())
			{
				// Get Account if a PK is given, otherwise create new Account.
				Account account = accountBusinessObject.GetAccount(accountPK);
				// If GetAccount yields null, a fresh account from NewAccount is edited instead.
				// The business object is disposed as soon as the account is obtained.
				if (account == null)
					account = AccountBusinessObject.NewAccount();
				// Set private field.
				_Account = account;
			}
		}
 
		private void InitializeControlsDataBinding()
		{
			// Settings
			txtAccountPK.DataBindings.Add("EditValue", _Account, "AccountPK");
			// Bindings name Account properties as strings, so renaming a property only fails at
			// run time. chkInactive binds Checked, while the other check boxes bind EditValue.
			txtDescription.DataBindings.Add("EditValue", _Account, "Description");
			txtURL.DataBindings.Add("EditValue", _Account, "URL");
			txtSearchFor.DataBindings.Add("EditValue", _Account, "SearchFor");
			spnTimeoutAfterSeconds.DataBindings.Add("EditValue", _Account, "TimeoutAfterSeconds");
			spnPurgeLogAfterDays.DataBindings.Add("EditValue", _Account, "PurgeLogAfterDays");
			chkInactive.DataBindings.Add("Checked", _Account, "Inactive");
 
			// SMTP Settings
			txtSmtpServer.DataBindings.Add("EditValue", _Account, "SmtpServer");
			spnSmtpPort.DataBindings.Add("EditValue", _Account, "SmtpPort");
			txtSmtpUserName.DataBindings.Add("EditValue", _Account, "SmtpUserName");
			txtSmtpPassword.DataBindings.Add("EditValue", _Account, "SmtpPassword");
			txtEmailFrom.DataBindings.Add("EditValue", _Account, "EmailFrom");
			chkSmtpEnableSsl.DataBindings.Add("EditValue", _Account, "SmtpEnableSsl");
 
			// Notification Settings
			txtEmailTo.DataBindings.Add("EditValue", _Account, "EmailTo");
			txtEmailBcc.DataBindings.Add("EditValue", _Account, "EmailBcc");
			txtEmailCc.DataBindings.Add("EditValue", _Account, "EmailCc");
			txtEmailSubject.DataBindings.Add("EditValue", _Account, "EmailSubject");
			chkSendNotificationSuccess.DataBindings.Add("EditValue", _Account, "SendNotificationSuccess");
 
			// Scheduler Settings
			spnCheckEverySeconds.DataBindings.Add("EditValue", _Account, "CheckEverySeconds");
			spnRetryAfterSeconds.DataBindings.Add("EditValue", _Account, "RetryAfterSeconds");
		}
 
		private void InitializeControlsValidation()
		{
			DevExpress.XtraEditors.BaseEdit baseEdit;
			// Only direct children of top-level GroupControls are hooked, so an editor placed
			// elsewhere would never set IsModified.
			foreach (DevExpress.XtraEditors.GroupControl grp in this.Controls.OfType<DevExpress.XtraEditors.GroupControl>())
			{
				foreach (Control c in grp.Controls)
				{
					if (c is DevExpress.XtraEditors.BaseEdit)
					{
						baseEdit = (DevExpress.XtraEditors.BaseEdit)c;
						baseEdit.EditValueChanged += BaseEdit_EditValueChanged;
					}
				}
			}
		}
 
		private void InitializeErrorProvider()
		{
			dxErrorProvider.DataSource = _Account;
		}
 
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			// Check for property value changes
			if (e.CloseReason == CloseReason.UserClosing && IsModified)
			{
				DialogResult dr = MessageBox.Show(this, "Save Changes?", "Close", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
				switch (dr)
				{
					case DialogResult.Yes:
						SaveAndClose();
						e.Cancel = IsModified;
						break;
					case DialogResult.Cancel:
						e.Cancel = true;
						break;
					case DialogResult.No:
					default:
						break;
				}
			}
		}
 
		private void RunNow()
		{
			// http://msdn.microsoft.com/en-us/library/or8w0cd3(v=vs.110).aspx
			string description = Regex.Replace(_Account.Description ?? string.Empty, @"(\\*)""", @"$1$1\""");
			description = Regex.Replace(description, @"(\\+)$", "$1$1");
			ProcessStartInfo ServiceStartInfo = new ProcessStartInfo();
			ServiceStartInfo.Arguments = string.Format("--console --account \"{0}\" --pause", description);
			ServiceStartInfo.ErrorDialog = true;
			ServiceStartInfo.ErrorDialogParentHandle = this.Handle;
			// A bare file name resolved by the shell, since UseShellExecute is true; ErrorDialog
			// shows a dialog owned by this form if the start fails.
			ServiceStartInfo.FileName = @"welsatra.service.exe";
			ServiceStartInfo.UseShellExecute = true;
			ServiceStartInfo.WindowStyle = ProcessWindowStyle.Normal;
			// http://msdn.microsoft.com/en-us/library/46ew239a(v=vs.110).aspx
			Process.Start(ServiceStartInfo);
		}
 
		/// <summary>
		/// On a validation error or save failure the form stays open and IsModified keeps its
		/// value.
		/// </summary>
		private void SaveAndClose()
		{
			ForceValidation();
			if (HasErrors())
				return;
			try
			{
				using (AccountBusinessObject accountBusinessObject = new AccountBusinessObject())
				{
					accountBusinessObject.SaveAccount(_Account);
				}
				IsModified = false;
				this.Close();
			}
			catch (Exception ex)
			{
				// Unwraps to the innermost exception, whose message is the one shown.
				while (ex.InnerException != null)
					ex = ex.InnerException;
 
				string errorMessage = string.Format("Error: {0}.", ex.Message);
				MessageBox.Show(this, errorMessage, "Save and Close", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
 
		/// <summary>
		/// Same flow as SaveAndClose, but the form stays open, and an exception thrown by RunNow is
		/// also reported here.
		/// </summary>
		private void SaveAndRun()
		{
			ForceValidation();
			if (HasErrors())
				return;
			try
			{
				using (AccountBusinessObject accountBusinessObject = new AccountBusinessObject())
				{
					accountBusinessObject.SaveAccount(_Account);
				}
				IsModified = false;
				RunNow();
			}
			catch (Exception ex)
			{
				while (ex.InnerException != null)
					ex = ex.InnerException;
 
				string errorMessage = string.Format("Error: {0}.", ex.Message);
				MessageBox.Show(this, errorMessage, "Save and Run", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
 
		#endregion
 
		#region Control Events
 
		private void cmdTestAccountSettings_Click(object sender, EventArgs e)
		{
			// The worker gets the in-memory _Account, including unsaved edits. It reports progress
			// and completion to ProcessStatus, whose Cancel event is forwarded to the worker. The
			// worker is started before ShowDialog, which blocks until the status dialog closes.
			using (ProcessStatus ps = new ProcessStatus())
			{
				ps.Text = "Test Account Settings";
 
				using (TestAccountSettings testAccountSettings = new TestAccountSettings())
				{
					ps.Cancel += new EventHandler(testAccountSettings.Cancel);                    
					testAccountSettings.ProgressChanged += new ProgressChangedEventHandler(ps.ProgressChanged);
					testAccountSettings.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ps.RunWorkerCompleted);
					testAccountSettings.RunWorkerAsync(_Account);
				}
 
				ps.ShowDialog(this);
			}
		}
 
		private void cmdTestSmtpSettings_Click(object sender, EventArgs e)
		{
			// Same pattern as the account test, run with TestSMTPSettings.
			using (ProcessStatus ps = new ProcessStatus())
			{
				ps.Text = "Test SMTP Settings";
 
				using (TestSMTPSettings testSMTPSettings = new TestSMTPSettings())
				{
					ps.Cancel += new EventHandler(testSMTPSettings.Cancel);
					testSMTPSettings.ProgressChanged += new ProgressChangedEventHandler(ps.ProgressChanged);
					testSMTPSettings.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ps.RunWorkerCompleted);
					testSMTPSettings.RunWorkerAsync(_Account);
				}
 
				ps.ShowDialog(this);
			}
		}
 
		private void iCancel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			CancelAndClose();
		}
 
		private void iRun_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Answering No runs without saving; RunNow passes only the description currently in
			// the form.
			if (IsModified)
			{
				DialogResult dr = MessageBox.Show(this, "Save Changes?", "Run Now", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
				switch (dr)
				{
					case DialogResult.Yes:
						SaveAndRun();
						break;
					case DialogResult.No:
						RunNow();
						break;
					case DialogResult.Cancel:
					default:
						break;
				}
			}
			else
				RunNow();
		}
 
		private void iSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			SaveAndClose();
		}
 
		#endregion
 
		#endregion
 
	}
}
