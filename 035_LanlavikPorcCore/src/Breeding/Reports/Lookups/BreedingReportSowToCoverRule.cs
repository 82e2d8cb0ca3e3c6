namespace Lanlavik.Porc.Core.Breeding.Reports.Lookups
{
	using Lanlavik.Data;
	using Lanlavik.Porc.Common;
	using Lanlavik.Porc.Core.Breeding;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// BreedingReportSowsToCover Rules
	/// </summary>
	public static class BreedingReportSowToCoverRule
	{
		/// <summary>
		/// Sows in filter.
		/// </summary>
		/// <param name="sows">The sows.</param>
		/// <param name="filter">The filter.</param>
		/// <param name="today">The actuelle date.</param>
		/// <returns>Returns list BreedingReportSowToCover</returns>
		/// <exception cref="System.ArgumentNullException">sows is null</exception>
		/// <exception cref="System.ArgumentNullException">filter is null</exception>
		public static List<BreedingReportSowToCover> SowsInFilter(List<BreedingReportSowToCover> sows, FilterBreedingReportSowToCover filter, DateTime today)
		{
			if (sows == null)
			{
				throw new ArgumentNullException("sows");
			}

			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}

			var result = new List<BreedingReportSowToCover>();

			foreach (BreedingReportSowToCover sow in sows)
			{
				bool predicateFilter = true;

				// From the 17/12/2012 the first Delay don't use so delayExceededToExpectedMating, batchare always containing from the filter
				if (
					(filter.IsBatchSelected && BatchFiltered(sow, filter, today)) ||
					(filter.IsWeekSelected && WeekFiltered(sow, filter, today))
					||
					(filter.IsPeriodSelected && filter.DateFrom.HasValue && filter.DateTo.HasValue && PeriodFiltered(sow, filter)))
				{ predicateFilter = true; }
				else
				{ predicateFilter = false; }

				if (predicateFilter)
				{
					// The status check runs only when at least one status box is ticked; with none
					// ticked every sow keeps passing.
					if (filter.IsSowsStatus || filter.IsGiltsStatus || filter.IsCycleGiltsStatus || filter.IsNoCycleGiltsStatus)
					{
						// Sows and gilts are told apart by entry parity and whether a covering
						// exists, and the gilt status also uses the last parity.
						bool isGilt = SowRule.IsGilt(sow.EntryParity, sow.ExistsCovering);
						GiltStatus status = SowRule.GetGiltStatus(sow.EntryParity, sow.LastEventLastParityParity, sow.ExistsCovering);

						// The branches act as an OR: a sow is kept if it matches any ticked
						// status.
						if (filter.IsSowsStatus && !isGilt)
						{
							predicateFilter = true;
						}
						else if (filter.IsGiltsStatus && isGilt)
						{
							predicateFilter = true;
						}
						else if (filter.IsCycleGiltsStatus && status == GiltStatus.Cycle)
						{
							predicateFilter = true;
						}
						else if (filter.IsNoCycleGiltsStatus && status == GiltStatus.Prepubertal)
						{
							predicateFilter = true;
						}
						else
						{ predicateFilter = false; }
					}
				}

				if (predicateFilter)
				{
					if (!filter.SowsGroupIds.IsNullOrEmpty())
					{
						// The sow is kept if it belongs to at least one of the selected sow
						// groups.
						bool containInSowGroup = false;
						foreach (Guid sowsGroupId in filter.SowsGroupIds)
						{
							containInSowGroup = containInSowGroup || sow.SowsGroupIds.Exists(sowsGroup => GuidHelper.IsEqual(sowsGroup, sowsGroupId));
						}

						predicateFilter &= containInSowGroup;
					}
				}

				if (predicateFilter && !filter.LocalizationIds.IsNullOrEmpty())
				{
					// A sow without a location is looked up as Guid.Empty, so it is kept only if
					// that value is in the list.
					predicateFilter = filter.LocalizationIds.Contains(sow.LocalizationId.GetValueOrDefault());
				}

				if (predicateFilter)
				{
					result.Add(sow);
				}
			}

			return result;
		}

		/// <summary>
		/// Periods the filtered.
		/// </summary>
		/// <param name="sow">The sow.</param>
		/// <param name="filter">The filter.</param>
		/// <returns>Returns true if filtered, else false</returns>
		/// <exception cref="System.ArgumentNullException">Sow can not be null</exception>
		/// <exception cref="System.ArgumentNullException">filter can not be null</exception>
		private static bool PeriodFiltered(BreedingReportSowToCover sow, FilterBreedingReportSowToCover filter)
		{
			if (sow == null)
			{
				throw new ArgumentNullException("sow");
			}

			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}

			bool predicateFilter = true;
			// The delay exclusion widens the period start back by DelayExceedingTo days; without
			// it only the end date limits the sow.
			if (filter.ExcludedDelay && filter.DelayExceedingTo != null)
			{
				if (sow.LastEventLastParityKind == BreedingEventKind.Weaning)
				{
					// For weaned sows the comparison date is the weaning date moved forward by
					// WeanedSowsFrom days, e.g. weaning on day 10 with 5 days gives day 15.
					predicateFilter = sow.LastEventLastParityDate.Value.AddDays(filter.WeanedSowsFrom.GetValueOrDefault()).IsGreaterThanOrEqualTo(filter.DateFrom.Value.AddDays(-filter.DelayExceedingTo.Value)) && sow.LastEventLastParityDate.Value.AddDays(filter.WeanedSowsFrom.GetValueOrDefault()).IsLessThanOrEqualTo(filter.DateTo);
				}
				else
				{
					// For other events the last event date is compared directly, so a lower bound
					// of DateFrom minus the delay applies.
					predicateFilter = sow.LastEventLastParityDate.IsGreaterThanOrEqualTo(filter.DateFrom.Value.AddDays(-filter.DelayExceedingTo.Value)) &&
														 sow.LastEventLastParityDate.IsLessThanOrEqualTo(filter.DateTo);
				}
			}
			else
			{
				if (sow.LastEventLastParityKind == BreedingEventKind.Weaning)
				{
					predicateFilter = sow.LastEventLastParityDate.Value.AddDays(filter.WeanedSowsFrom.GetValueOrDefault()).IsLessThanOrEqualTo(filter.DateTo);
				}
				else
				{
					// A sow with no last event falls back to its entry date.
					predicateFilter = (sow.LastEventLastParityDate ?? sow.EntryDate) <= filter.DateTo;
				}
			}

			return predicateFilter;
		}

		/// <summary>
		/// Determines whether the specified sow is week filtered.
		/// </summary>
		/// <param name="sow">The sow.</param>
		/// <param name="filter">The filter.</param>
		/// <param name="today">The actual date.</param>
		/// <returns>Returns true if the week contain in filter, else false</returns>
		/// <exception cref="System.ArgumentNullException">Sow can not be null</exception>
		/// <exception cref="System.ArgumentNullException">filter can not be null</exception>
		private static bool WeekFiltered(BreedingReportSowToCover sow, FilterBreedingReportSowToCover filter, DateTime today)
		{
			if (sow == null)
			{
				throw new ArgumentNullException("sow");
			}

			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}

			//From the 17/12/2012 the first Delay don't use so delayExceededToExpectedMating, batch are always containing from the filter
			bool predicateFilter = !filter.WeekIds.IsNullOrEmpty() && filter.WeekIds.Exists(week => week == sow.ExpectedWeekId);

			if (predicateFilter && filter.ExcludedDelay)
			{
				if (filter.DelayExceedingTo != null)
					predicateFilter = sow.ExpectedDate.IsGreaterThanOrEqualTo(PODateHelper.GetFirstDayOfWeek(today, filter.CountryCode).AddDays(-filter.DelayExceedingTo.Value));
			}

			return predicateFilter;
		}

		/// <summary>
		/// Determines whether the specified sow is batch filtered.
		/// </summary>
		/// <param name="sow">The sow.</param>
		/// <param name="filter">The filter.</param>
		/// <param name="today">The actual date.</param>
		/// <returns>Returns true if the week contain in filter, else false</returns>
		/// <exception cref="System.ArgumentNullException">Sow can not be null</exception>
		/// <exception cref="System.ArgumentNullException">filter can not be null</exception>
		public static bool BatchFiltered(BreedingReportSowToCover sow, FilterBreedingReportSowToCover filter, DateTime today)
		{
			if (sow == null)
			{
				throw new ArgumentNullException("sow");
			}

			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}

			// From the 17/12/2012 the first Delay don't use so delayExceededToExpectedMating, batch are always containing from the filter
			bool predicateFilter = !filter.BatchIds.IsNullOrEmpty() && filter.BatchIds.Exists(batch => GuidHelper.IsEqual(batch, sow.ExpectedBatchId));

			if (predicateFilter && filter.ExcludedDelay)
			{
				if (filter.DelayExceedingTo != null)
					predicateFilter = sow.ExpectedDate.IsGreaterThanOrEqualTo(today.AddDays(-filter.DelayExceedingTo.Value));
			}

			return predicateFilter;
		}

		/// <summary>
		/// Sows the status filtered.
		/// </summary>
		/// <param name="sows">The sows.</param>
		/// <param name="filter">The filter.</param>
		/// <returns>Returns list of BreedingReportSowToCover filtering or filtered</returns>
		/// <exception cref="System.ArgumentNullException">filter is null</exception>
		public static List<BreedingReportSowToCover> SowsInFilterForList(List<BreedingReportSowToCover> sows, FilterBreedingReportSowToCover filter, DateTime today)
		{
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}

			// The input list is returned itself when no step filters it, so callers may get back
			// the same instance.
			List<BreedingReportSowToCover> result = sows;
			if (filter.ExcludedDelay)
			{
				if (filter.DelayExceedingTo != null)
				{
					result = ExcludedFiltered(result, filter, today);
				}
			}

			// These combinations already cover every sow, as do no ticks at all, so status
			// filtering is skipped for them.
			if ((filter.IsSowsStatus && filter.IsGiltsStatus && !filter.IsCycleGiltsStatus && !filter.IsNoCycleGiltsStatus) ||
					(filter.IsSowsStatus && !filter.IsGiltsStatus && filter.IsCycleGiltsStatus && filter.IsNoCycleGiltsStatus) ||
					(!filter.IsSowsStatus && !filter.IsGiltsStatus && !filter.IsCycleGiltsStatus && !filter.IsNoCycleGiltsStatus))
			{
				// Pas de filtrage
			}
			else
			{
				result = SowStatusFiltered(result, filter);
			}

			if (!filter.SowsGroupIds.IsNullOrEmpty())
			{
				// Here group membership uses Contains, while SowsInFilter compares with
				// GuidHelper.IsEqual.
				result = result.Where(item => filter.SowsGroupIds.Exists(sowsGroupId => item.SowsGroupIds.Contains(sowsGroupId))).ToList();
			}

			return result;
		}

		/// <summary>
		/// Exclude results filtered
		/// </summary>
		/// <param name="coverings">The coverings.</param>
		/// <param name="filter">The filter.</param>
		/// <param name="today">Today</param>
		/// <returns>Returns Excluded coverings</returns>
		private static List<BreedingReportSowToCover> ExcludedFiltered(List<BreedingReportSowToCover> coverings, FilterBreedingReportSowToCover filter, DateTime today)
		{
			List<BreedingReportSowToCover> result = coverings;

			// The delay cut-off depends on the mode: today for batch, the first day of the week
			// for week, and none for period.
			if (filter.IsBatchSelected)
			{
				result = result.Where(item => item.ExpectedDate.IsGreaterThanOrEqualTo(today.AddDays(-filter.DelayExceedingTo.Value))).ToList();
			}
			else if (filter.IsWeekSelected)
			{
				result = result.Where(item => item.ExpectedDate.IsGreaterThanOrEqualTo(PODateHelper.GetFirstDayOfWeek(today, filter.CountryCode).AddDays(-filter.DelayExceedingTo.Value))).ToList();
			}

			return result;
		}

		/// <summary>
		/// Sows the status filtered.
		/// </summary>
		/// <param name="sows">The sows.</param>
		/// <param name="filter">The filter.</param>
		/// <returns>Returns list of BreedingReportSowToCover filtered</returns>
		private static List<BreedingReportSowToCover> SowStatusFiltered(List<BreedingReportSowToCover> sows, FilterBreedingReportSowToCover filter)
		{
			// Each ticked status adds its own matches; the cycle and no-cycle gilt boxes add
			// nothing when the gilt box already covers every gilt.
			List<BreedingReportSowToCover> result = new List<BreedingReportSowToCover>();
			if (filter.IsSowsStatus)
			{
				result.AddRange(sows.Where(item => !SowRule.IsGilt(item.EntryParity, item.ExistsCovering)).ToList());
			}

			if (filter.IsGiltsStatus)
			{
				result.AddRange(sows.Where(item => SowRule.IsGilt(item.EntryParity, item.ExistsCovering)).ToList());
			}

			if (filter.IsCycleGiltsStatus && !filter.IsGiltsStatus)
			{
				result.AddRange(sows.Where(item => SowRule.IsGilt(item.EntryParity, item.ExistsCovering) && SowRule.GetGiltStatus(item.EntryParity, item.LastEventLastParityParity, item.ExistsCovering) == GiltStatus.Cycle).ToList());
			}

			if (filter.IsNoCycleGiltsStatus && !filter.IsGiltsStatus)
			{
				result.AddRange(sows.Where(item => SowRule.IsGilt(item.EntryParity, item.ExistsCovering) && SowRule.GetGiltStatus(item.EntryParity, item.LastEventLastParityParity, item.ExistsCovering) == GiltStatus.Prepubertal).ToList());
			}

			return result;
		}

		/// <summary>
		/// Check the entity
		/// </summary>
		/// <param name="filterEntity">The filter entity.</param>
		/// <returns>Returns business result</returns>
		public static BusinessResult Check(FilterBreedingReportSowToCover filterEntity)
		{
			var result = new BusinessResult();

			// At least one selection mode is required.
			if (filterEntity.IsBatchSelected == false && filterEntity.IsWeekSelected == false && filterEntity.IsPeriodSelected == false)
			{
				result.AddError(() => filterEntity.IsPeriodSelected, BusinessErrorKindsCore.BreedingWorkSheet.ModeMandatory, "Core.Breeding.WorkSheets.Coverings.FilterWorkSheetBreedingCoveringControl.ModeMandatory");
			}

			if (filterEntity.IsPeriodSelected)
			{
				if (filterEntity.DateFrom == null || filterEntity.DateTo == null)
				{
					result.AddError(() => filterEntity.DateFrom, BusinessErrorKindsCore.BreedingWorkSheet.DateMandatory, "Core.Breeding.WorkSheets.Coverings.FilterWorkSheetBreedingCoveringControl.DateMandatory");
				}

				if (filterEntity.DateFrom != null)
				{
					// A start date later than the end date is an error on DateTo; the check runs
					// only when both dates are set.
					if (filterEntity.DateTo != null && filterEntity.DateFrom.IsGreaterThan(filterEntity.DateTo))
					{
						result.AddError(() => filterEntity.DateTo, BusinessErrorKindsCore.BreedingWorkSheet.DateError, "Core.Breeding.WorkSheets.Coverings.FilterWorkSheetBreedingCoveringControl.DateError");
					}
				}

				// Period mode needs WeanedSowsFrom because PeriodFiltered shifts weaning dates by
				// it.
				if (filterEntity.WeanedSowsFrom == null)
				{
					result.AddError(() => filterEntity.WeanedSowsFrom, BusinessErrorKindsCore.BreedingWorkSheet.WeanedSowsFromMandatory, "Core.Breeding.WorkSheets.Coverings.FilterWorkSheetBreedingCoveringControl.WeanedSowsFromMandatory");
				}
			}

			if (filterEntity.IsBatchSelected && filterEntity.BatchIds.IsNullOrEmpty())
			{
				result.AddError(() => filterEntity.BatchIds, BusinessErrorKindsCore.BreedingWorkSheet.BatchIdsMandatory, "Core.Breeding.WorkSheets.Coverings.FilterWorkSheetBreedingCoveringControl.BatchIdsMandatory");
			}

			if (filterEntity.IsWeekSelected && filterEntity.WeekIds.IsNullOrEmpty())
			{
				result.AddError(() => filterEntity.WeekIds, BusinessErrorKindsCore.BreedingWorkSheet.WeekIdsMandatory, "Core.Breeding.WorkSheets.Coverings.FilterWorkSheetBreedingCoveringControl.WeekIdsMandatory");
			}

			if (filterEntity.ExcludedDelay)
			{
				// The delay exclusion needs a number of days, as the filters read
				// DelayExceedingTo.Value.
				if (filterEntity.DelayExceedingTo == null)
				{
					result.AddError(() => filterEntity.DelayExceedingTo, BusinessErrorKindsCore.BreedingWorkSheet.DelayExceedingToMandatory, "Core.Breeding.WorkSheets.Coverings.FilterWorkSheetBreedingCoveringControl.DelayExceedingToMandatory");
				}
			}

			return result;
		}
	}
}
