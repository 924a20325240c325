/*
 * A schedule that runs account actions on its query's rows, and can mail a report of them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Action = TrueLastLogon.Management.Actions.Action;

namespace TrueLastLogon.Scheduling
{
    [Serializable]
    public class ActionSchedule : Schedule
    {
        public List<Action> Actions { get; set; }

        [XmlAttribute]
        public bool SendReport { get; set; }

        [XmlAttribute]
        public string EmailSubject { get; set; }

        [XmlAttribute]
        public string EmailRecipients { get; set; }

        public ActionSchedule()
        {
            Actions = new List<Action>();
        }
    }
}
