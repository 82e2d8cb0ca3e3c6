/*
 * Holds filter criteria: an optional start date, an optional end date and an optional batch
 * identifier, each nullable.
 */
namespace Lanlavik.Porc.Core.Breeding.Filters
{
    using System;

    public class FilterPeriod
    {
        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }

        public Guid? BatchId { get; set; } = null;
    }
}
