using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses {
  /// <summary>
  /// Durée de la période pour l'analyse de fertilité.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Results.FertilityAnalyses.FertilityAnalysisPeriodDuration")]
  public enum FertilityAnalysisPeriodDuration {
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
    DayPeriod = Days,
    Week = Weeks,
    WeekPeriod = Weeks,
    Month = Months,
    MonthPeriod = Months,
    Trimester = Trimesters,
    QuarterPeriod = Trimesters,
    Year = Years,
    YearPeriod = Years,
    Personalized = Customized,
    /// <summary>
    /// Aucune période : période du lot.
    /// </summary>
    [EnumValueDescription("None", "N", VisibleInLookup = false)]
    None = 6,
    /// <summary>
    /// Semaines de campagne (se terminant à la date du dernier sevrage).
    /// </summary>
    [EnumValueDescription("WeeklyCampaign", "A", VisibleInLookup = false)]
    WeeklyCampaign = 7,
    /// <summary>
    /// Semaines calendaires.
    /// </summary>
    [EnumValueDescription("WeeklyGrid", "G", VisibleInLookup = false)]
    WeeklyGrid = 8,
  }
}
