using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults
{
  /// <summary>
  /// Type de resultat lot.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Results.BatchResults.BatchResultKind")]

  public enum BatchResultKind
  {
    /// <summary>
    /// Vide
    /// </summary>
    [EnumValueDescription("Empty", 0)]
    None = 0,
    /// <summary>
    /// Période
    /// </summary>
    [EnumValueDescription("Period", 1)]
    Period = 1,
    /// <summary>
    /// Objectif
    /// </summary>
    [EnumValueDescription("Target", 2)]
    Target = 2,
    /// <summary>
    /// Ecart
    /// </summary>
    [EnumValueDescription("DifferenceValue", 3)]
    DifferenceValue = 3,
    /// <summary>
    /// Jauge
    /// </summary>
    [EnumValueDescription("DifferenceGauge", 4)]
    DifferenceGauge = 4,
    Difference = DifferenceValue,
    Gauge = DifferenceGauge,
    // The batch result screen's difference modes: its items compare the mode it gives them with
    // Gauge (percentage against the target, shown as a gauge) and Difference (the value).
    Percentage = DifferenceGauge,
    Total = DifferenceValue,

  }
}
