namespace Lanlavik.Porc.Core.Common.Cockpits
{
    /// <summary>
    ///     Enumeration of known chart identifier.
    /// </summary>
    public enum CockpitChartId
    {
        /// <summary>
        ///     None.
        /// </summary>
        None = 0,

        /// <summary>
        ///     Inventaire des effectifs.
        /// </summary>
        LivestockInventory = 1,

        /// <summary>
        ///     Motifs de déclassement.
        /// </summary>
        CullingCauses = 10,

        /// <summary>
        ///     Mortalités par âges des porcelets.
        /// </summary>
        PigletMortalities = 20,

        /// <summary>
        ///     Activité de suivi des saillies.
        /// </summary>
        ActivityFollowUpCoverings = 30,

        /// <summary>
        ///     Activité de suivi des nés.
        /// </summary>
        ActivityFollowUpBorn = 31,

        /// <summary>
        ///     Activité de suivi des pertes.
        /// </summary>
        ActivityFollowUpLoss = 32,

        /// <summary>
        ///     Activité de suivi des sevrés.
        /// </summary>
        ActivityFollowUpWeaned = 33,

        /// <summary>
        ///     Suivi des lots en nombre et en pourcentage.
        /// </summary>
        BatchesFollowUpNumbersAndRates = 50,

        /// <summary>
        ///     Suivi des lots de nés et sevrés.
        /// </summary>
        BatchesFollowUpBornAndWeaned = 51,

        /// <summary>
        ///     Suivi des lots de pertes par taux.
        /// </summary>
        BatchesFollowUpLossRate = 52,

        /// <summary>
        ///     Suivi des lots de sevrés.
        /// </summary>
        BatchesFollowUpWeanedNumber = 53,

        /// <summary>
        ///     Nombre de sevrés / truie productive / an.
        /// </summary>
        PeriodNumberWeanedByPerProductiveSowPerYear = 101,

        /// <summary>
        ///     Taux de fécondation.
        /// </summary>
        PeriodFertilizingCoveringRate = 102,

        /// <summary>
        ///     Nombre de nés vifs / mise-bas.
        /// </summary>
        PeriodNumberLiveBornPerFarrowing = 103,

        /// <summary>
        ///     Pourcentage de pertes sur nés vifs.
        /// </summary>
        PeriodLossPercentageOnLiveBorn = 104,

        /// <summary>
        ///     Nombre total de sevrés / sevrage.
        /// </summary>
        PeriodNumberTotalWeanedByPerWeaning = 105
    }
}
