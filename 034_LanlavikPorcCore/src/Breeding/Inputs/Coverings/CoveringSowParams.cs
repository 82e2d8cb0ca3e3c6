using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
    /// <summary>
    /// Critères de filtre apres opération d'export
    /// </summary>
    [DataContract]
    public class CoveringSowParams
    {
        /// <summary>
        /// Le lot est en première truie
        /// </summary>
        [DataMember]
        public Guid? SowBatchId { get; set; }
        /// <summary>
        /// Appartenance à un des groupe passé en paramètre obligatoire
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<Guid> SowsGroupIds { get; set; }
        /// <summary>
        /// FLO.ev18=N jours
        /// </summary>
        [DataMember]
        public int? FilterWeanedSince { get; set; }
        /// <summary>
        /// Filtrage sur les truies présente
        /// </summary>
        [DataMember]
        public bool IsSow { get; set; }
        /// <summary>
        /// Filtrage sur les jeunes Truies cyclées
        /// </summary>
        [DataMember]
        public bool IsCycledGilt { get; set; }
        /// <summary>
        /// Filtrage sur les jeunes Truies non cyclées
        /// </summary>
        [DataMember]
        public bool IsNotCycledGilt { get; set; }
        /// <summary>
        /// Localisation
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<Guid> LocalizationIds { get; set; }
    }
}
