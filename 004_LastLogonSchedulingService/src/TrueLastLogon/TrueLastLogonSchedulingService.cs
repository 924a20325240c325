/*
 * Runs as a Windows service that checks the schedule store on a one-shot timer, which is re-armed
 * only after each pass finishes. Each pass reloads scheduler and column settings and selects
 * enabled schedules whose run time has come. It then hands each one to the exporter, action
 * executer or reporter according to its type. Afterwards UpdateSchedule reloads the store, writes
 * back that schedule's outcome and next run date, and saves it. Main hands the service to the
 * service control manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Collections.Specialized;
using System.Timers;
using TrueLastLogon.Configuration;
using TrueLastLogon.Exporting;
using TrueLastLogon.Helpers;
using TrueLastLogon.Mail;
using TrueLastLogon.Management;
using TrueLastLogon.Properties;
using TrueLastLogon.Reporting;
using TrueLastLogon.Scheduling;
using TrueLastLogon.Tracing;

namespace TrueLastLogon
{
    internal partial class TrueLastLogonSchedulingService : ServiceBase
    {
        #region Constants

        /// <summary>
        /// Delay in milliseconds between the end of one pass and the next; 30 * 1000 gives 30
        /// seconds.
        /// </summary>
        private const int CheckInterval = 30 * 1000;

        #endregion

        #region Fields

        private readonly Timer _timer;

        #endregion

        #region Constructors

        public TrueLastLogonSchedulingService()
        {
            InitializeComponent();

            // AutoReset is off, so the timer fires only once per Start. The Elapsed handler
            // restarts it in its finally block, so the interval counts from the end of a pass and
            // a slow pass cannot overlap the next one.
            _timer = new Timer { Interval = CheckInterval, AutoReset = false };
            _timer.Elapsed += _timer_Elapsed;
        }

        #endregion

        #region Events

        protected override void OnStart(string[] args)
        {
            // The first check runs one CheckInterval after the service starts, not immediately.
            _timer.Start();
        }

        protected override void OnStop()
        {
            _timer.Stop();
        }

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Settings are read from disk on every pass, so edits to schedules take effect
                // without a restart; if loading fails, the whole pass is skipped and the outer
                // catch logs it.
                var schedulerSettings = SchedulerSettings.Load(Utilities.GetFullPathRelativeToAssembly(Settings.Default.SchedulerSettingsFilePath));
                var columnsSettings = ColumnsSettings.Load(Utilities.GetFullPathRelativeToAssembly(Settings.Default.ColumnsSettingsFilePath));

                // Reload Licensing Information.
                if (!Utilities.IsFullVersion) { Utilities.IsFullVersion = Utilities.IsLicensedVersion(); }

                var dueSchedules = new List<Schedule>();
                foreach (var schedule in schedulerSettings.Schedules.Where(schedule => schedule.Enabled))
                {
                    // A schedule that has run before is due only when its NextRunDate exists and
                    // is not later than now. One that has never run is due once FirstRunDate has
                    // passed. Example: last run yesterday with a null NextRunDate means the
                    // schedule is skipped.
                    if (schedule.Trigger.LastRunDate.HasValue)
                    {
                        if (!schedule.Trigger.NextRunDate.HasValue)
                        {
                            continue;
                        }

                        // If Recurring, Check Next Run Date.
                        if (schedule.Trigger.NextRunDate.Value <= DateTime.Now)
                        {
                            dueSchedules.Add(schedule);
                        }
                    }
                    else if (schedule.Trigger.FirstRunDate <= DateTime.Now)
                    {
                        // Check First Run Date.
                        dueSchedules.Add(schedule);
                    }
                }

                // Each schedule runs inside its own try, so a failure is logged and recorded
                // against that schedule without stopping the rest.
                foreach (var schedule in dueSchedules)
                {
                    // Execute Schedule.
                    try
                    {
                        // SCHEDULE_NAME is handed to the runner together with the email template
                        // path.
                        var replacements = new NameValueCollection();
                        replacements.Add(EmailBodyGenerator.PlaceholderScheduleName, schedule.Name);
                        string message = null;
                        if (schedule is ExportSchedule)
                        {
                            var exportSchedule = (ExportSchedule)schedule;
                            Exporter.Export(exportSchedule.Query, exportSchedule.ExportInfo, columnsSettings, schedulerSettings.EmailSettings,
                                Settings.Default.ExportEmailTemplatePath,
                                replacements);
                            message = Resources.MessageExportSuccess;
                        }
                        else if (schedule is ActionSchedule)
                        {
                            var actionSchedule = (ActionSchedule)schedule;
                            // The subject and recipients are written onto the EmailSettings object
                            // loaded for this pass, and that same object is passed to the
                            // schedules that follow in the loop.
                            schedulerSettings.EmailSettings.EmailSubject = actionSchedule.EmailSubject;
                            schedulerSettings.EmailSettings.EmailRecipients = actionSchedule.EmailRecipients;

                            int numObjectsFound, numObjectsManaged, numObjectsFailed;
                            List<string> managedObjects, failedObjects;
                            ActionsExecuter.ExecuteActions(actionSchedule.Query, actionSchedule.Actions, columnsSettings,
                                actionSchedule.SendReport, Settings.Default.ActionsEmailTemplatePath, schedulerSettings.EmailSettings,
                                replacements, out numObjectsFound, out numObjectsManaged, out managedObjects,
                                out numObjectsFailed, out failedObjects);

                            // The message is chosen from the counts. No objects found gives the
                            // no-objects message; objects found with zero failures reports the
                            // managed count; otherwise it reports the managed and failed counts
                            // plus a comma-joined name list. Example: 5 found, 4 managed and 1
                            // failed selects the failure message with 4 and 1.
                            if (numObjectsFound > 0)
                            {
                                if (numObjectsFailed == 0)
                                {
                                    message = string.Format(Resources.MessageActionsSuccess, numObjectsManaged);
                                }
                                else
                                {
                                    message = string.Format(Resources.MessageActionsObjectsFailed, numObjectsManaged,
                                        numObjectsFailed, string.Join(", ", failedObjects.ToArray()));
                                }
                            }
                            else
                            {
                                message = Resources.MessageActionsNoObjects;
                            }
                        }
                        else if (schedule is ReportSchedule)
                        {
                            var reportSchedule = (ReportSchedule)schedule;
                            Reporter.Export(reportSchedule.Query, reportSchedule.ReportInfo,
                                schedulerSettings.EmailSettings,
                                Settings.Default.ExportEmailTemplatePath,
                                replacements, null, null);
                            message = Resources.MessageExportSuccess;
                        }

                        // Records a null error with the chosen message; message stays null when
                        // the schedule is none of the three handled types.
                        UpdateSchedule(schedule, null, message);
                    }
                    catch (Exception exception)
                    {
                        Logger.WriteToEventLog(exception);
                        // The exception's message is stored as LastError alongside the generic
                        // error message, and the run dates still advance.
                        try
                        {
                            UpdateSchedule(schedule, exception, Resources.MessageError);
                        }
                        catch (Exception updateException)
                        {
                            Logger.WriteToEventLog(updateException);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Reached only by failures outside the per-schedule try, such as loading settings.
                Logger.WriteToEventLog(exception);
            }
            finally
            {
                // Schedule Next Check.
                _timer.Start();
            }
        }

        /// <summary>
        /// Reloads the store instead of saving the pass's copy, so only this schedule's entry is
        /// replaced. Edits made to other schedules while the pass ran are kept, and the
        /// EmailSettings values changed during the pass are not written back. The trigger dates are
        /// set on the passed object before the lookup. If its ID is no longer in the store, nothing
        /// is saved.
        /// </summary>
        private static void UpdateSchedule(Schedule schedule, Exception ex, string message)
        {
            var schedulerSettings = SchedulerSettings.Load(Utilities.GetFullPathRelativeToAssembly(Settings.Default.SchedulerSettingsFilePath));
            schedule.Trigger.LastRunDate = DateTime.Now;
            schedule.Trigger.NextRunDate = schedule.Trigger.CalculateNextRunDate();
            // With no further occurrence, the schedule is disabled, so the Enabled filter excludes
            // it from later passes.
            if (!schedule.Trigger.NextRunDate.HasValue) { schedule.Enabled = false; }

            var index = schedulerSettings.Schedules.FindIndex(x => x.ID == schedule.ID);
            if (index == -1) { return; }
            schedule.LastError = (ex == null ? null : ex.Message);
            schedule.LastMessage = message;
            // Removing and inserting at the same index keeps the schedule's position in the stored
            // list.
            schedulerSettings.Schedules.RemoveAt(index);
            schedulerSettings.Schedules.Insert(index, schedule);
            schedulerSettings.Save(Utilities.GetFullPathRelativeToAssembly(Settings.Default.SchedulerSettingsFilePath));
        }

        #endregion

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        #endregion
    }

    internal static class Program
    {
        #region Methods

        private static void Main()
        {
            // ServiceBase.Run blocks while the service control manager drives the service through
            // OnStart and OnStop.
            var servicesToRun = new ServiceBase[] { new TrueLastLogonSchedulingService() };
            ServiceBase.Run(servicesToRun);
        }

        #endregion
    }
}
