/*
 * A schedule that writes a predefined report (the query's Report) to a file.
 */
using System;
using TrueLastLogon.Exporting;

namespace TrueLastLogon.Scheduling
{
    [Serializable]
    public class ReportSchedule : Schedule
    {
        public ExportInfo ReportInfo { get; set; }
    }
}
