/*
 * Turns the breeding events of a production unit into an activity follow-up report. Its columns
 * are either date intervals (at most twelve, padded to twelve) or groups of localizations.
 * CheckFilterActivityFollowUp validates the filter, InitLastActivityDate proposes a period end
 * date, and CreateDateTimeIntervals cuts the span into intervals.
 * CalculationActivityFollowUpCriteriaCounters walks the events once and fills one counter object
 * per column, and UpdateCriteriaCountersWithPigletMortality adds piglet deaths to those same
 * objects in place. CalculationActivityFollowUpResults and
 * CalculationTotalAverageActivityFollowUpCriterion turn the counters into per-column and total
 * figures with rounded ratios, which CreateActivityFollowUpGrid and ComputeGraphInformations lay
 * out as table rows and chart series. The class is static and has no fields, so data moves only
 * through arguments, return values and the counter list changed in place.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Linq.Expressions;
    using Lanlavik.Data;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.Results.LastInformations;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Results;

    /// <summary>
    /// Règles liées à l'entité <see cref="ActivityFollowUp"/>.
    /// </summary>
    public static class ActivityFollowUpRule
    {
        #region Contrôles

        /// <summary>
        /// Contrôle des données du filtre d'un suivi d'activité.
        /// </summary>
        /// <param name="filter">Filtre</param>
        /// <returns>Résultat</returns>
        public static BusinessResult CheckFilterActivityFollowUp(FilterActivityFollowUp filter)
        {
            // Each rule below adds its own error instead of returning early, so a filter with no
            // end date and a period count of 0 comes back with two errors. CreateDateTimeIntervals
            // reads LastActivityDate, PeriodNumber and, for the Number duration, DaysNumber
            // through .Value without checks. A result with no errors is therefore the precondition
            // for that later call.
            var result = new BusinessResult();

            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // A missing end date is an error here; nothing is substituted for it.
            // InitLastActivityDate is a separate step that computes a value the caller may put
            // into the filter.
            if (!filter.LastActivityDate.HasValue)
            {
                result.AddError(() => filter.LastActivityDate, BusinessErrorKindsCore.ActivityFollowUp.LastActivityDateMandatory, "Core.Breeding.Results.ActivityFollowUps.FilterActivityFollowUpControl.LastActivityDateMandatory");
            }

            // The count must lie in 1..12 inclusive: 12 passes, while 0 and 13 fail. A null value
            // fails the HasValue test before .Value is read, because of short-circuit evaluation.
            // Twelve is also the column count that CreateDateTimeIntervals and the grid pad up to.
            if (!filter.PeriodNumber.HasValue || filter.PeriodNumber.Value < 1 || filter.PeriodNumber.Value > 12)
            {
                result.AddError(() => filter.PeriodNumber, BusinessErrorKindsCore.ActivityFollowUp.PeriodNumberError, "Core.Breeding.Results.ActivityFollowUps.FilterActivityFollowUpControl.PeriodNumberError");
            }

            if (filter.PeriodDuration == ActivityFollowUpPeriodDuration.Number)
            {
                // Only the Number duration uses a custom day length. A null DaysNumber fails
                // HasValue, and 0 or less fails the lifted comparison. Each interval spans
                // DaysNumber days, so a length of 0 would give intervals whose end is the day
                // before their start.
                if (!filter.DaysNumber.HasValue || filter.DaysNumber < 1)
                {
                    result.AddError(() => filter.DaysNumber, BusinessErrorKindsCore.ActivityFollowUp.DaysNumberMandatory, "Core.Breeding.Results.ActivityFollowUps.FilterActivityFollowUpControl.DaysNumberMandatory");
                }
            }

            return result;
        }

        #endregion
        #region InitLastActivityDate
        /// <summary>
        /// Donne la date de fin de la période du suivi d'activité.
        /// </summary>
        /// <param name="breedingLastInformations">Liste de dernier événements</param>
        /// <param name="activityFollowUpPeriodDuration"><see cref="ActivityFollowUpPeriodDuration"/></param>
        /// <param name="countryCode">Code pays de la production</param>
        /// <param name="today">Date du jour</param>
        /// <returns>Date de fin de période du suivi d'activité.</returns>
        public static DateTime? InitLastActivityDate(List<BreedingLastInformation> breedingLastInformations, ActivityFollowUpPeriodDuration activityFollowUpPeriodDuration, string countryCode, DateTime today)
        {
            // Today is both the default result and the starting reference day. It stays the result
            // when the reference day ends up equal to DateTime.MinValue, or when the duration
            // matches none of the cases below.
            DateTime? result = new DateTime?(today);
            DateTime definedDay = today;

            // On récupère le maximum des dates de dernier événement.
            if (breedingLastInformations != null && breedingLastInformations.Count > 0)
            {
                // Only the listed event kinds take part, and any other kind is ignored.
                // DefaultIfEmpty(today) keeps Max from throwing when no event matches. With a
                // farrowing on 3 March and a weaning on 24 March the reference day becomes 24
                // March; with only unlisted kinds it stays today. The maximum can be earlier than
                // today, so the period is anchored on the latest recorded activity rather than on
                // the current date.
                definedDay = breedingLastInformations.Where(item => item.EventKind == LastEventKind.EffectiveRemoved
                || item.EventKind == LastEventKind.Farrowing
                || item.EventKind == LastEventKind.Weaning
                || item.EventKind == LastEventKind.AdoptiveWeaning
                || item.EventKind == LastEventKind.Output
                || item.EventKind == LastEventKind.OutputDead
                || item.EventKind == LastEventKind.MinusIssue
                || item.EventKind == LastEventKind.Confirmation
                || item.EventKind == LastEventKind.Embryo
                || item.EventKind == LastEventKind.CoveringOrGestation
                || item.EventKind == LastEventKind.CoveringOrGestationNegative).
                Select(item => item.EventDate).DefaultIfEmpty(today).Max();
            }

            // A reference day equal to DateTime.MinValue can come only from matching events whose
            // latest date is MinValue, or from today itself being MinValue. In that case no period
            // rounding happens and today is returned.
            if (!DateHelper.IsEqualTo(definedDay, DateTime.MinValue))
            {
                // Each duration moves the reference day forward to the end of the period that
                // contains it, so the newest interval built from this date closes on a calendar
                // boundary. Day and Number keep the day itself, because CreateDateTimeIntervals
                // counts their periods back from any day.
                switch (activityFollowUpPeriodDuration)
                {
                    case ActivityFollowUpPeriodDuration.Day:
                    case ActivityFollowUpPeriodDuration.Number:
                        result = new DateTime?(definedDay);
                        break;

                    case ActivityFollowUpPeriodDuration.Week:
                        // The week end is delegated to PODateHelper with the country code.
                        // CreateDateTimeIntervals steps back in plain 7-day blocks from
                        // LastActivityDate, so week intervals line up with calendar weeks only
                        // when the end date comes from here.
                        result = new DateTime?(PODateHelper.GetLastDayOfWeek(definedDay, countryCode));
                        break;

                    case ActivityFollowUpPeriodDuration.Month:
                        result = new DateTime?(PODateHelper.GetLastDayOfMonth(definedDay));
                        break;

                    case ActivityFollowUpPeriodDuration.Quarter:
                        // The tests run from the highest threshold down, so each month falls into
                        // exactly one branch. Months 10–12 give 31 December, 7–9 give 30
                        // September, 4–6 give 30 June and 1–3 give 31 March, all in the same year.
                        // A reference day in mid-August therefore gives 30 September.
                        if (definedDay.Month >= 10)
                        {
                            result = new DateTime?(new DateTime(definedDay.Year, 12, 31));
                        }
                        else if (definedDay.Month >= 7)
                        {
                            result = new DateTime?(new DateTime(definedDay.Year, 9, 30));
                        }
                        else if (definedDay.Month >= 4)
                        {
                            result = new DateTime?(new DateTime(definedDay.Year, 6, 30));
                        }
                        else
                        {
                            result = new DateTime?(new DateTime(definedDay.Year, 3, 31));
                        }

                        break;

                    case ActivityFollowUpPeriodDuration.Year:
                        // Year always closes on 31 December of the reference year, matching the
                        // whole-year intervals built by CreateDateTimeIntervals.
                        result = new DateTime?(new DateTime(definedDay.Year, 12, 31));
                        break;
                }
            }

            return result;
        }
        #endregion

        #region CreateDateTimeInterval
        /// <summary>
        /// Créé les intervalles du suivi d'activité en fonction des paramètres du filtre.
        /// </summary>
        /// <param name="filter">Filtre</param>
        /// <returns>Liste des intervalles du suivi d'activité.</returns>
        public static List<DateTimeInterval> CreateDateTimeIntervals(FilterActivityFollowUp filter)
        {
            // Builds PeriodNumber consecutive intervals, oldest first, that end at
            // LastActivityDate or at the end of its month, quarter or year, then pads the list to
            // twelve entries. LastActivityDate, PeriodNumber and, for Number, DaysNumber are read
            // with .Value. A filter that failed CheckFilterActivityFollowUp can therefore throw
            // InvalidOperationException here.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            List<DateTimeInterval> activityFollowUpIntervals = new List<DateTimeInterval>();

            DateTime intervalStartDate;

            switch (filter.PeriodDuration)
            {
                case ActivityFollowUpPeriodDuration.Day:
                    // Day: with PeriodNumber 3 and LastActivityDate 10 March, the start is 8
                    // March. The loop then yields the single-day intervals 8, 9 and 10 March, each
                    // with equal start and end.
                    intervalStartDate = filter.LastActivityDate.Value.AddDays(-(filter.PeriodNumber.Value - 1));
                    for (int i = 0; i < filter.PeriodNumber; i++)
                    {
                        activityFollowUpIntervals.Add(new DateTimeInterval { StartDate = intervalStartDate, EndDate = intervalStartDate });
                        intervalStartDate = intervalStartDate.AddDays(1);
                    }

                    break;
                case ActivityFollowUpPeriodDuration.Week:
                    // Week: n weeks cover 7n days ending on LastActivityDate, so the start is 7n-1
                    // days back. With n = 2 and an end of 28 March the start is 15 March, giving
                    // 15–21 March and 22–28 March. No weekday alignment happens here; the blocks
                    // are counted only from the end date.
                    intervalStartDate = filter.LastActivityDate.Value.AddDays(-(filter.PeriodNumber.Value * 7 - 1));
                    for (int i = 0; i < filter.PeriodNumber; i++)
                    {
                        activityFollowUpIntervals.Add(new DateTimeInterval { StartDate = intervalStartDate, EndDate = intervalStartDate.AddDays(7 - 1) });
                        intervalStartDate = intervalStartDate.AddDays(7);
                    }

                    break;
                case ActivityFollowUpPeriodDuration.Month:
                    // Month: the start is the first day of the month n-1 months before the end
                    // date, with year and month taken from the same AddMonths result. With n = 3
                    // and an end of 17 May the start is 1 March, giving March, April and May.
                    // AddMonths may clamp the day, for example 31 May minus one month is 30 April,
                    // but only year and month are kept.
                    intervalStartDate = new DateTime(filter.LastActivityDate.Value.AddMonths(-filter.PeriodNumber.Value + 1).Year, filter.LastActivityDate.Value.AddMonths(-filter.PeriodNumber.Value + 1).Month, 1);
                    for (int i = 0; i < filter.PeriodNumber; i++)
                    {
                        // Each month ends one day before the next month starts, which handles 28-,
                        // 29-, 30- and 31-day months alike. The last interval runs to the end of
                        // the end date's month even when LastActivityDate falls mid-month, so it
                        // can reach past that date.
                        activityFollowUpIntervals.Add(new DateTimeInterval { StartDate = intervalStartDate, EndDate = intervalStartDate.AddMonths(1).AddDays(-1) });
                        intervalStartDate = intervalStartDate.AddMonths(1);
                    }

                    break;
                case ActivityFollowUpPeriodDuration.Quarter:
                    int monthQuarter;

                    // Maps the end date's month to the first month of its quarter: 1–3 give 1, 4–6
                    // give 4, 7–9 give 7 and 10–12 give 10.
                    if (filter.LastActivityDate.Value.Month >= 4)
                    {
                        if (filter.LastActivityDate.Value.Month >= 7)
                        {
                            monthQuarter = filter.LastActivityDate.Value.Month < 10 ? 7 : 10;
                        }
                        else
                        {
                            monthQuarter = 4;
                        }
                    }
                    else
                    {
                        monthQuarter = 1;
                    }

                    intervalStartDate = new DateTime(filter.LastActivityDate.Value.Year, monthQuarter, 1);
                    // Steps back 3(n-1) months from that quarter start. An end in August with n =
                    // 2 gives 1 July minus 3 months, which is 1 April. The intervals are then
                    // April–June and July–September, each ending the day before the next quarter
                    // starts.
                    intervalStartDate = intervalStartDate.AddMonths(-(filter.PeriodNumber.Value - 1) * 3);
                    for (int i = 0; i < filter.PeriodNumber; i++)
                    {
                        activityFollowUpIntervals.Add(new DateTimeInterval { StartDate = intervalStartDate, EndDate = intervalStartDate.AddMonths(3).AddDays(-1) });
                        intervalStartDate = intervalStartDate.AddMonths(3);
                    }

                    break;
                case ActivityFollowUpPeriodDuration.Year:
                    // Year: with n = 3 and an end date in year Y, the intervals are the whole
                    // years Y-2, Y-1 and Y, each from 1 January to 31 December.
                    int yearInterval = filter.LastActivityDate.Value.Year - filter.PeriodNumber.Value + 1;
                    for (int i = 0; i < filter.PeriodNumber; i++)
                    {
                        activityFollowUpIntervals.Add(new DateTimeInterval { StartDate = new DateTime(yearInterval, 1, 1), EndDate = new DateTime(yearInterval, 12, 31) });
                        yearInterval += 1;
                    }

                    break;
                case ActivityFollowUpPeriodDuration.Number:
                    // Number: n blocks of DaysNumber days end exactly on LastActivityDate. With n
                    // = 3 and 10 days the start is 29 days before the end, and the intervals are
                    // [end-29, end-20], [end-19, end-10] and [end-9, end]. No calendar rounding is
                    // applied, consistent with InitLastActivityDate keeping the reference day
                    // unchanged for Number.
                    intervalStartDate = filter.LastActivityDate.Value.AddDays((filter.PeriodNumber.Value * filter.DaysNumber.Value * -1) + 1);
                    for (int i = 0; i < filter.PeriodNumber; i++)
                    {
                        activityFollowUpIntervals.Add(new DateTimeInterval { StartDate = intervalStartDate, EndDate = intervalStartDate.AddDays(filter.DaysNumber.Value - 1) });
                        intervalStartDate = intervalStartDate.AddDays(filter.DaysNumber.Value);
                    }

                    break;
            }

            // Pads with default intervals up to twelve entries, so PeriodNumber 5 adds 7 empty
            // ones. A PeriodNumber above 12 adds nothing and the list is not trimmed.
            // ComputeGraphInformations skips criteria whose interval StartDate is
            // default(DateTime).
            for (int i = filter.PeriodNumber.Value; i < 12; i++)
            {
                activityFollowUpIntervals.Add(new DateTimeInterval());
            }

            return activityFollowUpIntervals;
        }
        #endregion
        #region GetIntervalName
        /// <summary>
        /// Récupère le nom de l'intervale.
        /// </summary>
        /// <param name="periodDuration">Durée de la période</param>
        /// <param name="intervals">Lsite des intervalle</param>
        /// <param name="intervalNumber">Numéro d'intervalle</param>
        /// <returns>Nom de l'intervalle en string.</returns>
        public static string GetIntervalName(ActivityFollowUpPeriodDuration periodDuration, List<DateTimeInterval> intervals, int intervalNumber)
        {
            // Interval numbers are 1-based, so intervalNumber 1 names intervals[0]. A null list
            // throws, an empty list returns an empty string, and a number outside 1..Count throws
            // ArgumentOutOfRangeException from the list indexer.
            if (intervals == null)
            {
                throw new ArgumentNullException("intervals");
            }

            string intervalName = string.Empty;

            if (!intervals.IsNullOrEmpty())
            {
                switch (periodDuration)
                {
                    case ActivityFollowUpPeriodDuration.Day:
                        // The formats use the current culture. In "dd/MM/yy" the slash becomes the
                        // culture's date separator, and "MMM" gives the culture's abbreviated
                        // month name, so the same interval can read differently per user language.
                        intervalName = intervals[intervalNumber - 1].StartDate.ToString("dd/MM/yy");
                        break;
                    case ActivityFollowUpPeriodDuration.Week:
                    case ActivityFollowUpPeriodDuration.Number:
                        // Week and Number show both bounds separated by a space, because their
                        // intervals span several days not tied to calendar months. Day needs only
                        // one date, since its start equals its end.
                        intervalName = intervals[intervalNumber - 1].StartDate.ToString("dd/MM/yy") + " " + intervals[intervalNumber - 1].EndDate.ToString("dd/MM/yy");
                        break;
                    case ActivityFollowUpPeriodDuration.Month:
                        intervalName = intervals[intervalNumber - 1].StartDate.ToString("MMM yy");
                        break;
                    case ActivityFollowUpPeriodDuration.Quarter:
                        // PadRight(8) gives the start label a fixed width of eight characters
                        // before the separating space. Quarter names built from months with labels
                        // of different lengths therefore keep their end part in the same position.
                        intervalName = intervals[intervalNumber - 1].StartDate.ToString("MMM yy").PadRight(8) + " " + intervals[intervalNumber - 1].EndDate.ToString("MMM yy");
                        break;
                    case ActivityFollowUpPeriodDuration.Year:
                        // Only the start year is shown, which is enough because each Year interval
                        // covers a single calendar year.
                        intervalName = intervals[intervalNumber - 1].StartDate.ToString("yyyy");
                        break;
                }
            }

            return intervalName;
        }

        /// <summary>
        /// Chart-axis variant of GetIntervalName. It has no explicit null check, labels weeks and
        /// quarters through localized resource texts instead of date ranges, and needs a country
        /// code for week numbering. ComputeGraphInformations calls it with a one-element list and
        /// intervalNumber 1.
        /// </summary>
        private static string GetGraphIntervalName(ActivityFollowUpPeriodDuration periodDuration, List<DateTimeInterval> intervals, int intervalNumber, string countryCode)
        {
            string intervalName = string.Empty;

            if (!intervals.IsNullOrEmpty())
            {
                switch (periodDuration)
                {
                    case ActivityFollowUpPeriodDuration.Day:
                    case ActivityFollowUpPeriodDuration.Number:
                        // Number intervals are labelled here by their start date only, unlike the
                        // two-date label of GetIntervalName, which keeps axis labels short.
                        intervalName = intervals[intervalNumber - 1].StartDate.ToString("dd/MM/yy");
                        break;
                    case ActivityFollowUpPeriodDuration.Week:
                        // The week number string is computed from PODateHelper.GetFirstDayOfWeek
                        // of the interval start. Its characters at positions 4–5 and then 2–3 are
                        // passed, in that order, as the two format arguments of the resource text.
                        // The string must be at least six characters long, or Substring throws
                        // ArgumentOutOfRangeException.
                        var weekNumber = PODateHelper.GetWeekNumber(PODateHelper.GetFirstDayOfWeek(intervals[intervalNumber - 1].StartDate, countryCode), countryCode);
                        intervalName = ApplicationResources.Instance.GetString("Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.Week", weekNumber.Substring(4, 2), weekNumber.Substring(2, 2));
                        break;
                    case ActivityFollowUpPeriodDuration.Month:
                        intervalName = intervals[intervalNumber - 1].StartDate.ToString("MMM yy");
                        break;
                    case ActivityFollowUpPeriodDuration.Quarter:
                        // The quarter index comes from the start month: 1 gives 1, 4 gives 2, 7
                        // gives 3, and any other month gives 4. Intervals from
                        // CreateDateTimeIntervals start on months 1, 4, 7 or 10, which these
                        // branches cover. "yy" adds the two-digit year of the start date as the
                        // second argument.
                        var year2Numbers = intervals[intervalNumber - 1].StartDate.ToString("yy");
                        if (intervals[intervalNumber - 1].StartDate.Month == 1)
                            intervalName = ApplicationResources.Instance.GetString("Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.Trimester", 1, year2Numbers);
                        else if (intervals[intervalNumber - 1].StartDate.Month == 4)
                            intervalName = ApplicationResources.Instance.GetString("Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.Trimester", 2, year2Numbers);
                        else if (intervals[intervalNumber - 1].StartDate.Month == 7)
                            intervalName = ApplicationResources.Instance.GetString("Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.Trimester", 3, year2Numbers);
                        else
                            intervalName = ApplicationResources.Instance.GetString("Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.Trimester", 4, year2Numbers);
                        break;
                    case ActivityFollowUpPeriodDuration.Year:
                        intervalName = intervals[intervalNumber - 1].StartDate.ToString("yyyy");
                        break;
                }
            }

            return intervalName;
        }
        #endregion
        #region CreateActivityFollowUpGrid
        /// <summary>
        /// Calcul la grille de résultat du suivi d'activité à partir des informations calculées et affecte les moyennes sur la ligne total.
        /// </summary>
        /// <param name="columnNumber">Nombre de commun</param>
        /// <param name="activityFollowUpCriteria">Liste de critère du suivi d'activité</param>
        /// <param name="totalAverageCriterion">Critère du suivi d'activité de la ligne total</param>
        /// <param name="preferenceInputProductionUnit">Préférence de saisie d'un UP</param>
        /// <param name="byLocalization">suivi par localisation (true) ou suivi par intervals (false)</param>
        /// <returns>Liste des <see cref="ActivityFollowUpDetail"/>.</returns>
        public static List<ActivityFollowUpDetail> CreateActivityFollowUpGrid(int? columnNumber, List<ActivityFollowUpCriterion> activityFollowUpCriteria, ActivityFollowUpCriterion totalAverageCriterion, PreferenceInputProductionUnit preferenceInputProductionUnit, bool byLocalization = false)
        {
            // Builds one row per result. Each criterion in the list becomes one column, in list
            // order, and totalAverageCriterion supplies the row's Total or Average.
            // totalAverageCriterion is read for every row of the empty grid, so it must be
            // non-null. byLocalization leaves out the four herd-dynamics rows, both when the grid
            // is built and when values are appended.
            if (activityFollowUpCriteria == null)
            {
                throw new ArgumentNullException("activityFollowUpCriteria");
            }

            if (preferenceInputProductionUnit == null)
            {
                throw new ArgumentNullException("preferenceInputProductionUnit");
            }

            // Every row already exists, with its Total or Average, before any column value is
            // appended, so the loop below only adds values.
            Dictionary<Result, ActivityFollowUpDetail> activityFollowUpGrid = CreateActivityFollowUpEmptyGrid(totalAverageCriterion, byLocalization);

            // Appends this criterion's value to every row, so after the loop ResultValues[k] of
            // each row holds the value of criterion k. Rows and columns are matched purely by
            // position, so criteria must arrive in display order.
            foreach (ActivityFollowUpCriterion activityFollowUpCriterion in activityFollowUpCriteria)
            {
                activityFollowUpGrid[Result.CoveringNumber].ResultValues.Add(activityFollowUpCriterion.CoveringNumber);
                activityFollowUpGrid[Result.CoveringGiltNumber].ResultValues.Add(activityFollowUpCriterion.CoveringGiltNumber);
                activityFollowUpGrid[Result.ActivityFollowUpIntervalWeaningFirstCovering].ResultValues.Add(activityFollowUpCriterion.AverageIntervalWeaningFirstCovering);
                activityFollowUpGrid[Result.CoveringOnCoveringNumber].ResultValues.Add(activityFollowUpCriterion.CoveringOnCoveringNumber);
                activityFollowUpGrid[Result.FertilizingCoveringRate].ResultValues.Add(activityFollowUpCriterion.FertilizingCoveringRate);
                activityFollowUpGrid[Result.AbortionNumber].ResultValues.Add(activityFollowUpCriterion.AbortionNumber);
                activityFollowUpGrid[Result.FarrowingNumber].ResultValues.Add(activityFollowUpCriterion.FarrowingNumber);
                activityFollowUpGrid[Result.TotalBornNumber].ResultValues.Add(activityFollowUpCriterion.TotalBornNumber);
                activityFollowUpGrid[Result.ActivityFollowUpTotalBornPerFarrowing].ResultValues.Add(activityFollowUpCriterion.TotalBornByParity);
                activityFollowUpGrid[Result.LiveBornNumber].ResultValues.Add(activityFollowUpCriterion.LiveBornNumber);
                activityFollowUpGrid[Result.LiveBornByParity].ResultValues.Add(activityFollowUpCriterion.LiveBornByParity);
                activityFollowUpGrid[Result.StillBornNumber].ResultValues.Add(activityFollowUpCriterion.StillBornNumber);
                activityFollowUpGrid[Result.ActivityFollowUpStillBornPerFarrowing].ResultValues.Add(activityFollowUpCriterion.StillBornByParity);
                activityFollowUpGrid[Result.StillBornOnTotalBornRate].ResultValues.Add(activityFollowUpCriterion.StillBornOnTotalBornRate);
                activityFollowUpGrid[Result.MummifiedNumber].ResultValues.Add(activityFollowUpCriterion.MummifiedNumber);
                activityFollowUpGrid[Result.MummifiedByParity].ResultValues.Add(activityFollowUpCriterion.MummifiedByParity);
                activityFollowUpGrid[Result.KeptNumber].ResultValues.Add(activityFollowUpCriterion.KeptNumber);
                activityFollowUpGrid[Result.KeptByParity].ResultValues.Add(activityFollowUpCriterion.KeptByParity);
                activityFollowUpGrid[Result.PigletMortalityNumber].ResultValues.Add(activityFollowUpCriterion.PigletMortalityNumber);
                activityFollowUpGrid[Result.TotalWeaningsNumber].ResultValues.Add(activityFollowUpCriterion.TotalWeaningsNumber);
                activityFollowUpGrid[Result.AdoptiveWeaningNumber].ResultValues.Add(activityFollowUpCriterion.AdoptiveWeaningNumber);
                activityFollowUpGrid[Result.ArtificialWeaningNumber].ResultValues.Add(activityFollowUpCriterion.ArtificialWeaningNumber);
                activityFollowUpGrid[Result.TotalWeanedByNumber].ResultValues.Add(activityFollowUpCriterion.TotalWeanedByNumber);
                activityFollowUpGrid[Result.TotalWeanedByByParity].ResultValues.Add(activityFollowUpCriterion.TotalWeanedByByParity);
                activityFollowUpGrid[Result.ActivityFollowUpLossPercentageOnLiveBorn].ResultValues.Add(activityFollowUpCriterion.LossRateOnLiveBorn);

                // The four herd-dynamics rows exist only when byLocalization is false. Appending
                // to them otherwise would throw KeyNotFoundException, so this test mirrors the one
                // in CreateActivityFollowUpEmptyGrid.
                if (!byLocalization)
                {
                    activityFollowUpGrid[Result.LiveStockFemaleNumber].ResultValues.Add(activityFollowUpCriterion.LiveStockFemaleNumber);
                    activityFollowUpGrid[Result.EntryFemaleNumber].ResultValues.Add(activityFollowUpCriterion.EntryFemaleNumber);
                    activityFollowUpGrid[Result.OutputFemaleNumber].ResultValues.Add(activityFollowUpCriterion.OutputFemaleNumber);
                    activityFollowUpGrid[Result.OutputFemaleDeadNumber].ResultValues.Add(activityFollowUpCriterion.OutputFemaleDeadNumber);
                }
            }

            // Averages are computed and empty rows removed before padding. The padded nulls
            // therefore never reach the averages, and removed rows are not padded.
            activityFollowUpGrid = UpdateActivityFollowUpEmptyGrid(columnNumber, activityFollowUpGrid, preferenceInputProductionUnit, byLocalization);

            // The list follows Dictionary enumeration order, which the type does not guarantee.
            // Each detail carries Sheet and SortNumber for ordering the rows.
            return activityFollowUpGrid.Values.ToList();
        }

        /// <summary>
        /// Met à jour la grille du suivi d'activité en fonction de la préférence de saisie d'un UP et des moyennes.
        /// </summary>
        /// <param name="columnNumber">Nombre de colonne</param>
        /// <param name="activityFollowUpGrid">Grille du suivi d'activité</param>
        /// <param name="preferenceInputProductionUnit">Préférence de saisie d'un UP</param>
        /// <param name="byLocalization">suivi par localisation (true) ou suivi par intervals (false)</param>
        /// <returns>La grille du sivui d'activité mise à jour.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code lisible")]
        private static Dictionary<Result, ActivityFollowUpDetail> UpdateActivityFollowUpEmptyGrid(int? columnNumber, Dictionary<Result, ActivityFollowUpDetail> activityFollowUpGrid, PreferenceInputProductionUnit preferenceInputProductionUnit, bool byLocalization)
        {
            #region Calcul des moyennes sur la ligne Average
            int numberNotNullValue;
            // Fills Average for the thirteen counting rows only; ratio rows already got their
            // Average from the total criterion and are not touched. In localization mode each row
            // is divided by its own number of non-null values. A Total of 30 with values 10, null
            // and 20 gives 30 / 2 = 15, and a row with only null values keeps a null Average.
            if (byLocalization)
            {
                numberNotNullValue = activityFollowUpGrid[Result.CoveringNumber].ResultValues.Count(item => item != null);
                if (numberNotNullValue > 0)
                {
                    activityFollowUpGrid[Result.CoveringNumber].Average = activityFollowUpGrid[Result.CoveringNumber].Total / numberNotNullValue;
                }

                numberNotNullValue = activityFollowUpGrid[Result.CoveringGiltNumber].ResultValues.Count(item => item != null);
                if (numberNotNullValue > 0)
                {
                    activityFollowUpGrid[Result.CoveringGiltNumber].Average = activityFollowUpGrid[Result.CoveringGiltNumber].Total / numberNotNullValue;
                }

                numberNotNullValue = activityFollowUpGrid[Result.CoveringOnCoveringNumber].ResultValues.Count(item => item != null);
                if (numberNotNullValue > 0)
                {
                    activityFollowUpGrid[Result.CoveringOnCoveringNumber].Average = activityFollowUpGrid[Result.CoveringOnCoveringNumber].Total / numberNotNullValue;
                }

                numberNotNullValue = activityFollowUpGrid[Result.AbortionNumber].ResultValues.Count(item => item != null);
                if (numberNotNullValue > 0)
                {
                    activityFollowUpGrid[Result.AbortionNumber].Average = activityFollowUpGrid[Result.AbortionNumber].Total / numberNotNullValue;
                }

                numberNotNullValue = activityFollowUpGrid[Result.FarrowingNumber].ResultValues.Count(item => item != null);
                if (numberNotNullValue > 0)
                {
                    activityFollowUpGrid[Result.FarrowingNumber].Average = activityFollowUpGrid[Result.FarrowingNumber].Total / numberNotNullValue;
                }

                numberNotNullValue = activityFollowUpGrid[Result.TotalBornNumber].ResultValues.Count(item => item != null);
                if (numberNotNullValue > 0)
                {
                    activityFollowUpGrid[Result.TotalBornNumber].Average = activityFollowUpGrid[Result.TotalBornNumber].Total / numberNotNullValue;
                }

                numberNotNullValue = activityFollowUpGrid[Result.LiveBornNumber].ResultValues.Count(item => item != null);
                if (numberNotNullValue > 0)
                {
                    activityFollowUpGrid[Result.LiveBornNumber].Average = activityFollowUpGrid[Result.LiveBornNumber].Total / numberNotNullValue;
                }

                numberNotNullValue = activityFollowUpGrid[Result.StillBornNumber].ResultValues.Count(item => item != null);
                if (numberNotNullValue > 0)
                {
                    activityFollowUpGrid[Result.StillBornNumber].Average = activityFollowUpGrid[Result.StillBornNumber].Total / numberNotNullValue;
                }

                numberNotNullValue = activityFollowUpGrid[Result.MummifiedNumber].ResultValues.Count(item => item != null);
                if (numberNotNullValue > 0)
                {
                    activityFollowUpGrid[Result.MummifiedNumber].Average = activityFollowUpGrid[Result.MummifiedNumber].Total / numberNotNullValue;
                }

                numberNotNullValue = activityFollowUpGrid[Result.KeptNumber].ResultValues.Count(item => item != null);
                if (numberNotNullValue > 0)
                {
                    activityFollowUpGrid[Result.KeptNumber].Average = activityFollowUpGrid[Result.KeptNumber].Total / numberNotNullValue;
                }

                numberNotNullValue = activityFollowUpGrid[Result.PigletMortalityNumber].ResultValues.Count(item => item != null);
                if (numberNotNullValue > 0)
                {
                    activityFollowUpGrid[Result.PigletMortalityNumber].Average = activityFollowUpGrid[Result.PigletMortalityNumber].Total / numberNotNullValue;
                }

                numberNotNullValue = activityFollowUpGrid[Result.TotalWeaningsNumber].ResultValues.Count(item => item != null);
                if (numberNotNullValue > 0)
                {
                    activityFollowUpGrid[Result.TotalWeaningsNumber].Average = activityFollowUpGrid[Result.TotalWeaningsNumber].Total / numberNotNullValue;
                }

                numberNotNullValue = activityFollowUpGrid[Result.TotalWeanedByNumber].ResultValues.Count(item => item != null);
                if (numberNotNullValue > 0)
                {
                    activityFollowUpGrid[Result.TotalWeanedByNumber].Average = activityFollowUpGrid[Result.TotalWeanedByNumber].Total / numberNotNullValue;
                }
            }
            else
            {
                // In interval mode every row is divided by columnNumber, including columns without
                // a value. A Total of 30 over 12 columns gives 2.5 even when only three columns
                // have data. A null or non-positive columnNumber makes the lifted comparison
                // false, and the averages stay unset.
                if (columnNumber > 0)
                {
                    activityFollowUpGrid[Result.CoveringNumber].Average = activityFollowUpGrid[Result.CoveringNumber].Total / (decimal?)columnNumber;
                    activityFollowUpGrid[Result.CoveringGiltNumber].Average = activityFollowUpGrid[Result.CoveringGiltNumber].Total / (decimal?)columnNumber;
                    activityFollowUpGrid[Result.CoveringOnCoveringNumber].Average = activityFollowUpGrid[Result.CoveringOnCoveringNumber].Total / (decimal?)columnNumber;
                    activityFollowUpGrid[Result.AbortionNumber].Average = activityFollowUpGrid[Result.AbortionNumber].Total / (decimal?)columnNumber;
                    activityFollowUpGrid[Result.FarrowingNumber].Average = activityFollowUpGrid[Result.FarrowingNumber].Total / (decimal?)columnNumber;
                    activityFollowUpGrid[Result.TotalBornNumber].Average = activityFollowUpGrid[Result.TotalBornNumber].Total / (decimal?)columnNumber;
                    activityFollowUpGrid[Result.LiveBornNumber].Average = activityFollowUpGrid[Result.LiveBornNumber].Total / (decimal?)columnNumber;
                    activityFollowUpGrid[Result.StillBornNumber].Average = activityFollowUpGrid[Result.StillBornNumber].Total / (decimal?)columnNumber;
                    activityFollowUpGrid[Result.MummifiedNumber].Average = activityFollowUpGrid[Result.MummifiedNumber].Total / (decimal?)columnNumber;
                    activityFollowUpGrid[Result.KeptNumber].Average = activityFollowUpGrid[Result.KeptNumber].Total / (decimal?)columnNumber;
                    activityFollowUpGrid[Result.PigletMortalityNumber].Average = activityFollowUpGrid[Result.PigletMortalityNumber].Total / (decimal?)columnNumber;
                    activityFollowUpGrid[Result.TotalWeaningsNumber].Average = activityFollowUpGrid[Result.TotalWeaningsNumber].Total / (decimal?)columnNumber;
                    activityFollowUpGrid[Result.TotalWeanedByNumber].Average = activityFollowUpGrid[Result.TotalWeanedByNumber].Total / (decimal?)columnNumber;
                }
            }
            #endregion

            #region Suppression des lignes du sevrage
            // The adoptive and artificial weaning rows are dropped when their Total is null. A
            // Total of 0 is not null, so it keeps the row.
            if (activityFollowUpGrid[Result.AdoptiveWeaningNumber].Total == null)
            {
                activityFollowUpGrid.Remove(Result.AdoptiveWeaningNumber);
            }

            if (activityFollowUpGrid[Result.ArtificialWeaningNumber].Total == null)
            {
                activityFollowUpGrid.Remove(Result.ArtificialWeaningNumber);
            }
            #endregion

            #region Suppression des lignes de mise bas
            // The mummified and kept rows are removed together with their per-farrowing rows, and
            // only when the unit's input preference does not record them and their Total is null.
            // With the preference on, the rows stay even when empty. When a Total exists, they
            // stay whatever the preference.
            if (!preferenceInputProductionUnit.IsInputMummified)
            {
                if (activityFollowUpGrid[Result.MummifiedNumber].Total == null)
                {
                    activityFollowUpGrid.Remove(Result.MummifiedNumber);
                    activityFollowUpGrid.Remove(Result.MummifiedByParity);
                }
            }

            if (!preferenceInputProductionUnit.IsInputKept)
            {
                if (activityFollowUpGrid[Result.KeptNumber].Total == null)
                {
                    activityFollowUpGrid.Remove(Result.KeptNumber);
                    activityFollowUpGrid.Remove(Result.KeptByParity);
                }
            }
            #endregion

            // Pads every remaining row with nulls up to twelve values, so columnNumber 5 adds 7
            // nulls per row. A null columnNumber makes 12 - columnNumber null, the comparison
            // false, and no padding happens.
            for (int i = 0; i < 12 - columnNumber; i++)
            {
                foreach (var item in activityFollowUpGrid.Values)
                {
                    item.ResultValues.Add(null);
                }
            }

            return activityFollowUpGrid;
        }
        #endregion CreateActivityFollowUpGrid

        #region CreateActivityFollowUpEmptyGrid
        /// <summary>
        /// Crée la grille du suivi d'activité en fonction du critère du suivi d'activité de la ligne Total.
        /// </summary>
        /// <param name="totalAverageCriterion">Critère du suivi d'activité de la ligne Total</param>
        /// <param name="byLocalization">suivi par localisation (true) ou suivi par intervals (false)</param>
        /// <returns>La grille du suivi d'activité sans les lignes de saisie.</returns>
        private static Dictionary<Result, ActivityFollowUpDetail> CreateActivityFollowUpEmptyGrid(ActivityFollowUpCriterion totalAverageCriterion, bool byLocalization = false)
        {
            // Rows are keyed by Result so that values can be appended by name; adding the same key
            // twice would throw ArgumentException. Counting rows take Total from
            // totalAverageCriterion and ratio rows take Average, since a rate is not summed across
            // columns. The grid has 25 rows, plus 4 when byLocalization is false.
            Dictionary<Result, ActivityFollowUpDetail> activityFollowUpGrid = new Dictionary<Result, ActivityFollowUpDetail>();

            #region Fiche 1 - Production
            // SortNumber orders rows only within a sheet; each of the three sheets restarts at 10,
            // so a sheet and its sort number together give a row's position.
            activityFollowUpGrid.Add(Result.CoveringNumber, new ActivityFollowUpDetail { CriterionId = Result.CoveringNumber, Kind = ActivityFollowUpKind.Production, Sheet = ActivityFollowUpSheet.Production, SortNumber = 10, Total = totalAverageCriterion.CoveringNumber });
            activityFollowUpGrid.Add(Result.CoveringGiltNumber, new ActivityFollowUpDetail { CriterionId = Result.CoveringGiltNumber, Kind = ActivityFollowUpKind.Production, Sheet = ActivityFollowUpSheet.Production, SortNumber = 20, Total = totalAverageCriterion.CoveringGiltNumber });
            activityFollowUpGrid.Add(Result.ActivityFollowUpIntervalWeaningFirstCovering, new ActivityFollowUpDetail { CriterionId = Result.ActivityFollowUpIntervalWeaningFirstCovering, Kind = ActivityFollowUpKind.Production, Sheet = ActivityFollowUpSheet.Production, SortNumber = 30, Average = totalAverageCriterion.AverageIntervalWeaningFirstCovering });
            activityFollowUpGrid.Add(Result.CoveringOnCoveringNumber, new ActivityFollowUpDetail { CriterionId = Result.CoveringOnCoveringNumber, Kind = ActivityFollowUpKind.Production, Sheet = ActivityFollowUpSheet.Production, SortNumber = 40, Total = totalAverageCriterion.CoveringOnCoveringNumber });
            activityFollowUpGrid.Add(Result.FertilizingCoveringRate, new ActivityFollowUpDetail { CriterionId = Result.FertilizingCoveringRate, Kind = ActivityFollowUpKind.Production, Sheet = ActivityFollowUpSheet.Production, SortNumber = 50, Average = totalAverageCriterion.FertilizingCoveringRate });
            activityFollowUpGrid.Add(Result.AbortionNumber, new ActivityFollowUpDetail { CriterionId = Result.AbortionNumber, Kind = ActivityFollowUpKind.Production, Sheet = ActivityFollowUpSheet.Production, SortNumber = 60, Total = totalAverageCriterion.AbortionNumber });
            #endregion

            #region Fiche 2 - Mise bas
            activityFollowUpGrid.Add(Result.FarrowingNumber, new ActivityFollowUpDetail { CriterionId = Result.FarrowingNumber, Kind = ActivityFollowUpKind.Farrowing, Sheet = ActivityFollowUpSheet.Farrowing, SortNumber = 10, Total = totalAverageCriterion.FarrowingNumber });
            activityFollowUpGrid.Add(Result.TotalBornNumber, new ActivityFollowUpDetail { CriterionId = Result.TotalBornNumber, Kind = ActivityFollowUpKind.Farrowing, Sheet = ActivityFollowUpSheet.Farrowing, SortNumber = 30, Total = totalAverageCriterion.TotalBornNumber });
            activityFollowUpGrid.Add(Result.ActivityFollowUpTotalBornPerFarrowing, new ActivityFollowUpDetail { CriterionId = Result.ActivityFollowUpTotalBornPerFarrowing, Kind = ActivityFollowUpKind.Farrowing, Sheet = ActivityFollowUpSheet.Farrowing, SortNumber = 40, Average = totalAverageCriterion.TotalBornByParity });
            activityFollowUpGrid.Add(Result.LiveBornNumber, new ActivityFollowUpDetail { CriterionId = Result.LiveBornNumber, Kind = ActivityFollowUpKind.Farrowing, Sheet = ActivityFollowUpSheet.Farrowing, SortNumber = 50, Total = totalAverageCriterion.LiveBornNumber });
            activityFollowUpGrid.Add(Result.LiveBornByParity, new ActivityFollowUpDetail { CriterionId = Result.LiveBornByParity, Kind = ActivityFollowUpKind.Farrowing, Sheet = ActivityFollowUpSheet.Farrowing, SortNumber = 60, Average = totalAverageCriterion.LiveBornByParity });
            activityFollowUpGrid.Add(Result.StillBornNumber, new ActivityFollowUpDetail { CriterionId = Result.StillBornNumber, Kind = ActivityFollowUpKind.Farrowing, Sheet = ActivityFollowUpSheet.Farrowing, SortNumber = 70, Total = totalAverageCriterion.StillBornNumber });
            activityFollowUpGrid.Add(Result.ActivityFollowUpStillBornPerFarrowing, new ActivityFollowUpDetail { CriterionId = Result.ActivityFollowUpStillBornPerFarrowing, Kind = ActivityFollowUpKind.Farrowing, Sheet = ActivityFollowUpSheet.Farrowing, SortNumber = 80, Average = totalAverageCriterion.StillBornByParity });
            activityFollowUpGrid.Add(Result.StillBornOnTotalBornRate, new ActivityFollowUpDetail { CriterionId = Result.StillBornOnTotalBornRate, Kind = ActivityFollowUpKind.Farrowing, Sheet = ActivityFollowUpSheet.Farrowing, SortNumber = 90, Average = totalAverageCriterion.StillBornOnTotalBornRate });
            activityFollowUpGrid.Add(Result.MummifiedNumber, new ActivityFollowUpDetail { CriterionId = Result.MummifiedNumber, Kind = ActivityFollowUpKind.Farrowing, Sheet = ActivityFollowUpSheet.Farrowing, SortNumber = 100, Total = totalAverageCriterion.MummifiedNumber });
            activityFollowUpGrid.Add(Result.MummifiedByParity, new ActivityFollowUpDetail { CriterionId = Result.MummifiedByParity, Kind = ActivityFollowUpKind.Farrowing, Sheet = ActivityFollowUpSheet.Farrowing, SortNumber = 110, Average = totalAverageCriterion.MummifiedByParity });
            activityFollowUpGrid.Add(Result.KeptNumber, new ActivityFollowUpDetail { CriterionId = Result.KeptNumber, Kind = ActivityFollowUpKind.Farrowing, Sheet = ActivityFollowUpSheet.Farrowing, SortNumber = 120, Total = totalAverageCriterion.KeptNumber });
            activityFollowUpGrid.Add(Result.KeptByParity, new ActivityFollowUpDetail { CriterionId = Result.KeptByParity, Kind = ActivityFollowUpKind.Farrowing, Sheet = ActivityFollowUpSheet.Farrowing, SortNumber = 130, Average = totalAverageCriterion.KeptByParity });
            activityFollowUpGrid.Add(Result.PigletMortalityNumber, new ActivityFollowUpDetail { CriterionId = Result.PigletMortalityNumber, Kind = ActivityFollowUpKind.Farrowing, Sheet = ActivityFollowUpSheet.Farrowing, SortNumber = 140, Total = totalAverageCriterion.PigletMortalityNumber });
            #endregion

            #region Fiche 3 - Sevrage
            activityFollowUpGrid.Add(Result.TotalWeaningsNumber, new ActivityFollowUpDetail { CriterionId = Result.TotalWeaningsNumber, Kind = ActivityFollowUpKind.Weaning, Sheet = ActivityFollowUpSheet.Weaning, SortNumber = 10, Total = totalAverageCriterion.TotalWeaningsNumber });
            activityFollowUpGrid.Add(Result.AdoptiveWeaningNumber, new ActivityFollowUpDetail { CriterionId = Result.AdoptiveWeaningNumber, Kind = ActivityFollowUpKind.Weaning, Sheet = ActivityFollowUpSheet.Weaning, SortNumber = 20, Total = totalAverageCriterion.AdoptiveWeaningNumber });
            activityFollowUpGrid.Add(Result.ArtificialWeaningNumber, new ActivityFollowUpDetail { CriterionId = Result.ArtificialWeaningNumber, Kind = ActivityFollowUpKind.Weaning, Sheet = ActivityFollowUpSheet.Weaning, SortNumber = 30, Total = totalAverageCriterion.ArtificialWeaningNumber });
            activityFollowUpGrid.Add(Result.TotalWeanedByNumber, new ActivityFollowUpDetail { CriterionId = Result.TotalWeanedByNumber, Kind = ActivityFollowUpKind.Weaning, Sheet = ActivityFollowUpSheet.Weaning, SortNumber = 40, Total = totalAverageCriterion.TotalWeanedByNumber });
            activityFollowUpGrid.Add(Result.TotalWeanedByByParity, new ActivityFollowUpDetail { CriterionId = Result.TotalWeanedByByParity, Kind = ActivityFollowUpKind.Weaning, Sheet = ActivityFollowUpSheet.Weaning, SortNumber = 50, Average = totalAverageCriterion.TotalWeanedByByParity });
            activityFollowUpGrid.Add(Result.ActivityFollowUpLossPercentageOnLiveBorn, new ActivityFollowUpDetail { CriterionId = Result.ActivityFollowUpLossPercentageOnLiveBorn, Kind = ActivityFollowUpKind.Weaning, Sheet = ActivityFollowUpSheet.Weaning, SortNumber = 60, Average = totalAverageCriterion.LossRateOnLiveBorn });
            #endregion

            #region Fiche 7 - Evolution dynamique du cheptel
            if (!byLocalization)
            {
                // The live-stock row gets neither Total nor Average, and
                // UpdateActivityFollowUpEmptyGrid never averages it, so its summary cells stay
                // empty. The four rows share Kind Dynamic, but each has its own Sheet.
                activityFollowUpGrid.Add(Result.LiveStockFemaleNumber, new ActivityFollowUpDetail { CriterionId = Result.LiveStockFemaleNumber, Kind = ActivityFollowUpKind.Dynamic, Sheet = ActivityFollowUpSheet.Dynamic, SortNumber = 10 });
                activityFollowUpGrid.Add(Result.EntryFemaleNumber, new ActivityFollowUpDetail { CriterionId = Result.EntryFemaleNumber, Kind = ActivityFollowUpKind.Dynamic, Sheet = ActivityFollowUpSheet.Entry, SortNumber = 20, Total = totalAverageCriterion.EntryFemaleNumber });
                activityFollowUpGrid.Add(Result.OutputFemaleNumber, new ActivityFollowUpDetail { CriterionId = Result.OutputFemaleNumber, Kind = ActivityFollowUpKind.Dynamic, Sheet = ActivityFollowUpSheet.Output, SortNumber = 30, Total = totalAverageCriterion.OutputFemaleNumber });
                activityFollowUpGrid.Add(Result.OutputFemaleDeadNumber, new ActivityFollowUpDetail { CriterionId = Result.OutputFemaleDeadNumber, Kind = ActivityFollowUpKind.Dynamic, Sheet = ActivityFollowUpSheet.OutputDead, SortNumber = 40, Total = totalAverageCriterion.OutputFemaleDeadNumber });
            }
            #endregion

            return activityFollowUpGrid;
        }
        #endregion CreateActivityFollowUpGrid

        #region ComputeGraphInformations
        /// <summary>
        /// Crée les grafiques du suivi d'activité.
        /// </summary>
        /// <param name="activityFollowUpCriteria">Liste de critère du suivi d'activité</param>
        /// <param name="averageCovering">Moyenne des femelles saillies</param>
        /// <param name="periodDuration">Durée de la période</param>
        /// <param name="countryCode">Code pays de la production</param>
        /// <param name="coveringFollowUp">Saillies</param>
        /// <param name="birthFollowUps">Mises-bas</param>
        /// <param name="birthFollowUpsLiveBorn">Mises bas et Nés vifs</param>
        /// <param name="lossFollowUps">Mortalité</param>
        /// <param name="weanedFollowUps">Sevrées</param>
        /// <param name="weanedFollowUpsWeanedBy">Sevrées et mis au sevrage par truie</param>
        public static void ComputeGraphInformations(List<ActivityFollowUpCriterion> activityFollowUpCriteria, decimal? averageCovering, ActivityFollowUpPeriodDuration periodDuration, string countryCode, List<ActivityFollowUpGraph> coveringFollowUp, List<ActivityFollowUpGraph> birthFollowUps, List<ActivityFollowUpGraph> birthFollowUpsLiveBorn, List<ActivityFollowUpGraph> lossFollowUps, List<ActivityFollowUpGraph> weanedFollowUps, List<ActivityFollowUpGraph> weanedFollowUpsWeanedBy)
        {
            // Only the criteria list is required; the six output lists are filled in place. A null
            // output list is replaced by a local one so the adds below do not throw. The points
            // then go only to the lists the caller passed.
            if (activityFollowUpCriteria == null)
            {
                throw new ArgumentNullException("activityFollowUpCriteria");
            }

            if (coveringFollowUp == null)
            {
                coveringFollowUp = new List<ActivityFollowUpGraph>();
            }

            if (birthFollowUps == null)
            {
                birthFollowUps = new List<ActivityFollowUpGraph>();
            }

            if (birthFollowUpsLiveBorn == null)
            {
                birthFollowUpsLiveBorn = new List<ActivityFollowUpGraph>();
            }

            if (lossFollowUps == null)
            {
                lossFollowUps = new List<ActivityFollowUpGraph>();
            }

            if (weanedFollowUps == null)
            {
                weanedFollowUps = new List<ActivityFollowUpGraph>();
            }

            if (weanedFollowUpsWeanedBy == null)
            {
                weanedFollowUpsWeanedBy = new List<ActivityFollowUpGraph>();
            }

            string intervalname = string.Empty;
            // i numbers only the plotted points. Ids therefore run 0, 1, 2 and so on with no gaps
            // for skipped empty intervals, and the same Id marks the same interval in all six
            // series.
            int i = 0;

            foreach (ActivityFollowUpCriterion activityFollowUpCriterion in activityFollowUpCriteria)
            {
                // Intervals vides
                if (activityFollowUpCriterion.Interval.StartDate != default(DateTime))
                {
                    // The interval is wrapped in a one-element list so that GetGraphIntervalName
                    // can be reused, with intervalNumber 1 pointing at it. Criteria whose interval
                    // StartDate is default(DateTime) produce no point in any series.
                    intervalname = GetGraphIntervalName(periodDuration, new List<DateTimeInterval> { activityFollowUpCriterion.Interval }, 1, countryCode);

                    // In the covering series, Serie1 is gilt coverings and Serie2 is sow
                    // coverings, that is total minus gilt. Serie3 repeats the same averageCovering
                    // for every point, giving a flat reference line.
                    coveringFollowUp.Add(new ActivityFollowUpGraph { Id = i, IntervalName = intervalname, Serie1 = activityFollowUpCriterion.CoveringGiltNumber, Serie2 = activityFollowUpCriterion.CoveringSowNumber, Serie3 = averageCovering });
                    birthFollowUps.Add(new ActivityFollowUpGraph { Id = i, IntervalName = intervalname, Serie1 = activityFollowUpCriterion.LiveBornNumber, Serie2 = activityFollowUpCriterion.StillBornNumber, Serie3 = null });

                    // Live born per farrowing and weaned per weaning are plotted only when
                    // defined, so these two lists can be shorter than the other four. Their Ids
                    // still match the interval of the points in the other series.
                    if (activityFollowUpCriterion.LiveBornByParity != null)
                    {
                        birthFollowUpsLiveBorn.Add(new ActivityFollowUpGraph { Id = i, IntervalName = intervalname, Serie1 = activityFollowUpCriterion.LiveBornByParity });
                    }

                    // The loss chart places still-born next to piglet mortality, both as raw
                    // counts for the interval.
                    lossFollowUps.Add(new ActivityFollowUpGraph { Id = i, IntervalName = intervalname, Serie1 = activityFollowUpCriterion.StillBornNumber, Serie2 = activityFollowUpCriterion.PigletMortalityNumber, Serie3 = null });

                    weanedFollowUps.Add(new ActivityFollowUpGraph { Id = i, IntervalName = intervalname, Serie1 = activityFollowUpCriterion.TotalWeanedByNumber, Serie2 = null, Serie3 = null });

                    if (activityFollowUpCriterion.TotalWeanedByByParity != null)
                    {
                        weanedFollowUpsWeanedBy.Add(new ActivityFollowUpGraph { Id = i, IntervalName = intervalname, Serie1 = activityFollowUpCriterion.TotalWeanedByByParity, Serie2 = null, Serie3 = null });
                    }

                    i++;
                }
            }
        }
        #endregion ComputeGraphInformations
        #region CalculationActivityFollowUpCriteriaCounters
        /// <summary>
        /// Calcul les compteurs des Critères du suivi d'activité.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="sowCareerResultBreedingEvents">Liste des événements de la fiche de carrière femelle</param>
        /// <param name="intervals">Intervalles</param>
        /// <param name="dToDay">Date du jour</param>
        /// <param name="startDate">Date de début de la période de l'intervalle</param>
        /// <param name="endDate">Date de fin de la période de l'intervalle</param>
        /// <param name="cockpitResults">Variable à indiquer si les demandes sont issues du cockpit pour pouvoir avoir les résultats langues au niveau d'un lot</param>
        /// <param name="coveringFarrowingIntervalMax">Nombre maximum de jours entre mise-bas et saillie</param>
        /// <param name="numberOfDaysToSowConsideredPregnantMin">Nombre de jours mini pour ne pas compter les femelles réformées comme saillies non fécondantes</param>
        /// <param name="batchFarrowingNumberTarget">Nombre de groupes de mise-bas cible</param>
        /// <param name="regularInterval">Intervalle régulier</param>
        /// <param name="weanedByByParityTarget">Cumulatif objectif des mis au sevrage par truie</param>
        /// <param name="localizationGroups">Groupes de localisations</param>
        /// <returns>Critères semi-élaborés du suivi d'activité.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code GS")]
        [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "Code GS")]
        public static List<ActivityFollowUpSemiElaboratedCriterion> CalculationActivityFollowUpCriteriaCounters(Guid productionUnitId, List<SowCareerResultBreedingEvent> sowCareerResultBreedingEvents, List<DateTimeInterval> intervals, DateTime dToDay, DateTime startDate, DateTime endDate, bool cockpitResults, int coveringFarrowingIntervalMax, int numberOfDaysToSowConsideredPregnantMin, int batchFarrowingNumberTarget, int regularInterval, decimal weanedByByParityTarget, Dictionary<Guid, Guid> localizationGroups)
        {
            // intervals and localizationGroups may not both be null. When both are given,
            // intervals win and the run counts per interval. Each later branch on intervals ==
            // null relies on this guard to know that localizationGroups is non-null.
            if (intervals == null && localizationGroups == null)
            {
                throw new ArgumentNullException("intervals");
            }

            if (sowCareerResultBreedingEvents == null)
            {
                throw new ArgumentNullException("sowCareerResultBreedingEvents");
            }

            // These locals hold the state of the female currently being read. The loop treats each
            // run of consecutive events with the same BreederId as one female and compares each
            // event with the previous one. The events are therefore expected grouped by breeder
            // and in chronological order within a breeder.
            Guid? breederId = null;
            Sex? sex = null;
            DateTime? dateLastEntry = null;
            DateTime? dateLastOutput = null;
            DateTime? dateEvent = null;
            BreedingEventKind? kindEvent = null;
            BreedingEventNature? natureEvent = null;
            // parity, kindEvent, natureEvent and dateEvent describe the last event that is neither
            // an entry nor an output. They survive a parity change and are cleared only when the
            // breeder changes. This lets a first covering look back at the weaning or abortion of
            // the previous parity.
            int parity = 0;
            // True while a covering counted in the period has no known outcome. The next return,
            // covering, abortion, farrowing or output settles it. An outside weaning or a parity
            // increase clears it without counting; a breeder change clears it after a final check.
            bool covering = false;
            // Counts coverings in the current parity of the current female, counted or not, so a
            // value above 1 marks a repeat covering.
            int numberCoveringOrGestation = 0;
            DateTime? dateLastCoveringOrGestation = null;
            // Set only by the output branch, where several rules decide the outcome; they carry
            // its qualified and fertilizing increments into one shared update.
            int qualifiedCoveringCount = 0;
            int fertilizingCoveringCount = 0;
            // These hold the figures of the last farrowing. They stay until the next outside
            // weaning adds them to that weaning's bucket. numberWeanedBy holds an inside weaning's
            // count, which is added at the next outside weaning.
            int numberStillBornFarrow = 0;
            int numberLiveBornFarrow = 0;
            int numberAdoptedFarrow = 0;
            int numberRemovedFarrow = 0;
            int numberWeanedBy = 0;
            // One counter object per column. Counters start null and become numbers only when
            // something is counted, so later steps can tell nothing recorded from zero.
            List<ActivityFollowUpSemiElaboratedCriterion> activityFollowUpSemiElaboratedCriteria = new List<ActivityFollowUpSemiElaboratedCriterion>();
            ActivityFollowUpSemiElaboratedCriterion activityFollowUpSemiElaboratedCriterion;

            if (intervals != null)
            {
                // Création des compteurs en fonction des intervalles de la demande.
                foreach (var interval in intervals)
                {
                    // One counter per interval, in the order given. The interval order also drives
                    // the running weaned totals computed after the loop.
                    activityFollowUpSemiElaboratedCriteria.Add(new ActivityFollowUpSemiElaboratedCriterion { ProductionUnitId = productionUnitId, Interval = interval });
                }
            }
            else if (localizationGroups != null)
            {
                // Création des compteurs en fonction des localisations de la demande.
                foreach (var localizationGroupingId in localizationGroups.Values.Select(item => item).Distinct())
                {
                    // One counter per distinct group id. localizationGroups maps each localization
                    // to its group, so several localizations sharing a group fall into one column.
                    activityFollowUpSemiElaboratedCriteria.Add(new ActivityFollowUpSemiElaboratedCriterion { ProductionUnitId = productionUnitId, GroupingLocalizationId = localizationGroupingId });
                }
            }

            // The current bucket. It starts as a throwaway object that is not in the list, until
            // the first lookup replaces it. covering is set only after a successful lookup, and
            // every settling branch applies the outcome before looking up its own bucket. The
            // outcome of a pending covering therefore lands in the bucket where that covering was
            // counted.
            activityFollowUpSemiElaboratedCriterion = new ActivityFollowUpSemiElaboratedCriterion();
            foreach (var breedingEvent in sowCareerResultBreedingEvents)
            {
                // Male events are skipped entirely. Events with a null Sex pass this test; the
                // adoptive branch counts those as artificial weanings.
                if (breedingEvent.Sex != Sex.Male)
                {
                    // Outputs outside the production unit are ignored before any state is touched.
                    // They neither settle a pending covering nor change the female's last output
                    // date.
                    if (breedingEvent.Kind == BreedingEventKind.Output && !breedingEvent.EventInUP)
                    {
                        // Ne pas prendre en compte les sorties hors de l'UP.
                    }
                    else
                    {
                        // Changement de truie dans l'événéement.
                        if (breederId.HasValue && (!GuidHelper.IsEqual(breederId, breedingEvent.BreederId) || parity < breedingEvent.Parity))
                        {
                            // Traitement en cas de changement de truie.
                            if (!GuidHelper.IsEqual(breederId, breedingEvent.BreederId))
                            {
                                // On a breeder change the previous female gets no more events, so
                                // her pending covering is settled from her last reproductive
                                // event. A confirmation other than an embryo one counts as
                                // qualified, and also as fertilizing unless it is negative. A
                                // covering or an embryo confirmation counts only once enough days
                                // have passed, as checked below. Otherwise the covering is dropped
                                // when covering is reset.
                                if (covering)
                                {
                                    if (kindEvent == BreedingEventKind.Confirmation && natureEvent != BreedingEventNature.Embryo)
                                    {
                                        if (natureEvent == BreedingEventNature.NegativeGestation)
                                        {
                                            activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber = (activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber ?? 0) + 1;
                                            activityFollowUpSemiElaboratedCriterion.FertilizingCoveringNumber = (activityFollowUpSemiElaboratedCriterion.FertilizingCoveringNumber ?? 0);
                                        }
                                        else
                                        {
                                            activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber = (activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber ?? 0) + 1;
                                            activityFollowUpSemiElaboratedCriterion.FertilizingCoveringNumber = (activityFollowUpSemiElaboratedCriterion.FertilizingCoveringNumber ?? 0) + 1;
                                        }
                                    }

                                    if (kindEvent == BreedingEventKind.Covering || (kindEvent == BreedingEventKind.Confirmation && natureEvent == BreedingEventNature.Embryo))
                                    {
                                        // Days from the last covering to dToDay are compared with
                                        // the minimum. With a minimum of 35, a covering 40 days
                                        // earlier counts as qualified and fertilizing, and one 20
                                        // days earlier counts as neither. TimeSpan.Days truncates
                                        // partial days.
                                        TimeSpan timeSpan = dToDay.Subtract(dateLastCoveringOrGestation.Value);
                                        if (timeSpan.Days >= numberOfDaysToSowConsideredPregnantMin)
                                        {
                                            activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber = (activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber ?? 0) + 1;
                                            activityFollowUpSemiElaboratedCriterion.FertilizingCoveringNumber = (activityFollowUpSemiElaboratedCriterion.FertilizingCoveringNumber ?? 0) + 1;
                                        }
                                    }
                                }

                                // Rapatriement des données (par intervalles) sommées sur truie
                                if (!cockpitResults && intervals != null)
                                {
                                    // Herd size per interval, computed once for each female when
                                    // the loop leaves her. She must have entered the unit no later
                                    // than endDate and, if she left, not before startDate. She
                                    // then counts in each interval whose end falls on or after her
                                    // entry and strictly before her output, so the figure is the
                                    // herd present at each interval's end.
                                    if (sex == Sex.Female && DateHelper.IsLessThanOrEqualTo(dateLastEntry, endDate))
                                    {
                                        if (!dateLastOutput.HasValue || DateHelper.IsGreaterThanOrEqualTo(dateLastOutput, startDate))
                                        {
                                            foreach (var item in activityFollowUpSemiElaboratedCriteria)
                                            {
                                                // Example with monthly intervals: an entry on 5
                                                // February and an output on 20 March count her in
                                                // February only. January ends before her entry, and
                                                // March ends after her output. With no output she
                                                // counts in February, March and every later
                                                // interval.
                                                if (DateHelper.IsLessThanOrEqualTo(dateLastEntry, item.Interval.EndDate))
                                                {
                                                    if (!dateLastOutput.HasValue || DateHelper.IsGreaterThan(dateLastOutput, item.Interval.EndDate))
                                                    {
                                                        item.LiveStockFemaleNumber = (item.LiveStockFemaleNumber ?? 0) + 1;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Reinit des variables
                                sex = null;
                                // These are cleared only on a breeder change, not on a parity
                                // change. Per-female dates and the last reproductive event
                                // therefore carry over between the parities of one female.
                                dateLastEntry = null;
                                dateLastOutput = null;
                                dateEvent = null;
                                kindEvent = null;
                                natureEvent = null;
                                parity = 0;
                            }

                            // Reinit des variables
                            covering = false;
                            // Runs on a breeder change and on a parity increase. It clears the
                            // pending covering, the covering count, the farrowing figures and the
                            // inside-weaning count, so none of them reach the next parity. The
                            // increase is measured against the parity of the last reproductive
                            // event, because entries and outputs do not update it.
                            numberCoveringOrGestation = 0;
                            dateLastCoveringOrGestation = null;
                            qualifiedCoveringCount = 0;
                            fertilizingCoveringCount = 0;
                            numberStillBornFarrow = 0;
                            numberLiveBornFarrow = 0;
                            numberAdoptedFarrow = 0;
                            numberRemovedFarrow = 0;
                            numberWeanedBy = 0;
                        }

                        // Récupération des colonnes observées
                        // Fiche 7
                        if (breedingEvent.Kind == BreedingEventKind.Entry)
                        {
                            // Entries count only outside cockpit mode, for females entering this
                            // unit within the period. The bucket is then found by localization
                            // group or by interval.
                            if (!cockpitResults)
                            {
                                if (breedingEvent.Sex == Sex.Female && breedingEvent.EventInUP && Lanlavik.Porc.Common.PODateHelper.Between(breedingEvent.EventDate, startDate, endDate))
                                {
                                    if (intervals == null)
                                    {
                                        // In localization mode the bucket is reset first. An event
                                        // with no localization, or one missing from
                                        // localizationGroups, then counts nowhere instead of in
                                        // the previous event's bucket.
                                        activityFollowUpSemiElaboratedCriterion = null;

                                        // Incrémentation des compteurs x localisations
                                        if (breedingEvent.LocalizationId.HasValue)
                                        {
                                            if (localizationGroups.ContainsKey(breedingEvent.LocalizationId.Value))
                                            {
                                                activityFollowUpSemiElaboratedCriterion = activityFollowUpSemiElaboratedCriteria.FirstOrDefault(item => GuidHelper.IsEqual(item.GroupingLocalizationId, localizationGroups[breedingEvent.LocalizationId.Value]));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // In interval mode the bucket is the first interval
                                        // containing the event date. A date in no interval leaves
                                        // the bucket null, and the event is not counted.
                                        activityFollowUpSemiElaboratedCriterion = activityFollowUpSemiElaboratedCriteria.FirstOrDefault(item => Lanlavik.Porc.Common.PODateHelper.Between(breedingEvent.EventDate, item.Interval.StartDate, item.Interval.EndDate));
                                    }

                                    if (activityFollowUpSemiElaboratedCriterion != null)
                                    {
                                        activityFollowUpSemiElaboratedCriterion.EntryFemaleNumber = (activityFollowUpSemiElaboratedCriterion.EntryFemaleNumber ?? 0) + 1;
                                    }
                                }
                            }
                        }
                        else if (breedingEvent.Kind == BreedingEventKind.CoveringReturn)
                        {
                            // A return to service settles the pending covering as qualified but
                            // not fertilizing. Writing FertilizingCoveringNumber back through ?? 0
                            // turns a null into 0, so the rate can still be computed for this
                            // bucket.
                            if (covering)
                            {
                                activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber = (activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber ?? 0) + 1;
                                activityFollowUpSemiElaboratedCriterion.FertilizingCoveringNumber = (activityFollowUpSemiElaboratedCriterion.FertilizingCoveringNumber ?? 0);
                                covering = false;
                            }
                        }
                        else if (breedingEvent.Kind == BreedingEventKind.Covering)
                        {
                            // Comptage du nombre de doublons de saillie.
                            numberCoveringOrGestation += 1;
                            // A new covering while one is pending settles the earlier one as
                            // qualified and not fertilizing. This happens before the new covering
                            // is looked at, so the earlier outcome goes to the earlier covering's
                            // bucket.
                            if (covering)
                            {
                                activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber = (activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber ?? 0) + 1;
                                activityFollowUpSemiElaboratedCriterion.FertilizingCoveringNumber = (activityFollowUpSemiElaboratedCriterion.FertilizingCoveringNumber ?? 0);
                                covering = false;
                            }

                            // Incrémentation des compteurs.
                            if (Lanlavik.Porc.Common.PODateHelper.Between(breedingEvent.EventDate, startDate, endDate))
                            {
                                if (intervals == null)
                                {
                                    activityFollowUpSemiElaboratedCriterion = null;

                                    // Incrémentation des compteurs x localisations
                                    if (breedingEvent.LocalizationId.HasValue)
                                    {
                                        if (localizationGroups.ContainsKey(breedingEvent.LocalizationId.Value))
                                        {
                                            activityFollowUpSemiElaboratedCriterion = activityFollowUpSemiElaboratedCriteria.FirstOrDefault(item => GuidHelper.IsEqual(item.GroupingLocalizationId, localizationGroups[breedingEvent.LocalizationId.Value]));
                                        }
                                    }
                                }
                                else
                                {
                                    activityFollowUpSemiElaboratedCriterion = activityFollowUpSemiElaboratedCriteria.FirstOrDefault(item => Lanlavik.Porc.Common.PODateHelper.Between(breedingEvent.EventDate, item.Interval.StartDate, item.Interval.EndDate));
                                }

                                // Only a covering inside the unit that has a bucket becomes
                                // pending. Coverings outside the period or the unit are never
                                // settled, but they still raise numberCoveringOrGestation and move
                                // dateLastCoveringOrGestation.
                                if (activityFollowUpSemiElaboratedCriterion != null && breedingEvent.EventInUP)
                                {
                                    covering = true;
                                    activityFollowUpSemiElaboratedCriterion.CoveringNumber = (activityFollowUpSemiElaboratedCriterion.CoveringNumber ?? 0) + 1;
                                    // Classification of the counted covering, where the first
                                    // match wins. Second and later coverings of a parity are
                                    // repeat coverings, and also gilt coverings at parity 1. A
                                    // first covering at parity 1 is a gilt covering. A first
                                    // covering right after a weaning or abortion of the previous
                                    // parity adds its interval. Every branch writes all four
                                    // fields back through ?? 0, so they become non-null in this
                                    // bucket.
                                    if (numberCoveringOrGestation > 1)
                                    {
                                        // Saillie sur saillie
                                        activityFollowUpSemiElaboratedCriterion.CoveringGiltNumber = (activityFollowUpSemiElaboratedCriterion.CoveringGiltNumber ?? 0) + (breedingEvent.Parity == 1 ? 1 : 0);
                                        activityFollowUpSemiElaboratedCriterion.CoveringOnCoveringNumber = (activityFollowUpSemiElaboratedCriterion.CoveringOnCoveringNumber ?? 0) + 1;
                                        // Calcul intervalle premiere saillie sevrage
                                        activityFollowUpSemiElaboratedCriterion.IntervalISS1Number = (activityFollowUpSemiElaboratedCriterion.IntervalISS1Number ?? 0);
                                        activityFollowUpSemiElaboratedCriterion.IntervalISS1Sum = (activityFollowUpSemiElaboratedCriterion.IntervalISS1Sum ?? 0);
                                    }
                                    else if (breedingEvent.Parity == 1)
                                    {
                                        // Saillie d'une cochette
                                        activityFollowUpSemiElaboratedCriterion.CoveringGiltNumber = (activityFollowUpSemiElaboratedCriterion.CoveringGiltNumber ?? 0) + 1;
                                        activityFollowUpSemiElaboratedCriterion.CoveringOnCoveringNumber = (activityFollowUpSemiElaboratedCriterion.CoveringOnCoveringNumber ?? 0);
                                        // Calcul intervalle premiere saillie sevrage
                                        activityFollowUpSemiElaboratedCriterion.IntervalISS1Number = (activityFollowUpSemiElaboratedCriterion.IntervalISS1Number ?? 0);
                                        activityFollowUpSemiElaboratedCriterion.IntervalISS1Sum = (activityFollowUpSemiElaboratedCriterion.IntervalISS1Sum ?? 0);
                                    }
                                    else if (parity == breedingEvent.Parity - 1 && kindEvent.HasValue && (kindEvent == BreedingEventKind.Abortion || kindEvent == BreedingEventKind.Weaning))
                                    {
                                        // Première saillie après un sevrage ou un avortement
                                        activityFollowUpSemiElaboratedCriterion.CoveringGiltNumber = (activityFollowUpSemiElaboratedCriterion.CoveringGiltNumber ?? 0);
                                        activityFollowUpSemiElaboratedCriterion.CoveringOnCoveringNumber = (activityFollowUpSemiElaboratedCriterion.CoveringOnCoveringNumber ?? 0);
                                        // Calcul intervalle premiere saillie sevrage
                                        activityFollowUpSemiElaboratedCriterion.IntervalISS1Number = (activityFollowUpSemiElaboratedCriterion.IntervalISS1Number ?? 0) + 1;
                                        activityFollowUpSemiElaboratedCriterion.IntervalISS1Sum = (activityFollowUpSemiElaboratedCriterion.IntervalISS1Sum ?? 0) + breedingEvent.EventDate.Subtract(dateEvent.Value).Days;
                                    }
                                    else
                                    {
                                        // Autre cas
                                        activityFollowUpSemiElaboratedCriterion.CoveringGiltNumber = (activityFollowUpSemiElaboratedCriterion.CoveringGiltNumber ?? 0);
                                        activityFollowUpSemiElaboratedCriterion.CoveringOnCoveringNumber = (activityFollowUpSemiElaboratedCriterion.CoveringOnCoveringNumber ?? 0);
                                        // Calcul intervalle premiere saillie sevrage
                                        activityFollowUpSemiElaboratedCriterion.IntervalISS1Number = (activityFollowUpSemiElaboratedCriterion.IntervalISS1Number ?? 0);
                                        activityFollowUpSemiElaboratedCriterion.IntervalISS1Sum = (activityFollowUpSemiElaboratedCriterion.IntervalISS1Sum ?? 0);
                                    }
                                }
                            }

                            // Updated for every covering, counted or not, because the output rules
                            // and the end-of-female check measure time from the latest covering.
                            dateLastCoveringOrGestation = breedingEvent.EventDate;
                        }
                        else if (breedingEvent.Kind == BreedingEventKind.Abortion)
                        {
                            // An abortion settles a pending covering as qualified and fertilizing.
                            // The abortion itself is counted separately below, and only outside
                            // cockpit mode.
                            if (covering)
                            {
                                activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber = (activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber ?? 0) + 1;
                                activityFollowUpSemiElaboratedCriterion.FertilizingCoveringNumber = (activityFollowUpSemiElaboratedCriterion.FertilizingCoveringNumber ?? 0) + 1;
                                covering = false;
                            }

                            if (!cockpitResults && breedingEvent.EventInUP && Lanlavik.Porc.Common.PODateHelper.Between(breedingEvent.EventDate, startDate, endDate))
                            {
                                if (intervals == null)
                                {
                                    activityFollowUpSemiElaboratedCriterion = null;

                                    // Incrémentation des compteurs x localisations
                                    if (breedingEvent.LocalizationId.HasValue)
                                    {
                                        if (localizationGroups.ContainsKey(breedingEvent.LocalizationId.Value))
                                        {
                                            activityFollowUpSemiElaboratedCriterion = activityFollowUpSemiElaboratedCriteria.FirstOrDefault(item => GuidHelper.IsEqual(item.GroupingLocalizationId, localizationGroups[breedingEvent.LocalizationId.Value]));
                                        }
                                    }
                                }
                                else
                                {
                                    activityFollowUpSemiElaboratedCriterion = activityFollowUpSemiElaboratedCriteria.FirstOrDefault(item => Lanlavik.Porc.Common.PODateHelper.Between(breedingEvent.EventDate, item.Interval.StartDate, item.Interval.EndDate));
                                }

                                if (activityFollowUpSemiElaboratedCriterion != null)
                                {
                                    activityFollowUpSemiElaboratedCriterion.AbortionNumber = (activityFollowUpSemiElaboratedCriterion.AbortionNumber ?? 0) + 1;
                                }
                            }
                        }
                        else if (breedingEvent.Kind == BreedingEventKind.Farrowing)
                        {
                            // Events of kind Farrowing are expected to be
                            // SowCareerResultBreedingFarrowing instances. The as cast gives null
                            // otherwise, and the litter figures below are read from this variable.
                            SowCareerResultBreedingFarrowing farrowingEvent = breedingEvent as SowCareerResultBreedingFarrowing;

                            // The pending covering is settled before the bucket lookup below, so
                            // its increments land in the covering's bucket and not in the
                            // farrowing's.
                            if (covering)
                            {
                                activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber = (activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber ?? 0) + 1;
                                activityFollowUpSemiElaboratedCriterion.FertilizingCoveringNumber = (activityFollowUpSemiElaboratedCriterion.FertilizingCoveringNumber ?? 0) + 1;
                                covering = false;
                            }

                            // Unlike entries, abortions and output counts, farrowings are counted
                            // in cockpit mode too.
                            if (breedingEvent.EventInUP && Lanlavik.Porc.Common.PODateHelper.Between(breedingEvent.EventDate, startDate, endDate))
                            {
                                if (intervals == null)
                                {
                                    activityFollowUpSemiElaboratedCriterion = null;

                                    // Incrémentation des compteurs x localisations
                                    if (breedingEvent.LocalizationId.HasValue)
                                    {
                                        if (localizationGroups.ContainsKey(breedingEvent.LocalizationId.Value))
                                        {
                                            activityFollowUpSemiElaboratedCriterion = activityFollowUpSemiElaboratedCriteria.FirstOrDefault(item => GuidHelper.IsEqual(item.GroupingLocalizationId, localizationGroups[breedingEvent.LocalizationId.Value]));
                                        }
                                    }
                                }
                                else
                                {
                                    activityFollowUpSemiElaboratedCriterion = activityFollowUpSemiElaboratedCriteria.FirstOrDefault(item => Lanlavik.Porc.Common.PODateHelper.Between(breedingEvent.EventDate, item.Interval.StartDate, item.Interval.EndDate));
                                }

                                if (activityFollowUpSemiElaboratedCriterion != null)
                                {
                                    activityFollowUpSemiElaboratedCriterion.FarrowingNumber = (activityFollowUpSemiElaboratedCriterion.FarrowingNumber ?? 0) + 1;
                                    activityFollowUpSemiElaboratedCriterion.LiveBornNumber = (activityFollowUpSemiElaboratedCriterion.LiveBornNumber ?? 0) + farrowingEvent.LivebornNumber;
                                    activityFollowUpSemiElaboratedCriterion.StillBornNumber = (activityFollowUpSemiElaboratedCriterion.StillBornNumber ?? 0) + farrowingEvent.StillbornNumber;
                                    // Mummified and kept counts are optional.
                                    // FarrowingWithMummifiedNumber and FarrowingWithKeptNumber
                                    // count only the farrowings where a value was entered, so the
                                    // per-farrowing averages divide by those. Three farrowings
                                    // where two report 2 and 4 mummified and the third reports
                                    // none give 6 / 2 = 3.
                                    if (farrowingEvent.MummifiedNumber != null)
                                    {
                                        activityFollowUpSemiElaboratedCriterion.FarrowingWithMummifiedNumber = (activityFollowUpSemiElaboratedCriterion.FarrowingWithMummifiedNumber ?? 0) + 1;
                                        activityFollowUpSemiElaboratedCriterion.MummifiedNumber = (activityFollowUpSemiElaboratedCriterion.MummifiedNumber ?? 0) + farrowingEvent.MummifiedNumber;
                                    }

                                    if (farrowingEvent.KeptNumber != null)
                                    {
                                        activityFollowUpSemiElaboratedCriterion.FarrowingWithKeptNumber = (activityFollowUpSemiElaboratedCriterion.FarrowingWithKeptNumber ?? 0) + 1;
                                        activityFollowUpSemiElaboratedCriterion.KeptNumber = (activityFollowUpSemiElaboratedCriterion.KeptNumber ?? 0) + farrowingEvent.KeptNumber;
                                    }
                                }
                            }

                            // Stored whether or not the farrowing lies in the period. A weaning
                            // inside the period that follows a farrowing before it still reports
                            // that litter.
                            numberLiveBornFarrow = farrowingEvent.LivebornNumber;
                            numberStillBornFarrow = farrowingEvent.StillbornNumber;
                            numberAdoptedFarrow = farrowingEvent.AdoptedNumber;
                            numberRemovedFarrow = farrowingEvent.RemovedNumber;
                        }
                        else if (breedingEvent.Kind == BreedingEventKind.Weaning)
                        {
                            if (breedingEvent.Nature == BreedingEventNature.Inside)
                            {
                                // An inside weaning only records its weaned count. That count is
                                // not counted on its own but added at the next outside weaning.
                                numberWeanedBy = (breedingEvent as SowCareerResultBreedingWeaning).WeanedByNumber;
                            }
                            else if (breedingEvent.Nature == BreedingEventNature.Outside)
                            {
                                SowCareerResultBreedingWeaning weaningEvent = breedingEvent as SowCareerResultBreedingWeaning;

                                // Pas de prise en compte suite à la saisie des sevrage dans le passé avec des informations partielles.
                                if (weaningEvent.EventInUP && Lanlavik.Porc.Common.PODateHelper.Between(weaningEvent.EventDate, startDate, endDate))
                                {
                                    if (intervals == null)
                                    {
                                        activityFollowUpSemiElaboratedCriterion = null;

                                        // Incrémentation des compteurs x localisations
                                        if (breedingEvent.LocalizationId.HasValue)
                                        {
                                            if (localizationGroups.ContainsKey(breedingEvent.LocalizationId.Value))
                                            {
                                                activityFollowUpSemiElaboratedCriterion = activityFollowUpSemiElaboratedCriteria.FirstOrDefault(item => GuidHelper.IsEqual(item.GroupingLocalizationId, localizationGroups[breedingEvent.LocalizationId.Value]));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        activityFollowUpSemiElaboratedCriterion = activityFollowUpSemiElaboratedCriteria.FirstOrDefault(item => Lanlavik.Porc.Common.PODateHelper.Between(weaningEvent.EventDate, item.Interval.StartDate, item.Interval.EndDate));
                                    }

                                    if (activityFollowUpSemiElaboratedCriterion != null)
                                    {
                                        activityFollowUpSemiElaboratedCriterion.WeaningNumber = (activityFollowUpSemiElaboratedCriterion.WeaningNumber ?? 0) + 1;
                                        // The outside weaning takes the litter of the last
                                        // farrowing: live born, still born, adopted and removed.
                                        // Its weaned total adds the stored inside-weaning count to
                                        // its own, for example 4 + 7 = 11.
                                        activityFollowUpSemiElaboratedCriterion.WeaningLiveBornNumber = (activityFollowUpSemiElaboratedCriterion.WeaningLiveBornNumber ?? 0) + numberLiveBornFarrow;
                                        activityFollowUpSemiElaboratedCriterion.WeaningStillBornNumber = (activityFollowUpSemiElaboratedCriterion.WeaningStillBornNumber ?? 0) + numberStillBornFarrow;
                                        activityFollowUpSemiElaboratedCriterion.WeaningAdoptedNumber = (activityFollowUpSemiElaboratedCriterion.WeaningAdoptedNumber ?? 0) + numberAdoptedFarrow;
                                        activityFollowUpSemiElaboratedCriterion.WeaningRemovedNumber = (activityFollowUpSemiElaboratedCriterion.WeaningRemovedNumber ?? 0) + numberRemovedFarrow;
                                        activityFollowUpSemiElaboratedCriterion.WeaningWeanedByNumber = (activityFollowUpSemiElaboratedCriterion.WeaningWeanedByNumber ?? 0) + numberWeanedBy + weaningEvent.WeanedByNumber;
                                    }
                                }

                                // After an outside weaning no covering stays pending. Any pending
                                // one is dropped here without being counted, whether or not the
                                // weaning fell in the period.
                                covering = false;
                            }
                            else if (breedingEvent.Nature == BreedingEventNature.Adoptive)
                            {
                                SowCareerResultBreedingAdoptiveWeaning weaningEvent = breedingEvent as SowCareerResultBreedingAdoptiveWeaning;

                                if (breedingEvent.EventInUP && Lanlavik.Porc.Common.PODateHelper.Between(breedingEvent.EventDate, startDate, endDate))
                                {
                                    if (intervals == null)
                                    {
                                        activityFollowUpSemiElaboratedCriterion = null;

                                        // Incrémentation des compteurs x localisations
                                        if (breedingEvent.LocalizationId.HasValue)
                                        {
                                            if (localizationGroups.ContainsKey(breedingEvent.LocalizationId.Value))
                                            {
                                                activityFollowUpSemiElaboratedCriterion = activityFollowUpSemiElaboratedCriteria.FirstOrDefault(item => GuidHelper.IsEqual(item.GroupingLocalizationId, localizationGroups[breedingEvent.LocalizationId.Value]));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        activityFollowUpSemiElaboratedCriterion = activityFollowUpSemiElaboratedCriteria.FirstOrDefault(item => Lanlavik.Porc.Common.PODateHelper.Between(weaningEvent.EventDate, item.Interval.StartDate, item.Interval.EndDate));
                                    }

                                    if (activityFollowUpSemiElaboratedCriterion != null)
                                    {
                                        // An adoptive weaning with a Sex is counted as adoptive,
                                        // and one with a null Sex as artificial. The two sets of
                                        // counters stay apart and are combined later into total
                                        // weanings.
                                        if (breedingEvent.Sex != null)
                                        {
                                            activityFollowUpSemiElaboratedCriterion.AdoptiveWeaningNumber = (activityFollowUpSemiElaboratedCriterion.AdoptiveWeaningNumber ?? 0) + 1;
                                            activityFollowUpSemiElaboratedCriterion.AdoptiveWeaningAdoptedNumber = (activityFollowUpSemiElaboratedCriterion.AdoptiveWeaningAdoptedNumber ?? 0) + weaningEvent.AdoptedNumber;
                                            activityFollowUpSemiElaboratedCriterion.AdoptiveWeaningRemovedNumber = (activityFollowUpSemiElaboratedCriterion.AdoptiveWeaningRemovedNumber ?? 0) + weaningEvent.RemovedNumber;
                                            activityFollowUpSemiElaboratedCriterion.AdoptiveWeaningWeanedByNumber = (activityFollowUpSemiElaboratedCriterion.AdoptiveWeaningWeanedByNumber ?? 0) + weaningEvent.WeanedByNumber;
                                        }
                                        else
                                        {
                                            activityFollowUpSemiElaboratedCriterion.ArtificialWeaningNumber = (activityFollowUpSemiElaboratedCriterion.ArtificialWeaningNumber ?? 0) + 1;
                                            activityFollowUpSemiElaboratedCriterion.ArtificialWeaningAdoptedNumber = (activityFollowUpSemiElaboratedCriterion.ArtificialWeaningAdoptedNumber ?? 0) + weaningEvent.AdoptedNumber;
                                            activityFollowUpSemiElaboratedCriterion.ArtificialWeaningRemovedNumber = (activityFollowUpSemiElaboratedCriterion.ArtificialWeaningRemovedNumber ?? 0) + weaningEvent.RemovedNumber;
                                            activityFollowUpSemiElaboratedCriterion.ArtificialWeaningWeanedByNumber = (activityFollowUpSemiElaboratedCriterion.ArtificialWeaningWeanedByNumber ?? 0) + weaningEvent.WeanedByNumber;
                                        }
                                    }
                                }
                            }
                        }
                        else if (breedingEvent.Kind == BreedingEventKind.Output)
                        {
                            SowCareerResultBreedingOutput outputEvent = breedingEvent as SowCareerResultBreedingOutput;

                            // When a female leaves with a pending covering, qualifiedCoveringCount decides
                            // whether the covering is qualified and fertilizingCoveringCount whether it is
                            // fertilizing.
                            if (covering)
                            {
                                // A confirmed-pregnant output after a positive confirmation is
                                // qualified and fertilizing. A not-pregnant output after a
                                // negative confirmation is qualified only.
                                if (outputEvent.PregnancyState == PregnancyState.PregnantConfirmed && kindEvent == BreedingEventKind.Confirmation && natureEvent == BreedingEventNature.Gestation)
                                {
                                    qualifiedCoveringCount = 1;
                                    fertilizingCoveringCount = 1;
                                }
                                else if (outputEvent.PregnancyState == PregnancyState.NotPregnant && kindEvent == BreedingEventKind.Confirmation && natureEvent == BreedingEventNature.NegativeGestation)
                                {
                                    qualifiedCoveringCount = 1;
                                    fertilizingCoveringCount = 0;
                                }
                                else
                                {
                                    // Otherwise the time since the last covering decides. With
                                    // coveringFarrowingIntervalMax 120 and a minimum of 35, 130
                                    // days gives qualified only. 40 days with state
                                    // PregnantNotConfirmed after a covering gives qualified and
                                    // fertilizing. 20 days in that state with no confirmation
                                    // gives neither, so the covering drops out of the rate.
                                    TimeSpan timeSpan = outputEvent.EventDate.Subtract(dateLastCoveringOrGestation.Value);
                                    if (timeSpan.Days > coveringFarrowingIntervalMax)
                                    {
                                        qualifiedCoveringCount = 1;
                                        fertilizingCoveringCount = 0;
                                    }
                                    else if (outputEvent.PregnancyState == PregnancyState.PregnantConfirmed ||
                                            (outputEvent.PregnancyState == PregnancyState.PregnantNotConfirmed &&
                                             ((kindEvent == BreedingEventKind.Confirmation && natureEvent == BreedingEventNature.Gestation) ||
                                              ((kindEvent == BreedingEventKind.Covering || (kindEvent == BreedingEventKind.Confirmation && natureEvent == BreedingEventNature.Embryo)) && timeSpan.Days >= numberOfDaysToSowConsideredPregnantMin))))
                                    {
                                        qualifiedCoveringCount = 1;
                                        fertilizingCoveringCount = 1;
                                    }
                                    else if (outputEvent.PregnancyState == PregnancyState.NotPregnant)
                                    {
                                        qualifiedCoveringCount = 1;
                                        fertilizingCoveringCount = 0;
                                    }
                                    else if (kindEvent == BreedingEventKind.Confirmation && natureEvent == BreedingEventNature.NegativeGestation)
                                    {
                                        qualifiedCoveringCount = 1;
                                        fertilizingCoveringCount = 0;
                                    }
                                    else
                                    {
                                        qualifiedCoveringCount = 0;
                                        fertilizingCoveringCount = 0;
                                    }
                                }

                                // With a zero count only QualifiedCoveringNumber is written back,
                                // which turns a null into 0. FertilizingCoveringNumber is left as
                                // it is.
                                if (qualifiedCoveringCount == 0)
                                {
                                    activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber = (activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber ?? 0);
                                }
                                else
                                {
                                    activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber = (activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber ?? 0) + qualifiedCoveringCount;
                                    activityFollowUpSemiElaboratedCriterion.FertilizingCoveringNumber = (activityFollowUpSemiElaboratedCriterion.FertilizingCoveringNumber ?? 0) + fertilizingCoveringCount;
                                }

                                covering = false;
                            }

                            // Fiche 7
                            if (!cockpitResults)
                            {
                                // Outputs count for herd dynamics only outside cockpit mode, for
                                // females leaving this unit within the period.
                                if (breedingEvent.Sex == Sex.Female && breedingEvent.EventInUP && Lanlavik.Porc.Common.PODateHelper.Between(outputEvent.EventDate, startDate, endDate))
                                {
                                    if (intervals == null)
                                    {
                                        activityFollowUpSemiElaboratedCriterion = null;

                                        // Incrémentation des compteurs x localisations
                                        if (breedingEvent.LocalizationId.HasValue)
                                        {
                                            if (localizationGroups.ContainsKey(breedingEvent.LocalizationId.Value))
                                            {
                                                activityFollowUpSemiElaboratedCriterion = activityFollowUpSemiElaboratedCriteria.FirstOrDefault(item => GuidHelper.IsEqual(item.GroupingLocalizationId, localizationGroups[breedingEvent.LocalizationId.Value]));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        activityFollowUpSemiElaboratedCriterion = activityFollowUpSemiElaboratedCriteria.FirstOrDefault(item => Lanlavik.Porc.Common.PODateHelper.Between(breedingEvent.EventDate, item.Interval.StartDate, item.Interval.EndDate));
                                    }

                                    if (activityFollowUpSemiElaboratedCriterion != null)
                                    {
                                        // Every counted output adds to OutputFemaleNumber. Dying
                                        // and Reform also add to OutputFemaleDeadNumber; other
                                        // reasons write it back through ?? 0, so it becomes 0
                                        // rather than null.
                                        if (outputEvent.LeavingReason == LeavingMode.Dying || outputEvent.LeavingReason == LeavingMode.Reform)
                                        {
                                            activityFollowUpSemiElaboratedCriterion.OutputFemaleNumber = (activityFollowUpSemiElaboratedCriterion.OutputFemaleNumber ?? 0) + 1;
                                            activityFollowUpSemiElaboratedCriterion.OutputFemaleDeadNumber = (activityFollowUpSemiElaboratedCriterion.OutputFemaleDeadNumber ?? 0) + 1;
                                        }
                                        else
                                        {
                                            activityFollowUpSemiElaboratedCriterion.OutputFemaleNumber = (activityFollowUpSemiElaboratedCriterion.OutputFemaleNumber ?? 0) + 1;
                                            activityFollowUpSemiElaboratedCriterion.OutputFemaleDeadNumber = (activityFollowUpSemiElaboratedCriterion.OutputFemaleDeadNumber ?? 0);
                                        }
                                    }
                                }
                            }
                        }

                        // This state update runs after each event's own branch, so the branches
                        // above always see the state left by the previous event.
                        breederId = breedingEvent.BreederId;
                        sex = breedingEvent.Sex;

                        // Only entries and outputs inside the unit move these dates, keeping the
                        // latest of each. The herd-presence count reads them when the loop leaves
                        // the female.
                        dateLastEntry = breedingEvent.Kind == BreedingEventKind.Entry && breedingEvent.EventInUP ? new DateTime?(breedingEvent.EventDate) : dateLastEntry;
                        dateLastOutput = breedingEvent.Kind == BreedingEventKind.Output && breedingEvent.EventInUP ? new DateTime?(breedingEvent.EventDate) : dateLastOutput;
                        // Entries and outputs do not overwrite the last reproductive event. A
                        // parity change is therefore measured against breeding events, and a
                        // covering after an entry still sees the weaning before it.
                        if (breedingEvent.Kind != BreedingEventKind.Entry && breedingEvent.Kind != BreedingEventKind.Output)
                        {
                            dateEvent = new DateTime?(breedingEvent.EventDate);
                            kindEvent = new BreedingEventKind?(breedingEvent.Kind);
                            natureEvent = new BreedingEventNature?(breedingEvent.Nature);
                            parity = breedingEvent.Parity;
                        }
                    }
                }
            }

            // The last female has no following event to trigger the breeder-change block. Her
            // pending covering is settled here with the same rules, against dToDay.
            if (covering)
            {
                if (kindEvent == BreedingEventKind.Confirmation && natureEvent != BreedingEventNature.Embryo)
                {
                    if (natureEvent == BreedingEventNature.NegativeGestation)
                    {
                        activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber = (activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber ?? 0) + 1;
                        activityFollowUpSemiElaboratedCriterion.FertilizingCoveringNumber = (activityFollowUpSemiElaboratedCriterion.FertilizingCoveringNumber ?? 0);
                    }
                    else
                    {
                        activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber = (activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber ?? 0) + 1;
                        activityFollowUpSemiElaboratedCriterion.FertilizingCoveringNumber = (activityFollowUpSemiElaboratedCriterion.FertilizingCoveringNumber ?? 0) + 1;
                    }
                }

                if (kindEvent == BreedingEventKind.Covering || (kindEvent == BreedingEventKind.Confirmation && natureEvent == BreedingEventNature.Embryo))
                {
                    TimeSpan timeSpan = dToDay.Subtract(dateLastCoveringOrGestation.Value);
                    if (timeSpan.Days >= numberOfDaysToSowConsideredPregnantMin)
                    {
                        activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber = (activityFollowUpSemiElaboratedCriterion.QualifiedCoveringNumber ?? 0) + 1;
                        activityFollowUpSemiElaboratedCriterion.FertilizingCoveringNumber = (activityFollowUpSemiElaboratedCriterion.FertilizingCoveringNumber ?? 0) + 1;
                    }
                }
            }

            // Fiche 7
            // Rapatriement des données (par intervalles) sommées sur truie
            if (!cockpitResults && intervals != null)
            {
                // The same herd-presence rule as in the breeder-change block, applied to the last
                // female.
                if (sex == Sex.Female && DateHelper.IsLessThanOrEqualTo(dateLastEntry, endDate))
                {
                    if (!dateLastOutput.HasValue || DateHelper.IsGreaterThanOrEqualTo(dateLastOutput, startDate))
                    {
                        foreach (var item in activityFollowUpSemiElaboratedCriteria)
                        {
                            if (DateHelper.IsLessThanOrEqualTo(dateLastEntry, item.Interval.EndDate))
                            {
                                if (!dateLastOutput.HasValue || DateHelper.IsGreaterThan(dateLastOutput, item.Interval.EndDate))
                                {
                                    item.LiveStockFemaleNumber = (item.LiveStockFemaleNumber ?? 0) + 1;
                                }
                            }
                        }
                    }
                }
            }

            // Running weaned totals across intervals in list order, computed only outside cockpit
            // mode and in interval mode. totalNumberWeanedBy adds the weaned counts of all three
            // weaning kinds for each interval to those of the earlier intervals.
            if (!cockpitResults && intervals != null)
            {
                int totalNumberWeanedBy = 0;
                int targetnumber = 0;
                int weanedByOverflow = 0;

                foreach (var item in activityFollowUpSemiElaboratedCriteria)
                {
                    // WeanedBy
                    totalNumberWeanedBy += (item.WeaningWeanedByNumber ?? 0) + (item.AdoptiveWeaningWeanedByNumber ?? 0) + (item.ArtificialWeaningWeanedByNumber ?? 0);

                    // The goal grows per day by batchFarrowingNumberTarget / regularInterval,
                    // multiplied by the interval's day count and by weanedByByParityTarget. With
                    // 4, 7 and 10 and 28-day intervals it adds 160 per interval, giving 160 then
                    // 320; weaned totals of 150 and 300 give gaps of -10 and -20. If any of the
                    // three inputs is not positive, goal and gap stay 0.
                    if (batchFarrowingNumberTarget > 0 && regularInterval > 0 && weanedByByParityTarget > 0)
                    {
                        // The (int) cast truncates the running sum, not each step. For 30-day
                        // intervals the step is about 171.43, so the goals read 171 and then 342.
                        targetnumber = (int)(targetnumber + (((decimal)batchFarrowingNumberTarget) / ((decimal)regularInterval)) * (item.Interval.EndDate.Subtract(item.Interval.StartDate).Days + 1) * weanedByByParityTarget);
                        weanedByOverflow = totalNumberWeanedBy - targetnumber;
                    }

                    // Only intervals with some weaning receive the running values. The others get
                    // WeaningWeanedByNumber, which is null there because it is set only together
                    // with WeaningNumber. Those cells stay empty while the running sums continue.
                    if (item.WeaningNumber != null || item.AdoptiveWeaningNumber != null || item.ArtificialWeaningNumber != null)
                    {
                        item.CumulativeWeanedByNumber = totalNumberWeanedBy;
                        item.CumulativeGoalWeanedByNumber = targetnumber;
                        item.CumulativeGapWeanedByNumber = weanedByOverflow;
                    }
                    else
                    {
                        item.CumulativeWeanedByNumber = item.WeaningWeanedByNumber;
                        item.CumulativeGoalWeanedByNumber = item.WeaningWeanedByNumber;
                        item.CumulativeGapWeanedByNumber = item.WeaningWeanedByNumber;
                    }
                }
            }

            return activityFollowUpSemiElaboratedCriteria;
        }
        #endregion

        #region UpdateCriteriaCountersWithPigletMortality
        /// <summary>
        /// Mise à jour des compteurs avecles mortalités.
        /// </summary>
        /// <param name="startDate">Date de début de la période de l'intervalle</param>
        /// <param name="endDate">Date de fin de la période de l'intervalle</param>
        /// <param name="semiElaboratedCriteria">Critères semi-élaborés du suivi d'activité</param>
        /// <param name="pigletMortalities">Mortalités des porcelets</param>
        /// <param name="localizationGroups">Groupes de localisations</param>
        public static void UpdateCriteriaCountersWithPigletMortality(DateTime startDate, DateTime endDate, List<ActivityFollowUpSemiElaboratedCriterion> semiElaboratedCriteria, List<ActivityFollowUpPigletMortality> pigletMortalities, Dictionary<Guid, Guid> localizationGroups)
        {
            // Adds piglet deaths to the counters from CalculationActivityFollowUpCriteriaCounters,
            // in place. Only deaths dated within the period and with Dead above 0 count, and a
            // null list does nothing. semiElaboratedCriteria must be non-null once any death
            // qualifies.
            if (pigletMortalities != null)
            {
                ActivityFollowUpSemiElaboratedCriterion activityFollowUpSemiElaboratedCriterion = null;
                foreach (var pigletMortality in pigletMortalities)
                {
                    // Mise à jour des mortalités seulement sur les lignes d'intervalles.
                    if (Lanlavik.Porc.Common.PODateHelper.Between(pigletMortality.Date, startDate, endDate))
                    {
                        // Pas de stockage si mortalité = 0
                        if (pigletMortality.Dead > 0)
                        {
                            // The mode is chosen from localizationGroups here, not from intervals,
                            // so in interval mode localizationGroups has to be null. Group mode
                            // drops deaths with no localization or an unmapped one. Interval mode
                            // takes the first interval whose bounds include the date, both ends
                            // inclusive.
                            if (localizationGroups != null)
                            {
                                activityFollowUpSemiElaboratedCriterion = null;

                                // Incrémentation des compteurs x localisations
                                if (pigletMortality.LocalizationId.HasValue)
                                {
                                    if (localizationGroups.ContainsKey(pigletMortality.LocalizationId.Value))
                                    {
                                        activityFollowUpSemiElaboratedCriterion = semiElaboratedCriteria.FirstOrDefault(item => GuidHelper.IsEqual(item.GroupingLocalizationId, localizationGroups[pigletMortality.LocalizationId.Value]));
                                    }
                                }
                            }
                            else
                            {
                                // Recherche de l'intervalle liée à la mortalité.
                                activityFollowUpSemiElaboratedCriterion = semiElaboratedCriteria.FirstOrDefault(item => DateHelper.IsLessThanOrEqualTo(item.Interval.StartDate, pigletMortality.Date) && DateHelper.IsGreaterThanOrEqualTo(item.Interval.EndDate, pigletMortality.Date));
                            }

                            if (activityFollowUpSemiElaboratedCriterion != null)
                            {
                                // Deaths add up per bucket: two records of 3 and 2 in one interval
                                // give 5.
                                activityFollowUpSemiElaboratedCriterion.PigletMortalityNumber = (activityFollowUpSemiElaboratedCriterion.PigletMortalityNumber ?? 0) + pigletMortality.Dead;
                            }
                        }
                    }
                }
            }
        }
        #endregion UpdateCriteriaCountersWithPigletMortality

        #region CalculationActivityFollowUpResults
        /// <summary>
        /// Calcul les données du suivi d'activité à partir des critères semi-élaborés du suivi d'activité.
        /// </summary>
        /// <param name="semiElaboratedCriteria">Critères semi-élaborés du suivi d'activité</param>
        /// <returns>Liste des <see cref="ActivityFollowUpCriterion"/>.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code GS")]
        public static List<ActivityFollowUpCriterion> CalculationActivityFollowUpResults(List<ActivityFollowUpSemiElaboratedCriterion> semiElaboratedCriteria)
        {
            // Converts each counter object into a criterion with decimal counts and rounded
            // ratios, one output per input in the same order. Null counters stay null rather than
            // becoming 0, so a blank cell means nothing was recorded. Each ratio is computed only
            // when its divisor is non-null and positive.
            if (semiElaboratedCriteria == null)
            {
                throw new ArgumentNullException("semiElaboratedCriteria");
            }

            List<ActivityFollowUpCriterion> activityFollowUpCriteria = new List<ActivityFollowUpCriterion>();

            int numberLiveBorn;
            int? numberLoss;
            ActivityFollowUpCriterion activityFollowUpCriterion = new ActivityFollowUpCriterion();
            foreach (ActivityFollowUpSemiElaboratedCriterion criterion in semiElaboratedCriteria)
            {
                // A new criterion is created for each counter object, so no value carries over
                // from the previous column.
                activityFollowUpCriterion = new ActivityFollowUpCriterion();
                #region Fiche 1 - Production
                activityFollowUpCriterion.ProductionUnitId = criterion.ProductionUnitId;
                activityFollowUpCriterion.Interval = criterion.Interval;
                activityFollowUpCriterion.GroupingLocalizationId = criterion.GroupingLocalizationId;

                activityFollowUpCriterion.CoveringNumber = criterion.CoveringNumber != null ? new decimal?((decimal)criterion.CoveringNumber) : null;
                activityFollowUpCriterion.CoveringGiltNumber = criterion.CoveringGiltNumber != null ? new decimal?((decimal)criterion.CoveringGiltNumber) : null;
                // Sow coverings are total coverings minus gilt coverings, for example 25 - 7 = 18.
                // Both counts are needed, and the covering branch writes them together.
                activityFollowUpCriterion.CoveringSowNumber = criterion.CoveringNumber != null && criterion.CoveringGiltNumber != null ? new decimal?((decimal)(criterion.CoveringNumber - criterion.CoveringGiltNumber)) : null;
                if (criterion.IntervalISS1Sum != null && criterion.IntervalISS1Number != null && criterion.IntervalISS1Number > 0)
                {
                    // The average weaning-to-first-covering interval is the sum of days divided by
                    // the count, rounded with RoundKind.Up to one decimal. 37 days over 7
                    // coverings is about 5.29 before rounding.
                    activityFollowUpCriterion.AverageIntervalWeaningFirstCovering = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, (decimal)criterion.IntervalISS1Sum / (decimal)criterion.IntervalISS1Number, 1);
                }

                activityFollowUpCriterion.CoveringOnCoveringNumber = criterion.CoveringOnCoveringNumber != null ? new decimal?((decimal)criterion.CoveringOnCoveringNumber) : null;
                if (criterion.FertilizingCoveringNumber != null && criterion.QualifiedCoveringNumber != null && criterion.QualifiedCoveringNumber > 0)
                {
                    // Fertilizing rate in percent: 45 fertilizing out of 50 qualified gives 90.0.
                    // With no qualified covering the rate stays null.
                    activityFollowUpCriterion.FertilizingCoveringRate = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, (decimal)criterion.FertilizingCoveringNumber / (decimal)criterion.QualifiedCoveringNumber * 100, 1);
                }

                activityFollowUpCriterion.AbortionNumber = criterion.AbortionNumber != null ? new decimal?((decimal)criterion.AbortionNumber) : null;
                #endregion
                #region Fiche 2 - Mise bas
                activityFollowUpCriterion.FarrowingNumber = criterion.FarrowingNumber != null ? new decimal?((decimal)criterion.FarrowingNumber) : null;
                // Total born needs both counts. The farrowing branch sets live born and still born
                // together, so they are null or non-null as a pair.
                activityFollowUpCriterion.TotalBornNumber = criterion.LiveBornNumber != null && criterion.StillBornNumber != null ? new decimal?((decimal)(criterion.LiveBornNumber + criterion.StillBornNumber)) : null;
                if ((criterion.LiveBornNumber != null || criterion.StillBornNumber != null) && criterion.FarrowingNumber != null && criterion.FarrowingNumber > 0)
                {
                    // Born per farrowing is (live + still) / farrowings, for example (114 + 6) /
                    // 10 = 12.0.
                    activityFollowUpCriterion.TotalBornByParity = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, (decimal)(criterion.LiveBornNumber + criterion.StillBornNumber) / (decimal)criterion.FarrowingNumber, 1);
                }

                activityFollowUpCriterion.LiveBornNumber = criterion.LiveBornNumber != null ? new decimal?((decimal)criterion.LiveBornNumber) : null;
                if (criterion.LiveBornNumber != null && criterion.FarrowingNumber != null && criterion.FarrowingNumber > 0)
                {
                    activityFollowUpCriterion.LiveBornByParity = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, (decimal)criterion.LiveBornNumber / (decimal)criterion.FarrowingNumber, 1);
                }

                activityFollowUpCriterion.StillBornNumber = criterion.StillBornNumber != null ? new decimal?((decimal)criterion.StillBornNumber) : null;
                if (criterion.StillBornNumber != null && criterion.FarrowingNumber != null && criterion.FarrowingNumber > 0)
                {
                    activityFollowUpCriterion.StillBornByParity = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, (decimal)criterion.StillBornNumber / (decimal)criterion.FarrowingNumber, 1);
                }

                if (criterion.StillBornNumber != null && (criterion.LiveBornNumber ?? 0) + (criterion.StillBornNumber ?? 0) > 0)
                {
                    // Still-born share of total born in percent: 6 out of 120 gives 5.0. The
                    // divisor treats a null count as 0, and a total of 0 leaves the rate null.
                    activityFollowUpCriterion.StillBornOnTotalBornRate = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, (decimal)criterion.StillBornNumber / ((criterion.LiveBornNumber ?? 0) + (criterion.StillBornNumber ?? 0)) * 100, 1);
                }

                activityFollowUpCriterion.MummifiedNumber = criterion.MummifiedNumber != null ? new decimal?((decimal)criterion.MummifiedNumber) : null;
                if (criterion.MummifiedNumber != null && criterion.FarrowingWithMummifiedNumber != null && criterion.FarrowingWithMummifiedNumber > 0)
                {
                    // Divides by the farrowings where mummified was entered, not by all
                    // farrowings: 12 over 8 such farrowings gives 1.5.
                    activityFollowUpCriterion.MummifiedByParity = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, (decimal)criterion.MummifiedNumber / (decimal)criterion.FarrowingWithMummifiedNumber, 1);
                }

                activityFollowUpCriterion.KeptNumber = criterion.KeptNumber != null ? new decimal?((decimal)criterion.KeptNumber) : null;
                if (criterion.KeptNumber != null && criterion.FarrowingWithKeptNumber != null && criterion.FarrowingWithKeptNumber > 0)
                {
                    activityFollowUpCriterion.KeptByParity = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, (decimal)criterion.KeptNumber / (decimal)criterion.FarrowingWithKeptNumber, 1);
                }

                activityFollowUpCriterion.PigletMortalityNumber = criterion.PigletMortalityNumber != null ? new decimal?((decimal)criterion.PigletMortalityNumber) : null;
                #endregion
                #region Fiche 3 - Sevrage
                // With no weaning of any kind the total stays null, because the first branch can
                // only yield null. Otherwise the three kinds are summed with nulls as 0, for
                // example 10 + 2 + 1 = 13.
                if (criterion.WeaningNumber == null && criterion.AdoptiveWeaningNumber == null && criterion.ArtificialWeaningNumber == null)
                {
                    activityFollowUpCriterion.TotalWeaningsNumber = criterion.WeaningNumber != null ? new decimal?((decimal)criterion.WeaningNumber) : null;
                }
                else
                {
                    activityFollowUpCriterion.TotalWeaningsNumber = (decimal)((criterion.WeaningNumber ?? 0) + (criterion.AdoptiveWeaningNumber ?? 0) + (criterion.ArtificialWeaningNumber ?? 0));
                }

                activityFollowUpCriterion.WeaningNumber = criterion.WeaningNumber != null ? new decimal?((decimal)criterion.WeaningNumber) : null;
                activityFollowUpCriterion.AdoptiveWeaningNumber = criterion.AdoptiveWeaningNumber != null ? new decimal?((decimal)criterion.AdoptiveWeaningNumber) : null;
                activityFollowUpCriterion.ArtificialWeaningNumber = criterion.ArtificialWeaningNumber != null ? new decimal?((decimal)criterion.ArtificialWeaningNumber) : null;
                // The weaned total follows the same rule: null when there is no weaning of any
                // kind, otherwise the weaned counts of all three kinds summed.
                if (criterion.WeaningNumber == null && criterion.AdoptiveWeaningNumber == null && criterion.ArtificialWeaningNumber == null)
                {
                    activityFollowUpCriterion.TotalWeanedByNumber = criterion.WeaningWeanedByNumber != null ? new decimal?((decimal)criterion.WeaningWeanedByNumber) : null;
                }
                else
                {
                    activityFollowUpCriterion.TotalWeanedByNumber = (decimal)((criterion.WeaningWeanedByNumber ?? 0) + (criterion.AdoptiveWeaningWeanedByNumber ?? 0) + (criterion.ArtificialWeaningWeanedByNumber ?? 0));
                }

                // Weaned per weaning divides the weaned count of all three kinds by outside
                // weanings only. It is null when there was no outside weaning, even if adoptive or
                // artificial weanings exist.
                if ((criterion.WeaningWeanedByNumber != null || criterion.AdoptiveWeaningWeanedByNumber != null || criterion.ArtificialWeaningWeanedByNumber != null) && criterion.WeaningNumber != null)
                {
                    activityFollowUpCriterion.TotalWeanedByByParity = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, (decimal)((criterion.WeaningWeanedByNumber ?? 0) + (criterion.AdoptiveWeaningWeanedByNumber ?? 0) + (criterion.ArtificialWeaningWeanedByNumber ?? 0)) / (decimal)criterion.WeaningNumber, 1);
                }

                // Piglets available at weaning are the live born of the weaned litters plus
                // adopted piglets minus removed ones, across the three kinds, with nulls as 0. For
                // example 120 + 10 - 8 = 122.
                numberLiveBorn = (criterion.WeaningLiveBornNumber ?? 0) + (criterion.WeaningAdoptedNumber ?? 0) + (criterion.AdoptiveWeaningAdoptedNumber ?? 0) + (criterion.ArtificialWeaningAdoptedNumber ?? 0) - ((criterion.WeaningRemovedNumber ?? 0) + (criterion.AdoptiveWeaningRemovedNumber ?? 0) + (criterion.ArtificialWeaningRemovedNumber ?? 0));
                // Loss is the available count minus the weaned count. WeaningLiveBornNumber and
                // WeaningWeanedByNumber are not coalesced, so the loss is null when there was no
                // outside weaning. With 122 available and 110 weaned the loss is 12.
                numberLoss = criterion.WeaningLiveBornNumber + (criterion.WeaningAdoptedNumber ?? 0) + (criterion.AdoptiveWeaningAdoptedNumber ?? 0) + (criterion.ArtificialWeaningAdoptedNumber ?? 0) - ((criterion.WeaningRemovedNumber ?? 0) + (criterion.AdoptiveWeaningRemovedNumber ?? 0) + (criterion.ArtificialWeaningRemovedNumber ?? 0)) - (criterion.WeaningWeanedByNumber + (criterion.AdoptiveWeaningWeanedByNumber ?? 0) + (criterion.ArtificialWeaningWeanedByNumber ?? 0));
                // The rate is 12 / 122 × 100, about 9.84, rounded with RoundKind.Up to one
                // decimal. It is computed only when the loss exists and the available count is
                // positive.
                if (numberLoss.HasValue && numberLiveBorn > 0)
                {
                    activityFollowUpCriterion.LossRateOnLiveBorn = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, (decimal)numberLoss.Value / (decimal)numberLiveBorn * 100, 1);
                }

                // The cumulative values are copied unchanged from the counters; nothing is
                // recalculated here.
                activityFollowUpCriterion.CumulativeWeanedByNumber = criterion.CumulativeWeanedByNumber;
                activityFollowUpCriterion.CumulativeGoalWeanedByNumber = criterion.CumulativeGoalWeanedByNumber;
                activityFollowUpCriterion.CumulativeGapWeanedByNumber = criterion.CumulativeGapWeanedByNumber;
                #endregion
                #region Fiche 7 - Evolution dynamique du cheptel
                // Herd-dynamics counts convert like the others. LiveStockFemaleNumber is the
                // number of females present at the end of the interval, as counted earlier.
                activityFollowUpCriterion.EntryFemaleNumber = criterion.EntryFemaleNumber != null ? new decimal?((decimal)criterion.EntryFemaleNumber) : null;
                activityFollowUpCriterion.OutputFemaleNumber = criterion.OutputFemaleNumber != null ? new decimal?((decimal)criterion.OutputFemaleNumber) : null;
                activityFollowUpCriterion.OutputFemaleDeadNumber = criterion.OutputFemaleDeadNumber != null ? new decimal?((decimal)criterion.OutputFemaleDeadNumber) : null;
                activityFollowUpCriterion.LiveStockFemaleNumber = criterion.LiveStockFemaleNumber != null ? new decimal?((decimal)criterion.LiveStockFemaleNumber) : null;
                #endregion

                activityFollowUpCriteria.Add(activityFollowUpCriterion);
            }

            return activityFollowUpCriteria;
        }
        #endregion

        #region CalculationTotalAverageActivityFollowUpCriterion
        /// <summary>
        /// Calcul le critère TotaleMoyenne.
        /// </summary>
        /// <param name="semiElaboratedCriteria">Critère semi-élaboré</param>
        /// <returns>Critère du suivi d'activité du totale moyenne.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code lisible")]
        public static ActivityFollowUpCriterion CalculationTotalAverageActivityFollowUpCriterion(List<ActivityFollowUpSemiElaboratedCriterion> semiElaboratedCriteria)
        {
            // Sums the counters of all columns into one object and runs it through
            // CalculationActivityFollowUpResults. Total ratios therefore come from summed counts,
            // not from averaging the column ratios: intervals with 9 of 10 and 1 of 10 fertilizing
            // give 10 / 20 = 50.0. An empty list returns null.
            if (semiElaboratedCriteria == null)
            {
                throw new ArgumentNullException("semiElaboratedCriteria");
            }

            ActivityFollowUpCriterion totalAverageCriterion = null;

            if (!semiElaboratedCriteria.IsNullOrEmpty())
            {
                // Permet de faire la somme du total
                ActivityFollowUpSemiElaboratedCriterion seTotalAverageCriterion = new ActivityFollowUpSemiElaboratedCriterion();

                foreach (ActivityFollowUpSemiElaboratedCriterion criterion in semiElaboratedCriteria)
                {
                    // The total ends with the ProductionUnitId of the last criterion, while
                    // Interval and GroupingLocalizationId stay at their defaults.
                    seTotalAverageCriterion.ProductionUnitId = criterion.ProductionUnitId;

                    // Each field is added only when non-null, so a field that is null in every
                    // column stays null in the total. The difference between blank and zero thus
                    // reaches the total row.
                    if (criterion.CoveringNumber != null)
                    {
                        seTotalAverageCriterion.CoveringNumber = (seTotalAverageCriterion.CoveringNumber ?? 0) + criterion.CoveringNumber;
                    }

                    if (criterion.CoveringGiltNumber != null)
                    {
                        seTotalAverageCriterion.CoveringGiltNumber = (seTotalAverageCriterion.CoveringGiltNumber ?? 0) + criterion.CoveringGiltNumber;
                    }

                    if (criterion.CoveringOnCoveringNumber != null)
                    {
                        seTotalAverageCriterion.CoveringOnCoveringNumber = (seTotalAverageCriterion.CoveringOnCoveringNumber ?? 0) + criterion.CoveringOnCoveringNumber;
                    }

                    if (criterion.QualifiedCoveringNumber != null)
                    {
                        seTotalAverageCriterion.QualifiedCoveringNumber = (seTotalAverageCriterion.QualifiedCoveringNumber ?? 0) + criterion.QualifiedCoveringNumber;
                    }

                    if (criterion.FertilizingCoveringNumber != null)
                    {
                        seTotalAverageCriterion.FertilizingCoveringNumber = (seTotalAverageCriterion.FertilizingCoveringNumber ?? 0) + criterion.FertilizingCoveringNumber;
                    }

                    if (criterion.IntervalISS1Number != null)
                    {
                        seTotalAverageCriterion.IntervalISS1Number = (seTotalAverageCriterion.IntervalISS1Number ?? 0) + criterion.IntervalISS1Number;
                    }

                    if (criterion.IntervalISS1Sum != null)
                    {
                        seTotalAverageCriterion.IntervalISS1Sum = (seTotalAverageCriterion.IntervalISS1Sum ?? 0) + criterion.IntervalISS1Sum;
                    }

                    if (criterion.AbortionNumber != null)
                    {
                        seTotalAverageCriterion.AbortionNumber = (seTotalAverageCriterion.AbortionNumber ?? 0) + criterion.AbortionNumber;
                    }

                    if (criterion.FarrowingNumber != null)
                    {
                        seTotalAverageCriterion.FarrowingNumber = (seTotalAverageCriterion.FarrowingNumber ?? 0) + criterion.FarrowingNumber;
                    }

                    if (criterion.LiveBornNumber != null)
                    {
                        seTotalAverageCriterion.LiveBornNumber = (seTotalAverageCriterion.LiveBornNumber ?? 0) + criterion.LiveBornNumber;
                    }

                    if (criterion.StillBornNumber != null)
                    {
                        seTotalAverageCriterion.StillBornNumber = (seTotalAverageCriterion.StillBornNumber ?? 0) + criterion.StillBornNumber;
                    }

                    if (criterion.FarrowingWithMummifiedNumber != null)
                    {
                        seTotalAverageCriterion.FarrowingWithMummifiedNumber = (seTotalAverageCriterion.FarrowingWithMummifiedNumber ?? 0) + criterion.FarrowingWithMummifiedNumber;
                    }

                    if (criterion.MummifiedNumber != null)
                    {
                        seTotalAverageCriterion.MummifiedNumber = (seTotalAverageCriterion.MummifiedNumber ?? 0) + criterion.MummifiedNumber;
                    }

                    if (criterion.FarrowingWithKeptNumber != null)
                    {
                        seTotalAverageCriterion.FarrowingWithKeptNumber = (seTotalAverageCriterion.FarrowingWithKeptNumber ?? 0) + criterion.FarrowingWithKeptNumber;
                    }

                    if (criterion.KeptNumber != null)
                    {
                        seTotalAverageCriterion.KeptNumber = (seTotalAverageCriterion.KeptNumber ?? 0) + criterion.KeptNumber;
                    }

                    if (criterion.PigletMortalityNumber != null)
                    {
                        seTotalAverageCriterion.PigletMortalityNumber = (seTotalAverageCriterion.PigletMortalityNumber ?? 0) + criterion.PigletMortalityNumber;
                    }

                    if (criterion.WeaningNumber != null)
                    {
                        seTotalAverageCriterion.WeaningNumber = (seTotalAverageCriterion.WeaningNumber ?? 0) + criterion.WeaningNumber;
                    }

                    if (criterion.WeaningLiveBornNumber != null)
                    {
                        seTotalAverageCriterion.WeaningLiveBornNumber = (seTotalAverageCriterion.WeaningLiveBornNumber ?? 0) + criterion.WeaningLiveBornNumber;
                    }

                    if (criterion.WeaningStillBornNumber != null)
                    {
                        seTotalAverageCriterion.WeaningStillBornNumber = (seTotalAverageCriterion.WeaningStillBornNumber ?? 0) + criterion.WeaningStillBornNumber;
                    }

                    if (criterion.WeaningAdoptedNumber != null)
                    {
                        seTotalAverageCriterion.WeaningAdoptedNumber = (seTotalAverageCriterion.WeaningAdoptedNumber ?? 0) + criterion.WeaningAdoptedNumber;
                    }

                    if (criterion.WeaningRemovedNumber != null)
                    {
                        seTotalAverageCriterion.WeaningRemovedNumber = (seTotalAverageCriterion.WeaningRemovedNumber ?? 0) + criterion.WeaningRemovedNumber;
                    }

                    if (criterion.WeaningWeanedByNumber != null)
                    {
                        seTotalAverageCriterion.WeaningWeanedByNumber = (seTotalAverageCriterion.WeaningWeanedByNumber ?? 0) + criterion.WeaningWeanedByNumber;
                    }

                    if (criterion.AdoptiveWeaningNumber != null)
                    {
                        seTotalAverageCriterion.AdoptiveWeaningNumber = (seTotalAverageCriterion.AdoptiveWeaningNumber ?? 0) + criterion.AdoptiveWeaningNumber;
                    }

                    if (criterion.AdoptiveWeaningAdoptedNumber != null)
                    {
                        seTotalAverageCriterion.AdoptiveWeaningAdoptedNumber = (seTotalAverageCriterion.AdoptiveWeaningAdoptedNumber ?? 0) + criterion.AdoptiveWeaningAdoptedNumber;
                    }

                    if (criterion.AdoptiveWeaningRemovedNumber != null)
                    {
                        seTotalAverageCriterion.AdoptiveWeaningRemovedNumber = (seTotalAverageCriterion.AdoptiveWeaningRemovedNumber ?? 0) + criterion.AdoptiveWeaningRemovedNumber;
                    }

                    if (criterion.AdoptiveWeaningWeanedByNumber != null)
                    {
                        seTotalAverageCriterion.AdoptiveWeaningWeanedByNumber = (seTotalAverageCriterion.AdoptiveWeaningWeanedByNumber ?? 0) + criterion.AdoptiveWeaningWeanedByNumber;
                    }

                    if (criterion.ArtificialWeaningNumber != null)
                    {
                        seTotalAverageCriterion.ArtificialWeaningNumber = (seTotalAverageCriterion.ArtificialWeaningNumber ?? 0) + criterion.ArtificialWeaningNumber;
                    }

                    if (criterion.ArtificialWeaningAdoptedNumber != null)
                    {
                        seTotalAverageCriterion.ArtificialWeaningAdoptedNumber = (seTotalAverageCriterion.ArtificialWeaningAdoptedNumber ?? 0) + criterion.ArtificialWeaningAdoptedNumber;
                    }

                    if (criterion.ArtificialWeaningRemovedNumber != null)
                    {
                        seTotalAverageCriterion.ArtificialWeaningRemovedNumber = (seTotalAverageCriterion.ArtificialWeaningRemovedNumber ?? 0) + criterion.ArtificialWeaningRemovedNumber;
                    }

                    if (criterion.ArtificialWeaningWeanedByNumber != null)
                    {
                        seTotalAverageCriterion.ArtificialWeaningWeanedByNumber = (seTotalAverageCriterion.ArtificialWeaningWeanedByNumber ?? 0) + criterion.ArtificialWeaningWeanedByNumber;
                    }

                    if (criterion.EntryFemaleNumber != null)
                    {
                        seTotalAverageCriterion.EntryFemaleNumber = (seTotalAverageCriterion.EntryFemaleNumber ?? 0) + criterion.EntryFemaleNumber;
                    }

                    if (criterion.OutputFemaleNumber != null)
                    {
                        seTotalAverageCriterion.OutputFemaleNumber = (seTotalAverageCriterion.OutputFemaleNumber ?? 0) + criterion.OutputFemaleNumber;
                    }

                    if (criterion.OutputFemaleDeadNumber != null)
                    {
                        seTotalAverageCriterion.OutputFemaleDeadNumber = (seTotalAverageCriterion.OutputFemaleDeadNumber ?? 0) + criterion.OutputFemaleDeadNumber;
                    }

                    if (criterion.LiveStockFemaleNumber != null)
                    {
                        // Live stock is summed across columns, so a female present at the end of
                        // three intervals counts three times in the total.
                        seTotalAverageCriterion.LiveStockFemaleNumber = (seTotalAverageCriterion.LiveStockFemaleNumber ?? 0) + criterion.LiveStockFemaleNumber;
                    }

                    if (criterion.CumulativeWeanedByNumber != null)
                    {
                        // Cumulative values are summed like the plain counters.
                        // CalculationActivityFollowUpResults then copies them unchanged into the
                        // total criterion.
                        seTotalAverageCriterion.CumulativeWeanedByNumber = (seTotalAverageCriterion.CumulativeWeanedByNumber ?? 0) + criterion.CumulativeWeanedByNumber;
                    }

                    if (criterion.CumulativeGoalWeanedByNumber != null)
                    {
                        seTotalAverageCriterion.CumulativeGoalWeanedByNumber = (seTotalAverageCriterion.CumulativeGoalWeanedByNumber ?? 0) + criterion.CumulativeGoalWeanedByNumber;
                    }

                    if (criterion.CumulativeGapWeanedByNumber != null)
                    {
                        seTotalAverageCriterion.CumulativeGapWeanedByNumber = (seTotalAverageCriterion.CumulativeGapWeanedByNumber ?? 0) + criterion.CumulativeGapWeanedByNumber;
                    }
                }

                // Reuses the per-column conversion on a one-element list, so the total follows the
                // same null and rounding rules. FirstOrDefault takes that single result.
                totalAverageCriterion = CalculationActivityFollowUpResults(new List<ActivityFollowUpSemiElaboratedCriterion>() { seTotalAverageCriterion }).FirstOrDefault();
            }

            return totalAverageCriterion;
        }
        #endregion
    }
}
