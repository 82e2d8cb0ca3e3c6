/*
 * Asks for a report by position, optionally with a data context. The index defaults to -1 when
 * none is given, and ForceReloadReport starts false. Context stays null when built without one and
 * cannot be changed afterwards.
 */
using Lanlavik.Reporting.Behaviors;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    public class NeedSpecificReportEventArgs : BehaviorEventArgs
    {
        #region Properties

        public ReportDataContext Context { get; private set; }

        public int ReportIndexNeed { get; set; }

        public bool ForceReloadReport { get; set; }

        #endregion

        #region Constructors

        public NeedSpecificReportEventArgs(int reportIndexNeed = -1)
        {
            this.ReportIndexNeed = reportIndexNeed;
            this.ForceReloadReport = false;
        }

        public NeedSpecificReportEventArgs(ReportDataContext context, int reportIndexNeed = -1)
            : this(reportIndexNeed)
        {
            this.Context = context;
        }
        #endregion
    }
}
