/*
 * Runs a job at RunTime on the weekdays set in the DaysOfTheWeek bit mask. Both calculations start
 * from a candidate day and move forward one day at a time until that day's bit is set. A mask with
 * no day gives no run: DateTime.MaxValue as the first run, as the wizard sets it, and null as the
 * next.
 */
using System;
using System.Xml.Serialization;

namespace TrueLastLogon.Scheduling.Triggers
{
    [Serializable]
    public class WeeklyTrigger : Trigger
    {
        [XmlAttribute]
        public DaysOfTheWeek DaysOfTheWeek { get; set; }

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
            if (DaysOfTheWeek == 0)
                return DateTime.MaxValue;

            var dateTime = DateTime.Today.Add(RunTime);
            if (dateTime <= DateTime.Now)
                dateTime = dateTime.AddDays(1);

            // A day's bit is 2 to the power of its DayOfWeek number, so Sunday (0) tests 1 and
            // Saturday (6) tests 64.
            while (!Convert.ToBoolean((int) Math.Pow(2, (int) dateTime.DayOfWeek)
                                      & (int) DaysOfTheWeek))
            {
                dateTime = dateTime.AddDays(1);
            }

            return dateTime;
        }

        public override DateTime? CalculateNextRunDate()
        {
            if (DaysOfTheWeek == 0)
                return null;

            var date = DateTime.Today.Add(RunTime);
            // The first candidate is tomorrow at RunTime once FirstRunDate has passed, otherwise
            // the day after FirstRunDate at FirstRunDate's own time.
            date = DateTime.Now > FirstRunDate ? date.AddDays(1) : FirstRunDate.AddDays(1);

            while (!Convert.ToBoolean((int) Math.Pow(2, (int) date.DayOfWeek)
                                      & (int) DaysOfTheWeek))
            {
                date = date.AddDays(1);
            }

            return date;
        }
    }
}
