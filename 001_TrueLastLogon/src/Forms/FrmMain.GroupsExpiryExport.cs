/*
 * Runs two bulk Active Directory edits on the rows selected in the active results grid: removing
 * objects from all their groups and setting account expiry dates. It also handles the file
 * encoding choice, printing and file export commands. Each bulk edit starts in a click handler on
 * the UI thread, which confirms the action, disables the action buttons, copies the selected
 * DataRows and credentials into an argument array and starts a BackgroundWorker. Its DoWork
 * handler edits and then refreshes the rows, sending status text that the ProgressChanged handler
 * shows; its RunWorkerCompleted handler ends the grid update, reports the outcome and re-enables
 * the buttons. Export commands pick their format from the caption of the ribbon item remembered
 * when its popup opened.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Links;
using TrueLastLogon.Exporting;
using TrueLastLogon.Helpers;
using TrueLastLogon.Properties;
using TrueLastLogon.Tracing;

namespace TrueLastLogon.Forms
{
	public partial class FrmMain : RibbonForm
	{
		#region Events
		private void bgWorkerRemoveFromGroup_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Ends the grid's data update first, so the grid resumes on both the error path and
			// the success path.
			_activeTabGrid.EndDataUpdate();
			// A DoWork exception arrives here as e.Error. Reading e.Result in that case would
			// rethrow it, which is why the result is only read in the else branch.
			if (e.Error != null)
			{
				Logger.Write(e.Error);
				XtraMessageBox.Show(this, e.Error.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				lblStatus.Caption = Properties.Resources.Error;
			}
			else
			{
				lblStatus.Caption = Properties.Resources.StatusIdle;
				int removedObjectsCount = (int)e.Result;
				XtraMessageBox.Show(this, string.Format(Properties.Resources.ObjectsRemovedFromGroup, removedObjectsCount), Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		    // Runs on both paths, so the buttons disabled before the worker started are restored.
		    SetActionsButtonsState(true);
		}
		private void btnRemoveFromAllGroups_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Row handles are positions in the grid view. They are turned into DataRow objects
			// below before being handed to the background thread.
			int[] selectedRows = _activeTabGrid.GetSelectedRows();
			if (selectedRows.Length == 0)
			{
				XtraMessageBox.Show(this, Properties.Resources.ErrorNoObjectsSelected, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// The confirmation text is given the number of selected rows. Outside the full
			// version, this can be more than the number of rows actually processed.
			if (XtraMessageBox.Show(this, string.Format(Properties.Resources.ConfirmRemoveFromAllGroups, selectedRows.Length), Properties.Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
			{
				return;
			}
		    SetActionsButtonsState(false);
		    lblStatus.Caption = Properties.Resources.StatusRemovingObjectsFromAllGroups;

			// Null credentials are passed on when the connect-as user name is null or blank. Only
			// the user name is trimmed; the password is used as entered.
			string username = null;
			string password = null;
			if (_connectAsDialog.Username != null && _connectAsDialog.Username.Trim() != string.Empty)
			{
				username = _connectAsDialog.Username.Trim();
				password = _connectAsDialog.Password;
			}

		    DataRow[] selectedDataRows = new DataRow[selectedRows.Length];
			for (int i = 0; i < selectedRows.Length; i++)
			{
				int selectedRowHandle = selectedRows[i];
			    selectedDataRows[i] = _activeTabGrid.GetDataRow(selectedRowHandle);
			}

			// Suspends grid updates while the worker changes the rows; the RunWorkerCompleted
			// handler calls EndDataUpdate. The argument order here (rows, user name, password)
			// must match the casts in DoWork.
			_activeTabGrid.BeginDataUpdate();
			bgwRemoveFromAllGroups.RunWorkerAsync(new object[] { selectedDataRows, username, password });
		}
		private void bgWorkerRemoveFromAllGroups_DoWork(object sender, DoWorkEventArgs e)
		{
			object[] args = (object[])e.Argument;
			DataRow[] selectedRows = (DataRow[])args[0];
			string username = (string)args[1];
			string password = (string)args[2];
			int removedObjectsCount = 0;
			int erroredObjectsCount = 0;
			List<string> erroredObjects = new List<string>();
			for (int i = 0; i < selectedRows.Length; i++)
			{
				// Outside the full version the loop stops at _trialLimit. For example, with a
				// limit of 5 and 8 selected rows, only indices 0 to 4 are processed and the
				// removed count can reach at most 5.
				if (!Utilities.IsFullVersion && i >= _trialLimit) break;

				// The percentage is taken before the current object is processed. With 8 rows, i =
				// 2 gives 2 / 8 * 100 = 25. The last object gives 87.5, which Convert.ToInt32
				// rounds to 88, so 100 is never shown.
				int percComplete = Convert.ToInt32((((decimal)(i) / selectedRows.Length) * 100));
				string msg = string.Format(Properties.Resources.StatusRemovingObjectFromAllGroups, i + 1, selectedRows.Length, percComplete);
				// The percentage argument of ReportProgress is always 0; the ProgressChanged
				// handler displays only the formatted text passed as user state.
				bgwRemoveFromAllGroups.ReportProgress(0, msg);

				string distinguishedName = Convert.ToString(selectedRows[i]["distinguishedName"]);
				string samAccountName = Convert.ToString(selectedRows[i]["sAMAccountName"]);
				// The fallback array is stored in the shared field, so the refresh below and later
				// operations use the same list of DCs.
				if (_lastSuccessfullDCs == null)
				{
					// this means that the report was generated in unconnected mode, so it used the default DCs
					_lastSuccessfullDCs = Properties.Settings.Default.SelectedDCs.ToArray();
				}
				// Only the first DC in the list is used for the change.
				string dc = _lastSuccessfullDCs[0];

				// A failure on one object does not stop the batch. Any exception counts the object
				// as failed and keeps its sAMAccountName for the summary message.
				try
				{
					ActiveDirectory.ADUtilities.RemoveObjectFromAllGroups(dc, distinguishedName, username, password);
					removedObjectsCount++;
				}
				catch
				{
					erroredObjectsCount++;
					erroredObjects.Add(samAccountName);
					continue;
				}
			}

			bool errorRefreshingData = false;
			try
			{
				// When _reportButtonClicked is false, each processed row is re-read in place using
				// the connection settings of the last successful query. Otherwise the whole report
				// is reloaded through ShowReportData(_reportType).
				if (_reportButtonClicked == false)
				{
					// refresh rows to see the update
                    for (int i = 0; i < selectedRows.Length; i++)
                    {
                        // Uses the same trial cutoff as the edit loop, so only rows that could
                        // have been changed are refreshed.
                        if (!Utilities.IsFullVersion && i >= _trialLimit) break;

                        int percComplete = Convert.ToInt32((((decimal)(i) / selectedRows.Length) * 100));
                        string msg = string.Format(Properties.Resources.StatusRefreshingData, i + 1, selectedRows.Length, percComplete);
                        bgwRemoveFromAllGroups.ReportProgress(0, msg);

                        ActiveDirectory.ADUtilities.RefreshDataRow(selectedRows[i], _lastSuccessfullDomainName, _lastSuccessfullDCs, _lastSuccessfullOUs, _lastSuccessfullUsername, _lastSuccessfullPassword, _lastSuccessfullObjectClass, _columnsSettings.GetColumnsByIDs(_lastSuccessfullColumnsIDs), Properties.Settings.Default.DirectorySearcherClientTimeout);
                    }
				} //(_reportButtonClicked == false)
				else
				{
					// we don't need to refresh one by one - we can fetch the whole data from AD again
					ShowReportData(_reportType);
				}
			}
			catch
			{
				// Any refresh exception stops the remaining refresh steps and is only recorded
				// here; it is reported after the edit failures are checked.
				errorRefreshingData = true;
			}
			// Clears the status text before the completion handler sets its own caption.
			bgwRemoveFromAllGroups.ReportProgress(0, string.Empty);

			// Per-object failures take precedence: if any object failed, the message gives both
			// counts and the failed names, and a refresh error is not reported separately.
			// Throwing here hands the message to RunWorkerCompleted as e.Error.
			if (erroredObjectsCount != 0)
			{
				throw new Exception(string.Format(Properties.Resources.ErrorRemovingObjectsFromAllGroups, removedObjectsCount, erroredObjectsCount, string.Join(", ", erroredObjects.ToArray())));
			}
			if (errorRefreshingData == true)
			{
				// Reached only when every edit succeeded but the refresh failed. The message still
				// includes how many objects were changed.
				throw new Exception(string.Format(Properties.Resources.ErrorCouldNotRefreshData, removedObjectsCount));
			}
			// Set only when nothing failed; the completion handler casts it back to int.
			e.Result = removedObjectsCount;
		}
		private void bgWorkerRemoveFromAllGroups_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
		    // UserState carries the status string from ReportProgress, including the empty string
		    // sent at the end of DoWork.
		    lblStatus.Caption = (string) e.UserState;
		}
		private void bgWorkerRemoveFromAllGroups_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Ends the data update started in the click handler, on both outcomes, before any
			// message box is shown.
			_activeTabGrid.EndDataUpdate();
			if (e.Error != null)
			{
				Logger.Write(e.Error);
				XtraMessageBox.Show(this, e.Error.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                lblStatus.Caption = Properties.Resources.Error;
            }
			else
			{
                lblStatus.Caption = Properties.Resources.StatusIdle;
                int removedObjectsCount = (int)e.Result;
                XtraMessageBox.Show(this, string.Format(Properties.Resources.ObjectsRemovedFromAllGroups, removedObjectsCount), Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
            SetActionsButtonsState(true);
		}
		/// <summary>
		/// Follows the same flow as removing from all groups, but shows the expiry date dialog
		/// before the confirmation. Cancelling either dialog changes nothing and leaves the buttons
		/// enabled.
		/// </summary>
		private void btnSetExpiryDate_ItemClick(object sender, ItemClickEventArgs e)
		{
			int[] selectedRows = _activeTabGrid.GetSelectedRows();
			if (selectedRows.Length == 0)
			{
				XtraMessageBox.Show(this, Properties.Resources.ErrorNoObjectsSelected, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (_expiryDateSelectorDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}

			if (XtraMessageBox.Show(this, string.Format(Properties.Resources.ConfirmSetExpiryDate, selectedRows.Length), Properties.Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
			{
				return;
			}
            SetActionsButtonsState(false);
		    lblStatus.Caption = Properties.Resources.StatusSettingsExpiryDates;

			string username = null;
			string password = null;
			if (_connectAsDialog.Username != null && _connectAsDialog.Username.Trim() != string.Empty)
			{
				username = _connectAsDialog.Username.Trim();
				password = _connectAsDialog.Password;
			}

		    DataRow[] selectedDataRows = new DataRow[selectedRows.Length];
			for (int i = 0; i < selectedRows.Length; i++)
			{
				int selectedRowHandle = selectedRows[i];
			    selectedDataRows[i] = _activeTabGrid.GetDataRow(selectedRowHandle);
			}

			_activeTabGrid.BeginDataUpdate();
			// The selected date travels as the fourth argument and is cast back to DateTime in
			// DoWork.
			bgwSetExpiry.RunWorkerAsync(new object[] { selectedDataRows, username, password, _expiryDateSelectorDialog.SelectedDate });
		}
		private void bgWorkerSetExpiry_DoWork(object sender, DoWorkEventArgs e)
		{
			object[] args = (object[])e.Argument;
			DataRow[] selectedRows = (DataRow[])args[0];
			string username = (string)args[1];
			string password = (string)args[2];
			DateTime expirationDate = (DateTime)args[3];
			int updatedObjectsCount = 0;
			int erroredObjectsCount = 0;
			List<string> erroredObjects = new List<string>();
			for (int i = 0; i < selectedRows.Length; i++)
			{
				// The trial cutoff, percentage and progress text follow the same rules as in the
				// remove-from-all-groups loop.
				if (!Utilities.IsFullVersion && i >= _trialLimit) break;

				int percComplete = Convert.ToInt32((((decimal)(i) / selectedRows.Length) * 100));
				string msg = string.Format(Properties.Resources.StatusSettingsExpiryDate, i + 1, selectedRows.Length, percComplete);
				bgwSetExpiry.ReportProgress(0, msg);

				string distinguishedName = Convert.ToString(selectedRows[i]["distinguishedName"]);
				string samAccountName = Convert.ToString(selectedRows[i]["sAMAccountName"]);
				if (_lastSuccessfullDCs == null)
				{
					// this means that the report was generated in unconnected mode, so it used the default DCs
					_lastSuccessfullDCs = Properties.Settings.Default.SelectedDCs.ToArray();
				}
				string dc = _lastSuccessfullDCs[0];

				// Every object gets the same expirationDate. Failures are counted and named
				// without stopping the loop.
				try
				{
					ActiveDirectory.ADUtilities.SetExpirationDate(dc, distinguishedName, username, password, expirationDate);
					updatedObjectsCount++;
				}
				catch
				{
					erroredObjectsCount++;
					erroredObjects.Add(samAccountName);
					continue;
				}
			}

			bool errorRefreshingData = false;
			try
			{
				// Refreshes the rows in the same way as the group removal worker: row by row with
				// the last successful query settings, or a full report reload after a report
				// button click.
				if (_reportButtonClicked == false)
				{
					// refresh rows to see the update
                    for (int i = 0; i < selectedRows.Length; i++)
                    {
                        if (!Utilities.IsFullVersion && i >= _trialLimit) break;

                        int percComplete = Convert.ToInt32((((decimal)(i) / selectedRows.Length) * 100));
                        string msg = string.Format(Properties.Resources.StatusRefreshingData, i + 1, selectedRows.Length, percComplete);
                        bgwSetExpiry.ReportProgress(0, msg);

                        ActiveDirectory.ADUtilities.RefreshDataRow(selectedRows[i], _lastSuccessfullDomainName, _lastSuccessfullDCs, _lastSuccessfullOUs, _lastSuccessfullUsername, _lastSuccessfullPassword, _lastSuccessfullObjectClass, _columnsSettings.GetColumnsByIDs(_lastSuccessfullColumnsIDs), Properties.Settings.Default.DirectorySearcherClientTimeout);
                    }
				} //(_reportButtonClicked == false)
				else
				{
					// we don't need to refresh one by one - we can fetch the whole data from AD again
					ShowReportData(_reportType);
				}
			}
			catch
			{
				errorRefreshingData = true;
			}
			bgwSetExpiry.ReportProgress(0, string.Empty);

			if (erroredObjectsCount != 0)
			{
				// Edit failures are reported ahead of refresh failures, as in the group removal
				// worker.
				throw new Exception(string.Format(Properties.Resources.ErrorStatusSettingsExpiryDate, updatedObjectsCount, erroredObjectsCount, string.Join(", ", erroredObjects.ToArray())));
			}
			if (errorRefreshingData == true)
			{
				throw new Exception(string.Format(Properties.Resources.ErrorCouldNotRefreshData, updatedObjectsCount));
			}
			// The updated count reaches the completion handler only when there were no edit or
			// refresh errors.
			e.Result = updatedObjectsCount;
		}
		private void bgWorkerSetExpiry_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
		    lblStatus.Caption = (string) e.UserState;
		}
		private void bgWorkerSetExpiry_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			_activeTabGrid.EndDataUpdate();
			if (e.Error != null)
			{
				Logger.Write(e.Error);
				XtraMessageBox.Show(this, e.Error.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				lblStatus.Caption = Properties.Resources.Error;
			}
			else
			{
				lblStatus.Caption = Properties.Resources.StatusIdle;
				int updatedObjectsCount = (int)e.Result;
				XtraMessageBox.Show(this, string.Format(Properties.Resources.ObjectsExpiryDateSet, updatedObjectsCount), Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
            SetActionsButtonsState(true);
		}
        private void cbEncodingCheckbox_ItemClick(object sender, ItemClickEventArgs e)
        {
            var button = (BarCheckItem)e.Item;

            // ASCII is the fallback when the clicked item matches none of the three encoding check
            // items.
            FileEncoding fileEncoding = FileEncoding.ASCII;
            if (button == cbEncodingASCII)
            {
                fileEncoding = FileEncoding.ASCII;
            }
            else
                if (button == cbEncodingUnicode)
            {
                fileEncoding = FileEncoding.Unicode;
            }
            else
                if (button == cbEncodingUTF8)
            {
                fileEncoding = FileEncoding.UTF8;
            }
            // Applies the choice through SetFileEncoding and then saves it as the default in the
            // user settings. ExportToCsv reads the current choice through GetFileEncoding.
            SetFileEncoding(fileEncoding);

            Settings.Default.DefaultFileEncoding = fileEncoding;
            Settings.Default.Save();
        }
        private void bbiPrintSimple_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Prints through the form's printableComponentLinkGrid with the standard print dialog,
            // whereas the advanced print below builds its own link.
            printableComponentLinkGrid.PrintDlg();
        }
        private void bbiPrintAdvance_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The PrintingSystem is disposed once the modal preview dialog closes.
            using (PrintingSystem ps = new PrintingSystem())
            {
                // Hides the background, footer, header and watermark commands in the preview.
                ps.SetCommandVisibility(PrintingSystemCommand.Background, CommandVisibility.None);
                ps.SetCommandVisibility(PrintingSystemCommand.Footer, CommandVisibility.None);
                ps.SetCommandVisibility(PrintingSystemCommand.Header, CommandVisibility.None);
                ps.SetCommandVisibility(PrintingSystemCommand.WatermarkText, CommandVisibility.None);
                ps.SetCommandVisibility(PrintingSystemCommand.Watermark, CommandVisibility.None);

                PrintableComponentLink link = new PrintableComponentLink(ps);
                // Prints the grid of whichever tab is active.
                link.Component = _activeTabGrid.GridControl;

                // Show the end-user the created report.
                LinkPrintTool tool = new LinkPrintTool(link);
                tool.PreviewRibbonForm.MaximizeBox = false;
                tool.PreviewRibbonForm.MinimizeBox = false;
                tool.ShowRibbonPreviewDialog(gcResults.LookAndFeel);
            }
        }
		#endregion
        #region gvResults_SelectionChanged
        private void gvResults_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Both selected-row export buttons are enabled exactly when gvResults has at least one
            // selected row.
            bbiCsvExportSelected.Enabled = bbiExportSelectedRows.Enabled = gvResults.SelectedRowsCount > 0;
        }
        #endregion
        #region popup_BeforePopup
        private void popup_BeforePopup(object sender, CancelEventArgs e)
        {
            // Remembers the item whose link is highlighted when the popup opens; Export later uses
            // its caption to choose the format. If nothing is highlighted, the previous _ownerItem
            // is kept.
            BarItemLink currentLink = ribbonControl.Manager.HighlightedLink;
            if (currentLink != null)
            {
                _ownerItem = currentLink.Item;
            }
        } 
        #endregion
        #region ExportAllRows_ItemClick
        private void ExportAllRows_ItemClick(object sender, ItemClickEventArgs e)
        {
            Export(false);
        }
        #endregion
        #region ExportSelectedRows_ItemClick
        private void ExportSelectedRows_ItemClick(object sender, ItemClickEventArgs e)
        {
            Export(true);
        }
        #endregion

        #region Export
        /// <summary>
        /// Export
        /// </summary>
        /// <param name="exportSelectedOnly"></param>
        private void Export(bool exportSelectedOnly)
        {
            // Set on the active grid before any export, so the selected-only choice applies to it.
            // The setting stays in place until the next export call.
            _activeTabGrid.OptionsPrint.PrintSelectedRowsOnly = exportSelectedOnly;

            // With no remembered item, nothing is exported.
            if (_ownerItem != null)
            {
                // You saved a link to the BarItem owner earlier in the ribbon's BeforePopup event handler. 
                // The code here checks the caption of the owner item and performs specific export commands respectively.
                switch (_ownerItem.Caption)
                {
                    case "CSV":
                        ExportToCsv();
                        break;
                    case "Excel (XLS)":
                        ExportToExcel();
                        break;
                    case "Excel (XLSX)":
                        ExportToXlsx();
                        break;
                    case "PDF":
                        ExportToPdf();
                        break;
                    case "Database":
                        ExportToDatabase(exportSelectedOnly);
                        break;
                }
            }
        }
        #endregion
        #region ExportToCsv
        /// <summary>
        /// Export to CSV file.
        /// </summary>
        private void ExportToCsv()
        {
            try
            {
                // With DefaultExt "csv", the filter becomes "<CsvFiles text>
                // (*.csv)|*.csv|<AllFiles text> (*.*)|*.*". The file name is cleared so no earlier
                // name is offered.
                saveFileDialog.DefaultExt = "csv";
                saveFileDialog.Filter = string.Format("{1} (*.{0})|*.{0}|{2} (*.*)|*.*", saveFileDialog.DefaultExt, Properties.Resources.CsvFiles, Properties.Resources.AllFiles);
                saveFileDialog.FileName = string.Empty;
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The encoding comes from the current setting and is assigned to the CSV
                    // options before the document is built and exported.
                    Encoding encoding = GetEncodingObject(GetFileEncoding());
                    printableComponentLinkGrid.PrintingSystem.ExportOptions.Csv.Encoding = encoding;
                    // CreateDocument rebuilds the printable document from the grid, so the file
                    // reflects the current rows.
                    printableComponentLinkGrid.CreateDocument();
                    printableComponentLinkGrid.PrintingSystem.ExportToCsv(saveFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                // Export errors are shown to the user but not written to the log, unlike the
                // background worker errors.
                XtraMessageBox.Show(this, ex.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region ExportToExcel
        /// <summary>
        /// Export to Excel 97-2003 (xls) file
        /// </summary>
        private void ExportToExcel()
        {
            try
            {
                saveFileDialog.DefaultExt = "xls";
                saveFileDialog.Filter = string.Format("{1} (*.{0})|*.{0}|{2} (*.*)|*.*", saveFileDialog.DefaultExt, Properties.Resources.XlsFiles, Properties.Resources.AllFiles);
                saveFileDialog.FileName = string.Empty;
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Suppress256ColumnsWarning stops the export from warning when the grid has
                    // more columns than the 256 that an XLS sheet can hold.
                    XlsExportOptions options = new XlsExportOptions();
                    options.Suppress256ColumnsWarning = true;
                    printableComponentLinkGrid.CreateDocument();
                    printableComponentLinkGrid.PrintingSystem.ExportToXls(saveFileDialog.FileName, options);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region ExportToXlsx
        /// <summary>
        /// Export to Excel 2007 (xlsx) file 
        /// </summary>
        private void ExportToXlsx()
        {
            try
            {
                saveFileDialog.DefaultExt = "xlsx";
                saveFileDialog.Filter = string.Format("{1} (*.{0})|*.{0}|{2} (*.*)|*.*", saveFileDialog.DefaultExt, Properties.Resources.XlsxFiles, Properties.Resources.AllFiles);
                saveFileDialog.FileName = string.Empty;
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // XLSX is exported with default options; the document is rebuilt first, as in
                    // the other exports.
                    printableComponentLinkGrid.CreateDocument();
                    printableComponentLinkGrid.PrintingSystem.ExportToXlsx(saveFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
	}
}
