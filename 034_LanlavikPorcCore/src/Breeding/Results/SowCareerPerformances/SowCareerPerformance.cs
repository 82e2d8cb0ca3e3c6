namespace Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances
{
    using System;
    using System.Runtime.Serialization;
    using Lanlavik.Porc.Core.Common.Remarks;

    /// <summary>
    /// Informations de performances d'une truie.
    /// </summary>
    [DataContract]
    public class SowCareerPerformance
    {
        #region Properties

        /// <summary>
        /// Identifiant de la truie
        /// </summary>
        [DataMember]
        public Guid SowId { get; set; }

        /// <summary>
        /// Identifiant du site de production
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Numéro interne d'enregistrement
        /// </summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>
        /// N° additionnel
        /// </summary>
        [DataMember]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// N° de boucle
        /// </summary>
        [DataMember]
        public string EarTagNo { get; set; }

        #region Filiation
            
        /// <summary>
        /// Identifiant de la race
        /// </summary>
        [DataMember]
        public Guid? BreedId { get; set; }

        /// <summary>
        /// Fournisseur d'origine de la truie
        /// </summary>
        [DataMember]
        public Guid? OriginThirdId { get; set; }

        /// <summary>
        /// Fournisseur de naissance de la truie
        /// </summary>
        [DataMember]
        public Guid? BirthThirdId { get; set; }

        /// <summary>
        /// Date de naissance de la truie
        /// </summary>
        [DataMember]
        public DateTime BirthDate { get; set; }

        #endregion

        #region Dernière parité

        /// <summary>
        /// Date de l'événement de dernière parité
        /// </summary>
        [DataMember]
        public DateTime? LastEventLastParityDate { get; set; }

        /// <summary>
        /// Type de l'évnènement de dernière parité
        /// </summary>
        [DataMember]
        public BreedingEventKind? LastEventLastParityKind { get; set; }

        /// <summary>
        /// Nature de l'évnènement de dernière parité
        /// </summary>
        [DataMember]
        public BreedingEventNature? LastEventLastParityNature { get; set; }

        /// <summary>
        /// Numéro de parité de l'évnènement de dernière parité
        /// </summary>
        [DataMember]
        public int? LastEventLastParityParity { get; set; }

        /// <summary>
        /// Lot de mise-bas de la dernière parité
        /// </summary>
        [DataMember]
        public Guid? LastEventLastParityBatchId { get; set; }

        #endregion

        #region Performances à l'entrée

        /// <summary>
        /// Saillie à l'entrée en lactation
        /// </summary>
        [DataMember]
        public bool HasCovering { get; set; }

        #endregion

        #region Entrée

        /// <summary>
        /// Date d'entrée du cycle
        /// </summary>
        [DataMember]
        public DateTime EntryDate { get; set; }

        /// <summary>
        /// Parité d'entrée du cycle
        /// </summary>
        [DataMember]
        public int EntryParity { get; set; }

        #endregion

        #region Sortie

        /// <summary>
        /// Date de sortie du cycle
        /// </summary>
        [DataMember]
        public DateTime? OutputDate { get; set; }

        /// <summary>
        /// Nature de la sortie du cycle
        /// </summary>
        [DataMember]
        public BreedingEventNature? OutputNature { get; set; }

        /// <summary>
        /// Parité de sortie du cycle
        /// </summary>
        [DataMember]
        public int? OutputParity { get; set; }

        /// <summary>
        /// Mode de départ
        /// </summary>
        [DataMember]
        public LeavingMode? LeavingReason { get; set; }

        /// <summary>
        /// Cause de reforme
        /// </summary>
        [DataMember]
        public Guid? CullingCauseId { get; set; }

        /// <summary>
        /// Reforme
        /// </summary>
        [DataMember]
        public bool? ToCull { get; set; }

        #endregion

        #region Fichier généalogie

        /// <summary>
        /// N° additionnel du père
        /// </summary>
        [DataMember]
        public string FatherAdditionalNo { get; set; }

        /// <summary>
        /// N° additionnel de la mère
        /// </summary>
        [DataMember]
        public string MotherAdditionalNo { get; set; }

        #endregion
        
        /// <summary>
        /// Critère de sélection sur les années des performances d'une truie
        /// </summary>
        public SowCareerResultCriterion CareerCriterion { get; set; }

        #endregion

        #region Commentaires

        /// <summary>
        /// Gets or sets the sow remark values.
        /// </summary>
        [DataMember]
        public RemarkValues SowRemarkValues { get; set; }

        #endregion
    
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SowCareerPerformance"/> class.
        /// </summary>
        public SowCareerPerformance()
        {
            // Remarks are pre-tagged as breeder-level, sow sub-concept, so remark lookups for this
            // row target sows without the caller setting the kinds. The object is a data member,
            // so a deserialized instance gets the sent value rather than these defaults, since the
            // constructor is not run.
            SowRemarkValues = new RemarkValues
            {
                ConceptKind = RemarkConceptKind.Breeder,
                SubConceptKind = RemarkSubConceptKind.Sow
            };
            // CareerCriterion has no DataMember attribute, so it is never serialized. On a
            // deserialized instance the constructor is skipped and this property is null. Only
            // instances built locally get this empty criterion, so code on the receiving side must
            // not assume it is set.
            CareerCriterion = new SowCareerResultCriterion();
        } 

        #endregion
    }
}
