using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Health.Inputs
{
    /// <summary>
    /// Paramètres pour la sélection des truies à traiter
    /// </summary>
    [DataContract(Name = "HealthTreatmentBreederParams", Namespace = HealthConstants.NAMESPACE_ENTITIES)]
    public class HealthTreatmentBreederParams
    {
        /// <summary>
        /// Date de traitement
        /// </summary>
        [DataMember(Name = "TreatmentDate", Order = 101)]
        public DateTime? TreatmentDate { get; set; }

        /// <summary>
        /// Pour traitement sanitaire
        /// </summary>
        [DataMember(Name = "IsForBreederHealthTreatment", Order = 102)]
        public bool IsForBreederHealthTreatment { get; set; }
        /// <summary>
        /// Truies
        /// </summary>
        [DataMember(Name = "IncludeSows", Order = 103)]
        public bool IncludeSows { get; set; }
        /// <summary>
        /// Cochettes
        /// </summary>
        [DataMember(Name = "IncludeGilts", Order = 104)]
        public bool IncludeGilts { get; set; }
        /// <summary>
        /// Non cyclées
        /// </summary>
        [DataMember(Name = "IncludeNotCycledGilts", Order = 105)]
        public bool IncludeNotCycledGilts { get; set; }
        /// <summary>
        /// Cyclées
        /// </summary>
        [DataMember(Name = "IncludeCycledGilts", Order = 106)]
        public bool IncludeCycledGilts { get; set; }
        /// <summary>
        /// Exclure les truies à réformer
        /// </summary>
        [DataMember(Name = "ExcludeSowsToCull", Order = 107)]
        public bool ExcludeSowsToCull { get; set; }
        /// <summary>
        /// Type de dernier événement
        /// </summary>
        [DataMember(Name = "LastEventKind", Order = 108)]
        public BreedingEventKind LastEventKind { get; set; }
        /// <summary>
        /// Nature de dernier événement
        /// </summary>
        [DataMember(Name = "LastEventNature", Order = 109)]
        public BreedingEventNature LastEventNature { get; set; }
        /// <summary>
        /// Date minimum dernier événement
        /// </summary>
        [DataMember(Name = "LastEventMin", Order = 110)]
        public DateTime? LastEventMin { get; set; }
        /// <summary>
        /// Date maximum dernier événement
        /// </summary>
        [DataMember(Name = "LastEventMax", Order = 111)]
        public DateTime? LastEventMax { get; set; }
        /// <summary>
        /// Nb de jours depuis le dernier événement
        /// </summary>
        [DataMember(Name = "LastEventDays", Order = 112)]
        public int? LastEventDays { get; set; }
        /// <summary>
        /// Opérateur de comparaison de la parité
        /// </summary>
        [DataMember(Name = "OperatorParity", Order = 113)]
        public CompareOperator? OperatorParity { get; set; }
        /// <summary>
        /// Parité min
        /// </summary>
        [DataMember(Name = "Parity", Order = 114)]
        public int? Parity { get; set; }
        /// <summary>
        /// Parité max
        /// </summary>
        [DataMember(Name = "ParityMax", Order = 115)]
        public int? ParityMax { get; set; }

        /// <summary>
        /// Identifiant de la bande
        /// </summary>
        [DataMember(Name = "BatchId", Order = 116)]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Opérateur de comparaison des groupes de truies
        /// </summary>
        [DataMember(Name = "OperatorGroup", Order = 118)]
        public CompareOperator? OperatorGroup { get; set; }
        /// <summary>
        /// Liste des identifiants des groupes de truies
        /// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember(Name = "SowsGroupIds", Order = 119)]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>
        /// Liste des localisations à exclure
        /// </summary>
		[DataMember(Name = "LocalizationIds", Order = 120)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<Guid> LocalizationIds { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public HealthTreatmentBreederParams()
        {
            // OperatorGroup starts as Equal so that a group filter has a defined comparison even
            // when the caller never sets one; the parity operator is left null instead.
            OperatorGroup = CompareOperator.Equal;
            // The two lists start empty rather than null so that callers can add ids without a
            // null check. Both are settable, so a caller can still assign null over them.
            SowsGroupIds = new List<Guid>();
            // An empty LocalizationIds list means that no localisation is excluded.
            LocalizationIds = new List<Guid>();
        }
    }
}
