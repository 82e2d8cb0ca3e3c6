/*
 * Provide-side arguments for a plain iteration occurrence. The base copies the fields data,
 * iteration, occurrence number and existence flag, then the request's business result is merged
 * here.
 */
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Reporting.Data.Behaviors.Provide
{
    public class ProvideIterationOccurrenceDataEventArgs : ProvideOccurrenceDataEventArgs<Iteration>
    {
        #region Constructors

        public ProvideIterationOccurrenceDataEventArgs(NeedIterationOccurrenceDataEventArgs needArgs)
            : base(needArgs)
        {
            this.BusinessResult.Merge(needArgs.BusinessResult);
        }

        #endregion
    }
}
