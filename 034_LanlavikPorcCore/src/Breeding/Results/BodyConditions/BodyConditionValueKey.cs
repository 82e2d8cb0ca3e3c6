/*
 * Value-type key for a body-condition value, made of breeder, breeding event, kind and event. The
 * operators delegate to Equals, which needs all four parts to match, and the hash combines the
 * same four parts.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    public struct BodyConditionValueKey
    {
        public Guid BreederId { get; set; }
        public Guid BreedingEventId { get; set; }
        public BodyConditionKind BodyConditionKind { get; set; }
        /// <summary>
        /// Unlike in BodyConditionKey this is not nullable, so an unassigned key carries the enum's
        /// default value.
        /// </summary>
        public BodyConditionEvent BodyConditionEvent { get; set; }

        public static bool operator ==(BodyConditionValueKey a, BodyConditionValueKey b)
        {
            return (a.Equals(b));
        }
        public static bool operator !=(BodyConditionValueKey a, BodyConditionValueKey b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            // Null, or an object of any other type, is never equal.
            if (obj != null && obj is BodyConditionValueKey)
            {
                var trAux = (BodyConditionValueKey)obj;
                return
                (
                    GuidHelper.IsEqual(trAux.BreederId, this.BreederId) &&
                    GuidHelper.IsEqual(trAux.BreedingEventId, this.BreedingEventId) &&
                    (trAux.BodyConditionKind == this.BodyConditionKind) &&
                    (trAux.BodyConditionEvent == this.BodyConditionEvent)
                );
            }
            else
                return false;
        }

        public override int GetHashCode()
        {
            // XOR is symmetric, so two keys with BreederId and BreedingEventId swapped get the
            // same hash even though Equals tells them apart.
            return BreederId.GetHashCode() ^ BreedingEventId.GetHashCode() ^ this.BodyConditionKind.GetHashCode() ^ this.BodyConditionEvent.GetHashCode();
        }
    }
}
