using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    /// <summary>
    /// Information to request the detail which is displayed.
    /// </summary>
    public class NeedDetailDataEventArgs
        : NeedDataEventArgs<IterationDetail>
    {
        /// <summary>
        /// The name of the wording column in the results' table.
        /// </summary>
        public string WordingDataColumnName
        { get; set; }

        /// <summary>
        /// Create an instance of the <see cref="NeedDetailDataEventArgs"/>.
        /// </summary>
        /// <param name="iteration"></param>
        /// <param name="context"></param>
        public NeedDetailDataEventArgs(IterationDetail iteration, ReportDataContext context)
            : base(iteration, context)
        {
        }
    }
}
