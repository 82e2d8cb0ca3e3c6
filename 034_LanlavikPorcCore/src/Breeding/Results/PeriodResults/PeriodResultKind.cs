using System;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
  /// <summary>
  /// Type de resultat periode.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Results.PeriodResults.PeriodResultKind")]
  public enum PeriodResultKind
  {
    /// <summary>
    /// Vide
    /// </summary>
    [EnumValueDescription("None", "0")]
    None = 0,
    /// <summary>
    /// Période
    /// </summary>
    [EnumValueDescription("Period", "1")]
    Period = 1,
    /// <summary>
    /// Objectif
    /// </summary>
    [EnumValueDescription("Target", "2")]
    Target = 2,
    /// <summary>
    /// Ecart
    /// </summary>
    [EnumValueDescription("DifferenceValue", "3")]
    DifferenceValue = 3,
    /// <summary>
    /// Jauge
    /// </summary>
    [EnumValueDescription("DifferenceGauge", "4")]
    DifferenceGauge = 4,
    Present = Period,
    Differecence = DifferenceValue,
        Filter = Period,
        MonitoringG3TBreeding = Period,
  }
}
