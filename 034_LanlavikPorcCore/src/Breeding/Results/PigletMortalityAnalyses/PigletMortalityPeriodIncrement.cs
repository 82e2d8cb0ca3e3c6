using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses {
  /// <summary>
  /// Durée de la période pour l'analyse de mortalité des porcelets.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Results.PigletMortalityAnalyses.PigletMortalityPeriodIncrement")]
  public enum PigletMortalityPeriodIncrement {
    /// <summary>
    /// Par mois.
    /// </summary>
    [EnumValueDescription("ByMonth", "A")]
    ByMonth = 0,
    /// <summary>
    /// Par semaine.
    /// </summary>
    [EnumValueDescription("ByWeek", "B")]
    ByWeek = 1,
  }
}
