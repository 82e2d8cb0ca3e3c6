/*
 * Builds two kinds of value lists: evenly spaced axis values from a mean and standard deviation or
 * from a min and max, and calendar periods (weeks, months, quarters, semesters, years) lying
 * between two dates. Both interval builders get a rounded step from GetInterval, snap both bounds
 * down to a multiple of that step, and list the values from the lower bound to the upper one.
 * LoadCollectivePeriodSelect hands the chosen kind to one period builder. Each builder starts at
 * the period holding endDate and steps backward, so its list runs newest first and its Ids are
 * numbered from 0. GetPreviousStartDate relies on that order, and the class keeps no state between
 * calls.
 */
#region NameSpaces

using Lanlavik.Porc.Common;
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Globalization;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    /// <summary>
    /// Breeding data calculation rule
    /// </summary>
    public static class CollectivePeriodResultRule
    {
        /// <summary>
        /// Covers the mean plus or minus two standard deviations in about ten steps. Example:
        /// deviation 5 and mean 50 give step GetInterval(2) = 2, lower bound 40 and upper bound 60,
        /// so the list is 40, 42, ..., 58, 60 (11 values).
        /// </summary>
        public static List<decimal> GetIntervalsWithStandardDeviation(decimal standardDeviation, decimal average)
        {
            List<decimal> intervals = new List<decimal>();

            // Four deviations is the width of the range from mean minus two deviations to mean
            // plus two, and dividing by 10 aims for about ten steps.
            decimal interval = GetInterval(((decimal)4 * standardDeviation / (decimal)10));
            // The (int) cast truncates toward zero, so a negative bound moves up and not down. A
            // quotient outside the int range makes the cast throw OverflowException.
            decimal arround = ((int)((average + standardDeviation * (decimal)2) / interval)) * interval;
            decimal begin = ((int)((average - standardDeviation * (decimal)2) / interval)) * interval;
            
            // When the lower bound is not below the upper one, as with a deviation of 0, nothing
            // is added here. The list then holds only the upper bound.
            while (begin < arround)
            {
                intervals.Add(begin);
                begin = begin + interval;
            }

            // The upper bound is added after the loop, so it is the last value and appears exactly
            // once, even when the steps land on it.
            intervals.Add(arround);

            return intervals;
        }

        /// <summary>
        /// Same scheme as the deviation version, but it spans the given min and max. Example: min 3
        /// and max 47 give step GetInterval(4.4) = 4, bounds 0 and 44, and values 0, 4, ..., 40,
        /// 44. The max itself can lie above the last value.
        /// </summary>
        public static List<decimal> GetIntervalsWithMinMax(decimal minValue, decimal maxValue)
        {
            List<decimal> intervals = new List<decimal>();

            decimal interval = GetInterval((maxValue - minValue) / (decimal)10);
            decimal arroundMaxValue = ((int)(maxValue / interval)) * interval;
            decimal arroundMinValue = ((int)(minValue / interval)) * interval;

            // When minValue is greater than maxValue, the loop is skipped and only the snapped max
            // is returned.
            while (arroundMinValue < arroundMaxValue)
            {
                intervals.Add(arroundMinValue);
                arroundMinValue = arroundMinValue + interval;
            }

            intervals.Add(arroundMaxValue);

            return intervals;
        }

        /// <summary>
        /// Maps a raw step to a rounded one: under 0.15 gives 0.1, under 0.25 gives 0.2, under 0.75
        /// gives 0.5, up to 10 floors to a whole number of at least 1, and above 10 floors to a multiple of ten.
        /// Example: 0.3 gives 0.5, 7.8 gives 7, 37 gives 30. The result is never zero.
        /// </summary>
        private static decimal GetInterval(decimal target)
        {
            // Every branch below assigns result, so this 0 is never returned. A negative target,
            // such as one from min greater than max, takes the first branch and gives 0.1.
            decimal result = 0;

            if (target < (decimal)0.15)
            {
                result = (decimal)0.1;
            }
            else if (target >= (decimal)0.15 && target < (decimal)0.25)
            {
                result = (decimal)0.2;
            }
            else if (target >= (decimal)0.25 && target < (decimal)0.75)
            {
                result = (decimal)0.5;
            }
            else if (target >= (decimal)0.75 && target <= (decimal)10)
            {
                result = Lanlavik.Math.Max((decimal)1, Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, target, 0));
            }
            else
            {
                result = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, target / 10, 0) * 10;
            }

            return result;
        }

        /// <summary>
        /// Load the periods for the searched
        /// </summary>
        /// <param name="startDate">The start of date</param>
        /// <param name="endDate">The end of date</param>
        /// <param name="kind">The kind of search</param>
        /// <returns>A list of period for combox</returns>
        public static List<CollectivePeriodResultSelect> LoadCollectivePeriodSelect(CollectivePeriodResultKind kind, DateTime startDate, DateTime endDate, string countryCode)
        {
            // If kind matches none of the cases, this empty list is returned.
            List<CollectivePeriodResultSelect> periods = new List<CollectivePeriodResultSelect>();

            switch (kind)
            {
                case CollectivePeriodResultKind.Week:
                    // Only weeks depend on countryCode, which is passed on to PODateHelper for the
                    // week start and week number.
                    periods = CalculationCollectivePeriodSelectWeek(startDate, endDate, countryCode);
                    break;
                case CollectivePeriodResultKind.Month:
                    periods = CalculationCollectivePeriodSelectMonth(startDate, endDate);
                    break;
                case CollectivePeriodResultKind.Quater:
                    periods = CalculationCollectivePeriodSelectQuater(startDate, endDate);
                    break;
                case CollectivePeriodResultKind.Semester:
                    periods = CalculationCollectivePeriodSelectSemester(startDate, endDate);
                    break;
                case CollectivePeriodResultKind.Year:
                    periods = CalculationCollectivePeriodSelectYear(startDate, endDate);
                    break;
            }

            return periods;
        }

        /// <summary>
        /// Get the start date of the previous period that compare with the selected periods
        /// </summary>
        /// <param name="periods">All the periods</param>
        /// <param name="selectPeriodId">The id of selected period</param>
        /// <returns>The stat date of the previous period\null if no previous period can be found</returns>
        public static DateTime? GetPreviousStartDate(List<CollectivePeriodResultSelect> periods, string selectPeriodId)
        {
            // Returns the StartDate of the entry that comes directly after the one whose Id equals
            // selectPeriodId. In lists from the builders below, that entry is the earlier period.
            // The result is null when the Id is not found or is on the last entry. If several
            // entries share the Id, the last match wins.
            if (periods == null)
            {
                throw new ArgumentNullException("periods");
            }

            DateTime? startDate = null;
            bool next = false;
            foreach (CollectivePeriodResultSelect period in periods)
            {
                if (next)
                {
                    startDate = period.StartDate;
                }
                // The flag is recomputed on every pass, so it only marks the entry right after a
                // match.
                next = period.Id == selectPeriodId;
            }
            return startDate;
        }

        /// <summary>
        /// Calculation the period by week
        /// </summary>
        /// <param name="startDate">The start period</param>
        /// <param name="endDate">The end period</param>
        /// <returns>A list of period</returns>
        private static List<CollectivePeriodResultSelect> CalculationCollectivePeriodSelectWeek(DateTime startDate, DateTime endDate, string countryCode)
        {
            List<CollectivePeriodResultSelect> periods = new List<CollectivePeriodResultSelect>();

            // The walk starts at the beginning of the week holding endDate and moves back one week
            // per pass.
            DateTime firstDayOfEndWeek = PODateHelper.GetFirstDayOfWeek(endDate, countryCode);

            int number = 0;
            string week = string.Empty;
            string year = string.Empty;

            // A week is kept while the day after its seventh day is later than startDate, compared
            // by date only. The loop ends once the weeks have gone back past startDate.
            while (DateHelper.IsGreaterThan(firstDayOfEndWeek.AddDays(7), startDate, DateComparisonType.DateOnly))
            {
                // The week-number string is read as four year characters followed by the week,
                // which is why it is split at position 4.
                week = PODateHelper.GetWeekNumber(firstDayOfEndWeek, countryCode).Substring(4);
                year = PODateHelper.GetWeekNumber(firstDayOfEndWeek, countryCode).Substring(0, 4);
                periods.Add(new CollectivePeriodResultSelect()
                {
                    Id = EnumHelper.GetDataValue<CollectivePeriodResultKind>(CollectivePeriodResultKind.Week) + number.ToString(CultureInfo.CurrentCulture),
                    Name = ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.CollectivePeriodResultSelectWeek", week, year),
                    StartDate = firstDayOfEndWeek,
                    EndDate = firstDayOfEndWeek.AddDays(6)
                });
                // Each Id is the kind's data value plus this counter, so 0 is the week holding
                // endDate, 1 the week before, and so on.
                firstDayOfEndWeek = firstDayOfEndWeek.AddDays(-7);
                number++;
            }

            return periods;
        }

        /// <summary>
        /// Calculation the period by month
        /// </summary>
        /// <param name="startDate">The start period</param>
        /// <param name="endDate">The end period</param>
        /// <returns>A list of period</returns>
        private static List<CollectivePeriodResultSelect> CalculationCollectivePeriodSelectMonth(DateTime startDate, DateTime endDate)
        {
            List<CollectivePeriodResultSelect> periods = new List<CollectivePeriodResultSelect>();

            DateTime firstDayOfEndMonth = PODateHelper.GetFirstDayOfMonth(endDate);
            int number = 0;
            // Unlike the week loop, this test uses the month's last day: AddMonths(1).AddDays(-1)
            // turns 1 Feb 2024 into 29 Feb 2024.
            while (DateHelper.IsGreaterThan(firstDayOfEndMonth.AddMonths(1).AddDays(-1), startDate, DateComparisonType.DateOnly))
            {
                periods.Add(new CollectivePeriodResultSelect()
                {
                    Id = EnumHelper.GetDataValue<CollectivePeriodResultKind>(CollectivePeriodResultKind.Month) + number.ToString(CultureInfo.CurrentCulture),
                    Name = ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.CollectivePeriodResultSelectMonth", firstDayOfEndMonth.ToString("MMM", CultureInfo.CurrentCulture), firstDayOfEndMonth.ToString("yy", CultureInfo.CurrentCulture)),
                    StartDate = firstDayOfEndMonth,
                    EndDate = firstDayOfEndMonth.AddMonths(1).AddDays(-1)
                });
                // Starting from a first of month, stepping back a month lands on the first of the
                // previous month.
                firstDayOfEndMonth = firstDayOfEndMonth.AddMonths(-1);
                number++;
            }
            return periods;
        }

        /// <summary>
        /// Calculation the period by quarter
        /// </summary>
        /// <param name="startDate">The start period</param>
        /// <param name="endDate">The end period</param>
        /// <returns>A list of period</returns>
        private static List<CollectivePeriodResultSelect> CalculationCollectivePeriodSelectQuater(DateTime startDate, DateTime endDate)
        {
            List<CollectivePeriodResultSelect> periods = new List<CollectivePeriodResultSelect>();

            // Snaps endDate to 1 Jan, 1 Apr, 1 Jul or 1 Oct of its year and drops the time of day.
            // Example: 20 May gives 1 Apr.
            DateTime firstDayOfEndQuater = endDate.Month >= 10 ? new DateTime(endDate.Year, 10, 1) :
                                           endDate.Month >= 7 ? new DateTime(endDate.Year, 7, 1) :
                                           endDate.Month >= 4 ? new DateTime(endDate.Year, 4, 1) :
                                           new DateTime(endDate.Year, 1, 1);

            int number = 0;
            int quater = 0;
            while (DateHelper.IsGreaterThan(firstDayOfEndQuater.AddMonths(3).AddDays(-1), startDate, DateComparisonType.DateOnly))
            {
                // Turns the quarter's start month into its number. Example: 1 Apr gives quarter 2,
                // which ends on 30 Jun.
                quater = firstDayOfEndQuater.Month == 1 ? 1 :
                         firstDayOfEndQuater.Month == 4 ? 2 :
                         firstDayOfEndQuater.Month == 7 ? 3 : 4;

                periods.Add(new CollectivePeriodResultSelect()
                {
                    Id = EnumHelper.GetDataValue<CollectivePeriodResultKind>(CollectivePeriodResultKind.Quater) + number.ToString(CultureInfo.CurrentCulture),
                    Name = ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.CollectivePeriodResultSelectQuater", quater.ToString("0", CultureInfo.CurrentCulture), firstDayOfEndQuater.ToString("yyyy", CultureInfo.CurrentCulture)),
                    StartDate = firstDayOfEndQuater,
                    EndDate = firstDayOfEndQuater.AddMonths(3).AddDays(-1)
                });
                // Going back three months from 1 Jan reaches 1 Oct of the previous year, so
                // quarters carry on across year boundaries.
                firstDayOfEndQuater = firstDayOfEndQuater.AddMonths(-3);
                number++;
            }
            return periods;
        }

        /// <summary>
        /// Calculation the period by semester
        /// </summary>
        /// <param name="startDate">The start period</param>
        /// <param name="endDate">The end period</param>
        /// <returns>A list of period</returns>
        private static List<CollectivePeriodResultSelect> CalculationCollectivePeriodSelectSemester(DateTime startDate, DateTime endDate)
        {
            List<CollectivePeriodResultSelect> periods = new List<CollectivePeriodResultSelect>();

            // A semester starts on 1 Jul when endDate falls in July or later, and on 1 Jan
            // otherwise.
            DateTime firstDayOfEndSemester = endDate.Month >= 7 ? new DateTime(endDate.Year, 7, 1) : new DateTime(endDate.Year, 1, 1);
            int number = 0;
            int semester = 0;
            while (DateHelper.IsGreaterThan(firstDayOfEndSemester.AddMonths(6).AddDays(-1), startDate, DateComparisonType.DateOnly))
            {
                // A start on 1 Jan is the first semester, and a start on 1 Jul is the second.
                semester = firstDayOfEndSemester.Month == 1 ? 1 : 2;
                periods.Add(new CollectivePeriodResultSelect()
                {
                    Id = EnumHelper.GetDataValue<CollectivePeriodResultKind>(CollectivePeriodResultKind.Semester) + number.ToString(CultureInfo.CurrentCulture),
                    Name = ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.CollectivePeriodResultSelectSemester", semester.ToString("0", CultureInfo.CurrentCulture), firstDayOfEndSemester.ToString("yyyy", CultureInfo.CurrentCulture)),
                    StartDate = firstDayOfEndSemester,
                    EndDate = firstDayOfEndSemester.AddMonths(6).AddDays(-1)
                });
                firstDayOfEndSemester = firstDayOfEndSemester.AddMonths(-6);
                number++;
            }

            return periods;
        }

        /// <summary>
        /// Calculation the period by year
        /// </summary>
        /// <param name="startDate">The start period</param>
        /// <param name="endDate">The end period</param>
        /// <returns>A list of period</returns>
        private static List<CollectivePeriodResultSelect> CalculationCollectivePeriodSelectYear(DateTime startDate, DateTime endDate)
        {
            List<CollectivePeriodResultSelect> periods = new List<CollectivePeriodResultSelect>();

            // The year period holding endDate runs from 1 Jan to 31 Dec, and its Name is just the
            // four-digit year.
            DateTime firstDayOfEndYear = new DateTime(endDate.Year, 1, 1);
            int number = 0;
            while (DateHelper.IsGreaterThan(firstDayOfEndYear.AddYears(1).AddDays(-1), startDate, DateComparisonType.DateOnly))
            {
                periods.Add(new CollectivePeriodResultSelect()
                {
                    Id = EnumHelper.GetDataValue<CollectivePeriodResultKind>(CollectivePeriodResultKind.Year) + number.ToString(CultureInfo.CurrentCulture),
                    Name = firstDayOfEndYear.ToString("yyyy", CultureInfo.CurrentCulture),
                    StartDate = firstDayOfEndYear,
                    EndDate = firstDayOfEndYear.AddYears(1).AddDays(-1)
                });
                // Each pass moves back one whole year until the year ending on 31 Dec is no longer
                // later than startDate.
                firstDayOfEndYear = firstDayOfEndYear.AddYears(-1);
                number++;
            }

            return periods;
        }
        
    }
}
