using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
  /// <summary>
  /// Type de la période pour les résultats élevage.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Results.CollectivePeriodResults.CollectivePeriodResultKind")]
  public enum CollectivePeriodResultKind
  {
    /// <summary>
    /// Semaine.
    /// </summary>
    [EnumValueDescription("Week", "W")]
    Week = 0,
    /// <summary>
    /// Mois.
    /// </summary>
    [EnumValueDescription("Month", "M")]
    Month = 1,
    /// <summary>
    /// Trimestre.
    /// </summary>
    [EnumValueDescription("Quater", "Q")]
    Quater = 2,
    /// <summary>
    /// Semestre.
    /// </summary>
    [EnumValueDescription("Semester", "S")]
    Semester = 3,
    /// <summary>
    /// Année.
    /// </summary>
    [EnumValueDescription("Year", "Y")]
    Year = 4,
    [EnumValueDescription("UpTo365DaysOld", "U")]
    UpTo365DaysOld = 5
  }
}
