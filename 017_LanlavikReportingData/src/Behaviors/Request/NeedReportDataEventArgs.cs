/*
 * Copies an existing report request into a new one that also carries ReportDataPath. The context,
 * index, name, stream and completion flag are taken from the source args.
 */
using Lanlavik.Reporting.Behaviors;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    public class NeedReportDataEventArgs : NeedReportEventArgs
    {
        public string ReportDataPath { get; set; }

        public NeedReportDataEventArgs(NeedReportEventArgs args)
            : base(args.Context)
        {
            ReportIndexNeed = args.ReportIndexNeed;
            ReportName = args.ReportName;
            ReportStream = args.ReportStream;
            IsDocumentCompleted = args.IsDocumentCompleted;
        }
    }
}
