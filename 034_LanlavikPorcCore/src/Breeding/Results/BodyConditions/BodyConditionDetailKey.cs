/*
 * Composite key of a body condition record: a breeder identifier paired with a parity number.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    [DataContract]
    public class BodyConditionDetailKey
    {
        [DataMember]
        public Guid BreederId { get; set; }
        [DataMember]
        public int Parity { get; set; }
    }
}
