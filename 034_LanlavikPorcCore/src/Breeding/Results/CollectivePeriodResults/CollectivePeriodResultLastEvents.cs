/*
 * Value type holding two optional dates: the latest observation and the last weaning.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    public struct CollectivePeriodResultLastEvents
    {
        public DateTime? ObservationDateMax { get; set; }
        public DateTime? LastWeaningDate { get; set; }
    }
}
