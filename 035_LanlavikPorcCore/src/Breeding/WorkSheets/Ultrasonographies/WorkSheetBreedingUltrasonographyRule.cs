/*
 * Decides which breeding ultrasonography work-sheet items match a user filter, and validates that
 * filter. Check collects business errors for the selected modes (batch, week, period), the dates,
 * the covering-to-farrowing bounds and the exclusion delay. Filtered tests one item: it passes if
 * any selected mode's private test (BatchFiltered, WeekFiltered or PeriodFiltered) accepts it, and
 * then it must also pass the pregnancy-confirmation, sows group and localization criteria.
 * ReportUltrasonographyFiltered runs Filtered over a list and hands the survivors to
 * WorkSheetBreedingUltrasonographyFiltered, which applies the exclusion, confirmation and sows
 * group criteria again at list level.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Ultrasonographies
{
    /// <summary>
    /// The class holds no fields and every method is static and reads only its arguments, so the
    /// methods can be called in any order and from any thread.
    /// </summary>
    public static class WorkSheetBreedingUltrasonographyRule
    {
        #region Static methods

        #region Methods

        #region Static methods

        #region Methods

        #region Public methods

        /// <summary>
        /// Filtered.
        /// </summary>
        /// <param name="ultrasonography">The ultrasonography.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>True if the specified ultrasonography is filtered otherwise, False.</returns>
        /// <exception cref="System.ArgumentNullException">ultrasonography
        /// or
        /// filter</exception>
        public static Boolean Filtered(WorkSheetBreedingUltrasonography ultrasonography, FilterWorkSheetBreedingUltrasonography filter)
        {
            // Overwritten by the mode test below; the initial value never reaches the caller.
            Boolean filtered = true;

            // Checks the parameters
            if (ultrasonography == null)
            {
                throw new ArgumentNullException("ultrasonography");
            }
            if (filter == null)
            {
                // The three mode flags are ORed, so several modes can be selected at once and an
                // item passes if any one of them accepts it. Period mode is skipped when DateFrom,
                // DateTo or either covering-to-farrowing bound is null, and PeriodFiltered relies
                // on that guard when it reads DateFrom.Value. With no mode selected, every item is
                // rejected.
                throw new ArgumentNullException("filter");
            }

            // Filtered by mode selected
            filtered = (filter.IsBatchSelected && BatchFiltered(ultrasonography, filter)) ||
                       (filter.IsWeekSelected && WeekFiltered(ultrasonography, filter)) ||
                       (filter.IsPeriodSelected && filter.DateFrom != null && filter.DateTo != null && filter.CoveringFarrowingValueMin != null && filter.CoveringFarrowingValueMax != null && PeriodFiltered(ultrasonography, filter));

            // Filtered ultrasonography
            if (filtered && filter.IsNoUltrasonography != filter.IsUltrasonographyDoubtful)
            {
                // The inequality means exactly one of the two flags is set, so only one of the two
                // branches below runs. When both flags or neither are set, the confirmation state
                // is not filtered at all.
                if (filter.IsNoUltrasonography)
                {
                    // An item whose last breeding event is a pregnancy confirmation counts as
                    // already ultrasounded, so this keeps the items without one.
                    filtered = ultrasonography.LastEventKind != BreedingEventKind.ConfirmationOfPregnancy;
                }

                // And doubtful
                if (filtered && filter.IsUltrasonographyDoubtful)
                {
                    // Doubtful mode keeps only items whose last event is a pregnancy confirmation,
                    // which is the opposite set to the branch above.
                    filtered = ultrasonography.LastEventKind == BreedingEventKind.ConfirmationOfPregnancy;
                }
            }

            // Filtered sows group
            if (filtered)
            {
                // A null or empty SowsGroupIds list means no restriction by sows group.
                if (!filter.SowsGroupIds.IsNullOrEmpty())
                {
                    // Retrieves true only if current ultrasonography matches on the sows group selected by user
                    Boolean valid = false;
                    // The OR short-circuits once a match is found, so later ids skip the Exists
                    // scan. The item passes if it belongs to any selected group, not all of them.
                    foreach (Guid sowsGroupId in filter.SowsGroupIds)
                    {
                        valid = valid || (ultrasonography.SowsGroupIds.Exists(delegate(Guid sowsGroup)
                                          {
                                              return sowsGroup.IsEqual(sowsGroupId);
                                          }));
                    }

                    // Because filtered is already true here, this is the same as assigning valid.
                    filtered &= valid;
                }
            }

            // Filtered localizations
            if (filtered)
            {
                // A null or empty LocalizationIds list means no restriction by localization. An
                // item with no LocalizationId is compared as its type's default value, so it
                // passes only if that default is in the list.
                if (!filter.LocalizationIds.IsNullOrEmpty())
                {
                    // Filtered by the localization chosen by user
                    filtered = filter.LocalizationIds.Contains(ultrasonography.LocalizationId.GetValueOrDefault());
                }
            }

            // An item that reaches here true matched a mode and every active criterion; the first
            // false skips the remaining checks.
            return filtered;
        }

        /// <summary>
        /// Filtered.
        /// </summary>
        /// <param name="ultrasonography">The ultrasonography.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>True if the specified ultrasonography is filtered otherwise, False.</returns>
        /// <exception cref="System.ArgumentNullException">ultrasonography
        /// or
        /// filter</exception>
        private static Boolean PeriodFiltered(WorkSheetBreedingUltrasonography ultrasonography, FilterWorkSheetBreedingUltrasonography filter)
        {
            // An item with no CoveringDate keeps this value, so it always passes the period test.
            Boolean filtered = true;

            // Checks the parameters
            if (ultrasonography == null)
            {
                // Filtered has already checked both arguments; the checks here repeat that for
                // direct callers.
                throw new ArgumentNullException("ultrasonography");
            }
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // Filtered by period selected
            if (ultrasonography.CoveringDate != null)
            {
                // Each item's expected window runs from CoveringDate + CoveringFarrowingValueMin
                // days to CoveringDate + CoveringFarrowingValueMax days. With exclusion active,
                // the lower bound of the period is moved back to DateFrom − DelayExceedingTo days.
                // The item passes if the window's start or end falls inside the widened period, or
                // if the window covers the whole period. Example: covering on day 0, min 110, max
                // 120, DateFrom day 115, DateTo day 118, delay 3 gives a lower bound of day 112.
                // The start (110) and the end (120) are both outside, but 110 ≤ 112 and 120 ≥ 118,
                // so the item is kept by the third clause.
                if (filter.ExcludedDelay && filter.DelayExceedingTo != null)
                {
                    // Check if between range dates with minimum coovering to farrowing and correction value
                    filtered = (ultrasonography.CoveringDate.Value.AddDays(filter.CoveringFarrowingValueMin.GetValueOrDefault()).IsGreaterThanOrEqualTo(filter.DateFrom.Value.AddDays(-filter.DelayExceedingTo.Value)) &&
                                ultrasonography.CoveringDate.Value.AddDays(filter.CoveringFarrowingValueMin.GetValueOrDefault()).IsLessThanOrEqualTo(filter.DateTo)) ||
                               // Check if between range dates with maximum covering to farrowing and correction value
                               (ultrasonography.CoveringDate.Value.AddDays(filter.CoveringFarrowingValueMax.GetValueOrDefault()).IsGreaterThanOrEqualTo(filter.DateFrom.Value.AddDays(-filter.DelayExceedingTo.Value)) &&
                                ultrasonography.CoveringDate.Value.AddDays(filter.CoveringFarrowingValueMax.GetValueOrDefault()).IsLessThanOrEqualTo(filter.DateTo)) ||
                               // Check if the expected range covers the whole period
                               (ultrasonography.CoveringDate.Value.AddDays(filter.CoveringFarrowingValueMin.GetValueOrDefault()).IsLessThanOrEqualTo(filter.DateFrom.Value.AddDays(-filter.DelayExceedingTo.Value)) &&
                                ultrasonography.CoveringDate.Value.AddDays(filter.CoveringFarrowingValueMax.GetValueOrDefault()).IsGreaterThanOrEqualTo(filter.DateTo));
                }
                else
                {
                    // DateFrom plays no part without exclusion. Either the window ends on or
                    // before DateTo, or it starts on or before DateTo and ends after it. When min
                    // ≤ max, which Check enforces, the two clauses together keep any item whose
                    // window starts on or before DateTo. Example: covering on day 0, min 110, max
                    // 120, DateTo day 115 gives 110 ≤ 115 and 120 > 115, so the item is kept.
                    filtered = ultrasonography.CoveringDate.Value.AddDays(filter.CoveringFarrowingValueMax.GetValueOrDefault()).IsLessThanOrEqualTo(filter.DateTo) ||
                               (ultrasonography.CoveringDate.Value.AddDays(filter.CoveringFarrowingValueMin.GetValueOrDefault()).IsLessThanOrEqualTo(filter.DateTo) &&
                                ultrasonography.CoveringDate.Value.AddDays(filter.CoveringFarrowingValueMax.GetValueOrDefault()).IsGreaterThan(filter.DateTo));
                }
            }

            // Also returned as true when CoveringDate is null, since the block above is skipped.
            return filtered;
        }

        /// <summary>
        /// Filtered.
        /// </summary>
        /// <param name="ultrasonography">The ultrasonography.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>True if the specified ultrasonography is filtered otherwise, False.</returns>
        /// <exception cref="System.ArgumentNullException">ultrasonography
        /// or
        /// filter</exception>
        private static Boolean WeekFiltered(WorkSheetBreedingUltrasonography ultrasonography, FilterWorkSheetBreedingUltrasonography filter)
        {
            // Replaced below; the starting value is never returned.
            Boolean filtered = true;

            // Checks the parameters
            if (ultrasonography == null)
            {
                // Filtered only reaches this method when IsWeekSelected is set, after its own null
                // checks.
                throw new ArgumentNullException("ultrasonography");
            }
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // Filtered by week selected
            filtered = !filter.WeekIds.IsNullOrEmpty() && filter.WeekIds.Exists(
                           delegate(String week)
                           {
                               // Plain string equality, so it is case-sensitive and a null
                               // ExpectedWeekId never matches a non-null week id.
                               return week == ultrasonography.ExpectedWeekId;
                           });

            // Unlike the sows group and localization criteria, an empty WeekIds list rejects every
            // item instead of meaning no restriction.
            if (filtered)
            {
                // The exclusion is applied only when a delay value is present. A flag set with a
                // null delay is ignored here, while Check reports it as an error.
                if (filter.ExcludedDelay && filter.DelayExceedingTo != null)
                {
                    // The cut-off is counted back from the first day of the week containing Today,
                    // as GetFirstDayOfWeek returns for CountryCode, not from Today itself.
                    // Example: with a delay of 7, items expected before the start of the previous
                    // week are dropped.
                    filtered = ultrasonography.ExpectedDate.IsGreaterThanOrEqualTo(filter.Today.GetFirstDayOfWeek(filter.CountryCode).AddDays(-filter.DelayExceedingTo.Value));
                }
            }

            // True only when the item's week is selected and, with exclusion active, its
            // ExpectedDate is on or after the cut-off.
            return filtered;
        }

        /// <summary>
        /// Filtered.
        /// </summary>
        /// <param name="ultrasonography">The ultrasonography.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>True if the specified ultrasonography is filtered otherwise, False.</returns>
        /// <exception cref="System.ArgumentNullException">ultrasonography
        /// or
        /// filter</exception>
        private static Boolean BatchFiltered(WorkSheetBreedingUltrasonography ultrasonography, FilterWorkSheetBreedingUltrasonography filter)
        {
            // Replaced by the batch match below.
            Boolean filtered = true;

            // Checks the parameters
            if (ultrasonography == null)
            {
                // Reached from Filtered only when IsBatchSelected is set.
                throw new ArgumentNullException("ultrasonography");
            }
            if (filter == null)
            {
                // The filter argument is read for BatchIds, Today and the delay values below.
                throw new ArgumentNullException("filter");
            }

            // Filtered by batch selected
            filtered = !filter.BatchIds.IsNullOrEmpty() && filter.BatchIds.Exists(delegate(Guid batch) { return batch.IsEqual(ultrasonography.ExpectedBatchId); });

            // An empty or null BatchIds list rejects every item, in the same way as WeekIds in
            // WeekFiltered.
            if (filtered)
            {
                // Same delay guard as WeekFiltered, but the cut-off is counted from Today itself.
                if (filter.ExcludedDelay && filter.DelayExceedingTo != null)
                {
                    // Example: Today on day 50 with a delay of 10 keeps items whose ExpectedDate
                    // is day 40 or later.
                    filtered = ultrasonography.ExpectedDate.IsGreaterThanOrEqualTo(filter.Today.AddDays(-filter.DelayExceedingTo.Value));
                }
            }

            // The batch test passes on a batch match and, when exclusion is active, a recent
            // enough ExpectedDate.
            return filtered;
        }

        /// <summary>
        /// Reports the ultrasonography filtered.
        /// </summary>
        /// <param name="ultrasonographies">The ultrasonographies.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>The ultrasonography filtered.</returns>
        /// <exception cref="System.ArgumentNullException">ultrasonographies
        /// or
        /// filter</exception>
        public static List<WorkSheetBreedingUltrasonography> ReportUltrasonographyFiltered(List<WorkSheetBreedingUltrasonography> ultrasonographies, FilterWorkSheetBreedingUltrasonography filter)
        {
            // Both lists must be supplied; an empty list gives back an empty list.
            if (ultrasonographies == null)
            {
                // Thrown before any item is tested.
                throw new ArgumentNullException("ultrasonographies");
            }
            // The filter is shared by both passes below.
            if (filter == null)
            {
                // Thrown before the per-item pass, so no item is tested against a null filter.
                throw new ArgumentNullException("filter");
            }

            // Filtered builds a new list, and the list-level pass then works on it. Its exclusion,
            // confirmation and sows group steps repeat criteria that Filtered has already applied,
            // so in practice they drop no further items. The result keeps the input order.
            return WorkSheetBreedingUltrasonographyFiltered(ultrasonographies.Where(delegate(WorkSheetBreedingUltrasonography item) { return Filtered(item, filter); }).ToList(), filter);
        }

        /// <summary>
        /// Workesheets the breeding ultrasonography filtered.
        /// </summary>
        /// <param name="ultrasonographies">The ultrasonographies.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>The ultrasonography filtered.</returns>
        /// <exception cref="System.ArgumentNullException">ultrasonographies
        /// or
        /// filter</exception>
        public static List<WorkSheetBreedingUltrasonography> WorkSheetBreedingUltrasonographyFiltered(List<WorkSheetBreedingUltrasonography> ultrasonographies, FilterWorkSheetBreedingUltrasonography filter)
        {
            // Also called directly, without the per-item pass, by any caller that only needs the
            // list-level criteria.
            if (ultrasonographies == null)
            {
                // Thrown before any filtering step.
                throw new ArgumentNullException("ultrasonographies");
            }
            // Each step below reads the filter's flags and lists.
            if (filter == null)
            {
                // Thrown before the list is touched.
                throw new ArgumentNullException("filter");
            }

            // Gets the ultrasonographies
            var filteredUltrasonographies = ultrasonographies;

            // Filter by exclusion
            if (filter.ExcludedDelay && filter.DelayExceedingTo != null)
            {
                // List of filtered ultrasonographies
                filteredUltrasonographies = ExcludedFiltered(filteredUltrasonographies, filter);
            }

            // Filtered ultrasonography
            if (filter.IsNoUltrasonography != filter.IsUltrasonographyDoubtful)
            {
                // Only one of the two AddRange calls runs, because exactly one flag is set, so no
                // item is added twice and the input order is kept.
                var filteredWorkSheetBreedingUltrasonographies = new List<WorkSheetBreedingUltrasonography>();

                // Mirrors the confirmation test in Filtered, applied to the whole list.
                if (filter.IsNoUltrasonography)
                {
                    // Items whose last event is not a pregnancy confirmation.
                    filteredWorkSheetBreedingUltrasonographies.AddRange(filteredUltrasonographies.Where(item => item.LastEventKind != BreedingEventKind.ConfirmationOfPregnancy).ToList());
                }

                // And doubtful
                if (filter.IsUltrasonographyDoubtful)
                {
                    // Items whose last event is a pregnancy confirmation.
                    filteredWorkSheetBreedingUltrasonographies.AddRange(filteredUltrasonographies.Where(item => item.LastEventKind == BreedingEventKind.ConfirmationOfPregnancy).ToList());
                }

                // From here on the method works on the new list, not on the caller's list.
                filteredUltrasonographies = filteredWorkSheetBreedingUltrasonographies;
            }

            // Filter by sows group
            if (!filter.SowsGroupIds.IsNullOrEmpty())
            {
                // Get items with correpsonding sows group
                filteredUltrasonographies = filteredUltrasonographies.Where(item => filter.SowsGroupIds.Exists(delegate(Guid sowsGroupId) { return item.SowsGroupIds.Contains(sowsGroupId); })).ToList();
            }

            // When no step applies, this is the same list instance that was passed in, so changes
            // made by the caller to the result also change its input.
            return filteredUltrasonographies;
        }

        /// <summary>
        /// Workesheets the breeding ultrasonography filtered.
        /// </summary>
        /// <param name="ultrasonographies">The ultrasonographies.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>The ultrasonography filtered.</returns>
        /// <exception cref="System.ArgumentNullException">ultrasonographies
        /// or
        /// filter</exception>
        private static List<WorkSheetBreedingUltrasonography> ExcludedFiltered(List<WorkSheetBreedingUltrasonography> ultrasonographies, FilterWorkSheetBreedingUltrasonography filter)
        {
            // Called only after the caller has checked that DelayExceedingTo is present, so the
            // .Value reads below do not throw for that reason.
            if (ultrasonographies == null)
            {
                // Thrown before any item is read.
                throw new ArgumentNullException("ultrasonographies");
            }
            // Thrown before the mode flags are read.
            if (filter == null)
            {
                // Both checks repeat those already done by the public caller.
                throw new ArgumentNullException("filter");
            }

            // Gets the ultrasonographies
            var filteredUltrasonographies = ultrasonographies;

            // Batch mode takes precedence over week mode when both are set. In period mode neither
            // branch runs and the list comes back unchanged, because PeriodFiltered applies the
            // delay itself.
            if (filter.IsBatchSelected)
            {
                // Filter by batch selected
                filteredUltrasonographies = filteredUltrasonographies.Where(item => item.ExpectedDate.IsGreaterThanOrEqualTo(filter.Today.AddDays(-filter.DelayExceedingTo.Value))).ToList();
            }
            else if (filter.IsWeekSelected)
            {
                // Filter by week selected
                filteredUltrasonographies = filteredUltrasonographies.Where(item => item.ExpectedDate.IsGreaterThanOrEqualTo(filter.Today.GetFirstDayOfWeek(filter.CountryCode).AddDays(-filter.DelayExceedingTo.Value))).ToList();
            }

            // Returns either the input list unchanged or a new filtered list.
            return filteredUltrasonographies;
        }

        /// <summary>
        /// Checks the specified filter.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <returns>The business result.</returns>
        public static BusinessResult Check(FilterWorkSheetBreedingUltrasonography filter)
        {
            // Errors are collected rather than thrown, so every problem in the filter is reported
            // in one result. The filter itself is read without a null check.
            BusinessResult result = new BusinessResult();

            // One mode selection is mandatory
            if (!filter.IsBatchSelected && !filter.IsWeekSelected && !filter.IsPeriodSelected)
            {
                // The error is attached to IsPeriodSelected so that a single field carries the
                // missing-mode message.
                result.AddError(() => filter.IsPeriodSelected, BusinessErrorKindsCore.BreedingWorkSheet.ModeMandatory, "Core.Breeding.WorkSheets.Ultrasonographies.FilterWorkSheetBreedingUltrasonographyControl.ModeMandatory");
            }

            // The period fields are checked only in period mode; in the other modes they may be
            // left empty.
            if (filter.IsPeriodSelected)
            {
                // Date is mandatory
                if (filter.DateFrom == null || filter.DateTo == null)
                {
                    // One error covers either missing bound and is attached to DateFrom.
                    result.AddError(() => filter.DateFrom, BusinessErrorKindsCore.BreedingWorkSheet.DateMandatory, "Core.Breeding.WorkSheets.Ultrasonographies.FilterWorkSheetBreedingUltrasonographyControl.DateMandatory");
                }
                else
                {
                    // From > To
                    if (filter.DateTo != null)
                    {
                        // Example: DateFrom on day 20 and DateTo on day 10 attaches an error to
                        // DateTo. Equal dates are accepted.
                        if (filter.DateFrom.IsGreaterThan(filter.DateTo))
                        {
                            result.AddError(() => filter.DateTo, BusinessErrorKindsCore.BreedingWorkSheet.DateError, "Core.Breeding.WorkSheets.Ultrasonographies.FilterWorkSheetBreedingUltrasonographyControl.DateError");
                        }
                    }
                }

                // Covering farrowing value mini is mandatory
                if (filter.CoveringFarrowingValueMin == null)
                {
                    // A missing minimum makes Filtered skip period mode, so it must be reported
                    // here.
                    result.AddError(() => filter.CoveringFarrowingValueMin, BusinessErrorKindsCore.BreedingWorkSheet.CoveringFarrowingValueMinMandatory, "Core.Breeding.WorkSheets.Ultrasonographies.FilterWorkSheetBreedingUltrasonographyControl.CoveringFarrowingAverageValueMandatory");
                }

                // Covering farrowing value maxi is mandatory
                if (filter.CoveringFarrowingValueMax == null)
                {
                    // A missing maximum is reported as a separate error, although it uses the same
                    // resource key as the minimum.
                    result.AddError(() => filter.CoveringFarrowingValueMax, BusinessErrorKindsCore.BreedingWorkSheet.CoveringFarrowingValueMaxMandatory, "Core.Breeding.WorkSheets.Ultrasonographies.FilterWorkSheetBreedingUltrasonographyControl.CoveringFarrowingAverageValueMandatory");
                }

                // Checking on the coovering farrowing average values
                if (filter.CoveringFarrowingValueMin != null && filter.CoveringFarrowingValueMax != null)
                {
                    // Equal bounds are accepted. Example: min 115 and max 110 is rejected, with
                    // the error attached to the minimum field.
                    if (filter.CoveringFarrowingValueMin > filter.CoveringFarrowingValueMax)
                    {
                        result.AddError(() => filter.CoveringFarrowingValueMin, BusinessErrorKindsCore.BreedingWorkSheet.CoveringFarrowingValueMaxInvalid, "Core.Breeding.WorkSheets.Ultrasonographies.FilterWorkSheetBreedingUltrasonographyControl.coveringFarrowingAverageValueMinMaxError");
                    }
                }
            }

            // Batch mode needs at least one batch id, because BatchFiltered rejects every item
            // when the list is empty.
            if (filter.IsBatchSelected)
            {
                // Batch selection support
                if (filter.BatchIds.IsNullOrEmpty())
                {
                    // Reported only when batch mode is selected.
                    result.AddError(() => filter.BatchIds, BusinessErrorKindsCore.BreedingWorkSheet.BatchIdsMandatory, "Core.Breeding.WorkSheets.Ultrasonographies.FilterWorkSheetBreedingUltrasonographyControl.BatchIdsMandatory");
                }
            }

            // Week mode needs at least one week id for the same reason.
            if (filter.IsWeekSelected)
            {
                // Week selection support
                if (filter.WeekIds.IsNullOrEmpty())
                {
                    // Reported only when week mode is selected.
                    result.AddError(() => filter.WeekIds, BusinessErrorKindsCore.BreedingWorkSheet.WeekIdsMandatory, "Core.Breeding.WorkSheets.Ultrasonographies.FilterWorkSheetBreedingUltrasonographyControl.WeekIdsMandatory");
                }
            }

            // Checking on the exclusion criteria
            if (filter.ExcludedDelay)
            {
                // The exclusion flag needs a delay; without one, the filters skip the exclusion
                // step.
                if (filter.DelayExceedingTo == null)
                {
                    // Attached to the delay field so the user is pointed to the missing value.
                    result.AddError(() => filter.DelayExceedingTo, BusinessErrorKindsCore.BreedingWorkSheet.DelayExceedingToMandatory, "Core.Breeding.WorkSheets.Ultrasonographies.FilterWorkSheetBreedingUltrasonographyControl.DelayExceedingToMandatory");
                }
            }

            // An empty result means the filter passed every check; the modes may still be
            // combined.
            return result;
        }

        #endregion

        #endregion

        #endregion

        #endregion

        #endregion
    }
}
