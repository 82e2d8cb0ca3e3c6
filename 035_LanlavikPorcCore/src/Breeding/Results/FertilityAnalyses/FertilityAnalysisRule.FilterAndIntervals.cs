/*
 * Validates a sow fertility analysis filter, turns its period settings into consecutive date
 * intervals, and builds labels for those intervals. CheckSowFilter gathers every rule violation
 * into one BusinessResult instead of stopping at the first one. CreateDateTimeIntervals returns
 * the intervals oldest first, ending on or covering the end date. The two label methods then read
 * one interval by its 1-based number. One label is for chart rectangles and the other for result
 * table headers. The chart method converts a 0-based Id to that number, and in batch mode it
 * returns the name of the batch at Id instead.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
	#region Using Directives

	using System;
	using System.Text;
	using System.Globalization;
	using Lanlavik.Data;
	using System.Diagnostics.CodeAnalysis;
	using System.Collections.Generic;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.Porc.Core.Breeding.Batches;
	using Lanlavik.Porc.Common;

	#endregion
	public static partial class FertilityAnalysisRule
	{
		#region Public static methods

		/// <summary>
		/// Checks integrity of SowFilter, and return set of BusinessResult.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Lisible")]
		public static BusinessResult CheckSowFilter(FilterSowFertilityAnalysis filter)
		{
			// A null filter is the only case that throws; every rule violation below is added to
			// the result instead.
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}

			// The caller must inspect this result, because errors only accumulate here and several
			// can be reported for one field.
			BusinessResult result = new BusinessResult();


			#region Verifie obligatoire production unit

			//Si la liste des unitées de productions n'est pas renseigné
			if (filter.ProductionUnitIds.IsNullOrEmpty())
			{
				// The production unit list is required whichever analysis mode is chosen.
				result.AddError(() => filter.ProductionUnitIds,
					BusinessErrorKindsCore.FertilityAnalysis.ProductionUnitMandatory, "Core.Breeding.Results.FertilityAnalyses.FilterSowFertilityAnalysisControl.ProductionUnitIdsMandatory");
			}

			#endregion

			#region Verifie les RadioButtons 

			// Exactly one of the three modes must be chosen: the booleans are counted, so two set
			// gives 2 and none gives 0, and both fail. The error is always attached to
			// IsPeriodSelected. The mode sections below still run for each flag that is set, so
			// two flags set can add errors from both sections.
			if ((filter.IsPeriodSelected ? 1 : 0) + (filter.IsLastBatchSelected ? 1 : 0) + (filter.IsBatchSelected ? 1 : 0) != 1)
			{
				result.AddError(() => filter.IsPeriodSelected,
					 BusinessErrorKindsCore.FertilityAnalysis.RadioButtonMandatory, "Core.Breeding.Results.FertilityAnalyses.FilterSowFertilityAnalysisControl.RadioButtonMandatory");
			}

			#endregion

			#region Verifie si PERIODIQUE est coché

			// These are the same inputs CreateDateTimeIntervals needs: an end date, a period count
			// and a duration.
			if (filter.IsPeriodSelected)
			{
				//date mandatory
				if (!filter.PeriodEndDate.HasValue)
				{
					result.AddError(() => filter.PeriodEndDate,
													  BusinessErrorKindsCore.FertilityAnalysis.PeriodEndDateMandatory,
													  "Core.Breeding.Results.FertilityAnalyses.FilterSowFertilityAnalysisControl.PeriodEndDateMandatory");
				}

				//Nombre de période
				if (filter.PeriodNumber == null)
				{
					result.AddError(() => filter.PeriodNumber,
													  BusinessErrorKindsCore.FertilityAnalysis.PeriodNumberMandatory,
													  "Core.Breeding.Results.FertilityAnalyses.FilterSowFertilityAnalysisControl.PeriodNumberMandatory");
				}
				else
				{
					// The count must be 1 to 12 inclusive, so 0 or 13 is rejected.
					if (!(filter.PeriodNumber.Value >= 1 && filter.PeriodNumber.Value <= 12))
					{
						result.AddError(() => filter.PeriodNumber,
					   BusinessErrorKindsCore.FertilityAnalysis.PeriodNumberInvalid,
					   "Core.Breeding.Results.FertilityAnalyses.FilterSowFertilityAnalysisControl.PeriodNumberInvalid");
					}
				}

				//Durée de période
				if (!filter.PeriodDuration.HasValue)
				{
					// Only the Personalized duration also needs CustomizedPeriodDuration;
					// CreateDateTimeIntervals throws without it.
					result.AddError(() => filter.PeriodDuration,
													  BusinessErrorKindsCore.FertilityAnalysis.PeriodDurationMandatory,
													  "Core.Breeding.Results.FertilityAnalyses.FilterSowFertilityAnalysisControl.PeriodDurationMandatory");
				}
				//si durée de périodement personnalisé
				else if (filter.PeriodDuration.Value == FertilityAnalysisPeriodDuration.Personalized)
				{
					//Si la durée personnalisé n'est pas renseigné
					if (!filter.CustomizedPeriodDuration.HasValue)
					{
						result.AddError(() => filter.CustomizedPeriodDuration,
														BusinessErrorKindsCore.FertilityAnalysis.CustomizedPeriodDurationMandatory,
														"Core.Breeding.Results.FertilityAnalyses.FilterSowFertilityAnalysisControl.CustomizedPeriodDurationMandatory");
					}
					else if (!(filter.CustomizedPeriodDuration.Value >= 1 && filter.CustomizedPeriodDuration.Value <= 999))
					{
						// A personalized duration must be between 1 and 999 days inclusive.
						result.AddError(() => filter.CustomizedPeriodDuration,
											BusinessErrorKindsCore.FertilityAnalysis.CustomizedPeriodDurationInvalid,
											"Core.Breeding.Results.FertilityAnalyses.FilterSowFertilityAnalysisControl.CustomizedPeriodDurationInvalid");
					}
				}

			}
			#endregion

			#region Vérifie si lots on été coché
			// Last batches mode needs exactly one production unit; the explicit null test keeps
			// Count from being read on a null list.
			if (filter.IsLastBatchSelected)
			{
				//Nombre de lots invalid si plus d'une production sélectionné
				if (filter.ProductionUnitIds == null || filter.ProductionUnitIds.Count != 1)
				{
					// Count != 1 covers both zero and several units, so an empty list reports this
					// error as well as the mandatory one above.
					result.AddError(() => filter.IsLastBatchSelected,
													  BusinessErrorKindsCore.FertilityAnalysis.IsLastBatchSelectedInvalid,
													  "Core.Breeding.Results.FertilityAnalyses.FilterSowFertilityAnalysisControl.IsLastBatchSelectedInvalid");

				}
				//Nombre de lots
				if (filter.BatchesNumber == null)
				{
					result.AddError(() => filter.BatchesNumber,
													  BusinessErrorKindsCore.FertilityAnalysis.BatchesNumberMandatory,
													  "Core.Breeding.Results.FertilityAnalyses.FilterSowFertilityAnalysisControl.BatchesNumberMandatory");
				}
				else
				{
					// The number of last batches must be 1 to 12 inclusive.
					if (!(filter.BatchesNumber.Value >= 1 && filter.BatchesNumber.Value <= 12))
					{
						result.AddError(() => filter.BatchesNumber,
											BusinessErrorKindsCore.FertilityAnalysis.BatchesNumberInvalid,
											"Core.Breeding.Results.FertilityAnalyses.FilterSowFertilityAnalysisControl.BatchesNumberInvalid");
					}
				}

				//Événement
				if (!filter.BatchesEvent.HasValue)
				{
					result.AddError(() => filter.BatchesEvent,
													  BusinessErrorKindsCore.FertilityAnalysis.BatchesEventMandatory,
													  "Core.Breeding.Results.FertilityAnalyses.FilterSowFertilityAnalysisControl.BatchesEventMandatory");
				}
			}
			#endregion

			#region Vérifie si lots sont selectionnés
			// Explicit batch selection follows the same one-unit rule and needs between 1 and 12
			// batch ids.
			if (filter.IsBatchSelected)
			{
				//Nombre de lots invalid si plus d'une production sélectionné
				if (filter.ProductionUnitIds == null || filter.ProductionUnitIds.Count != 1)
				{
					result.AddError(() => filter.IsBatchSelected,
													  BusinessErrorKindsCore.FertilityAnalysis.IsBatchSelectedInvalid,
													  "Core.Breeding.Results.FertilityAnalyses.FilterSowFertilityAnalysisControl.IsBatchSelectedInvalid");

				}

				// Objets obligatoires.
				if (filter.BatchIds.IsNullOrEmpty())
				{
					result.AddError(() => filter.BatchIds, BusinessErrorKindsCore.FertilityAnalysis.BatchIdsMandatory,
													   "Core.Breeding.Results.FertilityAnalyses.FilterSowFertilityAnalysisControl.BatchIdsMandatory");
				}
				//Nombre de lots sélectionnés est trop grand.
				if (filter.BatchIds != null && filter.BatchIds.Count > 12)
				{
					// The null guard means a missing list reports only the mandatory error, and a
					// list of 13 or more reports this one.
					result.AddError(() => filter.BatchIds, BusinessErrorKindsCore.FertilityAnalysis.BatchIdsInvalid,
													   "Core.Breeding.Results.FertilityAnalyses.FilterSowFertilityAnalysisControl.BatchIdsInvalid");
				}

			}
			#endregion
			#region Vérifie si parité
			// Parity is checked only when a comparison operator is chosen, and Parity must then be
			// 0 to 99.
			if (filter.OperatorParity != null)
			{
				#region Parité
				if (filter.Parity == null)
				{
					result.AddError(() => filter.Parity,
													BusinessErrorKindsCore.FertilityAnalysis.ParityMandatory,
													"Core.Breeding.Results.FertilityAnalyses.FilterSowFertilityAnalysisControl.ParityMandatory");
				}
				else
				{
					if (!(filter.Parity.Value >= 0 && filter.Parity.Value <= 99))
					{
						result.AddError(() => filter.Parity,
												BusinessErrorKindsCore.FertilityAnalysis.ParityInvalid,
												"Core.Breeding.Results.FertilityAnalyses.FilterSowFertilityAnalysisControl.ParityInvalid");
					}
				}
				#endregion

				// Between also needs an upper bound no lower than Parity and at most 99. For
				// example, Parity 3 with ParityMax 2 is invalid, and 3 is passed as a message
				// argument. If Parity is missing, only that error is reported and ParityMax is not
				// range-checked.
				if (filter.OperatorParity.Value == CompareOperator.Between)
				{
					#region ParitéMax
					if (filter.ParityMax == null)
					{
						result.AddError(() => filter.ParityMax,
														BusinessErrorKindsCore.FertilityAnalysis.ParityMaxMandatory,
														"Core.Breeding.Results.FertilityAnalyses.FilterSowFertilityAnalysisControl.ParityMaxMandatory");
					}
					else if (filter.Parity.HasValue)
					{
						if (!(filter.ParityMax.Value >= filter.Parity.Value && filter.ParityMax.Value <= 99))
						{
							result.AddError(() => filter.ParityMax,
													BusinessErrorKindsCore.FertilityAnalysis.ParityMaxInvalid,
													"Core.Breeding.Results.FertilityAnalyses.FilterSowFertilityAnalysisControl.ParityMaxInvalid", filter.Parity.Value);
						}
					}
					#endregion
				}
			}
			#endregion
			return result;
		}
		/// <summary>
		/// Creates list of intervals.
		/// </summary>
		/// <param name="endDate">date de fin</param>
		/// <param name="periodNumber">Nombre de période</param>
		/// <param name="periodDuration">Durée de période</param>
		/// <param name="customizedPeriodDuration">durée de période personnalisé</param>
		/// <returns>liste d'intervalles</returns>

		public static List<DateTimeInterval> CreateDateTimeIntervals(DateTime endDate, int periodNumber,
			FertilityAnalysisPeriodDuration periodDuration, int? customizedPeriodDuration)
		{
			// Only Personalized uses customizedPeriodDuration; other durations ignore it.
			if (periodDuration == FertilityAnalysisPeriodDuration.Personalized && !customizedPeriodDuration.HasValue)
			{
				throw new ArgumentNullException("customizedPeriodDuration");
			}
			// Every case fills the list from the earliest interval forward, so index 0 is the
			// oldest.
			List<DateTimeInterval> intervals = new List<DateTimeInterval>();
			DateTime newDate;
			switch (periodDuration)
			{
				case FertilityAnalysisPeriodDuration.DayPeriod:
					// Day mode gives one-day intervals ending on endDate: endDate on the 10th with
					// 3 periods gives the 8th, 9th and 10th. AddDays keeps endDate's time of day
					// here, while the month, quarter and year cases build midnight dates.
					newDate = endDate.AddDays(-periodNumber + 1);
					for (int i = 0; i < periodNumber; i++)
					{
						intervals.Add(new DateTimeInterval { StartDate = newDate, EndDate = newDate });
						newDate = newDate.AddDays(1);
					}
					break;
				case FertilityAnalysisPeriodDuration.WeekPeriod:
					// Week mode gives 7-day blocks ending exactly on endDate, not calendar weeks.
					// For example, 2 periods ending on the 14th give days 1 to 7 and 8 to 14.
					newDate = endDate.AddDays(periodNumber * 7 * -1 + 1);
					for (int i = 0; i < periodNumber; i++)
					{
						intervals.Add(new DateTimeInterval { StartDate = newDate, EndDate = newDate.AddDays(6) });
						newDate = newDate.AddDays(7);
					}
					break;
				case FertilityAnalysisPeriodDuration.MonthPeriod:

					// Month mode starts on day 1 of the month periodNumber-1 months before
					// endDate's month. For example, endDate in month 3 with 3 periods gives months
					// 1, 2 and 3. The last interval runs to the end of endDate's month, past
					// endDate itself.
					newDate = new DateTime(endDate.AddMonths(-periodNumber + 1).Year, endDate.AddMonths(-periodNumber + 1).Month, 1);
					for (int i = 0; i < periodNumber; i++)
					{
						// Adding one month to day 1 and going back one day gives that month's last
						// day, so month 2 ends on the 28th or 29th.
						intervals.Add(new DateTimeInterval { StartDate = newDate, EndDate = newDate.AddMonths(1).AddDays(-1) });
						newDate = newDate.AddMonths(1);
					}
					break;
				case FertilityAnalysisPeriodDuration.QuarterPeriod:
					// This maps endDate's month to the first month of its calendar quarter: months
					// 1-3 give 1, 4-6 give 4, 7-9 give 7 and 10-12 give 10. For example, month 8
					// gives 7.
					int newQuarterMonthBeginMonth =
						endDate.Month < 4 ? 1 :
						endDate.Month < 7 ? 4 : endDate.Month < 10 ? 7 : 10;
					newDate = new DateTime(endDate.Year, newQuarterMonthBeginMonth, 1);
					// Stepping back periodNumber-1 quarters lets AddMonths cross year boundaries.
					// For example, 3 periods from month 7 start in month 1, and 4 periods from
					// month 4 start in month 7 of the previous year.
					newDate = newDate.AddMonths(-(periodNumber - 1) * 3);
					for (int i = 0; i < periodNumber; i++)
					{
						intervals.Add(new DateTimeInterval { StartDate = newDate, EndDate = newDate.AddMonths(3).AddDays(-1) });
						newDate = newDate.AddMonths(3);
					}
					break;
				case FertilityAnalysisPeriodDuration.YearPeriod:

					// Year mode uses whole calendar years, so 3 periods cover endDate.Year-2
					// through endDate.Year.
					int newYear = endDate.Year - periodNumber + 1;
					for (int i = 0; i < periodNumber; i++)
					{
						intervals.Add(new DateTimeInterval
						{
							StartDate = new DateTime(newYear, 1, 1),
							EndDate = new DateTime(newYear, 12, 31)
						});
						newYear++;
					}
					break;
				case FertilityAnalysisPeriodDuration.Personalized:

					// Personalized mode gives periodNumber blocks of d days ending on endDate. For
					// example, d = 10 and 2 periods start at endDate-19 and give the ranges
					// endDate-19 to endDate-10 and endDate-9 to endDate.
					newDate = endDate.AddDays(periodNumber * customizedPeriodDuration.Value * -1 + 1);
					for (int i = 0; i < periodNumber; i++)
					{
						intervals.Add(new DateTimeInterval
						{
							StartDate = newDate,
							EndDate = newDate.AddDays(customizedPeriodDuration.Value - 1)
						});
						newDate = newDate.AddDays(customizedPeriodDuration.Value);
					}
					break;
				// An unhandled duration value yields an empty list rather than an exception.
				default:
					break;
			}
			return intervals;
		}

		/// <summary>
		/// Retourne Le nom de l'intervale à afficher sur son rectangle.
		/// </summary>
		/// <param name="Id">Identifiant de l'intervale intercepté sur les graphique, index de la liste en cas de les lots</param>
		public static string GetGraphIntervalName(bool isPeriodSelected, List<Batch> batches, FertilityAnalysisPeriodDuration periodDuration, List<DateTimeInterval> intervals, string countryCode, int Id)
		{
			// In period mode, Id is a 0-based chart index; the private overload expects a 1-based
			// interval number, hence Id + 1.
			if (isPeriodSelected)
			{
				return GetGraphIntervalName(periodDuration, intervals, countryCode, Id + 1);
			}
			else
			{
				// In batch mode, Id indexes batches directly and intervals are ignored; no batches
				// gives an empty label.
				if (batches == null || batches.Count == 0)
				{
					return string.Empty;
				}
				else
				{
					return batches[Id].Name;
				}
			}
		}
		/// <summary>
		/// Retourne Le nom de l'intervale à afficher sur son rectangle dans les graphique.
		/// </summary>
		/// <param name="countryCode">used to get week number</param>
		private static string GetGraphIntervalName(FertilityAnalysisPeriodDuration periodDuration, List<DateTimeInterval> intervals,
			string countryCode, int intervalNumber)
		{
			string result = string.Empty;
			// With no intervals the label is empty; otherwise intervalNumber is 1-based and must
			// not exceed the list count.
			if (!intervals.IsNullOrEmpty())
			{
				switch (periodDuration)
				{
					case FertilityAnalysisPeriodDuration.DayPeriod:
					case FertilityAnalysisPeriodDuration.Personalized:
						// Day and Personalized charts show only the start date. In a custom .NET
						// format, "/" is replaced by the current culture's date separator.
						result = intervals[intervalNumber - 1].StartDate.ToString("dd/MM/yy", CultureInfo.CurrentCulture);
						break;
					case FertilityAnalysisPeriodDuration.WeekPeriod:
						// The week is found from the first day of the week containing the interval
						// start, by the rules for countryCode. Characters 4-5 and then 2-3 of the
						// returned string fill the resource placeholders in that order, so that
						// string needs at least six characters.
						string week = PODateHelper.GetWeekNumber(PODateHelper.GetFirstDayOfWeek(intervals[intervalNumber - 1].StartDate, countryCode), countryCode);
						result = ApplicationResources.Instance.GetString("Core.Breeding.Results.FertilityAnalyses.ResultSowFertilityAnalysisForm.Week",
													   week.Substring(4, 2), week.Substring(2, 2));
						break;
					case FertilityAnalysisPeriodDuration.MonthPeriod:
						result = intervals[intervalNumber - 1].StartDate.ToString("MMM yy", CultureInfo.CurrentCulture);
						break;
					case FertilityAnalysisPeriodDuration.QuarterPeriod:
						string year = intervals[intervalNumber - 1].StartDate.ToString("yy", CultureInfo.CurrentCulture);
						// Start months 1, 4 and 7 map to quarters 1 to 3, and any other month
						// falls through to 4. Intervals from CreateDateTimeIntervals start only in
						// months 1, 4, 7 or 10.
						if (intervals[intervalNumber - 1].StartDate.Month == 1)
						{
							result = ApplicationResources.Instance.GetString("Core.Breeding.Results.FertilityAnalyses.ResultSowFertilityAnalysisForm.Trimester", 1, year);
						}
						else if (intervals[intervalNumber - 1].StartDate.Month == 4)
						{
							result = ApplicationResources.Instance.GetString("Core.Breeding.Results.FertilityAnalyses.ResultSowFertilityAnalysisForm.Trimester", 2, year);
						}
						else if (intervals[intervalNumber - 1].StartDate.Month == 7)
						{
							result = ApplicationResources.Instance.GetString("Core.Breeding.Results.FertilityAnalyses.ResultSowFertilityAnalysisForm.Trimester", 3, year);
						}
						else
						{
							result = ApplicationResources.Instance.GetString("Core.Breeding.Results.FertilityAnalyses.ResultSowFertilityAnalysisForm.Trimester", 4, year);
						}
						break;
					case FertilityAnalysisPeriodDuration.YearPeriod:
						// Year intervals are labelled by the four-digit year of their start.
						result = intervals[intervalNumber - 1].StartDate.ToString("yyyy", CultureInfo.CurrentCulture);
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// Retourne Le nom de l'intervale à afficher comme entête du tableau de résultat.
		/// </summary>
		public static string GetIntervalName(FertilityAnalysisPeriodDuration periodDuration, List<DateTimeInterval> intervals, int intervalNumber)
		{
			// Unlike the chart overload, a null list throws here, while an empty list still
			// returns an empty string.
			if (intervals == null)
			{
				throw new ArgumentNullException("intervals");
			}
			string result = string.Empty;
			if (!intervals.IsNullOrEmpty())
			{
				switch (periodDuration)
				{
					case FertilityAnalysisPeriodDuration.DayPeriod:
						result = intervals[intervalNumber - 1].StartDate.ToString("dd/MM/yy", CultureInfo.CurrentCulture);
						break;
					case FertilityAnalysisPeriodDuration.WeekPeriod:
					// Week and Personalized headers show the start and end dates separated by a
					// space, whereas the chart shows a week number or only the start date.
					case FertilityAnalysisPeriodDuration.Personalized:

						result = intervals[intervalNumber - 1].StartDate.ToString("dd/MM/yy", CultureInfo.CurrentCulture)
							+ " " + intervals[intervalNumber - 1].EndDate.ToString("dd/MM/yy", CultureInfo.CurrentCulture);
						break;
					case FertilityAnalysisPeriodDuration.MonthPeriod:
						result = intervals[intervalNumber-1].StartDate.ToString("MMM yy", CultureInfo.CurrentCulture);						
						break;
					case FertilityAnalysisPeriodDuration.QuarterPeriod:
						// Quarter headers show the first and last month of the quarter. The start
						// text is padded to 8 characters so the end month lines up across headers.
						result = intervals[intervalNumber - 1].StartDate.ToString("MMM yy", CultureInfo.CurrentCulture).PadRight(8)
							+ " " + intervals[intervalNumber - 1].EndDate.ToString("MMM yy", CultureInfo.CurrentCulture);
						break;
					case FertilityAnalysisPeriodDuration.YearPeriod:
						result = intervals[intervalNumber - 1].StartDate.ToString("yyyy", CultureInfo.CurrentCulture);
						break;
				}
			}
			return result;
		}
		#endregion
	}
}
