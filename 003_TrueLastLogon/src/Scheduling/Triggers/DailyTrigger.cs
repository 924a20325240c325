/*
 * Schedules a job every DaysInterval days at a fixed time of day. The time is stored as a string
 * attribute for XML and read as a TimeSpan through RunTime. A non-positive interval gives no next
 * run.
 */
using System;
using System.Xml.Serialization;

namespace TrueLastLogon.Scheduling.Triggers
{
    [Serializable]
    public class DailyTrigger : Trigger
    {
        [XmlAttribute]
        public int DaysInterval { get; set; }

        [XmlAttribute]
        public string Time { get; set; }

        [XmlIgnore]
        public TimeSpan RunTime
        {
            get { return TimeSpan.Parse(Time); }
            set { Time = value.ToString(); }
        }

        public override DateTime? CalculateNextRunDate()
        {
            if (DaysInterval <= 0)
                return null;

            var date = FirstRunDate.Date;
            var dateTime = date.Add(RunTime);
            var serverTime = DateTime.Now;

            // Steps forward by whole intervals from the first run's date and time until it reaches
            // now. If that moment is still ahead, it returns one interval after it.
            if (dateTime < serverTime)
                for (; dateTime < serverTime; dateTime = dateTime.AddDays(DaysInterval));
            else
                dateTime = dateTime.AddDays(DaysInterval);

            return dateTime;
        }
    }
}
