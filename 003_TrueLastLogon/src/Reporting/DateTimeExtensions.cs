/*
 * Week and month boundary helpers for report filters.
 */
using System;

namespace TrueLastLogon.Reporting
{
    public static class DateTimeExtensions
    {
        public static DateTime StartOfWeek(this DateTime date, DayOfWeek startOfWeek)
        {
            // Counts the days since the start day, wrapped into 0 to 6. Tuesday (2) with Sunday
            // (0) gives 2, so the result is that Sunday at midnight.
            var diff = date.DayOfWeek - startOfWeek;
            if (diff < 0)
                diff += 7;

            return date.AddDays(-1 * diff).Date;
        }

        public static DateTime EndOfWeek(this DateTime date)
        {
            return date.AddDays(6);
        }

        public static DateTime FirstDayOfMonth(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1);
        }

        public static DateTime LastDayOfMonth(this DateTime date)
        {
            // 15 March goes to 15 April, then back 15 days to 31 March; the time of day is kept.
            date = date.AddMonths(1);
            date = date.AddDays(-date.Day);
            return date;
        }
    }
}
