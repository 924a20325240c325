/*
 * A schedule that exports its query's rows to a file or a database table.
 */
using System;
using TrueLastLogon.Exporting;

namespace TrueLastLogon.Scheduling
{
    [Serializable]
    public class ExportSchedule : Schedule
    {
        public ExportInfo ExportInfo { get; set; }
    }
}
