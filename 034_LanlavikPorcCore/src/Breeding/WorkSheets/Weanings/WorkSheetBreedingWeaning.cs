using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings
{
    #region WorkSheetBreedingWeaning
    /// <summary>
    /// Données résultats de la fiche de travail des sevrages
    /// </summary>
    [DataContract]
    public class WorkSheetBreedingWeaning : IWorkSheet, IWorkSheetBatch, IWorkSheetWeek
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public WorkSheetBreedingWeaning()
        {
            // Farrowing remarks start with an empty value list, tagged as an event of the
            // farrowing kind.
            FarrowingRemarkValues = new RemarkValues()
            {
                ConceptKind = RemarkConceptKind.Event,
                SubConceptKind = RemarkSubConceptKind.Farrowing,
                Values = new List<RemarkValue>()
            };

            // Weaning remarks are set up as an event of the weaning kind, with their own empty
            // value list.
            WeaningRemarkValues = new RemarkValues()
            {
                ConceptKind = RemarkConceptKind.Event,
                SubConceptKind = RemarkSubConceptKind.Weaning,
                Values = new List<RemarkValue>()
            };

            // These defaults exist only for instances built in code. With EmitDefaultValue false a
            // null member is not sent, and deserialization skips this constructor, so a received
            // row keeps null here when the sender had null.
            SowsGroupIds = new List<Guid>();
            // Career and litter criteria start as separate instances, so changing one never
            // affects the other.
            SowCareerCriterion = new SowCareerResultCriterion();
            SowLitterCriterion = new SowCareerResultCriterion();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Identifiant de la truie
        /// </summary>
        [DataMember(Name = "A", EmitDefaultValue = false)]
        [Lanlavik.Data.Key]
        public Guid SowId { get; set; }

        /// <summary>
        /// Numéro officiel national de la truie
        /// </summary>
        [DataMember(Name = "B", EmitDefaultValue = false)]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Numéro complémentaire de la truie
        /// </summary>
        [DataMember(Name = "C", EmitDefaultValue = false)]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Race de la truie
        /// </summary>
        [DataMember(Name = "D", EmitDefaultValue = false)]
        public string BreedCode { get; set; }

        /// <summary>
        /// Date de naissance de la truie
        /// </summary>
        [DataMember(Name = "E", EmitDefaultValue = false)]
        public DateTime BirthDate { get; set; }

        /// <summary>
        /// Date d'entrée de la truie
        /// </summary>
        [DataMember(Name = "F", EmitDefaultValue = false)]
        public DateTime EntryDate { get; set; }

        /// <summary>
        /// Parité d'entrée de la truie
        /// </summary>
        [DataMember(Name = "G", EmitDefaultValue = false)]
        public int EntryParity { get; set; }

        /// <summary>
        /// Date de sortie de la truie
        /// </summary>
        [DataMember(Name = "H", EmitDefaultValue = false)]
        public DateTime? OutputDate { get; set; }

        /// <summary>
        /// Code du type du dernier événement connu de la truie
        /// </summary>
        [DataMember(Name = "I", EmitDefaultValue = false)]
        public BreedingEventKind? LastEventKind { get; set; }

        /// <summary>
        /// Code de nature du dernier événement connu de la truie
        /// </summary>
        [DataMember(Name = "J", EmitDefaultValue = false)]
        public BreedingEventNature? LastEventNature { get; set; }

        /// <summary>
        /// Date du dernier événement connu de la truie
        /// </summary>
        [DataMember(Name = "K", EmitDefaultValue = false)]
        public DateTime? LastEventDate { get; set; }

        /// <summary>
        /// Parité  du dernier événement connu de la truie
        /// </summary>
        [DataMember(Name = "L", EmitDefaultValue = false)]
        public int? LastEventParity { get; set; }

        /// <summary>
        /// Identifiant de la saillie
        /// </summary>
        [DataMember(Name = "M", EmitDefaultValue = false)]
        public Guid CoveringId { get; set; }

        /// <summary>
        /// Date de la saillie
        /// </summary>
        [DataMember(Name = "N", EmitDefaultValue = false)]
        public DateTime? CoveringDate { get; set; }

        /// <summary>
        /// Identifiant de la bande de la saillie
        /// </summary>
        [DataMember(Name = "O", EmitDefaultValue = false)]
        public Guid CoveringBatchId { get; set; }

        /// <summary>
        /// Identifiant de la bande de la mise bas
        /// </summary>
        [DataMember(Name = "P", EmitDefaultValue = false)]
        public Guid? FarrowingBatchId { get; set; }


        /// <summary>
        /// Identifiant de la mise bas
        /// </summary>
        [DataMember(Name = "Q", EmitDefaultValue = false)]
        public Guid? FarrowingId { get; set; }

        /// <summary>
        /// Date de la mise bas
        /// </summary>
        [DataMember(Name = "R", EmitDefaultValue = false)]
        public DateTime? FarrowingDate { get; set; }

        /// <summary>
        /// Nombre de porcelets nés vivants de la mise bas
        /// </summary>
        [DataMember(Name = "S", EmitDefaultValue = false)]
        public int? LivebornNumber { get; set; }

        /// <summary>
        /// Nombre de porcelets mort-nés de la mise bas
        /// </summary>
        [DataMember(Name = "T", EmitDefaultValue = false)]
        public int? StillbornNumber { get; set; }

        /// <summary>
        /// Nombre de porcelets momifiés de la mise bas
        /// </summary>
        [DataMember(Name = "U", EmitDefaultValue = false)]
        public int? MummifiedNumber { get; set; }

        /// <summary>
        /// Nombre de porcelets nés total de la mise bas
        /// </summary>
        public int? TotalBornNumber
        {
            // Not a data member. It is worked out again on each side from the serialized counts.
            get
            {
                // Lifted nullable addition, so the result is null if either count is null. For
                // example, 12 liveborn and 1 stillborn give 13.
                return (LivebornNumber + StillbornNumber);
            }
        }

        /// <summary>
        /// Nombre de porcelets morts de la mise bas
        /// </summary>
        [DataMember(Name = "V", EmitDefaultValue = false)]
        public int? DeadNumber { get; set; }

        /// <summary>
        /// Nombre de porcelets nés vivants mâles de la mise bas
        /// </summary>
        [DataMember(Name = "W", EmitDefaultValue = false)]
        public int? MaleLivebornNumber { get; set; }

        /// <summary>
        /// Nombre de porcelets nés vivants femelles de la mise bas
        /// </summary>
        public int? FemaleLivebornNumber
        {
            // Not serialized. It is derived from the liveborn and male counts on each side.
            get
            {
                // Null if either operand is null. For example, 12 liveborn minus 5 males gives 7.
                return (LivebornNumber - MaleLivebornNumber);
            }
        }

        /// <summary>
        /// Nombre de porcelets "gardés"
        /// </summary>
        [DataMember(Name = "X", EmitDefaultValue = false)]
        public int? KeptNumber { get; set; }

        /// <summary>
        /// Nombre de porcelets "adoptés"
        /// </summary>
        [DataMember(Name = "Y", EmitDefaultValue = false)]
        public int? AdoptedNumber { get; set; }

        /// <summary>
        /// Nombre de porcelets "retirés"
        /// </summary>
        [DataMember(Name = "Z", EmitDefaultValue = false)]
        public int? RemovedNumber { get; set; }

        /// <summary>
        /// Valeurs des remarques liées à la mise-bas
        /// </summary>
        [DataMember(Name = "AA", EmitDefaultValue = false)]
        public RemarkValues FarrowingRemarkValues { get; set; }

        /// <summary>
        /// Date de fin de lactation prévisionnelle
        /// </summary>
        [DataMember(Name = "AB", EmitDefaultValue = false)]
        public DateTime? ExpectedDate { get; set; }

        /// <summary>
        /// Identifiant de la bande de la date prévisionnelle
        /// </summary>
        [DataMember(Name = "AC", EmitDefaultValue = false)]
        public Guid? ExpectedBatchId { get; set; }

        /// <summary>
        /// Code de la bande de la date prévisionnelle
        /// </summary>
        [DataMember(Name = "AD", EmitDefaultValue = false)]
        public string ExpectedBatchName { get; set; }

        /// <summary>
        /// Date de la bande de la date prévisionnelle
        /// </summary>
        [DataMember(Name = "AE", EmitDefaultValue = false)]
        public DateTime? ExpectedBatchDate { get; set; }

        /// <summary>
        /// Code de la semaine de la date prévisionnelle
        /// </summary>
        [DataMember(Name = "AF", EmitDefaultValue = false)]
        public string ExpectedWeekId { get; set; }

        /// <summary>
        /// Liste des identifiants de groupe de surveillances où la truie est
        /// </summary>
        [DataMember(Name = "AG", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>
        /// Localisation courante de la truie
        /// </summary>
        [DataMember(Name = "AN", EmitDefaultValue = false)]
        public Guid? LocalizationId { get; set; }

        /// <summary>
        /// Localisation de la truie à la mise bas
        /// </summary>
        [DataMember(Name = "AO", EmitDefaultValue = false)]
        public Guid? FarrowingLocalizationId { get; set; } 
        /// <summary>
        /// Identifiant du sevrage qui a eu lieu, avant la date de l'actuel sevrage de la truie
        /// </summary>
        [DataMember(Name = "AH", EmitDefaultValue = false)]
        public Guid? PreviousWeaningId { get; set; }

        /// <summary>
        /// Valeurs des remarques liées au sevrage
        /// </summary>
        [DataMember(Name = "AI", EmitDefaultValue = false)]
        public RemarkValues WeaningRemarkValues { get; set; }

        /// <summary>
        /// La truie est à réformer
        /// </summary>
        [DataMember(Name = "AJ", EmitDefaultValue = false)]
        public bool ToCull { get; set; }

        /// <summary>
        /// Critère de carrière de la truie
        /// </summary>
        [DataMember(Name = "AK", EmitDefaultValue = false)]
        public SowCareerResultCriterion SowCareerCriterion { get; set; }

        /// <summary>
        /// Critère de portée de la truie
        /// </summary>
        [DataMember(Name = "AL", EmitDefaultValue = false)]
        public SowCareerResultCriterion SowLitterCriterion { get; set; }

        /// <summary>
        /// Identifiant de ligne temporaire pour reconstituer les lignes libres
        /// </summary>
        [DataMember(Name = "AM", EmitDefaultValue = false)]
        public int SortFreeLine { get; set; }

        /// <summary>
        /// Age réel de la truie
        /// </summary>
        [DataMember(Name = "AP", EmitDefaultValue = false)]
        public int? ActualAge { get; set; }
        #endregion
    }
    #endregion
}
