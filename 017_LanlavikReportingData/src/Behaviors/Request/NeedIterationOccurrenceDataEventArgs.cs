using System.Collections.Generic;
using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    /// <summary>
    /// Information to request the iteration which contains iteration occurrences. 
    /// </summary>
    public class NeedIterationOccurrenceDataEventArgs
        : NeedOccurrenceDataEventArgs<Iteration>, INeedOccurrenceDataEventArgs<Iteration>
    {
        /// <summary>
        /// Create an instance of the <see cref="NeedIterationOccurrenceDataEventArgs"/>.
        /// </summary>
        /// <param name="iteration"></param>
        /// <param name="occurrenceNumber"></param>
        /// <param name="fieldsData"></param>
        /// <param name="context"></param>
        /// <param name="isNewReport"></param>
        public NeedIterationOccurrenceDataEventArgs(
            Iteration iteration, int occurrenceNumber, IEnumerable<FieldData> fieldsData,
            ReportDataContext context, bool isNewReport)
            : base(iteration, occurrenceNumber, fieldsData, context, isNewReport)
        {
        }

        /// <summary>
        /// Request iteration.
        /// </summary>
        internal Iteration ResultIteration
        { get; set; }

        /// <summary>
        /// Request iteration's fields.
        /// </summary>
        internal IEnumerable<FieldData> ResultFieldsData
        { get; set; }
    }
}
