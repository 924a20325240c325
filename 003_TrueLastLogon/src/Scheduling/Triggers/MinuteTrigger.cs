/*
 * Repeats a job every MinuteDuration minutes: once FirstRunDate has passed the next run is that
 * many minutes after now, otherwise after FirstRunDate; a non-positive duration gives null.
 */
using System;
using System.Xml.Serialization;

namespace TrueLastLogon.Scheduling.Triggers
{
    [Serializable]
    public class MinuteTrigger : Trigger
    {
        [XmlAttribute]
        public int MinuteDuration { get; set; }

        public override DateTime? CalculateNextRunDate()
        {
            if (MinuteDuration <= 0)
                return null;

            var currentTime = DateTime.Now;
            return currentTime > FirstRunDate ? currentTime.AddMinutes(MinuteDuration) : FirstRunDate.AddMinutes(MinuteDuration);
        }
    }
}
