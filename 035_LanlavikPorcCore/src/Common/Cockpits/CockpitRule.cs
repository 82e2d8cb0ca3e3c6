namespace Lanlavik.Porc.Core.Common.Cockpits
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Common.Results;

    /// <summary>
    /// Defines a rule of cockpit.
    /// </summary>
    public static class CockpitRule
    {
        /// <summary>
        /// Permet de récupérer la date de fin de période (main) en fonction du dernière date d'événement d'élevage.
        /// </summary>
        /// <param name="period">La période sélectionnée.</param>
        /// <param name="lastBreedingEventDate">La dernière date d'événement d'élevage.</param>
        /// <param name="countryCode">Code pays.</param>
        /// <returns>La date de fin de la période.</returns>
        public static DateTime GetPeriodDateEnd(CockpitPeriod period, DateTime lastBreedingEventDate, string countryCode)
        {
            DateTime dateEnd;

            switch (period)
            {
                case CockpitPeriod.FourRecentWeeks:
                case CockpitPeriod.TwelveRecentWeeks:
                    // Si la période est de quatre ou douze semaines, la date de fin est la fin de la semaine en cours.
                    dateEnd = PODateHelper.GetLastDayOfWeek(lastBreedingEventDate, countryCode);
                    break;
                case CockpitPeriod.SixRecentMonths:
                case CockpitPeriod.TwelveRecentMonths:
                case CockpitPeriod.TwentyFourRecentMonths:
                    // Si la période est de 6, 12 ou 24 mois, la date de fin est la fin du mois en cours.
                    dateEnd = PODateHelper.GetLastDayOfMonth(lastBreedingEventDate);
                    break;
                default:
                    // Dans les autres cas, la date de fin est le dernier événement d'élevage.
                    dateEnd = lastBreedingEventDate;
                    break;
            }

            return dateEnd;
        }

        /// <summary>
        /// Permet de récupérer la date de début de période (main) en fonction du dernière date d'événement d'élevage.
        /// </summary>
        /// <param name="period">La période sélectionnée.</param>
        /// <param name="lastBreedingEventDate">La dernière date d'événement d'élevage.</param>
        /// <param name="countryCode">Code pays.</param>
        /// <returns>La date de début de la période.</returns>
        public static DateTime GetPeriodDateStart(CockpitPeriod period, DateTime lastBreedingEventDate, string countryCode)
        {
            DateTime periodEnd = CockpitRule.GetPeriodDateEnd(period, lastBreedingEventDate, countryCode);
            return CockpitRule.GetPeriodDateStart(period, periodEnd);
        }

        /// <summary>
        /// Permet de récupérer la date de début de période en fonction de la date de fin de période.
        /// </summary>
        /// <param name="period">Sélecteur de période.</param>
        /// <param name="periodDateEnd">La date de fin de période.</param>
        /// <returns>La date de début de période.</returns>
        public static DateTime GetPeriodDateStart(CockpitPeriod period, DateTime periodDateEnd)
        {
            DateTime dateStart;

            switch (period)
            {
                case CockpitPeriod.FourRecentWeeks:
                    // The start is 27 days before the end, so four 7-day weeks are counted
                    // inclusively. Likewise 83 days gives twelve weeks, and the default 6 days
                    // gives one week.
                    dateStart = periodDateEnd.AddDays(-27);
                    break;
                case CockpitPeriod.TwelveRecentWeeks:
                    dateStart = periodDateEnd.AddDays(-83);
                    break;
                case CockpitPeriod.SixRecentMonths:
                    // The start is the first day of the month five months earlier, so the period
                    // covers six whole calendar months including the month of periodDateEnd.
                    dateStart = new DateTime(periodDateEnd.Year, periodDateEnd.Month, 1).AddMonths(-5);
                    break;
                case CockpitPeriod.TwelveRecentMonths:
                    // The day after the end, moved back one year, gives twelve whole months when
                    // the end is a month's last day, for example 31 Mar 2023 gives 1 Apr 2022.
                    dateStart = periodDateEnd.AddDays(1).AddYears(-1);
                    break;
                case CockpitPeriod.TwentyFourRecentMonths:
                    dateStart = periodDateEnd.AddDays(1).AddYears(-2);
                    break;
                default:
                    dateStart = periodDateEnd.AddDays(-6);
                    break;
            }

            return dateStart;
        }

        /// <summary>
        /// Permet de récupérer la valeur du pourcentage d'un critère en fonction de la valeur moyenne d'une période, la valeur de consigne et
        /// de l'écart type.
        /// </summary>
        /// <param name="periodAverageValue">La valeur moyenne.</param>
        /// <param name="targetValue">La valeur de consigne.</param>
        /// <param name="standardDeviation">L'écart type.</param>
        /// <returns>La valeur du pourcentage si on a tout les données requises (non null), sinon renvoi null.</returns>
        public static decimal? GetCriterionPercentage(decimal? periodAverageValue, decimal? targetValue, decimal? standardDeviation)
        {
            // On peut calculer l'évaluation si on a tous les paramètres nécessaires.
            if (periodAverageValue.HasValue && targetValue.HasValue && standardDeviation.HasValue)
            {
                // borne inférieure.
                decimal lowerValue = targetValue.Value - 1.28m * standardDeviation.Value;

                // borne supérieure.
                decimal upperValue = targetValue.Value + 1.28m * standardDeviation.Value;

                // pourcentage.
                decimal percentage = (periodAverageValue.Value - lowerValue) / (upperValue - lowerValue) * 100;

                // Results are clamped to 0 to 100. A standard deviation of 0 makes the band width
                // zero, and the division throws DivideByZeroException.
                return percentage <= 0 ? 0 : (percentage >= 100 ? 100 : percentage);
            }

            return null;
        }

        /// <summary>
        /// Permet de récupérer l'évaluation d'un critère en fonction de la valeur moyenne d'une période en fonction de la valeur de consigne et
        /// de l'écart type.
        /// </summary>
        /// <param name="periodAverageValue">La valeur moyenne.</param>
        /// <param name="targetValue">La valeur de consigne.</param>
        /// <param name="standardDeviation">L'écart type.</param>
        /// <param name="standardDeviationDirection">Le sens de l'écart type.</param>
        /// <returns>La valeur de l'évaluation (aucune évaluation si il manque une des données requises).</returns>
        public static CockpitCriterionEvaluation GetCriterionEvaluation(decimal? periodAverageValue, decimal? targetValue, decimal? standardDeviation, int? standardDeviationDirection)
        {
            const int higherBound = 75;
            const int middleBound = 50;
            const int lowerBound = 25;

            CockpitCriterionEvaluation criterionEvaluation = CockpitCriterionEvaluation.NoEvaluation;

            decimal? percentage = CockpitRule.GetCriterionPercentage(periodAverageValue, targetValue, standardDeviation);

            if (percentage.HasValue)
            {
                // A negative direction means higher is better, so a high percentage rates well. A
                // null or non-negative direction uses the inverted scale, where a low percentage
                // rates well. The bounds are strict, so exactly 75 gives Moyen here and exactly 25
                // gives Moyen on the inverted scale.
                if (standardDeviationDirection < 0)
                {
                    if (percentage > higherBound)
                    {
                        criterionEvaluation = CockpitCriterionEvaluation.GoodEvaluation;
                    }
                    else if (percentage > middleBound)
                    {
                        criterionEvaluation = CockpitCriterionEvaluation.MoyenEvaluation;
                    }
                    else
                    {
                        criterionEvaluation = CockpitCriterionEvaluation.BadEvaluation;
                    }
                }
                else
                {
                    if (percentage < lowerBound)
                    {
                        criterionEvaluation = CockpitCriterionEvaluation.GoodEvaluation;
                    }
                    else if (percentage < middleBound)
                    {
                        criterionEvaluation = CockpitCriterionEvaluation.MoyenEvaluation;
                    }
                    else
                    {
                        criterionEvaluation = CockpitCriterionEvaluation.BadEvaluation;
                    }
                }
            }

            return criterionEvaluation;
        }

        /// <summary>
        /// Permet de récupérer la valeur de la tendance d'un critère en fonction de la valeur moyenne d'une période, la dernière valeur d'une séquence,
        /// la valeur de consigne et l'écart type.
        /// </summary>
        /// <param name="period">Sélecteur de période.</param>
        /// <param name="periodAverageValue">La valeur moyenne.</param>
        /// <param name="lastSequenceValue">La dernière valeur de la séquence.</param>
        /// <param name="standardDeviation">L'écart type.</param>
        /// <param name="standardDeviationDirection">Le sens de l'écart type.</param>
        /// <returns>La valeur de la tendance (0 si il n'y a pas de valeur moyenne ou pas de dernière valeur de séquence).</returns>
        public static int GetCriterionTrend(CockpitPeriod period, decimal? periodAverageValue, decimal? lastSequenceValue, decimal? standardDeviation, int? standardDeviationDirection)
        {
            // The Main period never has a trend. A missing average, last value or direction also
            // gives 0, the same as a stable trend.
            if (period != CockpitPeriod.Main && periodAverageValue.HasValue && lastSequenceValue.HasValue && standardDeviationDirection.HasValue)
            {
                decimal diffAverageLastSequenceValue = lastSequenceValue.Value - periodAverageValue.Value;

                // If standardDeviation is null, the lifted products are null and both comparisons
                // are false, so any difference, including zero, falls through to a nonzero trend.
                // With deviation 10, differences from -1 to 1 inclusive count as stable.
                if (diffAverageLastSequenceValue >= ((-0.1m) * standardDeviation) && diffAverageLastSequenceValue <= ((0.1m) * standardDeviation))
                {
                    return 0;
                }
                else
                {
                    // A rise returns the direction as given and a fall returns its negation, so
                    // the sign shows whether the change is favourable, not which way the value
                    // moved.
                    if (lastSequenceValue > periodAverageValue)
                    {
                        return standardDeviationDirection.Value;
                    }

                    return standardDeviationDirection.Value * -1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Recupere les sous périodes de l'analyse.
        /// </summary>
        /// <param name="globalPeriodDateStart">La date de début de la période.</param>
        /// <param name="globalPeriodDateEnd">La date de fin de la période.</param>
        /// <param name="period">Le type de période de l'analyse.</param>
        /// <returns>Le dictionnaire de dates correspondant aux périodes de l'analyse.</returns>
        public static Dictionary<DateTime?, DateTime?> GetSubPeriods(DateTime globalPeriodDateStart, DateTime globalPeriodDateEnd, CockpitPeriod period)
        {
            Dictionary<DateTime?, DateTime?> periods = new Dictionary<DateTime?, DateTime?>();

            switch (period)
            {
                case CockpitPeriod.FourRecentWeeks:
                case CockpitPeriod.TwelveRecentWeeks:
                    // Les sous périodes correspondent aux semaines de la période globale.
                    for (var periodDate = globalPeriodDateStart; periodDate.IsLessThanOrEqualTo(globalPeriodDateEnd); periodDate = periodDate.AddDays(7))
                    {
                        // Each start date is unique, so Add never throws on a duplicate key. If
                        // the start is after the end, the dictionary is empty.
                        periods.Add(periodDate, periodDate.AddDays(6));
                    }

                    break;
                case CockpitPeriod.SixRecentMonths:
                case CockpitPeriod.TwelveRecentMonths:
                case CockpitPeriod.TwentyFourRecentMonths:
                    // Les sous périodes correspondent aux mois de la période globale.
                    for (var periodDate = globalPeriodDateStart; periodDate.IsLessThanOrEqualTo(globalPeriodDateEnd); periodDate = periodDate.AddMonths(1))
                    {
                        // The sub-period end is one day before the next step, so it matches the
                        // month end only when the global start is the first of a month. The steps
                        // are taken from each previous date, so a start on day 31 shifts to day 30
                        // or 28 in shorter months and stays there.
                        periods.Add(periodDate, periodDate.AddMonths(1).AddDays(-1));
                    }

                    break;
                default:
                    // Les sous périodes correspondent aux jours de la période globale.
                    for (var periodDate = globalPeriodDateStart; periodDate.IsLessThanOrEqualTo(globalPeriodDateEnd); periodDate = periodDate.AddDays(1))
                    {
                        periods.Add(periodDate, periodDate);
                    }

                    break;
            }

            return periods;
        }

        /// <summary>
        /// Permet de récupérer la date de début de période sur laquelle se fera le calcul de la tendance en fonction de la date de fin de chaque tendance.
        /// </summary>
        /// <param name="trendPeriodDateEnd">La date de fin de période.</param>
        /// <param name="period">Sélecteur de tendance.</param>
        /// <returns>La date de début de période.</returns>
        public static DateTime GetTrendPeriodDateStart(DateTime trendPeriodDateEnd, CockpitPeriod period)
        {
            DateTime dateStart;

            switch (period)
            {
                case CockpitPeriod.FourRecentWeeks:
                    // dans le cas où la tendance sera calculée sur une semaine (7 jours avant la date de période de tendance (inclus)).
                    dateStart = trendPeriodDateEnd.AddDays(-6);
                    break;
                case CockpitPeriod.TwelveRecentWeeks:
                    // dans le cas où la tendance sera calculée sur 4 semaines(28 jours avant la date de période de tendance (inclus)).
                    dateStart = trendPeriodDateEnd.AddDays(-27);
                    break;
                case CockpitPeriod.SixRecentMonths:
                    // dans le cas où la tendance sera calculée sur un mois (un mois avant la date de période de tendance (inclus)).
                    dateStart = trendPeriodDateEnd.AddDays(1).AddMonths(-1);
                    break;
                case CockpitPeriod.TwelveRecentMonths:
                    // dans le cas où la tendance sera calculée sur trois mois (trois mois avant la date de période de tendance (inclus)).
                    dateStart = trendPeriodDateEnd.AddDays(1).AddMonths(-3);
                    break;
                case CockpitPeriod.TwentyFourRecentMonths:
                    // dans le cas où la tendance sera calculée sur six mois (six mois avant la date de période de tendance (inclus)).
                    dateStart = trendPeriodDateEnd.AddDays(1).AddMonths(-6);
                    break;
                default:
                    // For other periods, such as Main, the trend window is the single end day.
                    dateStart = trendPeriodDateEnd;
                    break;
            }

            return dateStart;
        }

        /// <summary>
        /// Permet de récupérer les données du dashboard pour un lot de semaines.
        /// </summary>
        /// <param name="period">La période (de référence) du lot de semaines.</param>
        /// <param name="duration">La durée de chaque semaine du lot.</param>
        /// <param name="lastCoveringDate">La date de dernière saillie.</param>
        /// <param name="countryCode">Code pays.</param>
        /// <returns>La période correspondante pour le lot de semaines donné.</returns>
        public static Dictionary<DateTime?, DateTime?> GetCoveringGroupsPeriods(CockpitPeriod period, int duration, DateTime lastCoveringDate, string countryCode)
        {
            Dictionary<DateTime?, DateTime?> periodsGranularity = new Dictionary<DateTime?, DateTime?>();
            int nbPeriodGranularity = 0;
            switch (period)
            {
                case CockpitPeriod.TwentyFourRecentMonths:
                    nbPeriodGranularity = 104;
                    break;
                case CockpitPeriod.TwelveRecentMonths:
                    nbPeriodGranularity = 52;
                    break;
                case CockpitPeriod.SixRecentMonths:
                    nbPeriodGranularity = 26;
                    break;
                case CockpitPeriod.TwelveRecentWeeks:
                    nbPeriodGranularity = 12;
                    break;
                case CockpitPeriod.FourRecentWeeks:
                    nbPeriodGranularity = 4;
                    break;
                default:
                    nbPeriodGranularity = 1;
                    break;
            }

            // Integer division drops any weeks that do not fill a whole group, for example 26
            // weeks with duration 4 gives 6 groups. A duration larger than the week count gives no
            // groups, and a duration of 0 throws DivideByZeroException.
            int nbPeriodDuration = nbPeriodGranularity / duration;

            // Groups are anchored on the end of the covering week, not on the covering date
            // itself, so every group is made of whole weeks.
            lastCoveringDate = PODateHelper.GetLastDayOfWeek(lastCoveringDate, countryCode);
            for (int iPeriod = 0; iPeriod < nbPeriodDuration; iPeriod++)
            {
                // Each group spans duration weeks ending on a week end, oldest first, and the last
                // group ends exactly on the end of the week of lastCoveringDate. With 12 weeks and
                // duration 4, there are 3 groups, the first one starting 83 days before that week
                // end.
                periodsGranularity.Add(lastCoveringDate.AddDays(((nbPeriodDuration - iPeriod) * (-duration * 7)) + 1), lastCoveringDate.AddDays(((nbPeriodDuration - 1 - iPeriod) * (-duration * 7))));
            }

            return periodsGranularity;
        }

        /// <summary>
        /// Récupère la chaine de caractères d'un label de l'axe des abscisses d'un graphique du cockpit.
        /// </summary>
        /// <param name="periodDateStart">Date de début d'une période.</param>
        /// <param name="period">Sélecteur de période.</param>
        /// <param name="countryCode">Code pays.</param>
        /// <returns>La chaine de caractères du label.</returns>
        public static string GetChartAxisXLabel(DateTime periodDateStart, CockpitPeriod period, string countryCode)
        {
            var labelAxisX = string.Empty;

            switch (period)
            {
                case CockpitPeriod.FourRecentWeeks:
                case CockpitPeriod.TwelveRecentWeeks:
                    string weekNumber = PODateHelper.GetWeekNumber(periodDateStart, countryCode);
                    // The week number string is expected to hold the two-digit week at positions 4
                    // and 5. A shorter string makes Substring throw ArgumentOutOfRangeException.
                    labelAxisX = ApplicationResources.Instance.GetString("Core.Common.Messages.WeekNumber", weekNumber.Substring(4, 2));
                    break;
                case CockpitPeriod.SixRecentMonths:
                case CockpitPeriod.TwelveRecentMonths:
                case CockpitPeriod.TwentyFourRecentMonths:
                    // The month names and separators follow the current culture, so labels change
                    // with the user's locale.
                    labelAxisX = periodDateStart.ToString("MMM-yy", System.Globalization.CultureInfo.CurrentCulture);
                    break;
                default:
                    labelAxisX = periodDateStart.ToString("dd/MM/yy", System.Globalization.CultureInfo.CurrentCulture);
                    break;
            }

            return labelAxisX;
        }

        /// <summary>
        /// Récupère la chaine de caractères du titre de l'axe des abscisses d'un graphique du cockpit.
        /// </summary>
        /// <param name="period">Sélecteur de période.</param>
        /// <param name="isBatchManagment">La gestion du cockpit est sur la base des bandes.</param>
        /// <returns>La chaine de caractères.</returns>
        public static string GetChartAxisXTitle(CockpitPeriod period, bool isBatchManagment)
        {
            var titleAxisX = string.Empty;

            switch (period)
            {
                case CockpitPeriod.FourRecentWeeks:
                case CockpitPeriod.TwelveRecentWeeks:
                    if (isBatchManagment)
                    {
                        titleAxisX = ApplicationResources.Instance.GetString("Core.Common.Messages.BatchLabel");
                    }
                    else
                    {
                        titleAxisX = ApplicationResources.Instance.GetString("Core.Common.Messages.WeekLabel");
                    }

                    break;
                case CockpitPeriod.SixRecentMonths:
                case CockpitPeriod.TwelveRecentMonths:
                case CockpitPeriod.TwentyFourRecentMonths:
                    titleAxisX = ApplicationResources.Instance.GetString("Core.Common.Messages.MonthLabel");
                    break;
                default:
                    titleAxisX = ApplicationResources.Instance.GetString("Core.Common.Messages.DayLabel");
                    break;
            }

            return titleAxisX;
        }

        /// <summary>
        /// Récupère la valeur minimale de l'axe des ordonéees d'un graphique du cockpit.
        /// </summary>
        /// <param name="chartValues">Liste des valeurs du graphe.</param>
        /// <param name="nature">Nature du résultat.</param>
        /// <param name="isBetterIfLower">Est à minimiser.</param>
        /// <returns>Valeur minimale de l'axe si elle existe, sinon vaut null.</returns>
        public static int? GetChartAxisYMinimum(List<CockpitChartValue> chartValues, ResultNature nature, bool isBetterIfLower)
        {
            if (chartValues == null)
            {
                throw new ArgumentNullException("chartValues");
            }

            int? minimumValue = null;

            // Mensurable results that are better when lower are pinned to a floor of 0, and the
            // chart values are not scanned.
            if (nature == ResultNature.Mensurable && isBetterIfLower)
            {
                minimumValue = 0;
            }
            else
            {
                foreach (var chartValue in chartValues)
                {
                    if (chartValue.YValue != null && chartValue.YValue is decimal?)
                    {
                        decimal? currentValue = (decimal?)chartValue.YValue;

                        // Si aucune valeur n'a été trouvée ou si la valeur courante est inférieure à la valeur minimale trouvée jusqu'à maintenant.
                        if (!minimumValue.HasValue || minimumValue.Value > currentValue.Value)
                        {
                            // The running minimum is compared as an already floored integer
                            // against the raw decimal, so a later value can replace it only when
                            // it is strictly lower than that integer. With 7.4 then 7.2, the
                            // minimum stays 7 because 7 is not greater than 7.2.
                            minimumValue = (int)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, currentValue.Value, 0);
                        }
                    }
                }

                if (nature == ResultNature.Mensurable)
                {
                    // When no decimal value was found, minimumValue is still null, every lifted
                    // comparison here is false, and null is returned. A negative floor gives a
                    // negative remainder in C#, so -13 fails this test and stays -13 rather than
                    // becoming -20.
                    if (minimumValue % 10 > 0)
                    {
                        minimumValue = (minimumValue / 10) * 10;
                    }
                }
                else
                {
                    // For non-mensurable results the floor is made even, for example 7 becomes 6.
                    // A negative odd value has remainder -1, so -7 is left unchanged.
                    if (minimumValue % 2 == 1)
                    {
                        minimumValue = minimumValue - 1;
                    }
                }
            }

            return minimumValue;
        }

        /// <summary>
        /// Récupère la valeur maximale de l'axe des ordonéees d'un graphique du cockpit.
        /// </summary>
        /// <param name="chartValues">Liste des valeurs du graphe.</param>
        /// <param name="nature">Nature du résultat.</param>
        /// <param name="isBetterIfLower">Est à minimiser.</param>
        /// <returns>Valeur maximale de l'axe si elle existe, sinon vaut null.</returns>
        public static int? GetChartAxisYMaximum(List<CockpitChartValue> chartValues, ResultNature nature, bool isBetterIfLower)
        {
            if (chartValues == null)
            {
                throw new ArgumentNullException("chartValues");
            }

            int? maximumValue = null;

            // Mensurable results that are better when higher are pinned to a ceiling of 100, and
            // the chart values are not scanned.
            if (nature == ResultNature.Mensurable && !isBetterIfLower)
            {
                maximumValue = 100;
            }
            else
            {
                foreach (var chartValue in chartValues)
                {
                    if (chartValue.YValue != null && chartValue.YValue is decimal?)
                    {
                        decimal? currentValue = (decimal?)chartValue.YValue;

                        // Si aucune valeur n'a été trouvée ou si la valeur courante est supérieure à la valeur maximale trouvée jusqu'à maintenant.
                        if (!maximumValue.HasValue || maximumValue.Value < currentValue.Value)
                        {
                            // The running maximum is compared as an already ceiled integer against
                            // the raw decimal, so a later value can replace it only when it
                            // exceeds that integer. With 7.2 then 7.8, the maximum stays 8 because
                            // 8 is not less than 7.8.
                            maximumValue = (int)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, currentValue.Value, 0);
                        }
                    }
                }

                if (nature == ResultNature.Mensurable)
                {
                    // When no decimal value was found, maximumValue is still null and null is
                    // returned. A negative ceiling gives a negative remainder, so -13 stays -13,
                    // while 43 becomes 50 and 40 stays 40.
                    if (maximumValue % 10 > 0)
                    {
                        maximumValue = ((maximumValue / 10) + 1) * 10;
                    }
                }
                else
                {
                    // For non-mensurable results the ceiling is made even, for example 7 becomes
                    // 8. A negative odd value has remainder -1, so -7 is left unchanged.
                    if (maximumValue % 2 == 1)
                    {
                        maximumValue = maximumValue + 1;
                    }
                }
            }

            return maximumValue;
        }
    }
}
