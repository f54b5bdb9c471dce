/*
 * Stand-in for wyDay's AutomaticUpdater control, which checks an update server for a newer
 * version. There is no update server here: a check says so in the control's tool tip and leaves
 * the control with nothing to do.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace wyDay.Controls
{
    public enum UpdateStepOn
    {
        Nothing,
        Checking,
        UpdateAvailable,
        DownloadingUpdate,
        UpdateDownloaded,
        ExtractingUpdate,
        UpdateReadyToInstall
    }

    public enum UpdateType
    {
        Automatic,
        CheckAndDownload,
        OnlyCheck,
        DoNothing
    }

    public class AutomaticUpdater : Control, ISupportInitialize
    {
        private readonly ToolTip _toolTip = new ToolTip();

        public Form ContainerForm { get; set; }

        public string GUID { get; set; }

        public UpdateStepOn UpdateStepOn => UpdateStepOn.Nothing;

        public UpdateType UpdateType { get; set; }

        public string wyUpdateCommandline { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void Cancel()
        {
        }

        public void ForceCheckForUpdate()
        {
            this.Text = "No update server is available.";
            _toolTip.Show(this.Text, this, 0, this.Height, 5000);
        }

        public void InstallNow()
        {
        }
    }
}
