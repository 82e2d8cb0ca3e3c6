/*
 * Looks up batches in a generated BatchSchedule. It matches a breeding event's dates against each
 * batch's allowed or expected windows, filters batch lists for result and log screens, and checks
 * that events carry valid batches. The schedule's BatchesManagementMode picks which of the
 * covering, farrowing or weaning dates is tried first, and the other two are fallbacks in a fixed
 * order. GetDefaultBatch chains LoadPossibleBatchesBreedingEvent (allowed windows) with
 * GetLogicalBatch (expected windows), then adds warnings when the event falls before the first
 * batch or after the last. LoadBatchesLog reuses LoadPossibleBatchesBreedingEvent with built-in
 * event parameters to turn a log date range into batch bounds. Every method throws
 * ArgumentNullException on a null schedule and reports business problems through BusinessResult
 * errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Rights;

using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Preferences;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    public static partial class BatchRule
    {
        #region lib calcul des dates

        /// <summary>
        /// Récupère la liste des lots à partir des paramètres de lot et d'un jeu de lots généré
        /// </summary>
        /// <param name="batchBreedingEventParams">Paramètres pour la détermination des lots possibles</param>
        /// <param name="batchSchedule">Jeu de lots généré</param>
        /// <returns>Liste des lots trouvés</returns>
        public static List<Batch> LoadPossibleBatchesBreedingEvent(BatchBreedingEventParams batchBreedingEventParams, BatchSchedule batchSchedule)
        {
            if (batchBreedingEventParams == null)
            {
                throw new ArgumentNullException("batchBreedingEventParams");
            }

            if (batchSchedule == null)
            {
                throw new ArgumentNullException("batchSchedule");
            }

            // Stays an empty list when no date is set or the mode is none of the three handled
            // below, so callers get an empty list rather than null.
            var result = new List<Batch>();

            if (batchBreedingEventParams.CoveringDate != null || batchBreedingEventParams.FarrowingDate != null || batchBreedingEventParams.WeaningDate != null)
            {
                // Only one date is ever used, even when several are set. The date matching the
                // schedule's mode is tried first, and the others are used only when it is null, in
                // an order that differs per mode.
                switch (batchSchedule.BatchesManagementMode)
                {
                    case BatchesManagementMode.FarrowingDate:
                        if (batchBreedingEventParams.FarrowingDate != null)
                        {
                            // Keeps batches whose allowed farrowing window contains the date, with
                            // both bounds inclusive, sorted by EventDate ascending so the earliest
                            // candidate comes first. Example: a window from 1 Mar to 30 Apr
                            // matches a farrowing on 30 Apr but not one on 1 May.
                            result = batchSchedule.Batches.Where(item => DateHelper.IsGreaterThanOrEqualTo(batchBreedingEventParams.FarrowingDate, item.FarrowingAllowedDateMin, DateComparisonType.DateOnly) && (DateHelper.IsLessThanOrEqualTo(batchBreedingEventParams.FarrowingDate, item.FarrowingAllowedDateMax, DateComparisonType.DateOnly))).OrderBy(item => item.EventDate).ToList();
                        }
                        else if (batchBreedingEventParams.WeaningDate != null)
                        {
                            // Farrowing mode falls back to the weaning window before the covering
                            // window.
                            result = batchSchedule.Batches.Where(item => DateHelper.IsGreaterThanOrEqualTo(batchBreedingEventParams.WeaningDate, item.WeaningAllowedDateMin, DateComparisonType.DateOnly) && (DateHelper.IsLessThanOrEqualTo(batchBreedingEventParams.WeaningDate, item.WeaningAllowedDateMax, DateComparisonType.DateOnly))).OrderBy(item => item.EventDate).ToList();
                        }
                        else if (batchBreedingEventParams.CoveringDate != null)
                        {
                            result = batchSchedule.Batches.Where(item => DateHelper.IsGreaterThanOrEqualTo(batchBreedingEventParams.CoveringDate, item.CoveringAllowedDateMin, DateComparisonType.DateOnly) && (DateHelper.IsLessThanOrEqualTo(batchBreedingEventParams.CoveringDate, item.CoveringAllowedDateMax, DateComparisonType.DateOnly))).OrderBy(item => item.EventDate).ToList();
                        }

                        break;
                    // Covering mode tries covering first, then farrowing, then weaning.
                    case BatchesManagementMode.CoveringDate:
                        if (batchBreedingEventParams.CoveringDate != null)
                        {
                            result = batchSchedule.Batches.Where(item => DateHelper.IsGreaterThanOrEqualTo(batchBreedingEventParams.CoveringDate, item.CoveringAllowedDateMin, DateComparisonType.DateOnly) && (DateHelper.IsLessThanOrEqualTo(batchBreedingEventParams.CoveringDate, item.CoveringAllowedDateMax, DateComparisonType.DateOnly))).OrderBy(item => item.EventDate).ToList();
                        }
                        else if (batchBreedingEventParams.FarrowingDate != null)
                        {
                            result = batchSchedule.Batches.Where(item => DateHelper.IsGreaterThanOrEqualTo(batchBreedingEventParams.FarrowingDate, item.FarrowingAllowedDateMin, DateComparisonType.DateOnly) && (DateHelper.IsLessThanOrEqualTo(batchBreedingEventParams.FarrowingDate, item.FarrowingAllowedDateMax, DateComparisonType.DateOnly))).OrderBy(item => item.EventDate).ToList();
                        }
                        else if (batchBreedingEventParams.WeaningDate != null)
                        {
                            result = batchSchedule.Batches.Where(item => DateHelper.IsGreaterThanOrEqualTo(batchBreedingEventParams.WeaningDate, item.WeaningAllowedDateMin, DateComparisonType.DateOnly) && (DateHelper.IsLessThanOrEqualTo(batchBreedingEventParams.WeaningDate, item.WeaningAllowedDateMax, DateComparisonType.DateOnly))).OrderBy(item => item.EventDate).ToList();
                        }

                        break;

                    // Weaning mode tries weaning first, then farrowing, then covering.
                    case BatchesManagementMode.WeaningDate:
                        if (batchBreedingEventParams.WeaningDate != null)
                        {
                            result = batchSchedule.Batches.Where(item => DateHelper.IsGreaterThanOrEqualTo(batchBreedingEventParams.WeaningDate, item.WeaningAllowedDateMin, DateComparisonType.DateOnly) && (DateHelper.IsLessThanOrEqualTo(batchBreedingEventParams.WeaningDate, item.WeaningAllowedDateMax, DateComparisonType.DateOnly))).OrderBy(item => item.EventDate).ToList();
                        }
                        else if (batchBreedingEventParams.FarrowingDate != null)
                        {
                            result = batchSchedule.Batches.Where(item => DateHelper.IsGreaterThanOrEqualTo(batchBreedingEventParams.FarrowingDate, item.FarrowingAllowedDateMin, DateComparisonType.DateOnly) && (DateHelper.IsLessThanOrEqualTo(batchBreedingEventParams.FarrowingDate, item.FarrowingAllowedDateMax, DateComparisonType.DateOnly))).OrderBy(item => item.EventDate).ToList();
                        }
                        else if (batchBreedingEventParams.CoveringDate != null)
                        {
                            result = batchSchedule.Batches.Where(item => DateHelper.IsGreaterThanOrEqualTo(batchBreedingEventParams.CoveringDate, item.CoveringAllowedDateMin, DateComparisonType.DateOnly) && (DateHelper.IsLessThanOrEqualTo(batchBreedingEventParams.CoveringDate, item.CoveringAllowedDateMax, DateComparisonType.DateOnly))).OrderBy(item => item.EventDate).ToList();
                        }

                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Narrows the schedule's batches by optional criteria applied in a fixed order: date
        /// range, usage flags, end state, sort, then restriction to given ids.
        /// </summary>
        public static BusinessResult<List<Batch>> LoadBatchesResult(BatchResultParams batchResultParams, BatchSchedule batchSchedule, List<Guid> batchIds)
        {
            if (batchSchedule == null)
            {
                throw new ArgumentNullException("batchSchedule");
            }

            var result = new BusinessResult<List<Batch>>();

            // Value is assigned only inside the params check, so with null batchResultParams the
            // method returns a result whose Value it never set.
            var batches = new List<Batch>();

            if (batchResultParams != null)
            {
                // Every filter below reassigns batches through ToList, and the sort step always
                // runs, so the schedule's own list is never returned, reordered or shrunk.
                batches = batchSchedule.Batches;

                // Critère #1 : Première date
                if (batchResultParams.FirstDate != null)
                {
                    batches = batches.Where(item => DateHelper.IsGreaterThanOrEqualTo(item.EventDate, batchResultParams.FirstDate, DateComparisonType.DateOnly)).ToList();
                }

                // Critère #2 : Dernière date
                if (batchResultParams.LastDate != null)
                {
                    batches = batches.Where(item => DateHelper.IsLessThanOrEqualTo(item.EventDate, batchResultParams.LastDate, DateComparisonType.DateOnly)).ToList();
                }

                // Critère #3 : Lots utilisés uniquement
                if (batchResultParams.Used)
                {
                    // Used keeps batches with at least one covered or weaned sow. WeanedUsed then
                    // also requires weaned sows, so setting both gives the same result as
                    // WeanedUsed alone.
                    batches = batches.Where(item => item.CoveredSow > 0 || item.WeanedSow > 0).ToList();
                }

                if (batchResultParams.WeanedUsed)
                {
                    batches = batches.Where(item => item.WeanedSow > 0).ToList();
                }

                if (batchResultParams.IsEnded)
                {
                    batches = batches.Where(item => item.IsEnded).ToList();
                }

                // Critère #4 : Tri par date
                if (batchResultParams.Sort)
                {
                    // Sort set to true means newest first; otherwise oldest first.
                    batches = batches.OrderByDescending(item => item.EventDate).ToList();
                }
                else
                {
                    batches = batches.OrderBy(item => item.EventDate).ToList();
                }

                // Critère #6 : On filtre sur les derniers batch actif
                if (batchResultParams.OnlyLastBatches)
                {
                    // Runs after sorting, so the chosen order is kept. batchIds is read only here,
                    // so it needs to be non-null only when OnlyLastBatches is set.
                    batches = batches.Where(item => batchIds.Contains(item.Id)).ToList();
                }

                result.Value = batches;
            }

            return result;
        }

        public static BusinessResult<List<Guid>> CheckBatches(List<BatchBreedingEventParams> batchBreedingEventParams, BatchSchedule batchSchedule)
        {
            if (batchBreedingEventParams == null)
            {
                throw new ArgumentNullException("batchBreedingEventParams");
            }
            else if (batchSchedule == null)
            {
                throw new ArgumentNullException("batchSchedule");
            }

            // Value starts as an empty list, so a schedule that is skipped by the checks below
            // returns an empty id list with no error.
            var result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            var batchBreedingEventParamsError = new List<Guid>();

            // Schedules in Undefined mode or without batches are not checked at all.
            if (batchSchedule.BatchesManagementMode != BatchesManagementMode.Undefined)
            {
                if (!batchSchedule.Batches.IsNullOrEmpty())
                {
                    // The first batch's EventDate is the threshold. An event without a batch whose
                    // date, projected onto the mode's reference event, lands on or after it is
                    // reported as missing a batch.
                    DateTime firstEventDate = batchSchedule.Batches[0].EventDate;

                    switch (batchSchedule.BatchesManagementMode)
                    {
                        case BatchesManagementMode.WeaningDate:
                            // Weaning mode projects each unassigned event that is not of nature
                            // EventFormodification onto a weaning date: covering plus the
                            // covering–farrowing gap plus the weaning age, farrowing plus the age,
                            // or weaning as it is. The Kind test comes first, so .Value is read
                            // only on the date matching the kind. Example: gap 115 and age 28 move
                            // a 1 Jan covering 143 days ahead, to 24 May.
                            batchBreedingEventParamsError = batchBreedingEventParams
                                                            .Where(breedingEvent => breedingEvent.BatchId.IsNullOrEmpty()
                                                              && breedingEvent.Nature != BreedingEventNature.EventFormodification)
                                                            .Where(breedingEvent => (breedingEvent.Kind == BreedingEventKind.InputCovering && (breedingEvent.CoveringDate.Value.AddDays(batchSchedule.CoveringFarrowingAverageValue + batchSchedule.AverageAgeInTheWeaning).CompareTo(firstEventDate) >= 0))
                                                                 || (breedingEvent.Kind == BreedingEventKind.OutputFarrowing && (breedingEvent.FarrowingDate.Value.AddDays(batchSchedule.AverageAgeInTheWeaning).CompareTo(firstEventDate) >= 0))
                                                                 || (breedingEvent.Kind == BreedingEventKind.OutputWeaning && (breedingEvent.WeaningDate.Value.CompareTo(firstEventDate) >= 0)))
                                                            .Select(breedingEvent => breedingEvent.Id).ToList();

                            break;
                        case BatchesManagementMode.CoveringDate:
                            // Covering mode projects back onto a covering date: farrowing minus
                            // the gap, and weaning minus the gap and the weaning age. Because &&
                            // binds tighter than ||, the unparenthesised first clause still pairs
                            // the covering kind with its own date test.
                            batchBreedingEventParamsError = batchBreedingEventParams
                                                            .Where(breedingEvent => breedingEvent.BatchId.IsNullOrEmpty()
                                                              && breedingEvent.Nature != BreedingEventNature.EventFormodification)
                                                            .Where(breedingEvent => breedingEvent.Kind == BreedingEventKind.InputCovering && (breedingEvent.CoveringDate.Value.CompareTo(firstEventDate) >= 0)
                                                                 || (breedingEvent.Kind == BreedingEventKind.OutputFarrowing && (breedingEvent.FarrowingDate.Value.AddDays(-batchSchedule.CoveringFarrowingAverageValue).CompareTo(firstEventDate) >= 0))
                                                                 || (breedingEvent.Kind == BreedingEventKind.OutputWeaning && (breedingEvent.WeaningDate.Value.AddDays(-batchSchedule.CoveringFarrowingAverageValue - batchSchedule.AverageAgeInTheWeaning).CompareTo(firstEventDate) >= 0)))
                                                            .Select(breedingEvent => breedingEvent.Id).ToList();


                            break;
                        case BatchesManagementMode.FarrowingDate:
                            // Farrowing mode projects onto a farrowing date: covering plus the
                            // gap, or weaning minus the weaning age.
                            batchBreedingEventParamsError = batchBreedingEventParams
                                                            .Where(breedingEvent => breedingEvent.BatchId.IsNullOrEmpty()
                                                              && breedingEvent.Nature != BreedingEventNature.EventFormodification)
                                                            .Where(breedingEvent => breedingEvent.Kind == BreedingEventKind.InputCovering && (breedingEvent.CoveringDate.Value.AddDays(batchSchedule.CoveringFarrowingAverageValue).CompareTo(firstEventDate) >= 0)
                                                                 || (breedingEvent.Kind == BreedingEventKind.OutputFarrowing && (breedingEvent.FarrowingDate.Value.CompareTo(firstEventDate) >= 0))
                                                                 || (breedingEvent.Kind == BreedingEventKind.OutputWeaning && (breedingEvent.WeaningDate.Value.AddDays(-batchSchedule.AverageAgeInTheWeaning).CompareTo(firstEventDate) >= 0)))
                                                            .Select(breedingEvent => breedingEvent.Id).ToList();


                            break;
                    }

                    // Méthode identique nécessaire pour Covering, Farrowing et Weaning au lieu d'utiliser les méthodes CalculateExpected/Allowed.../Interval
                    if (batchBreedingEventParamsError.IsNullOrEmpty())
                    {
                        // This pass runs only when no event is missing a batch. Otherwise only the
                        // BatchMandatory error further down is reported and assigned batches are
                        // not checked.
                        foreach (BatchBreedingEventParams breedingEventParams in batchBreedingEventParams)
                        {
                            // Events without a BatchId are skipped here; they got through the
                            // mandatory test above.
                            if (breedingEventParams.BatchId != null)
                            {
                                // On récupère le lot associé au breedingEventParams
                                Batch batch = batchSchedule.Batches.FirstOrDefault(item => item.Id.IsEqual(breedingEventParams.BatchId));
                                // An id that matches no batch in the schedule gives BatchUnknown.
                                if (batch != null)
                                {
                                    // Suivant le DateTime de covering, on va vérifier que le lot correspond au breedingEvent
                                    if (DateHelper.IsGreaterThanOrEqualTo(breedingEventParams.CoveringDate.GetValueOrDefault(DateTime.MinValue), batch.CoveringAllowedDateMin, DateComparisonType.DateOnly) && DateHelper.IsLessThanOrEqualTo(breedingEventParams.CoveringDate.GetValueOrDefault(DateTime.MinValue), batch.CoveringAllowedDateMax, DateComparisonType.DateOnly))
                                    {
                                        // The assignment is accepted as soon as any one of the
                                        // event's three dates lies inside the batch's matching
                                        // allowed window. An unset date becomes DateTime.MinValue,
                                        // which falls outside any window starting later.
                                        continue;
                                    }

                                    if (DateHelper.IsGreaterThanOrEqualTo(breedingEventParams.FarrowingDate.GetValueOrDefault(DateTime.MinValue), batch.FarrowingAllowedDateMin, DateComparisonType.DateOnly) && DateHelper.IsLessThanOrEqualTo(breedingEventParams.FarrowingDate.GetValueOrDefault(DateTime.MinValue), batch.FarrowingAllowedDateMax, DateComparisonType.DateOnly))
                                    {
                                        continue;
                                    }

                                    if (DateHelper.IsGreaterThanOrEqualTo(breedingEventParams.WeaningDate.GetValueOrDefault(DateTime.MinValue), batch.WeaningAllowedDateMin, DateComparisonType.DateOnly) && DateHelper.IsLessThanOrEqualTo(breedingEventParams.WeaningDate.GetValueOrDefault(DateTime.MinValue), batch.WeaningAllowedDateMax, DateComparisonType.DateOnly))
                                    {
                                        continue;
                                    }

                                    // One error and the event id are added per rejected event, so
                                    // Value lists every rejected event and the error count matches
                                    // it.
                                    result.AddError(BusinessErrorKindsCore.BatchInvalid, "Core.Breeding.Errors.BatchInvalid");
                                    result.Value.Add(breedingEventParams.Id);
                                }
                                else
                                {
                                    result.AddError(BusinessErrorKindsCore.BatchInvalid, "Core.Breeding.Errors.BatchUnknown");
                                    result.Value.Add(breedingEventParams.Id);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A single error, with Value listing every event id lacking a batch.
                        result.AddError(BusinessErrorKindsCore.BatchMandatory, "Core.Breeding.Errors.BatchMandatory");
                        result.Value.AddRange(batchBreedingEventParamsError);
                    }
                }
            }

            return result;
        }

        public static BusinessResult<Guid?> GetLogicalBatch(BatchBreedingEventParams batchBreedingEventParams, BatchSchedule batchSchedule)
        {
            if (batchBreedingEventParams == null)
            {
                throw new ArgumentNullException("batchBreedingEventParams");
            }

            if (batchSchedule == null)
            {
                throw new ArgumentNullException("batchSchedule");
            }

            // When a lookup below runs and finds nothing, FirstOrDefault sets batch to null and
            // Value is left unassigned.
            var batch = new Batch();
            BusinessResult<Guid?> result = new BusinessResult<Guid?>();

            if (batchBreedingEventParams.CoveringDate != null || batchBreedingEventParams.FarrowingDate != null || batchBreedingEventParams.WeaningDate != null)
            {
                // Uses the same mode-driven priority as LoadPossibleBatchesBreedingEvent, but
                // against the expected windows, and keeps only the first match in schedule order
                // without sorting.
                switch (batchSchedule.BatchesManagementMode)
                {
                    case BatchesManagementMode.FarrowingDate:
                        if (batchBreedingEventParams.FarrowingDate != null)
                        {
                            // Expected farrowing window containing the date, with both bounds
                            // inclusive.
                            batch = batchSchedule.Batches.FirstOrDefault(item => DateHelper.IsGreaterThanOrEqualTo(batchBreedingEventParams.FarrowingDate, item.FarrowingExpectedDateMin, DateComparisonType.DateOnly) && (DateHelper.IsLessThanOrEqualTo(batchBreedingEventParams.FarrowingDate, item.FarrowingExpectedDateMax, DateComparisonType.DateOnly)));
                        }
                        else if (batchBreedingEventParams.WeaningDate != null)
                        {
                            batch = batchSchedule.Batches.FirstOrDefault(item => DateHelper.IsGreaterThanOrEqualTo(batchBreedingEventParams.WeaningDate, item.WeaningExpectedDateMin, DateComparisonType.DateOnly) && (DateHelper.IsLessThanOrEqualTo(batchBreedingEventParams.WeaningDate, item.WeaningExpectedDateMax, DateComparisonType.DateOnly)));
                        }
                        else if (batchBreedingEventParams.CoveringDate != null)
                        {
                            batch = batchSchedule.Batches.FirstOrDefault(item => DateHelper.IsGreaterThanOrEqualTo(batchBreedingEventParams.CoveringDate, item.CoveringExpectedDateMin, DateComparisonType.DateOnly) && (DateHelper.IsLessThanOrEqualTo(batchBreedingEventParams.CoveringDate, item.CoveringExpectedDateMax, DateComparisonType.DateOnly)));
                        }

                        break;
                    case BatchesManagementMode.CoveringDate:
                        if (batchBreedingEventParams.CoveringDate != null)
                        {
                            batch = batchSchedule.Batches.FirstOrDefault(item => DateHelper.IsGreaterThanOrEqualTo(batchBreedingEventParams.CoveringDate, item.CoveringExpectedDateMin, DateComparisonType.DateOnly) && (DateHelper.IsLessThanOrEqualTo(batchBreedingEventParams.CoveringDate, item.CoveringExpectedDateMax, DateComparisonType.DateOnly)));
                        }
                        else if (batchBreedingEventParams.FarrowingDate != null)
                        {
                            batch = batchSchedule.Batches.FirstOrDefault(item => DateHelper.IsGreaterThanOrEqualTo(batchBreedingEventParams.FarrowingDate, item.FarrowingExpectedDateMin, DateComparisonType.DateOnly) && (DateHelper.IsLessThanOrEqualTo(batchBreedingEventParams.FarrowingDate, item.FarrowingExpectedDateMax, DateComparisonType.DateOnly)));
                        }
                        else if (batchBreedingEventParams.WeaningDate != null)
                        {
                            batch = batchSchedule.Batches.FirstOrDefault(item => DateHelper.IsGreaterThanOrEqualTo(batchBreedingEventParams.WeaningDate, item.WeaningExpectedDateMin, DateComparisonType.DateOnly) && (DateHelper.IsLessThanOrEqualTo(batchBreedingEventParams.WeaningDate, item.WeaningExpectedDateMax, DateComparisonType.DateOnly)));
                        }

                        break;

                    case BatchesManagementMode.WeaningDate:
                        if (batchBreedingEventParams.WeaningDate != null)
                        {
                            batch = batchSchedule.Batches.FirstOrDefault(item => DateHelper.IsGreaterThanOrEqualTo(batchBreedingEventParams.WeaningDate, item.WeaningExpectedDateMin, DateComparisonType.DateOnly) && (DateHelper.IsLessThanOrEqualTo(batchBreedingEventParams.WeaningDate, item.WeaningExpectedDateMax, DateComparisonType.DateOnly)));
                        }
                        else if (batchBreedingEventParams.FarrowingDate != null)
                        {
                            batch = batchSchedule.Batches.FirstOrDefault(item => DateHelper.IsGreaterThanOrEqualTo(batchBreedingEventParams.FarrowingDate, item.FarrowingExpectedDateMin, DateComparisonType.DateOnly) && (DateHelper.IsLessThanOrEqualTo(batchBreedingEventParams.FarrowingDate, item.FarrowingExpectedDateMax, DateComparisonType.DateOnly)));
                        }
                        else if (batchBreedingEventParams.CoveringDate != null)
                        {
                            batch = batchSchedule.Batches.FirstOrDefault(item => DateHelper.IsGreaterThanOrEqualTo(batchBreedingEventParams.CoveringDate, item.CoveringExpectedDateMin, DateComparisonType.DateOnly) && (DateHelper.IsLessThanOrEqualTo(batchBreedingEventParams.CoveringDate, item.CoveringExpectedDateMax, DateComparisonType.DateOnly)));
                        }

                        break;
                }
            }

            // Only the matched batch's Id is returned, not the batch itself.
            if (batch != null)
            {
                result.Value = batch.Id;
            }

            return result;
        }

        public static BusinessResult<Guid?> GetDefaultBatch(BatchBreedingEventParams batchBreedingEventParams, BatchSchedule batchSchedule)
        {
            if (batchSchedule == null)
            {
                throw new ArgumentNullException("batchSchedule");
            }

            // Value is explicitly null, so every failure path below returns no batch.
            var result = new BusinessResult<Guid?>();
            result.Value = null;

            // #72713 - lors de l'ajout en modif la grille des lots est vide
            if (batchSchedule.Batches.IsNullOrEmpty())
            {
                // An empty schedule returns at once with NoBatch, before the First/Last accesses
                // further down read properties of a missing batch.
                result.AddError(BusinessErrorKindsCore.NoBatch, "Core.Breeding.Errors.NoBatch");
                return result;
            }

            // Candidates by allowed window. A null batchBreedingEventParams reaches this call,
            // which throws ArgumentNullException.
            List<Batch> possibleBatches = LoadPossibleBatchesBreedingEvent(batchBreedingEventParams, batchSchedule);

            DateTime? firstBatchDate = null;
            DateTime? lastBatchDate = null;
            DateTime? eventDate = null;

            // The event kind, not the schedule mode, decides which bounds of the first and last
            // batches frame the schedule and which event date is compared. For any other kind all
            // three stay null.
            switch (batchBreedingEventParams.Kind)
            {
                case BreedingEventKind.OutputFarrowing:
                    // Reads the first batch's expected minimum and the last batch's expected
                    // maximum, so the list is treated as ordered by date.
                    firstBatchDate = batchSchedule.Batches.FirstOrDefault().FarrowingExpectedDateMin;
                    lastBatchDate = batchSchedule.Batches.LastOrDefault().FarrowingExpectedDateMax;
                    eventDate = batchBreedingEventParams.FarrowingDate;

                    break;
                case BreedingEventKind.OutputWeaning:
                    firstBatchDate = batchSchedule.Batches.FirstOrDefault().WeaningExpectedDateMin;
                    lastBatchDate = batchSchedule.Batches.LastOrDefault().WeaningExpectedDateMax;
                    eventDate = batchBreedingEventParams.WeaningDate;

                    break;
                case BreedingEventKind.InputCovering:
                    firstBatchDate = batchSchedule.Batches.FirstOrDefault().CoveringExpectedDateMin;
                    lastBatchDate = batchSchedule.Batches.LastOrDefault().CoveringExpectedDateMax;
                    eventDate = batchBreedingEventParams.CoveringDate;

                    break;
            }

            // With candidates, a previous batch is kept only if it is still one of them. Otherwise
            // the first batch whose expected window holds the date is used.
            if (!possibleBatches.IsNullOrEmpty())
            {
                if (batchBreedingEventParams.PreviousBatchId.IsNullOrEmpty() is false)
                {
                    // A previous batch no longer among the candidates is replaced by the logical
                    // batch, so an event moved to a new date changes batch.
                    if (possibleBatches.Exists(item => item.Id.IsEqual(batchBreedingEventParams.PreviousBatchId)) is false)
                    {
                        // Suivant la date de l'evenement, on cherche le premier batch du premier jeu de lot dont l'intervalle de saillie/mise-bas contient la date de covi/far
                        result = GetLogicalBatch(batchBreedingEventParams, batchSchedule);
                    }
                    else
                    {
                        // The previous batch is still allowed for this date, so it stays even when
                        // another batch's expected window fits better.
                        result.Value = batchBreedingEventParams.PreviousBatchId;
                    }
                }
                else
                {
                    // Suivant la date de l'evenement, on cherche le premier batch du premier jeu de lot dont l'intervalle de saillie/mise-bas contient la date de covi/far par defaut
                    result = GetLogicalBatch(batchBreedingEventParams, batchSchedule);
                }

                // When no batch was found, the date is compared with the schedule bounds. On or
                // before the first batch's minimum gives OptionalBatch; on or after the last
                // batch's maximum gives a schedule error. Both can be added for the same event.
                if (result.Value.IsNullOrEmpty())
                {
                    // Example: a first window starting 5 Jan gives OptionalBatch for an event on 5
                    // Jan or earlier.
                    if (DateHelper.IsLessThanOrEqualTo(eventDate, firstBatchDate, DateComparisonType.DateOnly))
                    {
                        result.AddError(BusinessErrorKindsCore.OptionalBatch, string.Empty);
                    }

                    // Past the last batch, the error kind depends on three things: the format's
                    // first character must not stand for SowNumber, the schedule must pass
                    // CheckBatchSchedule, and the user's right on the batch management function
                    // must be RightWriteCode. Only when all three hold is UpdatedBatchSchedule
                    // given; every other case gives CalledBatchSchedule. The first-character read
                    // needs a non-empty BatchFormat.
                    if (DateHelper.IsGreaterThanOrEqualTo(eventDate, lastBatchDate, DateComparisonType.DateOnly))
                    {
                        // #60322 - Ajout de l'appel à CheckBatchSchedule pour vérifier qu'il n'y a pas de problème à l'extérieur du module pour afficher le bon message
                        if (EnumHelper.GetValueOfEnum<BatchFormatField>(batchSchedule.BatchFormat.Substring(0, 1)) != BatchFormatField.SowNumber)
                        {
                            // #58392 - Ajout du test si l'utilisateur a les droits en écriture sur la gestion
                            if (BatchRule.CheckBatchSchedule(batchSchedule).IsSuccess && POFunctionHelper.BatchesManagementConceptManageFunction.RightType == RightType.RightWriteCode)
                            {
                                // Raised only when all three conditions above hold.
                                result.AddError(BusinessErrorKindsCore.UpdatedBatchSchedule, "Core.Breeding.Errors.UpdatedBatchSchedule");
                            }
                            else
                            {
                                result.AddError(BusinessErrorKindsCore.CalledBatchSchedule, "Core.Breeding.Errors.CalledBatchSchedule");
                            }
                        }
                        else
                        {
                            result.AddError(BusinessErrorKindsCore.CalledBatchSchedule, "Core.Breeding.Errors.CalledBatchSchedule");
                        }
                    }
                }
            }
            else
            {
                // With no candidate at all, GetLogicalBatch is not tried, so Value stays null and
                // only the boundary checks run.
                if (DateHelper.IsLessThanOrEqualTo(eventDate, firstBatchDate, DateComparisonType.DateOnly))
                {
                    result.AddError(BusinessErrorKindsCore.OptionalBatch, string.Empty);
                }

                // Applies the same error choice as the branch with candidates.
                if (DateHelper.IsGreaterThanOrEqualTo(eventDate, lastBatchDate, DateComparisonType.DateOnly) && DateHelper.IsGreaterThanOrEqualTo(eventDate, lastBatchDate, DateComparisonType.DateOnly))
                {
                    // #60322 - Ajout de l'appel à CheckBatchSchedule pour vérifier qu'il n'y a pas de problème à l'extérieur du module pour afficher le bon message
                    if (EnumHelper.GetValueOfEnum<BatchFormatField>(batchSchedule.BatchFormat.Substring(0, 1)) != BatchFormatField.SowNumber)
                    {
                        // #58392 - Ajout du test si l'utilisateur a les droits en écriture sur la gestion
                        if (BatchRule.CheckBatchSchedule(batchSchedule).IsSuccess && POFunctionHelper.BatchesManagementConceptManageFunction.RightType == RightType.RightWriteCode)
                        {
                            result.AddError(BusinessErrorKindsCore.UpdatedBatchSchedule, "Core.Breeding.Errors.UpdatedBatchSchedule");
                        }
                        else
                        {
                            result.AddError(BusinessErrorKindsCore.CalledBatchSchedule, "Core.Breeding.Errors.CalledBatchSchedule");
                        }
                    }
                    else
                    {
                        result.AddError(BusinessErrorKindsCore.CalledBatchSchedule, "Core.Breeding.Errors.CalledBatchSchedule");
                    }
                }
            }

            return result;
        }
        #endregion

        #region logs
        public static BusinessResult<List<Batch>> LoadBatchesLog(DateTime logFirstDate, DateTime logLastDate, BatchSchedule batchSchedule)
        {
            if (batchSchedule == null)
            {
                throw new ArgumentNullException("batchSchedule");
            }

            // lastLogBatches and firstLogBatches are kept separate because their values set the
            // upper and lower bounds below.
            BusinessResult<List<Batch>> result = new BusinessResult<List<Batch>>();
            BusinessResult<List<Batch>> lastLogBatches = new BusinessResult<List<Batch>>();
            BusinessResult<List<Batch>> firstLogBatches = new BusinessResult<List<Batch>>();

            // DateTime.MinValue on either bound means no limit on that side, and that lookup is
            // skipped.
            if (!DateHelper.IsEqualTo(logLastDate, DateTime.MinValue, DateComparisonType.DateOnly))
            {
                // The last log date is matched as a covering date, giving the batches whose
                // allowed covering window contains it.
                lastLogBatches.Value = BatchRule.LoadPossibleBatchesBreedingEvent(
                    new BatchBreedingEventParams()
                    {
                        CoveringDate = logLastDate,
                        Kind = BreedingEventKind.InputCovering,
                        Nature = BreedingEventNature.ConfirmedHeat
                    },
                    batchSchedule);
                result.Merge(lastLogBatches);
            }

            // The second lookup runs only while result is still successful after merging the
            // first.
            if (result.IsSuccess && !DateHelper.IsEqualTo(logFirstDate, DateTime.MinValue, DateComparisonType.DateOnly))
            {
                // The first log date is matched as a weaning date, giving the batches whose
                // allowed weaning window contains it.
                firstLogBatches.Value = BatchRule.LoadPossibleBatchesBreedingEvent(
                    new BatchBreedingEventParams()
                    {
                        WeaningDate = logFirstDate,
                        Kind = BreedingEventKind.OutputWeaning,
                        Nature = BreedingEventNature.Weaning
                    },
                    batchSchedule);

                result.Merge(firstLogBatches);
            }

            if (result.IsSuccess)
            {
                // Upper bound: no limit gives DateTime.MaxValue, no matching batch gives the log
                // date itself, otherwise the latest EventDate among the matches. Example: a last
                // date of 10 Mar matching batches dated 3 Mar and 10 Mar gives 10 Mar.
                DateTime dateMax = DateHelper.IsEqualTo(logLastDate, DateTime.MinValue, DateComparisonType.DateOnly) ? DateTime.MaxValue : lastLogBatches.Value.IsNullOrEmpty() ? logLastDate : lastLogBatches.Value.Max(item => item.EventDate);
                // Lower bound, built the same way: the earliest EventDate among the batches
                // matching the first date as a weaning date.
                DateTime dateMin = DateHelper.IsEqualTo(logFirstDate, DateTime.MinValue, DateComparisonType.DateOnly) ? DateTime.MinValue : firstLogBatches.Value.IsNullOrEmpty() ? logFirstDate : firstLogBatches.Value.Min(item => item.EventDate);
                // Keeps only used batches (covered or weaned sows) whose EventDate lies between
                // the bounds, with both ends included, newest first.
                result.Value = batchSchedule.Batches.Where(item => DateHelper.IsLessThanOrEqualTo(item.EventDate.Date, dateMax.Date, DateComparisonType.DateOnly) && DateHelper.IsGreaterThanOrEqualTo(item.EventDate, dateMin.Date, DateComparisonType.DateOnly) && (item.CoveredSow > 0 || item.WeanedSow > 0)).OrderByDescending(item => item.EventDate).ToList();
            }

            return result;
        }
        #endregion
    }
}
