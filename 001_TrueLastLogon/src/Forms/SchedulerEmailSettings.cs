/*
 * Loads the e-mail part of the scheduler settings file into the form's editors, then lets the user
 * send a test message or save the edited values back. A test send validates the editors, asks for
 * a recipient, and copies the editor values into an EmailSettings object on the UI thread. A
 * background worker then sends the message and reports success or failure. Saving reloads the
 * whole settings file, replaces only its EmailSettings and writes it back, so other scheduler
 * settings in that file are kept.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;

using TrueLastLogon.Configuration;
using TrueLastLogon.Dialogs;
using TrueLastLogon.Helpers;
using TrueLastLogon.Mail;
using TrueLastLogon.Properties;

namespace TrueLastLogon.Forms
{
    /// <summary>
    /// Allows the user to edit and test the settings for sending scheduled e-mails.
    /// </summary>
    public partial class SchedulerEmailSettings : XtraForm
    {
        /// <summary>
        /// Created once in the constructor and shown again for every test send; its EmailAddress is
        /// read only after ShowDialog returns OK.
        /// </summary>
        private readonly TestEmailRecipientDialog _testEmailRecipientDialog;

        /// <summary>
        /// Gets or sets the form in Read-Only Mode, meaning that the displayed settings cannot be edited by the user.
        /// </summary>
        /// <value>
        /// <c>true</c> if [read only]; otherwise, <c>false</c>.
        /// </value>
        public bool ReadOnly { get; set; }

        public SchedulerEmailSettings()
        {
            InitializeComponent();

            //Initialize dialogs.
            _testEmailRecipientDialog = new TestEmailRecipientDialog();
        }

        /// <summary>
        /// Reads the settings file on every load, so the editors show what is currently saved
        /// rather than values from an earlier instance of the form.
        /// </summary>
        private void SchedulerSettingsForm_Load(object sender, EventArgs e)
        {
            //Load settings.
            var emailSettings = SchedulerSettings.Load(Utilities.GetFullPathRelativeToAssembly(Settings.Default.SchedulerSettingsFilePath)).EmailSettings;

            txtSendersEmail.Text = emailSettings.EmailFromAddress;
            txtSendersName.Text = emailSettings.EmailFromName;
            txtExportEmailTemplate.Text = Settings.Default.ExportEmailTemplatePath;
            txtActionsEmailTemplate.Text = Settings.Default.ActionsEmailTemplatePath;
            txtSMTPServer.Text = emailSettings.SMTPHost;
            sePortNumber.Value = emailSettings.SMTPPort;
            cbRequiresAuthentication.Checked = emailSettings.SMTPRequiresAuthentication;
            txtUsername.Text = emailSettings.SMTPCredentialsUsername;
            txtPassword.Text = emailSettings.SMTPCredentialsPassword;
            cbUseSSL.Checked = emailSettings.SMTPEnableSSL;


            // Called directly because setting Checked to the value it already has raises no change
            // event, so the credential editors would otherwise keep their designer enabled state.
            cbRequiresAuthentication_CheckedChanged(cbRequiresAuthentication, null);

            // ReadOnly is checked only here, so it must be set before the form is shown. The
            // template path editors are already read-only from the designer, and the test button
            // stays usable.
            if (ReadOnly)
            {
                Text = string.Format("{0} ({1})", Text, Resources.ReadOnlyMode);
                txtSendersEmail.Properties.ReadOnly = txtSendersName.Properties.ReadOnly = txtSMTPServer.Properties.ReadOnly =
                    sePortNumber.Properties.ReadOnly = cbRequiresAuthentication.Properties.ReadOnly = txtUsername.Properties.ReadOnly =
                    txtPassword.Properties.ReadOnly = cbUseSSL.Properties.ReadOnly = true;

                btnOK.Enabled = false;
            }
        }

        /// <summary>
        /// Credential labels and editors are enabled only while authentication is required,
        /// matching the rule in ValidateControls.
        /// </summary>
        private void cbRequiresAuthentication_CheckedChanged(object sender, EventArgs e)
        {
            lblUsername.Enabled = txtUsername.Enabled = lblPassword.Enabled = txtPassword.Enabled = cbRequiresAuthentication.Checked;
        }

        private void btnSendTestEmail_Click(object sender, EventArgs e)
        {
            // The && short-circuits, so the recipient dialog is shown only after validation
            // passes.
            if (ValidateControls() && _testEmailRecipientDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Disabled while the worker runs, because calling RunWorkerAsync on a busy
                // BackgroundWorker throws; it is re-enabled in the completion handler.
                btnSendTestEmail.Enabled = false;
                // The editors are read here on the UI thread, because the worker thread must not
                // touch controls.
                var emailSettings = GetEmailSettingsFromControls();

                // Settings and recipient are packed by position; DoWork unpacks them in the same
                // order.
                bgWorkerSendTestEmail.RunWorkerAsync(new object[] { emailSettings, _testEmailRecipientDialog.EmailAddress });
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. Any exception from SendEmail is not caught here and
        /// reaches RunWorkerCompleted as e.Error.
        /// </summary>
        private void bgWorkerSendTestEmail_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            var parameters = (object[])e.Argument;

            var emailSettings = (EmailSettings)parameters[0];
            var recipientEmailAddress = (string)parameters[1];

            Emailer.SendEmail(emailSettings.EmailFromAddress, emailSettings.EmailFromName, recipientEmailAddress,
                              Resources.TestEmailSubject, Resources.TestEmailBody, emailSettings.SMTPHost, emailSettings.SMTPPort,
                              emailSettings.SMTPEnableSSL, emailSettings.SMTPRequiresAuthentication,
                              emailSettings.SMTPCredentialsUsername, emailSettings.SMTPCredentialsPassword,
                              emailSettings.SMTPCredentialsDomain);
        }

        /// <summary>
        /// Runs back on the UI thread, so showing a message box and re-enabling the button are
        /// allowed here.
        /// </summary>
        private void bgWorkerSendTestEmail_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                var exceptionBuilder = new StringBuilder();

                // For example, an outer message plus an inner one gives two lines; Trim drops the
                // trailing line break AppendLine adds.
                exceptionBuilder.AppendLine(e.Error.Message);

                if (e.Error.InnerException != null)
                    exceptionBuilder.AppendLine(e.Error.InnerException.Message);

                XtraMessageBox.Show(this, exceptionBuilder.ToString().Trim(), Resources.Error,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                XtraMessageBox.Show(this, Resources.TestEmailConfirmation, Resources.Information,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            btnSendTestEmail.Enabled = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (ValidateControls())
            {
                try
                {
                    //Save the email settings.
                    var schedulerSettings = SchedulerSettings.Load(Utilities.GetFullPathRelativeToAssembly(Settings.Default.SchedulerSettingsFilePath));
                    // Only the e-mail part is replaced; the rest of the reloaded file is written
                    // back unchanged.
                    schedulerSettings.EmailSettings = GetEmailSettingsFromControls();
                    schedulerSettings.Save(Utilities.GetFullPathRelativeToAssembly(Settings.Default.SchedulerSettingsFilePath));

                    // The form closes only after a successful save; on any exception it stays open
                    // with the user's edits.
                    Close();
                }
                catch (Exception exception)
                {
                    XtraMessageBox.Show(this, exception.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Username and password are copied only when authentication is required; otherwise they
        /// keep whatever values a new EmailSettings starts with. The password is not trimmed,
        /// because spaces in it may matter.
        /// </summary>
        private EmailSettings GetEmailSettingsFromControls()
        {
            var emailSettings = new EmailSettings
            {
                EmailFromAddress = txtSendersEmail.Text.Trim(),
                EmailFromName = txtSendersName.Text.Trim(),
                SMTPHost = txtSMTPServer.Text.Trim(),
                SMTPPort = Convert.ToInt32(sePortNumber.Value),
                SMTPRequiresAuthentication = cbRequiresAuthentication.Checked
            };

            if (cbRequiresAuthentication.Checked)
            {
                emailSettings.SMTPCredentialsUsername = txtUsername.Text.Trim();
                emailSettings.SMTPCredentialsPassword = txtPassword.Text;
            }

            emailSettings.SMTPEnableSSL = cbUseSSL.Checked;

            return emailSettings;
        }

        /// <summary>
        /// Every check runs, even after one fails, so all invalid editors get their error at once.
        /// Each passing check clears that editor's earlier error.
        /// </summary>
        private bool ValidateControls()
        {
            bool success = true;

            if (txtSendersEmail.Text.Trim() == string.Empty)
            {
                errorProvider.SetError(txtSendersEmail, Resources.ErrorNoSendersEmail);
                success = false;
            }
            else if (!Regex.Match(txtSendersEmail.Text.Trim(), Settings.Default.EmailAddressValidationExpression).Success)
            {
                errorProvider.SetError(txtSendersEmail, Resources.ErrorInvalidEmailAddress);
                success = false;
            }
            else
            {
                errorProvider.SetError(txtSendersEmail, null);
            }

            if (txtSendersName.Text.Trim() == string.Empty)
            {
                errorProvider.SetError(txtSendersName, Resources.ErrorNoSendersName);
                success = false;
            }
            else
            {
                errorProvider.SetError(txtSendersName, null);
            }

            if (txtSMTPServer.Text.Trim() == string.Empty)
            {
                errorProvider.SetError(txtSMTPServer, Resources.ErrorNoSMTPServer);
                success = false;
            }
            else
            {
                errorProvider.SetError(txtSMTPServer, null);
            }

            // A username is required only when authentication is checked; an empty password is
            // accepted.
            if (cbRequiresAuthentication.Checked && txtUsername.Text.Trim() == string.Empty)
            {
                errorProvider.SetError(txtUsername, Resources.ErrorNoSMTPUsername);
                success = false;
            }
            else
            {
                errorProvider.SetError(txtUsername, null);
            }

            // On success, any remaining errors on the form are cleared as well, not only those on
            // the four editors checked above.
            if (success)
                errorProvider.ClearErrors();

            return success;
        }
    }
}
