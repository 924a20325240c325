namespace TrueLastLogon.Forms
{
    partial class SchedulerEmailSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchedulerEmailSettings));
            this.gcEmail = new DevExpress.XtraEditors.GroupControl();
            this.txtSendersName = new DevExpress.XtraEditors.TextEdit();
            this.lblSendersName = new DevExpress.XtraEditors.LabelControl();
            this.txtSendersEmail = new DevExpress.XtraEditors.TextEdit();
            this.lblSendersEmail = new DevExpress.XtraEditors.LabelControl();
            this.btnSendTestEmail = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.bgWorkerSendTestEmail = new System.ComponentModel.BackgroundWorker();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.lblSMTPServer = new DevExpress.XtraEditors.LabelControl();
            this.txtSMTPServer = new DevExpress.XtraEditors.TextEdit();
            this.lblPortNumber = new DevExpress.XtraEditors.LabelControl();
            this.sePortNumber = new DevExpress.XtraEditors.SpinEdit();
            this.cbRequiresAuthentication = new DevExpress.XtraEditors.CheckEdit();
            this.lblUsername = new DevExpress.XtraEditors.LabelControl();
            this.txtUsername = new DevExpress.XtraEditors.TextEdit();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.cbUseSSL = new DevExpress.XtraEditors.CheckEdit();
            this.gcSMTPServer = new DevExpress.XtraEditors.GroupControl();
            this.gcEmailTemplates = new DevExpress.XtraEditors.GroupControl();
            this.txtActionsEmailTemplate = new DevExpress.XtraEditors.TextEdit();
            this.lblActionsEmailTemplate = new DevExpress.XtraEditors.LabelControl();
            this.txtExportEmailTemplate = new DevExpress.XtraEditors.TextEdit();
            this.lblExportEmailTemplate = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gcEmail)).BeginInit();
            this.gcEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSendersName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSendersEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSMTPServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePortNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRequiresAuthentication.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUseSSL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSMTPServer)).BeginInit();
            this.gcSMTPServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcEmailTemplates)).BeginInit();
            this.gcEmailTemplates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtActionsEmailTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExportEmailTemplate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gcEmail
            // 
            resources.ApplyResources(this.gcEmail, "gcEmail");
            this.gcEmail.Controls.Add(this.txtSendersName);
            this.gcEmail.Controls.Add(this.lblSendersName);
            this.gcEmail.Controls.Add(this.txtSendersEmail);
            this.gcEmail.Controls.Add(this.lblSendersEmail);
            this.gcEmail.Name = "gcEmail";
            // 
            // txtSendersName
            // 
            resources.ApplyResources(this.txtSendersName, "txtSendersName");
            this.txtSendersName.Name = "txtSendersName";
            // 
            // lblSendersName
            // 
            resources.ApplyResources(this.lblSendersName, "lblSendersName");
            this.lblSendersName.Name = "lblSendersName";
            // 
            // txtSendersEmail
            // 
            resources.ApplyResources(this.txtSendersEmail, "txtSendersEmail");
            this.txtSendersEmail.Name = "txtSendersEmail";
            // 
            // lblSendersEmail
            // 
            resources.ApplyResources(this.lblSendersEmail, "lblSendersEmail");
            this.lblSendersEmail.Name = "lblSendersEmail";
            // 
            // btnSendTestEmail
            // 
            resources.ApplyResources(this.btnSendTestEmail, "btnSendTestEmail");
            this.btnSendTestEmail.Name = "btnSendTestEmail";
            this.btnSendTestEmail.Click += new System.EventHandler(this.btnSendTestEmail_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // bgWorkerSendTestEmail
            // 
            this.bgWorkerSendTestEmail.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerSendTestEmail_DoWork);
            this.bgWorkerSendTestEmail.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerSendTestEmail_RunWorkerCompleted);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // lblSMTPServer
            // 
            resources.ApplyResources(this.lblSMTPServer, "lblSMTPServer");
            this.lblSMTPServer.Name = "lblSMTPServer";
            // 
            // txtSMTPServer
            // 
            resources.ApplyResources(this.txtSMTPServer, "txtSMTPServer");
            this.txtSMTPServer.Name = "txtSMTPServer";
            // 
            // lblPortNumber
            // 
            resources.ApplyResources(this.lblPortNumber, "lblPortNumber");
            this.lblPortNumber.Name = "lblPortNumber";
            // 
            // sePortNumber
            // 
            resources.ApplyResources(this.sePortNumber, "sePortNumber");
            this.sePortNumber.Name = "sePortNumber";
            this.sePortNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.sePortNumber.Properties.IsFloatValue = false;
            this.sePortNumber.Properties.Mask.EditMask = resources.GetString("sePortNumber.Properties.Mask.EditMask");
            // 
            // cbRequiresAuthentication
            // 
            resources.ApplyResources(this.cbRequiresAuthentication, "cbRequiresAuthentication");
            this.cbRequiresAuthentication.Name = "cbRequiresAuthentication";
            this.cbRequiresAuthentication.Properties.Caption = resources.GetString("cbRequiresAuthentication.Properties.Caption");
            this.cbRequiresAuthentication.CheckedChanged += new System.EventHandler(this.cbRequiresAuthentication_CheckedChanged);
            // 
            // lblUsername
            // 
            resources.ApplyResources(this.lblUsername, "lblUsername");
            this.lblUsername.Name = "lblUsername";
            // 
            // txtUsername
            // 
            resources.ApplyResources(this.txtUsername, "txtUsername");
            this.txtUsername.Name = "txtUsername";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.PasswordChar = '*';
            // 
            // cbUseSSL
            // 
            resources.ApplyResources(this.cbUseSSL, "cbUseSSL");
            this.cbUseSSL.Name = "cbUseSSL";
            this.cbUseSSL.Properties.Caption = resources.GetString("cbUseSSL.Properties.Caption");
            // 
            // gcSMTPServer
            // 
            resources.ApplyResources(this.gcSMTPServer, "gcSMTPServer");
            this.gcSMTPServer.Controls.Add(this.cbUseSSL);
            this.gcSMTPServer.Controls.Add(this.txtPassword);
            this.gcSMTPServer.Controls.Add(this.lblPassword);
            this.gcSMTPServer.Controls.Add(this.txtUsername);
            this.gcSMTPServer.Controls.Add(this.lblUsername);
            this.gcSMTPServer.Controls.Add(this.cbRequiresAuthentication);
            this.gcSMTPServer.Controls.Add(this.sePortNumber);
            this.gcSMTPServer.Controls.Add(this.lblPortNumber);
            this.gcSMTPServer.Controls.Add(this.txtSMTPServer);
            this.gcSMTPServer.Controls.Add(this.lblSMTPServer);
            this.gcSMTPServer.Name = "gcSMTPServer";
            // 
            // gcEmailTemplates
            // 
            resources.ApplyResources(this.gcEmailTemplates, "gcEmailTemplates");
            this.gcEmailTemplates.Controls.Add(this.txtActionsEmailTemplate);
            this.gcEmailTemplates.Controls.Add(this.lblActionsEmailTemplate);
            this.gcEmailTemplates.Controls.Add(this.txtExportEmailTemplate);
            this.gcEmailTemplates.Controls.Add(this.lblExportEmailTemplate);
            this.gcEmailTemplates.Name = "gcEmailTemplates";
            // 
            // txtActionsEmailTemplate
            // 
            resources.ApplyResources(this.txtActionsEmailTemplate, "txtActionsEmailTemplate");
            this.txtActionsEmailTemplate.Name = "txtActionsEmailTemplate";
            this.txtActionsEmailTemplate.Properties.ReadOnly = true;
            // 
            // lblActionsEmailTemplate
            // 
            resources.ApplyResources(this.lblActionsEmailTemplate, "lblActionsEmailTemplate");
            this.lblActionsEmailTemplate.Name = "lblActionsEmailTemplate";
            // 
            // txtExportEmailTemplate
            // 
            resources.ApplyResources(this.txtExportEmailTemplate, "txtExportEmailTemplate");
            this.txtExportEmailTemplate.Name = "txtExportEmailTemplate";
            this.txtExportEmailTemplate.Properties.ReadOnly = true;
            // 
            // lblExportEmailTemplate
            // 
            resources.ApplyResources(this.lblExportEmailTemplate, "lblExportEmailTemplate");
            this.lblExportEmailTemplate.Name = "lblExportEmailTemplate";
            // 
            // SchedulerEmailSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gcEmailTemplates);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSendTestEmail);
            this.Controls.Add(this.gcSMTPServer);
            this.Controls.Add(this.gcEmail);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SchedulerEmailSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SchedulerSettingsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcEmail)).EndInit();
            this.gcEmail.ResumeLayout(false);
            this.gcEmail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSendersName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSendersEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSMTPServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePortNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRequiresAuthentication.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUseSSL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSMTPServer)).EndInit();
            this.gcSMTPServer.ResumeLayout(false);
            this.gcSMTPServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcEmailTemplates)).EndInit();
            this.gcEmailTemplates.ResumeLayout(false);
            this.gcEmailTemplates.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtActionsEmailTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExportEmailTemplate.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl gcEmail;
        private DevExpress.XtraEditors.TextEdit txtSendersEmail;
        private DevExpress.XtraEditors.LabelControl lblSendersEmail;
        private DevExpress.XtraEditors.TextEdit txtSendersName;
        private DevExpress.XtraEditors.LabelControl lblSendersName;
        private DevExpress.XtraEditors.SimpleButton btnSendTestEmail;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private System.ComponentModel.BackgroundWorker bgWorkerSendTestEmail;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private DevExpress.XtraEditors.GroupControl gcSMTPServer;
        private DevExpress.XtraEditors.CheckEdit cbUseSSL;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.TextEdit txtUsername;
        private DevExpress.XtraEditors.LabelControl lblUsername;
        private DevExpress.XtraEditors.CheckEdit cbRequiresAuthentication;
        private DevExpress.XtraEditors.SpinEdit sePortNumber;
        private DevExpress.XtraEditors.LabelControl lblPortNumber;
        private DevExpress.XtraEditors.TextEdit txtSMTPServer;
        private DevExpress.XtraEditors.LabelControl lblSMTPServer;
        private DevExpress.XtraEditors.GroupControl gcEmailTemplates;
        private DevExpress.XtraEditors.TextEdit txtActionsEmailTemplate;
        private DevExpress.XtraEditors.LabelControl lblActionsEmailTemplate;
        private DevExpress.XtraEditors.TextEdit txtExportEmailTemplate;
        private DevExpress.XtraEditors.LabelControl lblExportEmailTemplate;
    }
}
