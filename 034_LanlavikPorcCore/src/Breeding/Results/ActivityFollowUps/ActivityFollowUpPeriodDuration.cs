using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps {
  /// <summary>
  /// Durée de la période pour le suivi d'activité.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Results.ActivityFollowUps.ActivityFollowUpPeriodDuration")]
  public enum ActivityFollowUpPeriodDuration {
    /// <summary>
    /// Jours.
    /// </summary>
    [EnumValueDescription("Days", "D")]
    Days = 0,
    /// <summary>
    /// Semaine.
    /// </summary>
    [EnumValueDescription("Weeks", "W")]
    Weeks = 1,
    /// <summary>
    /// Mois.
    /// </summary>
    [EnumValueDescription("Months", "M")]
    Months = 2,
    /// <summary>
    /// Trimestre.
    /// </summary>
    [EnumValueDescription("Trimesters", "T")]
    Trimesters = 3,
    /// <summary>
    /// Années.
    /// </summary>
    [EnumValueDescription("Years", "Y")]
    Years = 4,
    /// <summary>
    /// Personnalisé
    /// </summary>
    [EnumValueDescription("Customized", "C")]
    Customized = 5,
    Day = Days,
    Week = Weeks,
    Month = Months,
    Quarter = Trimesters,
    Year = Years,
    Number = Customized,
    Other = Customized,
  }
}
