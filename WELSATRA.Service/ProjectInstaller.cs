using System.ComponentModel;
using System.Configuration.Install;

namespace WELSATRA.Service
{
    /// <summary>
    /// RunInstallerAttribute(true) enables the use of InstallUtil.exe to 
    /// install the assembly; that is,
    /// InstallUtil YourAssembly.exe
    /// </summary>
    [RunInstaller(true)]
    public partial class ProjectInstaller : System.Configuration.Install.Installer
    {
        public ProjectInstaller()
        {
            InitializeComponent();
        }
    }
}
