using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.Configuration;
using TrueLastLogon.Helpers;
using TrueLastLogon.Properties;
using System.Xml.Linq;
using TrueLastLogon.Security;
using DevExpress.XtraEditors.ViewInfo;

namespace TrueLastLogon.Dialogs
{
    public partial class ColumnSelectorDialog : XtraForm
    {
        private readonly ColumnsSettings _columnsSettings;
        private List<Column> _selectedColumns;
        /// <summary>
        /// Gets or sets the columns selected by user.
        /// </summary>
        /// <value>The columns.</value>
        public List<Column> SelectedColumns
        {
            get
            {
                return _selectedColumns;
            }
            set
            {
                _selectedColumns = value;
                SelectColumns(_selectedColumns);
            }
        }

        private PresetColumnList _selectedPresetColumnList;
        /// <summary>
        /// Gets or sets the selected preset column list.
        /// </summary>
        /// <value>The selected preset column list.</value>
        public PresetColumnList SelectedPresetColumnList
        {
            get
            {
                return _selectedPresetColumnList;
            }
            set
            {
                _selectedPresetColumnList = value;
                if (_selectedPresetColumnList != null)
                    cbPresets.SelectedItem = _selectedPresetColumnList;
                else
                    cbPresets.SelectedItem = Resources.Custom;
            }
        }

        private readonly bool _canEditColumnsAndPresets;

        private ListBoxControl _lastRightClickedList;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnSelectorDialog"/> class.
        /// </summary>
        /// <param name="columnsSettings">The columns settings.</param>
        public ColumnSelectorDialog(ColumnsSettings columnsSettings)
        {
            _columnsSettings = columnsSettings;
            _canEditColumnsAndPresets = SecurityUtils.CheckWritePermission(Utilities.GetFullPathRelativeToAssembly(Settings.Default.ColumnsSettingsFilePath)) &&
                SecurityUtils.CheckWritePermission(Utilities.GetFullPathRelativeToAssembly(Settings.Default.SchedulerSettingsFilePath));
            InitializeComponent();
            cbPresets.Properties.Items.AddRange(_columnsSettings.PresetColumnLists);
            cbPresets.Properties.Items.Add(Resources.Custom);
            cbPresets.SelectedIndex = 0;
        }

        /// <summary>
        /// Handles the Load event of the ColumnSelectorDialog control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ColumnSelectorDialog_Load(object sender, System.EventArgs e)
        {
            if (!_canEditColumnsAndPresets)
            {
                btnAddColumn.Enabled = btnImportColumns.Enabled = btnSavePreset.Enabled = btnDeletePreset.Enabled = btnRenamePreset.Enabled = false;
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cbPresets control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cbPresets_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cbPresets.SelectedItem is PresetColumnList)
            {
                PresetColumnList presetList = (PresetColumnList)cbPresets.SelectedItem;
                List<Column> columns = _columnsSettings.GetColumnsByIDs(presetList.ColumnIDs);
                SelectColumns(columns);
                btnRenamePreset.Enabled = btnDeletePreset.Enabled = _canEditColumnsAndPresets;
            }
            else
            {
                btnRenamePreset.Enabled = btnDeletePreset.Enabled = false;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnSelect control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnSelect_Click(object sender, System.EventArgs e)
        {
            MoveColumns(lbAllColumns, lbSelectedColumns);
            cbPresets.SelectedItem = Resources.Custom;
        }

        /// <summary>
        /// Handles the Click event of the btnUnselect control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnUnselect_Click(object sender, System.EventArgs e)
        {
            MoveColumns(lbSelectedColumns, lbAllColumns);
            cbPresets.SelectedItem = Resources.Custom;
        }

        /// <summary>
        /// Handles the Click event of the btnUp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            ReorderSelectedColumns(true);
            cbPresets.SelectedItem = Resources.Custom;
        }

        /// <summary>
        /// Handles the Click event of the btnDown control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnDown_Click(object sender, EventArgs e)
        {
            ReorderSelectedColumns(false);
            cbPresets.SelectedItem = Resources.Custom;
        }

        /// <summary>
        /// Handles the SelectedValueChanged event of the lbAllColumns control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void lbAllColumns_SelectedValueChanged(object sender, System.EventArgs e)
        {
            btnSelect.Enabled = lbAllColumns.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Handles the SelectedValueChanged event of the lbSelectedColumns control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void lbSelectedColumns_SelectedValueChanged(object sender, System.EventArgs e)
        {
            btnUp.Enabled = btnDown.Enabled = btnUnselect.Enabled = lbSelectedColumns.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Handles the Click event of the btnOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            _selectedColumns = getSelectedColumns();
            if (cbPresets.SelectedItem is PresetColumnList)
                _selectedPresetColumnList = (PresetColumnList)cbPresets.SelectedItem;
            else
                _selectedPresetColumnList = null;
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            SelectColumns(_selectedColumns);
        }

        /// <summary>
        /// Selects the columns.
        /// </summary>
        /// <param name="selectedColumns">The selected columns.</param>
        private void SelectColumns(List<Column> selectedColumns)
        {
            lbAllColumns.BeginUpdate();
            lbSelectedColumns.BeginUpdate();
            lbAllColumns.Items.Clear();
            lbSelectedColumns.Items.Clear();
            if (selectedColumns != null)
            {
                foreach (Column column in selectedColumns)
                {
                    lbSelectedColumns.Items.Add(column);
                }

                foreach (Column column in _columnsSettings.Columns)
                {
                    if (!selectedColumns.Contains(column))
                        lbAllColumns.Items.Add(column);
                }
            }
            else
            {
                lbAllColumns.Items.AddRange(_columnsSettings.Columns.ToArray());
            }
            lbSelectedColumns.UnSelectAll();
            lbAllColumns.UnSelectAll();
            lbAllColumns.EndUpdate();
            lbSelectedColumns.EndUpdate();

            btnSelect.Enabled = btnUnselect.Enabled = btnUp.Enabled = btnDown.Enabled = false;
            btnOK.Enabled = lbSelectedColumns.Items.Count > 0;
            btnSavePreset.Enabled = lbSelectedColumns.Items.Count > 0 && _canEditColumnsAndPresets;
        }

        /// <summary>
        /// Moves the columns.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        private void MoveColumns(ListBoxControl source, ListBoxControl destination)
        {
            source.BeginUpdate();
            destination.BeginUpdate();
            List<Column> movedColumns = new List<Column>();
            foreach (Column column in source.SelectedItems)
            {
                movedColumns.Add(column);
            }
            destination.UnSelectAll();
            foreach (Column column in movedColumns)
            {
                source.Items.Remove(column);
                destination.Items.Add(column);
                destination.SetSelected(destination.Items.IndexOf(column), true);
            }
            if (movedColumns.Count > 0)
                destination.MakeItemVisible(destination.Items.IndexOf(movedColumns[0]));
            source.UnSelectAll();
            source.EndUpdate();
            destination.EndUpdate();
            btnOK.Enabled = lbSelectedColumns.Items.Count > 0;
            btnSavePreset.Enabled = lbSelectedColumns.Items.Count > 0 && _canEditColumnsAndPresets;
        }

        /// <summary>
        /// Reorders the selected columns.
        /// </summary>
        /// <param name="up">if set to <c>true</c> [up].</param>
        private void ReorderSelectedColumns(bool up)
        {
            if (lbSelectedColumns.SelectedItems.Count == 0)
                return;

            int minSelectedIndex = lbSelectedColumns.SelectedIndices.Min();
            int maxSelectedIndex = lbSelectedColumns.SelectedIndices.Max();

            if ((minSelectedIndex == 0 && up) ||
                (maxSelectedIndex == lbSelectedColumns.ItemCount - 1 && !up))
                return;

            lbSelectedColumns.BeginUpdate();

            List<Column> selectedColumns = new List<Column>();
            foreach (Column column in lbSelectedColumns.SelectedItems)
            {
                selectedColumns.Add(column);
            }

            for (int i = selectedColumns.Count - 1; i >= 0; i--)
            {
                Column column = selectedColumns[up ? i : selectedColumns.Count - 1 - i];
                lbSelectedColumns.Items.Remove(column);
                int newIndex = 0;
                if (up)
                {
                    newIndex = minSelectedIndex - 1;
                }
                else
                {
                    newIndex = maxSelectedIndex + 1;
                }
                lbSelectedColumns.Items.Insert(newIndex, column);
            }
            lbSelectedColumns.UnSelectAll();
            foreach (Column column in selectedColumns)
            {
                lbSelectedColumns.SetSelected(lbSelectedColumns.Items.IndexOf(column), true);
            }
            lbSelectedColumns.EndUpdate();
        }

        /// <summary>
        /// Gets the selected columns.
        /// </summary>
        /// <returns></returns>
        private List<Column> getSelectedColumns()
        {
            List<Column> selectedColumns = new List<Column>();
            foreach (Column column in lbSelectedColumns.Items)
            {
                selectedColumns.Add(column);
            }
            return selectedColumns;
        }

        /// <summary>
        /// Handles the Click event of the btnAddColumn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnAddColumn_Click(object sender, System.EventArgs e)
        {
            ColumnEditorDialog columnEditor = new ColumnEditorDialog(_columnsSettings, ColumnEditorDialog.FormMode.Add);
            if (columnEditor.ShowDialog(this) == DialogResult.OK)
            {
                _columnsSettings.Columns.Add(columnEditor.Column);
                _columnsSettings.Save(Utilities.GetFullPathRelativeToAssembly(Settings.Default.ColumnsSettingsFilePath));
                lbAllColumns.Items.Add(columnEditor.Column);
                lbAllColumns.SelectedItem = columnEditor.Column;
                lbAllColumns.MakeItemVisible(lbAllColumns.SelectedIndex);
            }
        }

        /// <summary>
        /// Handles the MouseDoubleClick event of the lbColumns control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void lbColumns_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!_canEditColumnsAndPresets)
                return;

            if (e.Button == MouseButtons.Left)
            {
                ListBoxControl list = sender as ListBoxControl;
                if ((list.GetViewInfo() as BaseListBoxViewInfo).GetItemInfoByPoint(e.Location) != null)
                {
                    editSelectedColumn(list);
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the btnImportColumns control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnImportColumns_Click(object sender, System.EventArgs e)
        {
            ImportColumnsDialog importColumnsDialog = new ImportColumnsDialog(_columnsSettings);
            if (importColumnsDialog.ShowDialog(this) == DialogResult.OK)
            {
                _columnsSettings.Columns.AddRange(importColumnsDialog.SelectedColumns);
                _columnsSettings.Save(Utilities.GetFullPathRelativeToAssembly(Settings.Default.ColumnsSettingsFilePath));
                lbAllColumns.BeginUpdate();
                lbAllColumns.UnSelectAll();
                lbAllColumns.Items.AddRange(importColumnsDialog.SelectedColumns.ToArray());
                foreach (Column column in importColumnsDialog.SelectedColumns)
                {
                    lbAllColumns.SetSelected(lbAllColumns.Items.IndexOf(column), true);
                }
                if (importColumnsDialog.SelectedColumns.Count > 0)
                    lbAllColumns.MakeItemVisible(lbAllColumns.Items.IndexOf(importColumnsDialog.SelectedColumns[0]));
                lbAllColumns.EndUpdate();
            }
        }

        /// <summary>
        /// Handles the MouseDown event of the lbColumns control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void lbColumns_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ListBoxControl list = sender as ListBoxControl;
                BaseListBoxViewInfo.ItemInfo itemInfo = (list.GetViewInfo() as BaseListBoxViewInfo).GetItemInfoByPoint(e.Location);
                if (itemInfo != null)
                {
                    list.SelectedIndex = itemInfo.Index;
                    _lastRightClickedList = list;
                }
                else
                {
                    _lastRightClickedList = null;
                }
            }
        }

        /// <summary>
        /// Handles the BeforePopup event of the popupMenu control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void popupMenu_BeforePopup(object sender, CancelEventArgs e)
        {
            if (!_canEditColumnsAndPresets || _lastRightClickedList == null)
                e.Cancel = true;
        }

        /// <summary>
        /// Handles the ItemClick event of the contextItemDelete control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
        private void contextItemDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_lastRightClickedList != null)
                deleteSelectedColumn(_lastRightClickedList);
        }

        /// <summary>
        /// Handles the ItemClick event of the contextItemEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
        private void contextItemEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_lastRightClickedList != null)
                editSelectedColumn(_lastRightClickedList);
        }

        /// <summary>
        /// Edits the selected column.
        /// </summary>
        /// <param name="list">The list control.</param>
        private void editSelectedColumn(ListBoxControl list)
        {
            try
            {
                ColumnEditorDialog columnEditor = new ColumnEditorDialog(_columnsSettings, ColumnEditorDialog.FormMode.Edit);
                columnEditor.Column = (Column)list.SelectedValue;
                if (columnEditor.ShowDialog(this) == DialogResult.OK)
                {
                    // Update columns settings
                    Column oldColumn = (Column)list.SelectedValue;
                    Column newColumn = columnEditor.Column;
                    int index = _columnsSettings.Columns.IndexOf(oldColumn); 
                    _columnsSettings.Columns.RemoveAt(index);
                    _columnsSettings.Columns.Insert(index, newColumn);

                    // Update preset lists
                    foreach (PresetColumnList presetList in _columnsSettings.PresetColumnLists)
                    {
                        string[] columnIDs = presetList.ColumnIDs.Split(new char[] { ',' });
                        for (int i = 0; i < columnIDs.Length; i++)
                        {
                            if (columnIDs[i].Trim().ToUpper() == oldColumn.ID.Trim().ToUpper())
                                columnIDs[i] = newColumn.ID;
                        }
                        presetList.ColumnIDs = string.Join(",", columnIDs);
                    }

                    _columnsSettings.Save(Utilities.GetFullPathRelativeToAssembly(Settings.Default.ColumnsSettingsFilePath));

                    // Update schedules
                    SchedulerSettings schedulerSettings = SchedulerSettings.Load(Utilities.GetFullPathRelativeToAssembly(Settings.Default.SchedulerSettingsFilePath));
                    foreach (TrueLastLogon.Scheduling.Schedule schedule in schedulerSettings.Schedules)
                    {
                        string[] columnIDs = schedule.Query.ColumnsIDs.Split(new char[] { ',' });
                        for (int i = 0; i < columnIDs.Length; i++)
                        {
                            if (columnIDs[i].Trim().ToUpper() == oldColumn.ID.Trim().ToUpper())
                                columnIDs[i] = newColumn.ID;
                        }
                        schedule.Query.ColumnsIDs = string.Join(",", columnIDs);
                    }

                    schedulerSettings.Save(Utilities.GetFullPathRelativeToAssembly(Settings.Default.SchedulerSettingsFilePath));

                    int listIndex = list.Items.IndexOf(oldColumn);
                    list.Items.Remove(oldColumn);
                    list.Items.Insert(listIndex, newColumn);
                    list.SelectedIndex = list.Items.IndexOf(newColumn);
                    
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes the selected column.
        /// </summary>
        /// <param name="list">The list control.</param>
        private void deleteSelectedColumn(ListBoxControl list)
        {
            if (XtraMessageBox.Show(this, Resources.ConfirmDeleteColumn, Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    Column column = (Column)list.SelectedValue;
                    _columnsSettings.Columns.Remove(column);

                    // Update preset lists
                    foreach (PresetColumnList presetList in _columnsSettings.PresetColumnLists)
                    {
                        List<string> columnIDs = presetList.ColumnIDs.Split(new char[] { ',' }).ToList();
                        columnIDs.RemoveAll(x => x.Trim().ToUpper() == column.ID.Trim().ToUpper());
                        presetList.ColumnIDs = string.Join(",", columnIDs.ToArray());
                    }

                    _columnsSettings.Save(Utilities.GetFullPathRelativeToAssembly(Settings.Default.ColumnsSettingsFilePath));

                    // Update schedules
                    SchedulerSettings schedulerSettings = SchedulerSettings.Load(Utilities.GetFullPathRelativeToAssembly(Settings.Default.SchedulerSettingsFilePath));
                    foreach (TrueLastLogon.Scheduling.Schedule schedule in schedulerSettings.Schedules)
                    {
                        List<string> columnIDs = schedule.Query.ColumnsIDs.Split(new char[] { ',' }).ToList();
                        columnIDs.RemoveAll(x => x.Trim().ToUpper() == column.ID.Trim().ToUpper());
                        schedule.Query.ColumnsIDs = string.Join(",", columnIDs.ToArray());
                    }

                    schedulerSettings.Save(Utilities.GetFullPathRelativeToAssembly(Settings.Default.SchedulerSettingsFilePath));

                    list.Items.Remove(column);
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(this, ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnDeletePreset_Click(object sender, System.EventArgs e)
        {
            if (XtraMessageBox.Show(this, Resources.ConfirmDeletePreset, Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    _columnsSettings.PresetColumnLists.RemoveAll(p => p.ID.Trim().ToUpper() == ((PresetColumnList)cbPresets.SelectedItem).ID.Trim().ToUpper());
                    _columnsSettings.Save(Utilities.GetFullPathRelativeToAssembly(Settings.Default.ColumnsSettingsFilePath));
                    cbPresets.Properties.Items.Remove(cbPresets.SelectedItem);
                    cbPresets.SelectedItem = Resources.Custom;
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(this, ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnRenamePreset_Click(object sender, System.EventArgs e)
        {
            try
            {
                RenamePresetDialog renamePresetDialog = new RenamePresetDialog(_columnsSettings);
                PresetColumnList selectedPresetList = (PresetColumnList)cbPresets.SelectedItem;
                renamePresetDialog.PresetID = selectedPresetList.ID;
                renamePresetDialog.PresetName = selectedPresetList.Name;
                renamePresetDialog.IsDefaultPreset = selectedPresetList.IsDefault;
                if (renamePresetDialog.ShowDialog(this) == DialogResult.OK)
                {
                    selectedPresetList.ID = renamePresetDialog.PresetID;
                    selectedPresetList.Name = renamePresetDialog.PresetName;
                    if (renamePresetDialog.IsDefaultPreset)
                    {
                        // clear default for the other preset lists
                        foreach (PresetColumnList presetList in _columnsSettings.PresetColumnLists)
                        {
                            presetList.IsDefault = false;
                        }
                    }
                    selectedPresetList.IsDefault = renamePresetDialog.IsDefaultPreset;
                    _columnsSettings.Save(Utilities.GetFullPathRelativeToAssembly(Settings.Default.ColumnsSettingsFilePath));
                    int selectedPresetIndex = cbPresets.Properties.Items.IndexOf(selectedPresetList);
                    cbPresets.Properties.Items.RemoveAt(selectedPresetIndex);
                    cbPresets.Properties.Items.Insert(selectedPresetIndex, selectedPresetList);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSavePreset_Click(object sender, System.EventArgs e)
        {
            try
            {
                SavePresetDialog savePresetDialog = new SavePresetDialog(_columnsSettings);
                if (savePresetDialog.ShowDialog(this) == DialogResult.OK)
                {
                    string columnIDs = ColumnsSettings.GetColumnsIDs(getSelectedColumns());

                    if (savePresetDialog.Method == SavePresetDialog.SaveMethodType.CreateNew)
                    {
                        // Save as new preset
                        PresetColumnList newPreset = new PresetColumnList();
                        newPreset.ID = savePresetDialog.NewPresetID;
                        newPreset.Name = savePresetDialog.NewPresetName;
                        newPreset.ColumnIDs = columnIDs;
                        if (savePresetDialog.NewPresetIsDefault)
                        {
                            // clear default for the other preset lists
                            foreach (PresetColumnList presetList in _columnsSettings.PresetColumnLists)
                            {
                                presetList.IsDefault = false;
                            }
                        }
                        newPreset.IsDefault = savePresetDialog.NewPresetIsDefault;
                        _columnsSettings.PresetColumnLists.Add(newPreset);
                        _columnsSettings.Save(Utilities.GetFullPathRelativeToAssembly(Settings.Default.ColumnsSettingsFilePath));
                        cbPresets.Properties.Items.Insert(cbPresets.Properties.Items.Count - 1, newPreset);
                        cbPresets.SelectedItem = newPreset;
                    }
                    else
                    {
                        // Overwritting preset
                        PresetColumnList selectedPresetColumnList = _columnsSettings.PresetColumnLists.Single(p => p.ID.Trim().ToUpper() == savePresetDialog.OverwritePresetID.Trim().ToUpper());
                        selectedPresetColumnList.ColumnIDs = columnIDs;
                        _columnsSettings.Save(Utilities.GetFullPathRelativeToAssembly(Settings.Default.ColumnsSettingsFilePath));
                        cbPresets.SelectedItem = selectedPresetColumnList;
                    }
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
