using System;
using System.Runtime.Serialization;

using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    /// <summary>
    /// Cette classe contient les propriétés d'une saillie
    /// </summary>
    [DataContract]
    public class FertilityAnalysisCovering
    {
        /// <summary>
        ///  Identifiant de l'unité de production courante
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Identifiant de la truie.
        /// </summary>
        [DataMember]
        public Guid SowId { get; set; }

        /// <summary>
        /// Numéro d'adhérent de la truie
        /// </summary>
        [DataMember]
        public String RegisterNo { get; set; }

        /// <summary>
        /// Numéro complémentaire de la truie
        /// </summary>
        [DataMember]
        public String AdditionalNo { get; set; }

        /// <summary>
        /// Identifiant de la race
        /// </summary>
        [DataMember]
        public Guid? BreedId { get; set; }

        /// <summary>
        /// Rang de portée
        /// </summary>
        [DataMember]
        public int Parity { get; set; }

        /// <summary>
        /// Identifiant de l'événement de saillie
        /// </summary>
        [DataMember]
        public Guid CoveringId { get; set; }

        /// <summary>
        /// Date de la saillie
        /// </summary>
        [DataMember]
        public DateTime CoveringDate { get; set; }

        /// <summary>
        /// Moment de la journée
        /// </summary>
        [DataMember]
        public DayMoment? DayMoment { get; set; }

        /// <summary>
        /// Numéro de la saillies
        /// </summary>
        [DataMember]
        public Int32 CoveringNo { get; set; }
        
        /// <summary>
        /// Indique si la saillie est qualifiante ou non
        /// </summary>
        [DataMember]
        public bool QualifiedCovering { get; set; }

        /// <summary>
        /// Indique si la saillie est fécondante ou non
        /// </summary>
        [DataMember]
        public bool FertilizingCovering { get; set; }

        /// <summary>
        /// Identifiant du type de la saillie
        /// </summary>
        [DataMember]
        public Guid? CoveringTypeId { get; set; }

        /// <summary>
        /// Identifiant du lot
        /// </summary>
        [DataMember]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Identifiant de la ralation avec le premier verrat
        /// </summary>
        [DataMember]
        public Guid? CoveringBoarId1 { get; set; }

        /// <summary>
        /// Identifiant de la ralation avec le deuxième verrat
        /// </summary>
        [DataMember]
        public Guid? CoveringBoarId2 { get; set; }

        /// <summary>
        /// Identifiant de la ralation avec le troisième verrat
        /// </summary>
        [DataMember]
        public Guid? CoveringBoarId3 { get; set; }

        /// <summary>
        /// Identifiant de la ralation avec le quatrième verrat
        /// </summary>
        [DataMember]
        public Guid? CoveringBoarId4 { get; set; }

        /// <summary>
        /// Identifiant de la localisation pour la saillie
        /// </summary>
        [DataMember]
        public Guid? CoveringLocalizationId { get; set; }

        /// <summary>
        /// Identifiant de l'opérateur
        /// </summary>
        [DataMember]
        public Guid? CoveringOperatorThirdId { get; set; }

        /// <summary>
        /// Remarques
        /// </summary>
        [DataMember]
        public RemarkValues RemarkValues { get; set; }

        /// <summary>
        /// Somme des intervalles en jours entre le dernier sevrage et la première saillie
        /// </summary>
        [DataMember]
        public Int32? IntervalWeaningFirstCovering { get; set; }
    
        /// <summary>
        /// Type de l'événement suivant
        /// </summary>
        [DataMember]
        public BreedingEventKind? NextEventKind { get; set; }

        /// <summary>
        /// Nature de l'événement suivant
        /// </summary>
        [DataMember]
        public BreedingEventNature? NextEventNature { get; set; }

        /// <summary>
        /// Diagnostic de la gestation
        /// </summary>
        [DataMember]
        public PregnancyState? Pregnancy { get; set; }

        /// <summary>
        /// Date de l'événement suivant
        /// </summary>
        [DataMember]
        public DateTime? NextEventDate { get; set; }

        /// <summary>
        /// Nombre de nés totaux (incluant les mortalités de myRPG)
        /// </summary>
        [DataMember]
        public Int32? TotalBornNumber { get; set; }

        /// <summary>
        /// Nombre de nés vivants
        /// </summary>
        [DataMember]
        public Int32? LiveBornNumber { get; set; }

        /// <summary>
        /// Nombre de nés morts
        /// </summary>
        [DataMember]
        public Int32? StillBornNumber { get; set; }

        /// <summary>
        /// Nombre de momifiés
        /// </summary>
        [DataMember]
        public Int32? MummifiedNumber { get; set; }

        /// <summary>
        /// Nombre d'adoptés
        /// </summary>
        [DataMember]
        public Int32? AdoptedNumber { get; set; }

        /// <summary>
        /// Nombre de retirés
        /// </summary>
        [DataMember]
        public Int32? RemovedNumber { get; set; }

        /// <summary>
        /// Nombre de morts
        /// </summary>
        [DataMember]
        public Int32? DeadNumber { get; set; }

        /// <summary>
        /// Nombre de sevrages par
        /// </summary>
        [DataMember]
        public Int32? WeaningWeanedByNumber { get; set; }

        /// <summary>
        /// Taux de perte sur les nés totaux
        /// </summary>
        [DataMember]
        public decimal? LossRateOnTotalBorn { get; set; }

        /// <summary>
        /// Taux de perte sur les nés vivants
        /// </summary>
        [DataMember]
        public decimal? LossRateOnLiveBorn { get; set; }
    }
}
