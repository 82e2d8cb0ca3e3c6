using System;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    /// <summary>
    /// Classe contenant les critères élaborés pour une analyse de la fécondité
    /// </summary>
    public class FertilityAnalysisElaboratedCriterion
    {
        /// <summary>
        /// Identifiant de l'unité de production
        /// </summary>
        public Guid? ProductionUnitId { get; set; }

        /// <summary>
        /// Type de comptages.
        /// </summary>
        public FertilityAnalysisCriteriaCountersKind CriteriaCountersKind { get; set; }

        /// <summary>
        /// Identifiant du lot dans lequel il faut récupérer les informations.
        /// </summary>
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Date de début de campagne de saillie.
        /// </summary>
        public DateTime? CoveringStartDate { get; set; }

        /// <summary>
        /// Date de fin de campagne de saillie.
        /// </summary>
        public DateTime? CoveringEndDate { get; set; }

        /// <summary>
        /// Somme des intervalles en jours entre les sevrages et les premières saillies.
        /// </summary>
        public decimal? IntervalWeaningFirstCovering { get; set; }

        /// <summary>
        /// Nombre de saillies.
        /// </summary>
        public int? CoveringNumber { get; set; }

        /// <summary>
        /// Nombre de saillies à 1ère saillie.
        /// </summary>
        public int? Covering1Number { get; set; }

        /// <summary>
        /// Nombre de saillies à 2ème saillie.
        /// </summary>
        public int? Covering2Number { get; set; }

        /// <summary>
        /// Nombre de saillies à 3ème saillie.
        /// </summary>
        public int? Covering3Number { get; set; }

        /// <summary>
        /// Nombre de saillies fécondantes.
        /// </summary>
        public int? FertilizingCoveringNumber { get; set; }

        /// <summary>
        /// Nombre de echographies positives.
        /// </summary>
        public int? PositiveUltrasonographyNumber { get; set; }

        /// <summary>
        /// Nombre de pleines réformées.
        /// </summary>
        public int? PregnantReformedNumber { get; set; }

        /// <summary>
        /// Nombre d'avortements.
        /// </summary>
        public int? AbortionNumber { get; set; }

        /// <summary>
        /// Nombre de mises-bas.
        /// </summary>
        public int? FarrowingNumber { get; set; }

        /// <summary>
        /// Nombre de truies considérées pleines.
        /// </summary>
        public int? SowConsideredPregnantNumber { get; set; }

        /// <summary>
        /// Nombre d'événements de saillie que vide.
        /// </summary>
        public int? NotFertilizingCoveringNumber { get; set; }

        /// <summary>
        /// Nombre de vides réformées.
        /// </summary>
        public int? EmptyReformedNumber { get; set; }

        /// <summary>
        /// Nombre de saillies sur saillies 21.
        /// </summary>
        public int? CoveringOnCovering21Number { get; set; }

        /// <summary>
        /// Nombre de saillies sur saillies 42.
        /// </summary>
        public int? CoveringOnCovering42Number { get; set; }

        /// <summary>
        /// Nombre de saillies sur saillies 64.
        /// </summary>
        public int? CoveringOnCoveringXNumber { get; set; }

        /// <summary>
        /// Nombre de autres motifs de vides.
        /// </summary>
        public int? OtherEmptyReasonNumber { get; set; }

        /// <summary>
        /// Nombre de saillies que ("non saillies qualifantes")
        /// </summary>
        public int? NotQualifiedCoveringNumber { get; set; }

        /// <summary>
        /// Non truies considérées pleines")
        /// </summary>
        public int? SowNotConsideredPregnantNumber { get; set; }

        /// <summary>
        /// Non réformées avec inconnu.
        /// </summary>
        public int? ReformedWithUnknownStatusNumber { get; set; }

        /// <summary>
        /// Taux de fécondité.
        /// </summary>
        public decimal? FertilizingCoveringRate { get; set; }

        /// <summary>
        /// Taux de fécondité 1ère saillie.
        /// </summary>
        public decimal? FertilizingCovering1Rate { get; set; }

        /// <summary>
        /// Taux de fécondité 2ème saillie.
        /// </summary>
        public decimal? FertilizingCovering2Rate { get; set; }

        /// <summary>
        /// Taux de fécondité 3ème saillie.
        /// </summary>
        public decimal? FertilizingCovering3Rate { get; set; }
        
        /// <summary>
        /// Taux de mise-bas.
        /// </summary>
        public decimal? FarrowingRate { get; set; }

        /// <summary>
        /// Nombre de nés totaux par portée.
        /// </summary>
        public decimal? TotalBornByParity { get; set; }

        /// <summary>
        /// Nombre de ssnés morts vivants par portée.
        /// </summary>
        public decimal? StillBornByParity { get; set; }

        /// <summary>
        /// Nombre de nés vivants par portée.
        /// </summary>
        public decimal? LiveBornByParity { get; set; }

        /// <summary>
        /// Taux de mortinatalité.
        /// </summary>
        public decimal? StillBornOnTotalBornRate { get; set; }

        /// <summary>
        /// Nombre de portées avec momifiés.
        /// </summary>
        public int? FarrowingWithMummifiedNumber { get; set; }

        /// <summary>
        /// Nombre de momifiés par portée.
        /// </summary>

        public decimal? MummifiedByParity { get; set; }

        /// <summary>
        /// Nombre d'adoptés.
        /// </summary>
        public int? AdoptedNumber { get; set; }

        /// <summary>
        /// Nombre de retirés.
        /// </summary>
        public int? RemovedNumber { get; set; }

        /// <summary>
        /// Nombre de sevrages.
        /// </summary>
        public int? WeaningNumber { get; set; }

        /// <summary>
        /// Nombre de sevrés vivants par portée.
        /// </summary>
        public decimal? WeanedByByParity { get; set; }

        /// <summary>
        /// Mortalité cause sevrage/nés vivants
        /// </summary>
        public decimal? LossRateOnLiveBorn { get; set; }

        /// <summary>
        /// Mortalité cause sevrage/nés totaux
        /// </summary>
        public decimal? LossRateOnTotalBorn { get; set; }
    }
}
