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
    Day = Customized,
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
    // The filter gives a customized duration, in days, only for this choice.
    CustomizedDays = Customized,
    None = Days,
    /// <summary>
    /// Semaines de campagne (se terminant à la date du dernier sevrage).
    /// </summary>
    [EnumValueDescription("WeeklyCampaign", "A", VisibleInLookup = false)]
    WeeklyCampaign = 6,
    /// <summary>
    /// Semaines calendaires.
    /// </summary>
    [EnumValueDescription("WeeklyGrid", "G", VisibleInLookup = false)]
    WeeklyGrid = 7,
  }
}
