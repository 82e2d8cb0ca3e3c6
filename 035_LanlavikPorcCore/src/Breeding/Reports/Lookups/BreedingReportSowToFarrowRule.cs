using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Common;

namespace Lanlavik.Porc.Core.Breeding.Reports.Lookups
{
	/// <summary>
	/// Règles de gestion pour l'entité <see cref="BreedingReportSowToFarrow"/>.
	/// </summary>
	public static class BreedingReportSowToFarrowRule
	{
		/// <summary>
		/// Filter sows in covering according to all criterias.
		/// </summary>
		/// <param name="sows">List of sows to filter.</param>
		/// <param name="filter">Filter</param>
		/// <param name="today">Today date.</param>
		/// <returns>List of sows filtered.</returns>
		public static List<BreedingReportSowToFarrow> SowsInFilter(List<BreedingReportSowToFarrow> sows, FilterBreedingReportSowToFarrow filter, DateTime today)
		{
			if (sows == null)
			{
				throw new ArgumentNullException("sows");
			}
			
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}
			
			List<BreedingReportSowToFarrow> list = new List<BreedingReportSowToFarrow>();
			foreach (BreedingReportSowToFarrow sow in sows)
			{
				bool add = true;
				// A sow passes when at least one selected mode accepts her. With no mode selected
				// she is never added. Period mode also needs both dates, or PeriodFiltered is
				// skipped for her.
				add = (filter.IsBatchSelected && BatchFiltered(sow, filter, today)) || (filter.IsWeekSelected && WeekFiltered(sow, filter, today)) || (filter.IsPeriodSelected && filter.DateFrom != null && filter.DateTo != null && PeriodFiltered(sow, filter)); // La session DeterminationMode est obligatoire, elle force le filtrage par période ou par bande ou par semaine
				// An empty group filter means no group restriction. Otherwise a sow is kept when
				// she shares at least one group with the filter.
				if (add && filter.SowsGroupIds.Any())
				{
					bool inSowsGroup = false;
					foreach (Guid sowsGroupId in filter.SowsGroupIds)
					{
						// The loop goes on after a match, so every group id is tested for each
						// sow.
						inSowsGroup = inSowsGroup || sow.SowsGroupIds.Exists(sowsGroup => GuidHelper.IsEqual(sowsGroup, sowsGroupId));
					}

					add &= inSowsGroup;
				}
				
		        // Filtre selon la localisation des truies
		        if (add && !filter.LocalizationIds.IsNullOrEmpty())
		        {
			        // A sow with no location is matched as Guid.Empty, so she is kept only when
			        // that value is in the list.
			        add = filter.LocalizationIds.Contains(sow.LocalizationId.GetValueOrDefault());
		        }

				if (add)
				{
					list.Add(sow);
				}
			}

			return list;
		}

        /// <summary>
        /// Vérifie si la truie se situe dans les bandes sélectionnées par.
        /// </summary>
        /// <param name="sow">Truie à vérifiée.</param>
        /// <param name="filter">Filtre.</param>
		/// <param name="today">Today date.</param>
        /// <returns>True si la truie est dans les bandes sélectionnées.</returns>
		private static bool BatchFiltered(BreedingReportSowToFarrow sow, FilterBreedingReportSowToFarrow filter, DateTime today)
		{
			if (sow == null)
			{
				throw new ArgumentNullException("sow");
			}

            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }
			
			// A null or empty batch list rejects every sow, even when batch mode is selected.
			bool inBatch = !filter.BatchIds.IsNullOrEmpty() && filter.BatchIds.Exists(batch => GuidHelper.IsEqual(batch, sow.ExpectedBatchId));
			if (inBatch && filter.ExcludedDelay)
			{
				// En mode "Bande" seules les truies devant mettres bas à partir de la date du jour jusqu'à une plage de la date du jour + valeur de l'écart maximum en jour sont considérées.
				if (filter.DelayExceedingTo != null)
				{
					// With the delay on, this replaces the batch match for that sow. Example:
					// today = 10 March and DelayExceedingTo = 7 keep sows expected on or after 3
					// March. Only the day part is compared.
					inBatch = DateHelper.IsGreaterThanOrEqualTo(sow.ExpectedDate, today.AddDays(-(int)filter.DelayExceedingTo), DateComparisonType.DateOnly);
				}
			}
			
			return inBatch;
		}

        /// <summary>
        /// Vérifie si la truie se situe dans les semaines sélectionnées par.
        /// </summary>
        /// <param name="sow">Truie à vérifiée.</param>
        /// <param name="filter">Filtre.</param>
		/// <param name="today">Today date.</param>
        /// <returns>True si la truie est dans les semaines sélectionnées.</returns>
		private static bool WeekFiltered(BreedingReportSowToFarrow sow, FilterBreedingReportSowToFarrow filter, DateTime today)
		{
			if (sow == null)
			{
				throw new ArgumentNullException("sow");
			}

            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }
			
			// A null or empty week list rejects every sow, even when week mode is selected.
			bool inWeek = !filter.WeekIds.IsNullOrEmpty() && filter.WeekIds.Exists(week => week == sow.ExpectedWeekId);
			
			if (inWeek && filter.ExcludedDelay)
			{
				// En mode "Semaine" seules les truies devant mettres bas à partir du début de la semaine courante et jusqu'à une plage de la date du jour + valeur de l'écart maximum en jour sont considérées.
				if (filter.DelayExceedingTo != null)
				{
					// The cut-off counts back from the first day of the current week, and that day
					// depends on CountryCode. Example: the week starts on 8 March and the delay is
					// 7, so sows expected from 1 March are kept.
					inWeek = DateHelper.IsGreaterThanOrEqualTo(sow.ExpectedDate, PODateHelper.GetFirstDayOfWeek(today, filter.CountryCode).AddDays(-(int)filter.DelayExceedingTo), DateComparisonType.DateOnly);
				}
			}
			
			return inWeek;
		}

        /// <summary>
        /// Vérifie si la truie se situe dans la période sélectionnée.
        /// </summary>
        /// <param name="sow">Truie à vérifiée.</param>
        /// <param name="filter">Filtre.</param>
        /// <returns>True si la truie est dans la période sélectionnée.</returns>
		private static bool PeriodFiltered(BreedingReportSowToFarrow sow, FilterBreedingReportSowToFarrow filter)
		{
			if (sow == null)
			{
				throw new ArgumentNullException("sow");
			}

            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

			bool inPeriod = true;
			
			// En mode "Période" seules les truies devant mettres bas compris entre "date courante + Min jours" et "date de fin" sont considérées
			DateTime coveringFarrowingDateFrom = ((DateTime)sow.CoveringDate).AddDays(filter.CoveringFarrowingValueFrom.GetValueOrDefault());
			if (filter.ExcludedDelay && filter.DelayExceedingTo != null)
			{
				// On prend tous les écarts en compte
				inPeriod = DateHelper.IsGreaterThanOrEqualTo(coveringFarrowingDateFrom, ((DateTime)filter.DateFrom).AddDays(-(int)filter.DelayExceedingTo), DateComparisonType.DateOnly) && DateHelper.IsLessThanOrEqualTo(coveringFarrowingDateFrom, filter.DateTo, DateComparisonType.DateOnly);
			}
			else
			{
				// On ne prend pas les écart en compte
				inPeriod = DateHelper.IsLessThanOrEqualTo(coveringFarrowingDateFrom, filter.DateTo, DateComparisonType.DateOnly);
			}
			
			
			return inPeriod;
		}

        /// <summary>
        /// Filtre la lsite des truies à placer.
        /// </summary>
        /// <param name="farrowings">Liste des truies.</param>
        /// <param name="filter">Filtre des truies à placer.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>La liste des truies à placer filtrée.</returns>
		public static List<BreedingReportSowToFarrow> SowsInFilterForList(List<BreedingReportSowToFarrow> farrowings, FilterBreedingReportSowToFarrow filter, DateTime today)
		{
			if (farrowings == null)
			{
				throw new ArgumentNullException("farrowings");
			}
			
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}

			// The caller's list is returned unchanged when no filter applies, so changing the
			// result also changes the input.
			List<BreedingReportSowToFarrow> result = farrowings;

			// Only batch and week modes are cut here. Period mode passes through this step
			// unchanged.
			if (filter.ExcludedDelay && filter.DelayExceedingTo != null)
			{
				result = ExcludedFiltered(result, filter, today);
			}
			
			if (!filter.SowsGroupIds.IsNullOrEmpty())
			{
				// A sow is kept when she has at least one of the filter's groups. Here the ids are
				// matched with Contains, not GuidHelper.IsEqual.
				result = result.Where(item => filter.SowsGroupIds.Exists(sowsGroupId => item.SowsGroupIds.Contains(sowsGroupId))).ToList();
			}
			
			return result;
		}

        /// <summary>
        /// Filtre la liste des truies à placer en fonction du filtre excluant les truies.
        /// </summary>
        /// <param name="farrowings">Liste des truies.</param>
        /// <param name="filter">Filtre des truies à placer.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>La liste des truies à placer filtrée.</returns>
		private static List<BreedingReportSowToFarrow> ExcludedFiltered(List<BreedingReportSowToFarrow> farrowings, FilterBreedingReportSowToFarrow filter, DateTime today)
		{
			if (farrowings == null)
			{
				throw new ArgumentNullException("farrowings");
			}

			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}
			
			List<BreedingReportSowToFarrow> result = farrowings;
			// En mode "Bande" seules les truies devant mettres bas à partir de la date du jour jusqu'à une plage de la date du jour + valeur de l'écart maximum en jour sont considérées.
			if (filter.IsBatchSelected)
			{
				// Same cut-off as BatchFiltered: today minus DelayExceedingTo, compared by day.
				result = result.Where(item => DateHelper.IsGreaterThanOrEqualTo(item.ExpectedDate, today.AddDays(-(int)filter.DelayExceedingTo), DateComparisonType.DateOnly)).ToList();
			}
			else if (filter.IsWeekSelected) // En mode "Semaine" seules les truies devant mettres bas à partir du début de la semaine courante et jusqu'à une plage de la date du jour + valeur de l'écart maximum en jour sont considérées.
			{
				// The first day of the week is worked out again for each sow. The result is the
				// same every time, since it depends only on today and CountryCode.
				result = result.Where(item => DateHelper.IsGreaterThanOrEqualTo(item.ExpectedDate, PODateHelper.GetFirstDayOfWeek(today, filter.CountryCode).AddDays(-(int)filter.DelayExceedingTo), DateComparisonType.DateOnly)).ToList();
			}
			
			return result;
		}

	    /// <summary>
	    /// Vérifie le bon remplissage du <see cref="FilterBreedingReportSowToFarrow"/>.
	    /// </summary>
	    /// <param name="filter">Filtre.</param>
	    /// <returns>Liste des erreurs s'il y en a.</returns>
	    public static BusinessResult Check(FilterBreedingReportSowToFarrow filter)
	    {
		    BusinessResult result = new BusinessResult();
		    // At least one mode must be selected. The error is attached to IsPeriodSelected.
		    if (!filter.IsBatchSelected && !filter.IsWeekSelected && !filter.IsPeriodSelected)
		    {
			    result.AddError(() => filter.IsPeriodSelected, BusinessErrorKindsCore.BreedingWorkSheet.ModeMandatory, "Core.Breeding.WorkSheets.Farrowings.FilterWorkSheetBreedingFarrowingControl.ModeMandatory");
		    }
				
		    if (filter.IsPeriodSelected)
		    {
			    // Both period dates are required. A single missing date gives one DateMandatory
			    // error on DateFrom.
			    if (filter.DateFrom == null || filter.DateTo == null)
			    {
				    result.AddError(() => filter.DateFrom, BusinessErrorKindsCore.BreedingWorkSheet.DateMandatory, "Core.Breeding.WorkSheets.Farrowings.FilterWorkSheetBreedingFarrowingControl.DateMandatory");
			    }

			    if (filter.DateFrom != null)
			    {
				    // The order is checked only when both dates are given. Equal days are
				    // accepted.
				    if (filter.DateTo != null && DateHelper.IsGreaterThan(filter.DateFrom, filter.DateTo, DateComparisonType.DateOnly))
				    {
					    result.AddError(() => filter.DateTo, BusinessErrorKindsCore.BreedingWorkSheet.DateError, "Core.Breeding.WorkSheets.Farrowings.FilterWorkSheetBreedingFarrowingControl.DateError");
				    }
			    }

			    // Period mode needs the offset that PeriodFiltered adds to the covering date.
			    if (filter.CoveringFarrowingValueFrom == null)
			    {
				    result.AddError(() => filter.CoveringFarrowingValueFrom, BusinessErrorKindsCore.BreedingWorkSheet.CoveringFarrowingValueFromMandatory, "Core.Breeding.WorkSheets.Farrowings.FilterWorkSheetBreedingFarrowingControl.CoveringFarrowingValueFromMandatory");
			    }
		    }
				
		    if (filter.IsBatchSelected && filter.BatchIds.IsNullOrEmpty())
		    {
			    result.AddError(() => filter.BatchIds, BusinessErrorKindsCore.BreedingWorkSheet.BatchIdsMandatory, "Core.Breeding.WorkSheets.Farrowings.FilterWorkSheetBreedingFarrowingControl.BatchIdsMandatory");
		    }
				
		    if (filter.IsWeekSelected && filter.WeekIds.IsNullOrEmpty())
		    {
			    result.AddError(() => filter.WeekIds, BusinessErrorKindsCore.BreedingWorkSheet.WeekIdsMandatory, "Core.Breeding.WorkSheets.Farrowings.FilterWorkSheetBreedingFarrowingControl.WeekIdsMandatory");
		    }
				
		    // The delay amount is required whenever late sows are excluded. The filters also skip
		    // the exclusion when it is null.
		    if (filter.ExcludedDelay && filter.DelayExceedingTo == null)
		    {
			    result.AddError(() => filter.DelayExceedingTo, BusinessErrorKindsCore.BreedingWorkSheet.DelayExceedingToMandatory, "Core.Breeding.WorkSheets.Farrowings.FilterWorkSheetBreedingFarrowingControl.DelayExceedingToMandatory");
		    }

		    return result;
	    }
	}
}
