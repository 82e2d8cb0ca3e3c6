using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings
{
    /// <summary>
    /// Description d'un individu de la fiche de travail saillie
    /// </summary>
    [DataContract]
    public class WorkSheetBreedingCovering : IWorkSheet, IWorkSheetBatch, IWorkSheetWeek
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
        /// Nature d'entrée de la truie dans le lot d'origine
        /// </summary>
        [DataMember(Name = "F1", EmitDefaultValue = false)]
        public BreedingEventNature EntryNature { get; set; }

        /// <summary>
        /// Parité de l'entrée de la truie
        /// </summary>
        [DataMember(Name = "G", EmitDefaultValue = false)]
        public int EntryParity { get; set; }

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
        /// Id de la dernière saillie
        /// ou id de la saillie sollicitée via un  Dernier événement, une Saillie attendue, Un mise bas attendue
        /// </summary>
        [DataMember(Name = "M", EmitDefaultValue = false)]
        public Guid? LastCoveringId { get; set; }

        /// <summary>
        /// Date de la dernière saillie
        /// ou date de la saillie sollicitée via un  Dernier événement, une Saillie attendue, Un mise bas attendue
        /// </summary>
        [DataMember(Name = "N", EmitDefaultValue = false)]
        public DateTime? LastCoveringDate { get; set; }

        /// <summary>
        /// conteneur des valeurs des remarques des saillies
        /// </summary>
        [DataMember(Name = "O", EmitDefaultValue = false)]
        public RemarkValues CoveringRemarkValues { get; set; }

        /// <summary>
        /// Indique s'il existe une ou des saillies attachées à la mise bas.
        /// </summary>
        [DataMember(Name = "P", EmitDefaultValue = false)]
        public Nullable<bool> ExistCovering { get; set; }

        /// <summary>
        /// Numéro de la saillie.
        /// </summary>
        [DataMember(Name = "Q", EmitDefaultValue = false)]
        public Nullable<int> CoveringNo { get; set; }

        /// <summary>
        /// Date de chaleur
        /// </summary>
        [DataMember(Name = "R", EmitDefaultValue = false)]
        public System.Nullable<DateTime> HeatDate { get; set; }

        /// <summary>
        /// indique si la truie doit être réformée en valeur liste
        /// </summary>
        [DataMember(Name = "S", EmitDefaultValue = false)]
        public bool ToCull { get; set; }


        /// <summary>
        /// Liste des identifiants des groupes de truies
        /// </summary>
        [DataMember(Name = "T", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        #region FreeLine
        /// <summary>
        /// Support de l'emplacement de la mère
        /// </summary>
        [DataMember(Name = "AD", EmitDefaultValue = false)]
        public Guid? LocalizationId { get; set; }

        /// <summary>
        /// Date de mise bas prévue
        /// </summary>
        [DataMember(Name = "U", EmitDefaultValue = false)]
        public DateTime? ExpectedDate { get; set; }
        /// <summary>
        /// Id de bande prévue
        /// </summary>
        [DataMember(Name = "V", EmitDefaultValue = false)]
        public Guid? ExpectedBatchId { get; set; }
        /// <summary>
        /// Nom de bande prévue
        /// </summary>
        [DataMember(Name = "w", EmitDefaultValue = false)]
        public string ExpectedBatchName { get; set; }
        /// <summary>
        /// date de la bande prévue
        /// </summary>
        [DataMember(Name = "X", EmitDefaultValue = false)]
        public DateTime? ExpectedBatchDate { get; set; }

        /// <summary>
        /// Date de la bande de la saillie attendue
        /// </summary>
        [DataMember(Name = "Y", EmitDefaultValue = false)]
        public DateTime ExpectedBatchCoveringDate { get; set; }
        /// <summary>
        /// Id de semaine prévue
        /// </summary>
        [DataMember(Name = "Z", EmitDefaultValue = false)]
        public string ExpectedWeekId { get; set; }
        /// <summary>
        /// Critère de drill de la platine Carrière de la truie
        /// </summary>
        [DataMember(Name = "AA", EmitDefaultValue = false)]
        public SowCareerResultCriterion SowCareerCriterion { get; set; }

        /// <summary>
        /// Critère de drill de la platine Carrière de la portée
        /// </summary>
        [DataMember(Name = "AB", EmitDefaultValue = false)]
        public SowCareerResultCriterion SowLitterCriterion { get; set; }
        
        
        /// <summary>
        /// Utilisé en interne pour forcer la ligne libre en position n° 2
        /// </summary>
        [DataMember(Name = "AC", EmitDefaultValue = false)]
        public int SortFreeLine { get; set; }
        #endregion

        /// <summary>
        ///  Initialisation des propriétés de l'enregistrement
        /// </summary>
        public WorkSheetBreedingCovering()
        {
            // The covering row initialises only SowsGroupIds, its single remark container and the
            // two criteria. Members such as ExpectedBatchCoveringDate are non-nullable DateTime
            // and default to DateTime.MinValue. Because of EmitDefaultValue = false, that default
            // is left out of the message.
            SowsGroupIds = new List<Guid>();
            // Tagged Event / Covering, the same tagging as the covering remarks on the farrowing
            // sheet.
            CoveringRemarkValues = new RemarkValues()
            {
                ConceptKind = RemarkConceptKind.Event,
                SubConceptKind = RemarkSubConceptKind.Covering,
                Values = new List<RemarkValue>()
            };
            // Created here so a row built in code always has both criteria to fill in.
            SowCareerCriterion = new SowCareerResultCriterion();
            // A separate instance from SowCareerCriterion, as on the farrowing sheet.
            SowLitterCriterion = new SowCareerResultCriterion();
        }
    }
}
