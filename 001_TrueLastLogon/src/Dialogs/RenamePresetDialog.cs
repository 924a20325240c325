/*
 * Lets the user rename a saved column preset and mark it as the default, and rejects the change
 * until the new ID and name are valid and not in use. The caller sets PresetID, PresetName and
 * IsDefaultPreset before showing the dialog, and Load copies them into the editors. OK checks the
 * values against the presets in the given ColumnsSettings, writes the edited values back and
 * closes with DialogResult.OK. Cancel closes through the button's DialogResult and leaves the
 * properties unchanged.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.Configuration;
using TrueLastLogon.Properties;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Drawing;
using System.Data;

namespace TrueLastLogon.Dialogs
{
    public class RenamePresetDialog :
        XtraForm
    {
        /// <summary>
        /// Only read, for clash checks against PresetColumnLists; this dialog never changes it.
        /// </summary>
        private readonly ColumnsSettings _columnsSettings;

        private IContainer components;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private LabelControl lblID;
        private TextEdit txtID;
        private TextEdit txtName;
        private LabelControl lblName;
        private DXErrorProvider errorProvider;
        private CheckEdit cbDefaultPreset;

        #region Properties

        public string PresetID
        {
            get;
            set;
        }

        public string PresetName
        {
            get;
            set;
        }

        public bool IsDefaultPreset
        {
            get;
            set;
        }

        #endregion

        public RenamePresetDialog(ColumnsSettings columnsSettings)
        {
            _columnsSettings = columnsSettings;
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs when the form is shown, so the properties must be set before ShowDialog for the
        /// editors to start filled.
        /// </summary>
        private void RenamePresetDialog_Load(object sender, EventArgs e)
        {
            txtID.Text = PresetID;
            txtName.Text = PresetName;
            cbDefaultPreset.Checked = IsDefaultPreset;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The checks stop at the first failure, so only one error icon shows at a time;
            // clearing first removes an icon left from an earlier click.
            errorProvider.ClearErrors();
            if (txtID.Text.Trim() == String.Empty)
            {
                errorProvider.SetError(txtID, Resources.ErrorNoPresetID);
                return;
            }

            // An empty string would match the * pattern, which is why the blank check above must
            // run first.
            if (!Regex.IsMatch(txtID.Text.Trim(), "^[a-zA-Z0-9]*$"))
            {
                errorProvider.SetError(txtID, Resources.ErrorPresetIDAlphanumeric);
                return;
            }

            // The comparison is trimmed and case-insensitive and skips the preset's own current
            // ID. Renaming "abc" to "Abc" passes because both become "ABC", while "xyz" fails if
            // another preset already has ID "XYZ".
            if (_columnsSettings.PresetColumnLists.Exists(p => p.ID.Trim().ToUpper() == txtID.Text.Trim().ToUpper() && p.ID.Trim().ToUpper() != PresetID.Trim().ToUpper()))
            {
                errorProvider.SetError(txtID, Resources.ErrorDuplicatePresetID);
                return;
            }


            if (txtName.Text.Trim() == String.Empty)
            {
                errorProvider.SetError(txtName, Resources.ErrorNoPresetName);
                return;
            }

            if (_columnsSettings.PresetColumnLists.Exists(p => p.Name.Trim().ToUpper() == txtName.Text.Trim().ToUpper() && p.Name.Trim().ToUpper() != PresetName.Trim().ToUpper()))
            {
                errorProvider.SetError(txtName, Resources.ErrorDuplicatePresetName);
                return;
            }


            // The properties change only after every check has passed.
            this.PresetID = txtID.Text.Trim();
            this.PresetName = txtName.Text.Trim();
            this.IsDefaultPreset = cbDefaultPreset.Checked;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RenamePresetDialog));
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.lblID = new LabelControl();
            this.txtID = new TextEdit();
            this.txtName = new TextEdit();
            this.lblName = new LabelControl();
            this.errorProvider = new DXErrorProvider(this.components);
            this.cbDefaultPreset = new CheckEdit();
            ((ISupportInitialize)(this.txtID.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            ((ISupportInitialize)(this.cbDefaultPreset.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // lblID
            // 
            resources.ApplyResources(this.lblID, "lblID");
            this.lblID.Name = "lblID";
            // 
            // txtID
            // 
            resources.ApplyResources(this.txtID, "txtID");
            this.txtID.Name = "txtID";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // cbDefaultPreset
            // 
            resources.ApplyResources(this.cbDefaultPreset, "cbDefaultPreset");
            this.cbDefaultPreset.Name = "cbDefaultPreset";
            this.cbDefaultPreset.Properties.Caption = resources.GetString("cbDefaultPreset.Properties.Caption");
            // 
            // RenamePresetDialog
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.cbDefaultPreset);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtID);
            this.Controls.Add(this.lblID);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RenamePresetDialog";
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.RenamePresetDialog_Load);
            ((ISupportInitialize)(this.txtID.Properties)).EndInit();
            ((ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            ((ISupportInitialize)(this.cbDefaultPreset.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
