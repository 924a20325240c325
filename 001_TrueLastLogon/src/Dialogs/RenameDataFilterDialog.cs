/*
 * Edits the description of one saved data filter and returns it in FilterDescription. The caller
 * supplies the settings that hold all filters, plus the filter's FilterID and current description.
 * OK rejects blank text and any name already used by another filter. Otherwise it stores the text
 * and closes the form with OK.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using TrueLastLogon.Configuration;
using TrueLastLogon.Data.Filtering;
using TrueLastLogon.Properties;

namespace TrueLastLogon.Dialogs
{
    public class RenameDataFilterDialog : XtraForm
    {
        /// <summary>
        /// Supplies the DataFilters list used only by the duplicate-name check.
        /// </summary>
        private ColumnsSettings _columnsSettings;

        private System.ComponentModel.IContainer components;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private LabelControl lblDescription;
        private TextEdit txtDescription;
        private DXErrorProvider errorProvider;

        public Guid FilterID{ get; set; }

        public string FilterDescription{ get; set; }

        public RenameDataFilterDialog(ColumnsSettings columnsSettings)
        {
            _columnsSettings = columnsSettings;

            InitializeComponent();
        }

        private void RenameDataFilterDialog_Load(object sender, EventArgs e)
        {
            //show defaults
            txtDescription.Text = FilterDescription;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            errorProvider.ClearErrors();

            if (txtDescription.Text.Trim() == string.Empty)
            {
                errorProvider.SetError(txtDescription, Resources.ErrorNoFilterDescription);
            }
            else if (_columnsSettings.DataFilters.Exists(f => f.Description.Trim().ToUpper() == txtDescription.Text.Trim().ToUpper() && f.ID != FilterID))
            {
                // Reached when another filter, one with a different ID, has the same description
                // after trimming and upper-casing. For example, " stale users " clashes with
                // "Stale Users". The filter being renamed may keep its own name or change only its
                // case.
                errorProvider.SetError(txtDescription, Resources.ErrorDuplicateFilterDescription);
            }
            else
            {
                // Stored exactly as typed, including surrounding spaces.
                FilterDescription = txtDescription.Text;

                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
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

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenameDataFilterDialog));
            btnOK = new SimpleButton();
            btnCancel = new SimpleButton();
            lblDescription = new LabelControl();
            txtDescription = new TextEdit();
            errorProvider = new DXErrorProvider(components);
            ((System.ComponentModel.ISupportInitialize)(txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).BeginInit();
            SuspendLayout();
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
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            // 
            // lblDescription
            // 
            resources.ApplyResources(lblDescription, "lblDescription");
            lblDescription.Name = "lblDescription";
            // 
            // txtDescription
            // 
            resources.ApplyResources(txtDescription, "txtDescription");
            txtDescription.Name = "txtDescription";
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // RenameDataFilterDialog
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(txtDescription);
            Controls.Add(lblDescription);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RenameDataFilterDialog";
            ShowInTaskbar = false;
            Load += new EventHandler(RenameDataFilterDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
