/*
 * Decides which heat-return work sheet entries match a user filter, and checks that filter for
 * missing or inconsistent criteria. Filtered accepts an entry when it matches at least one
 * selected mode (batch, week or period), then narrows the result by sow group and localization.
 * ReportHeatReturnFiltered runs Filtered on each entry, then passes the survivors to
 * WorkSheetBreedingHeatReturnFiltered, which drops late entries through ExcludedFiltered and
 * applies the sow-group test again. Filtered reads DateTime.Today itself, while the list methods
 * use the today value passed by the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Data;
using Lanlavik.Porc.Common;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.HeatReturns
{
    /// <summary>
    /// Fournit les méthodes de règles métiers associées aux entités métiers liées aux fiches de travail de la gestion des retours chaleurs.
    /// </summary>
    public static class WorkSheetBreedingHeatReturnRule
    {
        /// <summary>
        /// Retourne <c>true</c> s'il est possible d'accéder à la fiche de travail pour les retours chaleurs à partir des conditions de filtre.
        /// </summary>
        /// <param name="heatReturn">Fiche de travail pour les retours chaleurs concernée.</param>
        /// <param name="filter">Filtre à appliquer.</param>
        /// <returns><c>true</c> s'il est possible d'accéder à la fiche de travail pour les retours chaleurs à apartir des conditions de filtre, sinon <c>false</c>.</returns>
        public static bool Filtered(WorkSheetBreedingHeatReturn heatReturn, FilterWorkSheetBreedingHeatReturn filter)
        {
            var today = DateTime.Today;
            var result = true;
            if(heatReturn == null)
                throw new ArgumentNullException("heatReturn");
            if(filter == null)
                throw new ArgumentNullException("filter");
            // The three modes are OR-ed, so an entry passes when any selected mode accepts it, and
            // nothing passes when no mode is selected. The period branch requires both dates and
            // both covering-farrowing bounds first, which lets PeriodFiltered read DateFrom.Value
            // and DateTo without checking them again.
            result = ((filter.IsBatchSelected && BatchFiltered(heatReturn, filter, today)) || 
                (filter.IsWeekSelected && WeekFiltered(heatReturn, filter, today)) || 
                (filter.IsPeriodSelected 
                    && filter.DateFrom.HasValue && filter.DateTo.HasValue 
                    && filter.CoveringFarrowingValueMin.HasValue && filter.CoveringFarrowingValueMax.HasValue
                    && PeriodFiltered(heatReturn, filter)));
            if(result && !filter.SowsGroupIds.IsNullOrEmpty())
            {
                bool sowsGroupResult = false;
                // An entry passes the group test when it shares at least one sow group id with the
                // filter; once a match is found, the || skips the remaining Exists calls.
                foreach(var sowsGroupId in filter.SowsGroupIds)
                    sowsGroupResult = sowsGroupResult || heatReturn.SowsGroupIds.Exists(sowsGroup => sowsGroup.IsEqual(sowsGroupId));
                result &= sowsGroupResult;
            }
            // An entry without a localization is compared using the default value of its
            // LocalizationId type.
            if(result && !filter.LocalizationIds.IsNullOrEmpty())
                result = filter.LocalizationIds.Contains(heatReturn.LocalizationId.GetValueOrDefault());            
            return result;
        }

        /// <summary>
        /// Models the expected return as a window of days after covering, from CoveringDate +
        /// CoveringFarrowingValueMin to CoveringDate + CoveringFarrowingValueMax, and tests that
        /// window against the filter period.
        /// </summary>
        private static bool PeriodFiltered(WorkSheetBreedingHeatReturn heatReturn, FilterWorkSheetBreedingHeatReturn filter)
        {
            if(heatReturn == null)
                throw new ArgumentNullException("heatReturn");
            if(filter == null)
                throw new ArgumentNullException("filter");
            // Entries with no covering date stay accepted in period mode.
            var result = true;
            // With delay exclusion, the lower bound becomes DateFrom minus DelayExceedingTo, and
            // the entry passes if the window's start falls in the range, its end falls in the
            // range, or the window spans the whole range. Example: covering on day 0, Min 18, Max
            // 24 gives a window of days 18 to 24; with DateFrom at day 22, DateTo at day 30 and a
            // delay of 0, day 24 lies inside, so the entry passes. Without exclusion, DateFrom is
            // not used, and the entry passes when the window ends by DateTo or starts by DateTo.
            if(heatReturn.CoveringDate.HasValue)
                result = filter.ExcludedDelay && filter.DelayExceedingTo.HasValue
                    ? ((heatReturn.CoveringDate.Value.AddDays(filter.CoveringFarrowingValueMin.GetValueOrDefault()).IsGreaterThanOrEqualTo(filter.DateFrom.Value.AddDays(-filter.DelayExceedingTo.Value)) &&
                            heatReturn.CoveringDate.Value.AddDays(filter.CoveringFarrowingValueMin.GetValueOrDefault()).IsLessThanOrEqualTo(filter.DateTo))
                        || (heatReturn.CoveringDate.Value.AddDays(filter.CoveringFarrowingValueMax.GetValueOrDefault()).IsGreaterThanOrEqualTo(filter.DateFrom.Value.AddDays(-filter.DelayExceedingTo.Value)) &&
                            heatReturn.CoveringDate.Value.AddDays(filter.CoveringFarrowingValueMax.GetValueOrDefault()).IsLessThanOrEqualTo(filter.DateTo))
                        || (heatReturn.CoveringDate.Value.AddDays(filter.CoveringFarrowingValueMin.GetValueOrDefault()).IsLessThanOrEqualTo(filter.DateFrom.Value.AddDays(-filter.DelayExceedingTo.Value)) &&
                            heatReturn.CoveringDate.Value.AddDays(filter.CoveringFarrowingValueMax.GetValueOrDefault()).IsGreaterThanOrEqualTo(filter.DateTo)))
                    : (heatReturn.CoveringDate.Value.AddDays(filter.CoveringFarrowingValueMax.GetValueOrDefault()).IsLessThanOrEqualTo(filter.DateTo)
                        || (heatReturn.CoveringDate.Value.AddDays(filter.CoveringFarrowingValueMin.GetValueOrDefault()).IsLessThanOrEqualTo(filter.DateTo) 
                            && heatReturn.CoveringDate.Value.AddDays(filter.CoveringFarrowingValueMax.GetValueOrDefault()).IsGreaterThan(filter.DateTo)));
            return result;
        }
        /// <summary>
        /// The week-mode test is used by Filtered; its cutoff is computed from filter.CountryCode.
        /// </summary>
        private static bool WeekFiltered(WorkSheetBreedingHeatReturn heatReturn, FilterWorkSheetBreedingHeatReturn filter, DateTime today)
        {
            if(heatReturn == null)
                throw new ArgumentNullException("heatReturn");
            if(filter == null)
                throw new ArgumentNullException("filter");
            // Weeks are matched by plain equality on ExpectedWeekId; a null or empty WeekIds list
            // rejects every entry.
            var result = !filter.WeekIds.IsNullOrEmpty() && filter.WeekIds.Exists(week => week == heatReturn.ExpectedWeekId);
            // In week mode the late cutoff is the first day of the current week minus
            // DelayExceedingTo days, so an entry expected before that cutoff is dropped. Which day
            // starts the week depends on the country code.
            if(result && filter.ExcludedDelay && filter.DelayExceedingTo.HasValue)
                result = heatReturn.ExpectedDate.IsGreaterThanOrEqualTo(PODateHelper.GetFirstDayOfWeek(today, filter.CountryCode).AddDays(-filter.DelayExceedingTo.Value));
            return result;
        }
        private static bool BatchFiltered(WorkSheetBreedingHeatReturn heatReturn, FilterWorkSheetBreedingHeatReturn filter, DateTime today)
        {
            if(heatReturn == null)
                throw new ArgumentNullException("heatReturn");
            if(filter == null)
                throw new ArgumentNullException("filter");
            // Batches are compared with IsEqual; a null or empty BatchIds list rejects every
            // entry.
            var result = !filter.BatchIds.IsNullOrEmpty() && filter.BatchIds.Exists(batch => batch.IsEqual(heatReturn.ExpectedBatchId));
            // In batch mode the cutoff counts back from today itself. Example: today at day 100
            // with a delay of 7 keeps entries expected on day 93 or later.
            if(result && filter.ExcludedDelay && filter.DelayExceedingTo.HasValue)
                result = heatReturn.ExpectedDate.IsGreaterThanOrEqualTo(today.AddDays(-filter.DelayExceedingTo.Value));
            return result;
        }
        /// <summary>
        /// Filtre les fiches de travail pour les retours chaleurs à partir des conditions de filtre.
        /// </summary>
        /// <param name="heatReturns">Fiches de travail pour les retours chaleurs à filtrer.</param>
        /// <param name="filter">Filtre à appliquer.</param>
        /// <param name="countryCode">Code du pays.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>L'ensemble des des fiches de travail pour les retours chaleurs filtrées à partir des conditions de filtre.</returns>
        public static List<WorkSheetBreedingHeatReturn> ReportHeatReturnFiltered(List<WorkSheetBreedingHeatReturn> heatReturns, FilterWorkSheetBreedingHeatReturn filter, string countryCode, DateTime today)
        {
            if(heatReturns == null)
                throw new ArgumentNullException("heatReturns");
            if(filter == null)
                throw new ArgumentNullException("filter");
            // Entries are first tested one by one with Filtered, which already applies the delay
            // cutoff in batch and week modes, then the whole list goes through exclusion again
            // using the caller's today and countryCode.
            return WorkSheetBreedingHeatReturnFiltered(heatReturns.Where(item => Filtered(item, filter)).ToList(), filter, countryCode, today);
        }

        /// <summary>
        /// Exclut les retours chaleurs en délai de retard.
        /// </summary>
        /// <param name="heatReturns">Ensemble des retour chaleurs.</param>
        /// <param name="filter">Filtre contenant le délais de retard.</param>
        /// <param name="countryCode">Code du pays.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>Ensemble des retour chaleurs non en retard.</returns>
        public static List<WorkSheetBreedingHeatReturn> WorkSheetBreedingHeatReturnFiltered(List<WorkSheetBreedingHeatReturn> heatReturns, FilterWorkSheetBreedingHeatReturn filter, string countryCode, DateTime today)
        {
            if(heatReturns == null)
                throw new ArgumentNullException("heatReturns");
            if(filter == null)
                throw new ArgumentNullException("filter");
            // When no option applies, the same list instance that was passed in is returned.
            var result = heatReturns;
            // Exclusion runs only when both the flag and a delay value are set, because
            // ExcludedFiltered reads DelayExceedingTo.Value.
            if(filter.ExcludedDelay && filter.DelayExceedingTo.HasValue)
                result = ExcludedFiltered(result, filter, countryCode, today);
            // This group test uses Contains, so it relies on the id type's default equality rather
            // than the IsEqual comparison used in Filtered.
            if(!filter.SowsGroupIds.IsNullOrEmpty())
                result = result.Where(item => filter.SowsGroupIds.Exists(sowsGroupId => item.SowsGroupIds.Contains(sowsGroupId))).ToList();
            return result;
        }
        private static List<WorkSheetBreedingHeatReturn> ExcludedFiltered(List<WorkSheetBreedingHeatReturn> heatReturns, FilterWorkSheetBreedingHeatReturn filter, string countryCode, DateTime today)
        {
            if(heatReturns == null)
                throw new ArgumentNullException("heatReturns");
            if(filter == null)
                throw new ArgumentNullException("filter");
            var result = heatReturns;
            // Batch mode takes precedence over week mode, and in period mode this step changes
            // nothing. The batch cutoff is today minus the delay, while the week cutoff counts
            // back from the start of the current week.
            if(filter.IsBatchSelected)
                result = result.Where(item => item.ExpectedDate.IsGreaterThanOrEqualTo(
                    today.AddDays(-filter.DelayExceedingTo.Value))).ToList();
            else if(filter.IsWeekSelected)
                result = result.Where(item => item.ExpectedDate.IsGreaterThanOrEqualTo(
                    PODateHelper.GetFirstDayOfWeek(today, countryCode).AddDays(-filter.DelayExceedingTo.Value))).ToList();
            return result;
        }
        /// <summary>
        /// Vérifie si les critères du filtre sont cohérents.
        /// </summary>
        /// <param name="filter">Filtre à vérifier.</param>
        /// <returns><see cref="BusinessResult"/> associé au résultat de la vérification.</returns>
        public static BusinessResult Check(FilterWorkSheetBreedingHeatReturn filter)
        {
            var result = new BusinessResult();
            // The missing-mode error is attached to IsPeriodSelected so that it appears next to
            // that field.
            if(!filter.IsBatchSelected && !filter.IsWeekSelected && !filter.IsPeriodSelected)
                result.AddError(() => filter.IsPeriodSelected, BusinessErrorKindsCore.BreedingWorkSheet.ModeMandatory, "Core.Breeding.WorkSheets.HeatReturns.FilterWorkSheetBreedingHeatReturnControl.ModeMandatory");
            if(filter.IsPeriodSelected)
            {
                // Both period dates are required; a missing date yields this single error, and the
                // order test below is then skipped.
                if(!filter.DateFrom.HasValue || !filter.DateTo.HasValue)
                    result.AddError(() => filter.DateFrom, BusinessErrorKindsCore.BreedingWorkSheet.DateMandatory, "Core.Breeding.WorkSheets.HeatReturns.FilterWorkSheetBreedingHeatReturnControl.DateMandatory");
                // Equal dates are accepted; only a start after the end is an error.
                if(filter.DateFrom.HasValue && filter.DateTo.HasValue && filter.DateFrom.IsGreaterThan(filter.DateTo))
                    result.AddError(() => filter.DateTo, BusinessErrorKindsCore.BreedingWorkSheet.DateError, "Core.Breeding.WorkSheets.HeatReturns.FilterWorkSheetBreedingHeatReturnControl.DateError");
                // The min and max bounds are checked separately, so a filter missing both receives
                // two errors with the same message key.
                if(!filter.CoveringFarrowingValueMin.HasValue)
                    result.AddError(() => filter.CoveringFarrowingValueMin, BusinessErrorKindsCore.BreedingWorkSheet.CoveringFarrowingValueMinMandatory, "Core.Breeding.WorkSheets.HeatReturns.FilterWorkSheetBreedingHeatReturnControl.CoveringFarrowingAverageValueMandatory");
                if(!filter.CoveringFarrowingValueMax.HasValue)
                    result.AddError(() => filter.CoveringFarrowingValueMax, BusinessErrorKindsCore.BreedingWorkSheet.CoveringFarrowingValueMaxMandatory, "Core.Breeding.WorkSheets.HeatReturns.FilterWorkSheetBreedingHeatReturnControl.CoveringFarrowingAverageValueMandatory");
                // Equal bounds are accepted, giving a window only one day wide in PeriodFiltered.
                if(filter.CoveringFarrowingValueMin.HasValue && filter.CoveringFarrowingValueMax.HasValue 
                    && filter.CoveringFarrowingValueMin.GetValueOrDefault() > filter.CoveringFarrowingValueMax.GetValueOrDefault())
                    result.AddError(() => filter.CoveringFarrowingValueMin, BusinessErrorKindsCore.BreedingWorkSheet.CoveringFarrowingValueMaxInvalid, "Core.Breeding.WorkSheets.HeatReturns.FilterWorkSheetBreedingHeatReturnControl.coveringFarrowingAverageValueMinMaxError"); 
            }
            // A selected mode without ids would reject every entry in BatchFiltered or
            // WeekFiltered, so the check reports it here.
            if(filter.IsBatchSelected && filter.BatchIds.IsNullOrEmpty())
                result.AddError(() => filter.BatchIds, BusinessErrorKindsCore.BreedingWorkSheet.BatchIdsMandatory, "Core.Breeding.WorkSheets.HeatReturns.FilterWorkSheetBreedingHeatReturnControl.BatchIdsMandatory");
            if(filter.IsWeekSelected && filter.WeekIds.IsNullOrEmpty())
                result.AddError(() => filter.WeekIds, BusinessErrorKindsCore.BreedingWorkSheet.WeekIdsMandatory, "Core.Breeding.WorkSheets.HeatReturns.FilterWorkSheetBreedingHeatReturnControl.WeekIdsMandatory");
            // Delay exclusion needs a day count, because the exclusion steps read
            // DelayExceedingTo.Value.
            if(filter.ExcludedDelay && !filter.DelayExceedingTo.HasValue)
                result.AddError(() => filter.DelayExceedingTo, BusinessErrorKindsCore.BreedingWorkSheet.DelayExceedingToMandatory, "Core.Breeding.WorkSheets.HeatReturns.FilterWorkSheetBreedingHeatReturnControl.DelayExceedingToMandatory");
            // Every failed criterion adds its own error to the result, so the caller receives all
            // problems at once rather than only the first.
            return result;
        }
    }
}
