using System.ComponentModel;

namespace TrueLastLogon
{
    partial class TrueLastLogonSchedulingService
    {
        #region Fields

        private IContainer components;

        #endregion

        #region Methods

        private void InitializeComponent()
        {
            this.ServiceName = "True Last Logon Scheduler";
        }

        #endregion
    }
}
