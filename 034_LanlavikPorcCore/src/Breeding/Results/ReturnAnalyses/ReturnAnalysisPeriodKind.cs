namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
  /// <summary>
  /// Par quel type de periode l'utilisateur filtre
  /// </summary>
  [Lanlavik.Data.EnumDescription("Core.Breeding.Results.ReturnAnalyses.FilterPeriodReturnAnalysis")]
  public enum ReturnAnalysisPeriodKind
  {
    /// <summary>
    /// Semaine/année de saillie
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("Covering", "0")]
    Covering,
    /// <summary>
    /// Semaine/année de retour            
    /// </summary>
    [Lanlavik.Data.EnumValueDescription("Return", "1")]
    Return,
    ByElevageByDate = Covering,
    ByBreedEvent = Return,
  }
}
