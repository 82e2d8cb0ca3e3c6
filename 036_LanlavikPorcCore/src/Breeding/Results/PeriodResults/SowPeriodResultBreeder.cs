/*
 * Holds a production unit id and a breeder id as one value, with field-wise equality and a hash
 * built from both ids.
 */
using System;
namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    public struct SowPeriodResultBreeder
    {
        public Guid ProductionUnitId { get; set; }
        public Guid BreederId { get; set; }
        
        public override int GetHashCode()
        {
            // XOR of both Guid hashes, so swapping the two ids gives the same hash, though Equals
            // still tells them apart.
            return ProductionUnitId.GetHashCode() ^ BreederId.GetHashCode();
        }
        
        public override bool Equals(object obj)
        {
            // ValueType.Equals compares both Guid fields, so two instances are equal only when
            // both ids match.
            return base.Equals(obj);
        }

        public static bool operator ==(SowPeriodResultBreeder guid1, SowPeriodResultBreeder guid2)
        {
            return guid1.Equals(guid2);
        }
        
        public static bool operator !=(SowPeriodResultBreeder guid1, SowPeriodResultBreeder guid2)
        {
            return !guid1.Equals(guid2);
        }
    }
}
