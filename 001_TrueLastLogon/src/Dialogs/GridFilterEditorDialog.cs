/*
 * Edits a data filter in the filter language that DataFilterParser reads ("[ColumnID] = 'x' And
 * ..."). In Unbound mode the column list comes from UnboundColumns; double-clicking a column adds
 * its [ID] to the text, and picking a saved filter of ColumnsSettings copies its text in. Save As
 * keeps the text as a new saved filter named in RenameDataFilterDialog; Rename and Delete change the
 * picked one; each writes the columns file. OK parses the text and only closes when it parses
 * (blank text means no filter), leaving the result in FilterString.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.Configuration;
using TrueLastLogon.Data.Filtering;
using TrueLastLogon.Helpers;
using TrueLastLogon.Properties;

namespace TrueLastLogon.Dialogs
{
    public class GridFilterEditorDialog : XtraForm
    {
        /// <summary>
        /// Unbound is the only mode, and the one in which Load fills the column list from
        /// UnboundColumns.
        /// </summary>
        public enum GridFilterEditorMode
        {
            Unbound
        }

        private IContainer components;
        private LabelControl lblColumns;
        private ListBoxControl lbColumns;
        private LabelControl lblSavedFilters;
        private ComboBoxEdit cbSavedFilters;
        private LabelControl lblFilter;
        private MemoEdit memoFilter;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private SimpleButton btnSaveFilter;
        private SimpleButton btnRenameFilter;
        private SimpleButton btnDeleteFilter;
        private DXErrorProvider errorProvider;

        #region Properties

        public GridFilterEditorMode Mode { get; set; }

        public List<Column> UnboundColumns { get; set; }

        /// <summary>
        /// Read into the memo when the form loads; after OK it holds the trimmed text, which is
        /// empty when no filter was entered.
        /// </summary>
        public string FilterString { get; set; }

        /// <summary>
        /// Load accepts null here; Save As needs it set, as it adds to its DataFilters list and
        /// saves it.
        /// </summary>
        public ColumnsSettings ColumnsSettings { get; set; }

        #endregion

        public GridFilterEditorDialog()
        {
            InitializeComponent();
        }

        private void GridFilterEditorDialog_Load(object sender, EventArgs e)
        {
            if (Mode == GridFilterEditorMode.Unbound && UnboundColumns != null)
            {
                // The Column objects themselves are listed, so a double-click can read the ID of
                // the selected one.
                lbColumns.Items.AddRange(UnboundColumns.ToArray());
            }
            if (ColumnsSettings != null && ColumnsSettings.DataFilters != null)
            {
                // The combo holds the same DataFilter objects as ColumnsSettings.DataFilters, so a
                // rename through the combo changes the stored filter itself.
                cbSavedFilters.Properties.Items.AddRange(ColumnsSettings.DataFilters);
            }
            memoFilter.Text = FilterString;
        }

        private void lbColumns_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Column column = lbColumns.SelectedItem as Column;
            if (column != null)
            {
                // Appends a space and the bracketed ID; TrimStart drops that space when the memo
                // was empty, so "" becomes "[Name]" while "[A] =" becomes "[A] = [Name]".
                memoFilter.Text = string.Format("{0} [{1}]", memoFilter.Text, column.ID).TrimStart();
            }
        }

        private void cbSavedFilters_EditValueChanged(object sender, EventArgs e)
        {
            DataFilter dataFilter = cbSavedFilters.EditValue as DataFilter;
            if (dataFilter != null)
            {
                // Picking a saved filter replaces whatever text was in the memo; a null value, as
                // after Delete, leaves the memo alone.
                memoFilter.Text = dataFilter.FilterString;
            }
        }

        /// <summary>
        /// CriteriaOperator.Parse only checks the syntax here; its result is thrown away and any
        /// exception counts as invalid, while whitespace-only text counts as no filter.
        /// </summary>
        private bool IsFilterValid()
        {
            errorProvider.ClearErrors();

            if (memoFilter.Text.Trim() != string.Empty)
            {
                try
                {
                    CriteriaOperator.Parse(memoFilter.Text);
                }
                catch (Exception)
                {
                    errorProvider.SetError(memoFilter, Resources.ErrorInvalidDataFilter);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The rename dialog is filled with the filter's ID and description; on OK only the
        /// description is copied back. False means it was cancelled and the caller changes nothing.
        /// </summary>
        private bool RenameFilter(DataFilter dataFilter)
        {
            RenameDataFilterDialog renameDialog = new RenameDataFilterDialog(ColumnsSettings)
            {
                FilterID = dataFilter.ID,
                FilterDescription = dataFilter.Description
            };
            if (renameDialog.ShowDialog(this) != DialogResult.OK)
            {
                return false;
            }
            dataFilter.Description = renameDialog.FilterDescription;
            return true;
        }

        private void SaveDataFilters()
        {
            try
            {
                // The whole ColumnsSettings is written to the file named in the settings, resolved
                // relative to the assembly; on failure an error is shown and the change stays in
                // memory only.
                ColumnsSettings.Save(Utilities.GetFullPathRelativeToAssembly(Settings.Default.ColumnsSettingsFilePath));
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSaveFilter_Click(object sender, EventArgs e)
        {
            DataFilter dataFilter = new DataFilter { FilterString = memoFilter.Text.Trim() };
            // The && checks the text before the naming dialog opens, so invalid text is never
            // asked for a name.
            if (IsFilterValid() && RenameFilter(dataFilter))
            {
                // The filter goes into the settings and the file before the combo; selecting it
                // then fires EditValueChanged, which puts its trimmed text back in the memo.
                ColumnsSettings.DataFilters.Add(dataFilter);
                SaveDataFilters();
                cbSavedFilters.Properties.Items.Add(dataFilter);
                cbSavedFilters.EditValue = dataFilter;
            }
        }

        private void btnRenameFilter_Click(object sender, EventArgs e)
        {
            DataFilter dataFilter = cbSavedFilters.EditValue as DataFilter;
            if (dataFilter != null && RenameFilter(dataFilter))
            {
                SaveDataFilters();
                // Removing and reinserting the same object at its own index refreshes its entry in
                // the list after the rename.
                int index = cbSavedFilters.Properties.Items.IndexOf(dataFilter);
                cbSavedFilters.Properties.Items.RemoveAt(index);
                cbSavedFilters.Properties.Items.Insert(index, dataFilter);
                cbSavedFilters.EditValue = dataFilter;
            }
        }

        private void btnDeleteFilter_Click(object sender, EventArgs e)
        {
            DataFilter dataFilter = cbSavedFilters.EditValue as DataFilter;
            if (dataFilter != null && XtraMessageBox.Show(this, Resources.ConfirmDeleteFilter, Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ColumnsSettings.DataFilters.Remove(dataFilter);
                SaveDataFilters();
                cbSavedFilters.Properties.Items.Remove(dataFilter);
                // Clearing the selection keeps the deleted filter's text in the memo, as the
                // change handler ignores null.
                cbSavedFilters.EditValue = null;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!IsFilterValid())
            {
                return;
            }

            // Trimmed, as on Save As; blank text leaves FilterString empty, meaning no filter.
            FilterString = memoFilter.Text.Trim();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GridFilterEditorDialog));
            lblColumns = new LabelControl();
            lbColumns = new ListBoxControl();
            lblSavedFilters = new LabelControl();
            cbSavedFilters = new ComboBoxEdit();
            lblFilter = new LabelControl();
            memoFilter = new MemoEdit();
            btnOK = new SimpleButton();
            btnCancel = new SimpleButton();
            btnSaveFilter = new SimpleButton();
            btnRenameFilter = new SimpleButton();
            btnDeleteFilter = new SimpleButton();
            errorProvider = new DXErrorProvider(components);
            ((ISupportInitialize)(lbColumns)).BeginInit();
            ((ISupportInitialize)(cbSavedFilters.Properties)).BeginInit();
            ((ISupportInitialize)(memoFilter.Properties)).BeginInit();
            ((ISupportInitialize)(errorProvider)).BeginInit();
            SuspendLayout();
            // 
            // lblColumns
            // 
            resources.ApplyResources(lblColumns, "lblColumns");
            lblColumns.Name = "lblColumns";
            // 
            // lbColumns
            // 
            resources.ApplyResources(lbColumns, "lbColumns");
            lbColumns.Name = "lbColumns";
            lbColumns.MouseDoubleClick += new MouseEventHandler(lbColumns_MouseDoubleClick);
            // 
            // lblSavedFilters
            // 
            resources.ApplyResources(lblSavedFilters, "lblSavedFilters");
            lblSavedFilters.Name = "lblSavedFilters";
            // 
            // cbSavedFilters
            // 
            resources.ApplyResources(cbSavedFilters, "cbSavedFilters");
            cbSavedFilters.Name = "cbSavedFilters";
            cbSavedFilters.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbSavedFilters.EditValueChanged += new EventHandler(cbSavedFilters_EditValueChanged);
            // 
            // lblFilter
            // 
            resources.ApplyResources(lblFilter, "lblFilter");
            lblFilter.Name = "lblFilter";
            // 
            // memoFilter
            // 
            resources.ApplyResources(memoFilter, "memoFilter");
            memoFilter.Name = "memoFilter";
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
            // btnSaveFilter
            // 
            resources.ApplyResources(btnSaveFilter, "btnSaveFilter");
            btnSaveFilter.Name = "btnSaveFilter";
            btnSaveFilter.Click += new EventHandler(btnSaveFilter_Click);
            // 
            // btnRenameFilter
            // 
            resources.ApplyResources(btnRenameFilter, "btnRenameFilter");
            btnRenameFilter.Name = "btnRenameFilter";
            btnRenameFilter.Click += new EventHandler(btnRenameFilter_Click);
            // 
            // btnDeleteFilter
            // 
            resources.ApplyResources(btnDeleteFilter, "btnDeleteFilter");
            btnDeleteFilter.Name = "btnDeleteFilter";
            btnDeleteFilter.Click += new EventHandler(btnDeleteFilter_Click);
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // GridFilterEditorDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(btnDeleteFilter);
            Controls.Add(btnRenameFilter);
            Controls.Add(btnSaveFilter);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(memoFilter);
            Controls.Add(lblFilter);
            Controls.Add(cbSavedFilters);
            Controls.Add(lblSavedFilters);
            Controls.Add(lbColumns);
            Controls.Add(lblColumns);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "GridFilterEditorDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += new EventHandler(GridFilterEditorDialog_Load);
            ((ISupportInitialize)(lbColumns)).EndInit();
            ((ISupportInitialize)(cbSavedFilters.Properties)).EndInit();
            ((ISupportInitialize)(memoFilter.Properties)).EndInit();
            ((ISupportInitialize)(errorProvider)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
