/*
 * Lists the groups of a domain and returns the distinguished name of the one picked in GroupDN.
 * The caller sets DomainName, Username and Password before showing the form; Load reads the
 * groups in the background through ADUtilities.GetGroups. OK (or a double-click) only closes the
 * form once a group is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.Properties;
using TrueLastLogon.Tracing;

namespace TrueLastLogon.Dialogs
{
    /// <summary>
    /// Shown as a modal dialog. GroupDN is meaningful only when DialogResult is OK.
    /// </summary>
    public class GroupSelectorDialog : XtraForm
    {
        private IContainer components;
        private LabelControl lblGroups;
        private ListBoxControl lbGroups;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private DXErrorProvider errorProvider;
        private BackgroundWorker bgWorkerRetrieveGroups;

        /// <summary>
        /// Read once, in Load, together with Username and Password. Changing these three after the
        /// form has loaded does not reload the list.
        /// </summary>
        public string DomainName { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// Set only by btnOK_Click once a group is selected. After a cancel or a failed lookup it
        /// keeps whatever value the caller gave it.
        /// </summary>
        public string GroupDN { get; set; }

        public GroupSelectorDialog()
        {
            InitializeComponent();
        }

        private void GroupSelectorDialog_Load(object sender, EventArgs e)
        {
            lbGroups.Items.Clear();
            // The list and OK stay disabled until the worker finishes, so no group can be
            // confirmed before the lookup completes.
            lbGroups.Enabled = btnOK.Enabled = false;
            // RunWorkerAsync takes a single object, so the three values travel as an array. The
            // order here must match the indices read in DoWork.
            bgWorkerRetrieveGroups.RunWorkerAsync(new object[] { DomainName, Username, Password });
        }

        /// <summary>
        /// Runs off the UI thread and touches no controls. An exception from GetGroups is not lost;
        /// it arrives as e.Error in RunWorkerCompleted.
        /// </summary>
        private void bgWorkerRetrieveGroups_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = (object[])e.Argument;
            e.Result = ADUtilities.GetGroups((string)args[0], (string)args[1], (string)args[2]);
        }

        private void bgWorkerRetrieveGroups_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On a failed lookup the error is logged and shown. The dialog then closes without
            // DialogResult being set to OK, so the caller sees no selection.
            if (e.Error != null)
            {
                Logger.Write(e.Error);
                XtraMessageBox.Show(this, e.Error.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }

            // The cast must match the list type GetGroups returns. The ADGroup objects themselves
            // become the items, which lets btnOK_Click cast SelectedItem back and read
            // DistinguishedName.
            lbGroups.Items.AddRange(((List<ADGroup>)e.Result).ToArray());
            lbGroups.Enabled = btnOK.Enabled = true;
        }

        /// <summary>
        /// Also wired to the list's MouseDoubleClick; MouseEventArgs derives from EventArgs, so the
        /// same handler fits. A double-click with nothing selected shows the same error as OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            errorProvider.ClearErrors();

            ADGroup group = lbGroups.SelectedItem as ADGroup;
            // "as" yields null when no item is selected, which is treated as a missing choice.
            if (group == null)
            {
                errorProvider.SetError(lbGroups, Resources.ErrorNoGroupDN);
                return;
            }

            GroupDN = group.DistinguishedName;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GroupSelectorDialog));
            lblGroups = new LabelControl();
            lbGroups = new ListBoxControl();
            btnCancel = new SimpleButton();
            btnOK = new SimpleButton();
            errorProvider = new DXErrorProvider(components);
            bgWorkerRetrieveGroups = new BackgroundWorker();
            ((ISupportInitialize)(lbGroups)).BeginInit();
            ((ISupportInitialize)(errorProvider)).BeginInit();
            SuspendLayout();
            // 
            // lblGroups
            // 
            resources.ApplyResources(lblGroups, "lblGroups");
            lblGroups.Name = "lblGroups";
            // 
            // lbGroups
            // 
            resources.ApplyResources(lbGroups, "lbGroups");
            lbGroups.Name = "lbGroups";
            lbGroups.MouseDoubleClick += new MouseEventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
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
            // bgWorkerRetrieveGroups
            // 
            bgWorkerRetrieveGroups.DoWork += new DoWorkEventHandler(bgWorkerRetrieveGroups_DoWork);
            bgWorkerRetrieveGroups.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorkerRetrieveGroups_RunWorkerCompleted);
            // 
            // GroupSelectorDialog
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(lbGroups);
            Controls.Add(lblGroups);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "GroupSelectorDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += new EventHandler(GroupSelectorDialog_Load);
            ((ISupportInitialize)(lbGroups)).EndInit();
            ((ISupportInitialize)(errorProvider)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
