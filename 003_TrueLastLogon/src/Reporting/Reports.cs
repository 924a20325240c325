/*
 * Turns a directory search result set into rows of a shared DataTable, with one static method per
 * report kind. All input passes through static properties that must be set before a method is
 * called. These are ResultCollection, DataTable, DomainColumn, PathColumn, Domain,
 * PresetProperties and TotalRecords, plus the optional worker and its event args. Each method
 * walks the results, skips paths already in the table, stops at the trial limit, fills the domain,
 * path and preset columns, and reports progress after each added row. DataTable needs a primary
 * key holding the path, because Rows.Contains throws without one.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Data;
using System.ComponentModel;
using TrueLastLogon.Helpers;

namespace TrueLastLogon.Reporting
{
    public class Reports
    {
        // ======================
        // == Report Properties
        // =======================
        public static SearchResultCollection ResultCollection { get; set; }
        /// <summary>
        /// Rows are appended to this table and the same table is returned. Repeated calls
        /// accumulate rows and skip paths already present.
        /// </summary>
        public static DataTable DataTable { get; set; }
        /// <summary>
        /// Name of the column that receives Domain on every row.
        /// </summary>
        public static string DomainColumn { get; set; }
        /// <summary>
        /// Name of the column that receives each result's ADsPath. These values are what
        /// Rows.Contains looks up.
        /// </summary>
        public static string PathColumn { get; set; }
        public static string Domain { get; set; }
        /// <summary>
        /// Attribute names to fill. Each must exist as a column in DataTable, or the assignment
        /// throws.
        /// </summary>
        public static List<string> PresetProperties { get; set; }
        /// <summary>
        /// Total passed to ReportProgress; it does not bound any loop.
        /// </summary>
        public static int TotalRecords { get; set; }
        //
        //=== Background Worker for the grid
        //
        public static BackgroundWorker BgGridWorker { get; set; }
        /// <summary>
        /// Must be non-null whenever BgGridWorker is set, because a pending cancellation writes
        /// Cancel on it.
        /// </summary>
        public static DoWorkEventArgs BgEventArgs { get; set; }

        // ==========================================================
        // == All Records Report (No Filters, all min props & ...)
        // ==========================================================
        public static DataTable RecordsReport()
        {
            // Adds every result not already in the table. The Disabled column is computed from the
            // account; every other attribute is copied raw from its first value.
            foreach (SearchResult result in ResultCollection)
            {
                // Cancellation is checked before each result. Returning null leaves the rows added
                // so far in DataTable.
                if (BgGridWorker != null && BgGridWorker.CancellationPending)
                {
                    BgEventArgs.Cancel = true;
                    return null;
                }

                // The duplicate skip comes before the trial check, so a repeated path never uses
                // up a slot.
                if (DataTable.Rows.Contains(result.Path)) continue;

                //checks if it exceeds the limitations of the trial version
                if (!Utilities.IsFullVersion && DataTable.Rows.Count >= Utilities.TrialLimit) break;

                DataRow DR = DataTable.NewRow();
                DR[DomainColumn] = Domain;
                DR[PathColumn] = result.Path;

                // A DirectoryEntry is opened and disposed only when the Disabled column is
                // requested. A missing or empty attribute gives DBNull.
                foreach (string presetProperty in PresetProperties)
                {
                    if (presetProperty == Constants.Disabled)
                        using (DirectoryEntry entry = result.GetDirectoryEntry())
                            DR[presetProperty] = ADUtility.IsAccountDisabled(entry);
                    else
                        if (result.Properties.Contains(presetProperty) && !String.IsNullOrEmpty(Convert.ToString(result.Properties[presetProperty][0])))
                            DR[presetProperty] = result.Properties[presetProperty][0];
                        else DR[presetProperty] = DBNull.Value;
                }

                DataTable.Rows.Add(DR);
                // Progress is reported after every added row, using the current table and
                // TotalRecords.
                Helper.ReportProgress(BgGridWorker, DataTable, TotalRecords);
            }
            return DataTable;

        }

        // ========================================
        // == Locked Accounts Report (Filters)
        // ========================================
        public static DataTable LockedUsers()
        {
            // Keeps only locked accounts. The trial limit counts added rows, so many unlocked
            // results can be scanned before it is reached.
            foreach (SearchResult result in ResultCollection)
            {
                if (BgGridWorker != null && BgGridWorker.CancellationPending)
                {
                    BgEventArgs.Cancel = true;
                    return null;
                }

                if (DataTable.Rows.Contains(result.Path)) continue;

                //checks if it exceeds the limitations of the trial version
                if (!Utilities.IsFullVersion && DataTable.Rows.Count >= Utilities.TrialLimit) break;

                DataRow DR = DataTable.NewRow();
                DR[DomainColumn] = Domain;
                DR[PathColumn] = result.Path;

                bool isLocked;
                // Every result opens a DirectoryEntry, locked or not, because the lock state is
                // read from it.
                using (DirectoryEntry entry = result.GetDirectoryEntry())
                    isLocked = ADUtility.IsAccountLocked(entry);
                // Unlocked accounts add no row and report no progress, so progress advances only
                // on matches.
                if (isLocked)
                {
                    foreach (string presetProperty in PresetProperties)
                    {
                        // Lockout is set to true directly, since only locked accounts reach this
                        // point. Other attributes go through IdentifyTypeAndCast.
                        if (!presetProperty.Equals(Constants.Lockout))
                        {
                            if (result.Properties.Contains(presetProperty) && !String.IsNullOrEmpty(Convert.ToString(result.Properties[presetProperty][0])))
                            {
                                DR[presetProperty] = Helper.IdentifyTypeAndCast(result.Properties[presetProperty][0]);
                            }
                            else DR[presetProperty] = DBNull.Value;
                        }
                        else DR[presetProperty] = true;
                    }

                    DataTable.Rows.Add(DR);
                    Helper.ReportProgress(BgGridWorker, DataTable, TotalRecords);
                }
            }
            return DataTable;

        }

        // =================================
        // == Unlocked Report (Filters)
        // =================================
        public static DataTable UnlockedUsers()
        {
            // Mirror of LockedUsers that keeps only accounts that are not locked.
            foreach (SearchResult result in ResultCollection)
            {
                if (BgGridWorker != null && BgGridWorker.CancellationPending)
                {
                    BgEventArgs.Cancel = true;
                    return null;
                }

                if (DataTable.Rows.Contains(result.Path)) continue;

                //checks if it exceeds the limitations of the trial version
                if (!Utilities.IsFullVersion && DataTable.Rows.Count >= Utilities.TrialLimit) break;

                DataRow DR = DataTable.NewRow();
                DR[DomainColumn] = Domain;
                DR[PathColumn] = result.Path;

                bool isLocked;
                using (DirectoryEntry entry = result.GetDirectoryEntry())
                    isLocked = ADUtility.IsAccountLocked(entry);
                if (!isLocked)
                {
                    foreach (string presetProperty in PresetProperties)
                    {
                        // LockoutTime is never assigned, so it keeps the column default, which is
                        // DBNull unless the table sets another.
                        if (!presetProperty.Equals(Constants.LockoutTime)) // we don't need this property since the account is not locked
                        {
                            // Lockout is set to false directly, since only unlocked accounts reach
                            // this point.
                            if (!presetProperty.Equals(Constants.Lockout))
                            {
                                if (result.Properties.Contains(presetProperty) && !String.IsNullOrEmpty(Convert.ToString(result.Properties[presetProperty][0])))
                                {
                                    DR[presetProperty] = Helper.IdentifyTypeAndCast(result.Properties[presetProperty][0]);
                                }
                                else DR[presetProperty] = DBNull.Value;
                            }
                            else DR[presetProperty] = false;
                        }
                    }

                    DataTable.Rows.Add(DR);
                    Helper.ReportProgress(BgGridWorker, DataTable, TotalRecords);
                }
            }

            return DataTable;
        }

        // ================================================
        // == Records with Time
        // ================================================
        public static DataTable RecordsReportWithTime()
        {
            // Same walk as RecordsReport, but with no Disabled special case and no DirectoryEntry
            // opened. Every attribute goes through IdentifyTypeAndCast.
            foreach (SearchResult result in ResultCollection)
            {
                if (BgGridWorker != null && BgGridWorker.CancellationPending)
                {
                    BgEventArgs.Cancel = true;
                    return null;
                }

                if (DataTable.Rows.Contains(result.Path)) continue;

                //checks if it exceeds the limitations of the trial version
                if (!Utilities.IsFullVersion && DataTable.Rows.Count >= Utilities.TrialLimit) break;


                DataRow DR = DataTable.NewRow();

                DR[DomainColumn] = Domain;
                DR[PathColumn] = result.Path;

                foreach (string presetProperty in PresetProperties)
                {

                    // Only the first value of a multi-valued attribute is kept. A missing or empty
                    // value gives DBNull.
                    if (result.Properties.Contains(presetProperty) && !String.IsNullOrEmpty(Convert.ToString(result.Properties[presetProperty][0])))
                    {                        
                        DR[presetProperty] = Helper.IdentifyTypeAndCast(result.Properties[presetProperty][0]);
                    }
                    else DR[presetProperty] = DBNull.Value;

                }
                DataTable.Rows.Add(DR);
                Helper.ReportProgress(BgGridWorker, DataTable, TotalRecords);
            }

            return DataTable;
        }


        // ===========================
        // ==  Password Report
        // =============================
        public static DataTable PasswordReport()
        {
            // The entry is disposed at the end of each iteration, whether or not the row is added.
            DirectoryEntry de=null;
            foreach (SearchResult result in ResultCollection)
            {
                if (BgGridWorker != null && BgGridWorker.CancellationPending)
                {
                    BgEventArgs.Cancel = true;
                    return null;
                }

                if (DataTable.Rows.Contains(result.Path)) continue;

                //checks if it exceeds the limitations of the trial version
                if (!Utilities.IsFullVersion && DataTable.Rows.Count >= Utilities.TrialLimit) break;

                // One DirectoryEntry per result is shared by all the password checks for that row.
                de = result.GetDirectoryEntry();

                DataRow DR = DataTable.NewRow();

                DR[DomainColumn] = Domain;
                DR[PathColumn] = result.Path;

                bool? matchesReport = null; // false => row is not added to the table; true/null => row is added

                // Each requested flag column overwrites matchesReport, so the last flag in
                // PresetProperties order decides whether the row is kept. With PassExpired then
                // PassNeverExpire, an expired account without never-expire ends up false and is
                // dropped. Attributes that are not flags leave matchesReport untouched.
                foreach (string presetProperty in PresetProperties)
                {
                    switch (presetProperty)
                    {
                        case Constants.PassNotRequire:
                            DR[presetProperty] = matchesReport = ADUtility.IsPasswordNotRequired(de);
                            break;
                        case Constants.MustChangePass:
                            DR[presetProperty] = matchesReport = ADUtility.IsPasswordMustChanged(de);
                            break;
                        case Constants.PassLastSet:
                            // This does not change matchesReport. The helper fills the column
                            // through the ref row.
                            Helper.SetColValue(de, Constants.AttrPwdLastSet, presetProperty, DataType.IntDateTime, ref DR);//convert to datetime
                            break;
                        case Constants.PassExpired:
                            DR[presetProperty] = matchesReport = ADUtility.IsPasswordExpired(de);
                            break;
                        // The expire-in-N-days cases only filter rows. They write no column, so
                        // that column keeps its default value.
                        case Constants.PassExpireIn7Days:
                            matchesReport = ADUtility.IsPasswordExpireInDays(de, 7);
                            break;
                        case Constants.PassExpireIn14Days:
                            matchesReport = ADUtility.IsPasswordExpireInDays(de, 14);
                            break;
                        case Constants.PassExpireIn21Days:
                            matchesReport = ADUtility.IsPasswordExpireInDays(de, 21);
                            break;
                        case Constants.PassNeverExpire:
                            DR[presetProperty] = matchesReport = ADUtility.IsPasswordNeverExpire(de);
                            break;
                        case Constants.CannotChangePass:
                            DR[presetProperty] = matchesReport = ADUtility.IsPasswordCannotBeChanged(de);
                            break;
                        default:
                            // Other attributes are copied raw from their first value, without
                            // IdentifyTypeAndCast.
                            if (result.Properties.Contains(presetProperty) && !String.IsNullOrEmpty(Convert.ToString(result.Properties[presetProperty][0])))
                            {
                                DR[presetProperty] = result.Properties[presetProperty][0];
                            }
                            else DR[presetProperty] = DBNull.Value;
                            break;

                    }


                }

                // Null means no flag column was requested, so every such row is kept.
                if ((matchesReport == null || matchesReport.Equals(true)))
                {
                    DataTable.Rows.Add(DR);
                    Helper.ReportProgress(BgGridWorker, DataTable, TotalRecords);
                }
                de.Dispose();
            }
            return DataTable;
        }

    }
}
