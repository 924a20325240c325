/*
 * Repeats a job every HourDuration hours: once FirstRunDate has passed the next run is that many
 * hours after now, otherwise after FirstRunDate; a non-positive duration gives null.
 */
using System;
using System.Xml.Serialization;

namespace TrueLastLogon.Scheduling.Triggers
{
    [Serializable]
    public class HourlyTrigger : Trigger
    {
        [XmlAttribute]
        public int HourDuration { get; set; }

        public override DateTime? CalculateNextRunDate()
        {
            if (HourDuration <= 0)
                return null;

            var currentTime = DateTime.Now;
            return currentTime > FirstRunDate ? currentTime.AddHours(HourDuration) : FirstRunDate.AddHours(HourDuration);
        }
    }
}
