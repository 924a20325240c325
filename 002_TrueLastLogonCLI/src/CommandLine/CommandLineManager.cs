/*
 * Runs one command-line invocation of the tool. It either prints help, or builds a query plus an
 * optional export and optional directory actions, taking them from the parsed arguments or from a
 * named saved schedule. ExecuteCommandLineArgs first resolves the schedule into the static
 * _schedule field. GetQueryInfo and GetExportInfo then read that field, so the schedule must be
 * looked up before those helpers run. The export runs before any actions, and both use the same
 * QueryInfo. Any exception raised along the way is caught at the top, logged, and its message
 * written to standard error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TrueLastLogon.Configuration;
using TrueLastLogon.Exporting;
using TrueLastLogon.Exporting.Database;
using TrueLastLogon.Management;
using TrueLastLogon.Management.Actions;
using TrueLastLogon.Tracing;
using TrueLastLogon.Scheduling;
using TrueLastLogon.Helpers;
using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.Data.Filtering;
using Action = TrueLastLogon.Management.Actions.Action;

namespace TrueLastLogonCLI.CommandLine
{
    public sealed class CommandLineManager
    {
        /// <summary>
        /// Both fields are static, so a value set by an earlier call in the same process stays
        /// until it is replaced.
        /// </summary>
        private static SchedulerSettings _schedulerSettings;
        /// <summary>
        /// When non-null, the schedule overrides the query built from the arguments, and supplies
        /// the export or the actions depending on its subtype.
        /// </summary>
        private static Schedule _schedule;

        public static void ExecuteCommandLineArgs(CommandLineArgs args, ColumnsSettings columnsSettings)
        {
            try
            {
                if (args.ShowHelp)
                {
                    Console.WriteLine(TrueLastLogonCLI.Properties.Resources.Help);
                    return;
                }

                // Validation runs only for ad hoc runs; a scheduled run takes its query, export
                // and actions from the saved schedule instead.
                if (String.IsNullOrEmpty(args.ScheduleName))
                    args.Validate(columnsSettings);

                if (!String.IsNullOrEmpty(args.ScheduleName))
                {
                    _schedulerSettings = SchedulerSettings.Load(Utilities.GetFullPathRelativeToAssembly(TrueLastLogonCLI.Properties.Settings.Default.SchedulerSettingsFilePath));
                    _schedule = GetSchedule(args.ScheduleName);
                    // A name that matches no saved schedule prints an error and stops before any
                    // query, export or action.
                    if (_schedule == null)
                    {
                        Console.WriteLine(TrueLastLogonCLI.Properties.Resources.ErrorScheduleNotFound, args.ScheduleName);
                        return;
                    }
                }


                // Built once and reused by both the export and the actions, so both see the same
                // OUs, columns, filters and credentials.
                QueryInfo queryInfo = GetQueryInfo(args, columnsSettings);
                ExportInfo exportInfo = GetExportInfo(args);

                // Null when no format was given and no export schedule applies; the export is then
                // skipped and only actions may run.
                if (exportInfo != null)
                {
                    Console.WriteLine(TrueLastLogonCLI.Properties.Resources.Exporting);
                    Exporter.Export(queryInfo, exportInfo, columnsSettings);
                    Console.WriteLine(TrueLastLogonCLI.Properties.Resources.Done);
                }


                Action action = GetAction(args);

                List<Action> actions = null;

                // Without a schedule, the single command-line action is used. With a schedule, the
                // command-line action is ignored and only an ActionSchedule contributes actions,
                // so an export schedule runs no actions.
                if (_schedule == null)
                {
                    if (action != null)
                        actions = new List<Action> { action };
                }
                else
                {
                    var actionSchedule = _schedule as ActionSchedule;
                    if (actionSchedule != null)
                        actions = actionSchedule.Actions;
                }

                if ((actions != null) && (actions.Count > 0))
                {
                    Console.WriteLine(TrueLastLogonCLI.Properties.Resources.ExecutingAction);

                    int objectsCount;
                    int successCount;
                    int failedCount;
                    List<string> successNames;
                    List<string> failedNames;
                    // Counts and names come back through out parameters. Only the failed names are
                    // printed, joined with commas; for example, two failures named a and b print
                    // as a,b.
                    ActionsExecuter.ExecuteActions(queryInfo, actions, columnsSettings, out objectsCount, out successCount, out successNames, out failedCount, out failedNames);

                    Console.WriteLine(TrueLastLogonCLI.Properties.Resources.ActionReportObjectsCount, objectsCount);
                    Console.WriteLine(TrueLastLogonCLI.Properties.Resources.ActionReportSuccessCount, successCount);
                    Console.WriteLine(TrueLastLogonCLI.Properties.Resources.ActionReportFailedCount, failedCount);
                    if (failedCount > 0)
                        Console.WriteLine(TrueLastLogonCLI.Properties.Resources.ActionReportFailedNames, String.Join(",", failedNames.ToArray()));
                }
            }
            catch (Exception ex)
            {
                // Every failure lands here, including parse errors thrown by the helpers below: it
                // is logged in full and only the message reaches the console.
                Logger.Write(ex);
                Console.Error.Write("{0}: {1}", TrueLastLogonCLI.Properties.Resources.Error, ex.Message);
            }

        }

        /// <summary>
        /// Returns the schedule's stored query unchanged when a schedule is active; otherwise
        /// copies each query setting from the arguments.
        /// </summary>
        private static QueryInfo GetQueryInfo(CommandLineArgs args, ColumnsSettings columnsSettings)
        {
            QueryInfo queryInfo;

            if (_schedule != null)
            {
                queryInfo = _schedule.Query;
            }
            else
            {
                queryInfo = new QueryInfo();

                queryInfo.OUs = args.OUs;
                // A preset list ID takes precedence over explicit column IDs; the preset is looked
                // up in the column settings by that ID.
                if (!String.IsNullOrEmpty(args.PresetColumnListID))
                    queryInfo.ColumnsIDs = columnsSettings.GetPresetColumnListByID(args.PresetColumnListID).ColumnIDs;
                else
                    queryInfo.ColumnsIDs = args.ColumnIDs;
                // Zero means no object class was chosen, so the default class set is used.
                if (args.Objects == 0)
                    queryInfo.ObjectClasses = CommandLineArgs.DefaultObjectClass;
                else
                    queryInfo.ObjectClasses = args.Objects;
                queryInfo.DomainName = args.Domain;
                queryInfo.DCs = args.DCs;
                queryInfo.ClientTimeout = args.ClientTimeout;
                // The password is copied only together with a username; a password given alone is
                // not passed to the query.
                if (!String.IsNullOrEmpty(args.Username))
                {
                    queryInfo.Username = args.Username;
                    queryInfo.Password = args.Password;
                }
                queryInfo.DataSort = args.Sort;
                queryInfo.DataFilter = args.Filter;
                if (!String.IsNullOrEmpty(args.QuickFilter))
                {
                    // Parsing ignores case, so any casing of a quick-filter name is accepted; an
                    // unknown name makes Enum.Parse throw.
                    queryInfo.QuickFilter = (QuickFilterType)Enum.Parse(typeof(QuickFilterType), args.QuickFilter, true);
                    if (queryInfo.QuickFilter != null)
                    {
                        switch (queryInfo.QuickFilter)
                        {
                            case QuickFilterType.NotLoggedOnInXDays:
                            case QuickFilterType.LoggedOnInXDays:
                            case QuickFilterType.PasswordExpiresInLessThanXDays:
                            case QuickFilterType.PasswordExpiresInMoreThanXDays:
                            case QuickFilterType.AccountExpiresInTheNextXDays:
                                // These filters take a day count from the first parameter, trimmed
                                // before parsing: " 30" becomes 30 and is stored as a one-element
                                // object array. A missing or non-numeric parameter throws.
                                int days = int.Parse(args.QuickFilterParameters[0].Trim());
                                queryInfo.QuickFilterParameters = new object[] { days };
                                break;
                            // Other quick filters take no parameters, so QuickFilterParameters is
                            // left unset.
                            default:
                                break;
                        }
                    }
                }
            }           
            
            return queryInfo;
        }

        /// <summary>
        /// A schedule's own export settings win only when it is an ExportSchedule; any other
        /// schedule falls through to the command-line format.
        /// </summary>
        private static ExportInfo GetExportInfo(CommandLineArgs args)
        {
            ExportInfo exportInfo;

            if (_schedule != null)
            {
                var exportSchedule = _schedule as ExportSchedule;
                if (exportSchedule != null)
                {
                    return exportSchedule.ExportInfo;
                }
            }

            // No format on the command line means no export.
            if (args.Format == null)
                return null;
            
            switch (args.Format.Value)
            {
                case ExportFormat.Database:
                    // Database export falls back to the default table action when none was given.
                    exportInfo = new DatabaseExportInfo()
                    {
                        ConnectionString = args.DBConnectionString,
                        TableName = args.TableName,
                        TableAction = (args.TableAction == null) ? CommandLineArgs.DefaultTableAction : args.TableAction.Value
                    };
                    break;
                case ExportFormat.CSV:
                    // CSV is the only file format with a configurable encoding, which falls back
                    // to the default when unset; every file format writes to FileName.
                    exportInfo = new CSVExportInfo()
                    {
                        FilePath = args.FileName,
                        ExportOptions = FileExportOption.SaveToFile,
                        Encoding = (args.Encoding == null) ? CommandLineArgs.DefaultFileEncoding : args.Encoding.Value
                    };
                    break;
                case ExportFormat.XLS:
                    exportInfo = new XLSExportInfo()
                    {
                        FilePath = args.FileName,
                        ExportOptions = FileExportOption.SaveToFile
                    };
                    break;
                case ExportFormat.XLSX:
                    exportInfo = new XLSXExportInfo()
                    {
                        FilePath = args.FileName,
                        ExportOptions = FileExportOption.SaveToFile
                    };
                    break;
                case ExportFormat.PDF:
                    exportInfo = new PDFExportInfo()
                    {
                        FilePath = args.FileName,
                        ExportOptions = FileExportOption.SaveToFile
                    };
                    break;
                default:
                    // Reached for an ExportFormat value with no case above; the exception is
                    // caught and reported by ExecuteCommandLineArgs.
                    throw new Exception(String.Format(TrueLastLogonCLI.Properties.Resources.ErrorUnsupportedExportFormat, args.Format.Value));

            }

            return exportInfo;
        }

        /// <summary>
        /// Maps the requested action type to a new action object. Move and the group actions take
        /// their target from ActionParameter as given, and a type with no case yields null.
        /// </summary>
        private static Action GetAction(CommandLineArgs args)
        {
            if (args.Action == null)
                return null;
            
            switch (args.Action.Value)
            {
                case ActionType.Enable:
                    return new EnableAction();
                case ActionType.Disable:
                    return new DisableAction();
                case ActionType.Delete:
                    return new DeleteAction();
                case ActionType.Move:
                    return new MoveAction() { DestinationOU = args.ActionParameter };
                case ActionType.AddToGroup:
                    return new AddToGroupAction() { GroupDN = args.ActionParameter };
                case ActionType.RemoveFromGroup:
                    return new RemoveFromGroupAction() { GroupDN = args.ActionParameter };
                case ActionType.RemoveFromAllGroups:
                    return new RemoveFromAllGroupsAction();
                case ActionType.SetExpiryDate:
                    // The expiry date is parsed with the current culture's rules; text that is not
                    // a date throws FormatException.
                    return new SetExpiryDateAction() { ExpiryDate = DateTime.Parse(args.ActionParameter) };
            }

            return null;
        }

        /// <summary>
        /// Reloads the scheduler settings file and returns the first schedule whose name matches,
        /// ignoring case, or null when the name is empty or nothing matches. The fresh load
        /// replaces the settings the caller stored just before.
        /// </summary>
        private static Schedule GetSchedule(string scheduleName)
        {
            Schedule schedule = null;

            if (!String.IsNullOrEmpty(scheduleName))
            {
                _schedulerSettings = SchedulerSettings.Load(Utilities.GetFullPathRelativeToAssembly(TrueLastLogonCLI.Properties.Settings.Default.SchedulerSettingsFilePath));

                // Only the first match is taken, so among schedules whose names differ only in
                // case, the earliest in the settings wins.
                foreach (var sch in _schedulerSettings.Schedules.Where(sch => sch.Name.Equals(scheduleName, StringComparison.CurrentCultureIgnoreCase)))
                {
                    schedule = sch;
                    break;
                }
            }

            return schedule;
        }

    }
}
