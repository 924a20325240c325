using System;
using System.Globalization;
using TrueLastLogon.ActiveDirectory;

namespace TrueLastLogon.Data.Filtering
{
    public class QuickFilterGenerator
    {
        /// <summary>
        /// Gets the quick filter string for the given quick filter type and its respective parameters.
        /// </summary>
        /// <param name="filterType">Type of the filter.</param>
        /// <param name="filterParameters">The filter parameters.</param>
        /// <returns></returns>
        public static string GetQuickFilterString(string domainName, string username, string password, QuickFilterType filterType, object[] filterParameters)
        {
            string filterString = string.Empty;
            switch (filterType)
            {
                case QuickFilterType.NotLoggedOnInXDays:
                    // make sure the filter parameters are valid
                    if (filterParameters == null || filterParameters.Length == 0 || !(filterParameters[0] is int))
                    {
                        throw new Exception("Invalid filter parameters");
                    }

                    // get the last logon date
                    int days = (int)filterParameters[0];
                    DateTime lastLogonThreshold = DateTime.Now.AddDays(-days);

                    // build the filter string
                    filterString = string.Format(CultureInfo.InvariantCulture, "([{0}] < #{2}#) AND ([{1}] < #{2}#)", ADUtilities.LastLogonColumnName, ADUtilities.LastLogonTimestampColumnName, lastLogonThreshold);
                    break;

                case QuickFilterType.LoggedOnInXDays:
                    // make sure the filter parameters are valid
                    if (filterParameters == null || filterParameters.Length == 0 || !(filterParameters[0] is int))
                    {
                        throw new Exception("Invalid filter parameters");
                    }

                    // get the last logon date
                    days = (int)filterParameters[0];
                    lastLogonThreshold = DateTime.Now.AddDays(-days);

                    // build the filter string
                    filterString = string.Format(CultureInfo.InvariantCulture, "([{0}] IS NOT NULL AND [{0}] >= #{2}#) OR ([{1}] IS NOT NULL AND [{1}] >= #{2}#)", ADUtilities.LastLogonColumnName, ADUtilities.LastLogonTimestampColumnName, lastLogonThreshold);
                    break;

                case QuickFilterType.NeverLoggedOn:
                    filterString = string.Format(CultureInfo.InvariantCulture, "[{0}] IS NULL AND [{1}] IS NULL AND [{2}] = 0", ADUtilities.LastLogonColumnName, ADUtilities.LastLogonTimestampColumnName, ADUtilities.LogonCountColumnName);
                    break;

                case QuickFilterType.PasswordExpiresInLessThanXDays:
                    // make sure the filter parameters are valid
                    if (filterParameters == null || filterParameters.Length == 0 || !(filterParameters[0] is int))
                    {
                        throw new Exception("Invalid filter parameters");
                    }

                    // get the number of days and account policy
                    int nDays = (int)filterParameters[0];
                    AccountPolicy policy = ADUtilities.GetAccountPolicy(domainName, username, password);

                    // determine if max password age is defined in account policy
                    if (policy.MaximumPasswordAge != null)
                    {
                        // compute the pwdLastSet to maxPwdAge date and get the latest usable (non-expired) date
                        DateTime expiryLimit = DateTime.Now.AddDays(nDays);
                        DateTime pwdLastSetLimit = expiryLimit.Subtract(policy.MaximumPasswordAge.Value);

                        // build the filter string
                        filterString = string.Format(CultureInfo.InvariantCulture, "[{0}] = False AND [{1}] < #{2}#", ADUtilities.PasswordNeverExpiresColumnName, ADUtilities.PasswordLastSetColumnName, pwdLastSetLimit);
                    }
                    else
                    {
                        filterString = "False";
                    }

                    break;

                case QuickFilterType.PasswordExpiresInMoreThanXDays:
                    // make sure the filter parameters are valid
                    if (filterParameters == null || filterParameters.Length == 0 || !(filterParameters[0] is int))
                    {
                        throw new Exception("Invalid filter parameters");
                    }

                    // get the number of days and account policy
                    int nDays2 = (int)filterParameters[0];
                    AccountPolicy policy2 = ADUtilities.GetAccountPolicy(domainName, username, password);

                    // determine if max password age is defined in account policy
                    if (policy2.MaximumPasswordAge != null)
                    {
                        // compute the pwdLastSet to maxPwdAge date and get the latest usable (non-expired) date
                        DateTime expiryLimit2 = DateTime.Now.AddDays(nDays2);
                        DateTime pwdLastSetLimit2 = expiryLimit2.Subtract(policy2.MaximumPasswordAge.Value);

                        // build the filter string
                        filterString = string.Format(CultureInfo.InvariantCulture, "[{0}] = True OR [{1}] > #{2}#", ADUtilities.PasswordNeverExpiresColumnName, ADUtilities.PasswordLastSetColumnName, pwdLastSetLimit2);
                    }
                    else
                    {
                        filterString = "True";
                    }

                    break;

                case QuickFilterType.AccountExpiresInTheNextXDays:
                    // make sure the filter parameters are valid
                    if (filterParameters == null || filterParameters.Length == 0 || !(filterParameters[0] is int))
                    {
                        throw new Exception("Invalid filter parameters");
                    }

                    // get the number of days and target date
                    int nDays3 = (int)filterParameters[0];
                    DateTime targetDate = DateTime.Now.AddDays(nDays3);

                    // build the filter string
                    filterString = string.Format(CultureInfo.InvariantCulture, "[{0}] IS NOT NULL AND [{0}] > #{1}# AND [{0}] < #{2}#", ADUtilities.AccountExpiresColumnName, DateTime.Now, targetDate);
                    break;

                case QuickFilterType.AccountExpired:
                    // build the filter string
                    filterString = string.Format(CultureInfo.InvariantCulture, "[{0}] IS NOT NULL AND [{0}] < #{1}#", ADUtilities.AccountExpiresColumnName, DateTime.Now);
                    break;

                case QuickFilterType.LockedAccount:
                    // build the filter string
                    filterString = string.Format(CultureInfo.InvariantCulture, "[{0}] = True", ADUtilities.LockoutColumnName);
                    break;

                case QuickFilterType.UnlockedAccount:
                    // build the filter string
                    filterString = string.Format(CultureInfo.InvariantCulture, "[{0}] = False", ADUtilities.LockoutColumnName);
                    break;

                case QuickFilterType.DisabledAccount:
                    // build the filter string
                    filterString = string.Format(CultureInfo.InvariantCulture, "[{0}] = True", ADUtilities.DisabledColumnName);
                    break;

                case QuickFilterType.EnabledAccount:
                    // build the filter string
                    filterString = string.Format(CultureInfo.InvariantCulture, "[{0}] = False", ADUtilities.DisabledColumnName);
                    break;

                case QuickFilterType.NonExpiringPassword:
                    // determine if max password age is defined in account policy
                    if (ADUtilities.GetAccountPolicy(domainName, username, password).MaximumPasswordAge != null)
                    {
                        // build the filter string
                        filterString = string.Format(CultureInfo.InvariantCulture, "[{0}] = True", ADUtilities.PasswordNeverExpiresColumnName);
                    }
                    else
                    {
                        filterString = "True";
                    }

                    break;

                default:
                    break;
            }

            return filterString;
        }
    }
}
