/*
 * Event arguments holding a report data path and its context; the constructor leaves both null
 * until a caller assigns them.
 */
using System;
using Lanlavik.Reporting.Behaviors;

namespace Lanlavik.Reporting.Data.IO.ReportData
{
    internal class NextPartReportDataEventArgs : BehaviorEventArgs
    {
        public String ReportDataPath { get; set; }
        public ReportDataContext Context { get; set; }

        public NextPartReportDataEventArgs()
        {
            ReportDataPath = null;
            Context = null;
        }
    }
}
