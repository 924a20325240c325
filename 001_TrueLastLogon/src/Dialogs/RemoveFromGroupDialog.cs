/*
 * Lets the user name a group by typing its distinguished name or by picking one in a group
 * selector, and returns it in GroupDN. The caller sets DomainName, Username, Password and a preset
 * GroupDN before showing the form. Load copies GroupDN into the text box. Browse passes the
 * credentials on to the selector and copies its choice back into the box. OK only closes the form
 * once the box holds non-blank text; Cancel closes it and leaves GroupDN untouched.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using TrueLastLogon.Properties;

namespace TrueLastLogon.Dialogs
{
    public class RemoveFromGroupDialog : XtraForm
    {
        /// <summary>
        /// Built once in the constructor and reused for every Browse click, so any state it keeps
        /// lasts for this dialog's lifetime.
        /// </summary>
        private GroupSelectorDialog _groupSelectorDialog;

        private System.ComponentModel.IContainer components;
        private LabelControl lblGroupDN;
        private TextEdit txtGroupDN;
        private SimpleButton btnBrowse;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private DXErrorProvider errorProvider;

        public string DomainName { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string GroupDN { get; set; }

        public RemoveFromGroupDialog()
        {
            InitializeComponent();

            _groupSelectorDialog = new GroupSelectorDialog();
        }

        private void RemoveFromGroupDialog_Load(object sender, EventArgs e)
        {
            //show defaults
            txtGroupDN.Text = GroupDN;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            //show group selector dialog
            _groupSelectorDialog.DomainName = DomainName;
            _groupSelectorDialog.Username = Username;
            _groupSelectorDialog.Password = Password;

            if (_groupSelectorDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                txtGroupDN.Text = _groupSelectorDialog.GroupDN;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            errorProvider.ClearErrors();

            // Whitespace-only text counts as empty. On failure the form stays open with an error
            // icon beside the box, and GroupDN keeps its previous value.
            if (txtGroupDN.Text.Trim() == string.Empty)
            {
                errorProvider.SetError(txtGroupDN, Resources.ErrorNoGroupDN);
            }
            else
            {
                // The untrimmed text is stored, so any leading or trailing spaces reach the
                // caller.
                GroupDN = txtGroupDN.Text;

                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                _groupSelectorDialog.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoveFromGroupDialog));
            lblGroupDN = new LabelControl();
            txtGroupDN = new TextEdit();
            btnBrowse = new SimpleButton();
            btnCancel = new SimpleButton();
            btnOK = new SimpleButton();
            errorProvider = new DXErrorProvider(components);
            ((System.ComponentModel.ISupportInitialize)(txtGroupDN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).BeginInit();
            SuspendLayout();
            // 
            // lblGroupDN
            // 
            resources.ApplyResources(lblGroupDN, "lblGroupDN");
            lblGroupDN.Name = "lblGroupDN";
            // 
            // txtGroupDN
            // 
            resources.ApplyResources(txtGroupDN, "txtGroupDN");
            txtGroupDN.Name = "txtGroupDN";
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
            // RemoveFromGroupDialog
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(btnBrowse);
            Controls.Add(txtGroupDN);
            Controls.Add(lblGroupDN);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RemoveFromGroupDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += new EventHandler(RemoveFromGroupDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(txtGroupDN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
