/*
 * Turns the program's raw command-line switches into typed settings, then checks that those
 * settings form a complete request. Parse walks every argument once and matches each against a
 * slash, key, optional colon and value pattern. It stores the value in the property named by the
 * upper-cased key, with small static helpers mapping words onto enums and returning null for
 * unknown words. Validate takes the loaded column settings and throws at the first rule that
 * fails, covering domain, OUs, columns or preset, quick filter, output target and action. Most
 * properties have private setters, so only Parse fills them.
 */
using System;
using System.Text.RegularExpressions;

using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.Exporting;
using TrueLastLogon.Exporting.Database;
using TrueLastLogon.Management;
using TrueLastLogon.Configuration;
using TrueLastLogon.Data.Filtering;

namespace TrueLastLogonCLI.CommandLine
{
    /// <summary>
    /// Holds one run's settings. String and array properties stay null, and nullable enums stay
    /// unset, when their switch is absent; Validate relies on this to detect missing input.
    /// </summary>
    public class CommandLineArgs
    {
        public const ObjectClass DefaultObjectClass = ObjectClass.Users;
        public const FileEncoding DefaultFileEncoding = FileEncoding.ASCII;
        public const DBTableAction DefaultTableAction = DBTableAction.DropAndRecreate;

        public bool ShowHelp { get; private set; }

        public string Language { get; private set; }

        public bool EnableLogging { get; private set; }

        public string Domain { get; private set; }
        public string[] DCs { get; private set; }
        public int ClientTimeout { get; private set; }
        public string Username { get; private set; }
        public string Password { get; private set; }

        public string[] OUs { get; private set; }
        public ObjectClass Objects { get; private set; }

        public string ColumnIDs { get; private set; }
        public string PresetColumnListID { get; private set; }
        public string Filter { get; private set; }
        public string QuickFilter { get; private set; }
        public string[] QuickFilterParameters { get; private set; }
        public string Sort { get; private set; }

        public ExportFormat? Format { get; private set; }
        public string FileName { get; private set; }
        public FileEncoding? Encoding { get; private set; }

        public string DBConnectionString { get; private set; }
        public string TableName { get; private set; }
        public DBTableAction? TableAction { get; private set; }

        public ActionType? Action { get; private set; }
        public string ActionParameter { get; set; }

        public string ScheduleName { get; set; }

        public CommandLineArgs()
        {
            // -1 means no timeout was given. Parse only replaces it with a positive integer, so
            // /timeout:0 or /timeout:abc leave it at -1.
            ClientTimeout = -1;
        }

        /// <summary>
        /// Returns null when args has a single element; with Environment.GetCommandLineArgs that
        /// element is the executable path, so null means no switches and the caller shows help.
        /// Otherwise every argument is tried. Non-matching arguments and unknown keys are skipped
        /// silently, and a repeated key overwrites the earlier value.
        /// </summary>
        public static CommandLineArgs Parse(string[] args)
        {
            if (args.Length == 1)
                return null;

            CommandLineArgs commandLineArgs = new CommandLineArgs();

            foreach (string arg in args)
            {
                Match matchArg = Regex.Match(arg, @"/([^:]+):?(.*)");
                if (matchArg.Success)
                {
                    // Upper-casing the key makes switches case-insensitive; values keep their case
                    // but lose surrounding whitespace.
                    string key = matchArg.Groups[1].Value.ToUpper(), value = matchArg.Groups[2].Value.Trim();
                    switch (key)
                    {
                        case "?":
                        case "HELP":
                            commandLineArgs.ShowHelp = true;
                            break;
                        case "LANG":
                            commandLineArgs.Language = value;
                            break;
                        case "LOG":
                            commandLineArgs.EnableLogging = true;
                            break;
                        case "DOMAIN":
                            commandLineArgs.Domain = value;
                            break;
                        case "DC":
                            // Comma lists drop empty items, so /dc:dc1,,dc2 yields two
                            // controllers.
                            commandLineArgs.DCs = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            break;
                        case "TIMEOUT":
                            int timeout;
                            if (Int32.TryParse(value, out timeout) && timeout > 0)
                                commandLineArgs.ClientTimeout = timeout;
                            break;
                        case "USERNAME":
                            commandLineArgs.Username = value;
                            break;
                        case "PASSWORD":
                            commandLineArgs.Password = value;
                            break;
                        case "OU":
                            // OUs are split on the separator configured in application settings
                            // instead of a comma, with empty pieces dropped. A value made only of
                            // separators therefore leaves an empty array, which Validate rejects.
                            commandLineArgs.OUs = value.Split(new char[] { Properties.Settings.Default.OUsSplitCharacter }, StringSplitOptions.RemoveEmptyEntries);
                            break;
                        case "OBJECTS":
                            // /objects:users,computers sets both flags; with no recognized word
                            // the result is zero.
                            commandLineArgs.Objects = ParseObjects(value);
                            break;
                        case "COLUMNS":
                            commandLineArgs.ColumnIDs = value;
                            break;
                        case "PRESET":
                            commandLineArgs.PresetColumnListID = value;
                            break;
                        case "FILTER":
                            commandLineArgs.Filter = value;
                            break;
                        case "QUICKFILTER":
                            commandLineArgs.QuickFilter = value;
                            break;
                        case "QUICKFILTERPARAMS":
                            // Empty items are dropped here, so Validate sees
                            // /quickfilterparams:30, as one parameter.
                            commandLineArgs.QuickFilterParameters = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            break;
                        case "SORT":
                            commandLineArgs.Sort = value;
                            break;
                        case "FORMAT":
                            // An unrecognized word yields null, which clears a format set by an
                            // earlier /format switch; Validate then treats the format as absent.
                            commandLineArgs.Format = GetExportFormat(value);
                            break;
                        case "FILE":
                            commandLineArgs.FileName = value;
                            break;
                        case "ENCODING":
                            commandLineArgs.Encoding = GetFileEncoding(value);
                            break;
                        case "CONNECTIONSTRING":
                            commandLineArgs.DBConnectionString = value;
                            break;
                        case "TABLENAME":
                            commandLineArgs.TableName = value;
                            break;
                        case "TABLEACTION":
                            commandLineArgs.TableAction = GetDBTableAction(value);
                            break;
                        case "ACTION":
                            // As with the format, an unknown action word sets null and counts as
                            // no action.
                            commandLineArgs.Action = GetActionType(value);
                            break;
                        case "ACTIONPARAM":
                            commandLineArgs.ActionParameter = value;
                            break;
                        case "SCHEDULE":
                            commandLineArgs.ScheduleName = value;
                            break;
                    }
                }
            }

            return commandLineArgs;
        }

        /// <summary>
        /// Checks the parsed settings in a fixed order and throws at the first failure, using the
        /// column settings to confirm that the preset and each column ID exist. Most failures are
        /// ArgumentException; quick-filter failures are plain Exception. Encoding, table action,
        /// timeout and credentials are not checked here.
        /// </summary>
        public void Validate(ColumnsSettings columnsSettings)
        {
            if (String.IsNullOrEmpty(this.Domain))
                throw new ArgumentException(Properties.Resources.ErrorMissingDomain);

            if (this.OUs == null || this.OUs.Length == 0)
                throw new ArgumentException(Properties.Resources.ErrorMissingOU);

            // At least one of /columns or /preset must be present; both may be given.
            if (String.IsNullOrEmpty(this.ColumnIDs) && String.IsNullOrEmpty(this.PresetColumnListID))
                throw new ArgumentException(Properties.Resources.ErrorMissingColumnsIDsAndPresetID);

            if (!String.IsNullOrEmpty(this.PresetColumnListID) && columnsSettings.GetPresetColumnListByID(this.PresetColumnListID) == null)
                throw new ArgumentException(String.Format(Properties.Resources.ErrorPresetDoesntExist, this.PresetColumnListID));

            if (!String.IsNullOrEmpty(this.QuickFilter))
            {
                QuickFilterType quickFilterType;
                try
                {
                    // Matching ignores case, so /quickfilter:lockedaccount is accepted. Any parse
                    // failure is rethrown with a message naming the given value.
                    quickFilterType = (QuickFilterType)Enum.Parse(typeof(QuickFilterType), this.QuickFilter, true);
                }
                catch
                {
                    throw new Exception(String.Format(Properties.Resources.ErrorInvalidQuickFilterType, this.QuickFilter));
                }

                switch (quickFilterType)
                {
                    case QuickFilterType.NotLoggedOnInXDays:
                    case QuickFilterType.LoggedOnInXDays:
                    case QuickFilterType.PasswordExpiresInLessThanXDays:
                    case QuickFilterType.PasswordExpiresInMoreThanXDays:
                    case QuickFilterType.AccountExpiresInTheNextXDays:
                        // Day-based filters need exactly one positive whole number:
                        // /quickfilterparams:30 passes, while 30,60 (two items), 0 or abc fail.
                        if (this.QuickFilterParameters == null || this.QuickFilterParameters.Length == 0)
                            throw new Exception(Properties.Resources.ErrorMissingQuickFilterParameters);

                        int days;
                        if (this.QuickFilterParameters.Length != 1
                             || String.IsNullOrEmpty(this.QuickFilterParameters[0])
                             || !Int32.TryParse(this.QuickFilterParameters[0].Trim(), out days)
                             || days <= 0)
                            throw new Exception(Properties.Resources.ErrorInvalidQuickFilterParameters);

                        break;
                    // These filters take no parameter, and any parameters given are not checked.
                    case QuickFilterType.NeverLoggedOn:
                    case QuickFilterType.AccountExpired:
                    case QuickFilterType.LockedAccount:
                    case QuickFilterType.UnlockedAccount:
                    case QuickFilterType.DisabledAccount:
                    case QuickFilterType.EnabledAccount:
                    case QuickFilterType.NonExpiringPassword:
                        break;
                }
            }

            // The list is split on commas without trimming or dropping empties. Each piece,
            // including one with a leading space or an empty one, must match a column ID exactly
            // as written.
            if (!String.IsNullOrEmpty(this.ColumnIDs))
            {
                // check columns existence
                foreach (string columnID in this.ColumnIDs.Split(new char[] { ',' }))
                    if (columnsSettings.GetColumnByID(columnID) == null)
                        throw new ArgumentException(String.Format(Properties.Resources.ErrorColumnDoesNotExist, columnID));
            }

            // A run needs an export format, an action, or both; when both are given, each is
            // checked on its own.
            if (!this.Format.HasValue && !this.Action.HasValue)
                throw new ArgumentException(Properties.Resources.ErrorMissingFormatAndAction);

            if (this.Format.HasValue)
            {
                switch (this.Format.Value)
                {
                    // Database output needs a connection string and a table name; the table action
                    // may be left unset.
                    case ExportFormat.Database:
                        if (String.IsNullOrEmpty(this.DBConnectionString))
                            throw new ArgumentException(Properties.Resources.ErrorMissingConnectionString);
                        if (String.IsNullOrEmpty(this.TableName))
                            throw new ArgumentException(Properties.Resources.ErrorMissingTableName);
                        break;
                    // File formats need only a file name; encoding is optional.
                    case ExportFormat.CSV:
                    case ExportFormat.XLS:
                    case ExportFormat.XLSX:
                    case ExportFormat.PDF:
                        if (String.IsNullOrEmpty(this.FileName))
                            throw new ArgumentException(Properties.Resources.ErrorMissingFileName);
                        break;
                }
            }

            if (this.Action.HasValue)
            {
                // Enable, Disable, Delete and RemoveFromAllGroups need no parameter; Move,
                // AddToGroup, RemoveFromGroup and SetExpiryDate require /actionparam.
                switch (this.Action)
                {
                    case ActionType.Enable:
                    case ActionType.Disable:
                    case ActionType.Delete:
                    case ActionType.RemoveFromAllGroups:
                        break;
                    case ActionType.Move:
                    case ActionType.AddToGroup:
                    case ActionType.RemoveFromGroup:
                        if (String.IsNullOrEmpty(this.ActionParameter))
                            throw new ArgumentException(Properties.Resources.ErrorMissingActionParameter);
                        break;
                    case ActionType.SetExpiryDate:
                        if (String.IsNullOrEmpty(this.ActionParameter))
                            throw new ArgumentException(Properties.Resources.ErrorMissingActionParameter);
                        DateTime dt;
                        // DateTime.TryParse uses the current culture, which Program sets from the
                        // default language or /lang before handing the arguments on. The same date
                        // text can therefore pass under one language and fail under another.
                        if (!DateTime.TryParse(this.ActionParameter, out dt))
                            throw new ArgumentException(Properties.Resources.ErrorInvalidActionParameterDateFormat);
                        break;
                }
            }
        }

        /// <summary>
        /// Builds a flag combination from a comma list, trimming and ignoring case; unknown words
        /// are skipped, so /objects:groups gives zero.
        /// </summary>
        static ObjectClass ParseObjects(string input)
        {
            ObjectClass objects = 0;
            string[] split = input.Split(',');
            foreach (string s in split)
            {
                switch (s.Trim().ToUpper())
                {
                    case "USERS":
                        objects |= ObjectClass.Users;
                        break;
                    case "COMPUTERS":
                        objects |= ObjectClass.Computers;
                        break;
                }
            }
            return objects;
        }

        /// <summary>
        /// Each Get helper maps a case-insensitive word to an enum value and returns null for
        /// anything else, including an empty value; here DB selects database output.
        /// </summary>
        static ExportFormat? GetExportFormat(string value)
        {
            switch (value.ToUpper())
            {
                case "CSV":
                    return ExportFormat.CSV;
                case "XLS":
                    return ExportFormat.XLS;
                case "XLSX":
                    return ExportFormat.XLSX;
                case "PDF":
                    return ExportFormat.PDF;
                case "DB":
                    return ExportFormat.Database;
            }
            return null;
        }

        static FileEncoding? GetFileEncoding(string value)
        {
            switch (value.ToUpper())
            {
                case "ASCII":
                    return FileEncoding.ASCII;
                case "UNICODE":
                    return FileEncoding.Unicode;
                case "UTF8":
                    return FileEncoding.UTF8;
            }
            return null;
        }

        static DBTableAction? GetDBTableAction(string value)
        {
            switch (value.ToUpper())
            {
                case "NONE":
                    return DBTableAction.None;
                case "CREATE":
                    return DBTableAction.Create;
                case "TRUNCATE":
                    return DBTableAction.Truncate;
                // The word DROP selects DropAndRecreate.
                case "DROP":
                    return DBTableAction.DropAndRecreate;
            }
            return null;
        }

        static ActionType? GetActionType(string value)
        {
            switch (value.ToUpper())
            {
                case "ENABLE":
                    return ActionType.Enable;
                case "DISABLE":
                    return ActionType.Disable;
                case "DELETE":
                    return ActionType.Delete;
                case "MOVE":
                    return ActionType.Move;
                case "ADDTOGROUP":
                    return ActionType.AddToGroup;
                case "REMOVEFROMGROUP":
                    return ActionType.RemoveFromGroup;
                case "REMOVEFROMALLGROUPS":
                    return ActionType.RemoveFromAllGroups;
                case "SETEXPIRYDATE":
                    return ActionType.SetExpiryDate;
            }
            return null;
        }
    }
}
