using System;

namespace TrueLastLogon.Scheduling
{
    /// <summary>
    /// The weekdays a weekly trigger runs on; a day's bit is 2 to the power of its DayOfWeek number.
    /// </summary>
    [Flags]
    public enum DaysOfTheWeek
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64
    }
}
