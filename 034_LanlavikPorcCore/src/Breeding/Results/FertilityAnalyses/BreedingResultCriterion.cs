using Lanlavik.Porc.Core.Common.Results;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses {
  /// <summary>
  /// Critères de l'analyse de fertilité portés par les séries des graphiques (valeurs des lignes <see cref="Result"/> de la grille).
  /// </summary>
  public enum BreedingResultCriterion {
    /// <summary>
    /// Taux de fertilité : taux de réussite à la saillie (série 1).
    /// </summary>
    SowAnimalNumberLactationWeaning = Result.FertilityAnalysisFertilizingCoveringRate,
    /// <summary>
    /// Taux de fertilité : taux de mise-bas (série 2).
    /// </summary>
    GiltAnimalNumberLactationWeaning = Result.FertilityAnalysisFarrowingRate,
    /// <summary>
    /// Suite des saillies non fécondantes : réformes pour échographie vide (série 1).
    /// </summary>
    SowAnimalNumberNotFertilizingCoveringNextEvent = Result.FertilityAnalysisEmptyReformedNumber,
    /// <summary>
    /// Suite des saillies non fécondantes : retours réguliers de 21 jours (série 2).
    /// </summary>
    GiltAnimalNumberNotFertilizingCoveringNextEvent = Result.FertilityAnalysisCoveringOnCovering21Number,
    /// <summary>
    /// Suite des saillies non fécondantes : retours réguliers de 42 jours (série 3).
    /// </summary>
    SowFertilityRate = Result.FertilityAnalysisCoveringOnCovering42Number,
    /// <summary>
    /// Suite des saillies non fécondantes : autres raisons (série 4).
    /// </summary>
    GiltFertilityRate = Result.FertilityAnalysisCoveringOnCoveringXNumber,
    /// <summary>
    /// Nombre de saillies 1 (série 1).
    /// </summary>
    MeanCoverNumber = Result.FertilityAnalysisCovering1Number,
    /// <summary>
    /// Nombre de saillies 2 (série 2).
    /// </summary>
    MeanGiltCoverNumber = Result.FertilityAnalysisCovering2Number,
    /// <summary>
    /// Nombre de saillies 3 (série 3).
    /// </summary>
    MeanSowOrGiltCoverNumber = Result.FertilityAnalysisCovering3Number,
    /// <summary>
    /// Performances des saillies : taux de réussite en 1 saillie (série 1).
    /// </summary>
    MeanSowNumberCoverData = Result.FertilityAnalysisFertilizingCovering1Rate,
    /// <summary>
    /// Performances des saillies : taux de réussite en 2 saillies (série 2).
    /// </summary>
    MeanEmensingSowNumber = Result.FertilityAnalysisFertilizingCovering2Rate,
    /// <summary>
    /// Performances des saillies : taux de réussite en 3 saillies (série 3).
    /// </summary>
    AverageGestationLength = Result.FertilityAnalysisFertilizingCovering3Rate,
  }
}
