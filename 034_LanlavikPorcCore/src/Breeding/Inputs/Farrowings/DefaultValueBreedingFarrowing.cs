/*
 * Groups values shared by several farrowings entered together: date, average liveborn weight,
 * operator, localization and sow group ids. Each scalar is nullable, so an unset default stays
 * null rather than zero or an empty Guid. The constructor starts SowsGroupIds as an empty list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;


namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings
{
    /// <summary>
    /// Classe contenant les valeurs par défaut des mises bas qui sont communes à plusieurs mises bas.
    /// </summary>
    public class DefaultValueBreedingFarrowing
    {
        [DataMember]
        public DateTime? FarrowingDate { get; set; }

        [DataMember]
        public Decimal? LivebornAverageWeight { get; set; }

        [DataMember]
        public Guid? OperatorId { get; set; }

        [DataMember]
        public Guid? LocalizationId { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        public DefaultValueBreedingFarrowing() {
            SowsGroupIds = new List<Guid>();
        }
    }
}
