namespace WELSATRA.UI.Forms
{
	partial class AccountMaintenance
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountMaintenance));
			this.lblAccountPK = new DevExpress.XtraEditors.LabelControl();
			this.txtAccountPK = new DevExpress.XtraEditors.TextEdit();
			this.txtDescription = new DevExpress.XtraEditors.TextEdit();
			this.lblDescription = new DevExpress.XtraEditors.LabelControl();
			this.txtURL = new DevExpress.XtraEditors.TextEdit();
			this.lblURL = new DevExpress.XtraEditors.LabelControl();
			this.cmdTestAccountSettings = new DevExpress.XtraEditors.SimpleButton();
			this.chkInactive = new DevExpress.XtraEditors.CheckEdit();
			this.lblSmtpPort = new DevExpress.XtraEditors.LabelControl();
			this.lblSmtpServer = new DevExpress.XtraEditors.LabelControl();
			this.txtSmtpServer = new DevExpress.XtraEditors.TextEdit();
			this.spnSmtpPort = new DevExpress.XtraEditors.SpinEdit();
			this.txtSmtpPassword = new DevExpress.XtraEditors.TextEdit();
			this.lblSmtpPassword = new DevExpress.XtraEditors.LabelControl();
			this.txtSmtpUserName = new DevExpress.XtraEditors.TextEdit();
			this.lblSmtpUserName = new DevExpress.XtraEditors.LabelControl();
			this.txtEmailFrom = new DevExpress.XtraEditors.TextEdit();
			this.lblEmailFrom = new DevExpress.XtraEditors.LabelControl();
			this.grpAccountSettings = new DevExpress.XtraEditors.GroupControl();
			this.lblTimeoutAfterSeconds2 = new DevExpress.XtraEditors.LabelControl();
			this.spnTimeoutAfterSeconds = new DevExpress.XtraEditors.SpinEdit();
			this.lblTimeoutAfterSeconds = new DevExpress.XtraEditors.LabelControl();
			this.txtSearchFor = new DevExpress.XtraEditors.TextEdit();
			this.lblSearchFor = new DevExpress.XtraEditors.LabelControl();
			this.lblPurgeLogAfterDays2 = new DevExpress.XtraEditors.LabelControl();
			this.spnPurgeLogAfterDays = new DevExpress.XtraEditors.SpinEdit();
			this.lblPurgeLogAfterDays = new DevExpress.XtraEditors.LabelControl();
			this.grpSmtpSettings = new DevExpress.XtraEditors.GroupControl();
			this.chkSmtpEnableSsl = new DevExpress.XtraEditors.CheckEdit();
			this.cmdTestSmtpSettings = new DevExpress.XtraEditors.SimpleButton();
			this.grpNotificationSettings = new DevExpress.XtraEditors.GroupControl();
			this.chkSendNotificationSuccess = new DevExpress.XtraEditors.CheckEdit();
			this.txtEmailTo = new DevExpress.XtraEditors.TextEdit();
			this.lblEmailTo = new DevExpress.XtraEditors.LabelControl();
			this.lblEmailBcc = new DevExpress.XtraEditors.LabelControl();
			this.lblEmailCc = new DevExpress.XtraEditors.LabelControl();
			this.txtEmailSubject = new DevExpress.XtraEditors.TextEdit();
			this.txtEmailBcc = new DevExpress.XtraEditors.TextEdit();
			this.lblEmailSubject = new DevExpress.XtraEditors.LabelControl();
			this.txtEmailCc = new DevExpress.XtraEditors.TextEdit();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.tlbAccountMaintenance = new DevExpress.XtraBars.Bar();
			this.iSave = new DevExpress.XtraBars.BarButtonItem();
			this.iCancel = new DevExpress.XtraBars.BarButtonItem();
			this.iRun = new DevExpress.XtraBars.BarButtonItem();
			this.staMain = new DevExpress.XtraBars.Bar();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
			this.grpScheduleSettings = new DevExpress.XtraEditors.GroupControl();
			this.lblRetryAfterSeconds2 = new DevExpress.XtraEditors.LabelControl();
			this.spnRetryAfterSeconds = new DevExpress.XtraEditors.SpinEdit();
			this.lblRetryAfterSeconds = new DevExpress.XtraEditors.LabelControl();
			this.lblCheckEverySeconds2 = new DevExpress.XtraEditors.LabelControl();
			this.spnCheckEverySeconds = new DevExpress.XtraEditors.SpinEdit();
			this.lblCheckEverySeconds = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.txtAccountPK.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtURL.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkInactive.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSmtpServer.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spnSmtpPort.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSmtpPassword.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSmtpUserName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEmailFrom.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpAccountSettings)).BeginInit();
			this.grpAccountSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spnTimeoutAfterSeconds.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSearchFor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spnPurgeLogAfterDays.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpSmtpSettings)).BeginInit();
			this.grpSmtpSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkSmtpEnableSsl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpNotificationSettings)).BeginInit();
			this.grpNotificationSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkSendNotificationSuccess.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEmailTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEmailSubject.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEmailBcc.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEmailCc.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpScheduleSettings)).BeginInit();
			this.grpScheduleSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spnRetryAfterSeconds.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spnCheckEverySeconds.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lblAccountPK
			// 
			this.lblAccountPK.Location = new System.Drawing.Point(10, 40);
			this.lblAccountPK.Name = "lblAccountPK";
			this.lblAccountPK.Size = new System.Drawing.Size(54, 13);
			this.lblAccountPK.TabIndex = 0;
			this.lblAccountPK.Text = "Account PK";
			// 
			// txtAccountPK
			// 
			this.txtAccountPK.Enabled = false;
			this.txtAccountPK.Location = new System.Drawing.Point(110, 37);
			this.txtAccountPK.Name = "txtAccountPK";
			this.txtAccountPK.Properties.ReadOnly = true;
			this.txtAccountPK.Size = new System.Drawing.Size(100, 20);
			this.txtAccountPK.TabIndex = 1;
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(341, 37);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Properties.MaxLength = 100;
			this.txtDescription.Size = new System.Drawing.Size(424, 20);
			this.txtDescription.TabIndex = 3;
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(282, 40);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(53, 13);
			this.lblDescription.TabIndex = 2;
			this.lblDescription.Text = "Description";
			// 
			// txtURL
			// 
			this.txtURL.Location = new System.Drawing.Point(110, 63);
			this.txtURL.Name = "txtURL";
			this.txtURL.Properties.MaxLength = 100;
			this.txtURL.Size = new System.Drawing.Size(655, 20);
			this.txtURL.TabIndex = 5;
			this.txtURL.ToolTip = "Typically http://yourdomain.com";
			// 
			// lblURL
			// 
			this.lblURL.Location = new System.Drawing.Point(10, 66);
			this.lblURL.Name = "lblURL";
			this.lblURL.Size = new System.Drawing.Size(19, 13);
			this.lblURL.TabIndex = 4;
			this.lblURL.Text = "URL";
			// 
			// cmdTestAccountSettings
			// 
			this.cmdTestAccountSettings.Location = new System.Drawing.Point(771, 112);
			this.cmdTestAccountSettings.Name = "cmdTestAccountSettings";
			this.cmdTestAccountSettings.Size = new System.Drawing.Size(75, 23);
			this.cmdTestAccountSettings.TabIndex = 15;
			this.cmdTestAccountSettings.Text = "Test";
			this.cmdTestAccountSettings.Click += new System.EventHandler(this.cmdTestAccountSettings_Click);
			// 
			// chkInactive
			// 
			this.chkInactive.Location = new System.Drawing.Point(690, 115);
			this.chkInactive.Name = "chkInactive";
			this.chkInactive.Properties.Caption = "Inactive?";
			this.chkInactive.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.chkInactive.Size = new System.Drawing.Size(75, 19);
			this.chkInactive.TabIndex = 14;
			// 
			// lblSmtpPort
			// 
			this.lblSmtpPort.Location = new System.Drawing.Point(10, 66);
			this.lblSmtpPort.Name = "lblSmtpPort";
			this.lblSmtpPort.Size = new System.Drawing.Size(49, 13);
			this.lblSmtpPort.TabIndex = 2;
			this.lblSmtpPort.Text = "SMTP Port";
			// 
			// lblSmtpServer
			// 
			this.lblSmtpServer.Location = new System.Drawing.Point(10, 40);
			this.lblSmtpServer.Name = "lblSmtpServer";
			this.lblSmtpServer.Size = new System.Drawing.Size(61, 13);
			this.lblSmtpServer.TabIndex = 0;
			this.lblSmtpServer.Text = "SMTP Server";
			// 
			// txtSmtpServer
			// 
			this.txtSmtpServer.Location = new System.Drawing.Point(110, 37);
			this.txtSmtpServer.Name = "txtSmtpServer";
			this.txtSmtpServer.Properties.MaxLength = 100;
			this.txtSmtpServer.Size = new System.Drawing.Size(225, 20);
			this.txtSmtpServer.TabIndex = 1;
			// 
			// spnSmtpPort
			// 
			this.spnSmtpPort.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			this.spnSmtpPort.Location = new System.Drawing.Point(110, 63);
			this.spnSmtpPort.Name = "spnSmtpPort";
			this.spnSmtpPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spnSmtpPort.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
			this.spnSmtpPort.Properties.IsFloatValue = false;
			this.spnSmtpPort.Properties.Mask.EditMask = "N00000";
			this.spnSmtpPort.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
			this.spnSmtpPort.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
			this.spnSmtpPort.Size = new System.Drawing.Size(100, 20);
			this.spnSmtpPort.TabIndex = 3;
			// 
			// txtSmtpPassword
			// 
			this.txtSmtpPassword.Location = new System.Drawing.Point(110, 115);
			this.txtSmtpPassword.Name = "txtSmtpPassword";
			this.txtSmtpPassword.Properties.MaxLength = 100;
			this.txtSmtpPassword.Size = new System.Drawing.Size(225, 20);
			this.txtSmtpPassword.TabIndex = 7;
			// 
			// lblSmtpPassword
			// 
			this.lblSmtpPassword.Location = new System.Drawing.Point(10, 118);
			this.lblSmtpPassword.Name = "lblSmtpPassword";
			this.lblSmtpPassword.Size = new System.Drawing.Size(75, 13);
			this.lblSmtpPassword.TabIndex = 6;
			this.lblSmtpPassword.Text = "SMTP Password";
			// 
			// txtSmtpUserName
			// 
			this.txtSmtpUserName.Location = new System.Drawing.Point(110, 89);
			this.txtSmtpUserName.Name = "txtSmtpUserName";
			this.txtSmtpUserName.Properties.MaxLength = 100;
			this.txtSmtpUserName.Size = new System.Drawing.Size(225, 20);
			this.txtSmtpUserName.TabIndex = 5;
			// 
			// lblSmtpUserName
			// 
			this.lblSmtpUserName.Location = new System.Drawing.Point(10, 92);
			this.lblSmtpUserName.Name = "lblSmtpUserName";
			this.lblSmtpUserName.Size = new System.Drawing.Size(81, 13);
			this.lblSmtpUserName.TabIndex = 4;
			this.lblSmtpUserName.Text = "SMTP User Name";
			// 
			// txtEmailFrom
			// 
			this.txtEmailFrom.Location = new System.Drawing.Point(110, 141);
			this.txtEmailFrom.Name = "txtEmailFrom";
			this.txtEmailFrom.Properties.MaxLength = 100;
			this.txtEmailFrom.Size = new System.Drawing.Size(225, 20);
			this.txtEmailFrom.TabIndex = 9;
			// 
			// lblEmailFrom
			// 
			this.lblEmailFrom.Location = new System.Drawing.Point(10, 144);
			this.lblEmailFrom.Name = "lblEmailFrom";
			this.lblEmailFrom.Size = new System.Drawing.Size(51, 13);
			this.lblEmailFrom.TabIndex = 8;
			this.lblEmailFrom.Text = "Email From";
			// 
			// grpAccountSettings
			// 
			this.grpAccountSettings.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.grpAccountSettings.AppearanceCaption.Options.UseFont = true;
			this.grpAccountSettings.Controls.Add(this.lblTimeoutAfterSeconds2);
			this.grpAccountSettings.Controls.Add(this.spnTimeoutAfterSeconds);
			this.grpAccountSettings.Controls.Add(this.lblTimeoutAfterSeconds);
			this.grpAccountSettings.Controls.Add(this.txtSearchFor);
			this.grpAccountSettings.Controls.Add(this.lblSearchFor);
			this.grpAccountSettings.Controls.Add(this.lblPurgeLogAfterDays2);
			this.grpAccountSettings.Controls.Add(this.spnPurgeLogAfterDays);
			this.grpAccountSettings.Controls.Add(this.lblPurgeLogAfterDays);
			this.grpAccountSettings.Controls.Add(this.cmdTestAccountSettings);
			this.grpAccountSettings.Controls.Add(this.lblAccountPK);
			this.grpAccountSettings.Controls.Add(this.txtAccountPK);
			this.grpAccountSettings.Controls.Add(this.chkInactive);
			this.grpAccountSettings.Controls.Add(this.lblDescription);
			this.grpAccountSettings.Controls.Add(this.txtDescription);
			this.grpAccountSettings.Controls.Add(this.lblURL);
			this.grpAccountSettings.Controls.Add(this.txtURL);
			this.grpAccountSettings.Location = new System.Drawing.Point(5, 35);
			this.grpAccountSettings.Name = "grpAccountSettings";
			this.grpAccountSettings.Size = new System.Drawing.Size(855, 151);
			this.grpAccountSettings.TabIndex = 0;
			this.grpAccountSettings.Text = "Account Settings";
			// 
			// lblTimeoutAfterSeconds2
			// 
			this.lblTimeoutAfterSeconds2.Location = new System.Drawing.Point(216, 118);
			this.lblTimeoutAfterSeconds2.Name = "lblTimeoutAfterSeconds2";
			this.lblTimeoutAfterSeconds2.Size = new System.Drawing.Size(40, 13);
			this.lblTimeoutAfterSeconds2.TabIndex = 10;
			this.lblTimeoutAfterSeconds2.Text = "Seconds";
			// 
			// spnTimeoutAfterSeconds
			// 
			this.spnTimeoutAfterSeconds.EditValue = new decimal(new int[] { 5, 0, 0, 0 });
			this.spnTimeoutAfterSeconds.Location = new System.Drawing.Point(110, 115);
			this.spnTimeoutAfterSeconds.Name = "spnTimeoutAfterSeconds";
			this.spnTimeoutAfterSeconds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spnTimeoutAfterSeconds.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
			this.spnTimeoutAfterSeconds.Properties.IsFloatValue = false;
			this.spnTimeoutAfterSeconds.Properties.Mask.EditMask = "N00000";
			this.spnTimeoutAfterSeconds.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
			this.spnTimeoutAfterSeconds.Properties.MaxValue = new decimal(new int[] { 32767, 0, 0, 0 });
			this.spnTimeoutAfterSeconds.Properties.MinValue = new decimal(new int[] { 5, 0, 0, 0 });
			this.spnTimeoutAfterSeconds.Size = new System.Drawing.Size(100, 20);
			this.spnTimeoutAfterSeconds.TabIndex = 9;
			this.spnTimeoutAfterSeconds.ToolTip = "How quickly should the website respond before a timeout error is thrown.";
			// 
			// lblTimeoutAfterSeconds
			// 
			this.lblTimeoutAfterSeconds.Location = new System.Drawing.Point(10, 118);
			this.lblTimeoutAfterSeconds.Name = "lblTimeoutAfterSeconds";
			this.lblTimeoutAfterSeconds.Size = new System.Drawing.Size(66, 13);
			this.lblTimeoutAfterSeconds.TabIndex = 8;
			this.lblTimeoutAfterSeconds.Text = "Timeout After";
			// 
			// txtSearchFor
			// 
			this.txtSearchFor.Location = new System.Drawing.Point(110, 89);
			this.txtSearchFor.Name = "txtSearchFor";
			this.txtSearchFor.Properties.MaxLength = 100;
			this.txtSearchFor.Size = new System.Drawing.Size(655, 20);
			this.txtSearchFor.TabIndex = 7;
			this.txtSearchFor.ToolTip = "The text to search for in the response.  Is not case sensitive.";
			// 
			// lblSearchFor
			// 
			this.lblSearchFor.Location = new System.Drawing.Point(10, 92);
			this.lblSearchFor.Name = "lblSearchFor";
			this.lblSearchFor.Size = new System.Drawing.Size(52, 13);
			this.lblSearchFor.TabIndex = 6;
			this.lblSearchFor.Text = "Search For";
			// 
			// lblPurgeLogAfterDays2
			// 
			this.lblPurgeLogAfterDays2.Location = new System.Drawing.Point(534, 117);
			this.lblPurgeLogAfterDays2.Name = "lblPurgeLogAfterDays2";
			this.lblPurgeLogAfterDays2.Size = new System.Drawing.Size(24, 13);
			this.lblPurgeLogAfterDays2.TabIndex = 13;
			this.lblPurgeLogAfterDays2.Text = "Days";
			// 
			// spnPurgeLogAfterDays
			// 
			this.spnPurgeLogAfterDays.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			this.spnPurgeLogAfterDays.Location = new System.Drawing.Point(428, 114);
			this.spnPurgeLogAfterDays.Name = "spnPurgeLogAfterDays";
			this.spnPurgeLogAfterDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spnPurgeLogAfterDays.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
			this.spnPurgeLogAfterDays.Properties.IsFloatValue = false;
			this.spnPurgeLogAfterDays.Properties.Mask.EditMask = "N00000";
			this.spnPurgeLogAfterDays.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
			this.spnPurgeLogAfterDays.Properties.MaxValue = new decimal(new int[] { 32767, 0, 0, 0 });
			this.spnPurgeLogAfterDays.Size = new System.Drawing.Size(100, 20);
			this.spnPurgeLogAfterDays.TabIndex = 12;
			this.spnPurgeLogAfterDays.ToolTip = "If greater than zero, any logs that are older than XX days are deleted.";
			// 
			// lblPurgeLogAfterDays
			// 
			this.lblPurgeLogAfterDays.Location = new System.Drawing.Point(341, 118);
			this.lblPurgeLogAfterDays.Name = "lblPurgeLogAfterDays";
			this.lblPurgeLogAfterDays.Size = new System.Drawing.Size(81, 13);
			this.lblPurgeLogAfterDays.TabIndex = 11;
			this.lblPurgeLogAfterDays.Text = "Purge Logs After";
			// 
			// grpSmtpSettings
			// 
			this.grpSmtpSettings.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.grpSmtpSettings.AppearanceCaption.Options.UseFont = true;
			this.grpSmtpSettings.Controls.Add(this.chkSmtpEnableSsl);
			this.grpSmtpSettings.Controls.Add(this.cmdTestSmtpSettings);
			this.grpSmtpSettings.Controls.Add(this.txtSmtpServer);
			this.grpSmtpSettings.Controls.Add(this.spnSmtpPort);
			this.grpSmtpSettings.Controls.Add(this.lblSmtpServer);
			this.grpSmtpSettings.Controls.Add(this.lblSmtpPort);
			this.grpSmtpSettings.Controls.Add(this.lblSmtpUserName);
			this.grpSmtpSettings.Controls.Add(this.txtEmailFrom);
			this.grpSmtpSettings.Controls.Add(this.txtSmtpUserName);
			this.grpSmtpSettings.Controls.Add(this.lblEmailFrom);
			this.grpSmtpSettings.Controls.Add(this.lblSmtpPassword);
			this.grpSmtpSettings.Controls.Add(this.txtSmtpPassword);
			this.grpSmtpSettings.Location = new System.Drawing.Point(5, 192);
			this.grpSmtpSettings.Name = "grpSmtpSettings";
			this.grpSmtpSettings.Size = new System.Drawing.Size(425, 177);
			this.grpSmtpSettings.TabIndex = 1;
			this.grpSmtpSettings.Text = "SMTP Settings";
			// 
			// chkSmtpEnableSsl
			// 
			this.chkSmtpEnableSsl.Location = new System.Drawing.Point(341, 116);
			this.chkSmtpEnableSsl.Name = "chkSmtpEnableSsl";
			this.chkSmtpEnableSsl.Properties.Caption = "Enable SSL";
			this.chkSmtpEnableSsl.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.chkSmtpEnableSsl.Size = new System.Drawing.Size(75, 19);
			this.chkSmtpEnableSsl.TabIndex = 10;
			// 
			// cmdTestSmtpSettings
			// 
			this.cmdTestSmtpSettings.Location = new System.Drawing.Point(341, 138);
			this.cmdTestSmtpSettings.Name = "cmdTestSmtpSettings";
			this.cmdTestSmtpSettings.Size = new System.Drawing.Size(75, 23);
			this.cmdTestSmtpSettings.TabIndex = 11;
			this.cmdTestSmtpSettings.Text = "Test";
			this.cmdTestSmtpSettings.Click += new System.EventHandler(this.cmdTestSmtpSettings_Click);
			// 
			// grpNotificationSettings
			// 
			this.grpNotificationSettings.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.grpNotificationSettings.AppearanceCaption.Options.UseFont = true;
			this.grpNotificationSettings.Controls.Add(this.chkSendNotificationSuccess);
			this.grpNotificationSettings.Controls.Add(this.txtEmailTo);
			this.grpNotificationSettings.Controls.Add(this.lblEmailTo);
			this.grpNotificationSettings.Controls.Add(this.lblEmailBcc);
			this.grpNotificationSettings.Controls.Add(this.lblEmailCc);
			this.grpNotificationSettings.Controls.Add(this.txtEmailSubject);
			this.grpNotificationSettings.Controls.Add(this.txtEmailBcc);
			this.grpNotificationSettings.Controls.Add(this.lblEmailSubject);
			this.grpNotificationSettings.Controls.Add(this.txtEmailCc);
			this.grpNotificationSettings.Location = new System.Drawing.Point(435, 192);
			this.grpNotificationSettings.Name = "grpNotificationSettings";
			this.grpNotificationSettings.Size = new System.Drawing.Size(425, 177);
			this.grpNotificationSettings.TabIndex = 2;
			this.grpNotificationSettings.Text = "Notification Settings";
			// 
			// chkSendNotificationSuccess
			// 
			this.chkSendNotificationSuccess.Location = new System.Drawing.Point(226, 141);
			this.chkSendNotificationSuccess.Name = "chkSendNotificationSuccess";
			this.chkSendNotificationSuccess.Properties.Caption = "Send on Success?";
			this.chkSendNotificationSuccess.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.chkSendNotificationSuccess.Size = new System.Drawing.Size(109, 19);
			this.chkSendNotificationSuccess.TabIndex = 8;
			this.chkSendNotificationSuccess.ToolTip = "If checked, a Notification Email will be sent on success.  Otherwise, a Notification Email is only sent on failure.";
			// 
			// txtEmailTo
			// 
			this.txtEmailTo.Location = new System.Drawing.Point(110, 37);
			this.txtEmailTo.Name = "txtEmailTo";
			this.txtEmailTo.Properties.MaxLength = 250;
			this.txtEmailTo.Size = new System.Drawing.Size(225, 20);
			this.txtEmailTo.TabIndex = 1;
			this.txtEmailTo.ToolTip = "Separate multiple email addresses with a semi-colon.";
			// 
			// lblEmailTo
			// 
			this.lblEmailTo.Location = new System.Drawing.Point(10, 40);
			this.lblEmailTo.Name = "lblEmailTo";
			this.lblEmailTo.Size = new System.Drawing.Size(39, 13);
			this.lblEmailTo.TabIndex = 0;
			this.lblEmailTo.Text = "Email To";
			// 
			// lblEmailBcc
			// 
			this.lblEmailBcc.Location = new System.Drawing.Point(10, 66);
			this.lblEmailBcc.Name = "lblEmailBcc";
			this.lblEmailBcc.Size = new System.Drawing.Size(47, 13);
			this.lblEmailBcc.TabIndex = 2;
			this.lblEmailBcc.Text = "Email BCC";
			// 
			// lblEmailCc
			// 
			this.lblEmailCc.Location = new System.Drawing.Point(10, 92);
			this.lblEmailCc.Name = "lblEmailCc";
			this.lblEmailCc.Size = new System.Drawing.Size(41, 13);
			this.lblEmailCc.TabIndex = 4;
			this.lblEmailCc.Text = "Email CC";
			// 
			// txtEmailSubject
			// 
			this.txtEmailSubject.Location = new System.Drawing.Point(110, 115);
			this.txtEmailSubject.Name = "txtEmailSubject";
			this.txtEmailSubject.Properties.MaxLength = 250;
			this.txtEmailSubject.Size = new System.Drawing.Size(225, 20);
			this.txtEmailSubject.TabIndex = 7;
			// 
			// txtEmailBcc
			// 
			this.txtEmailBcc.Location = new System.Drawing.Point(110, 63);
			this.txtEmailBcc.Name = "txtEmailBcc";
			this.txtEmailBcc.Properties.MaxLength = 250;
			this.txtEmailBcc.Size = new System.Drawing.Size(225, 20);
			this.txtEmailBcc.TabIndex = 3;
			this.txtEmailBcc.ToolTip = "Separate multiple email addresses with a semi-colon.";
			// 
			// lblEmailSubject
			// 
			this.lblEmailSubject.Location = new System.Drawing.Point(10, 118);
			this.lblEmailSubject.Name = "lblEmailSubject";
			this.lblEmailSubject.Size = new System.Drawing.Size(63, 13);
			this.lblEmailSubject.TabIndex = 6;
			this.lblEmailSubject.Text = "Email Subject";
			// 
			// txtEmailCc
			// 
			this.txtEmailCc.Location = new System.Drawing.Point(110, 89);
			this.txtEmailCc.Name = "txtEmailCc";
			this.txtEmailCc.Properties.MaxLength = 250;
			this.txtEmailCc.Size = new System.Drawing.Size(225, 20);
			this.txtEmailCc.TabIndex = 5;
			this.txtEmailCc.ToolTip = "Separate multiple email addresses with a semi-colon.";
			// 
			// barManager
			// 
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
				this.tlbAccountMaintenance,
				this.staMain});
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Images = this.imageList;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
				this.iSave,
				this.iCancel,
				this.iRun});
			this.barManager.MaxItemId = 3;
			this.barManager.StatusBar = this.staMain;
			// 
			// tlbAccountMaintenance
			// 
			this.tlbAccountMaintenance.BarName = "Account Maintenance Toolbar";
			this.tlbAccountMaintenance.DockCol = 0;
			this.tlbAccountMaintenance.DockRow = 0;
			this.tlbAccountMaintenance.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.tlbAccountMaintenance.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.iSave),
				new DevExpress.XtraBars.LinkPersistInfo(this.iCancel),
				new DevExpress.XtraBars.LinkPersistInfo(this.iRun)});
			this.tlbAccountMaintenance.OptionsBar.AllowQuickCustomization = false;
			this.tlbAccountMaintenance.Text = "Account Maintenance Toolbar";
			// 
			// iSave
			// 
			this.iSave.Caption = "Save and Close";
			this.iSave.Id = 0;
			this.iSave.ImageIndex = 2;
			this.iSave.ImageIndexDisabled = 5;
			this.iSave.Name = "iSave";
			this.iSave.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.iSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSave_ItemClick);
			// 
			// iCancel
			// 
			this.iCancel.Caption = "Cancel and Close";
			this.iCancel.Id = 1;
			this.iCancel.ImageIndex = 0;
			this.iCancel.ImageIndexDisabled = 3;
			this.iCancel.Name = "iCancel";
			this.iCancel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.iCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCancel_ItemClick);
			// 
			// iRun
			// 
			this.iRun.Caption = "Run Now";
			this.iRun.Id = 2;
			this.iRun.ImageIndex = 1;
			this.iRun.ImageIndexDisabled = 4;
			this.iRun.Name = "iRun";
			this.iRun.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.iRun.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iRun_ItemClick);
			// 
			// staMain
			// 
			this.staMain.BarName = "Status Bar";
			this.staMain.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.staMain.DockCol = 0;
			this.staMain.DockRow = 0;
			this.staMain.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.staMain.OptionsBar.AllowQuickCustomization = false;
			this.staMain.OptionsBar.DrawDragBorder = false;
			this.staMain.OptionsBar.UseWholeRow = true;
			this.staMain.Text = "Status bar";
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Size = new System.Drawing.Size(864, 31);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 539);
			this.barDockControlBottom.Size = new System.Drawing.Size(864, 23);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 508);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(864, 31);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 508);
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "cancel.png");
			this.imageList.Images.SetKeyName(1, "ok.png");
			this.imageList.Images.SetKeyName(2, "save.png");
			this.imageList.Images.SetKeyName(3, "cancel.png");
			this.imageList.Images.SetKeyName(4, "ok.png");
			this.imageList.Images.SetKeyName(5, "save.png");
			// 
			// dxErrorProvider
			// 
			this.dxErrorProvider.ContainerControl = this;
			// 
			// grpScheduleSettings
			// 
			this.grpScheduleSettings.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.grpScheduleSettings.AppearanceCaption.Options.UseFont = true;
			this.grpScheduleSettings.Controls.Add(this.lblRetryAfterSeconds2);
			this.grpScheduleSettings.Controls.Add(this.spnRetryAfterSeconds);
			this.grpScheduleSettings.Controls.Add(this.lblRetryAfterSeconds);
			this.grpScheduleSettings.Controls.Add(this.lblCheckEverySeconds2);
			this.grpScheduleSettings.Controls.Add(this.spnCheckEverySeconds);
			this.grpScheduleSettings.Controls.Add(this.lblCheckEverySeconds);
			this.grpScheduleSettings.Location = new System.Drawing.Point(5, 375);
			this.grpScheduleSettings.Name = "grpScheduleSettings";
			this.grpScheduleSettings.Size = new System.Drawing.Size(425, 99);
			this.grpScheduleSettings.TabIndex = 3;
			this.grpScheduleSettings.Text = "Schedule Settings";
			// 
			// lblRetryAfterSeconds2
			// 
			this.lblRetryAfterSeconds2.Location = new System.Drawing.Point(216, 66);
			this.lblRetryAfterSeconds2.Name = "lblRetryAfterSeconds2";
			this.lblRetryAfterSeconds2.Size = new System.Drawing.Size(40, 13);
			this.lblRetryAfterSeconds2.TabIndex = 5;
			this.lblRetryAfterSeconds2.Text = "Seconds";
			// 
			// spnRetryAfterSeconds
			// 
			this.spnRetryAfterSeconds.EditValue = new decimal(new int[] { 15, 0, 0, 0 });
			this.spnRetryAfterSeconds.Location = new System.Drawing.Point(110, 63);
			this.spnRetryAfterSeconds.Name = "spnRetryAfterSeconds";
			this.spnRetryAfterSeconds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spnRetryAfterSeconds.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
			this.spnRetryAfterSeconds.Properties.IsFloatValue = false;
			this.spnRetryAfterSeconds.Properties.Mask.EditMask = "N00000";
			this.spnRetryAfterSeconds.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
			this.spnRetryAfterSeconds.Properties.MaxValue = new decimal(new int[] { 86400, 0, 0, 0 });
			this.spnRetryAfterSeconds.Properties.MinValue = new decimal(new int[] { 15, 0, 0, 0 });
			this.spnRetryAfterSeconds.Size = new System.Drawing.Size(100, 20);
			this.spnRetryAfterSeconds.TabIndex = 4;
			// 
			// lblRetryAfterSeconds
			// 
			this.lblRetryAfterSeconds.Location = new System.Drawing.Point(10, 66);
			this.lblRetryAfterSeconds.Name = "lblRetryAfterSeconds";
			this.lblRetryAfterSeconds.Size = new System.Drawing.Size(55, 13);
			this.lblRetryAfterSeconds.TabIndex = 3;
			this.lblRetryAfterSeconds.Text = "Retry After";
			// 
			// lblCheckEverySeconds2
			// 
			this.lblCheckEverySeconds2.Location = new System.Drawing.Point(216, 40);
			this.lblCheckEverySeconds2.Name = "lblCheckEverySeconds2";
			this.lblCheckEverySeconds2.Size = new System.Drawing.Size(40, 13);
			this.lblCheckEverySeconds2.TabIndex = 2;
			this.lblCheckEverySeconds2.Text = "Seconds";
			// 
			// spnCheckEverySeconds
			// 
			this.spnCheckEverySeconds.EditValue = new decimal(new int[] { 60, 0, 0, 0 });
			this.spnCheckEverySeconds.Location = new System.Drawing.Point(110, 37);
			this.spnCheckEverySeconds.Name = "spnCheckEverySeconds";
			this.spnCheckEverySeconds.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spnCheckEverySeconds.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
			this.spnCheckEverySeconds.Properties.IsFloatValue = false;
			this.spnCheckEverySeconds.Properties.Mask.EditMask = "N00000";
			this.spnCheckEverySeconds.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
			this.spnCheckEverySeconds.Properties.MaxValue = new decimal(new int[] { 86400, 0, 0, 0 });
			this.spnCheckEverySeconds.Properties.MinValue = new decimal(new int[] { 15, 0, 0, 0 });
			this.spnCheckEverySeconds.Size = new System.Drawing.Size(100, 20);
			this.spnCheckEverySeconds.TabIndex = 1;
			// 
			// lblCheckEverySeconds
			// 
			this.lblCheckEverySeconds.Location = new System.Drawing.Point(10, 40);
			this.lblCheckEverySeconds.Name = "lblCheckEverySeconds";
			this.lblCheckEverySeconds.Size = new System.Drawing.Size(60, 13);
			this.lblCheckEverySeconds.TabIndex = 0;
			this.lblCheckEverySeconds.Text = "Check Every";
			// 
			// AccountMaintenance
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(864, 562);
			this.Controls.Add(this.grpScheduleSettings);
			this.Controls.Add(this.grpNotificationSettings);
			this.Controls.Add(this.grpSmtpSettings);
			this.Controls.Add(this.grpAccountSettings);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AccountMaintenance";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Account Maintenance";
			this.Shown += new System.EventHandler(this.AccountMaintenance_Shown);
			((System.ComponentModel.ISupportInitialize)(this.txtAccountPK.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtURL.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkInactive.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSmtpServer.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spnSmtpPort.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSmtpPassword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSmtpUserName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEmailFrom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpAccountSettings)).EndInit();
			this.grpAccountSettings.ResumeLayout(false);
			this.grpAccountSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spnTimeoutAfterSeconds.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSearchFor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spnPurgeLogAfterDays.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpSmtpSettings)).EndInit();
			this.grpSmtpSettings.ResumeLayout(false);
			this.grpSmtpSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkSmtpEnableSsl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpNotificationSettings)).EndInit();
			this.grpNotificationSettings.ResumeLayout(false);
			this.grpNotificationSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkSendNotificationSuccess.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEmailTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEmailSubject.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEmailBcc.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEmailCc.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpScheduleSettings)).EndInit();
			this.grpScheduleSettings.ResumeLayout(false);
			this.grpScheduleSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spnRetryAfterSeconds.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spnCheckEverySeconds.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.LabelControl lblAccountPK;
		private DevExpress.XtraEditors.TextEdit txtAccountPK;
		private DevExpress.XtraEditors.TextEdit txtDescription;
		private DevExpress.XtraEditors.LabelControl lblDescription;
		private DevExpress.XtraEditors.TextEdit txtURL;
		private DevExpress.XtraEditors.LabelControl lblURL;
		private DevExpress.XtraEditors.SimpleButton cmdTestAccountSettings;
		private DevExpress.XtraEditors.CheckEdit chkInactive;
		private DevExpress.XtraEditors.LabelControl lblSmtpPort;
		private DevExpress.XtraEditors.LabelControl lblSmtpServer;
		private DevExpress.XtraEditors.TextEdit txtSmtpServer;
		private DevExpress.XtraEditors.SpinEdit spnSmtpPort;
		private DevExpress.XtraEditors.TextEdit txtSmtpPassword;
		private DevExpress.XtraEditors.LabelControl lblSmtpPassword;
		private DevExpress.XtraEditors.TextEdit txtSmtpUserName;
		private DevExpress.XtraEditors.LabelControl lblSmtpUserName;
		private DevExpress.XtraEditors.TextEdit txtEmailFrom;
		private DevExpress.XtraEditors.LabelControl lblEmailFrom;
		private DevExpress.XtraEditors.GroupControl grpAccountSettings;
		private DevExpress.XtraEditors.GroupControl grpSmtpSettings;
		private DevExpress.XtraEditors.SimpleButton cmdTestSmtpSettings;
		private DevExpress.XtraEditors.GroupControl grpNotificationSettings;
		private DevExpress.XtraEditors.TextEdit txtEmailTo;
		private DevExpress.XtraEditors.LabelControl lblEmailTo;
		private DevExpress.XtraEditors.LabelControl lblEmailBcc;
		private DevExpress.XtraEditors.LabelControl lblEmailCc;
		private DevExpress.XtraEditors.TextEdit txtEmailSubject;
		private DevExpress.XtraEditors.TextEdit txtEmailBcc;
		private DevExpress.XtraEditors.LabelControl lblEmailSubject;
		private DevExpress.XtraEditors.TextEdit txtEmailCc;
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraBars.Bar tlbAccountMaintenance;
		private DevExpress.XtraBars.Bar staMain;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private System.Windows.Forms.ImageList imageList;
		private DevExpress.XtraBars.BarButtonItem iSave;
		private DevExpress.XtraBars.BarButtonItem iCancel;
		private DevExpress.XtraBars.BarButtonItem iRun;
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
		private DevExpress.XtraEditors.GroupControl grpScheduleSettings;
		private DevExpress.XtraEditors.SpinEdit spnCheckEverySeconds;
		private DevExpress.XtraEditors.LabelControl lblCheckEverySeconds;
		private DevExpress.XtraEditors.LabelControl lblPurgeLogAfterDays;
		private DevExpress.XtraEditors.LabelControl lblPurgeLogAfterDays2;
		private DevExpress.XtraEditors.SpinEdit spnPurgeLogAfterDays;
		private DevExpress.XtraEditors.LabelControl lblCheckEverySeconds2;
		private DevExpress.XtraEditors.LabelControl lblRetryAfterSeconds2;
		private DevExpress.XtraEditors.SpinEdit spnRetryAfterSeconds;
		private DevExpress.XtraEditors.LabelControl lblRetryAfterSeconds;
		private DevExpress.XtraEditors.LabelControl lblSearchFor;
		private DevExpress.XtraEditors.TextEdit txtSearchFor;
		private DevExpress.XtraEditors.LabelControl lblTimeoutAfterSeconds2;
		private DevExpress.XtraEditors.SpinEdit spnTimeoutAfterSeconds;
		private DevExpress.XtraEditors.LabelControl lblTimeoutAfterSeconds;
		private DevExpress.XtraEditors.CheckEdit chkSendNotificationSuccess;
		private DevExpress.XtraEditors.CheckEdit chkSmtpEnableSsl;
	}
}
