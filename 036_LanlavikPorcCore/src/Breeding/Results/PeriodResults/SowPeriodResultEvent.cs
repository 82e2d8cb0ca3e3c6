/*
 * Pairs a production unit id with an event id as one value, compared by value. The operators and
 * hash depend on the same two fields.
 */
using System;
namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    public struct SowPeriodResultEvent
    {
        public Guid ProductionUnitId { get; set; }
        public Guid EventId { get; set; }
        
        public override int GetHashCode()
        {
            // Equal ids on both sides XOR to identical hashes, as Equals requires for matching
            // values.
            return ProductionUnitId.GetHashCode() ^ EventId.GetHashCode();
        }
        
        public override bool Equals(object obj)
        {
            // The inherited struct comparison returns false for null or any other type, and
            // otherwise matches field by field.
            return base.Equals(obj);
        }

        public static bool operator ==(SowPeriodResultEvent sowPeriodResultEvent1, SowPeriodResultEvent sowPeriodResultEvent2)
        {
            // Both operators route through Equals(object), so they share one definition of
            // equality.
            return sowPeriodResultEvent1.Equals(sowPeriodResultEvent2);
        }
        
        public static bool operator !=(SowPeriodResultEvent sowPeriodResultEvent1, SowPeriodResultEvent sowPeriodResultEvent2)
        {
            return !sowPeriodResultEvent1.Equals(sowPeriodResultEvent2);
        }
    }
}
