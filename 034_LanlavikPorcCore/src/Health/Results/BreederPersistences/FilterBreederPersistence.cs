using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Health.Results.BreederPersistences
{
    /// <summary>Contient les éléments pour le filtre de la HEALTH_TREATMENT_VETERINARY_LOADED</summary>
    [DataContract]
    public class FilterBreederPersistence : IProductionUnit
    {
        /// <summary>ID unité de production</summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>Date de résultat</summary>
        [DataMember]
        public DateTime? ResultDate { get; set; }

        /// <summary>Type dernier évènement truie</summary>
        [DataMember]
        public BreedingEventKind LastEventKind { get; set; }

        /// <summary>Nature dernier évènement truie</summary>
        [DataMember]
        public BreedingEventNature LastEventNature { get; set; }

        /// <summary>Date min dernier évènement truie</summary>
        [DataMember]
        public DateTime? LastEventMin { get; set; }

        /// <summary>Date max dernier évènement truie</summary>
        [DataMember]
        public DateTime? LastEventMax { get; set; }

        /// <summary>Nombre de jours dernier évènement truie</summary>
        [DataMember]
        public int? LastEventDays { get; set; }

        /// <summary>Comparatif parité</summary>
        [DataMember]
        public CompareOperator? OperatorParity { get; set; }

        /// <summary>Parité min</summary>
        [DataMember]
        public int? Parity { get; set; }

        /// <summary>Parité max</summary>
        [DataMember]
        public int? ParityMax { get; set; }

        /// <summary>ID Bande</summary>
        [DataMember]
        public Guid? BatchId { get; set; }

        /// <summary>Liste d'ID lots</summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>Liste d'ID localisations</summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> LocalizationIds { get; set; }

        /// <summary>Est élimée</summary>
        [DataMember]
        public bool? ToCull { get; set; }

        /// <summary>Constructeur</summary>
        public FilterBreederPersistence()
        {
            // Both lists start empty, which is not the same as null. Whether an empty list means
            // no restriction or matches nothing is decided by the query that reads this filter. As
            // with every data contract, the constructor does not run on deserialization.
            SowsGroupIds = new List<Guid>();
            // Same rule as SowsGroupIds: an empty list on a new instance, but possibly null once
            // received over WCF.
            LocalizationIds = new List<Guid>();
        }
    }
}
