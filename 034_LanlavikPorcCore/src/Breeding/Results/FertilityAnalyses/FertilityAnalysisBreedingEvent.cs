using System;
using System.Runtime.Serialization;

using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    /// <summary>
    /// Contient les informations relatives à un événement de reproduction lié à une analyse de fécondité
    /// </summary>
    public class FertilityAnalysisBreedingEvent
    {
        /// <summary>
        /// Identifiant de l'unité de production courante
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Identifiant de l'éleveur du contexte
        /// </summary>
        public Guid BreederId { get; set; }

        /// <summary>
        /// Indique si l'événement est réel
        /// </summary>
        public bool IsReal { get; set; }

        /// <summary>
        /// Date de l'événement
        /// </summary>
        public DateTime EventDate { get; set; }

        /// <summary>
        /// Nature de l'événement : standard ou révisé
        /// </summary>
        public BreedingEventKind EventKind { get; set; }

        /// <summary>
        /// Type de l'événement
        /// </summary>
        public BreedingEventNature EventNature { get; set; }

        /// <summary>
        /// Rang de portée
        /// </summary>
        public Int32? EventParity { get; set; }
        
        /// <summary>
        ///  Identifiant du lot
        /// </summary>
        public Guid? BatchId { get; set; }
        
        /// <summary>
        /// Identifiant de l'événement de saillie
        /// </summary>
        public Guid? CoveringEventId { get; set; }

        /// <summary>
        /// Identifie la présence du lien 'saillie' dans un événement 'mise-bas' ou 'avortement' en base ou non.
        /// </summary>
        public Boolean CoveringInUPList { get; set; }

        /// <summary>
        /// Identifiant du type de la saillie
        /// </summary>
        public Guid? CoveringTypeId { get; set; }

        /// <summary>
        /// Moment de la journée
        /// </summary>
        public DayMoment? DayMoment { get; set; }

        /// <summary>
        /// Identifiant de l'opérateur
        /// </summary>
        public Guid? OperatorThirdId { get; set; }

        /// <summary>
        /// Identifiant de la localisation pour la mise-bas
        /// </summary>
        public Guid? LocalizationId { get; set; }

        /// <summary>
        /// Identifiant du premier verrat
        /// </summary>
        public Guid? BoarId1 { get; set; }

        /// <summary>
        /// Identifiant du second verrat
        /// </summary>
        public Guid? BoarId2 { get; set; }

        /// <summary>
        /// Identifiant du troisième verrat
        /// </summary>
        [DataMember]
        public Guid? BoarId3 { get; set; }

        /// <summary>
        /// Identifiant du quatrième verrat
        /// </summary>
        [DataMember]
        public Guid? BoarId4 { get; set; }

        /// <summary>
        /// Nombre de nés vivants
        /// </summary>
        public int? LiveBorn { get; set; }

        /// <summary>
        /// Nombre de nés morts
        /// </summary>
        public int? StillBorn { get; set; }

        /// <summary>
        /// Nombre de momifiés
        /// </summary>
        public int? Mummified { get; set; }

        /// <summary>
        /// Nombre d'adoptés
        /// </summary>
        public Int32? Adopted { get; set; }

        /// <summary>
        /// Nombre de retirés
        /// </summary>
        public int? Removed { get; set; }

        /// <summary>
        /// Nombre de morts
        /// </summary>
        public int? Dead { get; set; }

        /// <summary>
        /// Nombre de sevrés par
        /// </summary>
        public Int32? WeanedBy { get; set; }

        /// <summary>
        /// Diagnostic de gestation
        /// </summary>
        public PregnancyState? Pregnancy { get; set; }
    }
}
