/*
 * Turns report filter templates into concrete directory queries, and directory attribute values
 * into report cells. CustomizeFilter replaces placeholder words in a filter with dates for the
 * chosen report. Creation reports get LDAP generalized-time strings; expiry, password and logon
 * reports get FILETIME numbers. SetColValue reads one attribute of a DirectoryEntry, converts
 * large-integer dates through ConvertLargeIntegerToLong and IdentifyTypeAndCast, and writes the
 * result or DBNull into a DataRow. ReportProgress sends the running row count to a
 * BackgroundWorker.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.DirectoryServices;
using System.Reflection;
using TrueLastLogon.Properties;


namespace TrueLastLogon.Reporting
{
    public class Helper
    {
        #region Public methods

        /// <summary>
        /// Searches the filters and replaces with current date to get exact list
        /// </summary>
        public static string CustomizeFilter(string filter, ReportType reportType)
        {
            // The week starts on Sunday. The variable weekStart holds the most recent Sunday at
            // midnight, and weekEnd holds the Saturday six days later, also at midnight.
            var weekStart = DateTime.Now.StartOfWeek(DayOfWeek.Sunday);
            var weekEnd = weekStart.EndOfWeek();
            var firstDayOfMonth = DateTime.Now.FirstDayOfMonth();
            // On 15 March, firstDayOfMonth is 1 March at midnight and lastDayOfMonth is 31 March.
            var lastDayOfMonth = DateTime.Today.LastDayOfMonth();

            switch (reportType)
            {
                case ReportType.UsersCreatedToday:
                case ReportType.ComputersCreatedToday:
                    // Yesterday is written as 23:59:59 of the previous day and Today as the
                    // current clock time. Together the two bound everything created since
                    // midnight.
                    filter = filter.Replace("YesterdayDate", ConvertToLdapDate(DateTime.Now.AddDays(-1), DayType.Yesterday));
                    filter = filter.Replace("TodayDate", ConvertToLdapDate(DateTime.Now, DayType.Today));
                    break;
                case ReportType.UsersCreatedThisWeek:
                case ReportType.ComputersCreatedThisWeek:
                    filter = filter.Replace("WeekFirstDay", ConvertToLdapDate(weekStart, DayType.FirstDayOfWeek));
                    filter = filter.Replace("WeekLastDay", ConvertToLdapDate(weekEnd, DayType.LastDayOfWeek));
                    break;
                case ReportType.UsersCreatedThisMonth:
                case ReportType.ComputersCreatedThisMonth:
                    filter = filter.Replace("MonthFirstDay", ConvertToLdapDate(firstDayOfMonth, DayType.FirstDayOfMonth));
                    filter = filter.Replace("MonthLastDay", ConvertToLdapDate(lastDayOfMonth, DayType.LastDayOfMonth));
                    break;
                case ReportType.ExpiredUsers:
                case ReportType.UsersExpiredToday:
                case ReportType.UsersPassChangedToday:
                    // These reports compare against FILETIME values from ToFileTime
                    // (100-nanosecond ticks since 1601 UTC), written as decimal strings. Today
                    // starts at midnight.
                    filter = filter.Replace("YesterdayDate", Convert.ToString(DateTime.Today.ToFileTime()));
                    filter = filter.Replace("TodayDate", Convert.ToString(DateTime.Now.ToFileTime()));
                    break;
                case ReportType.UsersExpiredThisWeek:
                case ReportType.UsersPassChangedThisWeek:
                    // Saturday at midnight plus 23:59:59 gives the last second of the week.
                    var endWeekTime = weekEnd.Add(new TimeSpan(23, 59, 59));
                    filter = filter.Replace("WeekFirstDay", Convert.ToString(weekStart.ToFileTime()));
                    filter = filter.Replace("WeekLastDay", Convert.ToString(endWeekTime.ToFileTime()));
                    break;
                case ReportType.UsersExpiredThisMonth:
                case ReportType.UsersPassChangedThisMonth:
                    var endTime = lastDayOfMonth.Add(new TimeSpan(23, 59, 59));
                    filter = filter.Replace("MonthFirstDay", Convert.ToString(firstDayOfMonth.ToFileTime()));
                    filter = filter.Replace("MonthLastDay", Convert.ToString(endTime.ToFileTime()));
                    break;
                // Logon reports fill a single cutoff, DateOnXDaysBefore, with the FILETIME of now
                // minus the span. The 3, 6 and 12 month spans use calendar months, not fixed day
                // counts.
                case ReportType.UsersNotLoggedInLast14Days:
                case ReportType.UsersLoggedInLast14Days:
                case ReportType.ComputersNotLoggedInLast14Days:
                case ReportType.ComputersLoggedInLast14Days:
                    filter = filter.Replace("DateOnXDaysBefore", Convert.ToString(DateTime.Now.AddDays(-14).ToFileTime()));
                    break;
                case ReportType.UsersNotLoggedInLast30Days:
                case ReportType.UsersLoggedInLast30Days:
                case ReportType.UsersNotLoggedInLast30DaysOrNever:
                case ReportType.ComputersNotLoggedInLast30Days:
                case ReportType.ComputersLoggedInLast30Days:
                    filter = filter.Replace("DateOnXDaysBefore", Convert.ToString(DateTime.Now.AddDays(-30).ToFileTime()));
                    break;
                case ReportType.UsersNotLoggedInLast3Months:
                case ReportType.UsersLoggedInLast3Months:
                case ReportType.ComputersNotLoggedInLast3Months:
                case ReportType.ComputersLoggedInLast3Months:
                    filter = filter.Replace("DateOnXDaysBefore", Convert.ToString(DateTime.Now.AddMonths(-3).ToFileTime()));
                    break;
                case ReportType.UsersNotLoggedInLast6Months:
                case ReportType.UsersLoggedInLast6Months:
                case ReportType.ComputersNotLoggedInLast6Months:
                case ReportType.ComputersLoggedInLast6Months:
                    filter = filter.Replace("DateOnXDaysBefore", Convert.ToString(DateTime.Now.AddMonths(-6).ToFileTime()));
                    break;
                case ReportType.UsersNotLoggedInLast12Months:
                case ReportType.UsersLoggedInLast12Months:
                case ReportType.ComputersNotLoggedInLast12Months:
                case ReportType.ComputersLoggedInLast12Months:
                    filter = filter.Replace("DateOnXDaysBefore",
                                            Convert.ToString(DateTime.Now.AddMonths(-12).ToFileTime()));
                    break;
            }

            return filter;
        }

        /// <summary>
        /// Converts large object returned from native ADSI to Int64
        /// </summary>
        public static long ConvertLargeIntegerToLong(object largeInteger)
        {
            // HighPart and LowPart are read by late binding through reflection, so any object
            // exposing those two int properties works; a null argument throws at GetType.
            var type = largeInteger.GetType();
            var highPart = (int) type.InvokeMember("HighPart", BindingFlags.GetProperty, null, largeInteger, null);
            var lowPart = (int) type.InvokeMember("LowPart", BindingFlags.GetProperty, null, largeInteger, null);

            // LowPart is cast to uint so a negative low half is not sign-extended over the high
            // bits. For example, HighPart 1 and LowPart -1 give 4294967296 | 4294967295 =
            // 8589934591.
            return ((long) highPart << 32) | (uint) lowPart;
        }

        public static void ReportProgress(BackgroundWorker bgWorker, DataTable dataTable, int totalRecords)
        {
            // The percentage is always 0; only the message changes, carrying the current row count
            // and the total through the ObjectsProcessed format. A scheduled report runs with no worker.
            if (bgWorker != null)
                bgWorker.ReportProgress(0, string.Format(LibResources.ObjectsProcessed, dataTable.Rows.Count, totalRecords));
        }

        /// <summary>
        /// Filters and sets Datatable Row item
        /// </summary>
        public static void SetColValue(DirectoryEntry user, string propertyName, string colName, DataType dataType, ref DataRow dataRow)
        {
            object colValue;

            // An attribute counts as missing when it is absent or its first value prints as empty;
            // the cell then becomes DBNull.
            if (user.Properties.Contains(propertyName) && !string.IsNullOrEmpty(Convert.ToString(user.Properties[propertyName][0])))
            {
                // DateTime columns take Value, the large-integer object, and turn it into a long.
                // Other columns keep the first value unchanged.
                if (dataType == DataType.IntDateTime)
                    colValue = ConvertLargeIntegerToLong(user.Properties[propertyName].Value);
                else
                    colValue = user.Properties[propertyName][0];

                // Only Int64 values are changed, so a converted date becomes a DateTime or an
                // empty string, while strings and other types pass through.
                dataRow[colName] = IdentifyTypeAndCast(colValue);
            }
            else
                dataRow[colName] = DBNull.Value;
        }

        /// <summary>
        /// Cast an object to its target type
        /// </summary>
        public static object IdentifyTypeAndCast(object propValue)
        {
            // Any Int64 is treated as a FILETIME. Zero, Int64.MaxValue and one further fixed value
            // become an empty string; anything else becomes local time through
            // DateTime.FromFileTime.
            if (propValue.GetType() == typeof(Int64))
            {
                var rawValue = (long)propValue;
                if (rawValue.Equals(0L) || rawValue.Equals(Int64.MaxValue) || rawValue.Equals(130740856334438387L))
                    return string.Empty;

                return DateTime.FromFileTime(rawValue);
            }

            return propValue;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Builds an LDAP generalized-time string, yyyyMMddHHmmss.0Z, of a local time: the current
        /// clock time for Today, midnight for first days and 23:59:59 for Yesterday and last days.
        /// The Z marks UTC, so the local time is converted. For example, 5 March 2024 as a last day
        /// gives 20240305235959.0Z in UTC and 20240305225959.0Z one hour east of it.
        /// </summary>
        private static string ConvertToLdapDate(DateTime date, DayType dayType)
        {
            switch (dayType)
            {
                case DayType.FirstDayOfWeek:
                case DayType.FirstDayOfMonth:
                    date = date.Date;
                    break;
                case DayType.Yesterday:
                case DayType.LastDayOfWeek:
                case DayType.LastDayOfMonth:
                case DayType.FourteenDayBefore:
                    date = date.Date.Add(new TimeSpan(23, 59, 59));
                    break;
            }

            return string.Format("{0:yyyyMMddHHmmss}.0Z", date.ToUniversalTime());
        }
        #endregion
    }
}
