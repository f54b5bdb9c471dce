/*
 * Shows a background job's progress as a percentage bar plus a growing list of messages, and its
 * final outcome as a bar color. ProgressChanged and RunWorkerCompleted have the signatures of
 * BackgroundWorker event handlers, and Cancel is an event for whoever runs the job; the form
 * raises it from its button but does not stop the job itself. The Cancel button shows while
 * running, and RunWorkerCompleted stores the outcome in Result, colors the bar and swaps Cancel
 * for Close. Message rows are owner-measured and drawn so long or multi-line text wraps.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using WELSATRA.Service;

namespace WELSATRA.UI.Forms
{
    public class ProcessStatus : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
        private DevExpress.XtraEditors.ListBoxControl lstProcessDetails;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.LabelControl lblProgressBar;
        private DevExpress.XtraEditors.SimpleButton btnClose;

        /// <summary>
        /// Holds the last completion arguments so the caller can read the outcome after the dialog
        /// closes; null until RunWorkerCompleted runs.
        /// </summary>
        public RunWorkerCompletedEventArgs Result { get; set; }

        public ProcessStatus()
        {
            this.InitializeComponent();
            this.InitializeControls();
        }

        /// <summary>
        /// With append set, the message is joined onto the last line, so "Step 1" then "... done"
        /// shows as "Step 1... done"; on an empty list it is added as a new line instead.
        /// </summary>
        public void AddProcessDetail(string message, bool append = false)
        {
            var lastIndex = lstProcessDetails.Items.Count - 1;
            if (append && lastIndex >= 0)
            {
                lstProcessDetails.Items[lastIndex] = lstProcessDetails.Items[lastIndex] + message;
            }
            else
            {
                lstProcessDetails.Items.Add(message);
            }
        }

        public event EventHandler Cancel;

        /// <summary>
        /// The default look and feel is turned off so the custom colors take effect, and equal
        /// start and end colors give a solid fill.
        /// </summary>
        public void ChangeProgressBarColor(Color color)
        {
            progressBarControl.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
            progressBarControl.LookAndFeel.UseDefaultLookAndFeel = false;
            progressBarControl.Properties.EndColor = color;
            progressBarControl.Properties.ProgressViewStyle = ProgressViewStyle.Broken;
            progressBarControl.Properties.StartColor = color;
        }

        /// <summary>
        /// Both buttons are centered on the same spot, for example (464 - 75) / 2 = 194, since only
        /// one is visible at a time.
        /// </summary>
        public void InitializeControls()
        {
            btnCancel.Left = (ClientSize.Width - this.btnCancel.Width) / 2;
            btnClose.Left = (ClientSize.Width - this.btnClose.Width) / 2;
            btnCancel.Enabled = true;
            btnCancel.Visible = true;
            btnClose.Visible = false;
        }

        /// <summary>
        /// Disables the button before raising the event so repeated clicks cannot raise Cancel
        /// twice.
        /// </summary>
        public virtual void OnCancel(EventArgs e)
        {
            btnCancel.Enabled = false;
            if (Cancel != null)
            {
                Cancel(this, e);
            }
        }

        /// <summary>
        /// "Cancelled" is added only when the job logged nothing, so earlier messages are not
        /// followed by a redundant line.
        /// </summary>
        public void ProcessCancelled()
        {
            if (lstProcessDetails.Items.Count == 0)
            {
                lstProcessDetails.Items.Add("Cancelled");
            }
            this.ChangeProgressBarColor(Color.Yellow);
        }
        public void ProcessFailed(string errorMessage)
        {
            // The leading newline sets the error apart; MeasureItem makes the row tall enough for
            // both lines.
            lstProcessDetails.Items.Add(Environment.NewLine + errorMessage);
            this.ChangeProgressBarColor(Color.Red);
        }

        public void ProcessPassed()
        {
            if (lstProcessDetails.Items.Count == 0)
            {
                lstProcessDetails.Items.Add("Completed");
            }
            this.ChangeProgressBarColor(Color.Green);
        }

        public void ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A percentage outside the bar's Minimum to Maximum range is ignored for the bar, but
            // its message is still added.
            if (e.ProgressPercentage >= this.progressBarControl.Properties.Minimum && e.ProgressPercentage <= this.progressBarControl.Properties.Maximum) this.progressBarControl.EditValue = e.ProgressPercentage;
            if (e.UserState != null)
            {
                // UserState carries an append flag; any other state object is shown by its
                // ToString on a new line.
                if (e.UserState is UserState)
                {
                    var userState = (UserState)e.UserState;
                    AddProcessDetail(userState.Message, userState.Append);
                }
                else
                {
                    AddProcessDetail(e.UserState.ToString(), false);
                }
            }
        }

        public void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Result = e;

            // The order matters: reading e.Result throws when the work was cancelled or failed, so
            // Cancelled and Error are checked first.
            if (e.Cancelled)
            {
                // process was cancelled
                this.ProcessCancelled();
            }
            else if (e.Error != null)
            {
                // there was an error during the operation
                this.ProcessFailed(string.Format("Error: {0}", e.Error.Message));
            }
            else if (e.Result != null)
            {
                if (e.Result is TestResult)
                {
                    var result = (TestResult)e.Result;
                    if (result.Status == TestStatus.Cancelled)
                    {
                        this.ProcessCancelled();
                    }
                    else if (result.Status == TestStatus.Failed)
                    {
                        this.ProcessFailed(result.Summary);
                    }
                    else
                    {
                        this.ProcessPassed();
                    }
                }
                else
                {
                    this.ProcessPassed();
                }
            }
            else
            {
                // there were now error but we dont have a result either, so mark it as completed
                this.ProcessPassed();
            }

            // Outcome is final here, so Cancel gives way to Close in the same centered spot.
            btnCancel.Visible = false;
            btnClose.Visible = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            OnCancel(EventArgs.Empty);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // ControlBox is off, so this button, shown only by RunWorkerCompleted, is the dialog's
            // visible way to close.
            this.Close();
        }

        private void lstProcessDetails_DrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            var listBox = (ListBoxControl)sender;
            // Handled is set below, so the list draws no default text over this custom drawing.
            e.Appearance.DrawBackground(e.Cache, e.Bounds);
            TextUtils.DrawString(e.Graphics, listBox.GetItemText(e.Index), listBox.Appearance.Font, listBox.Appearance.ForeColor, e.Bounds);
            e.Handled = true;
        }

        private void lstProcessDetails_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            var listBox = (ListBoxControl)sender;
            var text = listBox.GetItemText(e.Index);
            var size = TextUtils.GetStringSize(e.Graphics, text, listBox.Appearance.Font, StringFormat.GenericDefault, listBox.ClientRectangle.Width);
            // Height is the text wrapped to the list's client width plus 5 pixels of padding, so
            // multi-line messages are not clipped.
            e.ItemHeight = size.Height + 5;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessStatus));
            this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.lstProcessDetails = new DevExpress.XtraEditors.ListBoxControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblProgressBar = new DevExpress.XtraEditors.LabelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstProcessDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBarControl
            // 
            this.progressBarControl.Location = new System.Drawing.Point(12, 32);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Properties.ShowTitle = true;
            this.progressBarControl.Size = new System.Drawing.Size(440, 18);
            this.progressBarControl.TabIndex = 1;
            // 
            // lstProcessDetails
            // 
            this.lstProcessDetails.Location = new System.Drawing.Point(12, 56);
            this.lstProcessDetails.Name = "lstProcessDetails";
            this.lstProcessDetails.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstProcessDetails.Size = new System.Drawing.Size(440, 195);
            this.lstProcessDetails.TabIndex = 2;
            this.lstProcessDetails.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.lstProcessDetails_DrawItem);
            this.lstProcessDetails.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.lstProcessDetails_MeasureItem);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(162, 287);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblProgressBar
            // 
            this.lblProgressBar.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblProgressBar.Location = new System.Drawing.Point(13, 13);
            this.lblProgressBar.Name = "lblProgressBar";
            this.lblProgressBar.Size = new System.Drawing.Size(121, 13);
            this.lblProgressBar.TabIndex = 0;
            this.lblProgressBar.Text = "Percentage Completed...";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(243, 287);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ProcessStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 322);
            this.ControlBox = false;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblProgressBar);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lstProcessDetails);
            this.Controls.Add(this.progressBarControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProcessStatus";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Process Status";
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstProcessDetails)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
