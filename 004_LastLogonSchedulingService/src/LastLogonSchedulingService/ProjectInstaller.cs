/*
 * Installs the scheduling service to run under the LocalSystem account with automatic start. Once
 * installation finishes, it tries to start the service through a controller bound to the same
 * service name.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using TrueLastLogon.Configuration;
using TrueLastLogon.Helpers;
using TrueLastLogon.Properties;
using TrueLastLogon.Tracing;

namespace LastLogonSchedulingService
{
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        #region Constructors

        public ProjectInstaller()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void ProjectInstaller_AfterInstall(object sender, InstallEventArgs e)
        {
            try
            {
                // A failed start is caught and only logged, so the installation itself still
                // completes; because the start type is automatic, the service will also start at
                // the next boot.
                serviceController.Start();
            }
            catch (Exception exception)
            {
                Logger.WriteToEventLog(exception);
            }
        }

        private void ProjectInstaller_BeforeUninstall(object sender, InstallEventArgs e)
        {

        }

        #endregion

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        #endregion
    }
}
