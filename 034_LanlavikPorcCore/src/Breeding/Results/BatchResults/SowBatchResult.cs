using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults
{
    /// <summary>
    /// Informations de résultat d'un lot pour une truie
    /// </summary>
    [DataContract]
    public class SowBatchResult
    {
        /// <summary>
        /// Identifiant de la truie
        /// </summary>
        [DataMember(Name = "A", EmitDefaultValue = false)]
        [Data.Key]
        public Guid SowId
        {
            // Marked as the key, so each sow should appear once per batch result. A Guid default
            // is omitted on the wire because EmitDefaultValue is false.
            get;
            set;
        }

        /// <summary>
        /// Critère de carrière appliqué à la truie
        /// </summary>
        [DataMember(Name = "E", EmitDefaultValue = false)]
        public SowCareerResultCriterion CareerCriterion
        {
            // Wire names jump from A to E. Keep the existing letters, because clients bind to
            // them.
            get;
            set;
        }

        /// <summary>
        /// Critère de lot appliqué à la truie
        /// </summary>
        [DataMember(Name = "F", EmitDefaultValue = false)]
        public SowBatchCriterion BatchCriterion
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Liste des informations de résultat d'un lot pour les truies
    /// </summary>
    public class SowBatchResultLoaded
    {
        /// <summary>
        /// Liste des informations pour chaque truie d'un lot
        /// </summary>
        [DataMember]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<SowBatchResult> SowBatches
        {
            // Created empty by the constructor, so it is non-null unless a caller assigns null.
            get;
            set;
        }

        /// <summary>
        /// Critère de lot appliqué à la truie
        /// </summary>
        public BatchResultCriterion BatchCriterion
        {
            // Carries no DataMember attribute, unlike the lists beside it.
            get;
            set;
        }

        /// <summary>
        /// Liste des informations pour chaque verrat d'un lot
        /// </summary>
        [DataMember]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<BoarResult> Boars
        {
            get;
            set;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public SowBatchResultLoaded()
        {
            // Both lists start empty so callers can add items without a null check.
            this.SowBatches = new List<SowBatchResult>();
            this.Boars = new List<BoarResult>();
        }
    }
}
