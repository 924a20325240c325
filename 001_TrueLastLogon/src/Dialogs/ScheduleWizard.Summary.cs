/*
 * Builds the plain-text summary the schedule wizard shows in memoSummary. UpdateSummary takes the
 * schedule from GetScheduleFromControls and writes one line per setting into a StringBuilder,
 * using format strings from Resources. The trigger's type decides which timing lines appear, and
 * the query supplies the domain, controllers, OUs, objects and filters. The schedule's own type
 * (export, action or report) chooses the closing section. File exports and report schedules share
 * AppendFileExportSummary, which writes the file format, the encoding, the delivery option and the
 * path or email details that option turns on.
 */
using System;
using System.Text;
using System.Windows.Forms;
using TrueLastLogon.Exporting;
using TrueLastLogon.Exporting.Database;
using TrueLastLogon.Helpers;
using TrueLastLogon.Management.Actions;
using TrueLastLogon.Properties;
using TrueLastLogon.Scheduling;
using TrueLastLogon.Scheduling.Triggers;

namespace TrueLastLogon.Dialogs
{
    public partial class ScheduleWizard : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Rebuilds the whole summary text on every call instead of editing the existing text, so
        /// the memo never keeps lines from an earlier state of the controls.
        /// </summary>
        private void UpdateSummary()
        {
            // Every value below comes from this one Schedule object, so the summary shows whatever
            // GetScheduleFromControls returns at the moment of the call.
            TrueLastLogon.Scheduling.Schedule schedule = GetScheduleFromControls();

            System.Text.StringBuilder sbSummary = new StringBuilder();
            // The name line is followed by two line breaks, which leave a blank line between the
            // name and the trigger section.
            sbSummary.AppendFormat(Resources.ScheduleSummaryScheduleName,
                schedule.Name);
            sbSummary.AppendLine();
            sbSummary.AppendLine();

            #region Schedule info

            // Checks the trigger against six types in turn: minute, hourly, once, daily, weekly,
            // monthly. Only the first match writes a frequency line and its detail line; a trigger
            // of any other type writes neither.
            MinuteTrigger minuteTrigger = schedule.Trigger as MinuteTrigger;
            if (minuteTrigger != null) // Minute trigger
            {
                sbSummary.AppendFormat(Resources.ScheduleSummaryTriggerFrequency,
                    Resources.TriggerMinuteDesc);
                sbSummary.AppendLine();
                sbSummary.AppendFormat(Resources.ScheduleSummaryMinuteInfo,
                    minuteTrigger.CreateDate,
                    minuteTrigger.MinuteDuration,
                    minuteTrigger.FirstRunDate);
            }
            else
            {
                // The hourly detail takes the same three values as the minute detail, with
                // HourDuration in place of MinuteDuration.
                HourlyTrigger hourlyTrigger = schedule.Trigger as HourlyTrigger;
                if (hourlyTrigger != null) // Hourly trigger
                {
                    sbSummary.AppendFormat(Resources.ScheduleSummaryTriggerFrequency,
                        Resources.TriggerHourlyDesc);
                    sbSummary.AppendLine();
                    sbSummary.AppendFormat(Resources.ScheduleSummaryHourlyInfo,
                        hourlyTrigger.CreateDate,
                        hourlyTrigger.HourDuration,
                        hourlyTrigger.FirstRunDate);
                }
                else
                {
                    // A once trigger has no interval or run time, so its detail line gets only the
                    // creation date and the first run date.
                    if (schedule.Trigger is OnceTrigger) // Once trigger 
                    {
                        OnceTrigger onceTrigger = (OnceTrigger)schedule.Trigger;
                        sbSummary.AppendFormat(Resources.ScheduleSummaryTriggerFrequency,
                            Resources.TriggerOnceDesc);
                        sbSummary.AppendLine();
                        sbSummary.AppendFormat(Resources.ScheduleSummaryOnceInfo,
                            onceTrigger.CreateDate,
                            onceTrigger.FirstRunDate);
                    }
                    else
                    {
                        if (schedule.Trigger is DailyTrigger) // Daily trigger
                        {
                            DailyTrigger dailyTrigger = (DailyTrigger)schedule.Trigger;
                            sbSummary.AppendFormat(Resources.ScheduleSummaryTriggerFrequency,
                                Resources.TriggerDailyDesc);
                            sbSummary.AppendLine();
                            // DateTime.Today.Add turns the RunTime TimeSpan into a DateTime on
                            // today's date, so the resource's placeholder gets a date-time value;
                            // for example, a RunTime of 14:30 becomes today at 14:30.
                            sbSummary.AppendFormat(Resources.ScheduleSummaryDailyInfo,
                                dailyTrigger.CreateDate,
                                dailyTrigger.FirstRunDate,
                                DateTime.Today.Add(dailyTrigger.RunTime),
                                dailyTrigger.DaysInterval);
                        }
                        else
                        {
                            if (schedule.Trigger is WeeklyTrigger) // Weekly trigger
                            {
                                WeeklyTrigger weeklyTrigger = (WeeklyTrigger)schedule.Trigger;

                                // Collects the names of the selected weekdays, each followed by ",
                                // ", and the trailing separator is trimmed when the line is
                                // written.
                                StringBuilder sbDaysOfTheWeek = new StringBuilder();

                                // Each flag is masked out of DaysOfTheWeek, and Convert.ToBoolean
                                // is true when the masked value is non-zero. DayNames index 0 is
                                // Sunday in .NET, so the indexes 0 to 6 follow the Sunday to
                                // Saturday checks. With Monday and Friday set under an English
                                // culture, the result is "Monday, Friday, ".
                                if (Convert.ToBoolean(weeklyTrigger.DaysOfTheWeek & DaysOfTheWeek.Sunday))
                                    sbDaysOfTheWeek.AppendFormat("{0}, ",
                                        System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames[0]);
                                if (Convert.ToBoolean(weeklyTrigger.DaysOfTheWeek & DaysOfTheWeek.Monday))
                                    sbDaysOfTheWeek.AppendFormat("{0}, ",
                                        System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames[1]);
                                if (Convert.ToBoolean(weeklyTrigger.DaysOfTheWeek & DaysOfTheWeek.Tuesday))
                                    sbDaysOfTheWeek.AppendFormat("{0}, ",
                                        System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames[2]);
                                if (Convert.ToBoolean(weeklyTrigger.DaysOfTheWeek & DaysOfTheWeek.Wednesday))
                                    sbDaysOfTheWeek.AppendFormat("{0}, ",
                                        System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames[3]);
                                if (Convert.ToBoolean(weeklyTrigger.DaysOfTheWeek & DaysOfTheWeek.Thursday))
                                    sbDaysOfTheWeek.AppendFormat("{0}, ",
                                        System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames[4]);
                                if (Convert.ToBoolean(weeklyTrigger.DaysOfTheWeek & DaysOfTheWeek.Friday))
                                    sbDaysOfTheWeek.AppendFormat("{0}, ",
                                        System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames[5]);
                                if (Convert.ToBoolean(weeklyTrigger.DaysOfTheWeek & DaysOfTheWeek.Saturday))
                                    sbDaysOfTheWeek.AppendFormat("{0}, ",
                                        System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames[6]);

                                sbSummary.AppendFormat(Resources.ScheduleSummaryTriggerFrequency,
                                    Resources.TriggerWeeklyDesc);
                                sbSummary.AppendLine();
                                // TrimEnd strips every trailing comma and space, so "Monday,
                                // Friday, " is written as "Monday, Friday". With no day selected
                                // the list is empty.
                                sbSummary.AppendFormat(Resources.ScheduleSummaryWeeklyInfo,
                                    weeklyTrigger.CreateDate,
                                    DateTime.Today.Add(weeklyTrigger.RunTime),
                                    sbDaysOfTheWeek.ToString().TrimEnd(new char[] { ',', ' ' }),
                                    weeklyTrigger.FirstRunDate);
                            }
                            else
                            {
                                // There is no final else, so an unrecognised trigger type adds
                                // nothing here and the code goes straight on to the next run date.
                                if (schedule.Trigger is MonthlyTrigger) // Monthly trigger
                                {
                                    MonthlyTrigger monthlyTrigger = (MonthlyTrigger)schedule.Trigger;
                                    sbSummary.AppendFormat(Resources.ScheduleSummaryTriggerFrequency,
                                        Resources.TriggerMonthlyDesc);
                                    sbSummary.AppendLine();
                                    sbSummary.AppendFormat(Resources.ScheduleSummaryMonthlyInfo,
                                        monthlyTrigger.CreateDate,
                                        DateTime.Today.Add(monthlyTrigger.RunTime),
                                        monthlyTrigger.Day,
                                        monthlyTrigger.FirstRunDate);
                                }
                            }
                        }
                    }
                }
            }

            sbSummary.AppendLine();
            // Written for every schedule whatever its trigger type. Trigger is dereferenced here,
            // so a null trigger throws at this point.
            sbSummary.AppendFormat(Resources.ScheduleSummaryNextRunDateTime,
                schedule.Trigger.NextRunDate);


            sbSummary.AppendLine();
            sbSummary.AppendLine();
            sbSummary.AppendFormat(Resources.ScheduleSummaryDomainName, 
                schedule.Query.DomainName);
            sbSummary.AppendLine();

            // Either a null or an empty DCs array means no controller was chosen. Both take the
            // else branch and show the all-controllers label.
            if (schedule.Query.DCs != null && 
                schedule.Query.DCs.Length > 0)
            {
                // Controllers are joined with a bare comma; for example, {"DC1","DC2"} becomes
                // "DC1,DC2".
                sbSummary.AppendFormat(Resources.ScheduleSummaryDCs, 
                    string.Join(",", schedule.Query.DCs));
                sbSummary.AppendLine();
            }
            else
            {
                sbSummary.AppendFormat(Resources.ScheduleSummaryDCs, Resources.ScheduleSummaryAllDCs);
                sbSummary.AppendLine();
            }
            // OUs are joined with the configured split character rather than a comma. It is turned
            // into a string with the invariant culture, so the separator text does not change with
            // the user's locale.
            sbSummary.AppendFormat(Resources.ScheduleSummaryOUs, 
                string.Join(Settings.Default.OUsSplitCharacter.ToString(System.Globalization.CultureInfo.InvariantCulture), schedule.Query.OUs));
            sbSummary.AppendLine();

            // The username line is left out when it is null or empty, so a blank username adds no
            // line at all.
            if (!string.IsNullOrEmpty(schedule.Query.Username))
            {
                sbSummary.AppendFormat(Resources.ScheduleSummaryUsername, schedule.Query.Username);
                sbSummary.AppendLine();
            }

            // The report name is shown only for report schedules that have a Report set. The extra
            // line breaks before and after it set it apart from the query block.
            if (schedule is ReportSchedule && schedule.Query.Report != null)
            {
                sbSummary.AppendLine();
                sbSummary.AppendFormat(Resources.ScheduleSummaryReport, schedule.Query.Report.Name);
                sbSummary.AppendLine();
                sbSummary.AppendLine();
            }                
            #endregion
                        
            // Object classes, columns, sort, filter and quick filter are listed only for export
            // and action schedules. Report schedules skip this block.
            if (schedule is ExportSchedule || schedule is ActionSchedule)
            {
                #region Objects
                StringBuilder sbObjectClasses = new StringBuilder();

                // Same flag test as the weekdays: each class that is set adds its label and ", ".
                // With both Users and Computers set, the line shows both labels, and with neither
                // it shows an empty list.
                if (Convert.ToBoolean(schedule.Query.ObjectClasses & TrueLastLogon.ActiveDirectory.ObjectClass.Users))
                {
                    sbObjectClasses.AppendFormat("{0}, ", Resources.ObjectsUsers);
                }

                if (Convert.ToBoolean(schedule.Query.ObjectClasses & TrueLastLogon.ActiveDirectory.ObjectClass.Computers))
                {
                    sbObjectClasses.AppendFormat("{0}, ", Resources.ObjectsComputers);
                }
                sbSummary.AppendFormat(Resources.ScheduleSummaryObjects,
                    sbObjectClasses.ToString().TrimEnd(new char[] { ',', ' ' }));
                sbSummary.AppendLine();
                #endregion

                #region Columns
                // ColumnsIDs is passed to AppendFormat as a whole value, so the text shown is
                // whatever that value formats to.
                sbSummary.AppendFormat(Resources.ScheduleSummaryColumns,
                    schedule.Query.ColumnsIDs);
                sbSummary.AppendLine();
                #endregion

                #region Data sort
                // The sort line and the filter line are each written only when their string is
                // non-empty.
                if(!string.IsNullOrEmpty(schedule.Query.DataSort))
                {
                    sbSummary.AppendFormat(Resources.ScheduleSummarySort,
                        schedule.Query.DataSort);
                    sbSummary.AppendLine();
                }
                #endregion

                #region Data filter
                if(!string.IsNullOrEmpty(schedule.Query.DataFilter))
                {
                    sbSummary.AppendFormat(Resources.ScheduleSummaryFilter,
                        schedule.Query.DataFilter);
                    sbSummary.AppendLine();
                }
                #endregion

                #region Quick filter
                // QuickFilter is nullable. Without a value, no quick filter line or parameter line
                // is written.
                if (schedule.Query.QuickFilter != null)
                {
                    string quickFilterDesc;
                    // Uses the same twelve Resources strings as QuickFiltersComboBoxItem, so the
                    // summary reads like the drop-down. An unmapped type gives an empty
                    // description, but its line is still written.
                    switch (schedule.Query.QuickFilter.Value)
                    {
                        case TrueLastLogon.Data.Filtering.QuickFilterType.NotLoggedOnInXDays:
                            quickFilterDesc = Resources.QuickFilterNotLoggedOnInXDays;
                            break;
                        case TrueLastLogon.Data.Filtering.QuickFilterType.LoggedOnInXDays:
                            quickFilterDesc = Resources.QuickFilterLoggedOnInXDays;
                            break;
                        case TrueLastLogon.Data.Filtering.QuickFilterType.NeverLoggedOn:
                            quickFilterDesc = Resources.QuickFilterNeverLoggedOn;
                            break;
                        case TrueLastLogon.Data.Filtering.QuickFilterType.PasswordExpiresInLessThanXDays:
                            quickFilterDesc = Resources.QuickFilterPasswordExpiresInLessThanXDays;
                            break;
                        case TrueLastLogon.Data.Filtering.QuickFilterType.PasswordExpiresInMoreThanXDays:
                            quickFilterDesc = Resources.QuickFilterPasswordExpiresInMoreThanXDays;
                            break;
                        case TrueLastLogon.Data.Filtering.QuickFilterType.AccountExpiresInTheNextXDays:
                            quickFilterDesc = Resources.QuickFilterAccountExpiresInTheNextXDays;
                            break;
                        case TrueLastLogon.Data.Filtering.QuickFilterType.AccountExpired:
                            quickFilterDesc = Resources.QuickFilterAccountExpired;
                            break;
                        case TrueLastLogon.Data.Filtering.QuickFilterType.LockedAccount:
                            quickFilterDesc = Resources.QuickFilterLockedAccount;
                            break;
                        case TrueLastLogon.Data.Filtering.QuickFilterType.UnlockedAccount:
                            quickFilterDesc = Resources.QuickFilterUnlockedAccount;
                            break;
                        case TrueLastLogon.Data.Filtering.QuickFilterType.DisabledAccount:
                            quickFilterDesc = Resources.QuickFilterDisabledAccount;
                            break;
                        case TrueLastLogon.Data.Filtering.QuickFilterType.EnabledAccount:
                            quickFilterDesc = Resources.QuickFilterEnabledAccount;
                            break;
                        case TrueLastLogon.Data.Filtering.QuickFilterType.NonExpiringPassword:
                            quickFilterDesc = Resources.QuickFilterNonExpiringPassword;
                            break;
                        default:
                            quickFilterDesc = string.Empty;
                            break;
                    }
                    sbSummary.AppendFormat(Resources.ScheduleSummaryQuickFilter, quickFilterDesc);
                    sbSummary.AppendLine();

                    // Parameters are listed only when the array is non-null and not empty.
                    if (schedule.Query.QuickFilterParameters != null &&
                        schedule.Query.QuickFilterParameters.Length > 0)
                    {
                        string[] parameters = new string[schedule.Query.QuickFilterParameters.Length];
                        for (int i = 0; i < schedule.Query.QuickFilterParameters.Length; i++)
                        {
                            // Each parameter is turned into text with its own ToString and joined
                            // with a bare comma, so values 30 and 60 show as "30,60".
                            parameters[i] = schedule.Query.QuickFilterParameters[i].ToString();
                        }

                        sbSummary.AppendFormat(
                            Resources.ScheduleSummaryQuickFilterParameters,
                            string.Join(",", parameters));
                        
                    }

                    // Ends the parameters line, or adds a blank line when there were no
                    // parameters.
                    sbSummary.AppendLine();
                }
                #endregion
            }

            // Only one of the three closing sections runs, chosen by the schedule's type in the
            // order export, action, report.
            if (schedule is ExportSchedule)
            {
                #region ExportSchedule
                ExportSchedule exportSchedule = (ExportSchedule)schedule;
                // An export schedule whose ExportInfo is neither file nor database gets no export
                // section.
                if (exportSchedule.ExportInfo is FileExportInfo)
                {
                    FileExportInfo fileExportInfo = (FileExportInfo)exportSchedule.ExportInfo;
                                        
                    AppendFileExportSummary(sbSummary, fileExportInfo);
                }
                else if (exportSchedule.ExportInfo is DatabaseExportInfo)
                {
                    #region Database export info
                    sbSummary.AppendFormat(Resources.ScheduleSummaryExportTo, 
                        Resources.DatabaseExportInfoDesc);
                    sbSummary.AppendLine();

                    DatabaseExportInfo databaseExportInfo = (DatabaseExportInfo)exportSchedule.ExportInfo;
                    // The connection string passes through HideConnectionStringPassword before it
                    // is shown, so the summary displays that method's result instead of the raw
                    // string.
                    sbSummary.AppendFormat(Resources.ScheduleSummaryDBConnectionString, 
                        Utilities.HideConnectionStringPassword(databaseExportInfo.ConnectionString));
                    sbSummary.AppendLine();
                    sbSummary.AppendFormat(Resources.ScheduleSummaryDBTableName,
                        databaseExportInfo.TableName);
                    sbSummary.AppendLine();

                    // Maps the four table actions to the same strings as TableActionComboBoxItem.
                    // Any other value writes no table action text, but the line break after the
                    // switch is still added.
                    switch (databaseExportInfo.TableAction)
                    {
                        case DBTableAction.None:
                            sbSummary.AppendFormat(Resources.ScheduleSummaryDBTableAction, 
                                Resources.TableActionNone);
                            break;
                        case DBTableAction.Truncate:
                            sbSummary.AppendFormat(Resources.ScheduleSummaryDBTableAction, 
                                Resources.TableActionTruncate);
                            break;
                        case DBTableAction.Create:
                            sbSummary.AppendFormat(Resources.ScheduleSummaryDBTableAction, 
                                Resources.TableActionCreate);
                            break;
                        case DBTableAction.DropAndRecreate:
                            sbSummary.AppendFormat(Resources.ScheduleSummaryDBTableAction, 
                                Resources.TableActionDropAndRecreate);
                            break;
                    }
                    sbSummary.AppendLine();
                    #endregion
                }
                #endregion
            }
            else if (schedule is ActionSchedule)
            {
                #region ActionSchedule
                ActionSchedule actionSchedule = (ActionSchedule)schedule;
                sbSummary.Append(Resources.ScheduleSummaryActions);
                sbSummary.AppendLine();
                // Each action is listed on its own line with a "- " prefix. The text comes from
                // GetActionDescription, which also labels the items in the actions list box, so
                // both show the same wording.
                foreach (Management.Actions.Action action in actionSchedule.Actions)
                {
                    sbSummary.Append(
                        string.Format("- {0}", GetActionDescription(action)));
                    sbSummary.AppendLine();
                }

                // SendReport is a bool passed straight to the format, so the line shows its
                // formatted true or false value.
                sbSummary.AppendFormat(Resources.ScheduleSummaryActionsSendReport,
                        actionSchedule.SendReport);
                sbSummary.AppendLine();
                // The email subject and recipients are shown only when SendReport is true.
                if (actionSchedule.SendReport)
                {
                    sbSummary.AppendFormat(Resources.ScheduleSummaryEmailSubject,
                        actionSchedule.EmailSubject);
                    sbSummary.AppendLine();

                    sbSummary.AppendFormat(Resources.ScheduleSummaryEmailRecipients,
                        actionSchedule.EmailRecipients);
                    sbSummary.AppendLine();
                }
                #endregion
            }
            else if (schedule is ReportSchedule)
            {
                #region ReportSchedule
                // The direct cast requires ReportInfo to be a FileExportInfo. Any other type
                // throws InvalidCastException here, before anything reaches the memo.
                FileExportInfo fileExportInfo = (FileExportInfo)((ReportSchedule)schedule).ReportInfo;

                AppendFileExportSummary(sbSummary, fileExportInfo);

                #endregion
            }

            // The memo is updated only once, after the whole summary is built, so an exception
            // part way through leaves the previous text in place.
            memoSummary.Text = sbSummary.ToString();
            // Saves the application's user settings every time the summary is rebuilt.
            Settings.Default.Save();            
        }

        /// <summary>
        /// Static because it only reads fileExportInfo and writes into the caller's builder. It
        /// appends lines to sbSummary and creates no builder of its own.
        /// </summary>
        private static void AppendFileExportSummary(StringBuilder sbSummary, FileExportInfo fileExportInfo)
        {
            sbSummary.AppendFormat(Resources.ScheduleSummaryExportTo,
                Resources.FileExportInfoDesc);
            sbSummary.AppendLine();

            // Only a CSV export gets an encoding line. It goes on its own line after the format
            // line, and the shared line break below ends it.
            if (fileExportInfo is CSVExportInfo)
            {
                CSVExportInfo csvExportInfo = (CSVExportInfo)fileExportInfo;
                sbSummary.AppendFormat(Resources.ScheduleSummaryFileFormat, Resources.ExportCSVOption);
                sbSummary.AppendLine();
                // An encoding other than ASCII, Unicode or UTF8 writes no text, and the line break
                // below then leaves a blank line.
                switch (csvExportInfo.Encoding)
                {
                    case FileEncoding.ASCII:
                        sbSummary.AppendFormat(Resources.ScheduleSummaryFileEncoding,
                            Resources.FileEncodingASCII);
                        break;
                    case FileEncoding.Unicode:
                        sbSummary.AppendFormat(Resources.ScheduleSummaryFileEncoding,
                            Resources.FileEncodingUnicode);
                        break;
                    case FileEncoding.UTF8:
                        sbSummary.AppendFormat(Resources.ScheduleSummaryFileEncoding,
                            Resources.FileEncodingUTF8);
                        break;
                }
            }
            else if (fileExportInfo is XLSExportInfo)
            {
                sbSummary.AppendFormat(Resources.ScheduleSummaryFileFormat, Resources.ExportXLSOption);
            }
            else if (fileExportInfo is XLSXExportInfo)
            {
                sbSummary.AppendFormat(Resources.ScheduleSummaryFileFormat, Resources.ExportXLSXOption);
            }
            else if (fileExportInfo is PDFExportInfo)
            {
                sbSummary.AppendFormat(Resources.ScheduleSummaryFileFormat, Resources.ExportPDFOption);
            }

            // Ends the CSV encoding line, or the format line for XLS, XLSX and PDF. A file export
            // of any other type gets only the line break.
            sbSummary.AppendLine();

            // The combined SaveToFile | Email value has its own case and label. A value without a
            // case writes no option text.
            switch (fileExportInfo.ExportOptions)
            {
                case FileExportOption.SaveToFile:
                    sbSummary.AppendFormat(Resources.ScheduleSummaryFileExportOption, 
                        Resources.FileExportOptionSave);
                    break;
                case FileExportOption.Email:
                    sbSummary.AppendFormat(Resources.ScheduleSummaryFileExportOption, 
                        Resources.FileExportOptionEmail);
                    break;
                case FileExportOption.SaveToFile | FileExportOption.Email:
                    sbSummary.AppendFormat(Resources.ScheduleSummaryFileExportOption, 
                        Resources.FileExportOptionSaveAndEmail);
                    break;
            }
            sbSummary.AppendLine();

            // The two blocks below test single bits, so the combined option shows both the file
            // details and the email details. For example, SaveToFile | Email writes the path,
            // timestamp, subject and recipients lines.
            if (Convert.ToBoolean(fileExportInfo.ExportOptions & FileExportOption.SaveToFile))
            {
                sbSummary.AppendFormat(Resources.ScheduleSummaryFilePath, fileExportInfo.FilePath);
                sbSummary.AppendLine();
                sbSummary.AppendFormat(Resources.ScheduleSummaryAppendTimestamp,
                    fileExportInfo.AppendTimestamp);
                sbSummary.AppendLine();
            }

            if (Convert.ToBoolean(fileExportInfo.ExportOptions & FileExportOption.Email))
            {
                sbSummary.AppendFormat(Resources.ScheduleSummaryEmailSubject, fileExportInfo.EmailSubject);
                sbSummary.AppendLine();

                sbSummary.AppendFormat(Resources.ScheduleSummaryEmailRecipients, fileExportInfo.EmailRecipients);
                sbSummary.AppendLine();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components can be null when the form has no designer components, so it is disposed
            // only when present and only on an explicit dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Always calls base.Dispose with the same flag, whichever branch ran, so the form's
            // own cleanup still happens.
            base.Dispose(disposing);
        }
    }
}
