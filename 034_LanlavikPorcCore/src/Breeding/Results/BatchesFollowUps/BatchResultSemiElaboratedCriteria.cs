namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    using Lanlavik.Porc.Core.Common.Cockpits;

    /// <summary>
    /// Critère de calcul semi-élaboré de résultats courants pour une bande
    /// </summary>
    public class BatchResultSemiElaboratedCriteria
    {
        /// <summary>
        /// Cstr
        /// </summary>
        public BatchResultSemiElaboratedCriteria()
        {
            // All five dictionaries start empty so that callers can add entries straight away
            // without a null check. The two lists, BatchSemiElaboratedCriteria and
            // SowBatchCriteria, are not created here and stay null until a caller assigns them.
            // Because every dictionary has a public setter, a caller can still replace one with
            // null after construction. The class carries no DataContract attribute, so with
            // DataContractSerializer the DataMember marks on its properties do not decide what is
            // serialized.
            DateBatchMax = new Dictionary<BreedingEventKind, CockpitDateBatchMax>();
            SowsToBatch = new Dictionary<string, CockpitSowsToBatch>();
            SowsToPeriod = new Dictionary<int, CockpitSowsToPeriod>();
            LivestockParity = new Dictionary<int, int>();
            CullingCauses = new Dictionary<Guid, int>();
        }

        /// <summary>
        /// Critères des bandes à traiter 
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<BatchResultSemiElaboratedCriterion> BatchSemiElaboratedCriteria { get; set; }

        /// <summary>
        /// Critères des truies à traiter 
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<SowBatchCriterion> SowBatchCriteria { get; set; }

        /// <summary>
        /// Nb de retard de couverture
        /// </summary>
        [DataMember]
        public int? InputDelaysCoveringNumber { get; set; }

        /// <summary>
        /// Nb de retards de mise-bas
        /// </summary>
        [DataMember]
        public int? InputDelaysFarrowingNumber { get; set; }

        /// <summary>
        /// Nb de retards de sevrage
        /// </summary>
        [DataMember]
        public int? InputDelaysWeaningNumber { get; set; }
        
        /// <summary>
        /// Date max par type d'évènement
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<BreedingEventKind, CockpitDateBatchMax> DateBatchMax { get; set; }

        /// <summary>
        /// Valeurs truies et bandes pour tous les type d'évènements
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<string, CockpitSowsToBatch> SowsToBatch { get; set; }

        /// <summary>
        /// Moyenne de truies par groupe de vie
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<int, CockpitSowsToPeriod> SowsToPeriod { get; set; }

        /// <summary>
        /// Parité associée à la truie
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<int, int> LivestockParity { get; set; }

        /// <summary>
        /// Cause de réforme (identifiant et leur nombre)
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<Guid, int> CullingCauses { get; set; }
    }
}
