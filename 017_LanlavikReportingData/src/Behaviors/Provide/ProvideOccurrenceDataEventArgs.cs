/*
 * Generic base for provide-side occurrence arguments, typed by the kind of iteration. It takes the
 * fields data from the request and copies the iteration, occurrence number and existence flag into
 * read-only properties. It then merges the request's business result.
 */
using Lanlavik.Reporting.Data.Behaviors.Request;

namespace Lanlavik.Reporting.Data.Behaviors.Provide
{
    public abstract class ProvideOccurrenceDataEventArgs<T> : NeedFieldsDataEventArgs
    {
        #region Properties

        public bool IsOccurrenceExist { get; private set; }

        public T Iteration { get; private set; }

        public int OccurrenceNumber { get; private set; }

        #endregion

        #region Constructors

        public ProvideOccurrenceDataEventArgs(NeedOccurrenceDataEventArgs<T> needArgs) : base(needArgs.FieldsData)
        {
            this.Iteration = needArgs.Iteration;
            this.OccurrenceNumber = needArgs.OccurrenceNumber;
            this.IsOccurrenceExist = needArgs.IsOccurrenceExist;
            this.BusinessResult.Merge(needArgs.BusinessResult);
        }

        #endregion
    }
}
