/*
 * Handles the main form's ribbon commands for quick filters and for disabling, enabling and
 * deleting directory objects. Quick filters build a row-filter expression from the last successful
 * connection settings and apply it to the result table's default view. The disable, enable and
 * delete commands share one pattern. The click handler confirms the selection, locks the action
 * buttons and grid, and passes the selected rows and optional Connect As credentials to a
 * BackgroundWorker. The worker changes each object on the first domain controller, refreshes the
 * data, and reports through the progress and completion handlers, which run on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Linq;

using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.Configuration;
using TrueLastLogon.Data;
using TrueLastLogon.Reporting;
using TrueLastLogon.Tracing;

using DevExpress.Utils;
using DevExpress.Utils.Serializing;

using TrueLastLogon.Helpers;
using DevExpress.XtraBars;
using TrueLastLogon.Properties;
using TrueLastLogon.Dialogs;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using TrueLastLogon.Data.Filtering;

namespace TrueLastLogon.Forms
{
	public partial class FrmMain : DevExpress.XtraBars.Ribbon.RibbonForm
	{
		#region [ Quick Filters ]

		private void btnApplyQuickFilter_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Quick filters work only on a plain DataTable result, because the filter is set
			// through its DefaultView.
			if (!(gvResults.GridControl.DataSource is DataTable)) return;

			// The combo box can hold a value that is not a quick filter item, and the handler then
			// does nothing.
			if (!(beiQuickFilters.EditValue is QuickFiltersComboBoxItem)) return;

			try
			{
				var selectedItem = (QuickFiltersComboBoxItem)beiQuickFilters.EditValue;

				var sourceDataTable = (DataTable)gvResults.GridControl.DataSource;

				string filter;

				// Filter types that carry a day count pass it as the single extra argument; the
				// rest pass null.
				switch (selectedItem.FilterType)
				{
					case QuickFilterType.NotLoggedOnInXDays:
					case QuickFilterType.LoggedOnInXDays:
					case QuickFilterType.PasswordExpiresInLessThanXDays:
					case QuickFilterType.PasswordExpiresInMoreThanXDays:
					case QuickFilterType.AccountExpiresInTheNextXDays:

						// Convert.ToInt32 throws on text that is not a number, and the catch below
						// shows that message.
						var days = Convert.ToInt32(beiQuickFilterDays.EditValue);
						object[] additionalArguments = { days };

						// The filter is built with the domain and credentials of the last
						// successful search.
						filter = QuickFilterGenerator.GetQuickFilterString(_lastSuccessfullDomainName
																				, _lastSuccessfullUsername
																				, _lastSuccessfullPassword
																				, selectedItem.FilterType
																				, additionalArguments);
						break;

					case QuickFilterType.NonExpiringPassword:
					case QuickFilterType.AccountExpired:
					case QuickFilterType.LockedAccount:
					case QuickFilterType.DisabledAccount:
					case QuickFilterType.NeverLoggedOn:
					case QuickFilterType.UnlockedAccount:
					case QuickFilterType.EnabledAccount:
					
						filter = QuickFilterGenerator.GetQuickFilterString(_lastSuccessfullDomainName
																						 , _lastSuccessfullUsername
																						 , _lastSuccessfullPassword
																						 , selectedItem.FilterType
																						 , null);
						break;

					default:
						// This exception is caught below and shown to the user like any other
						// filter error.
						throw new Exception(string.Format("Quick filter of type ({0}) is not supported.", selectedItem));
				}

				// The grid is bound to the table, so setting the default view's RowFilter hides
				// the rows that don't match without reloading data.
				sourceDataTable.DefaultView.RowFilter = filter;

				// Clearing is offered only after a filter has been applied; the clear handler
				// turns the button off again.
				btnClearQuickFilter.Enabled = true;
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(this
									 , ex.Message
									 , Resources.Error
									 , MessageBoxButtons.OK
									 , MessageBoxIcon.Error);
			}
		}

		private void btnClearQuickFilter_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (!(gvResults.GridControl.DataSource is DataTable)) return;

			try
			{
				var sourceDataTable = (DataTable)gvResults.GridControl.DataSource;
				// An empty RowFilter removes the filter and shows every row again.
				sourceDataTable.DefaultView.RowFilter = string.Empty;

				btnClearQuickFilter.Enabled = false;
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(this
									, ex.Message
									, Resources.Error
									, MessageBoxButtons.OK
									, MessageBoxIcon.Error);
			}
		}

		#endregion

		#region [ Disable Objects ]

		private void btnDisable_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Row handles are positions in the active tab's grid view, so the matching DataRows
			// are read here on the UI thread before the worker starts.
			var selectedRowHandles = _activeTabGrid.GetSelectedRows();

			if (selectedRowHandles.Length == 0)
			{
				XtraMessageBox.Show(this
									 , Resources.ErrorNoObjectsSelected
									 , Resources.Error
									 , MessageBoxButtons.OK
									 , MessageBoxIcon.Error);
				return;
			}

			// The confirmation text is formatted with the number of selected rows.
			var userWantsToDisableObjects = XtraMessageBox.Show(this,
															 string.Format(Resources.ConfirmDisableObject
																				, selectedRowHandles.Length),
															 Resources.Confirmation,
															 MessageBoxButtons.YesNo,
															 MessageBoxIcon.Exclamation);

			if (userWantsToDisableObjects != DialogResult.Yes) return;

			// All object actions and Start stay disabled while the worker runs, so a second
			// operation can't touch the same rows. The completion handler turns them back on.
			btnEnable.Enabled
				= btnDisable.Enabled
				= btnDelete.Enabled
				= btnMove.Enabled
				= btnAddToGroup.Enabled
				= btnRemoveFromGroup.Enabled
				= btnRemoveFromAllGroups.Enabled
				= btnSetExpiryDate.Enabled
				= btnStart.Enabled = false;

			lblStatus.Caption = Resources.StatusDisablingObjects;

			string username = null;
			string password = null;

			// The Connect As credentials are used only when a non-blank username was entered,
			// trimmed. Otherwise both values stay null.
			if (_connectAsDialog.Username != null && _connectAsDialog.Username.Trim() != string.Empty)
			{
				username = _connectAsDialog.Username.Trim();
				password = _connectAsDialog.Password;
			}

			var dataRows = new DataRow[selectedRowHandles.Length];

			for (int i = 0; i < selectedRowHandles.Length; i++)
			{
				var rowHandle = selectedRowHandles[i];
				dataRows[i] = _activeTabGrid.GetDataRow(rowHandle);
			}

			// Grid updates are suspended until the completion handler calls EndDataUpdate, while
			// the worker changes and refreshes the bound rows.
			_activeTabGrid.BeginDataUpdate();

			// The worker reads this array by position: rows, then username, then password.
			bgwDisableObjects.RunWorkerAsync(new object[] { dataRows, username, password });
		}

		private void bgWorkerDisableObjects_DoWork(object sender, DoWorkEventArgs e)
		{
			var objects = (object[])e.Argument;
			var dataRows = (DataRow[])objects[0];

			var username = (string)objects[1];
			var password = (string)objects[2];

			int succeeded = 0;
			int failed = 0;

			var failedUsernames = new List<string>();

			bool errorRefreshingData = false;

			for (int i = 0; i < dataRows.Length; i++)
			{
				// Outside the full version, at most _trialLimit objects are handled. With a limit
				// of 5 and 8 rows, only indices 0 to 4 run.
				if (!Utilities.IsFullVersion && i >= _trialLimit) break;

				// The percentage is taken before the current item is processed. With 3 rows it
				// reports 0, 33 and 67, so 100 is never shown.
				var percentCompleted = Convert.ToInt32(((decimal)(i) / dataRows.Length) * 100);

				var statusText = string.Format(Resources.StatusDisablingObject
											 , i + 1
											 , dataRows.Length
											 , percentCompleted);

				// The progress value is always 0; the status text travels in UserState and is
				// shown by the ProgressChanged handler.
				bgwDisableObjects.ReportProgress(0, statusText);

				var dn = Convert.ToString(dataRows[i]["distinguishedName"]);
				var samAccountName = Convert.ToString(dataRows[i]["sAMAccountName"]);

				// With no stored domain controllers, the saved selection is used and written back
				// to the shared field, so the refresh below gets the same list.
				if (_lastSuccessfullDCs == null)
				{
					_lastSuccessfullDCs = Settings.Default.SelectedDCs.ToArray();
				}

				// Every change goes to the first domain controller in the list.
				var selectedDC = _lastSuccessfullDCs[0];

				try
				{
					ADUtilities.DisableObject(selectedDC, dn, username, password);

					succeeded++;
				}
				catch
				{
					failed++;
					failedUsernames.Add(samAccountName);
				}
			}

			try
			{
				// A report view is reloaded as a whole; otherwise each handled row is refreshed in
				// place.
				if (_reportButtonClicked)
				{
					ShowReportData(_reportType);
				}
				else
				{
					for (int i = 0; i < dataRows.Length; i++)
					{
						if (!Utilities.IsFullVersion && i >= _trialLimit) break;

						var percentCompleted = Convert.ToInt32(((decimal)(i) / dataRows.Length) * 100);

						var statusText = string.Format(Resources.StatusRefreshingData
														, i + 1
														, dataRows.Length
														, percentCompleted);

						bgwDisableObjects.ReportProgress(0, statusText);

						// Each row is reloaded with the parameters of the last successful search
						// and its column set, under the configured searcher timeout.
						ADUtilities.RefreshDataRow(dataRows[i]
													, _lastSuccessfullDomainName
													, _lastSuccessfullDCs
													, _lastSuccessfullOUs
													, _lastSuccessfullUsername
													, _lastSuccessfullPassword
													, _lastSuccessfullObjectClass
													, _columnsSettings.GetColumnsByIDs(_lastSuccessfullColumnsIDs)
													, Settings.Default.DirectorySearcherClientTimeout);
					}
				}
			}
			catch (Exception exc)
			{
				// A refresh error is logged and flagged but doesn't hide the change results, which
				// are checked first below.
				Logger.Write(exc);

				errorRefreshingData = true;
			}

			// An empty status clears the per-item text before the worker ends.
			bgwDisableObjects.ReportProgress(0, string.Empty);

			if (failed > 0)
			{
				// An exception thrown here reaches RunWorkerCompleted as e.Error. The message
				// gives the success and failure counts and the failed account names, and it takes
				// precedence over a refresh error.
				throw new Exception(string.Format(Resources.ErrorDisablingObjects
												   , succeeded
												   , failed
												   , string.Join(", ", failedUsernames.ToArray())));
			}
			
			if (errorRefreshingData)
			{
				// A refresh error is reported only when every change succeeded, and it still gives
				// the success count.
				throw new Exception(string.Format(Resources.ErrorCouldNotRefreshData, succeeded));
			}

			// The success count is read back as an int in the completion handler.
			e.Result = succeeded;
		}

		private void bgWorkerDisableObjects_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Runs on the UI thread, so the status label can be set directly from the text passed
			// to ReportProgress.
			lblStatus.Caption = (string)e.UserState;
		}

		private void bgWorkerDisableObjects_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Ends the grid update begun in the click handler, before any message box, whatever
			// the outcome.
			_activeTabGrid.EndDataUpdate();

			// The Error branch covers both failed changes and a failed refresh thrown by the
			// worker.
			if (e.Error != null)
			{
				Logger.Write(e.Error);

				XtraMessageBox.Show(this
									 , e.Error.Message
									 , Resources.Error
									 , MessageBoxButtons.OK
									 , MessageBoxIcon.Error);

				lblStatus.Caption = Resources.Error;
			}
			else
			{
				lblStatus.Caption = Resources.StatusIdle;

				// e.Result is read only on this branch, because reading it after an error would
				// rethrow that error.
				var succeeded = (int)e.Result;

				XtraMessageBox.Show(this
									 , string.Format(Resources.ObjectsDisabled, succeeded)
									 , Resources.Information
									 , MessageBoxButtons.OK
									 , MessageBoxIcon.Information);
			}

			// The buttons are turned back on in both branches.
			btnSetExpiryDate.Enabled
				= btnEnable.Enabled
				= btnDisable.Enabled
				= btnDelete.Enabled
				= btnMove.Enabled
				= btnAddToGroup.Enabled
				= btnRemoveFromGroup.Enabled
				= btnRemoveFromAllGroups.Enabled
				= btnStart.Enabled = true;
		}

		#endregion

		#region [ Enable Objects ]

		/// <summary>
		/// Works like the disable command, with the same selection check, button lock and
		/// credential rule, but uses the enable worker.
		/// </summary>
		private void btnEnable_ItemClick(object sender, ItemClickEventArgs e)
		{
			var selectedRowHandles = _activeTabGrid.GetSelectedRows();

			if (selectedRowHandles.Length == 0)
			{
				XtraMessageBox.Show(this
									 , Resources.ErrorNoObjectsSelected
									 , Resources.Error
									 , MessageBoxButtons.OK
									 , MessageBoxIcon.Error);
				return;
			}

			var userWantsToEnableObjects = XtraMessageBox.Show(this,
															 string.Format(Resources.ConfirmEnableObject
																				, selectedRowHandles.Length),
															 Resources.Confirmation,
															 MessageBoxButtons.YesNo,
															 MessageBoxIcon.Exclamation);

			if (userWantsToEnableObjects != DialogResult.Yes) return;

			btnEnable.Enabled
				= btnDisable.Enabled
				= btnDelete.Enabled
				= btnMove.Enabled
				= btnAddToGroup.Enabled
				= btnRemoveFromGroup.Enabled
				= btnRemoveFromAllGroups.Enabled
				= btnSetExpiryDate.Enabled
				= btnStart.Enabled = false;

			lblStatus.Caption = Resources.StatusEnablingObjects;

			string username = null;
			string password = null;

			// As with disable, the trimmed Connect As username and its password are passed only
			// when the username is not blank.
			if (_connectAsDialog.Username != null && _connectAsDialog.Username.Trim() != string.Empty)
			{
				username = _connectAsDialog.Username.Trim();
				password = _connectAsDialog.Password;
			}

			var dataRows = new DataRow[selectedRowHandles.Length];

			for (int i = 0; i < selectedRowHandles.Length; i++)
			{
				var rowHandle = selectedRowHandles[i];
				dataRows[i] = _activeTabGrid.GetDataRow(rowHandle);
			}

			_activeTabGrid.BeginDataUpdate();

			// The argument order must match the unpacking in bgWorkerEnableObjects_DoWork.
			bgwEnableObjects.RunWorkerAsync(new object[] { dataRows, username, password });
		}

		private void bgWorkerEnableObjects_DoWork(object sender, DoWorkEventArgs e)
		{
			var objects = (object[]) e.Argument;
			var dataRows = (DataRow[]) objects[0];

			var username = (string)objects[1];
			var password = (string)objects[2];

			int succeeded = 0;
			int failed = 0;

			var failedUsernames = new List<string>();

			bool errorRefreshingData = false;

			// The same trial cap, progress formula and first domain controller rule as the disable
			// worker apply here.
			for (int i = 0; i < dataRows.Length; i++)
			{
				if (!Utilities.IsFullVersion && i >= _trialLimit) break;

				var percentCompleted = Convert.ToInt32(((decimal)(i) / dataRows.Length) * 100);

				var statusText = string.Format(Resources.StatusEnablingObject
											 , i + 1
											 , dataRows.Length
											 , percentCompleted);

				bgwEnableObjects.ReportProgress(0, statusText);

				var dn = Convert.ToString(dataRows[i]["distinguishedName"]);
				var samAccountName = Convert.ToString(dataRows[i]["sAMAccountName"]);

				// The fallback to the saved domain controllers also fills the shared field used by
				// the refresh below.
				if (_lastSuccessfullDCs == null)
				{
					_lastSuccessfullDCs = Settings.Default.SelectedDCs.ToArray();
				}

				var selectedDC = _lastSuccessfullDCs[0];

				try
				{
					ADUtilities.EnableObject(selectedDC, dn, username, password);

					succeeded++;
				}
				catch
				{
					failed++;
					failedUsernames.Add(samAccountName);
				}
			}

			try
			{
				// After the changes the data is refreshed the same way as after disabling: the
				// whole report or each row.
				if (_reportButtonClicked)
				{
					ShowReportData(_reportType);
				}
				else
				{
					for (int i = 0; i < dataRows.Length; i++)
					{
						if (!Utilities.IsFullVersion && i >= _trialLimit) break;

						var percentCompleted = Convert.ToInt32(((decimal)(i) / dataRows.Length) * 100);

						var statusText = string.Format(Resources.StatusRefreshingData
														, i + 1
														, dataRows.Length
														, percentCompleted);

						bgwEnableObjects.ReportProgress(0, statusText);

						ADUtilities.RefreshDataRow(dataRows[i]
													, _lastSuccessfullDomainName
													, _lastSuccessfullDCs
													, _lastSuccessfullOUs
													, _lastSuccessfullUsername
													, _lastSuccessfullPassword
													, _lastSuccessfullObjectClass
													, _columnsSettings.GetColumnsByIDs(_lastSuccessfullColumnsIDs)
													, Settings.Default.DirectorySearcherClientTimeout);
					}
				}
			}
			catch (Exception exc)
			{
				// A refresh error is logged and flagged, and the enable results are reported
				// first.
				Logger.Write(exc);

				errorRefreshingData = true;
			}

			bgwEnableObjects.ReportProgress(0, string.Empty);

			if (failed > 0)
			{
				// Failed enables take precedence over a refresh error in the message sent to
				// RunWorkerCompleted.
				throw new Exception(string.Format(Resources.ErrorEnablingObjects
												   , succeeded
												   , failed
												   , string.Join(", ", failedUsernames.ToArray())));
			}
			
			if (errorRefreshingData)
			{
				throw new Exception(string.Format(Resources.ErrorCouldNotRefreshData, succeeded));
			}

			e.Result = succeeded;
		}

		private void bgWorkerEnableObjects_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			lblStatus.Caption = (string)e.UserState;
		}

		private void bgWorkerEnableObjects_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Calls EndDataUpdate to match BeginDataUpdate from btnEnable_ItemClick, before the
			// result is shown.
			_activeTabGrid.EndDataUpdate();

			if (e.Error != null)
			{
				Logger.Write(e.Error);

				XtraMessageBox.Show(this
									 , e.Error.Message
									 , Resources.Error
									 , MessageBoxButtons.OK
									 , MessageBoxIcon.Error);

				lblStatus.Caption = Resources.Error;
			}
			else
			{
				lblStatus.Caption = Resources.StatusIdle;

				// The count comes from e.Result, set at the end of bgWorkerEnableObjects_DoWork.
				var succeeded = (int)e.Result;

				XtraMessageBox.Show(this
									 , string.Format(Resources.ObjectsEnabled, succeeded)
									 , Resources.Information
									 , MessageBoxButtons.OK
									 , MessageBoxIcon.Information);
			}

			btnSetExpiryDate.Enabled
				= btnEnable.Enabled
				= btnDisable.Enabled
				= btnDelete.Enabled
				= btnMove.Enabled
				= btnAddToGroup.Enabled
				= btnRemoveFromGroup.Enabled
				= btnRemoveFromAllGroups.Enabled
				= btnStart.Enabled = true;
		}

		#endregion

		#region [ Delete Objects ]

		/// <summary>
		/// Deletion uses the same selection check, confirmation, button lock and worker pattern as
		/// disable and enable.
		/// </summary>
		private void btnDelete_ItemClick(object sender, ItemClickEventArgs e)
		{
			var selectedRowHandles = _activeTabGrid.GetSelectedRows();

			if (selectedRowHandles.Length == 0)
			{
				XtraMessageBox.Show(this
									 , Resources.ErrorNoObjectsSelected
									 , Resources.Error
									 , MessageBoxButtons.OK
									 , MessageBoxIcon.Error);
				return;
			}

			var userWantsToDeleteObjects = XtraMessageBox.Show(this
															 , string.Format(Resources.ConfirmDeleteObject, selectedRowHandles.Length)
															 , Resources.Confirmation
															 , MessageBoxButtons.YesNo
															 , MessageBoxIcon.Exclamation);

			if (userWantsToDeleteObjects != DialogResult.Yes) return;

			btnEnable.Enabled
				= btnDisable.Enabled
				= btnDelete.Enabled
				= btnMove.Enabled
				= btnAddToGroup.Enabled
				= btnRemoveFromGroup.Enabled
				= btnRemoveFromAllGroups.Enabled
				= btnSetExpiryDate.Enabled 
				= btnStart.Enabled = false;

			lblStatus.Caption = Resources.StatusDeletingObjects;

			string username = null;
			string password = null;

			// Credentials follow the same rule: a trimmed non-blank username with its password,
			// otherwise null for both.
			if (_connectAsDialog.Username != null && _connectAsDialog.Username.Trim() != string.Empty)
			{
				username = _connectAsDialog.Username.Trim();
				password = _connectAsDialog.Password;
			}

			var dataRows = new DataRow[selectedRowHandles.Length];

			for (int i = 0; i < selectedRowHandles.Length; i++)
			{
				var rowHandle = selectedRowHandles[i];
				dataRows[i] = _activeTabGrid.GetDataRow(rowHandle);
			}

			_activeTabGrid.BeginDataUpdate();

			// The rows are read on the UI thread, then rows, username and password are passed to
			// the delete worker in that order.
			bgwDeleteObjects.RunWorkerAsync(new object[] { dataRows, username, password });
		}

		private void bgWorkerDeleteObjects_DoWork(object sender, DoWorkEventArgs e)
		{
			var objects = (object[])e.Argument;
			var dataRows = (DataRow[])objects[0];

			var username = (string)objects[1];
			var password = (string)objects[2];

			int succeeded = 0;
			int failed = 0;

			var failedUsernames = new List<string>();

			bool errorRefreshingData = false;

			for (int i = 0; i < dataRows.Length; i++)
			{
				// The trial cap and progress percentage follow the same rule as the disable
				// worker.
				if (!Utilities.IsFullVersion && i >= _trialLimit) break;

				var percentCompleted = Convert.ToInt32(((decimal)(i) / dataRows.Length) * 100);

				var statusText = string.Format(Resources.StatusDeletingObject
											 , i + 1
											 , dataRows.Length
											 , percentCompleted);

				bgwDeleteObjects.ReportProgress(0, statusText);

				var dn = Convert.ToString(dataRows[i]["distinguishedName"]);
				var samAccountName = Convert.ToString(dataRows[i]["sAMAccountName"]);

				if (_lastSuccessfullDCs == null)
				{
					_lastSuccessfullDCs = Settings.Default.SelectedDCs.ToArray();
				}

				var selectedDC = _lastSuccessfullDCs[0];

				try
				{
					// Each delete goes to the first domain controller; a failure is counted and
					// the loop continues.
					ADUtilities.DeleteObject(selectedDC, dn, username, password);

					succeeded++;
				}
				catch
				{
					failed++;
					failedUsernames.Add(samAccountName);
				}
			}

			try
			{
				// Either the full report is reloaded or each handled row is refreshed with the
				// last successful search parameters.
				if (_reportButtonClicked)
				{
					ShowReportData(_reportType);
				}
				else
				{
					for (int i = 0; i < dataRows.Length; i++)
					{
						if (!Utilities.IsFullVersion && i >= _trialLimit) break;

						var percentCompleted = Convert.ToInt32(((decimal)(i) / dataRows.Length) * 100);

						var statusText = string.Format(Resources.StatusRefreshingData
														, i + 1
														, dataRows.Length
														, percentCompleted);

						bgwDeleteObjects.ReportProgress(0, statusText);

						ADUtilities.RefreshDataRow(dataRows[i]
													, _lastSuccessfullDomainName
													, _lastSuccessfullDCs
													, _lastSuccessfullOUs
													, _lastSuccessfullUsername
													, _lastSuccessfullPassword
													, _lastSuccessfullObjectClass
													, _columnsSettings.GetColumnsByIDs(_lastSuccessfullColumnsIDs)
													, Settings.Default.DirectorySearcherClientTimeout);
					}
				}
			}
			catch
			{
				// Any refresh exception only sets the flag; nothing is logged on this path.
				errorRefreshingData = true;
			}
			
			bgwDeleteObjects.ReportProgress(0, string.Empty);

			if (failed > 0)
			{
				// Failed deletes are reported before a refresh error, with the success and failure
				// counts and the failed account names.
				throw new Exception(string.Format(Resources.ErrorDeletingObjects
												   , succeeded
												   , failed
												   , string.Join(", ", failedUsernames.ToArray())));
			}

			if (errorRefreshingData)
			{
				throw new Exception(string.Format(Resources.ErrorCouldNotRefreshData, succeeded));
			}

			e.Result = succeeded;
		}

		private void bgWorkerDeleteObjects_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Shows the delete worker's status text on the UI thread.
			lblStatus.Caption = (string)e.UserState;
		}

		#endregion
	}
}
