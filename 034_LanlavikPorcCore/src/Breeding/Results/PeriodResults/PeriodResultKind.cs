/*
 * Serializable enum of period result kinds. Members 0 to 16 each carry a description attribute
 * whose name key equals the member name and whose code is the value as text, for example Without =
 * 16 has code "16". The last members are aliases that add no value.
 */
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
    /// <summary>
    /// Values 5 to 16 follow on with no gap, keeping each code in step with its number.
    /// </summary>
    [EnumValueDescription("WeaningAndPigs", "5")]
    WeaningAndPigs = 5,
    [EnumValueDescription("Litter", "6")]
    Litter = 6,
    [EnumValueDescription("Bench", "7")]
    Bench = 7,
    [EnumValueDescription("Consumption", "8")]
    Consumption = 8,
    [EnumValueDescription("ZootechnicalCriterion", "9")]
    ZootechnicalCriterion = 9,
    [EnumValueDescription("DifferenceOnTarget", "10")]
    DifferenceOnTarget = 10,
    [EnumValueDescription("DifferenceOnPeriod", "11")]
    DifferenceOnPeriod = 11,
    [EnumValueDescription("PeriodResult", "12")]
    PeriodResult = 12,
    [EnumValueDescription("Preferences", "13")]
    Preferences = 13,
    [EnumValueDescription("DifferentialPerRefRes", "14")]
    DifferentialPerRefRes = 14,
    [EnumValueDescription("DifferentialPerRefTarg", "15")]
    DifferentialPerRefTarg = 15,
    [EnumValueDescription("Without", "16")]
    Without = 16,
    // the period column's header shows the period's dates (PeriodResultEntityView.ColumnHeader)
    CurrentPeriod = Period,
    /// <summary>
    /// Present, Filter and MonitoringG3TBreeding equal Period (1), and Differecence equals
    /// DifferenceValue (3). None of them has a description attribute, and each compares equal to
    /// the kind it aliases.
    /// </summary>
    Present = Period,
    Differecence = DifferenceValue,
        Filter = Period,
        MonitoringG3TBreeding = Period,
  }
}
