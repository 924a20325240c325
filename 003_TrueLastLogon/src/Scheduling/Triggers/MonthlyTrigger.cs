/*
 * Runs a job monthly on day Day at RunTime, with the time held as a string for XML.
 * CalculateFirstRunDate takes this month's slot, or next month's once it has passed.
 * CalculateNextRunDate takes the slot in the month after the later of now and FirstRunDate.
 */
using System;
using System.Xml.Serialization;

namespace TrueLastLogon.Scheduling.Triggers
{
    [Serializable]
    public class MonthlyTrigger : Trigger
    {
        [XmlAttribute]
        public int Day { get; set; }

        [XmlAttribute]
        public string Time { get; set; }

        [XmlIgnore]
        public TimeSpan RunTime
        {
            get { return TimeSpan.Parse(Time); }
            set { Time = value.ToString(); }
        }

        public DateTime CalculateFirstRunDate()
        {
            var dateTime = GetDayInMonthDate(DateTime.Now);

            if (dateTime < DateTime.Now)
                dateTime = GetDayInMonthDate(DateTime.Now.AddMonths(1));

            return dateTime;
        }

        public override DateTime? CalculateNextRunDate()
        {
            var serverTime = DateTime.Now;
            return GetDayInMonthDate(serverTime > FirstRunDate ? serverTime.AddMonths(1) : FirstRunDate.AddMonths(1));
        }

        private DateTime GetDayInMonthDate(DateTime startDate)
        {
            var year = startDate.Year;
            var month = startDate.Month;
            // Clamps Day to the month's length, so Day 31 in a 30-day month gives the 30th and in
            // February 2024 the 29th.
            var monthday = Math.Min(Day, DateTime.DaysInMonth(startDate.Year, startDate.Month));

            // Seconds of RunTime are dropped; only hours and minutes are used.
            return new DateTime(year, month, monthday, RunTime.Hours, RunTime.Minutes, 0);
        }
    }
}
