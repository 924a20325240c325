/*
 * Asks how the chosen columns are saved as a preset: as a new preset (ID, name, default flag) or
 * over an existing one picked in a drop-down. The caller reads Method and then either the NewPreset*
 * properties or OverwritePresetID. A new preset's ID and name are checked like RenamePresetDialog
 * checks them, against the presets of the given ColumnsSettings; Overwrite is only offered when
 * a preset exists.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.Configuration;
using TrueLastLogon.Properties;

namespace TrueLastLogon.Dialogs
{
    /// <summary>
    /// Used modally. Method and the properties that go with it are set only on a successful OK and
    /// should be read only when DialogResult is OK.
    /// </summary>
    public class SavePresetDialog : XtraForm
    {
        /// <summary>
        /// Picks which group of result properties the caller reads: the NewPreset* properties for
        /// CreateNew, OverwritePresetID for Overwrite.
        /// </summary>
        public enum SaveMethodType
        {
            CreateNew,
            Overwrite
        }

        /// <summary>
        /// Only read, for clash checks and the list of presets to overwrite.
        /// </summary>
        private readonly ColumnsSettings _columnsSettings;

        private IContainer components;
        private CheckEdit rbCreateNew;
        private LabelControl lblID;
        private TextEdit txtID;
        private LabelControl lblName;
        private TextEdit txtName;
        private CheckEdit cbDefaultPreset;
        private CheckEdit rbOverwrite;
        private ComboBoxEdit cbPresets;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private DXErrorProvider errorProvider;

        #region Properties

        public SaveMethodType Method { get; set; }

        public string NewPresetID { get; set; }

        public string NewPresetName { get; set; }

        public bool NewPresetIsDefault { get; set; }

        /// <summary>
        /// Set only in the Overwrite branch, while the NewPreset* properties are set only in the
        /// CreateNew branch. The properties of the branch not taken keep their earlier values.
        /// </summary>
        public string OverwritePresetID { get; set; }

        #endregion

        public SavePresetDialog(ColumnsSettings columnsSettings)
        {
            _columnsSettings = columnsSettings;
            InitializeComponent();
        }

        private void SavePresetDialog_Load(object sender, EventArgs e)
        {
            // The PresetColumnList objects themselves become the items, so btnOK_Click can cast
            // SelectedItem back and read its ID.
            cbPresets.Properties.Items.AddRange(_columnsSettings.PresetColumnLists);
            if (cbPresets.Properties.Items.Count > 0)
            {
                // Selecting the first preset means Overwrite starts with a selection whenever a
                // preset exists.
                cbPresets.SelectedIndex = 0;
            }
            // With no presets, only Create New can be chosen.
            rbOverwrite.Enabled = cbPresets.Properties.Items.Count > 0;
            rbCreateNew.Checked = true;
            // Called directly because CheckedChanged fires only when Checked actually changes. If
            // Create New was already checked, the enabled states would otherwise stay unset.
            rbMethod_CheckedChanged(this, EventArgs.Empty);
        }

        private void rbMethod_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio edits share RadioGroupIndex 1 and this handler. Whichever is checked
            // enables its own inputs and disables the other side's.
            txtID.Enabled = txtName.Enabled = cbDefaultPreset.Enabled = rbCreateNew.Checked;
            cbPresets.Enabled = rbOverwrite.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            errorProvider.ClearErrors();

            if (rbOverwrite.Checked)
            {
                Method = SaveMethodType.Overwrite;
                OverwritePresetID = ((PresetColumnList)cbPresets.SelectedItem).ID;
            }
            else
            {
                // The new-preset checks run in order, and the first failure marks its field and
                // stops; nothing is set until all pass.
                if (txtID.Text.Trim() == String.Empty)
                {
                    errorProvider.SetError(txtID, Resources.ErrorNoPresetID);
                    return;
                }

                // Only ASCII letters and digits are allowed. The pattern would accept an empty ID,
                // but that case was already rejected above.
                if (!Regex.IsMatch(txtID.Text.Trim(), "^[a-zA-Z0-9]*$"))
                {
                    errorProvider.SetError(txtID, Resources.ErrorPresetIDAlphanumeric);
                    return;
                }

                // Compares trimmed, upper-cased values, so " sales " clashes with an existing
                // "Sales".
                if (_columnsSettings.PresetColumnLists.Exists(p => p.ID.Trim().ToUpper() == txtID.Text.Trim().ToUpper()))
                {
                    errorProvider.SetError(txtID, Resources.ErrorDuplicatePresetID);
                    return;
                }

                if (txtName.Text.Trim() == String.Empty)
                {
                    errorProvider.SetError(txtName, Resources.ErrorNoPresetName);
                    return;
                }

                // Names are compared the same way as IDs: trimmed and without regard to case.
                if (_columnsSettings.PresetColumnLists.Exists(p => p.Name.Trim().ToUpper() == txtName.Text.Trim().ToUpper()))
                {
                    errorProvider.SetError(txtName, Resources.ErrorDuplicatePresetName);
                    return;
                }

                Method = SaveMethodType.CreateNew;
                NewPresetID = txtID.Text.Trim();
                NewPresetName = txtName.Text.Trim();
                NewPresetIsDefault = cbDefaultPreset.Checked;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SavePresetDialog));
            rbCreateNew = new CheckEdit();
            lblID = new LabelControl();
            txtID = new TextEdit();
            lblName = new LabelControl();
            txtName = new TextEdit();
            cbDefaultPreset = new CheckEdit();
            rbOverwrite = new CheckEdit();
            cbPresets = new ComboBoxEdit();
            btnOK = new SimpleButton();
            btnCancel = new SimpleButton();
            errorProvider = new DXErrorProvider(components);
            ((ISupportInitialize)(rbCreateNew.Properties)).BeginInit();
            ((ISupportInitialize)(txtID.Properties)).BeginInit();
            ((ISupportInitialize)(txtName.Properties)).BeginInit();
            ((ISupportInitialize)(cbDefaultPreset.Properties)).BeginInit();
            ((ISupportInitialize)(rbOverwrite.Properties)).BeginInit();
            ((ISupportInitialize)(cbPresets.Properties)).BeginInit();
            ((ISupportInitialize)(errorProvider)).BeginInit();
            SuspendLayout();
            // 
            // rbCreateNew
            // 
            resources.ApplyResources(rbCreateNew, "rbCreateNew");
            rbCreateNew.Name = "rbCreateNew";
            rbCreateNew.Properties.Caption = resources.GetString("rbCreateNew.Properties.Caption");
            rbCreateNew.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            rbCreateNew.Properties.RadioGroupIndex = 1;
            rbCreateNew.CheckedChanged += new EventHandler(rbMethod_CheckedChanged);
            // 
            // lblID
            // 
            resources.ApplyResources(lblID, "lblID");
            lblID.Name = "lblID";
            // 
            // txtID
            // 
            resources.ApplyResources(txtID, "txtID");
            txtID.Name = "txtID";
            // 
            // lblName
            // 
            resources.ApplyResources(lblName, "lblName");
            lblName.Name = "lblName";
            // 
            // txtName
            // 
            resources.ApplyResources(txtName, "txtName");
            txtName.Name = "txtName";
            // 
            // cbDefaultPreset
            // 
            resources.ApplyResources(cbDefaultPreset, "cbDefaultPreset");
            cbDefaultPreset.Name = "cbDefaultPreset";
            cbDefaultPreset.Properties.Caption = resources.GetString("cbDefaultPreset.Properties.Caption");
            // 
            // rbOverwrite
            // 
            resources.ApplyResources(rbOverwrite, "rbOverwrite");
            rbOverwrite.Name = "rbOverwrite";
            rbOverwrite.Properties.Caption = resources.GetString("rbOverwrite.Properties.Caption");
            rbOverwrite.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            rbOverwrite.Properties.RadioGroupIndex = 1;
            rbOverwrite.TabStop = false;
            rbOverwrite.CheckedChanged += new EventHandler(rbMethod_CheckedChanged);
            // 
            // cbPresets
            // 
            resources.ApplyResources(cbPresets, "cbPresets");
            cbPresets.Name = "cbPresets";
            cbPresets.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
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
            // SavePresetDialog
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(cbPresets);
            Controls.Add(rbOverwrite);
            Controls.Add(cbDefaultPreset);
            Controls.Add(txtName);
            Controls.Add(lblName);
            Controls.Add(txtID);
            Controls.Add(lblID);
            Controls.Add(rbCreateNew);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SavePresetDialog";
            ShowInTaskbar = false;
            Load += new EventHandler(SavePresetDialog_Load);
            ((ISupportInitialize)(rbCreateNew.Properties)).EndInit();
            ((ISupportInitialize)(txtID.Properties)).EndInit();
            ((ISupportInitialize)(txtName.Properties)).EndInit();
            ((ISupportInitialize)(cbDefaultPreset.Properties)).EndInit();
            ((ISupportInitialize)(rbOverwrite.Properties)).EndInit();
            ((ISupportInitialize)(cbPresets.Properties)).EndInit();
            ((ISupportInitialize)(errorProvider)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
