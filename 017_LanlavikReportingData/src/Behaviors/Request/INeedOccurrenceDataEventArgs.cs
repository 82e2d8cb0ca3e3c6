/*
 * Describes a request for one occurrence of an iteration of type T, carrying its field data,
 * occurrence number and a settable flag saying whether it exists.
 */
using System.Collections.Generic;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    internal interface INeedOccurrenceDataEventArgs<T>
    {
        T Iteration { get; }

        System.Collections.Generic.IEnumerable<FieldData> FieldsData { get; }

        bool IsOccurrenceExist { get; set; }

        int OccurrenceNumber { get; }
    }
}
