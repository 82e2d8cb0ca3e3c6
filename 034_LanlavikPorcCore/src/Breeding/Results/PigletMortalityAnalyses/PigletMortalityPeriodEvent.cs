using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses {
  /// <summary>
  /// Evenements d'une période brassée pour l'analyse de mortalité des porcelets.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Results.PigletMortalityAnalyses.PigletMortalityPeriodEvent")]
  public enum PigletMortalityPeriodEvent
  {
    /// <summary>
    /// Mises-bas.
    /// </summary>
    [EnumValueDescription("Farrowing", "A")]
    Farrowing = 0,
    /// <summary>
    /// Sevrages.
    /// </summary>
    [EnumValueDescription("Weaning", "B")]
    Weaning = 1,
    FarrowingDate = Farrowing,
    WeaningDate = Weaning,
    // Cockpit : mortalité des portées nées dans la période.
    InstantDeath = Farrowing,
  }
}
