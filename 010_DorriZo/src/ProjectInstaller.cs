using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace DorriZo
{
    /// <summary>
    /// The installer that "DorriZo.exe --install" / "--uninstall" run through ManagedInstallerClass:
    /// it registers (or removes) the Windows service DorriZo, started automatically under the
    /// local system account, which lets the service start the mail sender in the user's session.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private ServiceProcessInstaller serviceProcessInstaller;
        private ServiceInstaller serviceInstaller;

        public ProjectInstaller()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.serviceProcessInstaller = new ServiceProcessInstaller();
            this.serviceInstaller = new ServiceInstaller();

            this.serviceProcessInstaller.Account = ServiceAccount.LocalSystem;
            this.serviceProcessInstaller.Password = null;
            this.serviceProcessInstaller.Username = null;

            this.serviceInstaller.ServiceName = "DorriZo";
            this.serviceInstaller.DisplayName = "DorriZo";
            this.serviceInstaller.StartType = ServiceStartMode.Automatic;

            this.Installers.AddRange(new Installer[] { this.serviceProcessInstaller, this.serviceInstaller });
        }
    }
}
