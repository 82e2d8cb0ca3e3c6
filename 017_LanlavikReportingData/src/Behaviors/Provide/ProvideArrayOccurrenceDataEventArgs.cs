/*
 * Turns an array-iteration occurrence request into its provide-side counterpart. The base
 * constructor copies the fields data, iteration, occurrence number and existence flag, and this
 * constructor merges the request's business result into the new instance.
 */
using Lanlavik.Reporting.ReportDescription;
using Lanlavik.Reporting.Data.Behaviors.Request;

namespace Lanlavik.Reporting.Data.Behaviors.Provide
{
    public class ProvideArrayOccurrenceDataEventArgs : ProvideOccurrenceDataEventArgs<Lanlavik.Reporting.Data.ReportDescription.IterationArray>
    {
        #region Constructors

        public ProvideArrayOccurrenceDataEventArgs(NeedArrayOccurrenceDataEventArgs needArgs)
            : base(needArgs)
        {
            this.BusinessResult.Merge(needArgs.BusinessResult);
        }

        #endregion
    }
}
