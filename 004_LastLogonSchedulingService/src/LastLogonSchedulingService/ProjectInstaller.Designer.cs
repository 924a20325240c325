using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace LastLogonSchedulingService
{
    partial class ProjectInstaller
    {
        #region Fields

        private System.ComponentModel.IContainer components;

        private ServiceProcessInstaller serviceProcessInstaller;
        private ServiceInstaller serviceInstaller;

        private ServiceController serviceController;

        #endregion

        #region Methods

        private void InitializeComponent()
        {
            this.serviceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstaller = new System.ServiceProcess.ServiceInstaller();
            this.serviceController = new System.ServiceProcess.ServiceController();

            // serviceProcessInstaller
            this.serviceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller.Password = null;
            this.serviceProcessInstaller.Username = null;

            // serviceInstaller
            this.serviceInstaller.Description = "Runs True Last Logon schedules";
            this.serviceInstaller.DisplayName = "True Last Logon Scheduler";
            this.serviceInstaller.ServiceName = "True Last Logon Scheduler";
            this.serviceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;

            // serviceController
            this.serviceController.ServiceName = "True Last Logon Scheduler";

            this.Installers.AddRange(new Installer[] { this.serviceProcessInstaller, this.serviceInstaller });

            this.BeforeUninstall += ProjectInstaller_BeforeUninstall;
            this.AfterInstall += ProjectInstaller_AfterInstall;
        }

        #endregion
    }
}
