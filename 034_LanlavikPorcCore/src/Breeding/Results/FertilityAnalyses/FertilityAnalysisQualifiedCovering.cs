using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses {
  /// <summary>
  /// Type des saillies qualifiées pour l'analyse de fertilité.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Results.FertilityAnalyses.FertilityAnalysisQualifiedCovering")]
  public enum FertilityAnalysisQualifiedCovering {
    /// <summary>
    /// Toutes les saillies du lot fécondantes par rapport au précédent.
    /// </summary>
    [EnumValueDescription("Fertilizing")]
    Fertilizing = 0,
    /// <summary>
    /// Toutes les saillies du lot non fécondantes par rapport au précédent.
    /// </summary>
    [EnumValueDescription("NotFertilizing")]
    NotFertilizing = 1,
    /// <summary>
    /// Toutes les saillies du lot.
    /// </summary>
    [EnumValueDescription("Unknown")]
    Unknown = 2,
    NotQualified = Unknown,
    Fertilization = Fertilizing,
    Qualified = NotFertilizing,
  }
}
