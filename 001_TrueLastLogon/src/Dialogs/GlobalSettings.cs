/*
 * The program's global settings: the interface language (English and every culture with a
 * satellite resource folder beside the program), and clearing the OU and domain histories, the
 * saved domain logins and the saved database connection string. Each clear asks first and saves
 * the settings at once; a new language is saved on OK after a confirmation and applies at the next
 * start (Program reads DefaultLanguage).
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TrueLastLogon.Properties;

namespace TrueLastLogon.Dialogs
{
    public class GlobalSettings : XtraForm
    {
        private IContainer components;
        private LabelControl lblLanguage;
        private ComboBoxEdit cbLanguage;
        private SimpleButton btnClearOUsHistory;
        private SimpleButton btnClearDomainsHistory;
        private SimpleButton btnClearDomainLogins;
        private SimpleButton btnClearConnectionString;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public GlobalSettings()
        {
            InitializeComponent();
        }

        private void GlobalSettings_Load(object sender, EventArgs e)
        {
            // English is added without any folder check; the other languages come from the folders
            // found below.
            cbLanguage.Properties.Items.Add(CultureInfo.GetCultureInfo("en-US"));
            // A satellite assembly is named after the main assembly with ".resources.dll" added,
            // and lies in a subfolder named after its culture.
            string resourcesFileName = Assembly.GetExecutingAssembly().GetName().Name + ".resources.dll";
            foreach (string folder in Directory.GetDirectories(AppDomain.CurrentDomain.BaseDirectory))
            {
                if (File.Exists(Path.Combine(folder, resourcesFileName)))
                {
                    try
                    {
                        // The folder name is read as a culture name; a name that is not one makes
                        // GetCultureInfo throw an ArgumentException, and that folder is left out.
                        cbLanguage.Properties.Items.Add(CultureInfo.GetCultureInfo(Path.GetFileName(folder)));
                    }
                    catch (ArgumentException)
                    {
                        // not a culture folder
                    }
                }
            }

            // The saved language is added when no folder supplied it, so the combo can still show
            // the current choice; GetCultureInfo returns equal objects for the same name, so
            // Contains finds one added above.
            CultureInfo current = CultureInfo.GetCultureInfo(Settings.Default.DefaultLanguage);
            if (!cbLanguage.Properties.Items.Contains(current))
            {
                cbLanguage.Properties.Items.Add(current);
            }
            cbLanguage.EditValue = current;

            UpdateButtons();
        }

        private void UpdateButtons()
        {
            // Each clear button is enabled only while its setting has something in it; this runs
            // at load and after every clear, so a button turns off once its list is emptied.
            btnClearOUsHistory.Enabled = Settings.Default.OUsHistory.Count > 0;
            btnClearDomainsHistory.Enabled = Settings.Default.DomainHistory.Count > 0;
            btnClearDomainLogins.Enabled = Settings.Default.DomainLogins.Count > 0;
            btnClearConnectionString.Enabled = !string.IsNullOrEmpty(Settings.Default.LastUsedDBConnectionString);
        }

        private bool Confirm(string question)
        {
            // Only a Yes answer returns true.
            return XtraMessageBox.Show(this, question, Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        private void btnClearOUsHistory_Click(object sender, EventArgs e)
        {
            if (!Confirm(Resources.ConfirmClearPathsHistory)) return;
            Settings.Default.OUsHistory.Clear();
            // Saving at once makes the clear last even if the dialog is later cancelled; Cancel
            // only undoes an unsaved language change.
            Settings.Default.Save();
            UpdateButtons();
        }

        private void btnClearDomainsHistory_Click(object sender, EventArgs e)
        {
            if (!Confirm(Resources.ConfirmClearDomainsHistory)) return;
            Settings.Default.DomainHistory.Clear();
            Settings.Default.Save();
            UpdateButtons();
        }

        private void btnClearDomainLogins_Click(object sender, EventArgs e)
        {
            if (!Confirm(Resources.ConfirmClearDomainLoginsHistory)) return;
            Settings.Default.DomainLogins.Clear();
            Settings.Default.Save();
            UpdateButtons();
        }

        private void btnClearConnectionString_Click(object sender, EventArgs e)
        {
            if (!Confirm(Resources.ConfirmClearConnectionString)) return;
            // Empty string, not null, is stored; UpdateButtons uses IsNullOrEmpty, so either one
            // disables the button.
            Settings.Default.LastUsedDBConnectionString = string.Empty;
            Settings.Default.Save();
            UpdateButtons();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            CultureInfo language = (CultureInfo)cbLanguage.EditValue;
            // The choice is compared by culture name with the saved string, so leaving the
            // language unchanged closes without a question.
            if (language.Name != Settings.Default.DefaultLanguage)
            {
                // Answering No keeps the dialog open with nothing saved, so another language can
                // be picked or the dialog cancelled.
                if (!Confirm(Resources.ConfirmLanguageChange)) return;
                Settings.Default.DefaultLanguage = language.Name;
                Settings.Default.Save();
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GlobalSettings));
            lblLanguage = new LabelControl();
            cbLanguage = new ComboBoxEdit();
            btnClearOUsHistory = new SimpleButton();
            btnClearDomainsHistory = new SimpleButton();
            btnClearDomainLogins = new SimpleButton();
            btnClearConnectionString = new SimpleButton();
            btnOK = new SimpleButton();
            btnCancel = new SimpleButton();
            ((ISupportInitialize)(cbLanguage.Properties)).BeginInit();
            SuspendLayout();
            // 
            // lblLanguage
            // 
            resources.ApplyResources(lblLanguage, "lblLanguage");
            lblLanguage.Name = "lblLanguage";
            // 
            // cbLanguage
            // 
            resources.ApplyResources(cbLanguage, "cbLanguage");
            cbLanguage.Name = "cbLanguage";
            cbLanguage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // btnClearOUsHistory
            // 
            resources.ApplyResources(btnClearOUsHistory, "btnClearOUsHistory");
            btnClearOUsHistory.Name = "btnClearOUsHistory";
            btnClearOUsHistory.Click += new EventHandler(btnClearOUsHistory_Click);
            // 
            // btnClearDomainsHistory
            // 
            resources.ApplyResources(btnClearDomainsHistory, "btnClearDomainsHistory");
            btnClearDomainsHistory.Name = "btnClearDomainsHistory";
            btnClearDomainsHistory.Click += new EventHandler(btnClearDomainsHistory_Click);
            // 
            // btnClearDomainLogins
            // 
            resources.ApplyResources(btnClearDomainLogins, "btnClearDomainLogins");
            btnClearDomainLogins.Name = "btnClearDomainLogins";
            btnClearDomainLogins.Click += new EventHandler(btnClearDomainLogins_Click);
            // 
            // btnClearConnectionString
            // 
            resources.ApplyResources(btnClearConnectionString, "btnClearConnectionString");
            btnClearConnectionString.Name = "btnClearConnectionString";
            btnClearConnectionString.Click += new EventHandler(btnClearConnectionString_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            // 
            // GlobalSettings
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(btnClearConnectionString);
            Controls.Add(btnClearDomainLogins);
            Controls.Add(btnClearDomainsHistory);
            Controls.Add(btnClearOUsHistory);
            Controls.Add(cbLanguage);
            Controls.Add(lblLanguage);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "GlobalSettings";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += new EventHandler(GlobalSettings_Load);
            ((ISupportInitialize)(cbLanguage.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
