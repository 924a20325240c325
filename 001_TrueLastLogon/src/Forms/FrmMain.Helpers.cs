/*
 * Backs up and restores the columns and scheduler settings files as one XML document, and holds
 * the main form's helpers for the toolbar toggles, grid columns, history lists, export encoding
 * and report tabs. The grid helpers share form state: _selectedColumns drives UpdateGridColumns,
 * _dataTable feeds the report grids that CreateTabPerReport builds and BindDataToGrid binds, and
 * GridRowCountChanged records the grid in _activeTabGrid and points printing at it.
 * GetDataViewFromGrid turns the grid's selection, filter and sort into a DataView for export.
 * ShowReportData locks the toolbar and hands the report and credentials to a background worker.
 */
#region Namespaces

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.Data.Filtering;
using TrueLastLogon.Dialogs;
using TrueLastLogon.Exporting;
using TrueLastLogon.Helpers;
using TrueLastLogon.Properties;
using TrueLastLogon.Reporting;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using DevExpress.XtraTab;
using System.Xml.Linq;
using Microsoft.Win32;
#endregion

namespace TrueLastLogon.Forms
{
    public partial class FrmMain : RibbonForm
    {
        #region Toolbar Events

        /// <summary>
        /// Writes one XML file whose root, ConfigBackup, holds the root elements of the columns and
        /// scheduler settings files side by side; btnRestore_ItemClick later finds them again by
        /// element name. Any load, dialog or save failure is shown in an error box instead of
        /// propagating.
        /// </summary>
        private void btnBackup_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string columnsSettingsFilepath = TrueLastLogon.Helpers.Utilities.GetFullPathRelativeToAssembly(Settings.Default.ColumnsSettingsFilePath);
                string schedulerSettingsFilepath = TrueLastLogon.Helpers.Utilities.GetFullPathRelativeToAssembly(Settings.Default.SchedulerSettingsFilePath);

                // Both settings files are read before the save dialog opens, so a missing or
                // malformed file is reported without asking for a target.
                XDocument columnsSettingsDocument = XDocument.Load(columnsSettingsFilepath);
                XDocument schedulerSettingsDocument = XDocument.Load(schedulerSettingsFilepath);

                XDocument backupDocument = new XDocument(new XElement("ConfigBackup", columnsSettingsDocument.Root, schedulerSettingsDocument.Root));

                saveFileDialog.Filter = "Xml Files|*.xml";
                saveFileDialog.FileName = "TrueLastLogonConfigBackup";
                DialogResult dialogResult = saveFileDialog.ShowDialog();
                // Any result other than OK, such as Cancel, ends here with nothing written.
                if (!dialogResult.Equals(DialogResult.OK))
                {
                    return;
                }

                string targetFilePath = saveFileDialog.FileName;
                backupDocument.Save(targetFilePath);
                string successMsg = string.Format(TrueLastLogon.Properties.Resources.SuccessfulBackup, Path.GetFileName(targetFilePath));
                XtraMessageBox.Show(this, successMsg, Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exc)
            {
                XtraMessageBox.Show(this, exc.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Overwrites both settings files from a backup made by btnBackup_ItemClick. Each part is
        /// found with Descendants, so the first ColumnsSettings and the first SchedulerSettings
        /// element at any depth are the ones used.
        /// </summary>
        private void btnRestore_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string backupConfigSettingsFilepath = null;

                DialogResult dialogResult = openFileDialog.ShowDialog();
                if (dialogResult.Equals(DialogResult.OK))
                {
                    backupConfigSettingsFilepath = openFileDialog.FileName;
                }

                // When the dialog is cancelled the path stays null; File.Exists returns false for
                // null, so the method returns without a message.
                if (!File.Exists(backupConfigSettingsFilepath))
                {
                    return;
                }

                string columnsSettingsFilepath = TrueLastLogon.Helpers.Utilities.GetFullPathRelativeToAssembly(Settings.Default.ColumnsSettingsFilePath);
                string schedulerSettingsFilepath = TrueLastLogon.Helpers.Utilities.GetFullPathRelativeToAssembly(Settings.Default.SchedulerSettingsFilePath);

                XDocument backupConfigDocument = XDocument.Load(backupConfigSettingsFilepath);

                // First throws when the backup has no ColumnsSettings element, and the catch below
                // turns that into an error box before any file is written.
                XElement backupColumnsSettingElement = backupConfigDocument.Descendants("ColumnsSettings").First();
                // The XElement copy constructor makes a detached deep copy, so it can become the
                // root of a new document and be written as a standalone settings file.
                XDocument columnsSettingsDocument = new XDocument(new XElement(backupColumnsSettingElement));
                columnsSettingsDocument.Save(columnsSettingsFilepath);

                // The columns file is already saved by this point, so a backup without
                // SchedulerSettings still replaces the columns settings before the error is shown.
                XElement backupSchedulerSettingElement = backupConfigDocument.Descendants("SchedulerSettings").First();
                XDocument schedulerSettingsDocument = new XDocument(new XElement(backupSchedulerSettingElement));
                schedulerSettingsDocument.Save(schedulerSettingsFilepath);

                XtraMessageBox.Show(this, Properties.Resources.SuccessfulRestore, Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exc)
            {
                XtraMessageBox.Show(this, exc.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Toolbar Methods

        /// <summary>
        /// Shows the preset that matches the chosen columns, or the Custom entry when preset is
        /// null. The change handler is detached around the assignment because
        /// beiPresets_EditValueChanged would otherwise reload the columns for a preset or open the
        /// column selector for Custom.
        /// </summary>
        private void SetPresetInDropDown(TrueLastLogon.ActiveDirectory.Columns.PresetColumnList preset)
        {
            beiPresets.EditValueChanged -= new EventHandler(beiPresets_EditValueChanged);

            if (preset != null)
            {
                beiPresets.EditValue = preset;
            }
            else
            {
                beiPresets.EditValue = Properties.Resources.Custom;
            }

            beiPresets.EditValueChanged += new EventHandler(beiPresets_EditValueChanged);
        }

        /// <summary>
        /// Each toggle reflects one flag of objectClass: the masked value is nonzero only when that
        /// flag is set. Example: Users | Computers presses both buttons; Users alone releases
        /// Computers.
        /// </summary>
        private void SetSelectedObjectClasses(ObjectClass objectClass)
        {
            btnObjectsUsers.Down = Convert.ToBoolean(ObjectClass.Users & objectClass);
            btnObjectsComputers.Down = Convert.ToBoolean(ObjectClass.Computers & objectClass);
        }

        private ObjectClass GetSelectedObjectClasses()
        {
            // Starts with no flags, so with neither button down the result is 0, which
            // btnStart_ItemClick rejects as no object class chosen.
            ObjectClass selectedObjects = 0;
            if (btnObjectsUsers.Down)
            {
                selectedObjects |= ObjectClass.Users;
            }

            if (btnObjectsComputers.Down)
            {
                selectedObjects |= ObjectClass.Computers;
            }

            return selectedObjects;
        }

        #endregion

        #region Form Methods

        /// <summary>
        /// Rebuilds the result grid's columns from _selectedColumns in list order, each visible at
        /// its list index. FieldName is the column ID, which is how each grid column finds its
        /// field in the bound DataTable.
        /// </summary>
        private void UpdateGridColumns()
        {
            gvResults.Columns.Clear();

            for (int i = 0; i < _selectedColumns.Count; i++)
            {
                Column currentColumn = _selectedColumns[i];

                GridColumn gridColumn = new GridColumn()
                {
                    Caption = currentColumn.HeaderText,
                    FieldName = currentColumn.ID,
                    Visible = true,
                    Width = Settings.Default.DefaultColumnWidth,
                    VisibleIndex = i,
                };
                // The auto-filter row matches by substring, so typing part of a value filters the
                // rows.
                gridColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;

                if (currentColumn.DataType == typeof(DateTime))
                {
                    gridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                    // Date columns use the long date pattern of the current UI culture, which
                    // shows the date without the time of day.
                    gridColumn.DisplayFormat.FormatString = System.Threading.Thread.CurrentThread.CurrentUICulture.DateTimeFormat.LongDatePattern;
                }

                gvResults.Columns.Add(gridColumn);
            }
        }

        /// <summary>
        /// Moves the trimmed ou to the front of the OU history as its newest entry and saves the
        /// settings. An entry that differs only in case is removed first, so the same OU is held
        /// once. The cap is MaxDomainHistoryCount, shared with the domain history.
        /// </summary>
        private static void SaveOUToHistory(string ou)
        {
            Settings.Default.OUsHistory.RemoveAll(x => string.Equals(x, ou.Trim(), StringComparison.CurrentCultureIgnoreCase));
            Settings.Default.OUsHistory.Insert(0, ou.Trim());
            // One entry at most is dropped per call: with a cap of 10 and 10 entries, a new OU
            // makes 11 and the oldest goes; re-adding a listed OU keeps the count at 10.
            if (Settings.Default.OUsHistory.Count > Settings.Default.MaxDomainHistoryCount)
            {
                Settings.Default.OUsHistory.RemoveAt(Settings.Default.OUsHistory.Count - 1);
            }

            Settings.Default.Save();
        }
        /// <summary>
        /// Refills the OU drop-down from the history, newest first; with selectFirstOU the newest
        /// entry becomes the current OU. An empty history leaves the list empty and the current
        /// value untouched.
        /// </summary>
        private void LoadOUsFromHistory(bool selectFirstOU)
        {
            cbOUs.Properties.Items.Clear();

            if (Settings.Default.OUsHistory.Count > 0)
            {
                cbOUs.Properties.Items.AddRange(Settings.Default.OUsHistory);

                if (selectFirstOU)
                {
                    cbOUs.EditValue = cbOUs.Properties.Items[0];
                }
            }
        }

        /// <summary>
        /// Same move-to-front and cap rule as SaveOUToHistory, but the name is stored as given,
        /// without trimming.
        /// </summary>
        private static void SaveDomainToHistory(string domainName)
        {
            Settings.Default.DomainHistory.RemoveAll(x => string.Equals(x, domainName, StringComparison.CurrentCultureIgnoreCase));
            Settings.Default.DomainHistory.Insert(0, domainName);
            if (Settings.Default.DomainHistory.Count > Settings.Default.MaxDomainHistoryCount)
            {
                Settings.Default.DomainHistory.RemoveAt(Settings.Default.DomainHistory.Count - 1);
            }

            Settings.Default.Save();
        }

        /// <summary>
        /// Clears all three items and checks the one for fileEncoding, so they act as a single
        /// choice. A value outside the three cases leaves none checked, and GetFileEncoding then
        /// falls back to UTF8.
        /// </summary>
        private void SetFileEncoding(FileEncoding fileEncoding)
        {
            cbEncodingASCII.Checked = cbEncodingUnicode.Checked = cbEncodingUTF8.Checked = false;

            BarCheckItem fileEncodingBarButtonItem = null;
            switch (fileEncoding)
            {
                case FileEncoding.ASCII:
                    fileEncodingBarButtonItem = cbEncodingASCII;
                    break;
                case FileEncoding.Unicode:
                    fileEncodingBarButtonItem = cbEncodingUnicode;
                    break;
                case FileEncoding.UTF8:
                    fileEncodingBarButtonItem = cbEncodingUTF8;
                    break;
            }

            if (fileEncodingBarButtonItem != null) fileEncodingBarButtonItem.Checked = true;
        }

        /// <summary>
        /// Tests ASCII, then Unicode, then UTF8; UTF8 is also the result when nothing is checked.
        /// </summary>
        private FileEncoding GetFileEncoding()
        {
            FileEncoding fileEncoding = FileEncoding.UTF8;
            if (cbEncodingASCII.Checked)
            {
                fileEncoding = FileEncoding.ASCII;
            }
            else if (cbEncodingUnicode.Checked)
            {
                fileEncoding = FileEncoding.Unicode;
            }
            else if (cbEncodingUTF8.Checked)
            {
                fileEncoding = FileEncoding.UTF8;
            }

            return fileEncoding;
        }

        /// <summary>
        /// Maps the setting to a .NET encoding; Unicode here is Encoding.Unicode, which is UTF-16
        /// little-endian. Any other value throws NotSupportedException.
        /// </summary>
        private static Encoding GetEncodingObject(FileEncoding fileEncoding)
        {
            switch (fileEncoding)
            {
                case FileEncoding.ASCII:
                    return Encoding.ASCII;

                case FileEncoding.Unicode:
                    return Encoding.Unicode;

                case FileEncoding.UTF8:
                    return Encoding.UTF8;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Builds the rows to export: the whole bound table, or a copy holding only the selected
        /// rows, with the grid's active filter and sort then applied on top. The grid's data source
        /// must be a DataTable for the cast to succeed.
        /// </summary>
        private DataView GetDataViewFromGrid(bool exportSelectedOnly)
        {
            DataView dataView = new DataView();

            DataTable dataSource = (DataTable)gvResults.GridControl.DataSource;
            if (exportSelectedOnly)
            {
                // Clone copies the schema only; the selected rows are then copied in by value
                // through ItemArray, so the export never changes the grid's own table.
                DataTable clonedTable = dataSource.Clone();
                foreach (int rowHandle in gvResults.GetSelectedRows())
                {
                    // Handles that do not resolve to a DataRowView are skipped.
                    DataRowView dataRowView = gvResults.GetRow(rowHandle) as DataRowView;
                    if (dataRowView != null)
                    {
                        DataRow dataRow = dataRowView.Row;
                        DataRow newRow = clonedTable.NewRow();
                        newRow.ItemArray = dataRow.ItemArray;
                        clonedTable.Rows.Add(newRow);
                    }
                }

                dataView.Table = clonedTable;
            }
            else
            {
                dataView.Table = dataSource;
            }

            // The grid's filter string is in the grid's own criteria syntax, so DataFilterParser
            // translates it into DataView RowFilter syntax first.
            string dataViewFilterExpression = DataFilterParser.GetDataViewFilterExpression(gvResults.ActiveFilterString);
            string presetDataFilter = dataView.Table.DefaultView.RowFilter;

            string filterExpression = null;
            // Both filters must hold, so they are joined with AND and each is parenthesised to
            // keep its own OR terms together. Example: "A = 1 OR B = 2" and "C > 0" become "(A = 1
            // OR B = 2) AND (C > 0)". With neither filter RowFilter is null and all rows pass.
            if (!String.IsNullOrEmpty(dataViewFilterExpression) && !String.IsNullOrEmpty(presetDataFilter))
            {
                filterExpression = String.Format("({0}) AND ({1})", dataViewFilterExpression, presetDataFilter);
            }
            else if (!String.IsNullOrEmpty(dataViewFilterExpression))
            {
                filterExpression = dataViewFilterExpression;
            }
            else if (!String.IsNullOrEmpty(presetDataFilter))
            {
                filterExpression = presetDataFilter;
            }

            dataView.RowFilter = filterExpression;

            // Builds a DataView sort string with one "Field ASC" or "Field DESC" per grid sort
            // column, joined by commas, e.g. "Name ASC,LastLogon DESC". A sort order of None adds
            // the field name alone, which DataView sorts ascending.
            StringBuilder sortColumns = new StringBuilder();
            foreach (GridColumnSortInfo sortInfo in gvResults.SortInfo)
            {
                sortColumns.Append(sortInfo.Column.FieldName);
                switch (sortInfo.SortOrder)
                {
                    case DevExpress.Data.ColumnSortOrder.Ascending:
                        sortColumns.Append(" ASC");
                        break;
                    case DevExpress.Data.ColumnSortOrder.Descending:
                        sortColumns.Append(" DESC");
                        break;
                }

                // Comparing against the last SortInfo entry by reference keeps a comma off the
                // end.
                if (sortInfo != gvResults.SortInfo[gvResults.SortInfo.Count - 1])
                {
                    sortColumns.Append(",");
                }
            }
            dataView.Sort = sortColumns.ToString();

            return dataView;
        }

        #endregion

        /// <summary>
        /// Starts the background run for the report of the given type. If no loaded report has that
        /// type, _report becomes null and nothing starts. Credentials are passed only when the
        /// connect-as dialog holds a non-blank user name; otherwise both stay null.
        /// </summary>
        private void ShowReportData(ReportType reportCategory)
        {
            _report = _reports.FirstOrDefault(rpt => rpt.Type.Equals(reportCategory));
            if (_report != null)
            {
                lblStatus.Caption = string.Format(Resources.StatusRetrievingObjects, _report.Name);

                string username = null;
                string password = null;
                if (_connectAsDialog.Username != null && _connectAsDialog.Username.Trim() != String.Empty)
                {
                    username = _connectAsDialog.Username.Trim();
                    password = _connectAsDialog.Password;
                }

                // The toolbar changes go through Invoke so they run on the UI thread. Everything
                // but Stop is locked, so no second run or action starts while bgwGridReport is
                // busy; RunWorkerAsync throws on a busy worker.
                Invoke(new MethodInvoker(() =>
                {
                    beiDomains.Enabled = btnSelectDCs.Enabled = btnCredentials.Enabled = btnBrowseOUs.Enabled = btnObjectsUsers.Enabled = btnObjectsComputers.Enabled =
                    beiPresets.Enabled = btnSelectColumns.Enabled = btnEnable.Enabled = btnDisable.Enabled = btnDelete.Enabled = btnMove.Enabled =
                    btnAddToGroup.Enabled = btnRemoveFromGroup.Enabled = btnRemoveFromAllGroups.Enabled = btnSetExpiryDate.Enabled = btnExportCSV.Enabled =
                    btnExportXLS.Enabled = btnExportXLSX.Enabled = btnExportPDF.Enabled = btnPrint.Enabled = btnExportDatabase.Enabled = btnStart.Enabled = cbOUs.Enabled = bbiReports.Enabled = false;
                    btnStop.Enabled = true;
                }));
                // The worker's DoWork must unpack this array in the same order: report, user name,
                // password.
                bgwGridReport.RunWorkerAsync(new object[] { _report, username, password });
            }
        }


        /// <summary>
        /// Finds or creates the tab for a report, keyed by its type: the page, grid control and
        /// view are named "tabPage", "gc" and "gv" followed by the type, so running the same report
        /// again reuses its tab rather than adding one.
        /// </summary>
        private void CreateTabPerReport(Report report)
        {
            GridControl gcReport;
            bool exists = false;
            XtraTabPage tabPage = null;
            GridView gridView = null;

            string tabPageName = string.Format("tabPage{0}", report.Type);
            string gridControlName = string.Format("gc{0}", report.Type);
            string gridViewName = string.Format("gv{0}", report.Type);
            foreach (XtraTabPage tp in tabControl.TabPages)
            {
                if (tp.Name.Equals(tabPageName))
                {
                    exists = true;
                    tabPage = tp;
                    break;
                }
            }

            if (!exists)
            {
                tabPage = new XtraTabPage
                {
                    Text = report.Name,
                    Name = tabPageName
                };

                gridView = new GridView()
                {
                    Name = gridViewName
                };

                gcReport = new GridControl()
                {
                    MainView = gridView,
                    MenuManager = ribbonControl,
                    Cursor = System.Windows.Forms.Cursors.Default,
                    Name = gridControlName
                };

                gcReport.ViewCollection.AddRange(new BaseView[] { gridView });
                gcReport.Dock = DockStyle.Fill;
                gridView.GridControl = gcReport;

                // Focused and selected rows share one colour, so the focused row looks like the
                // rest of a multi-row selection.
                gridView.Appearance.FocusedRow.BackColor = gridView.Appearance.SelectedRow.BackColor = selectedRowBackColor;

                gridView.OptionsPrint.AutoWidth = true;
                gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
                gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
                gridView.OptionsDetail.EnableMasterViewMode = false;
                gridView.OptionsSelection.MultiSelect = true;
                gridView.OptionsView.ColumnAutoWidth = false;
                gridView.OptionsView.EnableAppearanceEvenRow = true;
                gridView.OptionsView.ShowAutoFilterRow = true;
                gridView.OptionsView.ShowGroupPanel = false;
                // Whole-row multi-selection is what GetSelectedValues and GetDataViewFromGrid read
                // back through GetSelectedRows.
                gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
                gridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.ShowAlways;
                gridView.OptionsView.ShowGroupPanel = false;
                gridView.DataSourceChanged += new EventHandler(gridView_DataSourceChanged);
                gridView.RowCountChanged += new EventHandler(gridView_RowCountChanged);

                tabPage.Controls.Add(gcReport);
                tabControl.TabPages.Add(tabPage);
            }
            else
            {
                // A reused page holds the grid control as its first child, as added above; if that
                // child is not a GridControl both references stay null and BindDataToGrid does
                // nothing.
                gcReport = tabPage.Controls[0] as GridControl;
                if (gcReport != null)
                {
                    gridView = gcReport.MainView as GridView;
                }
            }

            // Binding touches controls, so a call from a worker thread is marshalled onto the UI
            // thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    BindDataToGrid(gridView, gcReport, tabPage);
                }));
            }
            else
            {
                BindDataToGrid(gridView, gcReport, tabPage);
            }
        }

        /// <summary>
        /// Binds the shared _dataTable to the given grid and brings its tab to the front; it does
        /// nothing unless both grid objects are present. Clearing the columns first lets the grid
        /// build fresh columns from the table, which BestFitColumns then sizes to their content.
        /// </summary>
        private void BindDataToGrid(GridView gridView, GridControl gridControl, XtraTabPage tabPage)
        {
            if ((gridView != null) && (gridControl != null))
            {
                gridView.Columns.Clear();
                gridControl.DataSource = _dataTable;
                gridView.BestFitColumns();
                // The distinguished-name column stays in the data but is hidden from view.
                GridColumn distinguishedName = gridView.Columns.ColumnByFieldName(ADUtilities.DNColumnName);
                if (distinguishedName != null)
                {
                    distinguishedName.Visible = false;
                }
                tabControl.Visible = true;
                tabPage.PageVisible = true;
                tabControl.SelectedTabPage = tabPage;
            }
        }

        /// <summary>
        /// Refreshes the toolbar and status for the given grid and makes it the target of the
        /// filter button and of printing. Actions and exports are enabled only while the grid shows
        /// at least one row.
        /// </summary>
        private void GridRowCountChanged(GridView gridView)
        {
            _activeTabGrid = gridView;
            btnEnable.Enabled = btnDisable.Enabled = btnDelete.Enabled = btnMove.Enabled =
            btnAddToGroup.Enabled = btnRemoveFromGroup.Enabled = btnRemoveFromAllGroups.Enabled = btnSetExpiryDate.Enabled = btnExportCSV.Enabled =
            btnExportXLS.Enabled = btnExportXLSX.Enabled = btnExportPDF.Enabled = btnPrint.Enabled = btnExportDatabase.Enabled = gridView.DataRowCount > 0;
            GridControl gridControl = gridView.GridControl;
            printableComponentLinkGrid.Component = gridControl;

            // When the view shows every row of the table the status gives one total; otherwise it
            // gives the total and the filtered count. If the version is not full and the total
            // equals _trialLimit, the trial wording is used. Example: limit 50, 50 rows with 12
            // visible gives the trial filtered message with 50 and 12.
            if (gridControl.Visible && gridControl.DataSource != null)
            {
                DataTable activeViewTable = gridControl.DataSource as DataTable;
                if (activeViewTable.Rows.Count == gridView.DataRowCount)
                {
                    lblStatus.Caption = String.Format((Helpers.Utilities.IsFullVersion || !activeViewTable.Rows.Count.Equals(_trialLimit)) ? Resources.StatusObjectsRetrieved : Resources.TrialStatus, activeViewTable.Rows.Count);
                }
                else
                {
                    lblStatus.Caption = String.Format((Helpers.Utilities.IsFullVersion || !activeViewTable.Rows.Count.Equals(_trialLimit)) ? Resources.StatusObjectsRetrievedAndFiltered : Resources.TrialStatusObjectsRetrievedAndFiltered, activeViewTable.Rows.Count, gridView.DataRowCount);
                }
            }
        }

        /// <summary>
        /// Returns the selected rows as text: the display text of each visible column joined by
        /// tabs, rows joined by CRLF, with no trailing line break. The loop walks from the last
        /// selected handle to the first, so the lines come in reverse of GetSelectedRows order. No
        /// selection gives an empty string.
        /// </summary>
        private static string GetSelectedValues(DevExpress.XtraGrid.Views.Base.ColumnView view)
        {
            if (view.SelectedRowsCount == 0)
            {
                return "";
            }

            string rowText = "";
            for (int i = view.SelectedRowsCount - 1; i >= 0; i--)
            {
                int rowHandle = view.GetSelectedRows()[i];
                for (int j = 0; j < view.VisibleColumns.Count; j++)
                {
                    rowText += view.GetRowCellDisplayText(rowHandle, view.VisibleColumns[j]);
                    if (j != view.VisibleColumns.Count - 1)
                        rowText += "\t";
                }

                if (i != 0)
                    rowText += "\r\n";
            }

            return rowText;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
