/*
 * Runs a predefined report: searches each OU with the report's filter and lets the Reports method
 * of the report type build the table. The Is* checks read the account state the reports show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.DirectoryServices;
using System.Linq;
using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.ActiveDirectory.Columns;

namespace TrueLastLogon.Reporting
{
    public class ADUtility
    {
        private const string LDAPPathRoot = "LDAP://";

        /// <summary>
        /// Credentials of the running report, read by the password expiry checks.
        /// </summary>
        private static string _dirUser;
        private static string _dirPass;

        #region Public methods

        /// <summary>
        /// Retrieves the records of a report from the given OUs into a table keyed by path
        /// </summary>
        public static DataTable RetrieveADRecords(ReportType reportType, List<string> presetProperties, string[] OUs, string filter, string user, string password, BackgroundWorker bgWorker, DoWorkEventArgs e)
        {
            _dirUser = user;
            _dirPass = password;

            DataTable table = new DataTable(Constants.RecordsTableName);
            table.Columns.Add(Constants.DomainColumnName);
            table.PrimaryKey = new[] { table.Columns.Add(Constants.PathColumnName) };
            foreach (string presetProperty in presetProperties)
                table.Columns.Add(presetProperty);

            Reports.DataTable = table;
            Reports.DomainColumn = Constants.DomainColumnName;
            Reports.PathColumn = Constants.PathColumnName;
            Reports.PresetProperties = presetProperties;
            Reports.BgGridWorker = bgWorker;
            Reports.BgEventArgs = e;

            foreach (string ou in OUs)
            {
                using (DirectoryEntry entry = new DirectoryEntry(LDAPPathRoot + ou.Trim(), user, password))
                {
                    using (DirectorySearcher searcher = new DirectorySearcher(entry))
                    {
                        searcher.Filter = Helper.CustomizeFilter(filter, reportType);
                        searcher.PageSize = 1000;
                        using (Reports.ResultCollection = searcher.FindAll())
                        {
                            // The domain is named by the DC= parts of the OU, e.g. OU=Sales,DC=corp,DC=local gives corp.local.
                            Reports.Domain = string.Join(".", ou.Split(',').Select(part => part.Trim())
                                .Where(part => part.StartsWith("DC=", StringComparison.OrdinalIgnoreCase)).Select(part => part.Substring(3)));
                            Reports.TotalRecords = Reports.ResultCollection.Count;
                            if (RunReport(reportType) == null) return null; // cancelled
                        }
                    }
                }
            }
            return table;
        }

        public static bool IsAccountDisabled(DirectoryEntry user)
        {
            return GetFlags(user, "userAccountControl").Contains(UserFlags.ACCOUNTDISABLE);
        }

        public static bool IsAccountLocked(DirectoryEntry user)
        {
            return GetFlags(user, "msDS-User-Account-Control-Computed").Contains(UserFlags.LOCKOUT);
        }

        public static bool IsPasswordNotRequired(DirectoryEntry user)
        {
            return GetFlags(user, "userAccountControl").Contains(UserFlags.PASSWD_NOTREQD);
        }

        /// <summary>
        /// A pwdLastSet of 0 makes the user change the password at next logon
        /// </summary>
        public static bool IsPasswordMustChanged(DirectoryEntry user)
        {
            return GetPasswordLastSet(user) == 0;
        }

        public static bool IsPasswordExpired(DirectoryEntry user)
        {
            DateTime? expiryDate = GetPasswordExpiryDate(user);
            return expiryDate.HasValue && expiryDate.Value < DateTime.Now;
        }

        /// <summary>
        /// True when the password is still valid but expires within the given number of days
        /// </summary>
        public static bool IsPasswordExpireInDays(DirectoryEntry user, int days)
        {
            DateTime? expiryDate = GetPasswordExpiryDate(user);
            return expiryDate.HasValue && expiryDate.Value >= DateTime.Now && expiryDate.Value <= DateTime.Now.AddDays(days);
        }

        public static bool IsPasswordNeverExpire(DirectoryEntry user)
        {
            return GetFlags(user, "userAccountControl").Contains(UserFlags.DONT_EXPIRE_PASSWD);
        }

        /// <summary>
        /// Reads the security descriptor as the columns do: the change password right denied to Everyone and SELF
        /// </summary>
        public static bool IsPasswordCannotBeChanged(DirectoryEntry user)
        {
            using (DirectorySearcher searcher = new DirectorySearcher(user, "(objectClass=*)", new[] { "nTSecurityDescriptor" }, SearchScope.Base))
            {
                var column = new SecurityDescriptorColumn { Calculate = SecurityDescriptorCalculation.UserCannotChangePassword };
                return Equals(column.GetValue(searcher.FindOne().Properties["nTSecurityDescriptor"]), true);
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Fills Reports.DataTable from Reports.ResultCollection with the method of the report family
        /// </summary>
        private static DataTable RunReport(ReportType reportType)
        {
            switch (reportType)
            {
                case ReportType.AllUsers:
                case ReportType.DisabledUsers:
                case ReportType.EnabledUsers:
                    return Reports.RecordsReport();
                case ReportType.LockedUsers:
                    return Reports.LockedUsers();
                case ReportType.UnlockedUsers:
                    return Reports.UnlockedUsers();
                case ReportType.UsersPassNotRequire:
                case ReportType.UsersMustChangePassAtNextLogin:
                case ReportType.UsersPassChangedToday:
                case ReportType.UsersPassChangedThisWeek:
                case ReportType.UsersPassChangedThisMonth:
                case ReportType.UsersWithExpiredPass:
                case ReportType.UsersWithPassExpireIn7Days:
                case ReportType.UsersWithPassExpireIn14Days:
                case ReportType.UsersWithPassExpireIn21Days:
                case ReportType.UsersWithPassNeverExpire:
                case ReportType.UsersCannotChangePass:
                    return Reports.PasswordReport();
                default:
                    return Reports.RecordsReportWithTime();
            }
        }

        /// <summary>
        /// Reads a flags attribute (constructed ones included) of the entry
        /// </summary>
        private static UserFlags GetFlags(DirectoryEntry user, string attribute)
        {
            user.RefreshCache(new[] { attribute });
            return (UserFlags)Convert.ToInt32(user.Properties[attribute].Value);
        }

        private static long GetPasswordLastSet(DirectoryEntry user)
        {
            return Helper.ConvertLargeIntegerToLong(user.Properties[Constants.AttrPwdLastSet].Value);
        }

        /// <summary>
        /// pwdLastSet plus the maximum password age of the user's fine-grained policy, or else of the
        /// domain policy; null when the password never expires or must be changed at next logon
        /// </summary>
        private static DateTime? GetPasswordExpiryDate(DirectoryEntry user)
        {
            long passwordLastSet = GetPasswordLastSet(user);
            if (passwordLastSet == 0 || IsPasswordNeverExpire(user)) return null;

            user.RefreshCache(new[] { Constants.AttrMsDsPso });
            TimeSpan? maxPasswordAge = user.Properties.Contains(Constants.AttrMsDsPso)
                ? ADUtilities.GetPsoMaxPassAge(new DirectoryEntry(LDAPPathRoot + user.Properties[Constants.AttrMsDsPso][0], _dirUser, _dirPass))
                : ADUtilities.GetAccountPolicy(Reports.Domain, _dirUser, _dirPass).MaximumPasswordAge;

            if (maxPasswordAge == null || maxPasswordAge.Value == TimeSpan.MaxValue) return null;
            return DateTime.FromFileTime(passwordLastSet).Add(maxPasswordAge.Value);
        }
        #endregion
    }
}
