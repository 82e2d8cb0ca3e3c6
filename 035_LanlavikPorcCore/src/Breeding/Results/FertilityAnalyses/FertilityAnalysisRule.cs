/*
 * Builds the data for four fertility-analysis charts, picks their axis bounds and works out the
 * end date of an analysis period. ComputeChartDatas sends each FertilityAnalysisDetail, by its
 * criterion, to one of four charts and to one of up to four series. AddSerieValues spreads that
 * detail's result values over chart points keyed by their position. GetFormattedChartValue rounds
 * each value to the number of decimals in the criterion's format, and the caller's four lists are
 * then filled in place. The axis helpers scan the finished points for the lowest value, the
 * highest value or the highest per-point sum and snap it to a whole number, ten or hundred, while
 * InitPeriodDateEnd turns the latest batch weaning into the end of the chosen period.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Results.LastInformations;
using Lanlavik.Porc.Core.Common;
using Lanlavik;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
	/// <summary>
	/// Rule for fertility analysis results
	/// </summary>
    public static partial class FertilityAnalysisRule
    {
        #region Public Methods

		/// <summary>
		/// Compute chart datas from a list of <see cref="FertilityAnalysisDetail"/>
		/// </summary>
		/// <param name="details">List of <see cref="FertilityAnalysisDetail"/></param>
        /// <param name="isPeriodSelected">Boolean indicating of period is selected</param>
        /// <param name="batches">List of <see cref="Batch"/></param>
        /// <param name="periodDuration"><see cref="FertilityAnalysisPeriodDuration"/></param>
		/// <param name="intervals">List of period <see cref="DateTimeInterval"/></param>
		/// <param name="countryCode">Country Code</param>
		/// <param name="fertilityRateEvolutionChart">List of <see cref="FertilityAnalysisChart"/></param>
		/// <param name="notFertilizingCoveringNextEventChart">List of <see cref="FertilityAnalysisChart"/></param>
		/// <param name="coveringNumberEvolutionChart">List of <see cref="FertilityAnalysisChart"/></param>
		/// <param name="coveringPerformancesChart">List of <see cref="FertilityAnalysisChart"/></param>

		public static void ComputeChartDatas(List<FertilityAnalysisDetail> details, bool isPeriodSelected, List<Batch> batches, FertilityAnalysisPeriodDuration periodDuration, List<DateTimeInterval> intervals, string countryCode,
           List<FertilityAnalysisChart> fertilityRateEvolutionChart, List<FertilityAnalysisChart> notFertilizingCoveringNextEventChart, List<FertilityAnalysisChart> coveringNumberEvolutionChart, List<FertilityAnalysisChart> coveringPerformancesChart)
        {
            // Only the details and the four output lists are checked here; batches, intervals,
            // periodDuration and countryCode are only passed on to GetGraphIntervalName.
            Requires.NotNull(details, "details");
            Requires.NotNull(fertilityRateEvolutionChart, "fertilityRateEvolutionChart");
            Requires.NotNull(notFertilizingCoveringNextEventChart, "notFertilizingCoveringNextEventChart");
            Requires.NotNull(coveringNumberEvolutionChart, "coveringNumberEvolutionChart");
            Requires.NotNull(coveringPerformancesChart, "coveringPerformancesChart");

            // Each dictionary maps a point index (the position of a value in a detail's
            // ResultValues) to its chart point, so details for different series that share an
            // index fill the same point.
            Dictionary<int, FertilityAnalysisChart> fertilityRateEvolutionChartDictionary = new Dictionary<int, FertilityAnalysisChart>();
            Dictionary<int, FertilityAnalysisChart> notFertilizingCoveringNextEventChartDictionary = new Dictionary<int, FertilityAnalysisChart>();
            Dictionary<int, FertilityAnalysisChart> coveringNumberEvolutionChartDictionary = new Dictionary<int, FertilityAnalysisChart>();
            Dictionary<int, FertilityAnalysisChart> coveringPerformancesChartDictionary = new Dictionary<int, FertilityAnalysisChart>();

            foreach (FertilityAnalysisDetail item in details)
            {
                // Decimals wanted for this criterion are the length of the text after the first
                // dot of CriterionFormat: "0.00" gives 2, while a format with no dot gives null
                // and leaves the values unrounded.
                int? decimalNumber = item.CriterionFormat.Split('.').Count() > 1 ? item.CriterionFormat.Split('.')[1].Length : (int?)null;
                
                //Taux de fertilité brut
                if ((int)item.CriterionId == (int)BreedingResultCriterion.SowAnimalNumberLactationWeaning)
                {
                    // Details whose criterion appears in none of the four chains below are
                    // ignored, and each criterion fills at most one series of a chart.
                    AddSerieValues(1, item, fertilityRateEvolutionChartDictionary, decimalNumber);
                }
                else if ((int)item.CriterionId == (int)BreedingResultCriterion.GiltAnimalNumberLactationWeaning)
                {
                    AddSerieValues(2, item, fertilityRateEvolutionChartDictionary, decimalNumber);
                }

                //Taux de fertilité net
                if ((int)item.CriterionId == (int)BreedingResultCriterion.SowAnimalNumberNotFertilizingCoveringNextEvent)
                {
                    // This chart takes four series: the two animal counts go to series 1 and 2,
                    // and the sow and gilt fertility rates go to series 3 and 4.
                    AddSerieValues(1, item, notFertilizingCoveringNextEventChartDictionary, decimalNumber);
                }
                else if ((int)item.CriterionId == (int)BreedingResultCriterion.GiltAnimalNumberNotFertilizingCoveringNextEvent)
                {
                    AddSerieValues(2, item, notFertilizingCoveringNextEventChartDictionary, decimalNumber);
                }
                else if ((int)item.CriterionId == (int)BreedingResultCriterion.SowFertilityRate)
                {
                    AddSerieValues(3, item, notFertilizingCoveringNextEventChartDictionary, decimalNumber);
                }
                else if ((int)item.CriterionId == (int)BreedingResultCriterion.GiltFertilityRate)
                {
                    AddSerieValues(4, item, notFertilizingCoveringNextEventChartDictionary, decimalNumber);
                }

               //Evolution du nombre de saillies
                if ((int)item.CriterionId == (int)BreedingResultCriterion.MeanCoverNumber)
                {
                    AddSerieValues(1, item, coveringNumberEvolutionChartDictionary, decimalNumber);
                }
                else if ((int)item.CriterionId == (int)BreedingResultCriterion.MeanGiltCoverNumber)
                {
                    AddSerieValues(2, item, coveringNumberEvolutionChartDictionary, decimalNumber);
                }
                else if ((int)item.CriterionId == (int)BreedingResultCriterion.MeanSowOrGiltCoverNumber)
                {
                    AddSerieValues(3, item, coveringNumberEvolutionChartDictionary, decimalNumber);
                }

                //Performances des saillies
                if ((int)item.CriterionId == (int)BreedingResultCriterion.MeanSowNumberCoverData)
                {
                    AddSerieValues(1, item, coveringPerformancesChartDictionary, decimalNumber);
                }
                else if ((int)item.CriterionId == (int)BreedingResultCriterion.MeanEmensingSowNumber)
                {
                    AddSerieValues(2, item, coveringPerformancesChartDictionary, decimalNumber);
                }
                else if ((int)item.CriterionId == (int)BreedingResultCriterion.AverageGestationLength)
                {
                    AddSerieValues(3, item, coveringPerformancesChartDictionary, decimalNumber);
                }
            }

            // Labels are set only after all details are merged, because each point's Id is its
            // index, and GetGraphIntervalName receives that index together with the period
            // settings to name the point.
            foreach (var fertilityRateEvolutionChartDictionaryItem in fertilityRateEvolutionChartDictionary.Values)
            {
                fertilityRateEvolutionChartDictionaryItem.IntervalName = GetGraphIntervalName(isPeriodSelected, batches, periodDuration, intervals, countryCode, fertilityRateEvolutionChartDictionaryItem.Id);
                // Only the fertility-rate chart gets tooltip texts, which format the Serie1 and
                // Serie2 values with a per-cent resource string.
                fertilityRateEvolutionChartDictionaryItem.ToolTipTextSerie1 = ApplicationResources.Instance.GetString("Core.Breeding.Results.FertilityAnalyses.ResultSowFertilityAnalysisForm.ToolTipValuePerCent", fertilityRateEvolutionChartDictionaryItem.Serie1);
                fertilityRateEvolutionChartDictionaryItem.ToolTipTextSerie2 = ApplicationResources.Instance.GetString("Core.Breeding.Results.FertilityAnalyses.ResultSowFertilityAnalysisForm.ToolTipValuePerCent", fertilityRateEvolutionChartDictionaryItem.Serie2);

			}
	
			foreach (var notFertilizingCoveringNextEventChartDictionaryItem in notFertilizingCoveringNextEventChartDictionary.Values)
			{
				notFertilizingCoveringNextEventChartDictionaryItem.IntervalName = GetGraphIntervalName(isPeriodSelected, batches, periodDuration, intervals, countryCode, notFertilizingCoveringNextEventChartDictionaryItem.Id);
			}

			foreach (var coveringNumberEvolutionChartDictionaryItem in coveringNumberEvolutionChartDictionary.Values)
			{
				coveringNumberEvolutionChartDictionaryItem.IntervalName = GetGraphIntervalName(isPeriodSelected, batches, periodDuration, intervals, countryCode, coveringNumberEvolutionChartDictionaryItem.Id);
			}

			foreach (var coveringPerformancesChartDictionaryItem in coveringPerformancesChartDictionary.Values)
			{
				coveringPerformancesChartDictionaryItem.IntervalName = GetGraphIntervalName(isPeriodSelected, batches, periodDuration, intervals, countryCode, coveringPerformancesChartDictionaryItem.Id);
			}

			// The caller's lists are cleared before being refilled, so earlier content is
			// replaced, and an empty details list leaves all four lists empty.
			fertilityRateEvolutionChart.Clear();
            fertilityRateEvolutionChart.AddRange(fertilityRateEvolutionChartDictionary.Values.ToList());

            notFertilizingCoveringNextEventChart.Clear();
            notFertilizingCoveringNextEventChart.AddRange(notFertilizingCoveringNextEventChartDictionary.Values.ToList());

            coveringNumberEvolutionChart.Clear();
            coveringNumberEvolutionChart.AddRange(coveringNumberEvolutionChartDictionary.Values.ToList());

            coveringPerformancesChart.Clear();
            coveringPerformancesChart.AddRange(coveringPerformancesChartDictionary.Values.ToList());

            return;
        }

        /// <summary>
        /// Writes each value of detail.ResultValues into series serieNumber of the point at the
        /// same index, creating that point with Id set to the index when no earlier detail made it.
        /// Example: values [80, null, 75] with serieNumber 2 set Serie2 of points 0, 1 and 2 to 80,
        /// null and 75. A later detail for the same series and index overwrites the earlier value,
        /// and a serieNumber outside 1 to 4 still creates points but sets no series.
        /// </summary>
        private static void AddSerieValues(int serieNumber, FertilityAnalysisDetail detail, Dictionary<int, FertilityAnalysisChart> chart, int? decimalNumber)
        {
            int i = 0;
            // Points are matched by position only, so values from different details combine into
            // one point just when they sit at the same index.
            foreach (decimal? value in detail.ResultValues)
            {
                if (!chart.ContainsKey(i))
                {
					chart.Add(i, new FertilityAnalysisChart { Id = i } );
				}
				if (serieNumber == 1)
				{
					chart[i].Serie1 = GetFormattedChartValue(value, decimalNumber);
				}
				if (serieNumber == 2)
				{
					chart[i].Serie2 = GetFormattedChartValue(value, decimalNumber);
				}
				else if (serieNumber == 3)
				{
					chart[i].Serie3 = GetFormattedChartValue(value, decimalNumber);
				}
				else if (serieNumber == 4)
				{
					chart[i].Serie4 = GetFormattedChartValue(value, decimalNumber);
				}
                i++;
            }
        }

        /// <summary>
        /// Rounds the value to decimalNumber places using the Near rounding kind of the Math type
        /// in use; a null value or an unknown number of decimals passes the value through
        /// unchanged.
        /// </summary>
        private static decimal? GetFormattedChartValue(decimal? value, int? decimalNumber)
        {
            if (!value.HasValue || !decimalNumber.HasValue)
            {
                return value;
            }

            return Math.Round(Math.RoundKind.Near, value.Value, (int)decimalNumber);
        }

		/// <summary>
		/// Return the axis min of the chart
		/// </summary>
		/// <param name="fertilityAnalysisChart">List of <see cref="FertilityAnalysisChart"/></param>
		/// <returns><see cref="fertilityAnalysisChart"/> min. If none value then 0 is returned.</returns>
		public static int GetRoundToLowerTenAxisMin(List<FertilityAnalysisChart> fertilityAnalysisChart)
		{
			// Scans every series of every point for the smallest non-null value; a null series is
			// replaced by the running minimum so it cannot lower it.
			decimal? resultMin = null;
			if (fertilityAnalysisChart.IsNotNullOrEmpty())
			{
				foreach (FertilityAnalysisChart item in fertilityAnalysisChart)
				{
					if (resultMin.HasValue)
					{
						resultMin = Math.Min(resultMin.Value, item.Serie1 ?? resultMin.Value, item.Serie2 ?? resultMin.Value, item.Serie3 ?? resultMin.Value, item.Serie4 ?? resultMin.Value);
					}
					else
					{
						// The first point with any value seeds the minimum from its first non-null
						// series and then takes the minimum over all its series; points before it
						// are all-null and add nothing.
						resultMin = item.Serie1 ?? item.Serie2 ?? item.Serie3 ?? item.Serie4;
						if (resultMin.HasValue)
						{
							resultMin = Math.Min(item.Serie1 ?? resultMin.Value, item.Serie2 ?? resultMin.Value, item.Serie3 ?? resultMin.Value, item.Serie4 ?? resultMin.Value);
						}
					}
				}
				// Floors to the multiple of ten at or below the minimum: 37.5 gives 30 and -3
				// gives -10, while zero is left as it is.
				if (resultMin.HasValue && resultMin != 0)
				{
					resultMin = System.Math.Floor(resultMin.Value / 10) * 10;
				}
			}
			// An empty list or points with no values at all give 0; the decimal-to-int conversion
			// throws OverflowException for a result outside the int range.
			return (int)(resultMin ?? 0);
		}

		/// <summary>
		/// Return the axis next upper 10 of the chart sum of series
		/// </summary>
		/// <param name="fertilityAnalysisChart">List of <see cref="FertilityAnalysisChart"/></param>
		/// <returns>The Round up Next 10 sum value of <see cref="fertilityAnalysisChart"/> series.</returns>
		public static int GetRoundUpNextTenSumAxisMax(List<FertilityAnalysisChart> fertilityAnalysisChart)
		{
			// Takes the largest sum of the four series over all points, counting null as 0; since
			// the running value starts at 0, the result is never below 0.
			decimal? resultMax = null;
			if (fertilityAnalysisChart.IsNotNullOrEmpty())
			{
				foreach (FertilityAnalysisChart item in fertilityAnalysisChart)
				{
					resultMax = Math.Max(resultMax ?? 0, (item.Serie1 ?? 0) + (item.Serie2 ?? 0) + (item.Serie3 ?? 0) + (item.Serie4 ?? 0));
				}
				// Rounds up to the next multiple of ten: a peak sum of 83.5 gives 90, and 90 stays
				// 90.
				if (resultMax.HasValue && resultMax != 0)
				{
					resultMax = System.Math.Ceiling(resultMax.Value / 10) * 10;
				}
			}
			return (int)(resultMax ?? 0);
		}


		/// <summary>
		/// Return the axis next upper 100 of the chart sum of series
		/// </summary>
		/// <param name="fertilityAnalysisChart">List of <see cref="FertilityAnalysisChart"/></param>
		/// <returns>The Round up Next 100 sum value of <see cref="fertilityAnalysisChart"/> series.</returns>
		public static int GetRoundUpNextHundredSumAxisMax(List<FertilityAnalysisChart> fertilityAnalysisChart)
		{
			// Same scan as GetRoundUpNextTenSumAxisMax, with an explicit null and empty check on
			// the list.
			decimal? resultMax = null;
			if (fertilityAnalysisChart != null && fertilityAnalysisChart.Any())
			{
				foreach (FertilityAnalysisChart item in fertilityAnalysisChart)
				{
					resultMax = Math.Max(resultMax ?? 0, (item.Serie1 ?? 0) + (item.Serie2 ?? 0) + (item.Serie3 ?? 0) + (item.Serie4 ?? 0));
				}
				// Rounds up to the next multiple of a hundred: 250 gives 300 and 300 stays 300,
				// while an empty list or all-null points give 0.
				if (resultMax != null && resultMax != 0)
				{
					resultMax = System.Math.Ceiling(resultMax.Value / 100) * 100;
				}
			}
			return (int)(resultMax ?? 0);
		}

		/// <summary>
		/// Return the axis min of the chart
		/// </summary>
		/// <param name="fertilityAnalysisChart">List of <see cref="FertilityAnalysisChart"/></param>
		/// <returns><see cref="fertilityAnalysisChart"/> min. If none value then 0 is returned.</returns>
		public static int GetRoundToLowerAxisMin(List<FertilityAnalysisChart> fertilityAnalysisChart)
		{
			// Same minimum search as GetRoundToLowerTenAxisMin, but the result is only floored to
			// a whole number.
			decimal? resultMin = null;
			if (fertilityAnalysisChart != null && fertilityAnalysisChart.Any())
			{
				foreach (FertilityAnalysisChart item in fertilityAnalysisChart)
				{
					if (resultMin != null)
					{
						resultMin = Math.Min(resultMin.Value, item.Serie1 ?? resultMin.Value, item.Serie2 ?? resultMin.Value, item.Serie3 ?? resultMin.Value, item.Serie4 ?? resultMin.Value);
					}
					else
					{
						resultMin = item.Serie1 ?? item.Serie2 ?? item.Serie3 ?? item.Serie4;
						if (resultMin != null)
						{
							resultMin = Math.Min(item.Serie1 ?? resultMin.Value, item.Serie2 ?? resultMin.Value, item.Serie3 ?? resultMin.Value, item.Serie4 ?? resultMin.Value);
						}
					}
				}
				// Example: a lowest value of 12.7 gives 12 and -0.5 gives -1.
				if (resultMin != null && resultMin != 0)
				{
					resultMin = System.Math.Floor(resultMin.Value);
				}
			}
			return (int)(resultMin ?? 0);
		}

		/// <summary>
		/// Return the axis next upper of the chart
		/// </summary>
		/// <param name="fertilityAnalysisChart">List of <see cref="FertilityAnalysisChart"/></param>
		/// <returns>The Round up Next value of <see cref="fertilityAnalysisChart"/> max.</returns>
		public static int GetRoundNextUpperAxisMax(List<FertilityAnalysisChart> fertilityAnalysisChart)
		{
			// Looks for the largest single series value over all points, counting null as 0, so
			// data that is all negative or all null gives 0.
			decimal? resultMax = null;
			if (fertilityAnalysisChart != null && fertilityAnalysisChart.Any())
			{
				foreach (FertilityAnalysisChart item in fertilityAnalysisChart)
				{
					resultMax = Math.Max(resultMax ?? 0, item.Serie1 ?? 0, item.Serie2 ?? 0, item.Serie3 ?? 0, item.Serie4 ?? 0);
				}
				// Rounds up to a whole number: 12.1 gives 13 and 12 stays 12.
				if (resultMax != null && resultMax != 0)
				{
					resultMax = System.Math.Ceiling(resultMax.Value);
				}
			}
			return (int)(resultMax ?? 0);
		}

		/// <summary>
		/// Return the last event date from a list of <see cref="BreedingLastInformation"/>.
		/// </summary>
		/// <param name="breedingLastInformations">List of <see cref="BreedingLastInformation"/>.</param>
		/// <param name="periodDuration"><see cref="FertilityAnalysisPeriodDuration"/></param>
		/// <param name="countryCode">Country Code</param>
		/// <param name="today">Today</param>
		/// <returns>The last (with <see cref="LastEventKind.BatchWeaning"/>) of <see cref="breedingLastInformations"/> informations by given <see cref="FertilityAnalysisPeriodDuration"/> </returns>
		public static DateTime InitPeriodDateEnd(List<BreedingLastInformation> breedingLastInformations, FertilityAnalysisPeriodDuration periodDuration, string countryCode, DateTime today)
		{
			// Today is the fallback when there are no informations, when none is a batch weaning,
			// or when the duration matches no case below.
			DateTime result = today;
			DateTime dateTemp = new DateTime();
			dateTemp = today;

			if (breedingLastInformations != null && breedingLastInformations.Count > 0)
			{
				// Takes the latest EventDate among BatchWeaning informations;
				// DefaultIfEmpty(today) keeps Max from throwing when none match.
				dateTemp = breedingLastInformations.Where(item => item.EventKind == LastEventKind.BatchWeaning).Select(item => item.EventDate).DefaultIfEmpty(today).Max();
			}
			// A date equal to DateTime.MinValue (compared by date only) counts as no date, and
			// today is returned as it is.
			if (!DateHelper.IsEqualTo(dateTemp, DateTime.MinValue, DateComparisonType.DateOnly))
			{
				switch (periodDuration)
				{
				// Week-based durations end on the date itself, time of day included.
				case FertilityAnalysisPeriodDuration.WeeklyCampaign:
				case FertilityAnalysisPeriodDuration.Week:
					result = dateTemp;
					break;
				// Ends on the last day of that week, as worked out by PODateHelper for
				// countryCode.
				case FertilityAnalysisPeriodDuration.WeeklyGrid:
					result = PODateHelper.GetLastDayOfWeek(dateTemp, countryCode);
					break;
				// Ends on the last day of the date's month, as worked out by PODateHelper.
				case FertilityAnalysisPeriodDuration.Month:
					result = PODateHelper.GetLastDayOfMonth(dateTemp);
					break;
				// Snaps to the last day of the calendar quarter holding the date: months 10-12,
				// 7-9, 4-6 and 1-3 end on 31 Dec, 30 Sep, 30 Jun and 31 Mar, so 14 August gives 30
				// September of the same year.
				case FertilityAnalysisPeriodDuration.Trimester:
					if (dateTemp.Month >= 10)
					{
						result = new DateTime(dateTemp.Year, 12, 31);
					}
					else if (dateTemp.Month >= 7)
					{
						result = new DateTime(dateTemp.Year, 09, 30);
					}
					else if (dateTemp.Month >= 4)
					{
						result = new DateTime(dateTemp.Year, 06, 30);
					}
					else
					{
						result = new DateTime(dateTemp.Year, 03, 31);
					}
					break;
				// Ends on 31 December of the date's year; like the quarter ends, this result is
				// built at midnight with no time of day.
				case FertilityAnalysisPeriodDuration.Year:
					result = new DateTime(dateTemp.Year, 12, 31);
					break;
				}
			}

			return result;
		}

        #endregion
    }
}
