/*
 * Runs a job a single time: it returns FirstRunDate while that is not yet past, and null
 * afterwards.
 */
using System;

namespace TrueLastLogon.Scheduling.Triggers
{
    [Serializable]
    public class OnceTrigger : Trigger
    {
        public override DateTime? CalculateNextRunDate()
        {
            return FirstRunDate >= DateTime.Now ? FirstRunDate : (DateTime?) null;
        }
    }
}
