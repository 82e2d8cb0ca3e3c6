using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
    /// <summary>
    /// Résultat des propagations des nouvelles mises bas
    /// </summary>
    public class BreedingCoveringSaved
    {
        /// <summary>
        /// Identifiants des mises bas non supprimé (dont doit suivre le suppression par le filtre)
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<Guid> NotDeletedIds { get; set; }
        /// <summary>
        /// Liste des animaux
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<CoveringSow> Sows { get; set; }
    }
}
