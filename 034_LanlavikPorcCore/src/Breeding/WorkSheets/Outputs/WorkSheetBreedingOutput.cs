using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs {
    /// <summary>
    /// Fiche de travail "Sorties" de la reproduction
    /// </summary>
    [DataContract]
    public class WorkSheetBreedingOutput : IWorkSheet, IWorkSheetBatch
    {
        #region Constructeur

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public WorkSheetBreedingOutput()
        {
            // Defaults for rows built in code only. WCF deserialization bypasses this constructor,
            // and with EmitDefaultValue = false a null member is not sent, so the receiving side
            // may get null here.
            SowsGroupIds = new List<Guid>();
            // The career and litter criteria are two distinct objects of the same type. They must
            // not be shared, or a change to one would show in both.
            SowCareerCriterion = new SowCareerResultCriterion();
            // Separate instance from SowCareerCriterion for the same reason.
            SowLitterCriterion = new SowCareerResultCriterion();
        }

        #endregion

        #region Propriétés sérialisées

        /// <summary>
        /// Identifiant de la truie
        /// </summary>
        [DataMember(Name = "A", EmitDefaultValue = false)]
        [Key]
        public Guid SowId { get; set; }

        /// <summary>
        /// Numéro de la truie (ID Unique)
        /// </summary>
        [DataMember(Name = "B", EmitDefaultValue = false)]
        public string RegisterNo { get; set; }

        /// <summary>
        /// No complémentaire de la truie
        /// </summary>
        [DataMember(Name = "C", EmitDefaultValue = false)]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Code race
        /// </summary>
        [DataMember(Name = "D", EmitDefaultValue = false)]
        public string BreedCode { get; set; }

        /// <summary>
        /// Date de naissance
        /// </summary>
        [DataMember(Name = "E", EmitDefaultValue = false)]
        public DateTime BirthDate { get; set; }

        /// <summary>
        /// Date d'entrée
        /// </summary>
        [DataMember(Name = "F", EmitDefaultValue = false)]
        public DateTime EntryDate { get; set; }

        /// <summary>
        /// Parité d'entrée
        /// </summary>
        [DataMember(Name = "G", EmitDefaultValue = false)]
        public int EntryParity { get; set; }

        /// <summary>
        /// Dernier événement - Type
        /// </summary>
        [DataMember(Name = "H", EmitDefaultValue = false)]
        public BreedingEventKind? LastEventKind { get; set; }

        /// <summary>
        /// Dernier événement - Nature
        /// </summary>
        [DataMember(Name = "I", EmitDefaultValue = false)]
        public BreedingEventNature? LastEventNature { get; set; }

        /// <summary>
        /// Dernier événement - Date
        /// </summary>
        [DataMember(Name = "J", EmitDefaultValue = false)]
        public DateTime? LastEventDate { get; set; }

        /// <summary>
        /// Dernier événement - Parité
        /// </summary>
        [DataMember(Name = "K", EmitDefaultValue = false)]
        public int? LastEventParity { get; set; }

        /// <summary>
        /// Dernier événement - Id du lot
        /// </summary>
        [DataMember(Name = "L", EmitDefaultValue = false)]
        public Guid? LastEventBatchId { get; set; }

        /// <summary>
        /// Témoin Saillie - Existence
        /// </summary>
        [DataMember(Name = "M", EmitDefaultValue = false)]
        public bool? ExistCovering { get; set; }

        /// <summary>
        /// Liste des identifiants des groupes de truies
        /// </summary>
        [DataMember(Name = "N", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>
        /// Critères - Carrière.
        /// </summary>
        [DataMember(Name = "O", EmitDefaultValue = false)]
        public SowCareerResultCriterion SowCareerCriterion { get; set; }

        /// <summary>
        /// Critères - Portée.
        /// </summary>
        [DataMember(Name = "P", EmitDefaultValue = false)]
        public SowCareerResultCriterion SowLitterCriterion { get; set; }

        /// <summary>
        /// Identifiant du lot prévu pour la sortie
        /// </summary>
        [DataMember(Name = "U", EmitDefaultValue = false)]
        public Guid? ExpectedBatchId { get; set; }

        /// <summary>
        /// Nom du lot prévu pour la sortie
        /// </summary>
        [DataMember(Name = "V", EmitDefaultValue = false)]
        public string ExpectedBatchName { get; set; }

        /// <summary>
        /// Date du lot prévu pour la sortie
        /// </summary>
        [DataMember(Name = "W", EmitDefaultValue = false)]
        public DateTime? ExpectedBatchDate { get; set; }

        /// <summary>
        /// Date d'abattoir minimum prévue pour la sortie
        /// </summary>
        [DataMember(Name = "S", EmitDefaultValue = false)]
        public DateTime? SlaughterDateMin { get; set; }

        /// <summary>
        /// Date d'abattoir chinois minimum prévue pour la sortie
        /// </summary>
        [DataMember(Name = "T", EmitDefaultValue = false)]
        public DateTime? ChineSlaughterDateMin { get; set; }

        /// <summary>
        /// Numéro de la ligne libre recensé pour la gestion des lignes de reliquats.
        /// </summary>
        [DataMember(Name = "Q", EmitDefaultValue = false)]
        public int SortFreeLine { get; set; }

        /// <summary>
        /// Identifiant du lieu de présence de la truie.
        /// </summary>
        [DataMember(Name = "R", EmitDefaultValue = false)]
        public Guid? LocalizationId { get; set; }

        #endregion
    }
}
