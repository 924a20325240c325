/*
 * Handles main-window work around the results grid: exporting it to PDF or a database table,
 * opening settings, help and licence dialogs, and running report queries. Database export and
 * report retrieval each run on a BackgroundWorker. The starting handler packs an object array
 * whose positions DoWork unpacks, and DoWork leaves its result in e.Result or a field.
 * RunWorkerCompleted then reports the error, cancellation or result and re-enables the controls
 * turned off before the run. The grid handlers allow editing only in the lastLogon column, whose
 * popup lists per-key logon times for the focused account.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;

using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.Dialogs;
using TrueLastLogon.Exporting.Database;
using TrueLastLogon.Helpers;
using TrueLastLogon.Properties;
using TrueLastLogon.Reporting;
using TrueLastLogon.Security;
using TrueLastLogon.Tracing;
using TrueLastLogon.UserSettings;

namespace TrueLastLogon.Forms
{
    public partial class FrmMain : RibbonForm
    {
        #region "Event Handlers"

        #region "Buttons Events"

        #region Grid Right Click Menu

        #region Exporting Buttons

        private void ExportToPdf()
        {
            try
            {
                // The filter becomes "<PdfFiles> (*.pdf)|*.pdf|<AllFiles> (*.*)|*.*", built from
                // the default extension and two captions. Clearing the file name keeps the dialog
                // from offering an earlier export's name.
                saveFileDialog.DefaultExt = "pdf";
                saveFileDialog.Filter = string.Format("{1} (*.{0})|*.{0}|{2} (*.*)|*.*", saveFileDialog.DefaultExt,
                                                       Resources.PdfFiles, Resources.AllFiles);
                saveFileDialog.FileName = string.Empty;

                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // CreateDocument builds the printable document from the linked component
                    // before the printing system writes it to the chosen file.
                    printableComponentLinkGrid.CreateDocument();
                    printableComponentLinkGrid.PrintingSystem.ExportToPdf(saveFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one while writing the file, is shown to the user and not
                // rethrown.
                XtraMessageBox.Show(this, ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Export to Database

        private void ExportToDatabase(bool exportSelectedOnly)
        {
            // A grouped grid triggers a yes/no warning first, and answering No stops before any
            // setting is changed.
            if (gvResults.GroupCount > 0)
            {
                if (
                    XtraMessageBox.Show(this, Resources.WarningDBExportGrouping, Resources.Warning,
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return;
                }
            }

            // If the options dialog is not confirmed, nothing is saved or disabled.
            if (_dbExportOptionsDialog.ShowDialog(this) != DialogResult.OK) return;

            // Only the encrypted connection string is stored. Without RememberPassword the stored
            // copy is the password-free variant, while the full string still goes to the worker
            // below.
            if (_dbExportOptionsDialog.RememberPassword)
            {
                Settings.Default.LastUsedDBConnectionString =
                    SecurityUtils.EncryptString(_dbExportOptionsDialog.ConnectionString);
            }
            else
            {
                Settings.Default.LastUsedDBConnectionString =
                   SecurityUtils.EncryptString(_dbExportOptionsDialog.ConnectionStringWithoutPassword);
            }

            // These settings are saved before the export starts, so they persist even if the
            // export later fails or is cancelled.
            Settings.Default.LastUsedDBTableName = _dbExportOptionsDialog.TableName;
            Settings.Default.LastUsedDBTableAction = _dbExportOptionsDialog.TableAction;
            Settings.Default.Save();

            // Disable features
            beiQuickFilterDays.Tag = beiQuickFilterDays.Enabled;
            // The Enabled states of the three quick-filter items are kept in their Tag properties
            // before the mass disable below, because RunWorkerCompleted restores exactly those
            // values. Moving these lines after the disable would store false.
            btnApplyQuickFilter.Tag = btnApplyQuickFilter.Enabled;
            btnClearQuickFilter.Tag = btnClearQuickFilter.Enabled;

            cbOUs.Enabled = btnBrowseOUs.Enabled = btnObjectsUsers.Enabled = btnObjectsComputers.Enabled = beiPresets.Enabled = btnSelectColumns.Enabled = gvResults.GridControl.Enabled = btnExportCSV.Enabled = btnExportXLS.Enabled = btnExportXLSX.Enabled = btnExportPDF.Enabled = btnPrint.Enabled = btnExportDatabase.Enabled = btnStart.Enabled = btnFilter.Enabled = beiQuickFilters.Enabled = beiQuickFilterDays.Enabled = btnApplyQuickFilter.Enabled = btnClearQuickFilter.Enabled = false;

            barButtonsExportDB.Visibility = BarItemVisibility.Always;

            // Enable Feature
            btnStopExportToDB.Visibility = BarItemVisibility.Always;
            btnStopExportToDB.Enabled = true;

            // The rows, all of them or only the selection, are captured into a DataView on the UI
            // thread before the worker starts.
            DataView dv = this.GetDataViewFromGrid(exportSelectedOnly);
            // Positions 0 to 4 (connection string, table name, table action, column list, view)
            // must match the unpacking in bgWorkerExportToDB_DoWork.
            bgwExportToDB.RunWorkerAsync(new object[] { _dbExportOptionsDialog.ConnectionString, _dbExportOptionsDialog.TableName, _dbExportOptionsDialog.TableAction, _selectedColumns, dv }); // SelectedColumns: establishes columns which allowed to export
        }

        private void btnStopExportToDB_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Disabling the button prevents repeated requests. CancelAsync only sets
            // CancellationPending, and the completion handler shows the cancelled status once the
            // worker ends as cancelled.
            btnStopExportToDB.Enabled = false;
            lblExportToDBStatus.Caption = Resources.StatusCancelling;
            bgwExportToDB.CancelAsync();
        }

        #endregion Export to Database

        #region Exporting Worker

        private void bgWorkerExportToDB_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = (object[])e.Argument;

            string connectionString = (string)args[0];
            // The table name is kept in a field because the completion handler needs it for the
            // truncation message.
            _tableName = (string)args[1];
            DBTableAction tableAction = (DBTableAction)args[2];
            List<Column> selectedColumns = (List<Column>)args[3]; // SelectedColumns: establishes columns which allowed to export
            DataView dv = (DataView)args[4];

            bool tableTruncated;
            // The worker and its event args are passed through to the export call, and the out
            // flag reports whether the table was truncated.
            int rowsExported = DBUtilities.ExportToDatabase(connectionString, _tableName, tableAction, selectedColumns, dv, (BackgroundWorker)sender, e, out tableTruncated);
            // Packs [truncated flag, row count], which bgWorkerExportToDB_RunWorkerCompleted reads
            // back by index.
            e.Result = new object[] { tableTruncated, rowsExported };
        }

        private void bgWorkerExportToDB_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState must be a DBExportProgress. A status with no case below leaves the caption
            // unchanged.
            DBExportProgress progress = (DBExportProgress)e.UserState;

            switch (progress.ExportStatus)
            {
                case DBExportStatus.Starting:
                    lblExportToDBStatus.Caption = Resources.DBExportStatusStarting;
                    break;

                case DBExportStatus.ConnectingToDB:
                    lblExportToDBStatus.Caption = Resources.DBExportStatusConnectingToDB;
                    break;

                case DBExportStatus.DroppingTable:
                    lblExportToDBStatus.Caption = Resources.DBExportStatusDroppingTable;
                    break;

                case DBExportStatus.CreatingTable:
                    lblExportToDBStatus.Caption = Resources.DBExportStatusCreatingTable;
                    break;

                case DBExportStatus.TruncatingTable:
                    lblExportToDBStatus.Caption = Resources.DBExportStatusTruncatingTable;
                    break;

                case DBExportStatus.InsertingRecords:
                    // The resource format receives the current record and then the total, so
                    // CurrentRecord 250 and TotalRecords 1000 fill its two slots in that order.
                    lblExportToDBStatus.Caption = string.Format(Resources.DBExportStatusInsertingRecords, progress.CurrentRecord, progress.TotalRecords);
                    break;

                case DBExportStatus.Completed:
                    lblExportToDBStatus.Caption = string.Format(Resources.DBExportStatusCompleted, progress.TotalRecords);
                    break;
            }
        }

        private void bgWorkerExportToDB_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error is checked before Cancelled, and e.Result is read only in the last branch,
            // because RunWorkerCompletedEventArgs.Result throws when the run failed or was
            // cancelled.
            if (e.Error != null)
            {
                Logger.Write(e.Error);
                XtraMessageBox.Show(this, e.Error.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                lblExportToDBStatus.Caption = Resources.Error;
            }
            else if (e.Cancelled)
            {
                lblExportToDBStatus.Caption = Resources.StatusCancelled;
            }
            else
            {
                object[] result = (object[])e.Result;

                var tableTruncated = (bool)result[0];
                var totalRecords = (int)result[1];

                lblExportToDBStatus.Caption = String.Format(Resources.DBExportStatusCompleted, totalRecords);

                // A truncated table gets a message that names the table, using the name DoWork
                // stored.
                lblExportToDBStatus.Caption = !tableTruncated ? String.Format(Resources.DBExportStatusCompleted, totalRecords)
                                                : String.Format(Resources.DBExportStatusTruncateCompleted, _tableName, totalRecords);
            }

            // Re-Enable features
            cbOUs.Enabled = btnBrowseOUs.Enabled = btnObjectsUsers.Enabled = btnObjectsComputers.Enabled = beiPresets.Enabled = btnSelectColumns.Enabled = gvResults.GridControl.Enabled = btnEnable.Enabled = btnDisable.Enabled = btnDelete.Enabled = btnMove.Enabled = btnAddToGroup.Enabled = btnRemoveFromGroup.Enabled = btnRemoveFromAllGroups.Enabled = btnSetExpiryDate.Enabled = btnExportCSV.Enabled = btnExportXLS.Enabled = btnExportXLSX.Enabled = btnExportPDF.Enabled = btnPrint.Enabled = btnExportDatabase.Enabled = btnStart.Enabled = btnFilter.Enabled = beiQuickFilters.Enabled = true;
            // These casts rely on the bool Tags stored when the export began.
            beiQuickFilterDays.Enabled = (bool)beiQuickFilterDays.Tag;
            btnApplyQuickFilter.Enabled = (bool)btnApplyQuickFilter.Tag;
            btnClearQuickFilter.Enabled = (bool)btnClearQuickFilter.Tag;

            // Disable feature
            btnStopExportToDB.Visibility = BarItemVisibility.Never;
        }

        #endregion

        #endregion Exporting Buttons

        #endregion Grid Right Click Menu

        #region Ribbon Home Tab

        #region Group 1

        private void btnSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Settings are reapplied after the dialog closes. A cleared OU history reloads the
            // default list, cleared domain logins empty the connect-as credentials, the domain
            // list is rebuilt, and a cleared stored connection string also clears the export
            // dialog's copy.
            GlobalSettings settings = new GlobalSettings();
            settings.ShowDialog(this);

            // load default OU history list
            if (Settings.Default.OUsHistory.Count == 0)
            {
                LoadOUsFromHistory(false);
            }

            // empty user text boxes and reset 'remember credentials' check box.
            if (Settings.Default.DomainLogins.Count == 0)
            {
                _connectAsDialog.Username = _connectAsDialog.Password = string.Empty;
                _connectAsDialog.RememberCredentials = false;
            }

            InitDomainsList(false);

            if (string.IsNullOrEmpty(Settings.Default.LastUsedDBConnectionString))
            {
                _dbExportOptionsDialog.ConnectionString = null;
            }
        }

        private void btnExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        #endregion

        #region Help
        private void barButtonItemCmdLine_ItemClick(object sender, ItemClickEventArgs e)
        {
            Process.Start("cmd.exe", @"""C:\Program files\Dalterex Software\True Last Logon"""); // one quoted folder: Mono parses arguments as a shell does, where a trailing \ is an unfinished escape
        }
        private void barButtonItemHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            Process.Start("http://www.dalterex.com/support/TrueLastLogonHelp/TrueLastLogon3Manual.pdf");

        }

        private void btnLicenseActivator_ItemClick(object sender, ItemClickEventArgs e)
        {
            LicenseDialog dlg = new LicenseDialog(this);
            dlg.ShowDialog(this);
        }
        #endregion Help
        #endregion Ribbon Home Tab

        #endregion Buttons Events

        #region Status Bar

        private void lblStatus_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            // Opens the clicked link through the shell's default handler.
            Process.Start(e.Link);
        }

        #endregion Status Bar

        #region Grid

        private void gvResults_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Only the lastLogon column gets the popup editor; every other cell keeps its default
            // editor.
            if (e.Column.FieldName != "lastLogon") return;

            if (!(sender is GridView)) return;

            e.RepositoryItem = riPopupContainerLastLogonEdit;
        }

        private void gvResults_ShowingEditor(object sender, CancelEventArgs e)
        {
            GridView view = sender as GridView;

            if (view == null) return;

            string focusedFieldName = view.FocusedColumn.FieldName;

            // Any other column is made read-only permanently, not just for this attempt, and the
            // editor is cancelled.
            if (focusedFieldName != "lastLogon")
            {
                //this column can't be editable, stopping default editor from showing.
                view.Columns[focusedFieldName].OptionsColumn.AllowEdit = false;
                e.Cancel = true;
                return;
            }

            // The popup is keyed by sAMAccountName, and a row without one gets no editor.
            string user = Convert.ToString(view.GetRowCellValue(view.FocusedRowHandle, "sAMAccountName"));

            if (string.IsNullOrEmpty(user))
            {
                e.Cancel = true;
                return;
            }

            lblPopupHeader.Text = string.Format("LastLogon details for '{0}' - ", user);

            // sb stays null unless logon data exists for this user; in that case the popup keeps
            // its previous message text.
            StringBuilder sb = null;

            var userLogonData = ADUtilities.UserLogonData;

            if (userLogonData != null && userLogonData.Count > 0)
            {
                if (userLogonData.ContainsKey(user))
                {
                    #region Build popup content

                    // Each entry pairs a key with an optional time. Times are written as "MMM d,
                    // yyyy" followed by the culture's long time pattern, and entries without a
                    // time read "Not logged".
                    var userData = userLogonData.FirstOrDefault(t => t.Key.Equals(user));

                    HashSet<KeyValuePair<string, DateTime?>> logonDataCollection = userData.Value;

                    sb = new StringBuilder();

                    foreach (var logonData in logonDataCollection)
                    {
                        if (logonData.Value.HasValue)
                        {
                            string shortDate = string.Format("{0:MMM d, yyyy}", logonData.Value);
                            string longTime = string.Format("{0:T}", logonData.Value);
                            string dateTime = string.Format("{0} {1}", shortDate, longTime);

                            sb.AppendFormat("{0} - {1}", logonData.Key, dateTime).AppendLine();
                        }
                        else
                        {
                            sb.AppendFormat("{0} - {1}", logonData.Key, "Not logged").AppendLine();
                        }
                    }

                    #endregion
                }
            }

            if (sb != null)
            {
                lblPopupMessage.Text = sb.ToString();
            }
        }

        private void gvResults_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Passing null keeps the row the grid just focused and only moves to lastLogon and
            // opens its editor. That fires gvResults_ShowingEditor, which refreshes the popup for
            // the new row.
            SetActiveCell(null);
        }

        private void SetActiveCell(int? focusedRowHandle)
        {
            GridColumn lastLogonColumn = gvResults.Columns.ColumnByFieldName("lastLogon");

            // A grid without a lastLogon column is left untouched.
            if (lastLogonColumn == null) return;

            if (focusedRowHandle.HasValue)
            {
                gvResults.FocusedRowHandle = focusedRowHandle.Value;
            }

            // The column is focused through VisibleColumns at its visible position.
            gvResults.FocusedColumn = gvResults.VisibleColumns[lastLogonColumn.VisibleIndex];
            gvResults.ShowEditor();
        }
        #endregion Grid

        #region Reports Analysis
        private void bgWorkerReports_DoWork(object sender, DoWorkEventArgs e)
        {
            // Report definitions are read from a path resolved against the assembly folder and
            // stored in _reports. A failure only reaches the log, in the completed handler.
            ReportsSetting settings = ReportsSetting.Load(Utilities.GetFullPathRelativeToAssembly(Settings.Default.ReportSettingsFilePath));
            _reports = settings.Reports;
        }

        private void bgWorkerReports_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Logger.Write(e.Error);
            }
        }

        private void biReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A report needs an OU chosen, and whitespace alone counts as none.
            if ((cbOUs.EditValue == null)
                || (cbOUs.EditValue.ToString().Trim() == string.Empty))
            {
                XtraMessageBox.Show(this, Resources.ErrorNoOU, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            BarButtonItem clickedButton = e.Item as BarButtonItem;

            if (clickedButton != null)
            {
                _reportButtonClicked = true;
                // The report type is the button name minus its first two characters, so a button
                // named "biXyz" maps to Xyz. Enum.IsDefined is case-sensitive, so a remainder that
                // is not an exact member is ignored even though Parse is told to ignore case.
                string name = clickedButton.Name.Remove(0, 2); //Report name

                if (Enum.IsDefined(typeof(ReportType), name))
                {
                    _reportType = (ReportType)Enum.Parse(typeof(ReportType), name, true);
                    ShowReportData(_reportType);
                }
            }
        }

        #endregion Reports Analysis

        #region Background Worker

        private void bgWorkerGridReport_DoWork(object sender, DoWorkEventArgs e)
        {
            // _activeBgWorker is set from the worker thread and cleared in the completed handler.
            _activeBgWorker = bgwGridReport;

            object[] args = (object[])e.Argument;

            Report report = (Report)args[0];
            string username = (string)args[1];
            string password = (string)args[2];

            // Column IDs come from the report's comma list; "cn,lastLogon" becomes
            // distinguishedName, sAMAccountName, cn, lastLogon. An ID already in the list is not
            // inserted again.
            List<string> reportDefaultColumns = report.DefaultColumnsIDs.Split(',').ToList();
            reportDefaultColumns.InsertRange(0, new[] { "distinguishedName", "sAMAccountName" }.Except(reportDefaultColumns).ToList()); // read by the actions; the grid hides distinguishedName; first, as the last column decides a password report's rows
            // cbOUs may hold several OU paths joined by the configured split character, and each
            // becomes one entry of OUPaths.
            string[] OUPaths = Convert.ToString(cbOUs.EditValue).Split(Settings.Default.OUsSplitCharacter);

            // The result is left in _dataTable for the completed handler rather than in e.Result.
            _dataTable = ADUtility.RetrieveADRecords(report.Type, reportDefaultColumns, OUPaths, report.Filter,
                                                 username, password, bgwGridReport, e);
        }

        private void bgWorkerGridReport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress reports from this worker carry the status text itself in UserState.
            lblStatus.Caption = Convert.ToString(e.UserState);
        }

        private void bgWorkerGridReport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Query controls are re-enabled and Stop disabled through Invoke before the outcome is
            // examined, so they are restored after an error or cancel as well.
            Invoke((MethodInvoker)(() =>
            {
                beiDomains.Enabled = btnSelectDCs.Enabled = btnCredentials.Enabled = btnBrowseOUs.Enabled = btnObjectsUsers.Enabled = btnObjectsComputers.Enabled = beiPresets.Enabled = btnSelectColumns.Enabled = btnStart.Enabled = cbOUs.Enabled = bbiReports.Enabled = true;
                btnStop.Enabled = false;
            }));

            _activeBgWorker = null;

            if (e.Error != null)
            {
                // On error the exception is logged and shown, and the status bar shows the error
                // caption.
                Logger.Write(e.Error);
                XtraMessageBox.Show(this, e.Error.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                lblStatus.Caption = Properties.Resources.Error;
            }
            else if (e.Cancelled)
            {
                lblStatus.Caption = Resources.StatusCancelled;
            }
            else
            {
                #region Load Results

                // A tab is created only when at least one row came back; otherwise the status
                // names the report.
                if ((_dataTable != null) && (_dataTable.Rows.Count > 0))
                {
                    CreateTabPerReport(_report);

                    // The trial message replaces the count message only when this is not the full
                    // version and the row count exactly equals _trialLimit.
                    lblStatus.Caption = (Utilities.IsFullVersion || !_dataTable.Rows.Count.Equals(_trialLimit))
                        ? String.Format(Resources.StatusObjectsRetrieved, _dataTable.Rows.Count)
                        : String.Format(Resources.TrialStatus, _dataTable.Rows.Count);
                }
                else
                {
                    lblStatus.Caption = string.Format(Resources.StatusNoRecord, _report.Name);
                }

                #endregion
            }
        }

        #endregion Background Worker

        #region Tabs / Grids

        /// <summary>
        /// Initially sets each grid column caption to be its field name
        /// </summary>
        /// <param name="sender">The object which fired the event</param>
        /// <param name="e">Event data</param>
        private static void gridView_DataSourceChanged(object sender, EventArgs e)
        {
            GridView view = sender as GridView;

            if (view == null) return;

            foreach (GridColumn col in view.Columns)
            {
                // This runs on every data source change, so any caption set earlier is replaced by
                // the field name again.
                col.Caption = col.FieldName;
            }
        }

        /// <summary>
        /// Shows or hides the empty note on occasions where the grid has no records in it
        /// </summary>
        /// <param name="sender">The event caller</param>
        /// <param name="e">The event object</param>
        private void gridView_RowCountChanged(object sender, EventArgs e)
        {
            GridView view = sender as GridView;
            GridRowCountChanged(view);
        }

        private void tabControl_CloseButtonClick(object sender, EventArgs e)
        {
            ClosePageButtonEventArgs arg = e as ClosePageButtonEventArgs;

            if (arg != null)
            {
                XtraTabPage page = arg.Page as XtraTabPage;
                if (page != null)
                {
                    // The page is hidden rather than removed, so it and its grid stay in the tab
                    // control, and setting PageVisible back to true shows them again.
                    page.PageVisible = false;
                }
            }
        }

        #endregion Tabs / Grids

        #endregion Event Handlers
    }
}
