/*
 * Lists the LDAP attributes of the user and computer schema classes that no column reads yet, read
 * from a domain controller through ADUtilities.GetSchemaLDAPProperties, and makes a string column
 * for each attribute checked. The domain controller box starts with the first selected DC. A
 * column's ID and database column name are the attribute name without its non-alphanumeric
 * characters, numbered when already taken. The caller adds SelectedColumns to its settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.Configuration;
using TrueLastLogon.Properties;
using TrueLastLogon.Tracing;

namespace TrueLastLogon.Dialogs
{
    /// <summary>
    /// Used modally. SelectedColumns holds the new columns only when DialogResult is OK; the
    /// settings passed in are never changed here.
    /// </summary>
    public class ImportColumnsDialog : XtraForm
    {
        /// <summary>
        /// Only read, to leave out attributes already imported and to keep IDs unique.
        /// </summary>
        private readonly ColumnsSettings _columnsSettings;

        private IContainer components;
        private LabelControl lblDomainController;
        private TextEdit txtDomainController;
        private SimpleButton btnRetrieve;
        private CheckedListBoxControl clbAttributes;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private DXErrorProvider errorProvider;
        private BackgroundWorker bgWorkerRetrieveAttributes;

        /// <summary>
        /// Filled only by btnOK_Click and emptied at its start. It stays empty after Cancel.
        /// </summary>
        public List<Column> SelectedColumns { get; private set; }

        public ImportColumnsDialog(ColumnsSettings columnsSettings)
        {
            _columnsSettings = columnsSettings;
            SelectedColumns = new List<Column>();
            InitializeComponent();
        }

        private void ImportColumnsDialog_Load(object sender, EventArgs e)
        {
            // Only the first saved DC is used. With none saved, the box starts empty and nothing
            // is fetched until the user types a name and presses Retrieve.
            if (Settings.Default.SelectedDCs != null && Settings.Default.SelectedDCs.Count > 0)
            {
                txtDomainController.Text = Settings.Default.SelectedDCs[0];
                // PerformClick goes through the same empty-name check and worker start as a user's
                // click.
                btnRetrieve.PerformClick();
            }
        }

        private void btnRetrieve_Click(object sender, EventArgs e)
        {
            errorProvider.ClearErrors();
            // A name made only of spaces counts as empty. The trimmed text is what the worker
            // receives.
            if (txtDomainController.Text.Trim() == string.Empty)
            {
                errorProvider.SetError(txtDomainController, Resources.ErrorNoDomainController);
                return;
            }

            clbAttributes.Items.Clear();
            // Placeholder item, removed when the worker completes. The list is disabled meanwhile,
            // so the placeholder cannot be checked.
            clbAttributes.Items.Add(Resources.PleaseWait);
            // Retrieve is disabled as well, because calling RunWorkerAsync while the worker is
            // busy throws InvalidOperationException.
            clbAttributes.Enabled = btnRetrieve.Enabled = btnOK.Enabled = false;
            bgWorkerRetrieveAttributes.RunWorkerAsync(txtDomainController.Text.Trim());
        }

        private void bgWorkerRetrieveAttributes_DoWork(object sender, DoWorkEventArgs e)
        {
            // No username or password is passed here, unlike GroupSelectorDialog, which forwards
            // the caller's credentials.
            e.Result = ADUtilities.GetSchemaLDAPProperties((string)e.Argument, null, null);
        }

        private void bgWorkerRetrieveAttributes_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The placeholder is cleared and Retrieve re-enabled on both outcomes, so after an
            // error the user can try another DC. The list and OK stay disabled in that case.
            clbAttributes.Items.Clear();
            btnRetrieve.Enabled = true;
            if (e.Error != null)
            {
                Logger.Write(e.Error);
                XtraMessageBox.Show(this, e.Error.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            List<string> attributes = (List<string>)e.Result;
            // Sorts in place, ignoring case. For example, "mail", "Department" and "cn" are listed
            // as cn, Department, mail.
            attributes.Sort(StringComparer.OrdinalIgnoreCase);
            foreach (string attribute in attributes)
            {
                // Attributes already read by an existing column are skipped, compared without
                // case: a column on "mail" also hides "Mail".
                if (!_columnsSettings.Columns.Exists(c => string.Equals(c.LDAPProperty, attribute, StringComparison.OrdinalIgnoreCase)))
                {
                    clbAttributes.Items.Add(attribute);
                }
            }
            clbAttributes.Enabled = btnOK.Enabled = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            errorProvider.ClearErrors();
            if (clbAttributes.CheckedItems.Count == 0)
            {
                errorProvider.SetError(clbAttributes, Resources.ErrorNoColumns);
                return;
            }

            // IsIDTaken also searches SelectedColumns, so columns made earlier in this loop count
            // as taken. For example, "given-Name" and "givenName" checked together give givenName
            // and givenName2.
            SelectedColumns.Clear();
            foreach (CheckedListBoxItem item in clbAttributes.CheckedItems)
            {
                string attribute = (string)item.Value;
                // Strips every character that is not an ASCII letter or digit, e.g. "given-Name"
                // becomes "givenName".
                string baseID = Regex.Replace(attribute, "[^a-zA-Z0-9]", string.Empty);
                string id = baseID;
                // Numbering starts at 2: if givenName is taken, the loop tries givenName2, then
                // givenName3, and so on, stopping at the first free value.
                for (int i = 2; IsIDTaken(id); i++)
                {
                    id = baseID + i;
                }

                // The ID is reused as the database column name. That is why IsIDTaken checks both
                // fields against every existing and newly made column.
                SelectedColumns.Add(new StringColumn { ID = id, HeaderText = attribute, LDAPProperty = attribute, DBColumnName = id });
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// True when id matches, ignoring case, either the ID or the DBColumnName of any column in
        /// the settings or in this batch.
        /// </summary>
        private bool IsIDTaken(string id)
        {
            Predicate<Column> match = c => string.Equals(c.ID, id, StringComparison.OrdinalIgnoreCase) || string.Equals(c.DBColumnName, id, StringComparison.OrdinalIgnoreCase);
            return _columnsSettings.Columns.Exists(match) || SelectedColumns.Exists(match);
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ImportColumnsDialog));
            lblDomainController = new LabelControl();
            txtDomainController = new TextEdit();
            btnRetrieve = new SimpleButton();
            clbAttributes = new CheckedListBoxControl();
            btnOK = new SimpleButton();
            btnCancel = new SimpleButton();
            errorProvider = new DXErrorProvider(components);
            bgWorkerRetrieveAttributes = new BackgroundWorker();
            ((ISupportInitialize)(txtDomainController.Properties)).BeginInit();
            ((ISupportInitialize)(clbAttributes)).BeginInit();
            ((ISupportInitialize)(errorProvider)).BeginInit();
            SuspendLayout();
            // 
            // lblDomainController
            // 
            resources.ApplyResources(lblDomainController, "lblDomainController");
            lblDomainController.Name = "lblDomainController";
            // 
            // txtDomainController
            // 
            resources.ApplyResources(txtDomainController, "txtDomainController");
            txtDomainController.Name = "txtDomainController";
            // 
            // btnRetrieve
            // 
            resources.ApplyResources(btnRetrieve, "btnRetrieve");
            btnRetrieve.Name = "btnRetrieve";
            btnRetrieve.Click += new EventHandler(btnRetrieve_Click);
            // 
            // clbAttributes
            // 
            resources.ApplyResources(clbAttributes, "clbAttributes");
            clbAttributes.CheckOnClick = true;
            clbAttributes.Name = "clbAttributes";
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
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // bgWorkerRetrieveAttributes
            // 
            bgWorkerRetrieveAttributes.DoWork += new DoWorkEventHandler(bgWorkerRetrieveAttributes_DoWork);
            bgWorkerRetrieveAttributes.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorkerRetrieveAttributes_RunWorkerCompleted);
            // 
            // ImportColumnsDialog
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(clbAttributes);
            Controls.Add(btnRetrieve);
            Controls.Add(txtDomainController);
            Controls.Add(lblDomainController);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ImportColumnsDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += new EventHandler(ImportColumnsDialog_Load);
            ((ISupportInitialize)(txtDomainController.Properties)).EndInit();
            ((ISupportInitialize)(clbAttributes)).EndInit();
            ((ISupportInitialize)(errorProvider)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
