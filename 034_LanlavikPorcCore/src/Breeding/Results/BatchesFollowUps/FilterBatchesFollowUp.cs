namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    using Lanlavik.Porc.Core.Common.Modules;

    /// <summary>
    /// Critères de filtres issues de l'action DisplaySelectionBatchesFollowUps
    /// </summary>
    [DataContract]
    public class FilterBatchesFollowUp : IProductionUnit
    {
        /// <summary>
        /// Cstr
        /// </summary>
        public FilterBatchesFollowUp()
        {
            // BatchIds starts as an empty list so that callers can add batch identifiers without
            // checking for null first. This matters because the setter is public and a caller may
            // replace the list at any time. When the object comes back through
            // DataContractSerializer, this constructor is not run, so a deserialized instance
            // whose payload has no BatchIds member ends up with null here instead of an empty
            // list. Code that reads the filter after a client/server round trip should therefore
            // treat both null and an empty list as "no batch selected".
            BatchIds = new List<Guid>();
        }

        /// <summary>
        /// Identifiant de l'unité de production
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Date de la dernière couverture
        /// </summary>
        [DataMember]
        public DateTime? LastCoveringDate { get; set; }

        /// <summary>
        /// Nb de Groupes de Couvertures
        /// </summary>
        [DataMember]
        public int? CoveringGroupNumber { get; set; }

        /// <summary>
        /// Indique si la dernière bande est sélectionnée
        /// </summary>
        [DataMember]
        public bool IsLastBatchSelected { get; set; }

        /// <summary>
        /// Nb de Bandes
        /// </summary>
        [DataMember]
        public int? BatchesNumber { get; set; }

        /// <summary>
        /// Evènement de Bandes
        /// </summary>
        [DataMember]
        public BatchesFollowUpEvent? BatchesEvent { get; set; }

        /// <summary>
        /// Indique si la sélection par bandes est active
        /// </summary>
        [DataMember]
        public bool IsBatchSelected { get; set; }

        /// <summary>
        /// Identifiants des bandes
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> BatchIds { get; set; }

        /// <summary>
        /// Indique si les bandes sévrées sont sélectionnées
        /// </summary>
        [DataMember]
        public bool IsWeanedSelected { get; set; }

        /// <summary>
        /// Première date
        /// </summary>
        [DataMember]
        public DateTime? FirstDate { get; set; }

        /// <summary>
        /// Deuxième date
        /// </summary>
        [DataMember]
        public DateTime? LastDate { get; set; }
    }
}
