/*
 * Asks for the address a test e-mail goes to, and keeps the Send button enabled only while the
 * text passes validation. The caller sets EmailAddress, Load copies it into the box, and each edit
 * reruns validate to toggle Send and the error icon. Send carries DialogResult.OK, so one click
 * both stores the typed text in EmailAddress and closes the dialog.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Text.RegularExpressions;
using TrueLastLogon.Properties;
using System.ComponentModel;
using System.Drawing;

namespace TrueLastLogon.Dialogs
{
    public class TestEmailRecipientDialog :
        XtraForm
    {
        private IContainer components;
        private SimpleButton btnCancel;
        private SimpleButton btnSend;
        private LabelControl lblEmail;
        private TextEdit txtEmailAddress;
        private DXErrorProvider errorProvider;

        #region Properties

        public string EmailAddress
        {
            get;
            set;
        }

        #endregion

        #region Constructors

        public TestEmailRecipientDialog()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        private void TestEmailRecipientDialog_Load(object sender, EventArgs e)
        {
            txtEmailAddress.Text = this.EmailAddress;
            btnSend.Enabled = this.validate();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            this.EmailAddress = txtEmailAddress.Text;
        }

        /// <summary>
        /// Validation runs on load and on edits, so the state of Send reflects the text in the box.
        /// </summary>
        private void txtEmailAddress_EditValueChanged(object sender, EventArgs e)
        {
            btnSend.Enabled = this.validate();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns false for text that is blank after trimming, or that the configured
        /// EmailAddressValidationExpression pattern does not match, and sets the matching error.
        /// The error is cleared only when the text is valid.
        /// </summary>
        private bool validate()
        {
            bool isValid = true;
            if (txtEmailAddress.Text.Trim() == String.Empty)
            {
                this.errorProvider.SetError(txtEmailAddress, Resources.ErrorNoEmail);
                isValid = false;
            }
            else
            {
                if (!Regex.Match(txtEmailAddress.Text.Trim(), Settings.Default.EmailAddressValidationExpression).Success)
                {
                    this.errorProvider.SetError(txtEmailAddress, Resources.ErrorInvalidEmailAddress);
                    isValid = false;
                }
            }

            if (isValid)
                this.errorProvider.ClearErrors();

            return isValid;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TestEmailRecipientDialog));
            this.btnCancel = new SimpleButton();
            this.btnSend = new SimpleButton();
            this.lblEmail = new LabelControl();
            this.txtEmailAddress = new TextEdit();
            this.errorProvider = new DXErrorProvider(this.components);
            ((ISupportInitialize)(this.txtEmailAddress.Properties)).BeginInit();
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // btnSend
            // 
            this.btnSend.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.btnSend, "btnSend");
            this.btnSend.Name = "btnSend";
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            // 
            // lblEmail
            // 
            resources.ApplyResources(this.lblEmail, "lblEmail");
            this.lblEmail.Name = "lblEmail";
            // 
            // txtEmailAddress
            // 
            resources.ApplyResources(this.txtEmailAddress, "txtEmailAddress");
            this.txtEmailAddress.Name = "txtEmailAddress";
            this.txtEmailAddress.EditValueChanged += new EventHandler(this.txtEmailAddress_EditValueChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // TestEmailRecipientDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtEmailAddress);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSend);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestEmailRecipientDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.TestEmailRecipientDialog_Load);
            ((ISupportInitialize)(this.txtEmailAddress.Properties)).EndInit();
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
