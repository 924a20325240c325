/*
 * Lets the user choose a destination organizational unit, either typed as a distinguished name or
 * picked in an OU tree browser, and returns it in DestinationOU. The caller fills DomainName,
 * Username, Password and a preset DestinationOU before showing the form. Load shows the preset.
 * Browse hands the credentials to the browser and copies its SelectedOU into the box. OK closes
 * the form only when the box holds non-blank text.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using TrueLastLogon.Properties;

namespace TrueLastLogon.Dialogs
{
    public class MoveObjectsDialog : XtraForm
    {
        /// <summary>
        /// Created once and reused. Its credential setters flag a reload only when a value really
        /// changes, so reopening it with the same domain and credentials shows the tree already
        /// loaded instead of querying the directory again.
        /// </summary>
        private SingleOUBrowserDialog _singleOUBrowserDialog;

        private System.ComponentModel.IContainer components;
        private LabelControl lblDestinationOU;
        private TextEdit txtDestinationOU;
        private SimpleButton btnBrowse;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private DXErrorProvider errorProvider;

        public string DomainName { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string DestinationOU { get; set; }

        public MoveObjectsDialog()
        {
            InitializeComponent();

            _singleOUBrowserDialog = new SingleOUBrowserDialog();
        }

        private void MoveObjectsDialog_Load(object sender, EventArgs e)
        {
            //show defaults
            txtDestinationOU.Text = DestinationOU;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            //show OUs dialog
            _singleOUBrowserDialog.DomainName = DomainName;
            _singleOUBrowserDialog.Username = Username;
            _singleOUBrowserDialog.Password = Password;

            if (_singleOUBrowserDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                txtDestinationOU.Text = _singleOUBrowserDialog.SelectedOU;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            errorProvider.ClearErrors();

            // Text of only spaces fails here. The error is cleared first, so a second attempt with
            // valid text removes the old icon.
            if (txtDestinationOU.Text.Trim() == string.Empty)
            {
                errorProvider.SetError(txtDestinationOU, Resources.ErrorNoDestinationOU);
            }
            else
            {
                // Stored exactly as typed, including surrounding spaces.
                DestinationOU = txtDestinationOU.Text;

                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                _singleOUBrowserDialog.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoveObjectsDialog));
            lblDestinationOU = new LabelControl();
            txtDestinationOU = new TextEdit();
            btnBrowse = new SimpleButton();
            btnCancel = new SimpleButton();
            btnOK = new SimpleButton();
            errorProvider = new DXErrorProvider(components);
            ((System.ComponentModel.ISupportInitialize)(txtDestinationOU.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).BeginInit();
            SuspendLayout();
            // 
            // lblDestinationOU
            // 
            resources.ApplyResources(lblDestinationOU, "lblDestinationOU");
            lblDestinationOU.Name = "lblDestinationOU";
            // 
            // txtDestinationOU
            // 
            resources.ApplyResources(txtDestinationOU, "txtDestinationOU");
            txtDestinationOU.Name = "txtDestinationOU";
            // 
            // btnBrowse
            // 
            resources.ApplyResources(btnBrowse, "btnBrowse");
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // MoveObjectsDialog
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(btnBrowse);
            Controls.Add(txtDestinationOU);
            Controls.Add(lblDestinationOU);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MoveObjectsDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += new EventHandler(MoveObjectsDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(txtDestinationOU.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
