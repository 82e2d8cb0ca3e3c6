/*
 * Composite key made of a body-condition kind plus an optional event and criterion, serializable
 * through data contracts. Equality and hashing both use all three properties, so the struct can
 * serve as a dictionary or lookup key.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    [DataContract]
    public struct BodyConditionKey
    {
        [DataMember]
        public BodyConditionKind BodyConditionKind { get; set; }
        [DataMember]
        public BodyConditionEvent? BodyConditionEvent { get; set; }
        [DataMember]
        public BodyConditionCriterion? BodyConditionCriterion { get; set; }

        /// <summary>
        /// Boxes b and passes it to Equals(object), so the operators and Equals always agree.
        /// </summary>
        public static bool operator ==(BodyConditionKey a, BodyConditionKey b)
        {
            return (a.Equals(b));
        }
        public static bool operator !=(BodyConditionKey a, BodyConditionKey b)
        {
            return !(a == b);
        }

        public override int GetHashCode()
        {
            // An unset nullable hashes to 0 and drops out of the XOR, and equal keys always
            // produce equal hashes.
            return BodyConditionKind.GetHashCode() ^ BodyConditionEvent.GetHashCode() ^ BodyConditionCriterion.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj != null && obj is BodyConditionKey)
            {
                var trAux = (BodyConditionKey)obj;
                // Nullable comparison here treats two unset values as a match, while an unset
                // value never matches a set one.
                return (
                    (trAux.BodyConditionKind == BodyConditionKind) &&
                    (trAux.BodyConditionEvent == BodyConditionEvent) &&
                    (trAux.BodyConditionCriterion == BodyConditionCriterion)
                );
            }
            else
                return false;
        }
    }
}
