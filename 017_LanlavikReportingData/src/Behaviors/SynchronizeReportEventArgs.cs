/*
 * Tells handlers which report to synchronize on, using a report number fixed at construction.
 */
using Lanlavik.Reporting.Behaviors;

namespace Lanlavik.Reporting.Data.Behaviors
{
    public class SynchronizeReportEventArgs : BehaviorEventArgs
    {
        #region Properties

        public int ReportNumber { get; private set; }
        #endregion

        #region Constructors

        public SynchronizeReportEventArgs(int reportNumber)
        {
            this.ReportNumber = reportNumber;
        }
        #endregion
    }
}
