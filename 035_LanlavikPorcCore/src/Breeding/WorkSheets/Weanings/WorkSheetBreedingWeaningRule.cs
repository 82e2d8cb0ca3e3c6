using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.WorkSheets.Farrowings;
using Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings
{
    /// <summary>
    /// Règles métiers du Suivi des sevrages
    /// </summary>
    public static class WorkSheetBreedingWeaningRule
    {
        #region Méthodes

        #region Accès source de données
        /// <summary>
        /// Vérifie si le sevrage passe les critères de filtres choisis par l'utilisateur
        /// </summary>
        /// <param name="weaning">Sevrage</param>
        /// <param name="filter">Filtres</param>
        /// <returns><c>True</c> - si le sevrage est retenu; sinon <c>False</c></returns>
        public static bool Filtered(WorkSheetBreedingWeaning weaning, FilterWorkSheetBreedingWeaning filter)
        {
            bool isFiltered = true;
            if (weaning == null)
            {
                // <!> Impossible de filtrer le planning de sevrage '' car la Planning est introuvable.
                throw new ArgumentNullException("weaning");
            }
            if (filter == null)
            {
                // <!> Impossible de filtrer le planning de sevrage '' car les filtres sont introuvables.
                throw new ArgumentNullException("filter");
            }
            // An entry is kept only if at least one selected mode accepts it; the modes are OR-ed,
            // so selecting batch and week together widens the result. Period mode is also skipped
            // unless DateFrom, DateTo and LactationDurationFrom are all set, which is what lets
            // PeriodFiltered cast them without checking.
            if (((filter.IsBatchSelected && BatchFiltered(weaning, filter))
                || (filter.IsWeekSelected && WeekFiltered(weaning, filter)))
                || (filter.IsPeriodSelected && filter.DateFrom != null && filter.DateTo != null && filter.LactationDurationFrom != null && PeriodFiltered(weaning, filter)))
            {
                // Group and location rules only narrow an entry that a mode already accepted; an
                // empty or null list means no restriction.
                if (!filter.SowsGroupIds.IsNullOrEmpty<Guid>())
                {
                    bool sowsGroupFound = false;
                    foreach (var sowsGroupId in filter.SowsGroupIds)
                    {
                        // An entry passes when it shares any one group with the filter; the loop
                        // keeps going after the first match, which does not change the result.
                        sowsGroupFound |= weaning.SowsGroupIds.Exists(sowsGroup => sowsGroup.IsEqual(sowsGroupId));
                    }
                    isFiltered &= sowsGroupFound;
                }
                if (!filter.LocalizationIds.IsNullOrEmpty())
                {
                    // An entry with no location is compared as Guid.Empty, so it passes only if
                    // that value is in the list.
                    isFiltered &= filter.LocalizationIds.Contains(weaning.LocalizationId.GetValueOrDefault());
                }
            }
            else
            {
                isFiltered = false;
            }
            return isFiltered;
        }
        /// <summary>
        /// Filtre d'un planning de sevrage par les lots
        /// </summary>
        /// <param name="weaning">Planning de sevrage</param>
        /// <param name="filter">Filtre</param>
        /// <returns><c>True</c> : le planning est filtré par les lots, sinon <c>False</c></returns>
        private static bool BatchFiltered(WorkSheetBreedingWeaning weaning, FilterWorkSheetBreedingWeaning filter)
        {
            if (weaning == null)
            {
                // <!> Impossible de filtrer le planning de sevrage '' car la Planning est introuvable.
                throw new ArgumentNullException("weaning");
            }
            if (filter == null)
            {
                // <!> Impossible de filtrer le planning de sevrage '' car les filtres sont introuvables.
                throw new ArgumentNullException("filter");
            }
            // An empty or null batch list keeps nothing in this mode, even though the mode is
            // selected.
            bool isBatchFiltered = filter.BatchIds.IsNullOrEmpty<Guid>() == false
                && filter.BatchIds.Exists(batch => batch.IsEqual(weaning.ExpectedBatchId));
            // With delay exclusion on, the cutoff is DelayExceedingTo days before Today: with
            // Today on the 20th and a delay of 5, entries expected before the 15th are dropped.
            // Only the date part is compared.
            if (isBatchFiltered && filter.ExcludedDelay && filter.DelayExceedingTo != null)
            {
                isBatchFiltered = weaning.ExpectedDate.IsGreaterThanOrEqualTo(filter.Today.AddDays(-(int)filter.DelayExceedingTo), DateComparisonType.DateOnly);
            }
            return isBatchFiltered;
        }
        /// <summary>
        /// Filtre d'un planning de sevrage par les semaines
        /// </summary>
        /// <param name="weaning">Planning de sevrage</param>
        /// <param name="filter">Filtre</param>
        /// <returns><c>True</c> : le planning est filtré par les semaines, sinon <c>False</c></returns>
        private static bool WeekFiltered(WorkSheetBreedingWeaning weaning, FilterWorkSheetBreedingWeaning filter)
        {
            if (weaning == null)
            {
                // <!> Impossible de filtrer le planning de sevrage '' car la Planning est introuvable.
                throw new ArgumentNullException("weaning");
            }
            if (filter == null)
            {
                // <!> Impossible de filtrer le planning de sevrage '' car les filtres sont introuvables.
                throw new ArgumentNullException("filter");
            }

            bool isWeekFiltered = filter.WeekIds.IsNullOrEmpty<string>() == false
                && filter.WeekIds.Exists(week => week == weaning.ExpectedWeekId);
            if (isWeekFiltered && filter.ExcludedDelay && filter.DelayExceedingTo != null)
            {
                // In week mode the cutoff counts back from the first day of Today's week, which
                // depends on the country. With weeks starting Monday the 18th and a delay of 3,
                // the cutoff is the 15th, so week mode keeps slightly older entries than batch
                // mode.
                isWeekFiltered = weaning.ExpectedDate.IsGreaterThanOrEqualTo(Porc.Common.PODateHelper.GetFirstDayOfWeek(filter.Today, filter.CountryCode).AddDays(-(int)filter.DelayExceedingTo), DateComparisonType.DateOnly);
            }
            return isWeekFiltered;
        }
        /// <summary>
        /// Filtre d'un planning de sevrage par période
        /// </summary>
        /// <param name="weaning">Planning de sevrage</param>
        /// <param name="filter">Filtre</param>
        /// <returns><c>True</c> : le planning est filtré par la période, sinon <c>False</c></returns>
        private static bool PeriodFiltered(WorkSheetBreedingWeaning weaning, FilterWorkSheetBreedingWeaning filter)
        {
            if (weaning == null)
            {
                // <!> Impossible de filtrer le planning de sevrage '' car la Planning est introuvable.
                throw new ArgumentNullException("weaning");
            }
            if (filter == null)
            {
                // <!> Impossible de filtrer le planning de sevrage '' car les filtres sont introuvables.
                throw new ArgumentNullException("filter");
            }
            // An entry without a farrowing date never passes the period filter.
            bool isPeriodFiltered = weaning.FarrowingDate != null;
            if (isPeriodFiltered == true)
            {
                // The expected date is the farrowing date plus the minimum lactation length. For
                // example, farrowing on the 1st with 21 days gives the 22nd.
                DateTime expectedPeriodDate = ((DateTime)weaning.FarrowingDate).AddDays(filter.LactationDurationFrom.GetValueOrDefault());
                if (filter.ExcludedDelay && filter.DelayExceedingTo != null)
                {
                    // With delay exclusion, DateFrom is pushed back by the delay. Without it there
                    // is no lower bound at all, so every overdue entry up to DateTo stays.
                    isPeriodFiltered = expectedPeriodDate.IsGreaterThanOrEqualTo(((DateTime)filter.DateFrom).AddDays(-(int)filter.DelayExceedingTo), DateComparisonType.DateOnly) && expectedPeriodDate.IsLessThanOrEqualTo(filter.DateTo, DateComparisonType.DateOnly);
                }
                else
                {
                    isPeriodFiltered = expectedPeriodDate.IsLessThanOrEqualTo(filter.DateTo, DateComparisonType.DateOnly);
                }
            }
            return isPeriodFiltered;
        }
        #endregion
        #region Métier

        /// <summary>
        /// Filtrer des plannings de sevrage en fonction des filtres choisies par l'utilisateur
        /// </summary>
        /// <param name="weanings">Planning à filtrer</param>
        /// <param name="filter">Filtre sur le planning</param>
        /// <returns>Plannings filtrés</returns>
        public static List<WorkSheetBreedingWeaning> ReportWeaningFiltered(List<WorkSheetBreedingWeaning> weanings, FilterWorkSheetBreedingWeaning filter)
        {
            if (weanings == null)
            {
                throw new ArgumentNullException("weanings");
            }
            if (filter == null)
            {
                // <!> Impossible de filtrer le planning de sevrage '' car les filtres sont introuvables.
                throw new ArgumentNullException("filter");
            }

            // Entries are filtered one by one first, then the list is filtered again. The delay
            // and group rules therefore run twice, and the second pass gives the same result on
            // the entries already kept.
            return WorkSheetBreedingWeaningFiltered(weanings.Where(item => Filtered(item, filter)).ToList(), filter);
        }
        /// <summary>
        /// Filtre des plannings de sevrage
        /// </summary>
        /// <param name="weanings">Planning</param>
        /// <param name="filter">Filtre sur le planning</param>
        /// <returns>Planning filtrés</returns>
        public static List<WorkSheetBreedingWeaning> WorkSheetBreedingWeaningFiltered(List<WorkSheetBreedingWeaning> weanings, FilterWorkSheetBreedingWeaning filter)
        {
            if (weanings == null)
            {
                throw new ArgumentNullException("weanings");
            }
            if (filter == null)
            {
                // <!> Impossible de filtrer le planning de sevrage car les filtres du planning de sevrage sont introuvables.
                throw new ArgumentNullException("filter");
            }

            List<WorkSheetBreedingWeaning> workSheetWeaners = weanings;
            // Delay exclusion is skipped when DelayExceedingTo is null. Check reports that case as
            // an error, so here it simply means no cut.
            if (filter.ExcludedDelay)
            {
                if (filter.DelayExceedingTo != null)
                {
                    workSheetWeaners = ExcludedFiltered(workSheetWeaners, filter);
                }
            }
            if (filter.SowsGroupIds.IsNullOrEmpty<Guid>() == false)
            {
                // This group filter matches the one in Filtered: any shared group keeps the entry.
                workSheetWeaners = workSheetWeaners.Where(item => filter.SowsGroupIds.Exists(sowsGroupId => item.SowsGroupIds.Contains(sowsGroupId))).ToList();
            }

            return workSheetWeaners;
        }
        /// <summary>
        /// Filtre des plannings de sevrage sur les retards
        /// </summary>
        /// <param name="weanings">Planning</param>
        /// <param name="filter">Filtre sur le planning</param>
        /// <returns>Planning filtrés</returns>
        private static List<WorkSheetBreedingWeaning> ExcludedFiltered(List<WorkSheetBreedingWeaning> weanings, FilterWorkSheetBreedingWeaning filter)
        {
            if (weanings == null)
            {
                throw new ArgumentNullException("weanings");
            }
            if (filter == null)
            {
                // <!> Impossible de filtrer le planning de sevrage car les filtres du planning de sevrage sont introuvables.
                throw new ArgumentNullException("filter");
            }

            List<WorkSheetBreedingWeaning> workSheetWeaners = weanings;
            // Batch takes priority over week. When both modes are on, the week-based cutoff is
            // never used here, and period mode gets no delay cut in this pass.
            if (filter.IsBatchSelected)
            {
                // The cast does not fail here because the caller only calls this method when
                // DelayExceedingTo is set.
                workSheetWeaners = workSheetWeaners.Where(item => item.ExpectedDate.IsGreaterThanOrEqualTo(filter.Today.AddDays(-(int)filter.DelayExceedingTo), DateComparisonType.DateOnly)).ToList();
            }
            else if (filter.IsWeekSelected)
            {
                workSheetWeaners = workSheetWeaners.Where(item => item.ExpectedDate.IsGreaterThanOrEqualTo(Porc.Common.PODateHelper.GetFirstDayOfWeek(filter.Today, filter.CountryCode).AddDays(-(int)filter.DelayExceedingTo), DateComparisonType.DateOnly)).ToList();
            }
            return workSheetWeaners;
        }
        /// <summary>
        /// Vérifie que les filtres d'étude sont valides
        /// </summary>
        /// <param name="filter">Filtre à vérifier</param>
        /// <returns>Résultat de la vérification</returns>
        public static BusinessResult Check(FilterWorkSheetBreedingWeaning filter)
        {
            // Every problem found is added to the same result, so the user sees all the errors at
            // once rather than only the first.
            BusinessResult result = new BusinessResult();
            // At least one mode must be chosen; without one, Filtered rejects every entry.
            if (!filter.IsBatchSelected && !filter.IsWeekSelected && !filter.IsPeriodSelected)
            {
                // <!> Le filtre par mode est obligatoire.
                result.AddError(() => filter.IsPeriodSelected, BusinessErrorKindsCore.BreedingWorkSheet.ModeMandatory, "Core.Breeding.WorkSheets.Weanings.FilterWorkSheetBreedingWeaningControl.ModeMandatory");
            }
            if (filter.IsPeriodSelected)
            {
                // A single error covers a missing start date, a missing end date or both, and it
                // is attached to DateFrom.
                if (filter.DateFrom == null || filter.DateTo == null)
                {
                    // <!> La date est obligatoire.
                    result.AddError(() => filter.DateFrom, BusinessErrorKindsCore.BreedingWorkSheet.DateMandatory, "Core.Breeding.WorkSheets.Weanings.FilterWorkSheetBreedingWeaningControl.DateMandatory");
                }
                if (filter.DateFrom != null)
                {
                    // The dates are compared by date only, so equal days are allowed. The error is
                    // attached to DateTo.
                    if (filter.DateTo != null && ((DateTime)filter.DateFrom).IsGreaterThan((DateTime)filter.DateTo, DateComparisonType.DateOnly))
                    {
                        // <!> La date de début dépasse la date de fin.
                        result.AddError(() => filter.DateTo, BusinessErrorKindsCore.BreedingWorkSheet.DateError, "Core.Breeding.WorkSheets.Weanings.FilterWorkSheetBreedingWeaningControl.DateError");
                    }
                }
                if (filter.LactationDurationFrom == null)
                {
                    // <!> Le filtre par age est obligatoire.
                    result.AddError(() => filter.LactationDurationFrom, BusinessErrorKindsCore.BreedingWorkSheet.LactationDurationFromMandatory, "Core.Breeding.WorkSheets.Weanings.FilterWorkSheetBreedingWeaningControl.LactationDurationFromMandatory");
                }
            }
            if (filter.IsBatchSelected && filter.BatchIds.IsNullOrEmpty<Guid>())
            {
                // <!> Le filtre par les lots est obligatoire
                result.AddError(() => filter.BatchIds, BusinessErrorKindsCore.BreedingWorkSheet.BatchIdsMandatory, "Core.Breeding.WorkSheets.Weanings.FilterWorkSheetBreedingWeaningControl.BatchIdsMandatory");
            }
            if (filter.IsWeekSelected && filter.WeekIds.IsNullOrEmpty<String>())
            {
                // <!> Le filtre par les semaines est obligatoire
                result.AddError(() => filter.WeekIds, BusinessErrorKindsCore.BreedingWorkSheet.WeekIdsMandatory, "Core.Breeding.WorkSheets.Weanings.FilterWorkSheetBreedingWeaningControl.WeekIdsMandatory");
            }
            // A delay length is required only when delay exclusion is on; a zero delay is
            // accepted.
            if (filter.ExcludedDelay)
            {
                if (filter.DelayExceedingTo == null)
                {
                    // <!> La durée de retard est obligatoire
                    result.AddError(() => filter.DelayExceedingTo, BusinessErrorKindsCore.BreedingWorkSheet.DelayExceedingToMandatory, "Core.Breeding.WorkSheets.Weanings.FilterWorkSheetBreedingWeaningControl.DelayExceedingToMandatory");
                }
            }
            return result;
        }
        #endregion
        #endregion
    }
}
