/*
 * Runs bulk Active Directory changes on the grid rows selected in the active tab: moving objects
 * to another OU, and adding them to or removing them from a group. It also holds the completion
 * handler for the delete worker. Each action takes the same path. A click handler checks the
 * selection, fills a dialog with the last successful connection, asks for confirmation, disables
 * the action buttons, takes the selected DataRows and starts a BackgroundWorker. DoWork applies
 * the change to each row, collects failures, then refreshes the rows or the report view and sends
 * status text through ProgressChanged. RunWorkerCompleted ends the grid update, shows the outcome
 * and re-enables the buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Net.NetworkInformation;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;

using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.Configuration;
using TrueLastLogon.Dialogs;
using TrueLastLogon.Helpers;
using TrueLastLogon.Properties;
using TrueLastLogon.Reporting;
using TrueLastLogon.Tracing;

namespace TrueLastLogon.Forms
{
    public partial class FrmMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Actions related methods
        /// <summary>
        /// Runs on the UI thread after the delete worker finishes. An exception thrown in its
        /// DoWork arrives here as e.Error, and its success count arrives as e.Result.
        /// </summary>
        private void bgWorkerDeleteObjects_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Balances the BeginDataUpdate call made before the worker started, on both branches.
            // Without it the grid would stay in its update state.
            _activeTabGrid.EndDataUpdate();
            if (e.Error != null)
            {
                Logger.Write(e.Error);
                XtraMessageBox.Show(this, e.Error.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                lblStatus.Caption = Resources.Error;
            }
            else
            {
                lblStatus.Caption = Resources.StatusIdle;

                // Read only when there is no error, because BackgroundWorker throws on e.Result
                // when Error is set. The cast expects DoWork to have stored an int.
                int deletedCount = (int)e.Result;
                XtraMessageBox.Show(this, string.Format(Resources.ObjectsDeleted, deletedCount), Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Re-enables every action button whatever the outcome, undoing the disable done when
            // the action started.
            btnStart.Enabled = btnEnable.Enabled = btnDisable.Enabled = btnDelete.Enabled = btnMove.Enabled = btnAddToGroup.Enabled = btnRemoveFromGroup.Enabled = btnRemoveFromAllGroups.Enabled = btnSetExpiryDate.Enabled = true;
        }

        /// <summary>
        /// Starts a bulk move of the selected rows to an OU chosen in a dialog. The actual
        /// directory work happens in bgWorkerMoveObjects_DoWork.
        /// </summary>
        private void btnMove_ItemClick(object sender, ItemClickEventArgs e)
        {
            int[] selectedRows = _activeTabGrid.GetSelectedRows();
            if (selectedRows.Length == 0)
            {
                XtraMessageBox.Show(this, Resources.ErrorNoObjectsSelected, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Gives the dialog the domain and credentials of the last successful query, so it
            // works against the same directory that produced the grid rows.
            _moveObjectsDialog.DomainName = _lastSuccessfullDomainName;
            _moveObjectsDialog.Username = _lastSuccessfullUsername;
            _moveObjectsDialog.Password = _lastSuccessfullPassword;

            if (_moveObjectsDialog.ShowDialog(this) != DialogResult.OK)
                return;

            // The count shown is the number of selected rows. In a non-full version the worker
            // stops after _trialLimit rows, so fewer may actually be moved.
            if (XtraMessageBox.Show(this, string.Format(Resources.ConfirmMoveObject, selectedRows.Length), Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            // Disabling all actions keeps a second operation from starting on the same rows while
            // the worker runs. Starting a busy BackgroundWorker again would also throw.
            btnStart.Enabled = btnEnable.Enabled = btnDisable.Enabled = btnDelete.Enabled = btnMove.Enabled = btnAddToGroup.Enabled = btnRemoveFromGroup.Enabled = btnRemoveFromAllGroups.Enabled = btnSetExpiryDate.Enabled = false;
            lblStatus.Caption = Resources.StatusMovingObjects;

            // Alternate credentials are used only when the connect-as dialog has a non-blank
            // username. The username is trimmed and the password is passed as entered. Otherwise
            // both stay null when they reach ADUtilities.
            string alternateUsername = null;
            string alternatePassword = null;
            if (_connectAsDialog.Username != null && _connectAsDialog.Username.Trim() != string.Empty)
            {
                alternateUsername = _connectAsDialog.Username.Trim();
                alternatePassword = _connectAsDialog.Password;
            }

            // Row handles are positions in the grid view, so the DataRows are collected here on
            // the UI thread. The worker then works on the rows themselves and never touches the
            // grid.
            var dataRows = new DataRow[selectedRows.Length];
            for (int i = 0; i < selectedRows.Length; i++)
            {
                int rowHandle = selectedRows[i];

                dataRows[i] = _activeTabGrid.GetDataRow(rowHandle);
            }

            // Stops grid refreshes while the worker rewrites these DataRows. The matching
            // EndDataUpdate is in bgWorkerMoveObjects_RunWorkerCompleted.
            _activeTabGrid.BeginDataUpdate();
            // The array order (rows, alternate username, alternate password, destination OU) must
            // match the casts at the top of DoWork.
            bgWorkerMoveObjects.RunWorkerAsync(new object[] { dataRows, alternateUsername, alternatePassword, _moveObjectsDialog.DestinationOU });
        }

        /// <summary>
        /// Runs on a worker thread. It moves each row's object, then refreshes the data, and
        /// reports failures by throwing so the completion handler sees them as e.Error.
        /// </summary>
        private void bgWorkerMoveObjects_DoWork(object sender, DoWorkEventArgs e)
        {
            var args = (object[])e.Argument;
            var dataRows = (DataRow[])args[0];
            var alternateUsername = (string)args[1];
            var alternatePassword = (string)args[2];
            var destinationOU = (string)args[3];

            int successCount = 0;
            int failCount = 0;
            List<string> failObjects = new List<string>();

            for (int i = 0; i < dataRows.Length; i++)
            {
                // Trial cap: with a _trialLimit of 10 and 25 rows, only indices 0 to 9 are moved.
                // The rest are skipped without counting as failures.
                if (!Utilities.IsFullVersion && i >= _trialLimit)
                    break;

                // The percentage is taken before the item is processed, so it never reaches 100.
                // The decimal cast avoids integer division to 0. For example, i=1 of 8 gives 12.5,
                // which Convert.ToInt32 rounds to even, giving 12.
                int progress = Convert.ToInt32(((decimal)i / dataRows.Length) * 100);
                string progressMessage = string.Format(Resources.StatusMovingObject, i + 1, dataRows.Length, progress);
                // The percentage argument is left at 0. The real progress is inside the message
                // text, which ProgressChanged copies to the status label.
                bgWorkerMoveObjects.ReportProgress(0, progressMessage);//normal method fails to update the view

                // The distinguished name identifies the object to move. The account name is used
                // only in the failure list.
                string distinguishedName = Convert.ToString(dataRows[i]["distinguishedName"]);
                string objectName = Convert.ToString(dataRows[i]["sAMAccountName"]);
                
                // Falls back to the saved DC selection when no successful query has been recorded.
                // It stores the result in the shared field, which the later RefreshDataRow call
                // also reads.
                if (_lastSuccessfullDCs == null)
                    _lastSuccessfullDCs = Settings.Default.SelectedDCs.ToArray();
                // Every write goes to the first DC in the list.
                string dc = _lastSuccessfullDCs[0];

                // Each object has its own try, so one failure does not stop the rest. Only the
                // object name is kept; the exception itself is discarded.
                try
                {
                    ADUtilities.MoveObject(dc, distinguishedName, destinationOU, alternateUsername, alternatePassword);

                    successCount++;
                }
                catch
                {
                    failCount++;
                    failObjects.Add(objectName);
                }
            }

            // The refresh runs even when some moves failed, so the rows that did move show their
            // new values before any error is raised.
            bool errorRefreshingData = false;
            try
            {
                //refresh data automatically by default
                if (!_reportButtonClicked)
                {
                    for (var i = 0; i < dataRows.Length; i++)
                    {
                        if (!Utilities.IsFullVersion && i >= _trialLimit)
                            break;

                        int progress = Convert.ToInt32(((decimal)i / dataRows.Length) * 100);
                        string message = string.Format(Resources.StatusRefreshingData, i + 1, dataRows.Length, progress);
                        bgWorkerMoveObjects.ReportProgress(0, message);//normal method fails to update the view

                        // Re-queries each row with the parameters and column set of the last
                        // successful search and updates the DataRow in place. The same trial cap
                        // applies as in the move loop.
                        ADUtilities.RefreshDataRow(dataRows[i], _lastSuccessfullDomainName, _lastSuccessfullDCs, _lastSuccessfullOUs, _lastSuccessfullUsername, _lastSuccessfullPassword, _lastSuccessfullObjectClass, _columnsSettings.GetColumnsByIDs(_lastSuccessfullColumnsIDs), Settings.Default.DirectorySearcherClientTimeout);
                    }
                }
                else
                {
                    // When a report view is active, the whole report is reloaded instead of
                    // refreshing rows one by one.
                    ShowReportData(_reportType);
                }
            }
            catch
            {
                // Any refresh failure only sets this flag. It is reported after move failures are
                // checked.
                errorRefreshingData = true;
            }

            // Clears the status text before the completion handler sets the final caption.
            bgWorkerMoveObjects.ReportProgress(0, string.Empty);
            
            // A move failure takes precedence over a refresh error. For example, with 3 moved and
            // 2 failed, the message is formatted with 3, 2 and the two names joined by ", ".
            // Throwing here hands the message to RunWorkerCompleted as e.Error.
            if (failCount != 0)
                throw new Exception(string.Format(Resources.ErrorMovingObjects, successCount, failCount, string.Join(", ", failObjects.ToArray())));

            if (errorRefreshingData)
                throw new Exception(string.Format(Resources.ErrorCouldNotRefreshData, successCount));

            // Set only when every processed object moved and the refresh succeeded. The completion
            // handler casts it back to int.
            e.Result = successCount;
        }

        /// <summary>
        /// Runs on the UI thread, where the label can be updated. UserState holds the message built
        /// in DoWork.
        /// </summary>
        private void bgWorkerMoveObjects_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            lblStatus.Caption = (string)e.UserState;
        }

        /// <summary>
        /// Same completion steps as for the delete worker: end the grid update, show the error or
        /// the count of moved objects, then re-enable the buttons.
        /// </summary>
        private void bgWorkerMoveObjects_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _activeTabGrid.EndDataUpdate();
            if (e.Error != null)
            {
                Logger.Write(e.Error);
                XtraMessageBox.Show(this, e.Error.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                lblStatus.Caption = Resources.Error;
            }
            else
            {
                lblStatus.Caption = Resources.StatusIdle;

                int movedCount = (int)e.Result;
                XtraMessageBox.Show(this, string.Format(Resources.ObjectsMoved, movedCount), Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            btnStart.Enabled = btnEnable.Enabled = btnDisable.Enabled = btnDelete.Enabled = btnMove.Enabled = btnAddToGroup.Enabled = btnRemoveFromGroup.Enabled = btnRemoveFromAllGroups.Enabled = btnSetExpiryDate.Enabled = true;
        }
        
        /// <summary>
        /// Adds the selected rows' objects to a group chosen in a dialog. The steps are the same as
        /// the move action; only the dialog, the status text and the worker differ.
        /// </summary>
        private void btnAddToGroup_ItemClick(object sender, ItemClickEventArgs e)
        {
            int[] selectedRows = _activeTabGrid.GetSelectedRows();
            if (selectedRows.Length == 0)
            {
                XtraMessageBox.Show(this, Resources.ErrorNoObjectsSelected, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The dialog gets the last successful connection so it can work against the domain the
            // rows came from.
            _addToGroupDialog.DomainName = _lastSuccessfullDomainName;
            _addToGroupDialog.Username = _lastSuccessfullUsername;
            _addToGroupDialog.Password = _lastSuccessfullPassword;

            if (_addToGroupDialog.ShowDialog(this) != DialogResult.OK)
                return;

            // The confirmation count includes rows that a trial run will skip past _trialLimit.
            if (XtraMessageBox.Show(this, string.Format(Resources.ConfirmAddToGroup, selectedRows.Length), Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            btnStart.Enabled = btnEnable.Enabled = btnDisable.Enabled = btnDelete.Enabled = btnMove.Enabled = btnAddToGroup.Enabled = btnRemoveFromGroup.Enabled = btnRemoveFromAllGroups.Enabled = btnSetExpiryDate.Enabled = false;
            lblStatus.Caption = Resources.StatusAddingObjectsToGroup;

            string alternateUsername = null;
            string alternatePassword = null;
            // Same rule as the move action: alternate credentials only when a non-blank username
            // was entered.
            if (_connectAsDialog.Username != null && _connectAsDialog.Username.Trim() != string.Empty)
            {
                alternateUsername = _connectAsDialog.Username.Trim();
                alternatePassword = _connectAsDialog.Password;
            }

            var dataRows = new DataRow[selectedRows.Length];
            for (int i = 0; i < selectedRows.Length; i++)
            {
                int rowHandle = selectedRows[i];

                dataRows[i] = _activeTabGrid.GetDataRow(rowHandle);
            }

            // Paired with EndDataUpdate in bgWorkerAddToGroup_RunWorkerCompleted. The last array
            // element is the group's distinguished name from the dialog.
            _activeTabGrid.BeginDataUpdate();
            bgwAddToGroup.RunWorkerAsync(new object[] { dataRows, alternateUsername, alternatePassword, _addToGroupDialog.GroupDN });
        }

        /// <summary>
        /// Adds each object to the group, then refreshes the rows so membership-related columns
        /// reflect the change. Progress goes through bgwAddToGroup, so this handler must stay
        /// attached to that worker.
        /// </summary>
        private void bgWorkerAddToGroup_DoWork(object sender, DoWorkEventArgs e)
        {
            var args = (object[])e.Argument;
            var dataRows = (DataRow[])args[0];
            var alternateUsername = (string)args[1];
            var alternatePassword = (string)args[2];
            var groupDN = (string)args[3];

            int successCount = 0;
            int failCount = 0;
            List<string> failObjects = new List<string>();

            for (int i = 0; i < dataRows.Length; i++)
            {
                // Trial cap: indices at or past _trialLimit are skipped silently and counted as
                // neither success nor failure.
                if (!Utilities.IsFullVersion && i >= _trialLimit)
                    break;

                int progress = Convert.ToInt32(((decimal)i / dataRows.Length) * 100);
                string progressMessage = string.Format(Resources.StatusAddingObjectToGroup, i + 1, dataRows.Length, progress);
                bgwAddToGroup.ReportProgress(0, progressMessage);//normal method fails to update the view

                string distinguishedName = Convert.ToString(dataRows[i]["distinguishedName"]);
                string objectName = Convert.ToString(dataRows[i]["sAMAccountName"]);

                // Uses the same shared DC fallback as the move worker, and the first DC receives
                // every change.
                if (_lastSuccessfullDCs == null)
                    _lastSuccessfullDCs = Settings.Default.SelectedDCs.ToArray();
                string dc = _lastSuccessfullDCs[0];

                // A failed add records only the account name and moves on to the next row.
                try
                {
                    ADUtilities.AddObjectToGroup(dc, distinguishedName, groupDN, alternateUsername, alternatePassword);
                    
                    successCount++;
                }
                catch
                {
                    failCount++;
                    failObjects.Add(objectName);
                }
            }

            bool errorRefreshingData = false;
            try
            {
                //refresh data automatically by default
                if (!_reportButtonClicked)
                {
                    // Refreshes the same capped set of rows with the last successful search
                    // settings. Any exception anywhere in this block only sets the refresh error
                    // flag.
                    for (var i = 0; i < dataRows.Length; i++)
                    {
                        if (!Utilities.IsFullVersion && i >= _trialLimit)
                            break;

                        int progress = Convert.ToInt32(((decimal)i / dataRows.Length) * 100);
                        string message = string.Format(Resources.StatusRefreshingData, i + 1, dataRows.Length, progress);
                        bgwAddToGroup.ReportProgress(0, message);//normal method fails to update the view

                        ADUtilities.RefreshDataRow(dataRows[i], _lastSuccessfullDomainName, _lastSuccessfullDCs, _lastSuccessfullOUs, _lastSuccessfullUsername, _lastSuccessfullPassword, _lastSuccessfullObjectClass, _columnsSettings.GetColumnsByIDs(_lastSuccessfullColumnsIDs), Settings.Default.DirectorySearcherClientTimeout);
                    }
                }
                else
                {
                    ShowReportData(_reportType);
                }
            }
            catch
            {
                errorRefreshingData = true;
            }

            bgwAddToGroup.ReportProgress(0, string.Empty);
            
            // Add failures are reported first, with success count, failure count and names. A
            // refresh error is raised only when every add succeeded.
            if (failCount != 0)
                throw new Exception(string.Format(Resources.ErrorAddingObjectsToGroup, successCount, failCount, string.Join(", ", failObjects.ToArray())));

            if (errorRefreshingData)
                throw new Exception(string.Format(Resources.ErrorCouldNotRefreshData, successCount));

            // e.Result holds the number of objects added and is read by the completion handler
            // only when no exception was thrown.
            e.Result = successCount;
        }

        private void bgWorkerAddToGroup_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            lblStatus.Caption = (string)e.UserState;
        }

        /// <summary>
        /// Ends the grid update, logs and shows any error, otherwise shows how many objects were
        /// added, then re-enables the action buttons.
        /// </summary>
        private void bgWorkerAddToGroup_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _activeTabGrid.EndDataUpdate();
            if (e.Error != null)
            {
                Logger.Write(e.Error);
                XtraMessageBox.Show(this, e.Error.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                lblStatus.Caption = Resources.Error;
            }
            else
            {
                lblStatus.Caption = Resources.StatusIdle;

                int addedCount = (int)e.Result;
                XtraMessageBox.Show(this, string.Format(Resources.ObjectsAddedToGroup, addedCount), Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            btnStart.Enabled = btnEnable.Enabled = btnDisable.Enabled = btnDelete.Enabled = btnMove.Enabled = btnAddToGroup.Enabled = btnRemoveFromGroup.Enabled = btnRemoveFromAllGroups.Enabled = btnSetExpiryDate.Enabled = true;
        }

        /// <summary>
        /// Removes the selected rows' objects from a group chosen in a dialog. It follows the same
        /// selection, confirmation and worker hand-off as the add action.
        /// </summary>
        private void btnRemoveFromGroup_ItemClick(object sender, ItemClickEventArgs e)
        {
            int[] selectedRows = _activeTabGrid.GetSelectedRows();
            if (selectedRows.Length == 0)
            {
                XtraMessageBox.Show(this, Resources.ErrorNoObjectsSelected, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Pre-fills the dialog with the last successful domain and credentials, as the other
            // actions do.
            _removeFromGroupDialog.DomainName = _lastSuccessfullDomainName;
            _removeFromGroupDialog.Username = _lastSuccessfullUsername;
            _removeFromGroupDialog.Password = _lastSuccessfullPassword;

            if (_removeFromGroupDialog.ShowDialog(this) != DialogResult.OK)
                return;

            if (XtraMessageBox.Show(this, string.Format(Resources.ConfirmRemoveFromGroup, selectedRows.Length), Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            // Actions stay disabled until the remove worker's completion handler re-enables them.
            btnStart.Enabled = btnEnable.Enabled = btnDisable.Enabled = btnDelete.Enabled = btnMove.Enabled = btnAddToGroup.Enabled = btnRemoveFromGroup.Enabled = btnRemoveFromAllGroups.Enabled = btnSetExpiryDate.Enabled = false;
            lblStatus.Caption = Resources.StatusRemovingObjectsFromGroup;

            string alternateUsername = null;
            string alternatePassword = null;
            // A blank or whitespace username leaves both alternate credentials null.
            if (_connectAsDialog.Username != null && _connectAsDialog.Username.Trim() != string.Empty)
            {
                alternateUsername = _connectAsDialog.Username.Trim();
                alternatePassword = _connectAsDialog.Password;
            }

            var dataRows = new DataRow[selectedRows.Length];
            for (int i = 0; i < selectedRows.Length; i++)
            {
                int rowHandle = selectedRows[i];

                dataRows[i] = _activeTabGrid.GetDataRow(rowHandle);
            }

            // Freezes grid updates while the worker edits the captured rows. The argument order
            // must match the casts in bgWorkerRemoveFromGroup_DoWork.
            _activeTabGrid.BeginDataUpdate();
            bgwRemoveFromGroup.RunWorkerAsync(new object[] { dataRows, alternateUsername, alternatePassword, _removeFromGroupDialog.GroupDN });
        }

        /// <summary>
        /// Removes each object from the group, collects the names of failed objects, refreshes the
        /// data, then either throws a summary or returns the count removed.
        /// </summary>
        private void bgWorkerRemoveFromGroup_DoWork(object sender, DoWorkEventArgs e)
        {
            var args = (object[])e.Argument;
            var dataRows = (DataRow[])args[0];
            var alternateUsername = (string)args[1];
            var alternatePassword = (string)args[2];
            var groupDN = (string)args[3];

            int successCount = 0;
            int failCount = 0;
            List<string> failObjects = new List<string>();

            for (int i = 0; i < dataRows.Length; i++)
            {
                if (!Utilities.IsFullVersion && i >= _trialLimit)
                    break;

                // For example, the third of 4 rows (i=2) shows 50 percent before its removal is
                // attempted.
                int progress = Convert.ToInt32(((decimal)i / dataRows.Length) * 100);
                string progressMessage = string.Format(Resources.StatusRemovingObjectFromGroup, i + 1, dataRows.Length, progress);
                bgwRemoveFromGroup.ReportProgress(0, progressMessage);//normal method fails to update the view

                string distinguishedName = Convert.ToString(dataRows[i]["distinguishedName"]);
                string objectName = Convert.ToString(dataRows[i]["sAMAccountName"]);

                // Shares the DC fallback field with the other workers and uses only its first
                // entry.
                if (_lastSuccessfullDCs == null)
                    _lastSuccessfullDCs = Settings.Default.SelectedDCs.ToArray();
                string dc = _lastSuccessfullDCs[0];

                // The exception from a failed removal is discarded; only the account name survives
                // into the final error message.
                try
                {
                    ADUtilities.RemoveObjectFromGroup(dc, distinguishedName, groupDN, alternateUsername, alternatePassword);
                    
                    successCount++;
                }
                catch
                {
                    failCount++;
                    failObjects.Add(objectName);
                }
            }

            bool errorRefreshingData = false;
            try
            {
                //refresh data automatically by default
                if (!_reportButtonClicked)
                {
                    // Refresh follows the same rules as in the other workers: capped by the trial
                    // limit, skipped in favour of ShowReportData when a report is shown.
                    for (var i = 0; i < dataRows.Length; i++)
                    {
                        if (!Utilities.IsFullVersion && i >= _trialLimit)
                            break;

                        int progress = Convert.ToInt32(((decimal)i / dataRows.Length) * 100);
                        string message = string.Format(Resources.StatusRefreshingData, i + 1, dataRows.Length, progress);
                        bgwRemoveFromGroup.ReportProgress(0, message);//normal method fails to update the view

                        ADUtilities.RefreshDataRow(dataRows[i], _lastSuccessfullDomainName, _lastSuccessfullDCs, _lastSuccessfullOUs, _lastSuccessfullUsername, _lastSuccessfullPassword, _lastSuccessfullObjectClass, _columnsSettings.GetColumnsByIDs(_lastSuccessfullColumnsIDs), Settings.Default.DirectorySearcherClientTimeout);
                    }
                }
                else
                {
                    ShowReportData(_reportType);
                }
            }
            catch
            {
                errorRefreshingData = true;
            }

            bgwRemoveFromGroup.ReportProgress(0, string.Empty);
            
            // Thrown as a plain Exception so RunWorkerCompleted receives it through e.Error and
            // shows its message.
            if (failCount != 0)
                throw new Exception(string.Format(Resources.ErrorRemovingObjectsFromGroup, successCount, failCount, string.Join(", ", failObjects.ToArray())));

            if (errorRefreshingData)
                throw new Exception(string.Format(Resources.ErrorCouldNotRefreshData, successCount));

            e.Result = successCount;
        }

        /// <summary>
        /// Copies the worker's status message to the status bar on the UI thread. The empty string
        /// sent at the end of DoWork clears it.
        /// </summary>
        private void bgWorkerRemoveFromGroup_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            lblStatus.Caption = (string)e.UserState;
        }
        #endregion
    }
}
