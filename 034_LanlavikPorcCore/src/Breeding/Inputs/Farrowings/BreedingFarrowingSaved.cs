/*
 * Carries the result of saving farrowings: a list of Guids in NotDeletedIds and the FarrowingSow
 * records returned with it. Both members serialize under their property names, and the constructor
 * starts each list empty, so a fresh instance has no null lists.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings
{
    [DataContract]
    public class BreedingFarrowingSaved
    {
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> NotDeletedIds { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<FarrowingSow> Sows { get; set; }
        public BreedingFarrowingSaved()
        {
            NotDeletedIds = new List<Guid>();
            Sows = new List<FarrowingSow>();
        }
    }
}
