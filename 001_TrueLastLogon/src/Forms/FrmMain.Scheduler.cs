/*
 * Shows the scheduled jobs from a settings file in a grid, lets the user add, clone, edit, delete,
 * pause and run them, and runs the selected ones on a background worker. Each change reloads the
 * file, changes its Schedules list, saves it, and then calls RefreshGrid, which loads the file
 * again and rebinds the grid. RefreshGrid also stores _schedulerSettingsFilePath, which the other
 * handlers read, so the scheduler ribbon page must have been selected first. RunNow fills
 * _selectedSchedules, which bgwScheduler_DoWork and bgwScheduler_RunWorkerCompleted then read, and
 * _userHasWriteAccessToSettingsFile decides which buttons are enabled.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using TrueLastLogon.Configuration;
using TrueLastLogon.Dialogs;
using TrueLastLogon.Exporting;
using TrueLastLogon.Helpers;
using TrueLastLogon.Management;
using TrueLastLogon.Properties;
using TrueLastLogon.Reporting;
using TrueLastLogon.Scheduling;
using TrueLastLogon.Tracing;
using ActionsExecuter = TrueLastLogon.Management.ActionsExecuter;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using DateTime = System.DateTime;
using Exception = System.Exception;

namespace TrueLastLogon.Forms
{
    public partial class FrmMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Events

        /// <summary>
        /// Points _activeTabGrid and the print link at the grid on the newly selected tab. The
        /// break means only the first GridControl on the page is used, and a page with no grid
        /// leaves both values as they were.
        /// </summary>
        private void tabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            XtraTabPage page = e.Page;

            if (page == null)
            {
                return;
            }

            foreach (GridControl gridControl in page.Controls.OfType<GridControl>())
            {
                _activeTabGrid = gridControl.MainView as GridView;
                printableComponentLinkGrid.Component = gridControl;
                break;
            }
        }

        private void ribbonControl_SelectedPageChanged(object sender, EventArgs e)
        {
            var control = sender as DevExpress.XtraBars.Ribbon.RibbonControl;

            if (control == null)
            {
                return;
            }

            // Selecting the scheduler page reloads the schedules and shows their tab. Any other
            // ribbon page hides that tab and goes back to the result tab.
            if (control.SelectedPage.Name.Equals("rpScheduler"))
            {
                RefreshGrid();

                // RefreshGrid above only enables buttons when the user has write access. The
                // buttons switched off here therefore stay off for read-only users.
                if (!_userHasWriteAccessToSettingsFile)
                {
                    tabPageSchedules.Text = string.Format("{0} ({1})", "Schedules", Properties.Resources.ReadOnlyMode);

                    btnNewSchedule.Enabled = btnCloneSchedule.Enabled = btnEditSchedule.Enabled = btnDeleteSchedule.Enabled = btnPauseSchedule.Enabled = btnRunNow.Enabled = false;
                }
                else
                {
                    tabPageSchedules.Text = "Schedules";
                }

                tabControl.Visible = true;
                tabPageSchedules.PageVisible = true;
                tabControl.SelectedTabPage = tabPageSchedules;
            }
            else
            {
                tabPageSchedules.PageVisible = false;
                tabControl.SelectedTabPage = tabPageResult;

                lblStatus.Caption = "Idle";
            }
        }

        /// <summary>
        /// Resolves the settings path on every call and keeps it in _schedulerSettingsFilePath for
        /// the other handlers. It then binds the loaded Schedules list directly as the grid's data
        /// source. gvSchedules_CustomUnboundColumnData casts DataSource back to
        /// List&lt;Schedule&gt;, so the bound object must stay that type. On any error the
        /// exception is logged and shown, and the grid keeps its earlier data.
        /// </summary>
        private void RefreshGrid(Guid? focusedScheduleID = null)
        {
            try
            {
                _schedulerSettingsFilePath = Utilities.GetFullPathRelativeToAssembly(Settings.Default.SchedulerSettingsFilePath);
                var schedulerSettings = SchedulerSettings.Load(_schedulerSettingsFilePath);

                gridSchedules.DataSource = schedulerSettings.Schedules;
                gvSchedules.BestFitColumns();

                if (_userHasWriteAccessToSettingsFile)
                {
                    // The six row-dependent buttons are enabled only when at least one row exists.
                    // btnNewSchedule is left out, so an empty list still lets the user add a
                    // schedule.
                    btnPauseSchedule.Enabled = btnRunNow.Enabled = btnRefreshSchedule.Enabled = btnDeleteSchedule.Enabled = btnEditSchedule.Enabled = btnCloneSchedule.Enabled = gvSchedules.RowCount > 0;
                }

                lblStatus.Caption = string.Format(Properties.Resources.SchedulesLastRefresh, DateTime.Now.ToLongTimeString());

                if (focusedScheduleID != null)
                {
                    // FindIndex gives the position in the data list, and GetRowHandle turns it
                    // into a grid row handle, which may differ when the grid is sorted. For
                    // example, a schedule just appended as the sixth item has list index 5. A
                    // result of -1, when the ID is not in the file, leaves the focus unchanged.
                    int focusedRow = schedulerSettings.Schedules.FindIndex(x => x.ID == focusedScheduleID.GetValueOrDefault());

                    if (focusedRow != -1)
                    {
                        gvSchedules.FocusedRowHandle = gvSchedules.GetRowHandle(focusedRow);
                        gvSchedules.ClearSelection();
                        gvSchedules.SelectRow(gvSchedules.FocusedRowHandle);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex);
                XtraMessageBox.Show(this, ex.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void gvSchedules_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            // ListSourceRowIndex indexes the bound list, not the visible row order, so this lookup
            // stays correct when the grid is sorted.
            List<Schedule> schedules = (List<Schedule>)gvSchedules.DataSource;
            Schedule schedule = schedules[e.ListSourceRowIndex];

            if (e.Column == gcTrigger)
            {
                // Set the value of the Trigger column //

                if (schedule.Trigger is Scheduling.Triggers.MinuteTrigger)
                {
                    // The first matching trigger type sets the text. A trigger type not listed
                    // leaves e.Value untouched, so the cell stays blank.
                    e.Value = Resources.TriggerMinuteDesc;
                    return;
                }
                if (schedule.Trigger is Scheduling.Triggers.HourlyTrigger)
                {
                    e.Value = Resources.TriggerHourlyDesc;
                    return;
                }
                if (schedule.Trigger is Scheduling.Triggers.OnceTrigger)
                {
                    e.Value = Resources.TriggerOnceDesc;
                    return;
                }
                if (schedule.Trigger is Scheduling.Triggers.DailyTrigger)
                {
                    e.Value = Resources.TriggerDailyDesc;
                    return;
                }
                if (schedule.Trigger is Scheduling.Triggers.WeeklyTrigger)
                {
                    e.Value = Resources.TriggerWeeklyDesc;
                    return;
                }
                if (schedule.Trigger is Scheduling.Triggers.MonthlyTrigger)
                {
                    e.Value = Resources.TriggerMonthlyDesc;
                    return;
                }
            }
            else if (e.Column == gcScheduleType)
            {
                // Set the value of the Schedule Type column //

                if (schedule is ExportSchedule)
                {
                    var exportSchedule = (ExportSchedule)schedule;

                    // The export format text comes from the concrete type of ExportInfo. A type
                    // not listed below leaves an empty string inside the formatted column text.
                    string exportType = string.Empty;

                    if (exportSchedule.ExportInfo is CSVExportInfo)
                    {
                        exportType = Resources.ExportCSVOption;
                    }
                    else if (exportSchedule.ExportInfo is XLSExportInfo)
                    {
                        exportType = Resources.ExportXLSOption;
                    }
                    else if (exportSchedule.ExportInfo is XLSXExportInfo)
                    {
                        exportType = Resources.ExportXLSXOption;
                    }
                    else if (exportSchedule.ExportInfo is PDFExportInfo)
                    {
                        exportType = Resources.ExportPDFOption;
                    }
                    else if (exportSchedule.ExportInfo is DatabaseExportInfo)
                    {
                        exportType = Resources.ExportDBOption;
                    }

                    e.Value = string.Format(Resources.ExportScheduleTypeColumnDesc, exportType);
                }
                else if (schedule is ActionSchedule)
                {
                    e.Value = Resources.ActionsScheduleTypeColumnDesc;
                }

                // This test is not part of the else-if chain above, so when it matches, its value
                // is the one the cell shows. Only four report formats are named here, and any
                // other ReportInfo type gives an empty format in the text.
                if (schedule is ReportSchedule)
                {
                    var reportSchedule = (ReportSchedule)schedule;

                    string exportType = string.Empty;

                    if (reportSchedule.ReportInfo is CSVExportInfo)
                    {
                        exportType = Resources.ExportCSVOption;
                    }
                    else if (reportSchedule.ReportInfo is XLSExportInfo)
                    {
                        exportType = Resources.ExportXLSOption;
                    }
                    else if (reportSchedule.ReportInfo is XLSXExportInfo)
                    {
                        exportType = Resources.ExportXLSXOption;
                    }
                    else if (reportSchedule.ReportInfo is PDFExportInfo)
                    {
                        exportType = Resources.ExportPDFOption;
                    }

                    e.Value = string.Format(Resources.ReportScheduleTypeColumnDesc, exportType);
                }
            }
        }

        private void gridSchedules_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            GridHitInfo hitInfo = gvSchedules.CalcHitInfo(new Point(e.X, e.Y));

            // Double-clicking a data cell reuses the edit button's handler, but only for users who
            // may write the settings file.
            if (hitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowCell && _userHasWriteAccessToSettingsFile)
            {
                btnEditSchedule.PerformClick();
            }
        }

        private void gvSchedules_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            // Check if a row is right-clicked
            if (e.HitInfo.InRow)
            {
                // Negative row handles are used by the grid for non-data rows such as group rows.
                // Those rows get no context menu, so the menu commands always act on a real
                // schedule.
                if (e.HitInfo.RowHandle >= 0)
                {
                    gridSchContextMenu.ShowPopup(MousePosition);
                }
            }
        }

        private void btnCopyScheduleRow_ItemClick(object sender, ItemClickEventArgs e)
        {
            Clipboard.SetDataObject(GetSelectedValues(gvSchedules));
        }

        private void btnNewSchedule_ItemClick(object sender, ItemClickEventArgs e)
        {
            // After OK, the file is loaded fresh rather than reusing the grid's list, so entries
            // saved since the last refresh are kept. The new schedule is appended to the end, and
            // RefreshGrid focuses it by its ID.
            var scheduleWizard = new ScheduleWizard(ScheduleWizard.ScheduleWizardMode.AddNew, _columnsSettings, _reports);

            if (scheduleWizard.ShowDialog(this) == DialogResult.OK)
            {
                // Inserting schedule into the SchedulerSettings file //

                try
                {
                    Schedule schedule = scheduleWizard.CurrentSchedule;

                    var schedulerSettings = SchedulerSettings.Load(_schedulerSettingsFilePath);

                    schedulerSettings.Schedules.Add(schedule);
                    schedulerSettings.Save(_schedulerSettingsFilePath);

                    RefreshGrid(schedule.ID);
                }
                catch (Exception ex)
                {
                    Logger.Write(ex);
                    XtraMessageBox.Show(this, ex.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnCloneSchedule_ItemClick(object sender, ItemClickEventArgs e)
        {
            var scheduleToClone = (Schedule)gvSchedules.GetFocusedRow();

            // Gives the copy a new ID so that later ID lookups in this file can tell it apart from
            // the source schedule. For example, "Weekly" is saved as "Weekly (copy)".
            scheduleToClone.ID = Guid.NewGuid();
            scheduleToClone.Name = string.Format("{0} (copy)", scheduleToClone.Name);

            // Inserting cloned schedule into the SchedulerSettings file //

            var schedulerSettings = SchedulerSettings.Load(_schedulerSettingsFilePath);

            schedulerSettings.Schedules.Add(scheduleToClone);
            schedulerSettings.Save(_schedulerSettingsFilePath);

            RefreshGrid(scheduleToClone.ID);
        }

        private void btnEditSchedule_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The wizard starts with the focused schedule. After OK, SaveModifiedSchedule replaces
            // the entry with the same ID. If that ID is no longer in the file, it throws
            // ErrorScheduleNotFound, which the catch below logs and shows.
            var scheduleWizard = new ScheduleWizard(ScheduleWizard.ScheduleWizardMode.EditExisting, _columnsSettings, _reports)
                                                {CurrentSchedule = (Schedule)gvSchedules.GetFocusedRow()};

            if (scheduleWizard.ShowDialog(this) == DialogResult.OK)
            {
                var editedSchedule = scheduleWizard.CurrentSchedule;

                try
                {
                    var schedulerSettings = SchedulerSettings.Load(_schedulerSettingsFilePath);
                    SaveModifiedSchedule(editedSchedule, schedulerSettings, _schedulerSettingsFilePath);

                    RefreshGrid();
                }
                catch (Exception ex)
                {
                    Logger.Write(ex);
                    XtraMessageBox.Show(this, ex.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnDeleteSchedule_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (XtraMessageBox.Show(this, Properties.Resources.ConfirmDeleteSchedule, Properties.Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // Deletes by ID rather than by position, so entries reordered in the file do
                    // not matter. RemoveAll drops every entry carrying this ID.
                    Guid scheduleID = ((Schedule)gvSchedules.GetFocusedRow()).ID;

                    var schedulerSettings = SchedulerSettings.Load(_schedulerSettingsFilePath);

                    schedulerSettings.Schedules.RemoveAll(x => x.ID == scheduleID);
                    schedulerSettings.Save(_schedulerSettingsFilePath);

                    RefreshGrid();
                }
                catch (Exception ex)
                {
                    Logger.Write(ex);
                    XtraMessageBox.Show(this, ex.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnRefreshSchedule_ItemClick(object sender, ItemClickEventArgs e)
        {
            RefreshGrid();
        }

        /// <summary>
        /// Toggles each selected schedule. An enabled one is disabled and marked "Paused". A
        /// disabled one is enabled again, and its message is cleared only if it holds "Paused", so
        /// other results such as error messages are kept.
        /// </summary>
        private void btnPauseSchedule_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Leave if no rows are selected
            if (gvSchedules.GetSelectedRows().Length == 0)
            {
                lblStatus.Caption = Resources.ErrorScheduleNotSelected;
                return;
            }

            try
            {
                Schedule schedule = null;

                foreach (int rowHandle in gvSchedules.GetSelectedRows())
                {
                    schedule = (Schedule)gvSchedules.GetRow(rowHandle);

                    if (schedule.Enabled == true)
                    {
                        schedule.LastMessage = "Paused";
                        schedule.Enabled = false;
                    }
                    else
                    {
                        if (schedule.LastMessage.Contains("Paused"))
                        {
                            schedule.LastMessage = String.Empty;
                        }
                        schedule.Enabled = true;
                    }

                    // The file is reloaded for each row, so each save includes the changes already
                    // saved for earlier rows. With N rows selected, the file is loaded and written
                    // N times.
                    var schedulerSettings = SchedulerSettings.Load(_schedulerSettingsFilePath);
                    SaveModifiedSchedule(schedule, schedulerSettings, _schedulerSettingsFilePath);
                }

                if (schedule != null && gvSchedules.GetSelectedRows().Length.Equals(1))
                {
                    RefreshGrid();
                }
                else
                {
                    RefreshGrid();
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnRunNow_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The list is rebuilt on every run. It holds the row objects taken on the UI thread
            // before the worker starts, and the worker and completion handler read it afterwards.
            _selectedSchedules = new List<Schedule>();

            var schView = gridSchedules.MainView as GridView;
            if (schView == null)
            {
                return;
            }

            // Leave if no rows are selected
            if (schView.GetSelectedRows().Length == 0)
            {
                lblStatus.Caption = Resources.ErrorScheduleNotSelected;
                return;
            }

            // Let user know that the selected schedules are being added to the background worker

            lblStatus.Caption = @"Please wait! Preparing list of selected schedules...";

            foreach (int rowHandle in schView.GetSelectedRows())
            {
                _selectedSchedules.Add((Schedule)schView.GetRow(rowHandle));
            }

            // Disable the schedule buttons and start the background worker

            btnNewSchedule.Enabled = btnCloneSchedule.Enabled = btnEditSchedule.Enabled = btnDeleteSchedule.Enabled = btnRefreshSchedule.Enabled = btnPauseSchedule.Enabled = btnRunNow.Enabled = btnEmailSettings.Enabled = false;

            // The buttons switched off above are turned back on in
            // bgwScheduler_RunWorkerCompleted. Keeping Run Now off while the worker runs also
            // stops a second RunWorkerAsync call on a busy BackgroundWorker, which would throw.
            bgwScheduler.RunWorkerAsync();
        }

        private void btnEmailSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The email settings dialog opens in read-only mode for users without write access to
            // the settings file.
            var schedulerEmailSettings = new SchedulerEmailSettings {ReadOnly = !_userHasWriteAccessToSettingsFile};

            schedulerEmailSettings.ShowDialog(this);
        }

        /// <summary>
        /// Runs on the worker thread. Status text goes through ReportProgress as UserState with a
        /// fixed percentage of 0, and bgwScheduler_ProgressChanged shows it on the UI thread.
        /// Column settings are loaded once for the whole run.
        /// </summary>
        private void bgwScheduler_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Update work progress //

            bgwScheduler.ReportProgress(0, "Retrieving required configuration...");

            var columnsSettings = ColumnsSettings.Load(Utilities.GetFullPathRelativeToAssembly(Settings.Default.ColumnsSettingsFilePath));
            int count = _selectedSchedules.Count;

            // Process selected schedules //

            for (int i = 0; i < count; i++)
            {
                Schedule schedule = null;

                try
                {
                    schedule = _selectedSchedules[i];

                    // Carries the schedule name for the name placeholder used in the email body.
                    var parameters = new NameValueCollection();
                    parameters.Add(Mail.EmailBodyGenerator.PlaceholderScheduleName, schedule.Name);

                    // Update work progress //

                    bgwScheduler.ReportProgress(0, string.Format("Processing objects for schedule '{0}'", schedule.Name));

                    // Schedule execution //

                    string message = null;

                    // Loaded again for each schedule, so every run uses the email settings
                    // currently in the file.
                    var schedulerSettings = SchedulerSettings.Load(_schedulerSettingsFilePath);

                    if (schedule is ExportSchedule)
                    {
                        var exportSchedule = (ExportSchedule)schedule;

                        Exporter.Export(exportSchedule.Query, exportSchedule.ExportInfo, columnsSettings, schedulerSettings.EmailSettings, Settings.Default.ExportEmailTemplatePath, parameters);
                        message = Properties.Resources.MessageExportSuccess;
                    }
                    else if (schedule is ActionSchedule)
                    {
                        var actionSchedule = (ActionSchedule)schedule;

                        // The schedule's own subject and recipients overwrite the loaded email
                        // settings. This object only lives for this iteration and is not saved
                        // here.
                        schedulerSettings.EmailSettings.EmailSubject = actionSchedule.EmailSubject;
                        schedulerSettings.EmailSettings.EmailRecipients = actionSchedule.EmailRecipients;

                        int objectsCount, succeededCount, failedCount;
                        List<string> succeededNames, failedNames;
                        ActionsExecuter.ExecuteActions(actionSchedule.Query, actionSchedule.Actions, columnsSettings, actionSchedule.SendReport, Settings.Default.ActionsEmailTemplatePath, schedulerSettings.EmailSettings, parameters, out objectsCount, out succeededCount, out succeededNames, out failedCount, out failedNames);

                        // The message depends on the counts. For example, with 10 objects, 8
                        // succeeded and 2 failed, it uses MessageActionsObjectsFailed with 8, 2
                        // and the failed names joined by ", ". When no objects matched, it uses
                        // the no-objects message.
                        if (objectsCount > 0)
                        {
                            message = failedCount == 0 ? string.Format(Properties.Resources.MessageActionsSuccess, succeededCount) : string.Format(Properties.Resources.MessageActionsObjectsFailed, succeededCount, failedCount, string.Join(", ", failedNames.ToArray()));
                        }
                        else
                        {
                            message = Properties.Resources.MessageActionsNoObjects;
                        }
                    }
                    else if (schedule is ReportSchedule)
                    {
                        var reportSchedule = (ReportSchedule)schedule;
                        
                        // Unlike the export path, the report export is also given the worker and
                        // the DoWork event args.
                        Reporter.Export(reportSchedule.Query, reportSchedule.ReportInfo, schedulerSettings.EmailSettings, Settings.Default.ExportEmailTemplatePath, parameters, bgwScheduler, e);
                        message = Properties.Resources.MessageExportSuccess;
                    }

                    // Passing no exception clears LastError and saves the new run dates and
                    // message to the file.
                    UpdateSchedule(schedule, null, message);

                    // Update work progress //

                    bgwScheduler.ReportProgress(0, string.Format("Schedule '{0}' ran successfully! ({1}/{2})", schedule.Name, i + 1, count));
                }
                catch (Exception ex)
                {
                    // Each schedule's failure is caught here, so the remaining schedules still
                    // run. The error is then written to the schedule itself. A nested try logs any
                    // failure of that update, which keeps it from ending the loop.
                    Logger.Write(ex);
                    try
                    {
                        UpdateSchedule(schedule, ex, Resources.MessageError);
                    }
                    catch (Exception updateEx)
                    {
                        Logger.Write(updateEx);
                    }
                }
            }
        }

        private void bgwScheduler_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Every ReportProgress call in DoWork passes a string, so this cast holds.
            lblStatus.Caption = (string)e.UserState;
        }

        private void bgwScheduler_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Turns the same eight buttons back on whether the run succeeded or not.
            btnNewSchedule.Enabled = btnCloneSchedule.Enabled = btnEditSchedule.Enabled = btnDeleteSchedule.Enabled = btnRefreshSchedule.Enabled = btnPauseSchedule.Enabled = btnRunNow.Enabled = btnEmailSettings.Enabled = true;

            // Failures inside the loop are caught there, so e.Error is set only by exceptions
            // outside it, such as loading the column settings. The count shown on success is the
            // number of schedules that were selected.
            if (e.Error != null)
            {
                Logger.Write(e.Error);
                lblStatus.Caption = @"Error occured.";
                XtraMessageBox.Show(this, @"Error:- " + e.Error.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                RefreshGrid();
                lblStatus.Caption = string.Format("Total {0} schedules ran successfully!", _selectedSchedules.Count);
            }
        }

        #endregion Events 

        #region Methods

        // Private Methods //

        private static void UpdateSchedule(Schedule schedule, Exception ex, string message)
        {
            // Loads the settings from the configured path directly, because this static method
            // cannot read the form's field. It sets LastRunDate to now and asks the trigger for
            // the next run date. A null next date means the schedule will not run again, so it is
            // disabled.
            var schedulerSettings = SchedulerSettings.Load(Utilities.GetFullPathRelativeToAssembly(Settings.Default.SchedulerSettingsFilePath));

            schedule.Trigger.LastRunDate = DateTime.Now;
            schedule.Trigger.NextRunDate = schedule.Trigger.CalculateNextRunDate();

            // Disable this schedule if it won't run again
            if (schedule.Trigger.NextRunDate == null)
            {
                schedule.Enabled = false;
            }

            // The date and Enabled changes above are already made on the passed object. When the
            // ID is missing from the file, the method returns without saving them.
            int indexOfSchedule = schedulerSettings.Schedules.FindIndex(x => x.ID == schedule.ID);

            if (indexOfSchedule == -1)
            {
                return;
            }

            schedule.LastError = ex != null ? ex.Message : string.Empty;
            schedule.LastMessage = message;

            // Removing and reinserting at the same index keeps the file's order. For example, a
            // schedule at index 3 is replaced at index 3.
            schedulerSettings.Schedules.RemoveAt(indexOfSchedule);
            schedulerSettings.Schedules.Insert(indexOfSchedule, schedule);
            schedulerSettings.Save(Utilities.GetFullPathRelativeToAssembly(Settings.Default.SchedulerSettingsFilePath));
        }

        /// <summary>
        /// Replaces the entry with the same ID at its original position and saves the file to the
        /// given path. It throws ErrorScheduleNotFound when the ID is absent, and callers pass in
        /// settings freshly loaded from that same path.
        /// </summary>
        private static void SaveModifiedSchedule(Schedule editedSchedule, SchedulerSettings schedulerSettings, string settingsFilePath)
        {
            int indexOfSchedule = schedulerSettings.Schedules.FindIndex(x => x.ID == editedSchedule.ID);

            if (indexOfSchedule == -1)
            {
                throw new Exception(Resources.ErrorScheduleNotFound);
            }

            schedulerSettings.Schedules.RemoveAt(indexOfSchedule);
            schedulerSettings.Schedules.Insert(indexOfSchedule, editedSchedule);
            schedulerSettings.Save(settingsFilePath);
        }

        #endregion Methods 
    }
}
