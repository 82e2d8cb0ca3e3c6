using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// Filtre de la liste des verrats ia
    /// </summary>
    [DataContract()]
    public class BoarAIFilter
    {
        /// <summary>
        /// Identifiaants des races
        /// </summary>
        [DataMember()]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> BreedIds
        { get; set; }
        /// <summary>
        /// Thresholds applied to birth date and start of production. Null means the criterion is
        /// not applied.
        /// </summary>
        [DataMember()]
        public int? BornSince { get; set; }
        [DataMember()]
        public int? InProductionSince { get; set; }
        /// <summary>
        /// These are plain booleans, so false is always sent; a false flag cannot be told apart
        /// from one that was never set.
        /// </summary>
        [DataMember()]
        public bool IsUse { get; set; }
        [DataMember()]
        public bool IsImported { get; set; }
        /// <summary>
        /// Indentifiant d'un tiers centre d'insémination associé
        /// </summary>
        [DataMember()]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> CenterAIThirdIds
        { get; set; }
        /// <summary>
        /// Identifiant d'une ferme pouvant être associé
        /// </summary>
        [DataMember()]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> FarmAIIds
        { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public BoarAIFilter()
        {
            // The lists start empty when the filter is built in code. DataContractSerializer does
            // not run constructors, so after deserialization an absent list is null and must be
            // checked.
            this.CenterAIThirdIds = new List<Guid>();
            this.FarmAIIds = new List<Guid>();
            this.BreedIds = new List<Guid>();
        }
    }
}
