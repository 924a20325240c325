/*
 * A stored job of the schedule store: what it queries, when its trigger runs it, and the outcome of
 * its last run. The XmlInclude list lets XmlSerializer write and read each kind of schedule.
 */
using System;
using System.Xml.Serialization;
using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.Scheduling.Triggers;

namespace TrueLastLogon.Scheduling
{
    [Serializable]
    [XmlInclude(typeof (ExportSchedule))]
    [XmlInclude(typeof (ActionSchedule))]
    [XmlInclude(typeof (ReportSchedule))]
    public class Schedule
    {
        [XmlAttribute]
        public Guid ID { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public bool Enabled { get; set; }

        public Trigger Trigger { get; set; }

        public QueryInfo Query { get; set; }

        public string LastError { get; set; }

        public string LastMessage { get; set; } = string.Empty;
    }
}
