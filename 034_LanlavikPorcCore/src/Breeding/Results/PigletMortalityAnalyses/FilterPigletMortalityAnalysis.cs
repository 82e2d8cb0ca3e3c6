namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using Lanlavik.Porc.Core.Common.Modules;

    /// <summary>
    /// Filtre de résultat de l'analyse de mortalité des porcelets
    /// </summary>
    [DataContract]
    public class FilterPigletMortalityAnalysis : IProductionUnit
    {
        #region Properties

        /// <summary>
        /// Identifiant du site de production
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Période sélectionnée
        /// </summary>
        [DataMember]
        public bool IsPeriodSelected { get; set; }

        /// <summary>
        /// Date minimale 
        /// </summary>
        [DataMember]
        public DateTime? FirstDate { get; set; }

        /// <summary>
        /// Date maximale 
        /// </summary>
        [DataMember]
        public DateTime? LastDate { get; set; }

        /// <summary>
        /// Type d'évènement qui sert de repère à la période
        /// </summary>
        [DataMember]
        public PigletMortalityPeriodEvent? PeriodEvent { get; set; }

        /// <summary>
        /// Incrément de la période
        /// </summary>
        [DataMember]
        public PigletMortalityPeriodIncrement? Increment { get; set; }

        /// <summary>
        /// Lots sélectionnés
        /// </summary>
        [DataMember]
        public bool IsBatchSelected { get; set; }

        /// <summary>
        /// Identifiants des lots sélectionnés
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> BatchIds { get; set; }

        /// <summary>
        /// Identifiants des groupes sélectionnés
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>
        /// Races sélectionnées
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> BreedIds { get; set; }

        /// <summary>
        /// Locaux à traiter
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> LocalizationIds { get; set; }

        #endregion

        #region Ctor

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="FilterPigletMortalityAnalysis"/>.
        /// </summary>
        public FilterPigletMortalityAnalysis()
        {
            // The four selection lists start empty rather than null, so code that applies the
            // filter can test Count or Contains without a null guard. A filter received through
            // the data contract serializer bypasses this constructor and may carry null for lists
            // the sender omitted. The IsBatchSelected flag is held separately from BatchIds, so an
            // empty list does not by itself show whether batch selection is on.
            BatchIds = new List<Guid>();
            // Same empty-not-null rule as BatchIds.
            SowsGroupIds = new List<Guid>();
            // Same empty-not-null rule as BatchIds.
            BreedIds = new List<Guid>();
            // Same empty-not-null rule as BatchIds.
            LocalizationIds = new List<Guid>();
        }
        
        #endregion
    }
}
