namespace Lanlavik.Porc.Core.Common.Cockpits
{
    #region Using Directives

    using Lanlavik.Data;

    #endregion Using Directives

    /// <summary>
    /// Offered choice period to configure a cockpit.
    /// </summary> 
    public enum CockpitPeriod
    {
        /// <summary>
        /// The last week.
        /// </summary>
        [EnumValueDescription("", 7)]
        LastWeek,

        /// <summary>
        /// The last month (includes the last 28 days).
        /// </summary>
        [EnumValueDescription("", 28)]
        LastMonth,

        /// <summary>
        /// The 3 last monthes (contains the 84 last days).
        /// </summary>
        [EnumValueDescription("", 84)]
        Last3Monthes,

        /// <summary>
        /// The 6 last monthes (contains the 183 last days).
        /// </summary>
        [EnumValueDescription("", 183)]
        Last6Monthes,

        /// <summary>
        /// The last year (contains the 365 last days).
        /// </summary>
        [EnumValueDescription("", 365)]
        LastYear,

        /// <summary>
        /// The 2 last years (contains the 730 last days).
        /// </summary>
        [EnumValueDescription("", 730)]
        Last2Years,
        FourRecentWeeks = LastMonth,
        TwelveRecentWeeks = Last3Monthes,
        SixRecentMonths = Last6Monthes,
        TwelveRecentMonths = LastYear,
        TwentyFourRecentMonths = Last2Years,
        Main = LastWeek,
        // Périodes sous les noms du service du cockpit (par le nombre de points de ses graphes : 4 semaines, 12 semaines, 6, 12 et 24 mois).
        Weekly = LastMonth,
        Monthly = Last3Monthes,
        Quarter = Last6Monthes,
        Semiannual = LastYear,
        Year = Last2Years,
        Period1M = LastMonth,
        Period1W = LastWeek,
        Period1Y = LastYear,
        Period2Y = Last2Years,
        Period3M = Last3Monthes,
        Period6M = Last6Monthes,
        HundredDays = 6,
    }
}
