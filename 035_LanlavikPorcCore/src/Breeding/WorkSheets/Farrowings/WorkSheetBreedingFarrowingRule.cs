/*
 * Decides which farrowing work-sheet rows match a user filter, and checks that the filter itself
 * is complete. Filtered keeps a row when at least one selected mode (batch, week or period)
 * accepts it, then narrows the rows by sows groups and by localizations. When delay exclusion is
 * on, each private mode helper can also drop rows whose expected date lies too far back.
 * ReportFarrowingFiltered runs Filtered on each row, then passes the survivors through
 * WorkSheetBreedingFarrowingFiltered, which applies the delay cut-off again through
 * ExcludedFiltered and repeats the sows-group match. Check reports missing or inconsistent filter
 * values that the filtering relies on, such as the period dates and the covering-to-farrowing day
 * count.
 */
#region Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.WorkSheets.Farrowings;
using Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings;

#endregion

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Farrowings
{
    /// <summary>
    /// Classe contenant des méthodes de validation static pour l'entité WorkSheetBreedingFarrowing.
    /// </summary>    
	public static class WorkSheetBreedingFarrowingRule
	{
        #region Methodes static

        /// <summary>
        /// Méthode permettant de filter le workSheet breeding farrowing en fonction des filters renseignés par l'utilisateur
        /// </summary>
        /// <param name="farrowing">Le worksheet breeding farrowing</param>
        /// <param name="filter">Les fitlres de l'utilisateur</param>
        /// <returns>true si le worksheet breeding farrowing correspond aux filtres, false dans le cas contraire</returns>
        public static bool Filtered(WorkSheetBreedingFarrowing farrowing, FilterWorkSheetBreedingFarrowing filter)
		{
            // The modes are combined with OR: a row that matches the batch list is kept even if
            // the week or period test would reject it. A mode only counts when its flag is set.
            // Period mode also needs DateFrom, DateTo and CoveringFarrowingValueFrom to be
            // present, which lets PeriodFiltered read DateFrom.Value. With no mode set, no row
            // passes.
            bool filtered = true;

            if (farrowing == null)
            {
                throw new ArgumentNullException("farrowing");
            }

            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            //On filtre sur les lots, les semaines ou la période
            filtered = ((filter.IsBatchSelected && BatchFiltered(farrowing, filter))
                || (filter.IsWeekSelected && WeekFiltered(farrowing, filter))
                || (filter.IsPeriodSelected && filter.DateFrom.HasValue && filter.DateTo.HasValue && filter.CoveringFarrowingValueFrom.HasValue && PeriodFiltered(farrowing, filter)));

            //On filtre sur les groupes de truies
            if (filtered && !filter.SowsGroupIds.IsNullOrEmpty())
            {
                // A row passes when it belongs to at least one of the selected sows groups; once
                // found is true, the || short-circuits and the remaining Exists scans are skipped.
                bool found = false;

                foreach (Guid sowsGroupId in filter.SowsGroupIds)
                {
                    found = found || farrowing.SowsGroupIds.Exists(sowsGroup => GuidHelper.IsEqual(sowsGroup, sowsGroupId));
                }

                filtered &= found;
            }

            if (filtered && !filter.LocalizationIds.IsNullOrEmpty())
            {
                // A row with no localization is tested with the default value of its identifier
                // type, so it is kept only if that default value appears in the list.
                filtered = filter.LocalizationIds.Contains(farrowing.LocalizationId.GetValueOrDefault());
            }
            return filtered;
        }

        /// <summary>
        /// Matches the row's expected batch against the selected batch ids; a null or empty list
        /// matches nothing. With delay exclusion on and a delay set, rows whose expected date is
        /// before Today minus the delay are dropped: with Today the 10th and a delay of 3, expected
        /// dates from the 7th onward are kept. If ExcludedDelay is set without a delay value, no
        /// date limit applies.
        /// </summary>
        private static bool BatchFiltered(WorkSheetBreedingFarrowing farrowing, FilterWorkSheetBreedingFarrowing filter)
        {
            if (farrowing == null)
            {
                throw new ArgumentNullException("farrowing");
            }

            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }
            bool batchFiltered = !filter.BatchIds.IsNullOrEmpty() && filter.BatchIds.Exists(batch => GuidHelper.IsEqual(batch, farrowing.ExpectedBatchId));

            if (batchFiltered && filter.ExcludedDelay)
            {
                if (filter.DelayExceedingTo.HasValue)
                {
                    batchFiltered = DateHelper.IsGreaterThanOrEqualTo(farrowing.ExpectedDate, filter.Today.AddDays(-filter.DelayExceedingTo.Value));
                }
            }

            return batchFiltered;
        }

        /// <summary>
        /// Works like the batch match but compares week ids by equality. The delay cut-off counts
        /// back from the first day of Today's week, as computed for the filter's country code,
        /// rather than from Today. The window therefore reaches further back by the days already
        /// elapsed in the week.
        /// </summary>
        private static bool WeekFiltered(WorkSheetBreedingFarrowing farrowing, FilterWorkSheetBreedingFarrowing filter)
        {
            if (farrowing == null)
            {
                throw new ArgumentNullException("farrowing");
            }

            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }
            bool weekFiltered = !filter.WeekIds.IsNullOrEmpty() && filter.WeekIds.Exists(week => week == farrowing.ExpectedWeekId);

            if (weekFiltered && filter.ExcludedDelay)
            {
                if (filter.DelayExceedingTo.HasValue)
                {
                    weekFiltered = DateHelper.IsGreaterThanOrEqualTo(farrowing.ExpectedDate, PODateHelper.GetFirstDayOfWeek(filter.Today, filter.CountryCode).AddDays(-filter.DelayExceedingTo.Value));
                }
            }

            return weekFiltered;
        }

        /// <summary>
        /// Derives the expected farrowing date as the covering date plus CoveringFarrowingValueFrom
        /// days and requires it to be on or before DateTo; covering on day 0 with a value of 115
        /// gives day 115. A lower bound of DateFrom minus the delay exists only when delay
        /// exclusion is on with a delay value. Rows without a covering date are kept.
        /// </summary>
        private static bool PeriodFiltered(WorkSheetBreedingFarrowing farrowing, FilterWorkSheetBreedingFarrowing filter)
        {
            if (farrowing == null)
            {
                throw new ArgumentNullException("farrowing");
            }

            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }
            bool periodFiltered = true;

            if (farrowing.CoveringDate.HasValue)
            {
                // GetValueOrDefault would give 0 days if the value were missing, but Filtered only
                // calls this method when the value is present.
                var expectedDate = (farrowing.CoveringDate.Value).AddDays(filter.CoveringFarrowingValueFrom.GetValueOrDefault());
                if (filter.ExcludedDelay)
                {
                    if (filter.DelayExceedingTo.HasValue)
                    {
                        periodFiltered = DateHelper.IsGreaterThanOrEqualTo(expectedDate, (filter.DateFrom.Value).AddDays(-filter.DelayExceedingTo.Value)) && DateHelper.IsLessThanOrEqualTo(expectedDate, filter.DateTo);
                    }
                    else
                    {
                        periodFiltered = DateHelper.IsLessThanOrEqualTo(expectedDate, filter.DateTo);
                    }
                }
                else
                {
                    periodFiltered = DateHelper.IsLessThanOrEqualTo(expectedDate, filter.DateTo);
                }
            }
            return periodFiltered;
        }
          

        /// <summary>
		/// Méthode permettant de filter le workSheet breeding farrowing en fonction des filters renseignés par l'utilisateur
		/// </summary>
		/// <param name="farrowings">Liste des worksheet breeding farrowing</param>
		/// <param name="filter">Les fitlres de l'utilisateur</param>
		public static List<WorkSheetBreedingFarrowing> ReportFarrowingFiltered(List<WorkSheetBreedingFarrowing> farrowings, FilterWorkSheetBreedingFarrowing filter)
		{
			if (farrowings == null)
			{
                throw new ArgumentNullException("farrowings");
			}
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }
            // Each row is first tested with Filtered, and the resulting new list then goes through
            // WorkSheetBreedingFarrowingFiltered. As a result, the delay cut-off and the
            // sows-group match are applied a second time to the surviving rows.
            return (WorkSheetBreedingFarrowingFiltered(farrowings.Where(item => Filtered(item, filter)).ToList(), filter));
		}

		/// <summary>
		/// Méthode permettant de filter le workSheet breeding farrowing en fonction des filters renseignés par l'utilisateur
		/// </summary>
		/// <param name="farrowings">Liste des worksheet breeding farrowing</param>
		/// <param name="filter">Les fitlres de l'utilisateur</param>
		public static List<WorkSheetBreedingFarrowing> WorkSheetBreedingFarrowingFiltered(List<WorkSheetBreedingFarrowing> farrowings, FilterWorkSheetBreedingFarrowing filter)
		{
			if (farrowings == null)
			{
                throw new ArgumentNullException("farrowings");
			}
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }
            // When neither step below applies, the caller's own list instance is returned rather
            // than a copy; each step that does run builds a new list.
            List<WorkSheetBreedingFarrowing> result = farrowings;
            
            if (filter.ExcludedDelay)
            {
                if (filter.DelayExceedingTo.HasValue)
                {
                   result = ExcludedFiltered(result, filter);
                }
            }
            
            if (!filter.SowsGroupIds.IsNullOrEmpty())
            {
                // Keeps rows that share at least one group id with the filter, using the list's
                // default equality rather than the GuidHelper.IsEqual comparison that Filtered
                // uses.
                result = result.Where(item => filter.SowsGroupIds.Exists(sowsGroupId => item.SowsGroupIds.Contains(sowsGroupId))).ToList();
            }   
			return result;
		}

        private static List<WorkSheetBreedingFarrowing> ExcludedFiltered(List<WorkSheetBreedingFarrowing> farrowings, FilterWorkSheetBreedingFarrowing filter)
        {
            if (farrowings == null)
            {
                throw new ArgumentNullException("farrowings");
            }

            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }
            List<WorkSheetBreedingFarrowing> result = farrowings;
            
            // Batch mode takes precedence over week mode. When only period mode is selected, the
            // list comes back unchanged, since period rows get their lower bound only in
            // PeriodFiltered. DelayExceedingTo.Value is read here, so callers must ensure it has a
            // value.
            if (filter.IsBatchSelected)
            {
                result = result.Where(item => DateHelper.IsGreaterThanOrEqualTo(item.ExpectedDate, filter.Today.AddDays(-(filter.DelayExceedingTo.Value)))).ToList();
            }
            else if (filter.IsWeekSelected)
            {
                result = result.Where(item => DateHelper.IsGreaterThanOrEqualTo(item.ExpectedDate, PODateHelper.GetFirstDayOfWeek(filter.Today, filter.CountryCode).AddDays(-(filter.DelayExceedingTo.Value)))).ToList();
            }

            return result;
        }

		/// <summary>
		/// Vérifie les contrôles du filtre pour la mise bas
		/// </summary>
		/// <param name="filter">Paramètre du filtre (Détail, Date, Lot, Semaine)</param>
		/// <returns>Business result</returns>
		public static BusinessResult Check(FilterWorkSheetBreedingFarrowing filter)
		{
			// Every check below runs whatever the earlier ones found, so one call can return
			// several errors. Each error is tied to a filter property: a missing mode is reported
			// against IsPeriodSelected, and a DateFrom later than DateTo is reported against
			// DateTo.
			BusinessResult businessResult = new BusinessResult();

			if (!filter.IsBatchSelected && !filter.IsWeekSelected && !filter.IsPeriodSelected)
			{
				businessResult.AddError<bool>(() => filter.IsPeriodSelected, BusinessErrorKindsCore.BreedingWorkSheet.ModeMandatory, "Core.Breeding.WorkSheets.Farrowings.FilterWorkSheetBreedingFarrowingControl.ModeMandatory");
			}

			if (filter.IsPeriodSelected)
			{
				// Both dates are needed; a single DateMandatory error on DateFrom covers either
				// one being missing.
				if (!filter.DateFrom.HasValue || !filter.DateTo.HasValue)
				{
					businessResult.AddError<DateTime?>(() => filter.DateFrom, BusinessErrorKindsCore.BreedingWorkSheet.DateMandatory, "Core.Breeding.WorkSheets.Farrowings.FilterWorkSheetBreedingFarrowingControl.DateMandatory");
				}

				if (filter.DateFrom.HasValue)
				{
					if (filter.DateTo.HasValue && filter.DateFrom.IsGreaterThan(filter.DateTo))
					{
						businessResult.AddError<DateTime?>(() => filter.DateTo, BusinessErrorKindsCore.BreedingWorkSheet.DateError, "Core.Breeding.WorkSheets.Farrowings.FilterWorkSheetBreedingFarrowingControl.DateError");
					}
				}

				// Without this day count PeriodFiltered cannot derive expected dates, and Filtered
				// rejects every row in period mode.
				if (!filter.CoveringFarrowingValueFrom.HasValue)
				{
					businessResult.AddError<int?>(() => filter.CoveringFarrowingValueFrom, BusinessErrorKindsCore.BreedingWorkSheet.CoveringFarrowingValueFromMandatory, "Core.Breeding.WorkSheets.Farrowings.FilterWorkSheetBreedingFarrowingControl.CoveringFarrowingValueFromMandatory");
				}
			}

			// Batch mode with an empty list would make BatchFiltered match no row.
			if (filter.IsBatchSelected && filter.BatchIds.IsNullOrEmpty())
			{
				businessResult.AddError<List<Guid>>(() => filter.BatchIds, BusinessErrorKindsCore.BreedingWorkSheet.BatchIdsMandatory, "Core.Breeding.WorkSheets.Farrowings.FilterWorkSheetBreedingFarrowingControl.BatchIdsMandatory");
			}

			// Week mode with an empty list would make WeekFiltered match no row.
			if (filter.IsWeekSelected && filter.WeekIds.IsNullOrEmpty())
			{
				businessResult.AddError<List<string>>(() => filter.WeekIds, BusinessErrorKindsCore.BreedingWorkSheet.WeekIdsMandatory, "Core.Breeding.WorkSheets.Farrowings.FilterWorkSheetBreedingFarrowingControl.WeekIdsMandatory");
			}

			if (filter.ExcludedDelay)
			{
				// ExcludedDelay without a value leaves the delay cut-off unapplied in every
				// filtering path.
				if (!filter.DelayExceedingTo.HasValue)
				{
					businessResult.AddError<int?>(() => filter.DelayExceedingTo, BusinessErrorKindsCore.BreedingWorkSheet.DelayExceedingToMandatory, "Core.Breeding.WorkSheets.Farrowings.FilterWorkSheetBreedingFarrowingControl.DelayExceedingToMandatory");
				}
			}

			return businessResult;
		}

		#endregion
	}
}
