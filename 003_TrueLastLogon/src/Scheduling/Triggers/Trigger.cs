/*
 * Base schedule shared by every trigger kind. The XmlInclude list lets XmlSerializer write and
 * read each subclass where a Trigger is expected. CreateDate always reports the current time, and
 * the base calculation returns null.
 */
using System;
using System.Xml.Serialization;

namespace TrueLastLogon.Scheduling.Triggers
{
    [Serializable]
    [XmlInclude(typeof (OnceTrigger))]
    [XmlInclude(typeof (HourlyTrigger))]
    [XmlInclude(typeof (MinuteTrigger))]
    [XmlInclude(typeof (DailyTrigger))]
    [XmlInclude(typeof (WeeklyTrigger))]
    [XmlInclude(typeof (MonthlyTrigger))]
    public class Trigger
    {
        public DateTime CreateDate
        {
            get { return DateTime.Now; }
        }

        public DateTime FirstRunDate { get; set; }

        public DateTime? NextRunDate { get; set; }

        public DateTime? LastRunDate { get; set; }

        public virtual DateTime? CalculateNextRunDate()
        {
            return null;
        }
    }
}
