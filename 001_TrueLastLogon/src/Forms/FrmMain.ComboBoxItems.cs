/*
 * Nests two small wrapper classes in the main form that serve as combobox items, one holding a
 * quick-filter type and the other a report. Each supplies its display text through a ToString
 * override, so a selected item still carries the underlying enum value or Report object for the
 * form to act on.
 */
namespace TrueLastLogon.Forms
{
    using System;
    using TrueLastLogon.Data.Filtering;
    using TrueLastLogon.Reporting;

    /// <summary>
    /// The main application UI logic.
    /// </summary>
    public partial class FrmMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region QuickFilter Combobox item

        /// <summary>
        /// Class to use as QuickFilter combobox item source.
        /// </summary>
        private class QuickFiltersComboBoxItem
        {
            /// <summary>
            /// Stores the filter type once; FilterType is get-only, so an item never changes which
            /// filter it stands for.
            /// </summary>
            public QuickFiltersComboBoxItem(QuickFilterType filterType)
            {
                FilterType = filterType;
            }

            public QuickFilterType FilterType { get; }

            /// <summary>
            /// Maps each filter type to its localized resource text, so
            /// QuickFilterType.LockedAccount, for example, is shown as
            /// Properties.Resources.QuickFilterLockedAccount.
            /// </summary>
            public override string ToString()
            {
                switch (FilterType)
                {
                    //the declaration order must respect QuickFilterType enum!!!
                    case QuickFilterType.NotLoggedOnInXDays:
                        return Properties.Resources.QuickFilterNotLoggedOnInXDays;
                    case QuickFilterType.LoggedOnInXDays:
                        return Properties.Resources.QuickFilterLoggedOnInXDays;
                    case QuickFilterType.NeverLoggedOn:
                        return Properties.Resources.QuickFilterNeverLoggedOn;
                    case QuickFilterType.PasswordExpiresInLessThanXDays:
                        return Properties.Resources.QuickFilterPasswordExpiresInLessThanXDays;
                    case QuickFilterType.PasswordExpiresInMoreThanXDays:
                        return Properties.Resources.QuickFilterPasswordExpiresInMoreThanXDays;
                    case QuickFilterType.AccountExpiresInTheNextXDays:
                        return Properties.Resources.QuickFilterAccountExpiresInTheNextXDays;
                    case QuickFilterType.AccountExpired:
                        return Properties.Resources.QuickFilterAccountExpired;
                    case QuickFilterType.LockedAccount:
                        return Properties.Resources.QuickFilterLockedAccount;
                    case QuickFilterType.UnlockedAccount:
                        return Properties.Resources.QuickFilterUnlockedAccount;
                    case QuickFilterType.DisabledAccount:
                        return Properties.Resources.QuickFilterDisabledAccount;
                    case QuickFilterType.EnabledAccount:
                        return Properties.Resources.QuickFilterEnabledAccount;
                    case QuickFilterType.NonExpiringPassword:
                        return Properties.Resources.QuickFilterNonExpiringPassword;
                };

                // Any enum value without a case, such as a newly added member or an integer cast
                // to the enum, falls through to an empty string rather than throwing.
                return String.Empty;
            }
        }

        #endregion

        #region Report combobox item

        /// <summary>
        /// Wraps a Report so a report list can hold the report object itself while showing only its
        /// name.
        /// </summary>
        public class ReportComboBoxItem
        {
            /// <summary>
            /// The setter lets the item be pointed at another report, and the displayed text then
            /// follows the new report's name.
            /// </summary>
            public Report Report { get; set; }

            public ReportComboBoxItem(Report report)
            {
                Report = report;
            }

            /// <summary>
            /// Report must be non-null whenever the text is read, since Name is read from it
            /// directly.
            /// </summary>
            public override string ToString()
                => Report.Name;
        }

        #endregion
    }
}
