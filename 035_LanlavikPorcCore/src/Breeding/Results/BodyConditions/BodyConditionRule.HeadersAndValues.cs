/*
 * Helpers that turn a body-condition filter into month intervals, tie each criterion to the event
 * whose configured remark labels it, build header text from remarks and localized resources, and
 * look up or combine stored measurements. GetCriterionHeader builds on GetPrefixCriterionName and
 * GetBodyConditionHeader. The pregnancy-gain and lactation-loss calculations each make two calls
 * to GetBodyConditionValue. The evolution-header and batch-month right methods read the same
 * interval or batch lists, and intervals win whenever they are non-empty. No state is kept between
 * calls: each method reads only its arguments and the shared resource instance.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Lanlavik;
	using Lanlavik.Data;
	using Lanlavik.Rights;
	using Lanlavik.Porc.Common;
	using Lanlavik.Porc.Core.Breeding.Batches;
	using Lanlavik.Porc.Core.Breeding.Results.BodyConditions;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.Porc.Core.Common.Remarks;

	/// <summary>
	/// Class body condition rule
	/// </summary>
	public static partial class BodyConditionRule
	{
		/// <summary>
		/// Get the period beetween 2 dates 
		/// </summary>
		/// <param name="filter"></param>
		/// <param name="nbMax"></param>
		/// <returns></returns>
		public static List<DateTimeInterval> GetPeriods(BodyConditionFilter filter, int nbMax)
		{
			// A null filter throws here, before any list is built.
			Requires.NotNull(filter, "filter");

			List<DateTimeInterval> dateTimeIntervals = new List<DateTimeInterval>();
			DateTime firstDate = default(DateTime);
			DateTime lastDate = default(DateTime);
			int i = 0;

			// Two modes. With a usable last date, months are walked backward from it. With only a
			// usable first date, months are walked forward. When no period is selected, or neither
			// date is usable, the result is an empty list.
			if (filter.IsPeriodSelected && filter.LastDate != null && filter.LastDate != default(DateTime))
			{
				lastDate = filter.LastDate.Value;
				// Each interval runs from the first of lastDate's month to lastDate, so the first
				// one may be partial and later ones are whole months. For example, with a last
				// date of 15 March, a first date of 10 January and nbMax 3, the result is 1–15
				// March, all of February, then 1–31 January; the loop stops because 1 January is
				// not after 10 January. The oldest interval can therefore start before FirstDate.
				// As a do-while, the loop always adds at least one interval, even when nbMax is
				// zero.
				do
				{
					firstDate = PODateHelper.GetFirstDayOfMonth(lastDate);
					dateTimeIntervals.Add(new DateTimeInterval { StartDate = firstDate, EndDate = lastDate });
					lastDate = firstDate.AddDays(-1);
					i++;
				}
				while (((filter.FirstDate == null) || firstDate.IsGreaterThan(filter.FirstDate, DateComparisonType.DateOnly)) && i < nbMax);
			}
			else if (filter.IsPeriodSelected)
			{
				// Forward mode ignores LastDate and stops only on the nbMax count. The first
				// interval starts on FirstDate itself, which may be mid-month: 10 January gives
				// 10–31 January, then whole months after it. The do-while again yields at least
				// one interval.
				if (filter.FirstDate != null && filter.FirstDate != default(DateTime))
				{
					firstDate = filter.FirstDate.Value;
					do
					{
						lastDate = PODateHelper.GetLastDayOfMonth(firstDate);
						dateTimeIntervals.Add(new DateTimeInterval { StartDate = firstDate, EndDate = lastDate });
						firstDate = lastDate.AddDays(1);
						i++;
					}
					while (i < nbMax);
				}
			}
			// Both modes return the newest interval first; the forward mode's list is reversed by
			// this sort.
			return dateTimeIntervals.OrderByDescending(item => item.StartDate).ToList();
		}

		/// <summary>
		/// Get body condition header
		/// </summary>
		/// <param name="preferenceBodyConditionRemarks"></param>
		/// <param name="remarks"></param>
		/// <param name="bodyConditionKind"></param>
		/// <param name="bodyConditionEvent"></param>
		/// <param name="isGetCode"></param>
		/// <returns></returns>
		public static string GetBodyConditionHeader(List<PreferenceBodyConditionRemark> preferenceBodyConditionRemarks, List<Remark> remarks, BodyConditionKind bodyConditionKind, BodyConditionEvent bodyConditionEvent, bool isGetCode = false)
		{
			// The result stays empty when no preference matches both kind and event, or when the
			// matched remark id is absent from remarks.
			string remarkName = string.Empty;

			if (preferenceBodyConditionRemarks.IsNotNullOrEmpty())
			{
				// If several preferences share the same kind and event, the first one wins.
				PreferenceBodyConditionRemark currentPreferenceBodyConditionRemark = preferenceBodyConditionRemarks.FirstOrDefault(item => item.BodyConditionKind == bodyConditionKind && item.BodyConditionEvent == bodyConditionEvent);

				if (currentPreferenceBodyConditionRemark != null)
				{
					// remarks is read only after a preference matches, so it must be non-null
					// whenever one can match.
					Remark remark = remarks.FirstOrDefault(item => item.Id.IsEqual(currentPreferenceBodyConditionRemark.RemarkId));

					if (remark != null)
					{
						// isGetCode selects the remark's code instead of its display name.
						remarkName = isGetCode == true ? remark.Code : remark.Name;
					}
				}
			}
			return remarkName;
		}

		/// <summary>
		/// Get prefix criterion name
		/// </summary>
		/// <param name="criterion"></param>
		/// <returns></returns>
		public static string GetPrefixCriterionName(BodyConditionCriterion criterion)
		{
			// Each listed criterion maps to a resource key formed from "Prefix" plus the criterion
			// name. Any criterion not listed gives an empty string.
			string prefixCriterionName = string.Empty;

			switch (criterion)
			{
				case BodyConditionCriterion.NumberLiveBornPerFarrowing:
					prefixCriterionName = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.BodyConditionCriterion.PrefixNumberLiveBornPerFarrowing");
					break;
				case BodyConditionCriterion.NumberStillBornPerFarrowing:
					prefixCriterionName = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.BodyConditionCriterion.PrefixNumberStillBornPerFarrowing");
					break;
				case BodyConditionCriterion.NumberTotalWeanedByPerFarrowing:
					prefixCriterionName = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.BodyConditionCriterion.PrefixNumberTotalWeanedByPerFarrowing");
					break;
				case BodyConditionCriterion.TotalWeanedByWeight:
					prefixCriterionName = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.BodyConditionCriterion.PrefixTotalWeanedByWeight");
					break;
				case BodyConditionCriterion.LossPercentageOnTotalBorn:
					prefixCriterionName = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.BodyConditionCriterion.PrefixLossPercentageOnTotalBorn");
					break;
				case BodyConditionCriterion.LossPercentageOnLiveBorn:
					prefixCriterionName = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.BodyConditionCriterion.PrefixLossPercentageOnLiveBorn");
					break;
				case BodyConditionCriterion.NumberTotalWeanedByPerFarrowingWeaning:
					prefixCriterionName = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.BodyConditionCriterion.PrefixNumberTotalWeanedByPerFarrowingWeaning");
					break;
				case BodyConditionCriterion.NumberTotalWeanedByPerFarrowingPreviousWeaning:
					prefixCriterionName = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.BodyConditionCriterion.PrefixNumberTotalWeanedByPerFarrowingPreviousWeaning");
					break;
				case BodyConditionCriterion.NumberTotalWeanedByPerFarrowingLactation:
					prefixCriterionName = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.BodyConditionCriterion.PrefixNumberTotalWeanedByPerFarrowingLactation");
					break;
				case BodyConditionCriterion.WeaningFertilizingCoveringRate:
					prefixCriterionName = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.BodyConditionCriterion.PrefixWeaningFertilizingCoveringRate");
					break;
				case BodyConditionCriterion.CoveringFertilizingCoveringRate:
					prefixCriterionName = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.BodyConditionCriterion.PrefixCoveringFertilizingCoveringRate");
					break;
			}
			return prefixCriterionName;
		}

		/// <summary>
		/// Get criterion header
		/// </summary>
		/// <param name="preferenceBodyConditionRemarks"></param>
		/// <param name="remarks"></param>
		/// <param name="bodyConditionKind"></param>
		/// <param name="bodyConditionCriterion"></param>
		/// <returns></returns>
		public static string GetCriterionHeader(List<PreferenceBodyConditionRemark> preferenceBodyConditionRemarks, List<Remark> remarks, BodyConditionKind bodyConditionKind, BodyConditionCriterion? bodyConditionCriterion)
		{
			// Convenience overload that drops the criterion and remark names returned through the
			// out parameters.
			string criterionName = string.Empty;
			string remarkName = string.Empty;
			return GetCriterionHeader(preferenceBodyConditionRemarks, remarks, bodyConditionKind, bodyConditionCriterion, out criterionName, out remarkName);
		}

		/// <summary>
		/// Get criterion header
		/// </summary>
		/// <param name="preferenceBodyConditionRemarks"></param>
		/// <param name="remarks"></param>
		/// <param name="bodyConditionKind"></param>
		/// <param name="bodyConditionCriterion"></param>
		/// <returns></returns>
		public static string GetCriterionHeader(List<PreferenceBodyConditionRemark> preferenceBodyConditionRemarks, List<Remark> remarks, BodyConditionKind bodyConditionKind, BodyConditionCriterion? bodyConditionCriterion, out string criterionName, out string remarkName)
		{
			string criterionHeader = string.Empty;
			// remarkName starts as a single space, not an empty string. A criterion that matches
			// no case, or the lactation criterion with an unlisted kind, therefore reports " "
			// with an empty header.
			remarkName = " ";

			// Calling .Value on a null criterion throws, so callers must pass a value despite the
			// nullable type.
			criterionName = GetPrefixCriterionName(bodyConditionCriterion.Value);

			// The criterion groups here match those in GetBodyConditionEvent: ReactingState,
			// Farrowing, Weaning. The remark name found for that event becomes the format argument
			// of the criterion's own resource string. It stays empty when no preference or remark
			// is configured.
			switch (bodyConditionCriterion)
			{
				case BodyConditionCriterion.CoveringFertilizingCoveringRate:
					remarkName = GetBodyConditionHeader(preferenceBodyConditionRemarks, remarks, bodyConditionKind, BodyConditionEvent.ReactingState);
					criterionHeader = ApplicationResources.Instance.GetString(bodyConditionCriterion.GetResourceString(), remarkName);
					break;

				case BodyConditionCriterion.NumberLiveBornPerFarrowing:
				case BodyConditionCriterion.NumberStillBornPerFarrowing:
				case BodyConditionCriterion.NumberTotalWeanedByPerFarrowing:
				case BodyConditionCriterion.TotalWeanedByWeight:
				case BodyConditionCriterion.LossPercentageOnTotalBorn:
				case BodyConditionCriterion.LossPercentageOnLiveBorn:
					remarkName = GetBodyConditionHeader(preferenceBodyConditionRemarks, remarks, bodyConditionKind, BodyConditionEvent.Farrowing);
					criterionHeader = ApplicationResources.Instance.GetString(bodyConditionCriterion.GetResourceString(), remarkName);
					break;

				case BodyConditionCriterion.NumberTotalWeanedByPerFarrowingWeaning:
				case BodyConditionCriterion.NumberTotalWeanedByPerFarrowingPreviousWeaning:
				case BodyConditionCriterion.WeaningFertilizingCoveringRate:
					remarkName = GetBodyConditionHeader(preferenceBodyConditionRemarks, remarks, bodyConditionKind, BodyConditionEvent.Weaning);
					criterionHeader = ApplicationResources.Instance.GetString(bodyConditionCriterion.GetResourceString(), remarkName);
					break;

				// The lactation criterion has no event remark. Instead, the header is formatted
				// with the kind's short name, and remarkName becomes the "loss previous lactation"
				// text formatted with that same short name.
				case BodyConditionCriterion.NumberTotalWeanedByPerFarrowingLactation:

					switch (bodyConditionKind)
					{
						case BodyConditionKind.BackfatThicknessValue:
							remarkName = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.BodyConditionCriterion.LossPreviousLactation", ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.BackfatThicknessShortName"));
							criterionHeader = ApplicationResources.Instance.GetString(bodyConditionCriterion.GetResourceString(), ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.BackfatThicknessShortName"));
							break;

						case BodyConditionKind.MuscleThicknessValue:
							remarkName = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.BodyConditionCriterion.LossPreviousLactation", ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.MuscleThicknessShortName"));
							criterionHeader = ApplicationResources.Instance.GetString(bodyConditionCriterion.GetResourceString(), ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.MuscleThicknessShortName"));
							break;

						case BodyConditionKind.WeightValue:
							remarkName = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.BodyConditionCriterion.LossPreviousLactation", ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.WeightShortName"));
							criterionHeader = ApplicationResources.Instance.GetString(bodyConditionCriterion.GetResourceString(), ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.WeightShortName"));
							break;

						case BodyConditionKind.NoteValue:
							remarkName = ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.BodyConditionCriterion.LossPreviousLactation", ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.NoteShortName"));
							criterionHeader = ApplicationResources.Instance.GetString(bodyConditionCriterion.GetResourceString(), ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.NoteShortName"));
							break;
					}
					break;
			}
			return criterionHeader;
		}

		/// <summary>
		/// Get body condition event
		/// </summary>
		/// <param name="criterion"></param>
		/// <returns></returns>
		public static BodyConditionEvent? GetBodyConditionEvent(BodyConditionCriterion criterion)
		{
			// Criteria outside the three groups, NumberTotalWeanedByPerFarrowingLactation
			// included, return null.
			BodyConditionEvent? bodyConditionEvent = null;
			switch (criterion)
			{
				case BodyConditionCriterion.CoveringFertilizingCoveringRate:
					bodyConditionEvent = BodyConditionEvent.ReactingState;
					break;

				case BodyConditionCriterion.NumberLiveBornPerFarrowing:
				case BodyConditionCriterion.NumberStillBornPerFarrowing:
				case BodyConditionCriterion.NumberTotalWeanedByPerFarrowing:
				case BodyConditionCriterion.TotalWeanedByWeight:
				case BodyConditionCriterion.LossPercentageOnTotalBorn:
				case BodyConditionCriterion.LossPercentageOnLiveBorn:
					bodyConditionEvent = BodyConditionEvent.Farrowing;
					break;

				case BodyConditionCriterion.NumberTotalWeanedByPerFarrowingWeaning:
				case BodyConditionCriterion.NumberTotalWeanedByPerFarrowingPreviousWeaning:
				case BodyConditionCriterion.WeaningFertilizingCoveringRate:
					bodyConditionEvent = BodyConditionEvent.Weaning;
					break;

				default:
					break;
			}
			return bodyConditionEvent;
		}

		/// <summary>
		/// Get body condition evolution header
		/// </summary>
		/// <param name="index"></param>
		/// <param name="intervals"></param>
		/// <param name="batches"></param>
		/// <returns></returns>
		public static string GetBodyConditionEvolutionHeader(int index, List<DateTimeInterval> intervals, List<Batch> batches)
		{
			string evolutionHeader = string.Empty;
			int newIndex = 0;

			if (intervals.IsNotNullOrEmpty())
			{
				// The list count is capped at 12, then index is subtracted. With 15 intervals,
				// index 1 gives position 11 and index 12 gives position 0. With 5 intervals, index
				// 1 gives position 4 and index 5 gives position 0. A negative result leaves the
				// header empty. On a newest-first list, such as GetPeriods returns, a higher index
				// therefore reaches a more recent entry.
				newIndex = (intervals.Count > 12 ? 12 : intervals.Count) - index;
				if (newIndex >= 0)
				{
					// The header is the interval's abbreviated month name and two-digit year,
					// formatted in the current culture.
					evolutionHeader = intervals[newIndex].StartDate.ToString("MMM yy", System.Globalization.CultureInfo.CurrentCulture);
				}
			}
			else if (batches.IsNotNullOrEmpty())
			{
				// Batches are used only when intervals are null or empty. Indexing is the same,
				// and the header is the batch name.
				newIndex = (batches.Count > 12 ? 12 : batches.Count) - index;

				if (newIndex >= 0)
				{
					evolutionHeader = batches[newIndex].Name;
				}
			}

			return evolutionHeader;
		}

		/// <summary>
		/// Get body condition batch month right type
		/// </summary>
		/// <param name="index"></param>
		/// <param name="intervals"></param>
		/// <param name="batches"></param>
		/// <returns></returns>
		public static RightType GetBodyConditionBatchMonthRightType(int index, List<DateTimeInterval> intervals, List<Batch> batches)
		{
			// R is granted when index is at most the list count. Unlike the header method, there
			// is no cap at 12. Intervals take priority over batches, and the result is None when
			// both are empty.
			RightType rightType = RightType.None;

			if (intervals.IsNotNullOrEmpty())
			{
				rightType = (intervals.Count >= index) ? RightType.R : RightType.None;
			}
			else if (batches.IsNotNullOrEmpty())
			{
				rightType = (batches.Count >= index) ? RightType.R : RightType.None;
			}
			return rightType;
		}

		/// <summary>
		/// Get body condition right type
		/// </summary>
		/// <param name="preferenceBodyConditionRemarks"></param>
		/// <param name="bodyConditionKind"></param>
		/// <param name="bodyConditionEvent"></param>
		/// <returns></returns>
		public static RightType GetBodyConditionRightType(List<PreferenceBodyConditionRemark> preferenceBodyConditionRemarks, BodyConditionKind bodyConditionKind, BodyConditionEvent bodyConditionEvent)
		{
			// R is granted only when a preference exists for the kind and event pair. This is the
			// same lookup GetBodyConditionHeader makes, but here the remark itself is not checked.
			RightType rightType = RightType.None;

			if (preferenceBodyConditionRemarks.IsNotNullOrEmpty())
			{
				PreferenceBodyConditionRemark preferenceBodyConditionRemark = preferenceBodyConditionRemarks.FirstOrDefault(item => item.BodyConditionKind == bodyConditionKind && item.BodyConditionEvent == bodyConditionEvent);

				rightType = preferenceBodyConditionRemark != null ? RightType.R : RightType.None;
			}
			return rightType;
		}

		/// <summary>
		/// Get body condition value
		/// </summary>
		/// <param name="values"></param>
		/// <param name="bodyConditionKind"></param>
		/// <param name="bodyConditionEvent"></param>
		/// <param name="eventDate"></param>
		/// <param name="parity"></param>
		/// <returns></returns>
		public static decimal? GetBodyConditionValue(List<BodyConditionValue> values, BodyConditionKind bodyConditionKind, BodyConditionEvent bodyConditionEvent, DateTime? eventDate = null, int? parity = null)
		{
			// The result is null when the list is empty, when no record matches, or when the event
			// is not in the switch.
			decimal? value = null;
			if (values.IsNotNullOrEmpty())
			{
				// A null parity ignores parity, so the first record for the kind and event is
				// taken whatever its parity.
				BodyConditionValue bodyConditionValue = values.FirstOrDefault(item => item.BodyConditionKey.BodyConditionKind == bodyConditionKind && item.BodyConditionKey.BodyConditionEvent == bodyConditionEvent && (parity != null ? item.Parity == parity : true));

				if (bodyConditionValue != null)
				{
					// Slaughter, Covering, Lactation and Farrowing return the matched value
					// without any date check.
					switch (bodyConditionEvent)
					{
						case BodyConditionEvent.Slaughter:
						case BodyConditionEvent.Covering:
						case BodyConditionEvent.Lactation:
						case BodyConditionEvent.Farrowing:
							value = bodyConditionValue.Value;
							break;

						case BodyConditionEvent.ReactingState:
						case BodyConditionEvent.Weaning:
							// ReactingState and Weaning match on date only when eventDate is
							// supplied. Only the first matched record is tested, so if its date
							// differs the result is null even when a later record carries the
							// requested date.
							if (eventDate == null || eventDate == default(DateTime))
							{
								value = bodyConditionValue.Value;
							}
							else
							{
								// A record with a default EventDate never matches a supplied date.
								// The comparison uses the calendar date and ignores the time.
								if (bodyConditionValue.EventDate != default(DateTime) && bodyConditionValue.EventDate.IsEqualTo(eventDate, DateComparisonType.DateOnly))
								{
									value = bodyConditionValue.Value;
								}
							}
							break;
					}
				}
			}
			return value;
		}

		/// <summary>
		/// Get body condition pregnancy gain
		/// </summary>
		/// <param name="values"></param>
		/// <param name="bodyConditionKind"></param>
		/// <param name="parity"></param>
		/// <returns></returns>
		public static decimal? GetBodyConditionPregnancyGain(List<BodyConditionValue> values, BodyConditionKind bodyConditionKind, int? parity)
		{
			decimal? pregnancyGainValue = null;
			// Both lookups pass a null date, so the date test for event matching is skipped, and
			// the supplied parity narrows both reads.
			decimal? covringValue = GetBodyConditionValue(values, bodyConditionKind, BodyConditionEvent.Covering, null, parity);

			// A lifted comparison with null is false, so a missing, zero or negative covering
			// value yields null without reading farrowing.
			if (covringValue > 0)
			{
				decimal? farrowingValue = GetBodyConditionValue(values, bodyConditionKind, BodyConditionEvent.Farrowing, null, parity);

				// For example, covering 14 and farrowing 18 give a gain of 4. A missing or
				// non-positive farrowing value gives null.
				pregnancyGainValue = farrowingValue > 0 ? farrowingValue - covringValue : null;
			}
			return pregnancyGainValue;
		}

		/// <summary>
		/// Get body condition lactation loss
		/// </summary>
		/// <param name="values"></param>
		/// <param name="bodyConditionKind"></param>
		/// <param name="parity"></param>
		/// <returns></returns>
		public static decimal? GetBodyConditionLactationLoss(List<BodyConditionValue> values, BodyConditionKind bodyConditionKind, int? parity)
		{
			decimal? lactationLoss = null;
			// The weaning value is read first and must be positive; otherwise the farrowing value
			// is never read.
			decimal? weaningValue = GetBodyConditionValue(values, bodyConditionKind, BodyConditionEvent.Weaning, null, parity);

			if (weaningValue > 0)
			{
				decimal? farrowingValue = GetBodyConditionValue(values, bodyConditionKind, BodyConditionEvent.Farrowing, null, parity);

				// The loss is farrowing minus weaning, so a positive result means the measure
				// fell. For example, farrowing 18 and weaning 15 give 3. A missing or non-positive
				// farrowing value yields null.
				lactationLoss = farrowingValue > 0 ? farrowingValue - weaningValue : null;
			}
			return lactationLoss;
		}
	}
}
