/*
 * Takes a licence signature, stores it through Utilities.Signature and checks it with
 * Utilities.IsLicensedVersion, which sets Utilities.IsFullVersion. The main window's caption
 * follows the outcome (product name, or its trial name), and a refused signature leaves the
 * program in trial mode, capped at Utilities.TrialLimit objects, with a message saying so.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TrueLastLogon.Forms;
using TrueLastLogon.Helpers;
using TrueLastLogon.Properties;

namespace TrueLastLogon.Dialogs
{
    /// <summary>
    /// Stays open after a refused signature so the user can edit it and try again; Cancel closes
    /// it.
    /// </summary>
    public class LicenseDialog : XtraForm
    {
        /// <summary>
        /// The main window, whose caption is changed to match the licence outcome.
        /// </summary>
        private readonly FrmMain _main;

        private IContainer components;
        private LabelControl lblSignature;
        private MemoEdit memoSignature;
        private SimpleButton btnActivate;
        private SimpleButton btnCancel;

        public LicenseDialog(FrmMain main)
        {
            _main = main;
            InitializeComponent();
        }

        private void LicenseDialog_Load(object sender, EventArgs e)
        {
            // Prefills the box with the signature currently stored, so an existing licence can be
            // viewed or replaced.
            memoSignature.Text = Utilities.Signature;
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            // The trimmed signature is stored before IsLicensedVersion is called with no argument.
            // A refused signature stays stored as well.
            Utilities.Signature = memoSignature.Text.Trim();
            Utilities.IsFullVersion = Utilities.IsLicensedVersion();
            // The caption is updated on both outcomes, so a refused signature switches a full
            // version back to the trial caption at once.
            _main.Text = Utilities.IsFullVersion ? Resources.ProductName : Resources.ProductTrialName;

            if (Utilities.IsFullVersion)
            {
                XtraMessageBox.Show(this, Resources.LicenseActivated, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // TrialLimit fills the placeholder in the message format. The dialog is not closed
                // and DialogResult is not set.
                XtraMessageBox.Show(this, string.Format(Resources.ErrorInvalidLicense, Utilities.TrialLimit), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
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
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LicenseDialog));
            lblSignature = new LabelControl();
            memoSignature = new MemoEdit();
            btnActivate = new SimpleButton();
            btnCancel = new SimpleButton();
            ((ISupportInitialize)(memoSignature.Properties)).BeginInit();
            SuspendLayout();
            // 
            // lblSignature
            // 
            resources.ApplyResources(lblSignature, "lblSignature");
            lblSignature.Name = "lblSignature";
            // 
            // memoSignature
            // 
            resources.ApplyResources(memoSignature, "memoSignature");
            memoSignature.Name = "memoSignature";
            // 
            // btnActivate
            // 
            resources.ApplyResources(btnActivate, "btnActivate");
            btnActivate.Name = "btnActivate";
            btnActivate.Click += new EventHandler(btnActivate_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            // 
            // LicenseDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(btnCancel);
            Controls.Add(btnActivate);
            Controls.Add(memoSignature);
            Controls.Add(lblSignature);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LicenseDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += new EventHandler(LicenseDialog_Load);
            ((ISupportInitialize)(memoSignature.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
