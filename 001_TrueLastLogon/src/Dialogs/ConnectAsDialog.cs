/*
 * Prompts for credentials: the caller sets Username, Password, RememberCredentials and
 * AllowRememberCredentials before showing the dialog, the Load handler copies them into the
 * controls, and the OK click writes the edited values back. The caller reads the properties after
 * the dialog closes; Cancel leaves them untouched.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace TrueLastLogon.Dialogs
{
    public class ConnectAsDialog : XtraForm
    {
        private IContainer components;
        private LabelControl lblUsername;
        private TextEdit txtUsername;
        private TextEdit txtPassword;
        private LabelControl lblPassword;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private DXErrorProvider errorProvider;
        private CheckEdit cbRemember;
        private LabelControl labelControl1;
        private LabelControl labelControl2;

        public string Username { get; set; }
        public string Password { get; set; }
        public bool RememberCredentials { get; set; }
        public bool AllowRememberCredentials { get; set; }
        
        public ConnectAsDialog()
        {
            // Defaults to true, so the remember checkbox is shown unless the caller clears this
            // before the form loads.
            AllowRememberCredentials = true;
            InitializeComponent();
        }

        private void frmConnectAs_Load(object sender, EventArgs e)
        {
            txtUsername.Text = Username;
            txtPassword.Text = Password;
            cbRemember.Checked = RememberCredentials;
            cbRemember.Visible = AllowRememberCredentials;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A blank username nulls both values, e.g. "  " yields null Username and Password;
            // only the username is trimmed, the password stays as typed.
            Username = Password = null;

            if (txtUsername.Text.Trim() != string.Empty)
            {
                Username = txtUsername.Text.Trim();
                Password = txtPassword.Text;
            }

            RememberCredentials = cbRemember.Checked;
        }

        private void labelControl2_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConnectAsDialog));
            lblUsername = new LabelControl();
            txtUsername = new TextEdit();
            txtPassword = new TextEdit();
            lblPassword = new LabelControl();
            btnOK = new SimpleButton();
            btnCancel = new SimpleButton();
            errorProvider = new DXErrorProvider(components);
            cbRemember = new CheckEdit();
            labelControl1 = new LabelControl();
            labelControl2 = new LabelControl();
            ((ISupportInitialize)txtUsername.Properties).BeginInit();
            ((ISupportInitialize)txtPassword.Properties).BeginInit();
            ((ISupportInitialize)errorProvider).BeginInit();
            ((ISupportInitialize)cbRemember.Properties).BeginInit();
            SuspendLayout();
            // 
            // lblUsername
            // 
            resources.ApplyResources(lblUsername, "lblUsername");
            lblUsername.Name = "lblUsername";
            // 
            // txtUsername
            // 
            resources.ApplyResources(txtUsername, "txtUsername");
            txtUsername.Name = "txtUsername";
            // 
            // txtPassword
            // 
            resources.ApplyResources(txtPassword, "txtPassword");
            txtPassword.Name = "txtPassword";
            txtPassword.Properties.PasswordChar = '*';
            // 
            // lblPassword
            // 
            resources.ApplyResources(lblPassword, "lblPassword");
            lblPassword.Name = "lblPassword";
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // cbRemember
            // 
            resources.ApplyResources(cbRemember, "cbRemember");
            cbRemember.Name = "cbRemember";
            cbRemember.Properties.Caption = resources.GetString("cbRemember.Properties.Caption");
            // 
            // labelControl1
            // 
            labelControl1.LineStyle = DashStyle.Dash;
            resources.ApplyResources(labelControl1, "labelControl1");
            labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            labelControl2.LineStyle = DashStyle.Dash;
            resources.ApplyResources(labelControl2, "labelControl2");
            labelControl2.Name = "labelControl2";
            labelControl2.Click += new EventHandler(labelControl2_Click);
            // 
            // ConnectAsDialog
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(labelControl2);
            Controls.Add(labelControl1);
            Controls.Add(cbRemember);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(txtPassword);
            Controls.Add(lblPassword);
            Controls.Add(txtUsername);
            Controls.Add(lblUsername);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConnectAsDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += new EventHandler(frmConnectAs_Load);
            ((ISupportInitialize)txtUsername.Properties).EndInit();
            ((ISupportInitialize)txtPassword.Properties).EndInit();
            ((ISupportInitialize)errorProvider).EndInit();
            ((ISupportInitialize)cbRemember.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
