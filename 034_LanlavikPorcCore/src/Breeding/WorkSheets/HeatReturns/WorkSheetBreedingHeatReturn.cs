using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.HeatReturns {

    /// <summary>
    /// Fiche de travail "Retours de chaleur" de la reproduction
    /// </summary>
    [DataContract]
    public class WorkSheetBreedingHeatReturn : IWorkSheet, IWorkSheetBatch, IWorkSheetWeek
    {
        #region Constructeur

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public WorkSheetBreedingHeatReturn()
        {
            // Mirrors the ultrasound work sheet constructor. These defaults hold only for rows
            // created in code, since DataContractSerializer does not call constructors, so
            // received rows may have null members.
            Boars = new List<string>();
            // Tagged Event/Covering so remarks added here attach to the mating event. It must stay
            // paired with CoveringRemarkValues.
            CoveringRemarkValues = new RemarkValues() { ConceptKind = RemarkConceptKind.Event, SubConceptKind = RemarkSubConceptKind.Covering, Values = new List<RemarkValue>() };
            // Tagged Event/Farrowing for remarks on the farrowing in FarrowingId. Swapping the tag
            // with the covering set would misfile remarks.
            FarrowingRemarkValues = new RemarkValues() { ConceptKind = RemarkConceptKind.Event, SubConceptKind = RemarkSubConceptKind.Farrowing, Values = new List<RemarkValue>() };
            // Starts empty so a sow with no group still exposes a list.
            SowsGroupIds = new List<Guid>();
            // The career and litter criteria are distinct instances, so editing one never changes
            // the other.
            SowCareerCriterion = new SowCareerResultCriterion();
            SowLitterCriterion = new SowCareerResultCriterion();
        }

        #endregion

        #region Propriétés sérialisées

        /// <summary>
        /// Identifiant de la Unité de production
        /// </summary>
        [DataMember(Name = "A", EmitDefaultValue = false)]
        [Key]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Identifiant de la truie
        /// </summary>
        [DataMember(Name = "B", EmitDefaultValue = false)]
        [Key]
        public Guid SowId { get; set; }

        /// <summary>
        /// Numéro de la truie (ID Unique)
        /// </summary>
        [DataMember(Name = "C", EmitDefaultValue = false)]
        public string RegisterNo { get; set; }

        /// <summary>
        /// No complémentaire de la truie
        /// </summary>
        [DataMember(Name = "D", EmitDefaultValue = false)]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Code race
        /// </summary>
        [DataMember(Name = "E", EmitDefaultValue = false)]
        public string BreedCode { get; set; }

        /// <summary>
        /// Date de naissance
        /// </summary>
        [DataMember(Name = "F", EmitDefaultValue = false)]
        public DateTime BirthDate { get; set; }

        /// <summary>
        /// Date d'entrée
        /// </summary>
        [DataMember(Name = "G", EmitDefaultValue = false)]
        public DateTime EntryDate { get; set; }

        /// <summary>
        /// Parité d'entrée
        /// </summary>
        [DataMember(Name = "H", EmitDefaultValue = false)]
        public int EntryParity { get; set; }

        /// <summary>
        /// Date de sortie
        /// </summary>
        [DataMember(Name = "I", EmitDefaultValue = false)]
        public DateTime? OutputDate { get; set; }

        /// <summary>
        /// Dernier événement - Type
        /// </summary>
        [DataMember(Name = "J", EmitDefaultValue = false)]
        public BreedingEventKind? LastEventKind { get; set; }

        /// <summary>
        /// Dernier événement - Nature
        /// </summary>
        [DataMember(Name = "K", EmitDefaultValue = false)]
        public BreedingEventNature? LastEventNature { get; set; }

        /// <summary>
        /// Dernier événement - Date
        /// </summary>
        [DataMember(Name = "L", EmitDefaultValue = false)]
        public DateTime? LastEventDate { get; set; }

        /// <summary>
        /// Dernier événement - Parité
        /// </summary>
        [DataMember(Name = "M", EmitDefaultValue = false)]
        public int? LastEventParity { get; set; }

        /// <summary>
        /// Témoin Saillie - Existence
        /// </summary>
        [DataMember(Name = "N", EmitDefaultValue = false)]
        public bool? ExistCovering { get; set; }

        /// <summary>
        /// Témoin Saillie - Numéro
        /// </summary>
        [DataMember(Name = "O", EmitDefaultValue = false)]
        public int? CoveringNo { get; set; }

        /// <summary>
        /// Témoin Saillie - Identifiant
        /// </summary>
        [DataMember(Name = "P", EmitDefaultValue = false)]
        public Guid CoveringId { get; set; }

        /// <summary>
        /// Témoin Saillie - Date
        /// </summary>
        [DataMember(Name = "Q", EmitDefaultValue = false)]
        public DateTime? CoveringDate { get; set; }

        /// <summary>
        /// Témoin Saillie - Type d'acte
        /// </summary>
        [DataMember(Name = "R", EmitDefaultValue = false)]
        public Guid CoveringTypeId { get; set; }

        /// <summary>
        /// Témoin Saillie - Liste des numéros des verrats
        /// </summary>
        [DataMember(Name = "S", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<string> Boars { get; set; }
        /// <summary>
        /// Témoin saillie - Parité
        /// </summary>
        [DataMember(Name = "T", EmitDefaultValue = false)]
        public int CoveringParity { get; set; }

        /// <summary>
        /// Témoin saillie - Identifiant du lot de l'acte
        /// </summary>
        [DataMember(Name = "U", EmitDefaultValue = false)]
        public Guid? CoveringBatchId { get; set; }

        /// <summary>
        /// Témoin saillie - Moment de la jouirnée rattaché à l'acte
        /// </summary>
        [DataMember(Name = "V", EmitDefaultValue = false)]
        public DayMoment? CoveringDayMoment { get; set; }

        /// <summary>
        /// Témoin saillie - Remarque liée à l'acte
        /// </summary>
        [DataMember(Name = "W", EmitDefaultValue = false)]
        public RemarkValues CoveringRemarkValues { get; set; }

        /// <summary>
        /// Témoin Mise-bas - Identifiant de l'événement
        /// </summary>
        [DataMember(Name = "X", EmitDefaultValue = false)]
        public Guid? FarrowingId { get; set; }

        /// <summary>
        /// Témoin Mise-bas - Remarques liées
        /// </summary>
        [DataMember(Name = "Y", EmitDefaultValue = false)]
        public RemarkValues FarrowingRemarkValues { get; set; }

        /// <summary>
        /// Liste des identifiants des groupes de truies
        /// </summary>
        [DataMember(Name = "Z", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>
        /// A réformer
        /// </summary>
        [DataMember(Name = "AA", EmitDefaultValue = false)]
        public bool ToCull { get; set; }

        /// <summary>
        /// Date prévue
        /// </summary>
        [DataMember(Name = "AB", EmitDefaultValue = false)]
        public DateTime? ExpectedDate { get; set; }

        /// <summary>
        /// Identifiant du lot dans celui la truie est une nullipare prévu
        /// </summary>
        [DataMember(Name = "AC", EmitDefaultValue = false)]
        public Guid? ExpectedBatchId { get; set; }

        /// <summary>
        /// Nom du lot dans celui la truie est une nullipare prévu
        /// </summary>
        [DataMember(Name = "AD", EmitDefaultValue = false)]
        public string ExpectedBatchName { get; set; }

        /// <summary>
        /// Date du lot dans celui la truie est une nullipare prévu
        /// </summary>
        [DataMember(Name = "AE", EmitDefaultValue = false)]
        public DateTime? ExpectedBatchDate { get; set; }

        /// <summary>
        /// Semaine prévue
        /// </summary>
        [DataMember(Name = "AF", EmitDefaultValue = false)]
        public string ExpectedWeekId { get; set; }

        /// <summary>
        /// Critères - Carrière.
        /// </summary>
        [DataMember(Name = "AG", EmitDefaultValue = false)]
        public SowCareerResultCriterion SowCareerCriterion { get; set; }

        /// <summary>
        /// Critères - Portée.
        /// </summary>
        [DataMember(Name = "AH", EmitDefaultValue = false)]
        public SowCareerResultCriterion SowLitterCriterion { get; set; }

        /// <summary>
        /// Identifiant du lieu de présence de la truie.
        /// </summary>
        [DataMember(Name = "AJ", EmitDefaultValue = false)]
        public Guid? LocalizationId { get; set; }

        /// <summary>
        /// Identifiant du lieu de de présence de la truie lors de l'événement d'accouplement.
        /// </summary>
        [DataMember(Name = "AK", EmitDefaultValue = false)]
        public Guid? CoveringLocalizationId { get; set; }

        /// <summary>
        /// Numéro de la ligne libre recensé pour la gestion des lignes de reliquats.
        /// </summary>
        [DataMember(Name = "AI", EmitDefaultValue = false)]
        public int SortFreeLine { get; set; }

        #endregion
    }
}
