/*
 * Collects ODBC export settings (driver, server, database, credentials, target table name and
 * table action) and keeps them in step with an editable connection string. Editing any field goes
 * through connectionStringControlChanged, which rebuilds the string. Editing the string goes
 * through txtConnectionString_EditValueChanged, which parses it back into the fields. Both paths
 * run fixConnectionString for driver-specific rules and detach the string editor's handler while
 * writing back, so the write does not start another parse. A connection test runs on a
 * BackgroundWorker, and OK closes with DialogResult.OK only after validate passes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TrueLastLogon.Exporting.Database;
using TrueLastLogon.Helpers;
using TrueLastLogon.Properties;
using System.Data.Odbc;
using System.Collections.Generic;

namespace TrueLastLogon.Dialogs
{
    public class DBExportOptionsDialog : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.GroupControl gcDataSource;
        private DevExpress.XtraEditors.ComboBoxEdit cbDriver;
        private DevExpress.XtraEditors.TextEdit txtDatabase;
        private DevExpress.XtraEditors.LabelControl lblDatabase;
        private DevExpress.XtraEditors.TextEdit txtServer;
        private DevExpress.XtraEditors.LabelControl lblServer;
        private DevExpress.XtraEditors.LabelControl lblDriver;
        private DevExpress.XtraEditors.GroupControl gcAuthentication;
        private DevExpress.XtraEditors.GroupControl gcTable;
        private DevExpress.XtraEditors.MemoEdit txtConnectionString;
        private System.Windows.Forms.Label lblConnectionString;
        private DevExpress.XtraEditors.SimpleButton btnTestConnection;
        /// <summary>
        /// Both CheckEdits are drawn as radios in RadioGroupIndex 1, but only rbTrustedConnection
        /// has a CheckedChanged handler, so switching modes rebuilds the string through that one
        /// control.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit rbUseCredentials;
        private DevExpress.XtraEditors.CheckEdit rbTrustedConnection;
        private DevExpress.XtraEditors.CheckEdit cbRememberPassword;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.TextEdit txtUsername;
        private DevExpress.XtraEditors.LabelControl lblUsername;
        private System.Windows.Forms.Label lblTableName;
        private System.Windows.Forms.Label lblTableAction;
        private DevExpress.XtraEditors.TextEdit txtTableName;
        private DevExpress.XtraEditors.ComboBoxEdit ddlTableAction;
        /// <summary>
        /// Its IsBusy flag keeps btnTestConnection disabled while a test is still running, even
        /// when the string changes meanwhile.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgWorkerTestConnection;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;

        /// <summary>
        /// The getter calls ToString on EditValue, so it needs a non-null value. Assigning a new
        /// value raises txtConnectionString_EditValueChanged, which fills the separate fields from
        /// it.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return txtConnectionString.EditValue.ToString();
            }
            set
            {
                txtConnectionString.EditValue = value;
            }
        }

        /// <summary>
        /// Reparses the editor's current value and drops the pwd key. If the text cannot be parsed,
        /// the unmodified text is returned.
        /// </summary>
        public string ConnectionStringWithoutPassword
        {
            get
            {
                return getConnectionStringWithoutPassword(txtConnectionString.EditValue.ToString());
            }
        }

        /// <summary>
        /// True only when the parsed string has a pwd key. Unparseable text gives false.
        /// </summary>
        public bool ConnectionStringHasPassword
        {
            get
            {
                return checkConnectionStringPassword(txtConnectionString.EditValue.ToString());
            }
        }

        /// <summary>
        /// The getter casts the selected combo item, so something must be selected (the constructor
        /// selects index 0). The setter scans the items for a matching Action, and leaves the
        /// selection unchanged when none matches.
        /// </summary>
        public DBTableAction TableAction
        {
            get
            {
                return ((TableActionItem)ddlTableAction.SelectedItem).Action;
            }
            set
            {
                foreach (TableActionItem item in ddlTableAction.Properties.Items)
                {
                    if (item.Action == value)
                    {
                        ddlTableAction.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        public string TableName
        {
            get
            {
                return txtTableName.EditValue.ToString();
            }
            set
            {
                txtTableName.EditValue = value;
            }
        }

        /// <summary>
        /// Controls only whether the checkbox is visible. Its enabled state is set separately by
        /// fixConnectionString from the authentication mode.
        /// </summary>
        public bool AllowRememberPassword
        {
            get
            {
                return cbRememberPassword.Visible;
            }
            set
            {
                cbRememberPassword.Visible = value;
            }
        }

        public bool RememberPassword
        {
            get
            {
                return cbRememberPassword.Checked;
            }
            set
            {
                cbRememberPassword.Checked = value;
            }
        }

        /// <summary>
        /// Assigning the first configured driver raises cbDriver's EditValueChanged, so the string
        /// is built from the fields once before the dialog is shown.
        /// </summary>
        public DBExportOptionsDialog()
        {
            InitializeComponent();

            cbDriver.Properties.Items.AddRange(Settings.Default.ODBCDrivers);
            if (Settings.Default.ODBCDrivers.Count > 0)
            {
                cbDriver.EditValue = Settings.Default.ODBCDrivers[0];
            }

            // The list order is the combo order. None comes first, so index 0 makes it the default
            // action.
            List<TableActionItem> actions = new List<TableActionItem>();
            actions.Add(new TableActionItem(DBTableAction.None, Resources.TableActionNone));
            actions.Add(new TableActionItem(DBTableAction.Truncate, Resources.TableActionTruncate));
            actions.Add(new TableActionItem(DBTableAction.Create, Resources.TableActionCreate));
            actions.Add(new TableActionItem(DBTableAction.DropAndRecreate, Resources.TableActionDropAndRecreate));

            ddlTableAction.Properties.Items.AddRange(actions);
            ddlTableAction.SelectedIndex = 0;

            this.AllowRememberPassword = true;
        }

        /// <summary>
        /// Handles changes to the driver, server, database, user name and password fields, and to
        /// the trusted-connection radio. It starts from the current text, so keys that have no
        /// field of their own are kept in the rebuilt string. If the current text cannot be parsed,
        /// the editor is cleared and the field values are not applied this time.
        /// </summary>
        private void connectionStringControlChanged(object sender, EventArgs e)
        {
            errorProvider.ClearErrors();

            OdbcConnectionStringBuilder conString;
            try
            {
                conString = new OdbcConnectionStringBuilder((string)this.txtConnectionString.EditValue);
            }
            catch
            {
                txtConnectionString.EditValue = string.Empty;
                return;
            }

            // Blank fields remove their key and other values are stored trimmed.
            // trusted_connection is not set here, because fixConnectionString derives it from the
            // radio state.
            setConnectionStringAttribute(conString, "driver", this.cbDriver.Text);
            setConnectionStringAttribute(conString, "server", this.txtServer.Text);
            setConnectionStringAttribute(conString, "database", this.txtDatabase.Text);
            setConnectionStringAttribute(conString, "uid", this.txtUsername.Text);
            setConnectionStringAttribute(conString, "pwd", this.txtPassword.Text);

            fixConnectionString(conString);

            // Without detaching, this write would parse the string again and push values back into
            // the fields that triggered the change.
            this.txtConnectionString.EditValueChanged -= new System.EventHandler(this.txtConnectionString_EditValueChanged);
            this.txtConnectionString.EditValue = conString.ConnectionString;
            this.txtConnectionString.EditValueChanged += new System.EventHandler(this.txtConnectionString_EditValueChanged);

            // OK and Test need a non-blank string. Test also stays off while a previous test is
            // running.
            btnOK.Enabled = txtConnectionString.Text.Trim() != string.Empty;
            btnTestConnection.Enabled = btnOK.Enabled && !bgWorkerTestConnection.IsBusy;
        }

        /// <summary>
        /// Parses the typed string into the fields. Each field assignment below raises
        /// connectionStringControlChanged, but the string written back at the end of this method
        /// replaces whatever those nested calls wrote.
        /// </summary>
        private void txtConnectionString_EditValueChanged(object sender, EventArgs e)
        {
            this.errorProvider.ClearErrors();

            try
            {
                OdbcConnectionStringBuilder conString = new OdbcConnectionStringBuilder((string)this.txtConnectionString.EditValue);

                this.cbDriver.EditValue = conString.Driver;

                object objValue;
                if (conString.TryGetValue("server", out objValue))
                    this.txtServer.Text = (string)objValue;
                else
                    this.txtServer.Text = null;

                if (conString.TryGetValue("database", out objValue))
                    this.txtDatabase.Text = (string)objValue;
                else
                    this.txtDatabase.Text = null;

                // Key lookup in the builder ignores case, and the value is lowered and trimmed.
                // "yes" selects trusted mode and drops uid and pwd. "no" selects credentials. Any
                // other value, such as "true", also selects trusted mode but keeps uid and pwd.
                if (conString.TryGetValue("trusted_connection", out objValue))
                {
                    switch (objValue.ToString().Trim().ToLower())
                    {
                        case "yes":
                            if (!this.rbTrustedConnection.Checked)
                            {
                                this.rbTrustedConnection.Checked = true;
                                this.rbUseCredentials.Checked = false;
                                setConnectionStringAttribute(conString, "uid", null);
                                setConnectionStringAttribute(conString, "pwd", null);
                            }
                            break;
                        case "no":
                            if (!this.rbUseCredentials.Checked)
                            {
                                this.rbUseCredentials.Checked = true;
                                this.rbTrustedConnection.Checked = false;
                            }
                            break;
                        default:
                            if (!this.rbTrustedConnection.Checked)
                            {
                                this.rbTrustedConnection.Checked = true;
                                this.rbUseCredentials.Checked = false;
                            }
                            break;
                    }
                }

                // A uid or pwd key forces credentials mode. Example:
                // "Trusted_Connection=true;UID=a" takes the default branch above, then switches to
                // credentials here. For a SQL Server driver, fixConnectionString then rewrites
                // trusted_connection to "no".
                if (conString.TryGetValue("uid", out objValue))
                {
                    this.txtUsername.Text = (string)objValue;
                    if (!this.rbUseCredentials.Checked)
                    {
                        this.rbUseCredentials.Checked = true;
                        this.rbTrustedConnection.Checked = false;
                    }
                }
                else
                    this.txtUsername.Text = null;

                if (conString.TryGetValue("pwd", out objValue))
                {
                    this.txtPassword.Text = (string)objValue;
                    if (!this.rbUseCredentials.Checked)
                    {
                        this.rbUseCredentials.Checked = true;
                        this.rbTrustedConnection.Checked = false;
                    }
                }
                else
                    this.txtPassword.Text = null;

                fixConnectionString(conString);

                this.txtConnectionString.EditValueChanged -= new System.EventHandler(this.txtConnectionString_EditValueChanged);
                this.txtConnectionString.EditValue = conString.ConnectionString;
                this.txtConnectionString.EditValueChanged += new System.EventHandler(this.txtConnectionString_EditValueChanged);

                // Red text marks a string that failed to parse. The fields keep their previous
                // values, and OK and Test are disabled until the text parses again.
                this.txtConnectionString.ForeColor = Color.Black;
                btnOK.Enabled = txtConnectionString.Text.Trim() != string.Empty;
                btnTestConnection.Enabled = btnOK.Enabled && !bgWorkerTestConnection.IsBusy;
            }
            catch
            {
                this.txtConnectionString.ForeColor = Color.Red;
                btnTestConnection.Enabled = btnOK.Enabled = false;
            }
        }

        /// <summary>
        /// Null or whitespace means the key is removed, and removing an absent key is a no-op.
        /// Otherwise the value is stored trimmed.
        /// </summary>
        private void setConnectionStringAttribute(OdbcConnectionStringBuilder builder, string attribute, string value)
        {
            if (value == null || value.Trim() == string.Empty)
                builder.Remove(attribute);
            else
                builder[attribute] = value.Trim();
        }

        /// <summary>
        /// Applies rules by driver name, matched as a lowercase substring. Any driver removes the
        /// dsn key. A driver containing "oracle" has no database key and no trusted connection, so
        /// it is forced to credentials. A driver containing "sql server", such as "ODBC Driver 17
        /// for SQL Server", gets trusted_connection set to yes or no from the radio, and yes
        /// removes uid and pwd. Other drivers keep their authentication keys as they are.
        /// </summary>
        private void fixConnectionString(OdbcConnectionStringBuilder conString)
        {
            if (!string.IsNullOrEmpty(conString.Driver))
            {
                setConnectionStringAttribute(conString, "dsn", null);

                if (conString.Driver.ToLower().Contains("oracle"))
                {
                    this.txtDatabase.Enabled = false;
                    setConnectionStringAttribute(conString, "database", null);

                    setConnectionStringAttribute(conString, "trusted_connection", null);
                    this.rbTrustedConnection.Checked = false;
                    this.rbUseCredentials.Checked = true;
                    this.rbTrustedConnection.Enabled = false;
                }
                else
                {
                    this.txtDatabase.Enabled = true;
                    this.rbTrustedConnection.Enabled = true;

                    if (conString.Driver.ToLower().Contains("sql server"))
                    {
                        if (this.rbTrustedConnection.Checked)
                        {
                            setConnectionStringAttribute(conString, "trusted_connection", "yes");
                            setConnectionStringAttribute(conString, "uid", null);
                            setConnectionStringAttribute(conString, "pwd", null);
                        }
                        else
                            setConnectionStringAttribute(conString, "trusted_connection", "no");
                    }
                }
            }

            // Runs even with no driver: the credential controls are editable only when trusted
            // mode is off.
            this.lblUsername.Enabled =
            this.txtUsername.Enabled =
            this.lblPassword.Enabled =
            this.txtPassword.Enabled =
            this.cbRememberPassword.Enabled = !this.rbTrustedConnection.Checked;
        }

        /// <summary>
        /// Changes only what the editor shows. EditValue keeps the full string, and that is what
        /// the public properties and the connection test read.
        /// </summary>
        private void txtConnectionString_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            if (e.Value != null)
            {
                e.DisplayText = Utilities.HideConnectionStringPassword(e.Value.ToString());
            }
        }

        /// <summary>
        /// Validation skips the table name, since a test needs only the connection. The string goes
        /// in as the worker argument so the background thread never reads the controls.
        /// </summary>
        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            if (validate(false))
            {
                btnTestConnection.Enabled = false;
                bgWorkerTestConnection.RunWorkerAsync(this.txtConnectionString.EditValue.ToString());
            }
        }

        /// <summary>
        /// An exception thrown by the test reaches RunWorkerCompleted as e.Error. No exception
        /// counts as success.
        /// </summary>
        private void bgWorkerTestConnection_DoWork(object sender, DoWorkEventArgs e)
        {
            string connectionString = (string)e.Argument;
            DBUtilities.TestODBCConnection(connectionString);
        }

        /// <summary>
        /// Runs on the UI thread after the test, whatever the outcome. It shows the error message
        /// or a success note, then re-enables the button.
        /// </summary>
        private void bgWorkerTestConnection_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                XtraMessageBox.Show(this, e.Error.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                XtraMessageBox.Show(this, Resources.SuccessfulConnection, Resources.Info, MessageBoxButtons.OK, MessageBoxIcon.Information);

            btnTestConnection.Enabled = true;
        }

        /// <summary>
        /// Unlike the test button, OK also requires a table name before the dialog closes with
        /// DialogResult.OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (validate(true))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// ret &amp;= ERROR latches false without returning early, so every failing field gets its
        /// own error marker. Example: with a SQL Server driver and an empty server, database and
        /// table name, OK marks all three and returns false. With no driver selected, only the
        /// table name is checked.
        /// </summary>
        private bool validate(bool checkTableName)
        {
            const bool ERROR = false;

            bool ret = true;
            this.errorProvider.ClearErrors();

            if (cbDriver.EditValue != null)
            {
                if (cbDriver.EditValue.ToString().ToLower().Contains("sql server") || cbDriver.EditValue.ToString().ToLower().Contains("oracle"))
                {
                    if (this.txtServer.Text == null || this.txtServer.Text.Trim() == string.Empty)
                    {
                        this.errorProvider.SetError(txtServer, Resources.ErrorNoServer);

                        ret &= ERROR;
                    }
                }

                if (cbDriver.EditValue.ToString().ToLower().Contains("sql server"))
                {
                    if (this.txtDatabase.Text == null || this.txtDatabase.Text.Trim() == string.Empty)
                    {
                        this.errorProvider.SetError(txtDatabase, Resources.ErrorNoDatabase);

                        ret &= ERROR;
                    }
                }
            }

            if (checkTableName)
            {
                if (this.txtTableName.Text == null || this.txtTableName.Text.Trim() == string.Empty)
                {
                    this.errorProvider.SetError(txtTableName, Resources.ErrorNoTableName);

                    ret &= ERROR;
                }
            }

            return ret;
        }

        /// <summary>
        /// The parameter is used only as the fallback result. The builder parses the editor's
        /// current value directly.
        /// </summary>
        private string getConnectionStringWithoutPassword(string connectionString)
        {
            try
            {
                OdbcConnectionStringBuilder conString = new OdbcConnectionStringBuilder((string)this.txtConnectionString.EditValue);

                conString.Remove("pwd");

                return conString.ConnectionString;
            }
            catch
            {
                return connectionString;
            }
        }

        /// <summary>
        /// Reads the editor's current value rather than the parameter. Any parse failure gives
        /// false.
        /// </summary>
        private bool checkConnectionStringPassword(string connectionString)
        {
            try
            {
                OdbcConnectionStringBuilder conString = new OdbcConnectionStringBuilder((string)this.txtConnectionString.EditValue);

                return conString.ContainsKey("pwd");
            }
            catch
            {
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires the sync handlers. The driver, server, database, user name
        /// and password editors and the trusted-connection radio call
        /// connectionStringControlChanged. The string editor calls
        /// txtConnectionString_EditValueChanged and masks its password through CustomDisplayText.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DBExportOptionsDialog));
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.gcDataSource = new DevExpress.XtraEditors.GroupControl();
            this.txtDatabase = new DevExpress.XtraEditors.TextEdit();
            this.lblDatabase = new DevExpress.XtraEditors.LabelControl();
            this.txtServer = new DevExpress.XtraEditors.TextEdit();
            this.lblServer = new DevExpress.XtraEditors.LabelControl();
            this.lblDriver = new DevExpress.XtraEditors.LabelControl();
            this.cbDriver = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gcAuthentication = new DevExpress.XtraEditors.GroupControl();
            this.cbRememberPassword = new DevExpress.XtraEditors.CheckEdit();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtUsername = new DevExpress.XtraEditors.TextEdit();
            this.lblUsername = new DevExpress.XtraEditors.LabelControl();
            this.rbUseCredentials = new DevExpress.XtraEditors.CheckEdit();
            this.rbTrustedConnection = new DevExpress.XtraEditors.CheckEdit();
            this.gcTable = new DevExpress.XtraEditors.GroupControl();
            this.ddlTableAction = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblTableAction = new System.Windows.Forms.Label();
            this.txtTableName = new DevExpress.XtraEditors.TextEdit();
            this.lblTableName = new System.Windows.Forms.Label();
            this.txtConnectionString = new DevExpress.XtraEditors.MemoEdit();
            this.lblConnectionString = new System.Windows.Forms.Label();
            this.btnTestConnection = new DevExpress.XtraEditors.SimpleButton();
            this.bgWorkerTestConnection = new System.ComponentModel.BackgroundWorker();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gcDataSource)).BeginInit();
            this.gcDataSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDriver.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcAuthentication)).BeginInit();
            this.gcAuthentication.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbRememberPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbUseCredentials.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbTrustedConnection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcTable)).BeginInit();
            this.gcTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlTableAction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTableName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConnectionString.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gcDataSource
            // 
            resources.ApplyResources(this.gcDataSource, "gcDataSource");
            this.gcDataSource.Controls.Add(this.txtDatabase);
            this.gcDataSource.Controls.Add(this.lblDatabase);
            this.gcDataSource.Controls.Add(this.txtServer);
            this.gcDataSource.Controls.Add(this.lblServer);
            this.gcDataSource.Controls.Add(this.lblDriver);
            this.gcDataSource.Controls.Add(this.cbDriver);
            this.gcDataSource.Name = "gcDataSource";
            // 
            // txtDatabase
            // 
            resources.ApplyResources(this.txtDatabase, "txtDatabase");
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.EditValueChanged += new System.EventHandler(this.connectionStringControlChanged);
            // 
            // lblDatabase
            // 
            resources.ApplyResources(this.lblDatabase, "lblDatabase");
            this.lblDatabase.Name = "lblDatabase";
            // 
            // txtServer
            // 
            resources.ApplyResources(this.txtServer, "txtServer");
            this.txtServer.Name = "txtServer";
            this.txtServer.EditValueChanged += new System.EventHandler(this.connectionStringControlChanged);
            // 
            // lblServer
            // 
            resources.ApplyResources(this.lblServer, "lblServer");
            this.lblServer.Name = "lblServer";
            // 
            // lblDriver
            // 
            resources.ApplyResources(this.lblDriver, "lblDriver");
            this.lblDriver.Name = "lblDriver";
            // 
            // cbDriver
            // 
            resources.ApplyResources(this.cbDriver, "cbDriver");
            this.cbDriver.Name = "cbDriver";
            this.cbDriver.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDriver.Properties.Buttons"))))});
            this.cbDriver.Properties.ImmediatePopup = true;
            this.cbDriver.EditValueChanged += new System.EventHandler(this.connectionStringControlChanged);
            // 
            // gcAuthentication
            // 
            resources.ApplyResources(this.gcAuthentication, "gcAuthentication");
            this.gcAuthentication.Controls.Add(this.cbRememberPassword);
            this.gcAuthentication.Controls.Add(this.txtPassword);
            this.gcAuthentication.Controls.Add(this.lblPassword);
            this.gcAuthentication.Controls.Add(this.txtUsername);
            this.gcAuthentication.Controls.Add(this.lblUsername);
            this.gcAuthentication.Controls.Add(this.rbUseCredentials);
            this.gcAuthentication.Controls.Add(this.rbTrustedConnection);
            this.gcAuthentication.Name = "gcAuthentication";
            // 
            // cbRememberPassword
            // 
            resources.ApplyResources(this.cbRememberPassword, "cbRememberPassword");
            this.cbRememberPassword.Name = "cbRememberPassword";
            this.cbRememberPassword.Properties.Caption = resources.GetString("cbRememberPassword.Properties.Caption");
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.EditValueChanged += new System.EventHandler(this.connectionStringControlChanged);
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // txtUsername
            // 
            resources.ApplyResources(this.txtUsername, "txtUsername");
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.EditValueChanged += new System.EventHandler(this.connectionStringControlChanged);
            // 
            // lblUsername
            // 
            resources.ApplyResources(this.lblUsername, "lblUsername");
            this.lblUsername.Name = "lblUsername";
            // 
            // rbUseCredentials
            // 
            resources.ApplyResources(this.rbUseCredentials, "rbUseCredentials");
            this.rbUseCredentials.Name = "rbUseCredentials";
            this.rbUseCredentials.Properties.Caption = resources.GetString("rbUseCredentials.Properties.Caption");
            this.rbUseCredentials.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbUseCredentials.Properties.RadioGroupIndex = 1;
            this.rbUseCredentials.TabStop = false;
            // 
            // rbTrustedConnection
            // 
            resources.ApplyResources(this.rbTrustedConnection, "rbTrustedConnection");
            this.rbTrustedConnection.Name = "rbTrustedConnection";
            this.rbTrustedConnection.Properties.Caption = resources.GetString("rbTrustedConnection.Properties.Caption");
            this.rbTrustedConnection.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbTrustedConnection.Properties.RadioGroupIndex = 1;
            this.rbTrustedConnection.CheckedChanged += new System.EventHandler(this.connectionStringControlChanged);
            // 
            // gcTable
            // 
            resources.ApplyResources(this.gcTable, "gcTable");
            this.gcTable.Controls.Add(this.ddlTableAction);
            this.gcTable.Controls.Add(this.lblTableAction);
            this.gcTable.Controls.Add(this.txtTableName);
            this.gcTable.Controls.Add(this.lblTableName);
            this.gcTable.Name = "gcTable";
            // 
            // ddlTableAction
            // 
            resources.ApplyResources(this.ddlTableAction, "ddlTableAction");
            this.ddlTableAction.Name = "ddlTableAction";
            this.ddlTableAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ddlTableAction.Properties.Buttons"))))});
            this.ddlTableAction.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lblTableAction
            // 
            resources.ApplyResources(this.lblTableAction, "lblTableAction");
            this.lblTableAction.Name = "lblTableAction";
            // 
            // txtTableName
            // 
            resources.ApplyResources(this.txtTableName, "txtTableName");
            this.txtTableName.Name = "txtTableName";
            this.txtTableName.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            // 
            // lblTableName
            // 
            resources.ApplyResources(this.lblTableName, "lblTableName");
            this.lblTableName.Name = "lblTableName";
            // 
            // txtConnectionString
            // 
            resources.ApplyResources(this.txtConnectionString, "txtConnectionString");
            this.txtConnectionString.Name = "txtConnectionString";
            this.txtConnectionString.Properties.AcceptsReturn = false;
            this.txtConnectionString.EditValueChanged += new System.EventHandler(this.txtConnectionString_EditValueChanged);
            this.txtConnectionString.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.txtConnectionString_CustomDisplayText);
            // 
            // lblConnectionString
            // 
            resources.ApplyResources(this.lblConnectionString, "lblConnectionString");
            this.lblConnectionString.Name = "lblConnectionString";
            // 
            // btnTestConnection
            // 
            resources.ApplyResources(this.btnTestConnection, "btnTestConnection");
            this.btnTestConnection.CausesValidation = false;
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            // 
            // bgWorkerTestConnection
            // 
            this.bgWorkerTestConnection.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerTestConnection_DoWork);
            this.bgWorkerTestConnection.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerTestConnection_RunWorkerCompleted);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // DBExportOptionsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnTestConnection);
            this.Controls.Add(this.lblConnectionString);
            this.Controls.Add(this.txtConnectionString);
            this.Controls.Add(this.gcTable);
            this.Controls.Add(this.gcAuthentication);
            this.Controls.Add(this.gcDataSource);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DBExportOptionsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.gcDataSource)).EndInit();
            this.gcDataSource.ResumeLayout(false);
            this.gcDataSource.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDriver.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcAuthentication)).EndInit();
            this.gcAuthentication.ResumeLayout(false);
            this.gcAuthentication.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbRememberPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbUseCredentials.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbTrustedConnection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcTable)).EndInit();
            this.gcTable.ResumeLayout(false);
            this.gcTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlTableAction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTableName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConnectionString.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Combo item that pairs a table action with its display text. The combo shows ToString,
        /// which returns Description, while the TableAction property reads Action. The
        /// parameterless constructor leaves Description null.
        /// </summary>
        private class TableActionItem
        {
            public DBTableAction Action;
            public string Description;

            public TableActionItem()
            { }

            public TableActionItem(DBTableAction action, string description)
            {
                this.Action = action;
                this.Description = description;
            }

            public override string ToString()
            {
                return this.Description;
            }
        }
    }
}
