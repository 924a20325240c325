/*
 * Turns enum members and actions into the text shown in the schedule wizard's lists by wrapping
 * each value in a small private class whose ToString override returns the matching string from
 * Resources. List and combo controls show an item by calling its ToString, so adding a wrapper to
 * a control is enough to give it a label. The wrapped value stays readable through the wrapper's
 * property. Every switch falls back to an empty string for a member it does not map. The wrappers
 * share no state, and only ActionListBoxItem reaches back into the enclosing form, through
 * GetActionDescription.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.Data;
using TrueLastLogon.Data.Filtering;
using TrueLastLogon.Exporting;
using TrueLastLogon.Exporting.Database;
using TrueLastLogon.Helpers;
using TrueLastLogon.Management.Actions;
using TrueLastLogon.Properties;
using TrueLastLogon.Reporting;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using Action = TrueLastLogon.Management.Actions.Action;

#endregion


namespace TrueLastLogon.Dialogs
{
    /// <summary>
    /// A dialog that functions as a wizard for the creation and configuration of schedules.
    /// </summary>
    public partial class ScheduleWizard : XtraForm
    {
        #region Enums

        /// <summary>
        /// Distinguishes creating a schedule from editing one. The explicit values 0 and 1 keep
        /// each member's number fixed even if members are reordered or added.
        /// </summary>
        public enum ScheduleWizardMode
        {
            AddNew = 0,
            EditExisting = 1
        }

        #endregion

        #region ActionListBoxItem

        /// <summary>
        /// Wraps an Action object inside an item for the actions list box.
        /// </summary>
        private class ActionListBoxItem
        {
            #region Public Constructors

            /// <summary>
            /// Leaves Action null until it is assigned through the property, so until then ToString
            /// passes null to GetActionDescription.
            /// </summary>
            public ActionListBoxItem()
            {
            }

            /// <summary>
            /// ToString builds its text from Action on every call rather than caching it, so the
            /// label always follows whatever the property currently holds.
            /// </summary>
            public ActionListBoxItem(Action action)
            {
                Action = action;
            }

            #endregion

            #region Public Properties

            /// <summary>
            /// Unlike the values in the other wrappers, this one is publicly settable, so an item
            /// already in the list can be given a different action without being replaced.
            /// </summary>
            public Action Action { get; set; }

            #endregion

            #region Public Methods

            /// <summary>
            /// Hands the label over to the form's GetActionDescription, so the actions list shows
            /// whatever description that method gives for this action.
            /// </summary>
            public override string ToString()
            {
                return GetActionDescription(Action);
            }

            #endregion
        }

        #endregion

        #region FileActionComboBoxItem

        /// <summary>
        /// Wraps a FileExportOption enum member for the file action drop-down.
        /// </summary>
        private class FileActionComboBoxItem
        {
            #region Public Constructors

            /// <summary>
            /// Captures one FileExportOption. Because the setter is private, the item's option
            /// never changes after construction.
            /// </summary>
            public FileActionComboBoxItem(FileExportOption option)
            {
                Option = option;
            }

            #endregion

            #region Public Properties

            /// <summary>
            /// Readable from outside, so code holding a selected item can recover the option behind
            /// its label.
            /// </summary>
            public FileExportOption Option { get; private set; }

            #endregion

            #region Public Methods

            /// <summary>
            /// Maps Save, Email and SaveAndEmail to their resource strings; for example,
            /// FileExportOption.Email yields Resources.FileExportOptionEmail.
            /// </summary>
            public override string ToString()
            {
                switch (Option)
                {
                    case FileExportOption.SaveToFile:
                        return Resources.FileExportOptionSave;
                    case FileExportOption.Email:
                        return Resources.FileExportOptionEmail;
                    case FileExportOption.SaveToFile | FileExportOption.Email:
                        return Resources.FileExportOptionSaveAndEmail;
                    // A value with no case here, including an integer cast to the enum, gives an
                    // empty label instead of an exception, so the drop-down shows a blank entry.
                    default:
                        return string.Empty;
                }
            }

            #endregion
        }

        #endregion

        #region FileEncodingComboBoxItem

        /// <summary>
        /// Wraps a FileEncoding enum member for the file encoding drop-down.
        /// </summary>
        private class FileEncodingComboBoxItem
        {
            #region Public Constructors

            /// <summary>
            /// Wraps one FileEncoding. Like the other combo items, it cannot change once built
            /// because Encoding has a private setter.
            /// </summary>
            public FileEncodingComboBoxItem(FileEncoding encoding)
            {
                Encoding = encoding;
            }

            #endregion

            #region Public Properties

            /// <summary>
            /// Holds the program's FileEncoding enum value, not a System.Text.Encoding object.
            /// </summary>
            public FileEncoding Encoding { get; private set; }

            #endregion

            #region Public Methods

            /// <summary>
            /// Only ASCII, Unicode and UTF8 have labels. Each label comes from Resources, so its
            /// wording can change without touching this switch.
            /// </summary>
            public override string ToString()
            {
                switch (Encoding)
                {
                    case FileEncoding.ASCII:
                        return Resources.FileEncodingASCII;
                    case FileEncoding.Unicode:
                        return Resources.FileEncodingUnicode;
                    case FileEncoding.UTF8:
                        return Resources.FileEncodingUTF8;
                    default:
                        return string.Empty;
                }
            }

            #endregion
        }

        #endregion

        #region FileFormatComboBoxItem

        /// <summary>
        /// Wraps an ExportFormat enum member for the file format drop-down.
        /// </summary>
        private class FileFormatComboBoxItem
        {
            #region Public Constructors

            /// <summary>
            /// Wraps one ExportFormat for the file format drop-down, which lists CSV, XLS, XLSX and
            /// PDF (Database is chosen on the export page instead).
            /// </summary>
            public FileFormatComboBoxItem(ExportFormat format)
            {
                Format = format;
            }

            #endregion

            #region Public Properties

            /// <summary>
            /// Fixed at construction, so the format read back from an item always matches the label
            /// it was created with.
            /// </summary>
            public ExportFormat Format { get; private set; }

            #endregion

            #region Public Methods

            /// <summary>
            /// Maps CSV, XLS, XLSX, PDF and Database to Resources strings named Export…Option. A
            /// format needs its own case here to get a visible label.
            /// </summary>
            public override string ToString()
            {
                switch (Format)
                {
                    case ExportFormat.CSV:
                        return Resources.ExportCSVOption;
                    case ExportFormat.XLS:
                        return Resources.ExportXLSOption;
                    case ExportFormat.XLSX:
                        return Resources.ExportXLSXOption;
                    case ExportFormat.PDF:
                        return Resources.ExportPDFOption;
                    case ExportFormat.Database:
                        return Resources.ExportDBOption;
                    // An unmapped format falls through to an empty string, so its item still
                    // appears but has no text.
                    default:
                        return string.Empty;
                }
            }

            #endregion
        }

        #endregion

        #region QuickFiltersComboBoxItem

        /// <summary>
        /// Wraps a QuickFilterType enum member for the quick filters drop-down.
        /// </summary>
        private class QuickFiltersComboBoxItem
        {
            #region Public Constructors

            /// <summary>
            /// Carries only the filter type. No day count is stored here, even for the types whose
            /// names contain XDays.
            /// </summary>
            public QuickFiltersComboBoxItem(QuickFilterType filterType)
            {
                FilterType = filterType;
            }

            #endregion

            #region Public Properties

            /// <summary>
            /// Exposed read-only so the chosen filter type can be taken from the selected item.
            /// </summary>
            public QuickFilterType FilterType { get; private set; }

            #endregion

            #region Public Methods

            /// <summary>
            /// Maps twelve filter types one to one to Resources strings; for example,
            /// QuickFilterType.LockedAccount yields Resources.QuickFilterLockedAccount.
            /// </summary>
            public override string ToString()
            {
                switch (FilterType)
                {
                    case QuickFilterType.NotLoggedOnInXDays:
                        return Resources.QuickFilterNotLoggedOnInXDays;
                    case QuickFilterType.LoggedOnInXDays:
                        return Resources.QuickFilterLoggedOnInXDays;
                    case QuickFilterType.NeverLoggedOn:
                        return Resources.QuickFilterNeverLoggedOn;
                    case QuickFilterType.PasswordExpiresInLessThanXDays:
                        return Resources.QuickFilterPasswordExpiresInLessThanXDays;
                    case QuickFilterType.PasswordExpiresInMoreThanXDays:
                        return Resources.QuickFilterPasswordExpiresInMoreThanXDays;
                    case QuickFilterType.AccountExpiresInTheNextXDays:
                        return Resources.QuickFilterAccountExpiresInTheNextXDays;
                    case QuickFilterType.AccountExpired:
                        return Resources.QuickFilterAccountExpired;
                    case QuickFilterType.LockedAccount:
                        return Resources.QuickFilterLockedAccount;
                    case QuickFilterType.UnlockedAccount:
                        return Resources.QuickFilterUnlockedAccount;
                    case QuickFilterType.DisabledAccount:
                        return Resources.QuickFilterDisabledAccount;
                    case QuickFilterType.EnabledAccount:
                        return Resources.QuickFilterEnabledAccount;
                    case QuickFilterType.NonExpiringPassword:
                        return Resources.QuickFilterNonExpiringPassword;
                    // Any filter type not listed above gets an empty label.
                    default:
                        return string.Empty;
                }
            }

            #endregion
        }

        #endregion

        #region TableActionComboBoxItem

        /// <summary>
        /// Wraps a DBTableAction enum member for the table action drop-down.
        /// </summary>
        private class TableActionComboBoxItem
        {
            #region Public Constructors

            /// <summary>
            /// Wraps one DBTableAction for the table action drop-down. The property shares the name
            /// Action with ActionListBoxItem, but here it holds a table action, not the aliased
            /// management Action type.
            /// </summary>
            public TableActionComboBoxItem(DBTableAction action)
            {
                Action = action;
            }

            #endregion

            #region Public Properties

            /// <summary>
            /// Private setter: the table action is fixed for the item's lifetime.
            /// </summary>
            public DBTableAction Action { get; private set; }

            #endregion

            #region Public Methods

            /// <summary>
            /// None is mapped like the other members, so leaving the table alone has its own
            /// visible entry instead of falling to the blank default.
            /// </summary>
            public override string ToString()
            {
                switch (Action)
                {
                    case DBTableAction.None:
                        return Resources.TableActionNone;
                    case DBTableAction.Create:
                        return Resources.TableActionCreate;
                    case DBTableAction.Truncate:
                        return Resources.TableActionTruncate;
                    case DBTableAction.DropAndRecreate:
                        return Resources.TableActionDropAndRecreate;
                    default:
                        return string.Empty;
                }
            }

            #endregion
        }

        #endregion

        #region ReportComboBoxItem

        /// <summary>
        /// Wraps a ReportType enum member for the reports drop-down.
        /// </summary>
        private class ReportComboBoxItem
        {
            #region Public Constructors

            /// <summary>
            /// Wraps one ReportType for the reports drop-down. The wrapper holds only the enum
            /// value, and its text is produced on demand.
            /// </summary>
            public ReportComboBoxItem(ReportType reportType)
            {
                ReportType = reportType;
            }

            #endregion

            #region Public Properties

            /// <summary>
            /// The property has the same name as its enum type, so inside this class ReportType
            /// refers to the property except where a member such as ReportType.AllUsers is
            /// qualified.
            /// </summary>
            public ReportType ReportType { get; private set; }

            #endregion

            #region Public Methods

            /// <summary>
            /// A flat switch over the user and computer report types. Cases return Resources
            /// strings named after the member with a Report prefix; for example,
            /// ReportType.UsersNeverLoggedOn yields Resources.ReportUsersNeverLoggedOn.
            /// </summary>
            public override string ToString()
            {
                switch (ReportType)
                {
                    // Users
                    case ReportType.AllUsers:
                        return Resources.ReportAllUsers;
                    case ReportType.DisabledUsers:
                        return Resources.ReportDisabledUsers;
                    case ReportType.EnabledUsers:
                        return Resources.ReportEnabledUsers;
                    case ReportType.LockedUsers:
                        return Resources.ReportLockedUsers;
                    case ReportType.UnlockedUsers:
                        return Resources.ReportUnlockedUsers;
                    case ReportType.UsersCreatedToday:
                        return Resources.ReportUsersCreatedToday;
                    case ReportType.UsersCreatedThisWeek:
                        return Resources.ReportUsersCreatedThisWeek;
                    case ReportType.UsersCreatedThisMonth:
                        return Resources.ReportUsersCreatedThisMonth;
                    case ReportType.ExpiredUsers:
                        return Resources.ReportExpiredUsers;
                    case ReportType.UsersExpiredToday:
                        return Resources.ReportUsersExpiredToday;
                    case ReportType.UsersExpiredThisWeek:
                        return Resources.ReportUsersExpiredThisWeek;
                    case ReportType.UsersExpiredThisMonth:
                        return Resources.ReportUsersExpiredThisMonth;
                    case ReportType.UsersWithExpiryDate:
                        return Resources.ReportUsersWithExpiryDate;
                    // The logon reports come in fixed windows of 14 days, 30 days, and 3, 6 and 12
                    // months. Each window is a separate enum member and label rather than a
                    // parameter.
                    case ReportType.UsersNotLoggedInLast14Days:
                        return Resources.ReportUsersNotLoggedInLast14Days;
                    case ReportType.UsersNotLoggedInLast30Days:
                        return Resources.ReportUsersNotLoggedInLast30Days;
                    case ReportType.UsersNotLoggedInLast3Months:
                        return Resources.ReportUsersNotLoggedInLast3Months;
                    case ReportType.UsersNotLoggedInLast6Months:
                        return Resources.ReportUsersNotLoggedInLast6Months;
                    case ReportType.UsersNotLoggedInLast12Months:
                        return Resources.ReportUsersNotLoggedInLast12Months;
                    case ReportType.UsersLoggedInLast14Days:
                        return Resources.ReportUsersLoggedInLast14Days;
                    case ReportType.UsersLoggedInLast30Days:
                        return Resources.ReportUsersLoggedInLast30Days;
                    case ReportType.UsersLoggedInLast3Months:
                        return Resources.ReportUsersLoggedInLast3Months;
                    case ReportType.UsersLoggedInLast6Months:
                        return Resources.ReportUsersLoggedInLast6Months;
                    case ReportType.UsersLoggedInLast12Months:
                        return Resources.ReportUsersLoggedInLast12Months;
                    // UsersNeverLoggedOn and UsersNotLoggedInLast30DaysOrNever are separate
                    // members. Never-logged-on users therefore have a report of their own and also
                    // one combined with the 30-day window.
                    case ReportType.UsersNeverLoggedOn:
                        return Resources.ReportUsersNeverLoggedOn;
                    case ReportType.UsersNotLoggedInLast30DaysOrNever:
                        return Resources.ReportUsersNotLoggedInLast30DaysOrNever;
                    case ReportType.UsersPassNotRequire:
                        return Resources.ReportUsersPassNotRequire;
                    case ReportType.UsersMustChangePassAtNextLogin:
                        return Resources.ReportUsersMustChangePassAtNextLogin;
                    case ReportType.UsersPassChangedToday:
                        return Resources.ReportUsersPassChangedToday;
                    case ReportType.UsersPassChangedThisWeek:
                        return Resources.ReportUsersPassChangedThisWeek;
                    case ReportType.UsersPassChangedThisMonth:
                        return Resources.ReportUsersPassChangedThisMonth;
                    case ReportType.UsersWithExpiredPass:
                        return Resources.ReportUsersWithExpiredPass;
                    case ReportType.UsersWithPassExpireIn7Days:
                        return Resources.ReportUsersWithPassExpireIn7Days;
                    case ReportType.UsersWithPassExpireIn14Days:
                        return Resources.ReportUsersWithPassExpireIn14Days;
                    case ReportType.UsersWithPassExpireIn21Days:
                        return Resources.ReportUsersWithPassExpireIn21Days;
                    case ReportType.UsersWithPassNeverExpire:
                        return Resources.ReportUsersWithPassNeverExpire;
                    case ReportType.UsersCannotChangePass:
                        return Resources.ReportUsersCannotChangePass;

                    // Computers
                    case ReportType.AllComputers:
                        // The computer reports repeat the creation and logon windows used for
                        // users but have no expiry or password cases.
                        return Resources.ReportAllComputers;
                    case ReportType.ComputersCreatedToday:
                        return Resources.ReportComputersCreatedToday;
                    case ReportType.ComputersCreatedThisWeek:
                        return Resources.ReportComputersCreatedThisWeek;
                    case ReportType.ComputersCreatedThisMonth:
                        return Resources.ReportComputersCreatedThisMonth;
                    case ReportType.ComputersNotLoggedInLast14Days:
                        return Resources.ReportComputersNotLoggedInLast14Days;
                    case ReportType.ComputersNotLoggedInLast30Days:
                        return Resources.ReportComputersNotLoggedInLast30Days;
                    case ReportType.ComputersNotLoggedInLast3Months:
                        return Resources.ReportComputersNotLoggedInLast3Months;
                    case ReportType.ComputersNotLoggedInLast6Months:
                        return Resources.ReportComputersNotLoggedInLast6Months;
                    case ReportType.ComputersNotLoggedInLast12Months:
                        return Resources.ReportComputersNotLoggedInLast12Months;
                    case ReportType.ComputersLoggedInLast14Days:
                        return Resources.ReportComputersLoggedInLast14Days;
                    case ReportType.ComputersLoggedInLast30Days:
                        return Resources.ReportComputersLoggedInLast30Days;
                    case ReportType.ComputersLoggedInLast3Months:
                        return Resources.ReportComputersLoggedInLast3Months;
                    case ReportType.ComputersLoggedInLast6Months:
                        return Resources.ReportComputersLoggedInLast6Months;
                    case ReportType.ComputersLoggedInLast12Months:
                        return Resources.ReportComputersLoggedInLast12Months;
                    case ReportType.ComputersNeverLoggedOn:
                        return Resources.ReportComputersNeverLoggedOn;

                    // Any report type without a case above, user or computer, gets an empty label.
                    default:
                        return string.Empty;
                }
            }

            #endregion
        }

        #endregion
    }
}
