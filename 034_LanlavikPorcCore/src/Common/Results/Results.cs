namespace Lanlavik.Porc.Core.Common.Results
{
    using System;
    /// <summary>
    /// Type des résultats (pour les results du PO).
    /// </summary>
    [Flags]
    public enum ResultKind
    {
        /// <summary>Aucun.</summary>
        None = 0x00,
        /// <summary>Période de reproduction.</summary>
        BreedingCareer = 0x01,
        /// <summary>Période de reproduction + Parité.</summary>
        BreedingCareerParity = 0x02,
        /// <summary>Période.</summary>
        BreedingPeriod = 0x04,
        /// <summary>Titre.</summary>
        Title = 0x08,
        /// <summary>Lot d'animaux permanent.</summary>
        BreedingBatch = 0x10,
        /// <summary>Suivi d'activité.</summary>
        BreedingActivityFollowUp = 0x20,
        /// <summary>Retour activité.</summary>
        BreedingReturnAnalysis = 0x40,
        /// <summary>Tous les résultats de la reproduction.</summary>
        Breeding = BreedingCareer | BreedingCareerParity | BreedingPeriod | Title | BreedingBatch | BreedingActivityFollowUp | BreedingReturnAnalysis,
        /// <summary>Tous.</summary>
        All = Breeding
    }

    /// <summary>
    /// Type de de résultats.
    /// </summary>
    public enum ResultModelKind
    {
        /// <summary>Aucun.</summary>
        None = 0,
        /// <summary>Période.</summary>
        [Data.EnumValueDescription("", "A")]
        BreedingPeriodResult = 1,
        /// <summary>Période de reproduction + Parité.</summary>
        [Data.EnumValueDescription("", "B")]
        BreedingPeriodResultParity = 2,
        /// <summary>Lot d'animaux permanent.</summary>
        [Data.EnumValueDescription("", "C")]
        BreedingBatchResult = 3,
        /// <summary>Ensemble de périodes de reproduction collectives.</summary>
        [Data.EnumValueDescription("", "D")]
        BreedingCollectivePeriodResult = 4
    }

    /// <summary>
    /// Nature de résultat.
    /// </summary>
    public enum ResultNature
    {
        /// <summary>Aucun.</summary>
        [Data.EnumValueDescription("Empty", "0")]
        None = 0,
        /// <summary>Pourcentage.</summary>
        [Data.EnumValueDescription("Percentage", "P")]
        Percentage = 1,
        /// <summary>Mesurable.</summary>
        [Data.EnumValueDescription("Mensurable", "M")]
        Mensurable = 2,
        /// <summary>Nombre entier (mesurable).</summary>
        Integer = Mensurable,
        /// <summary>Nombre décimal (mesurable).</summary>
        Float = Mensurable,
        percent = Percentage,
        Time = 3,
    }
}
