using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities
{
    /// <summary>
    /// Rapport d'un contrôle d'intégrité de carrière
    /// </summary>
    [DataContract]
    public class CareerIntegrityReport
    {
        /// <summary>
        /// Identifiant de l'élevage
        /// </summary>
        [DataMember]
        public Guid FarmId { get; set; }

        /// <summary>
        /// Identifiant de la bête
        /// </summary>
        [DataMember]
        public Guid BreederId { get; set; }

        /// <summary>
        /// Numéro d'inventaire de la bête
        /// </summary>
        [DataMember]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Identifiant de l'unité de procution concernée par l'évènement
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Numéro de registre au moment de l'évènement
        /// </summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Numéro de boucle au moment de l'évènement
        /// </summary>
        [DataMember]
        public string EarTagNo { get; set; }

        /// <summary>
        /// Parité à la date de l'évènement
        /// </summary>
        [DataMember]
        public int? Parity { get; set; }

        /// <summary>
        /// Le type d'évènement
        /// </summary>
        [DataMember]
        public BreedingEventKind EventKind { get; set; }

        /// <summary>
        /// Date de l'évènement défectueux pour l'écran de l'IHM
        /// </summary>
        [DataMember]
        public DateTime EventDate { get; set; }

        /// <summary>
        /// Bete réformée pour l'écran de l'IHM
        /// </summary>
        [DataMember]
        public bool IsCulled { get; set; }

        /// <summary>
        /// L'évènement courant ou suivant ne respecte pas la bijection
        /// </summary>
        [DataMember]
        public bool IsEventCombinatoricsError { get; set; }

        /// <summary>
        /// La bijection fautive de l'évènement courant ou suivant pour l'écran IHM
        /// </summary>
        [DataMember]
        public string EventCombinatorics { get; set; }

        /// <summary>
        /// Erreur portées chevauchantes, avec essentiellement des chevauchements de MB hors transfert
        /// </summary>
        [DataMember]
        public bool IsOverlapLitters { get; set; }

        /// <summary>
        /// Erreur rangs de portées, pour les MB hors transfert
        /// </summary>
        [DataMember]
        public bool IsHoleInLittersRank { get; set; }

        /// <summary>
        /// Erreur entre deux portées consécutives, pour les MB hors transfert
        /// </summary>
        [DataMember]
        public bool IsGapBetweenTwoConsecutiveLittersError { get; set; }

        /// <summary>
        /// Erreur d'âge min de saisie d'une truie (truie entrée dans plus de 3 semaines avant sa première MB/Aborton)
        /// </summary>
        [DataMember]
        public bool IsEntryAgeMinError { get; set; }

        /// <summary>
        /// Erreur d'âge de première saillie "FirstCoveringAgeError"
        /// </summary>
        [DataMember]
        public bool IsFirstCoveringAgeError { get; set; }

        /// <summary>
        /// Erreur de contrôle de parité
        /// </summary>
        [DataMember]
        public bool IsEventParityControlError { get; set; }

        /// <summary>
        /// Erreur de parité max
        /// </summary>
        [DataMember]
        public bool IsEventParityMaxError { get; set; }

        /// <summary>
        /// Erreur de nombre de chaleurs
        /// </summary>
        [DataMember]
        public bool IsHeatNumberError { get; set; }

        /// <summary>
        /// Erreur de nombre de saillies
        /// </summary>
        [DataMember]
        public bool IsCoveringNumberError { get; set; }

        /// <summary>
        /// Erreur de nombre d'échos
        /// </summary>
        [DataMember]
        public bool IsUltrasonographyNumberError { get; set; }

        /// <summary>
        /// Erreur de deux saillies, deux avorts, ou avort suivis d'une saillie le même jour
        /// </summary>
        [DataMember]
        public bool IsTwoSameEventsOnSameDateError { get; set; }

        /// <summary>
        /// Erreur d'intervalle entre deux saillies
        /// </summary>
        [DataMember]
        public bool IsIntervalCoveringCoveringError { get; set; }

        /// <summary>
        /// Erreur d'intervalle entre une saillie et un echo
        /// </summary>
        [DataMember]
        public bool IsIntervalCoveringUltrasonographyError { get; set; }

        /// <summary>
        /// Erreur d'intervalle entre une saillie et un avortement
        /// </summary>
        [DataMember]
        public bool IsIntervalCoveringAbortionError { get; set; }

        /// <summary>
        /// Erreur d'intervalle entre une saillie et une mise-bas
        /// </summary>
        [DataMember]
        public bool IsIntervalCoveringFarrowingError { get; set; }

        /// <summary>
        /// Erreur d'intervalle de lactation avec durée trop faible
        /// </summary>
        [DataMember]
        public bool IsLactationDurationError { get; set; }

        /// <summary>
        /// Erreur d'intervalle de lactation avec durée trop forte
        /// </summary>
        [DataMember]
        public bool IsLactationBreakingError { get; set; }

        /// <summary>
        /// Erreur dans le bilan des porcelets
        /// </summary>
        [DataMember]
        public bool IsPigletsUnvalidBalance { get; set; }
    }
}
