using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Farrowings
{
    /// <summary>
    /// Description d'un individu de la fiche de travail des mises bas
    /// </summary>
    [DataContract]
    public class WorkSheetBreedingFarrowing : IWorkSheet, IWorkSheetBatch, IWorkSheetWeek
    {
        /// <summary>
        /// Identifiant de la truie
        /// </summary>
        [DataMember(Name = "A", EmitDefaultValue = false)]
        [Key]
        public Guid SowId { get; set; }

        /// <summary>
        /// Code de la truie
        /// </summary>
        [DataMember(Name = "B", EmitDefaultValue = false)]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Clé externe de la truie
        /// </summary>
        [DataMember(Name = "C", EmitDefaultValue = false)]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Code race de la truie
        /// </summary>
        [DataMember(Name = "D", EmitDefaultValue = false)]
        public string BreedCode { get; set; }

        /// <summary>
        /// Date de naissance de la truie
        /// </summary>
        [DataMember(Name = "E", EmitDefaultValue = false)]
        public DateTime BirthDate { get; set; }

        /// <summary>
        /// Date d'entrée de la truie dans le lot d'origine
        /// </summary>
        [DataMember(Name = "F", EmitDefaultValue = false)]
        public DateTime EntryDate { get; set; }

        /// <summary>
        /// Parité de l'entrée de la truie
        /// </summary>
        [DataMember(Name = "G", EmitDefaultValue = false)]
        public int EntryParity { get; set; }

        /// <summary>
        /// Nature de L'entrée de la truie dans le lot d'origine
        /// </summary>
        [DataMember(Name = "G1", EmitDefaultValue = false)]
        public BreedingEventNature EntryNature { get; set; }

        /// <summary>
        /// Date de sortie du lot d'origine
        /// </summary>
        [DataMember(Name = "H", EmitDefaultValue = false)]
        public DateTime? OutputDate { get; set; }

        /// <summary>
        /// Type de l'événement précédent
        /// </summary>
        [DataMember(Name = "I", EmitDefaultValue = false)]
        public BreedingEventKind? LastEventKind { get; set; }

        /// <summary>
        /// Nature de l'événement précédent
        /// </summary>
        [DataMember(Name = "J", EmitDefaultValue = false)]
        public BreedingEventNature? LastEventNature { get; set; }

        /// <summary>
        /// Date de l'événement précédent
        /// </summary>
        [DataMember(Name = "K", EmitDefaultValue = false)]
        public DateTime? LastEventDate { get; set; }

        /// <summary>
        /// Parité de l'événement précédent
        /// </summary>
        [DataMember(Name = "L", EmitDefaultValue = false)]
        public int? LastEventParity { get; set; }

        /// <summary>
        /// Indique s'il existe une ou des saillies sur la mise bas 
        /// </summary>
        [DataMember(Name = "M", EmitDefaultValue = false)]
        public bool? ExistCovering { get; set; }

        /// <summary>
        /// n° de saillie 
        /// </summary>
        [DataMember(Name = "N", EmitDefaultValue = false)]
        public int? CoveringNo { get; set; }

        /// <summary>
        /// Id de la saillie 
        /// </summary>
        [DataMember(Name = "O", EmitDefaultValue = false)]
        public Guid CoveringId { get; set; }

        /// <summary>
        /// Date de la dernière saillie 
        /// </summary>
        [DataMember(Name = "P", EmitDefaultValue = false)]
        public DateTime? CoveringDate { get; set; }

        /// <summary>
        /// Id du type de saillie 
        /// </summary>
        [DataMember(Name = "Q", EmitDefaultValue = false)]
        public Guid CoveringTypeId { get; set; }

        /// <summary>
        /// Liste de code verrat
        /// </summary>
        [DataMember(Name = "R", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<string> Boars { get; set; }

        /// <summary>
        /// Libellé du code verrat
        /// </summary>
        [DataMember(Name = "R1", EmitDefaultValue = false)]
        public string BoarBreedCode { get; set; }

        /// <summary>
        /// Parité de l'événement 
        /// </summary>
        [DataMember(Name = "S", EmitDefaultValue = false)]
        public int CoveringParity { get; set; }

        /// <summary>
        /// Identfiant de la bande liée à l'évènement 
        /// </summary>
        [DataMember(Name = "T", EmitDefaultValue = false)]
        public Guid? CoveringBatchId { get; set; }

        /// <summary>
        /// Jour de l'événement 
        /// </summary>
        [DataMember(Name = "U", EmitDefaultValue = false)]
        public DayMoment? CoveringDayMoment { get; set; }

        /// <summary>
        /// conteneur des valeurs des remarques des saillies
        /// </summary>
        [DataMember(Name = "V", EmitDefaultValue = false)]
        public RemarkValues CoveringRemarkValues { get; set; }

        /// <summary>
        /// Identifiant de la mise bas
        /// </summary>
        [DataMember(Name = "W", EmitDefaultValue = false)]
        public Guid? FarrowingId { get; set; }

        /// <summary>
        /// conteneur des valeurs des remarques des mises-bas
        /// </summary>
        [DataMember(Name = "X", EmitDefaultValue = false)]
        public RemarkValues FarrowingRemarkValues { get; set; }

        /// <summary>
        /// Liste des identifiants des groupes de truies
        /// </summary>
        [DataMember(Name = "Y", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        #region FreeLine
        /// <summary>
        /// Support de l'emplacement de la mère
        /// </summary>
        [DataMember(Name = "AI", EmitDefaultValue = false)]
        public Guid? LocalizationId { get; set; }

        /// <summary>
        /// Support de l'emplacement de l'evt SAILLIE
        /// </summary>
        [DataMember(Name = "AJ", EmitDefaultValue = false)]
        public Guid? CoveringLocalizationId { get; set; }

        /// <summary>
        /// Date de mise bas prévue
        /// </summary>
        [DataMember(Name = "AA", EmitDefaultValue = false)]
        public DateTime? ExpectedDate { get; set; }
        /// <summary>
        /// Id de bande prévue
        /// </summary>
        [DataMember(Name = "AB", EmitDefaultValue = false)]
        public Guid? ExpectedBatchId { get; set; }
        /// <summary>
        /// Nom de bande prévue
        /// </summary>
        [DataMember(Name = "AC", EmitDefaultValue = false)]
        public string ExpectedBatchName { get; set; }
        /// <summary>
        /// Date de la bande de mise bas prévue
        /// </summary>
        [DataMember(Name = "AD", EmitDefaultValue = false)]
        public DateTime? ExpectedBatchDate { get; set; }
        /// <summary>
        /// Id de semaine prévue
        /// </summary>
        [DataMember(Name = "AE", EmitDefaultValue = false)]
        public string ExpectedWeekId { get; set; }

        /// <summary>
        /// Critère de drill de la platine Carrière de la truie
        /// </summary>
        [DataMember(Name = "AF", EmitDefaultValue = false)]
        public SowCareerResultCriterion SowCareerCriterion { get; set; }

        /// <summary>
        /// Critère de drill de la platine Carrière de la portée
        /// </summary>
        [DataMember(Name = "AG", EmitDefaultValue = false)]
        public SowCareerResultCriterion SowLitterCriterion { get; set; }

        /// <summary>
        /// Utilisé en interne pour forcer la ligne libre en position n° 2
        /// </summary>
        [DataMember(Name = "AH", EmitDefaultValue = false)]
        public int SortFreeLine { get; set; }        
        #endregion

        /// <summary>
        ///  Initialisation des propriétés de l'enregistrement
        /// </summary>
        public WorkSheetBreedingFarrowing()
        {
            // Starts empty so that a sow with no recorded boar still has an enumerable list.
            this.Boars = new List<string>();
            // Covering remarks are tagged Event / Covering, and farrowing remarks below are tagged
            // Event / Farrowing. The two containers keep the remark values of the two events apart
            // on the same row.
            CoveringRemarkValues = new RemarkValues()
            {
                ConceptKind = RemarkConceptKind.Event,
                SubConceptKind = RemarkSubConceptKind.Covering,
                Values = new List<RemarkValue>()
            };
            // The container exists even when FarrowingId is null, so the remark container is
            // present whether or not a farrowing id is set.
            FarrowingRemarkValues = new RemarkValues()
            {
                ConceptKind = RemarkConceptKind.Event,
                SubConceptKind = RemarkSubConceptKind.Farrowing,
                Values = new List<RemarkValue>()
            };
            // Starts empty so that group membership checks can run without a null test.
            SowsGroupIds = new List<Guid>();
            // Both career criteria are created here so the career and litter drill criteria are
            // never null on a freshly built row. A deserialized row gets neither of them when the
            // sender left them out.
            SowCareerCriterion = new SowCareerResultCriterion();
            // A separate instance from SowCareerCriterion, so changing the litter criterion never
            // alters the career criterion.
            SowLitterCriterion = new SowCareerResultCriterion();
        }
    }
}
