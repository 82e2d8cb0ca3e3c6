namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
  /// <summary>
  /// Analyse des temps de retours type lot/classe/parité
  /// </summary>
  public enum ClassPreferenceReturnAnalysis
  {
    /// <summary>
    /// Parité + Retour
    /// </summary>
    [Lanlavik.Data.EnumValueDescription(null, "A")]    
    Parity,
    /// <summary>
    /// Intervalle Saillie/Saillie + Retour
    /// </summary>
    [Lanlavik.Data.EnumValueDescription(null, "B")]
    IntervalCoveringOnCovering,
    /// <summary>
    /// Intervalle Sevrage/1ère saillie + Retour
    /// </summary>
    [Lanlavik.Data.EnumValueDescription(null, "C")]
    IntervalWeaningFirstCovering,
  }
}
