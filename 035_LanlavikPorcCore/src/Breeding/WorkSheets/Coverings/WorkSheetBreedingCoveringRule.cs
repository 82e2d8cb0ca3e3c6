/*
 * Selects covering worksheet rows that match a FilterWorkSheetBreedingCovering, and validates that
 * filter. Filtered decides one row at a time. The row must first match a ticked mode (batch, week
 * or period, through BatchFiltered, WeekFiltered and PeriodFiltered). It then goes through the
 * sow/gilt status, sows-group and localization tests. ReportCoveringFiltered runs Filtered on each
 * row, then passes the survivors to WorkSheetBreedingCoveringFiltered, which applies delay
 * exclusion, status and group rules again at list level. Check reports missing or inconsistent
 * filter values, including the dates and WeanedSowsFrom that period mode reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings
{
	/// <summary>Défini les règles liées au classe FilterWorkSheetBreedingCovering.</summary>
	public static class WorkSheetBreedingCoveringRule
	{

		#region [Metohds] Filtered 

		/// <summary>
		/// Retourne vrai si la liste des couvertures remplie le filtre.
		/// </summary>
		/// <param name="covering">Covering</param>
		/// <param name="filter">Filter</param>
		/// <returns>True si la liste remplie le filtre.</returns>
		public static bool Filtered(WorkSheetBreedingCovering covering, FilterWorkSheetBreedingCovering filter)
		{
			// This starting value is always overwritten by the mode test below.
			bool result = true;

			if (covering == null)
			{
				throw new ArgumentNullException("covering");
			}
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}
			// && binds tighter than ||, so each mode counts only when its flag is set, and one
			// matching mode is enough. Example: batch ticked but not matching, week ticked and
			// matching, gives true. Period mode also needs DateFrom, DateTo and WeanedSowsFrom, or
			// it never matches.
			if (filter.IsBatchSelected && BatchFiltered(covering, filter) || filter.IsWeekSelected && WeekFiltered(covering, filter) || (filter.IsPeriodSelected && filter.DateFrom.HasValue && filter.DateTo.HasValue && filter.WeanedSowsFrom.HasValue && PeriodFiltered(covering, filter)))
			{
				result = true;
			}
			else
			{
				result = false;
			}
			if (result)
			{
				// With no status ticked, the mode result stands unchanged.
				if (filter.IsSowsStatus || filter.IsGiltsStatus || filter.IsCycleGiltsStatus || filter.IsNoCycleGiltsStatus)
				{
					// Gilt-ness comes from the entry parity and whether a covering exists, with a
					// missing ExistCovering read as false.
					bool gilt = SowRule.IsGilt(covering.EntryParity, covering.ExistCovering.GetValueOrDefault());
					GiltStatus status = SowRule.GetGiltStatus(covering.EntryParity, covering.LastEventParity, covering.ExistCovering.GetValueOrDefault());

					// The first ticked status the row satisfies keeps it. Example: sows and cycle
					// gilts ticked, and a gilt whose status is Cycle, fails the first branch and
					// passes the third.
					if (filter.IsSowsStatus && !gilt)
					{
						result = true;
					}
					else if (filter.IsGiltsStatus && gilt)
					{
						result = true;
					}
					else if (filter.IsCycleGiltsStatus && status == GiltStatus.Cycle)
					{
						result = true;
					}
					else if (filter.IsNoCycleGiltsStatus && status == GiltStatus.NoCycle)
					{
						result = true;
					}
					else
					{
						// None of the ticked statuses fits the row, so it is excluded.
						result = false;
					}
				}
			}

			if (result && !filter.SowsGroupIds.IsNullOrEmpty())
			{
				bool group = false;
				// The row is kept if it shares at least one group id with the filter. Once group
				// is true, || skips further Exists calls.
				foreach (Guid sowsGroupId in filter.SowsGroupIds)
				{
					group = group || covering.SowsGroupIds.Exists
						(
							delegate(Guid sowsGroup)
							{
								return sowsGroup.IsEqual(sowsGroupId);
							}
						);
				}
				result &= group;
			}


			if (result && !filter.LocalizationIds.IsNullOrEmpty())
			{
				// A row without LocalizationId is compared using GetValueOrDefault's default
				// value.
				result = filter.LocalizationIds.Contains(covering.LocalizationId.GetValueOrDefault());
			}


			return result;
		}

		/// <summary>
		/// Date window for period mode. Weaning rows are dated LastEventDate plus WeanedSowsFrom
		/// days; other rows use LastEventDate, or EntryDate when it is missing.
		/// </summary>
		private static bool PeriodFiltered(WorkSheetBreedingCovering covering, FilterWorkSheetBreedingCovering filter)
		{
			if (covering == null)
			{
				throw new ArgumentNullException("covering");
			}
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}
			bool result = true;
			// With delay exclusion, the lower bound is DateFrom minus DelayExceedingTo days.
			// Example: DateFrom 10 March and a delay of 7 gives 3 March, and DateTo is the upper
			// bound.
			if (filter.ExcludedDelay && filter.DelayExceedingTo != null)
			{
				// LastEventDate.Value throws for a weaning row without a date. The non-weaning
				// branch compares full DateTime values through nullable operators, not DateOnly.
				if (covering.LastEventKind == BreedingEventKind.Weaning)
				{
					// Example: weaned 1 March with WeanedSowsFrom 5 gives 6 March, which lies
					// within 3 to 20 March and is kept.
					result = DateHelper.IsGreaterThanOrEqualTo(covering.LastEventDate.Value.AddDays(filter.WeanedSowsFrom.GetValueOrDefault()), filter.DateFrom.Value.AddDays(-filter.DelayExceedingTo.Value), DateComparisonType.DateOnly) && DateHelper.IsLessThanOrEqualTo(covering.LastEventDate.Value.AddDays(filter.WeanedSowsFrom.GetValueOrDefault()), filter.DateTo, DateComparisonType.DateOnly);
				}
				else
					result = ((covering.LastEventDate.HasValue ? covering.LastEventDate : covering.EntryDate) >= (filter.DateFrom.Value.AddDays(-filter.DelayExceedingTo.Value)) && (covering.LastEventDate.HasValue ? covering.LastEventDate : covering.EntryDate) <= filter.DateTo);
			}
			else
			{
				// Without exclusion only the upper bound DateTo applies, so any earlier date
				// passes.
				if (covering.LastEventKind == BreedingEventKind.Weaning)
				{
					result = DateHelper.IsLessThanOrEqualTo(covering.LastEventDate.Value.AddDays(filter.WeanedSowsFrom.GetValueOrDefault()), filter.DateTo, DateComparisonType.DateOnly);
				}
				else
					result = ((covering.LastEventDate.HasValue ? covering.LastEventDate : covering.EntryDate) <= filter.DateTo);
			}
			return result;
		}

		private static bool WeekFiltered(WorkSheetBreedingCovering covering, FilterWorkSheetBreedingCovering filter)
		{
			if (covering == null)
			{
				throw new ArgumentNullException("covering");
			}
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}
			// A null or empty WeekIds list matches nothing; otherwise the row's ExpectedWeekId
			// must be listed exactly.
			bool result = !filter.WeekIds.IsNullOrEmpty() && filter.WeekIds.Exists
			(
				delegate(string week)
				{
					return week == covering.ExpectedWeekId;
				}
			);

			// ExcludedDelay without DelayExceedingTo changes nothing here; Check reports that
			// case.
			if (result && filter.ExcludedDelay)
			{
				if (filter.DelayExceedingTo != null)
				{
					// The bound is the first day of Today's week for the given country, minus the
					// delay. Example: a week starting on the 18th with a delay of 14 requires an
					// ExpectedDate on or after the 4th.
					result = DateHelper.IsGreaterThanOrEqualTo(covering.ExpectedDate, PODateHelper.GetFirstDayOfWeek(filter.Today, filter.CountryCode).AddDays(-filter.DelayExceedingTo.Value), DateComparisonType.DateOnly);
				}
			}


			return result;
		}

		/// <summary>
		/// Retourne vrai si la liste des couvertures remplie le filtre de la bande.
		/// </summary>
		/// <param name="covering">Covering</param>
		/// <param name="filter">Filter</param>
		/// <returns>True si la liste remplie le filtre.</returns>
		public static bool BatchFiltered(WorkSheetBreedingCovering covering, FilterWorkSheetBreedingCovering filter)
		{
			if (covering == null)
			{
				throw new ArgumentNullException("covering");
			}
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}

			// Same pattern as WeekFiltered, matching ExpectedBatchId against BatchIds.
			bool result = !filter.BatchIds.IsNullOrEmpty() && filter.BatchIds.Exists
			(
				delegate(Guid batch)
				{
					return batch.IsEqual(covering.ExpectedBatchId);
				}
			);

			if (result && filter.ExcludedDelay)
			{
				if (filter.DelayExceedingTo != null)
				{
					// The bound is Today minus the delay. Example: Today the 20th with a delay of
					// 10 keeps rows expected on or after the 10th.
					result = DateHelper.IsGreaterThanOrEqualTo(covering.ExpectedDate, filter.Today.AddDays(-filter.DelayExceedingTo.Value), DateComparisonType.DateOnly);
				}
			}

			return result;
		}

		/// <summary>
		/// Méthode appelée pour filtrer les couvertures dans la feuille de travail en mode rapport.
		/// </summary>
		/// <param name="coverings">Liste des couvertures à filtrer.</param>
		/// <param name="filter">Filtre.</param>
		/// <returns>Liste des couvertures filtrée.</returns>
		public static List<WorkSheetBreedingCovering> ReportCoveringFiltered(List<WorkSheetBreedingCovering> coverings, FilterWorkSheetBreedingCovering filter)
		{
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}
			// Row-level filtering runs first, then the list-level pass, so delay exclusion and
			// group conditions are applied a second time. A null coverings list throws in Where.
			return WorkSheetBreedingCoveringFiltered(
				coverings.Where(delegate(WorkSheetBreedingCovering item)
				{
					return Filtered(item, filter);
				})
				.ToList(),
				filter
			);
		}

		/// <summary>
		/// Méthode appelée pour filtrer la feuille de travail.
		/// </summary>
		/// <param name="coverings">Liste des couvertures à filtrer.</param>
		/// <param name="filter">Filtre.</param>
		/// <returns>Liste des couvertures filtrée.</returns>
		public static List<WorkSheetBreedingCovering> WorkSheetBreedingCoveringFiltered(List<WorkSheetBreedingCovering> coverings, FilterWorkSheetBreedingCovering filter)
		{
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}
			// The input list is returned as it is when no list-level rule applies.
			List<WorkSheetBreedingCovering> workSheetBreedingCoverings = coverings;

			if (filter.ExcludedDelay)
			{
				if (filter.DelayExceedingTo != null)
				{
					// ExcludedFiltered reads DelayExceedingTo.Value, so it is only called after
					// this null check.
					workSheetBreedingCoverings = ExcludedFiltered(workSheetBreedingCoverings, filter);
				}
			}
			// Status filtering is skipped for three combinations: sows and gilts only, sows with
			// both cycle statuses, or nothing ticked.
			if (!((filter.IsSowsStatus && filter.IsGiltsStatus && !filter.IsCycleGiltsStatus && !filter.IsNoCycleGiltsStatus) || (filter.IsSowsStatus && !filter.IsGiltsStatus && filter.IsCycleGiltsStatus && filter.IsNoCycleGiltsStatus) || (!filter.IsSowsStatus && !filter.IsGiltsStatus && !filter.IsCycleGiltsStatus && !filter.IsNoCycleGiltsStatus)))
			{
				workSheetBreedingCoverings = SowStatusFiltered(workSheetBreedingCoverings, filter);
			}

			if (!filter.SowsGroupIds.IsNullOrEmpty())
			{
				// Keeps rows sharing at least one group id with the filter, as Filtered does.
				workSheetBreedingCoverings = workSheetBreedingCoverings.Where
				(
					delegate(WorkSheetBreedingCovering item)
					{
						return
							filter.SowsGroupIds.Exists
							(
								delegate(Guid sowsGroupId)
								{
									return item.SowsGroupIds.Contains(sowsGroupId);
								}
							);
					}
				)
				.ToList();
			}

			return workSheetBreedingCoverings;
		}

		private static List<WorkSheetBreedingCovering> ExcludedFiltered(List<WorkSheetBreedingCovering> coverings, FilterWorkSheetBreedingCovering filter)
		{
			List<WorkSheetBreedingCovering> workSheetBreedingCoverings = coverings;

			// Batch mode wins over week mode. Period mode gets no list-level exclusion here, since
			// PeriodFiltered already handles it per row.
			if (filter.IsBatchSelected)
			{
				workSheetBreedingCoverings = workSheetBreedingCoverings.Where
				(
					delegate(WorkSheetBreedingCovering item)
					{
						return DateHelper.IsGreaterThanOrEqualTo(item.ExpectedDate, filter.Today.AddDays(-filter.DelayExceedingTo.Value), DateComparisonType.DateOnly);
					}
				)
				.ToList();
			}
			else if (filter.IsWeekSelected)
			{
				workSheetBreedingCoverings = workSheetBreedingCoverings.Where
				(
					delegate(WorkSheetBreedingCovering item)
					{
						return DateHelper.IsGreaterThanOrEqualTo(item.ExpectedDate, PODateHelper.GetFirstDayOfWeek(filter.Today, filter.CountryCode).AddDays(-filter.DelayExceedingTo.Value), DateComparisonType.DateOnly);
					}
				)
				.ToList();
			}

			return workSheetBreedingCoverings;

		}

		/// <summary>
		/// Results are gathered per ticked status, then returned once each in the input order.
		/// </summary>
		private static List<WorkSheetBreedingCovering> SowStatusFiltered(List<WorkSheetBreedingCovering> workSheetBreedingCoverings, FilterWorkSheetBreedingCovering filter)
		{
			// Rows from each ticked status are appended, so one row can be collected several
			// times.
			List<WorkSheetBreedingCovering> sowStatusFilteredWorkSheetBreedingCovering = new List<WorkSheetBreedingCovering>();

			if (filter.IsSowsStatus)
			{
				sowStatusFilteredWorkSheetBreedingCovering.AddRange
				(
					workSheetBreedingCoverings.Where
					(
						item => !SowRule.IsGilt(item.EntryParity, item.ExistCovering.GetValueOrDefault())
					)
					.ToList()
				);
			}

			if (filter.IsGiltsStatus)
			{
				sowStatusFilteredWorkSheetBreedingCovering.AddRange
				(
					workSheetBreedingCoverings.Where
					(
						item => SowRule.IsGilt(item.EntryParity, item.ExistCovering.GetValueOrDefault())
					)
					.ToList()
				);
			}

			// Unlike Filtered, the cycle and no-cycle statuses here also require IsGilt.
			if (filter.IsCycleGiltsStatus)
			{
				sowStatusFilteredWorkSheetBreedingCovering.AddRange
				(
					workSheetBreedingCoverings.Where
					(
						item =>
							SowRule.IsGilt(item.EntryParity, item.ExistCovering.GetValueOrDefault()) &&
							SowRule.GetGiltStatus(item.EntryParity, item.LastEventParity, item.ExistCovering.GetValueOrDefault()) == GiltStatus.Cycle
					)
					.ToList()
				);
			}

			if (filter.IsNoCycleGiltsStatus)
			{
				sowStatusFilteredWorkSheetBreedingCovering.AddRange
				(
					workSheetBreedingCoverings.Where
					(
						item =>
							SowRule.IsGilt(item.EntryParity, item.ExistCovering.GetValueOrDefault()) &&
							SowRule.GetGiltStatus(item.EntryParity, item.LastEventParity, item.ExistCovering.GetValueOrDefault()) == GiltStatus.NoCycle
					)
					.ToList()
				);
			}

			// Rebuilding from the input list drops repeated rows and keeps the original order.
			return workSheetBreedingCoverings.Where(item => sowStatusFilteredWorkSheetBreedingCovering.Contains(item)).ToList();
		}

		#endregion

		#region [Methods] Check

		/// <summary>
		/// Vérifie si l'objet filtre est correct.
		/// </summary>
		/// <param name="filterEntity">Filtre à vérifier</param>
		/// <returns>Un objet BusinessResult</returns>
		public static BusinessResult Check(FilterWorkSheetBreedingCovering filterEntity)
		{
			// All checks run and every error is added to the result, rather than stopping at the
			// first one.
			BusinessResult result = new BusinessResult();

			// Mode mandatory.

			if (!filterEntity.IsBatchSelected && !filterEntity.IsWeekSelected && !filterEntity.IsPeriodSelected)
			{
				// The mode error is recorded against IsPeriodSelected.
				result.AddError<bool>(() => filterEntity.IsPeriodSelected, BusinessErrorKindsCore.BreedingWorkSheet.ModeMandatory, "Core.Breeding.WorkSheets.Coverings.FilterWorkSheetBreedingCoveringControl.ModeMandatory");
			}

			// These requirements match the HasValue tests Filtered makes before calling
			// PeriodFiltered.
			if (filterEntity.IsPeriodSelected)
			{
				// Date mandatory.
				if (!filterEntity.DateFrom.HasValue || !filterEntity.DateTo.HasValue)
				{
					result.AddError<DateTime?>(() => filterEntity.DateFrom, BusinessErrorKindsCore.BreedingWorkSheet.DateMandatory, "Core.Breeding.WorkSheets.Coverings.FilterWorkSheetBreedingCoveringControl.DateMandatory");
				}

				// La date de début doit être inférieur ou égal a la date de fin.
				if (filterEntity.DateFrom.HasValue)
				{
					// Compared by date only, so equal days with different times are accepted.
					if (filterEntity.DateTo.HasValue && DateHelper.IsGreaterThan(filterEntity.DateFrom, filterEntity.DateTo, DateComparisonType.DateOnly))
					{
						result.AddError<DateTime?>(() => filterEntity.DateTo, BusinessErrorKindsCore.BreedingWorkSheet.DateError, "Core.Breeding.WorkSheets.Coverings.FilterWorkSheetBreedingCoveringControl.DateError");
					}
				}

				// Sevrage des truies mandatory.
				if (!filterEntity.WeanedSowsFrom.HasValue)
				{
					result.AddError<int?>(() => filterEntity.WeanedSowsFrom, BusinessErrorKindsCore.BreedingWorkSheet.WeanedSowsFromMandatory, "Core.Breeding.WorkSheets.Coverings.FilterWorkSheetBreedingCoveringControl.WeanedSowsFromMandatory");
				}
			}

			// An empty list is rejected because BatchFiltered and WeekFiltered match nothing
			// without ids.
			if (filterEntity.IsBatchSelected && filterEntity.BatchIds.IsNullOrEmpty())
			{
				result.AddError<List<Guid>>(() => filterEntity.BatchIds, BusinessErrorKindsCore.BreedingWorkSheet.BatchIdsMandatory, "Core.Breeding.WorkSheets.Coverings.FilterWorkSheetBreedingCoveringControl.BatchIdsMandatory");
			}

			if (filterEntity.IsWeekSelected && filterEntity.WeekIds.IsNullOrEmpty())
			{
				result.AddError<List<String>>(() => filterEntity.WeekIds, BusinessErrorKindsCore.BreedingWorkSheet.WeekIdsMandatory, "Core.Breeding.WorkSheets.Coverings.FilterWorkSheetBreedingCoveringControl.WeekIdsMandatory");
			}

			if (filterEntity.ExcludedDelay)
			{
				// An exclusion delay with no day count has no effect when filtering, so Check
				// rejects it.
				if (filterEntity.DelayExceedingTo == null)
				{
					result.AddError<int?>(() => filterEntity.DelayExceedingTo, BusinessErrorKindsCore.BreedingWorkSheet.DelayExceedingToMandatory, "Core.Breeding.WorkSheets.Coverings.FilterWorkSheetBreedingCoveringControl.DelayExceedingToMandatory");
				}
			}

			return result;
		}

		#endregion
	}
}
