using System.Collections.Generic;
using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    /// <summary>
    /// Information to request the detail which contains iteration occurrences (its and detail occurrences). 
    /// </summary>
    public class NeedDetailOccurrenceDataEventArgs
        : NeedOccurrenceDataEventArgs<IterationDetail>
    {
        /// <summary>
        /// Create an instance of the <see cref="NeedDetailOccurrenceDataEventArgs"/>.
        /// </summary>
        /// <param name="detail"></param>
        /// <param name="occurrenceNumber"></param>
        /// <param name="fieldsData"></param>
        /// <param name="context"></param>
        /// <param name="isNewReport"></param>
        public NeedDetailOccurrenceDataEventArgs(IterationDetail detail, int occurrenceNumber,
            IEnumerable<FieldData> fieldsData, ReportDataContext context, bool isNewReport)
            : base(detail, occurrenceNumber, fieldsData, context, isNewReport)
        {
        }

        /// <summary>
        /// The wording of the ListBox (used for a document detail).
        /// </summary>
        public string Wording
        { get; set; }

        /// <summary>
        /// Request iteration
        /// </summary>
        internal Iteration ResultIteration
        { get; set; }

        /// <summary>
        /// Request iteration's fields
        /// </summary>
        internal IEnumerable<FieldData> ResultFieldsData
        { get; set; }
    }
}
