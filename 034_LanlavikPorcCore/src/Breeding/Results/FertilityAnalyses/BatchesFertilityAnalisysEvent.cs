using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses {
  /// <summary>
  /// Evenements des lots de l'analyse de fertilité.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Results.FertilityAnalyses.BatchesFertilityAnalisysEvent")]
  public enum BatchesFertilityAnalisysEvent {
    /// <summary>
    /// Derniers lots saillis.
    /// </summary>
    [EnumValueDescription("LastCoveredBatches", "A")]
    LastCoveredBatches = 0,
    /// <summary>
    /// Derniers lots sevrés.
    /// </summary>
    [EnumValueDescription("LastWeanedBatches", "B")]
    LastWeanedBatches = 1,
    CoveringDate = LastCoveredBatches,
    WeaningDate = LastWeanedBatches,
  }
}
