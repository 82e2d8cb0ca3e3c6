/*
 * Turns one ordered list of sow breeding events into fertility counters and, optionally, into one
 * detail row per covering. Counters go into buckets prepared per batch, or per period and
 * production unit. Arguments are checked first and every bucket is created before the single pass
 * over the events. During the pass, local variables hold the current sow, its last relevant event
 * and any open covering. A covering that passes the filters fixes a bucket key and may add a
 * detail row, and the sow's next outcome event closes it and writes its counters there. A final
 * step closes the last sow's open covering. The defined symbol makes the SuppressMessage
 * attributes on the method take effect.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Data.Expressions;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    public static partial class FertilityAnalysisRule
    {
        /// <summary>
        /// Returns a result that always carries the filter. It also holds the detail rows when
        /// detailCovering is set and the bucket list when synthesis is set. breedingEvents is read
        /// strictly in the given order. A change of BreederId between two consecutive events is
        /// what ends one sow's history, so each sow's events must sit together in the list. today
        /// is read only to judge coverings still open when a sow ends. boarFertilityAnalysis only
        /// decides whether boar ids are read from each event.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Cas traité de façon optimisée dans les throw")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "3", Justification = "Cas traité de façon optimisée dans les throw")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "6", Justification = "Cas traité de façon optimisée dans les throw")]
        [SuppressMessage("Microsoft.Performance", "CA1809:AvoidExcessiveLocals", Justification = "Code GS")]
        [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "Code GS")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code GS")]
        public static SowFertilityAnalysisLoaded CalculationSowFertilityAnalysisCriteriaCounters(DateTime today, List<FertilityAnalysisBreedingEvent> breedingEvents,
            Dictionary<FertilityAnalysisProductionUnitSow, FertilityAnalysisSow> sows, Dictionary<Guid, RemarkValues> coveringRemarkValues,
            List<Remark> coveringRemarks, FilterSowFertilityAnalysis filter, List<Guid> lastBatchIds, PreferenceLimit preferenceLimit, bool synthesis, bool detailCovering, bool boarFertilityAnalysis, List<Batch> batches)
        {
            // Scale factor that turns the loss ratios into percentages.
            int centi = 100;

            // Only a null list is refused. An empty list skips both the loop and the closing step,
            // so the prepared buckets come back untouched and no detail row is made.
            if (breedingEvents == null)
            {
                throw new ArgumentNullException("breedingEvents");
            }
            // The filter drives the whole method: the bucket mode, the period settings, the
            // production units and every per-covering test. It is also stored on the result.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }
            // lastBatchIds is read only when building last-batch buckets, so in batch or period
            // mode it may be null.
            if (filter.IsLastBatchSelected && lastBatchIds == null)
            {
                throw new ArgumentNullException("lastBatchIds");
            }
            // Only two limits are read from this object, and each has a fallback below. The object
            // itself is required, but its values may be missing.
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }
            // coveringRemarks is read only when the filter holds remark conditions. It then feeds
            // the filter update, the field list and the value template, so it may be null when no
            // remark condition is set.
            if (EnumerableHelper.IsNotNullOrEmpty(filter.Remarks) && coveringRemarks == null)
            {
                throw new ArgumentNullException("coveringRemarks");
            }
            // At least one output is needed. The exception is reported against the synthesis
            // parameter.
            if (!synthesis && !detailCovering)
            {
                throw new ArgumentNullException("synthesis");
            }
            // sows is read only while building detail rows, so a synthesis-only call may pass
            // null.
            if (detailCovering && sows == null)
            {
                throw new ArgumentNullException("sows");
            }

            // Detail rows are appended to this object's Coverings list as filtered coverings open.
            // The bucket list is attached just before returning.
            SowFertilityAnalysisLoaded sowFertilityAnalysisLoaded = new SowFertilityAnalysisLoaded
            {
                Filter = filter
            };

            // A reusable remark record for the predicate. It holds one entry per covering remark,
            // each null until a covering fills it.
            RemarkValues remarkValuesFemale = new RemarkValues { ConceptKind = RemarkConceptKind.Animal, SubConceptKind = RemarkSubConceptKind.Female };
            // The predicate stays null without remark conditions. It is invoked only under the
            // same condition that builds it, a non-empty filter.Remarks.
            Predicate<RemarkValues> predicate = null;

            if (EnumerableHelper.IsNotNullOrEmpty(filter.Remarks))
            {
                // The filters are updated against the remark list before the expression is built
                // from them.
                RemarkValueRule.UpdateRemarkFilters(filter.Remarks, coveringRemarks);
                // The expression combines the filter's remark conditions with a field list built
                // from coveringRemarks. The list is grouped under a chapter name taken from the
                // application resources, and the resulting predicate is evaluated on the template
                // record for each covering.
                predicate = ExpressionManager.GetPredicate<RemarkValues>(ExpressionHelper.BuildExpression(filter.Remarks, RemarkValueRule.GetFilterFields(coveringRemarks, ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowFilterResultControl.FilterRemarkChapterName"))));
                // The template holds one value per covering remark, in the order of
                // coveringRemarks, each keyed by the remark id and kind. Filling and clearing it
                // later matches entries by RemarkId.
                remarkValuesFemale.Values = coveringRemarks.Select(item => new RemarkValue
                {
                    RemarkId = item.Id,
                    ValueKind = item.Kind,
                    Value = null
                }).ToList();
            }

            // Fallbacks when no preference is set: 122 days for covering to farrowing and 42 days
            // before a sow is considered pregnant.
            int preferenceCoveringFarrowingIntervalMax = preferenceLimit.CoveringFarrowingIntervalMax ?? 122;
            // The fallback replaces only a missing preference, and a stored 0 is kept. With a
            // minimum of 0, every open covering judged against today or against a doubtful state
            // counts as considered pregnant, since any day count is at least 0.
            int preferenceNumberOfDaysToSowConsideredPregnantMin = preferenceLimit.NumberOfDaysToSowConsideredPregnantMin ?? 42;

            // This flag is recomputed for each real covering in a listed production unit. The date
            // or batch test sets it true, and each active filter after that may set it back to
            // false. It is read only within that same covering's handling.
            bool coveringInFilter = false;
            // key is read only while coveringInProgress is true. That flag is set only after key
            // has been checked against the bucket dictionary, so every write through key finds an
            // existing bucket.
            string key = string.Empty;

            // These four fields are used only by the pregnancy-state change. They hold what its
            // detail row will report as the outcome: the change itself, or an earlier empty exit.
            BreedingEventKind? nextEventKind = null;
            BreedingEventNature? nextEventNature = null;
            DateTime? nextEventDate = null;
            PregnancyState? nextPregnancy = null;

            // These fields are a snapshot of the current event, refreshed at the top of each loop
            // pass. The switch and the covering filter read them, and the previous-event fields
            // copy from them at the end of the pass.
            Guid? productionUnitId = null;
            Guid? breederId = null;
            int parity = 0;
            BreedingEventKind? eventKind = null;
            BreedingEventNature? eventNature = null;
            DateTime? eventDate = null;
            Guid? coveringId = null;
            bool coveringInUPList = false;
            bool coveringIsReal = false;
            Guid? batchId = null;
            Guid? coveringTypeId = null;
            DayMoment? dayMoment = null;
            Guid? operatorThirdId = null;
            Guid? localizationId = null;
            Guid? boarId1 = null;
            Guid? boarId2 = null;
            Guid? boarId3 = null;
            Guid? boarId4 = null;
            // Litter figures default to 0 when the event has none. The mummified count stays
            // nullable so that a missing value can be told apart from a real 0.
            int liveBornNumber = 0;
            int stillBornNumber = 0;
            int? mummifiedNumber = 0;
            int adoptedNumber = 0;
            int removedNumber = 0;
            int deadNumber = 0;
            // These fields keep the farrowing's litter figures until the weaning that follows,
            // which adds them to the weaning totals. They are cleared whenever a sow changes or
            // its parity rises.
            int farrowingLiveBornNumber = 0;
            int farrowingStillBornNumber = 0;
            int farrowingAdoptedNumber = 0;
            int farrowingRemovedNumber = 0;
            // This field holds the weaned-by count of an OnUpload event seen while a covering is
            // open. It is added to the Weaning event's own count.
            int previousWeanedByNumber = 0;
            int weanedByNumber = 0;
            PregnancyState? pregnancy = null;

            // These fields describe the current sow's last event that was neither an Entry nor a
            // pregnancy-state change. Outcome rules test whether that event was a covering or an
            // exit diagnosis.
            Guid? previousBreederId = null;
            BreedingEventKind? previousEventKind = null;
            BreedingEventNature? previousEventNature = null;
            DateTime? previousEventDate = null;
            int previousParity = 0;

            // Weaning and abortion history survives a parity rise but is cleared when the sow
            // changes. The interval from weaning to first covering can therefore reach back over a
            // cycle boundary of the same sow.
            DateTime? dateOfTheLastWeaning = null;
            DateTime? weaningDate = null;
            DateTime? dateOfTheLastAbortion = null;
            DateTime? abortionDate = null;
            int abortionParity = 0;
            // coveringInProgress is true from a filtered covering that found its bucket until an
            // outcome closes it. After a farrowing it stays true until the Weaning event, so the
            // weaning figures land in the same bucket. coveringNumber counts the sow's coverings
            // within the current cycle.
            bool coveringInProgress = false;
            int coveringNumber = 0;
            DateTime? dateOfTheFirstCovering = null;

            // Each outcome flag is 0 or 1. A closing step first sets the whole group, then adds
            // each flag to the bucket, so exactly the flags chosen for that outcome are counted.
            int qualifiedCoveringNumber = 0;
            int fertilizingCoveringNumber = 0;
            int positiveUltrasonographyNumber = 0;
            int pregnantReformedNumber = 0;
            int abortionNumber = 0;
            int farrowingNumber = 0;
            int sowConsideredPregnantNumber = 0;
            int emptyReformedNumber = 0;
            int coveringOnCovering21Number = 0;
            int coveringOnCovering42Number = 0;
            int coveringOnCoveringXNumber = 0;
            int otherEmptyReasonNumber = 0;
            int sowNotConsideredPregnantNumber = 0;
            int reformedWithUnknownStatusNumber = 0;

            // This is the date of the sow's latest covering of any kind, filtered or not. Gaps
            // between coverings, the delay before a sow is considered pregnant, and the
            // covering-to-farrowing limit are all measured from it.
            DateTime? lastCoveringDate = null;
            // Buckets are keyed either by a batch id string or by ComputeKey for a unit, a kind
            // and a period start. Only keys created here can receive counters.
            Dictionary<string, FertilityAnalysisSemiElaboratedCriterion> semiElaboratedCriteria = new Dictionary<string, FertilityAnalysisSemiElaboratedCriterion>();
            // This date stays null outside period mode. The covering date test reads it only when
            // neither batch flag is set.
            DateTime? firstPeriodStartDate = null;

            // The buckets are created up front, and coverings outside them are dropped. Last-batch
            // and batch buckets are keyed by batch id and tied to the first production unit in the
            // filter.
            if (filter.IsLastBatchSelected)
            {
                // Dictionary.Add throws on a repeated key, so lastBatchIds must not repeat an id.
                // ProductionUnitIds.First() throws on an empty list. Each bucket records only the
                // first listed unit, but any covering in a listed unit whose batch matches still
                // writes into it, because the key is the batch id alone.
                foreach (Guid lastBatchId in lastBatchIds)
                {
                    semiElaboratedCriteria.Add(lastBatchId.ToString(), new FertilityAnalysisSemiElaboratedCriterion
                    {
                        ProductionUnitId = filter.ProductionUnitIds.First(),
                        CriteriaCountersKind = FertilityAnalysisCriteriaCountersKind.Global,
                        BatchId = lastBatchId
                    });
                }
            }
            else if (filter.IsBatchSelected)
            {
                // Selected batch ids are resolved against batches so the buckets can be sorted by
                // the batch EventDate. Ids that batches does not contain get no bucket.
                List<Batch> filterBatches = new List<Batch>();
                Batch filterBatch = new Batch();
                foreach (Guid filterBatchId in filter.BatchIds)
                {
                    // The match uses GuidHelper.IsEqual on the batch Id. FirstOrDefault returns
                    // the first such batch, or null when none matches.
                    filterBatch = batches.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, filterBatchId));
                    if (filterBatch != null)
                    {
                        filterBatches.Add(filterBatch);
                    }
                }
                // Batches are added in date order so that the returned buckets follow batch
                // chronology. A selected id missing from batches is skipped.
                foreach (Batch batch in filterBatches.OrderBy(item => item.EventDate))
                {
                    // As in last-batch mode, a batch id selected twice makes Add throw, and the
                    // bucket is tied to the first listed production unit.
                    semiElaboratedCriteria.Add(batch.Id.ToString(), new FertilityAnalysisSemiElaboratedCriterion
                    {
                        ProductionUnitId = filter.ProductionUnitIds.First(),
                        CriteriaCountersKind = FertilityAnalysisCriteriaCountersKind.Global,
                        BatchId = batch.Id
                    });
                }
            }
            else
            {
                // Period mode creates one bucket per period and production unit. The first
                // period's start bounds the covering date filter.
                List<DateTimeInterval> dateTimeIntervals = CreateDateTimeIntervals(filter.PeriodEndDate.Value, filter.PeriodNumber.Value, filter.PeriodDuration.Value, filter.CustomizedPeriodDuration);
                // One bucket is made for each pair of a period and a listed unit. Example: 3
                // periods and 2 units give 6 buckets, and a repeated unit id would make Add throw.
                foreach (DateTimeInterval dateTimeInterval in dateTimeIntervals)
                {
                    foreach (Guid unitId in filter.ProductionUnitIds)
                    {
                        // This key must be rebuilt the same way when a covering is filed. The
                        // covering step calls ComputeKey with the covering's unit, the Global kind
                        // and the start of the period holding its date.
                        string valueKey = ComputeKey(unitId, FertilityAnalysisCriteriaCountersKind.Global, dateTimeInterval.StartDate);
                        semiElaboratedCriteria.Add(valueKey, new FertilityAnalysisSemiElaboratedCriterion
                        {
                            ProductionUnitId = unitId,
                            CriteriaCountersKind = FertilityAnalysisCriteriaCountersKind.Global,
                            CoveringStartDate = dateTimeInterval.StartDate,
                            CoveringEndDate = dateTimeInterval.EndDate
                        });
                    }
                }
                // First() throws when no interval was produced. PeriodEndDate, PeriodNumber and
                // PeriodDuration must all have values in period mode, because Value throws on a
                // null.
                firstPeriodStartDate = dateTimeIntervals.First().StartDate;
            }

            // One pass over all events. Each outcome event closes the covering opened by the last
            // filtered covering, using the key that covering set.
            foreach (FertilityAnalysisBreedingEvent breedingEvent in breedingEvents)
            {
                // Entry events never become the previous event. Skipping them here does the same
                // job as the check at the end of the loop.
                if (breedingEvent.EventKind == BreedingEventKind.Entry)
                {
                    continue;
                }
                // These events are skipped entirely and never become the previous event, so they
                // never close or open a covering.
                if (breedingEvent.EventKind == BreedingEventKind.ChangePregnancyState && breedingEvent.EventNature == BreedingEventNature.SowConsideredNotPregnant)
                {
                    continue;
                }
                // The whole event is copied into locals before any state is tested. The reset
                // checks compare these new values with the previous-event fields, and every case
                // of the switch reads them.
                productionUnitId = breedingEvent.ProductionUnitId;
                breederId = breedingEvent.BreederId;
                // A missing parity reads as 0. A parity rise is detected by comparing this value
                // with the parity of the last kept event, as in 2 then 3.
                parity = breedingEvent.EventParity ?? 0;
                eventKind = breedingEvent.EventKind;
                eventNature = breedingEvent.EventNature;
                eventDate = breedingEvent.EventDate;
                coveringId = breedingEvent.CoveringEventId;
                coveringInUPList = breedingEvent.CoveringInUPList;
                coveringIsReal = breedingEvent.IsReal;
                batchId = breedingEvent.BatchId;
                coveringTypeId = breedingEvent.CoveringTypeId;
                dayMoment = breedingEvent.DayMoment;
                operatorThirdId = breedingEvent.OperatorThirdId;
                localizationId = breedingEvent.LocalizationId;
                // Boar ids are refreshed only when a boar filter, the detail rows or the boar
                // analysis need them. Otherwise they keep their last values, which start as null.
                if (!GuidHelper.IsNullOrEmpty(filter.CoveringBoarId) || detailCovering || boarFertilityAnalysis)
                {
                    boarId1 = breedingEvent.BoarId1;
                    boarId2 = breedingEvent.BoarId2;
                    boarId3 = breedingEvent.BoarId3;
                    boarId4 = breedingEvent.BoarId4;
                }
                // Missing counts become 0, so the totals added at farrowing and weaning never meet
                // a null.
                liveBornNumber = breedingEvent.LiveBorn ?? 0;
                stillBornNumber = breedingEvent.StillBorn ?? 0;
                // The mummified count is copied as is, null included. Only a farrowing with an
                // entered value adds to the mummified totals.
                mummifiedNumber = breedingEvent.Mummified;
                adoptedNumber = breedingEvent.Adopted ?? 0;
                removedNumber = breedingEvent.Removed ?? 0;
                deadNumber = breedingEvent.Dead ?? 0;
                weanedByNumber = breedingEvent.WeanedBy ?? 0;
                // This state is read only by the pregnancy-state change, which picks the outcome
                // from it together with the previous event.
                pregnancy = breedingEvent.Pregnancy;

                //On remet à zéro les compteurs des variables suivant la saillie ou le changement d'état physio en retour en 9 on traite les animaux sortis
                if (!GuidHelper.IsEqual(previousBreederId, breederId) || previousParity < parity)
                {
                    // The sow-change part runs only when BreederId differs. A parity rise alone
                    // skips it, keeping the previous event and the history, and goes straight to
                    // the cycle reset.
                    if (!GuidHelper.IsEqual(previousBreederId, breederId))
                    {
                        // Here key and the last detail row still belong to the previous sow's open
                        // covering, because this block runs before the current event can set a new
                        // key. Which of the three rules applies depends on the previous sow's last
                        // kept event. When that event matches none of them, as after a farrowing
                        // still waiting for weaning, nothing is added and the reset below drops
                        // the covering.
                        if (coveringInProgress)
                        {
                            // An empty exit closes the pending covering as qualified but not
                            // fertile.
                            if (previousEventKind == BreedingEventKind.PregnancyDiagnosis && previousEventNature == BreedingEventNature.ExitEmpty)
                            {
                                // An empty exit closes the covering as qualified and not fertile.
                                // It adds one to the output group, one to not-fertilizing and one
                                // to the other-empty-reason counters.
                                qualifiedCoveringNumber = 1;
                                fertilizingCoveringNumber = 0;
                                positiveUltrasonographyNumber = 0;
                                pregnantReformedNumber = 0;
                                abortionNumber = 0;
                                farrowingNumber = 0;
                                sowConsideredPregnantNumber = 0;
                                emptyReformedNumber = 0;
                                coveringOnCovering21Number = 0;
                                coveringOnCovering42Number = 0;
                                coveringOnCoveringXNumber = 0;
                                otherEmptyReasonNumber = 1;
                                sowNotConsideredPregnantNumber = 0;
                                reformedWithUnknownStatusNumber = 0;
                                if (synthesis)
                                {
                                    // Each counter starts from 0 when the bucket has none yet,
                                    // then grows by this outcome's flag. The same pattern is used
                                    // by every closing step.
                                    semiElaboratedCriteria[key].OutputPregnantGroupNumber = (semiElaboratedCriteria[key].OutputPregnantGroupNumber ?? 0) + 1;
                                    semiElaboratedCriteria[key].QualifiedCoveringNumber = (semiElaboratedCriteria[key].QualifiedCoveringNumber ?? 0) + qualifiedCoveringNumber;
                                    semiElaboratedCriteria[key].FertilizingCoveringNumber = (semiElaboratedCriteria[key].FertilizingCoveringNumber ?? 0) + fertilizingCoveringNumber;
                                    semiElaboratedCriteria[key].PositiveUltrasonographyNumber = (semiElaboratedCriteria[key].PositiveUltrasonographyNumber ?? 0) + positiveUltrasonographyNumber;
                                    semiElaboratedCriteria[key].PregnantReformedNumber = (semiElaboratedCriteria[key].PregnantReformedNumber ?? 0) + pregnantReformedNumber;
                                    semiElaboratedCriteria[key].AbortionNumber = (semiElaboratedCriteria[key].AbortionNumber ?? 0) + abortionNumber;
                                    semiElaboratedCriteria[key].FarrowingNumber = (semiElaboratedCriteria[key].FarrowingNumber ?? 0) + farrowingNumber;
                                    semiElaboratedCriteria[key].SowConsideredPregnantNumber = (semiElaboratedCriteria[key].SowConsideredPregnantNumber ?? 0) + sowConsideredPregnantNumber;
                                    semiElaboratedCriteria[key].NotFertilizingCoveringNumber = (semiElaboratedCriteria[key].NotFertilizingCoveringNumber ?? 0) + 1;
                                    semiElaboratedCriteria[key].EmptyReformedNumber = (semiElaboratedCriteria[key].EmptyReformedNumber ?? 0) + emptyReformedNumber;
                                    semiElaboratedCriteria[key].CoveringOnCovering21Number = (semiElaboratedCriteria[key].CoveringOnCovering21Number ?? 0) + coveringOnCovering21Number;
                                    semiElaboratedCriteria[key].CoveringOnCovering42Number = (semiElaboratedCriteria[key].CoveringOnCovering42Number ?? 0) + coveringOnCovering42Number;
                                    semiElaboratedCriteria[key].CoveringOnCoveringXNumber = (semiElaboratedCriteria[key].CoveringOnCoveringXNumber ?? 0) + coveringOnCoveringXNumber;
                                    semiElaboratedCriteria[key].OtherEmptyReasonNumber = (semiElaboratedCriteria[key].OtherEmptyReasonNumber ?? 0) + otherEmptyReasonNumber;
                                    // coveringNumber is the position of the sow's latest covering
                                    // in its cycle. Example: a closing at coveringNumber 4 goes to
                                    // the third-covering counters, just as 3 does.
                                    if (coveringNumber == 1)
                                    {
                                        semiElaboratedCriteria[key].QualifiedCovering1Number = (semiElaboratedCriteria[key].QualifiedCovering1Number ?? 0) + qualifiedCoveringNumber;
                                        semiElaboratedCriteria[key].FertilizingCovering1Number = (semiElaboratedCriteria[key].FertilizingCovering1Number ?? 0) + fertilizingCoveringNumber;
                                    }
                                    else if (coveringNumber == 2)
                                    {
                                        semiElaboratedCriteria[key].QualifiedCovering2Number = (semiElaboratedCriteria[key].QualifiedCovering2Number ?? 0) + qualifiedCoveringNumber;
                                        semiElaboratedCriteria[key].FertilizingCovering2Number = (semiElaboratedCriteria[key].FertilizingCovering2Number ?? 0) + fertilizingCoveringNumber;
                                    }
                                    else
                                    {
                                        semiElaboratedCriteria[key].QualifiedCovering3Number = (semiElaboratedCriteria[key].QualifiedCovering3Number ?? 0) + qualifiedCoveringNumber;
                                        semiElaboratedCriteria[key].FertilizingCovering3Number = (semiElaboratedCriteria[key].FertilizingCovering3Number ?? 0) + fertilizingCoveringNumber;
                                    }
                                }
                                if (detailCovering)
                                {
                                    // Detail rows are appended in the same order as coverings
                                    // open, so the last row is always the pending covering.
                                    FertilityAnalysisCovering coveringLast = sowFertilityAnalysisLoaded.Coverings.Last();
                                    // The exit that ended the previous sow is reported as the
                                    // outcome, not the current event, which already belongs to
                                    // another sow.
                                    coveringLast.QualifiedCovering = qualifiedCoveringNumber > 0;
                                    coveringLast.FertilizingCovering = fertilizingCoveringNumber > 0;
                                    coveringLast.NextEventKind = previousEventKind;
                                    coveringLast.NextEventNature = previousEventNature;
                                    coveringLast.NextEventDate = previousEventDate;
                                }
                            }
                            // A pregnant exit closes the pending covering as fertile, counted as a
                            // positive ultrasonography. It is not added to the output group.
                            if (previousEventKind == BreedingEventKind.PregnancyDiagnosis && previousEventNature == BreedingEventNature.ExitPregnant)
                            {
                                // A pregnant exit sets qualified, fertile and positive
                                // ultrasonography together. Not-fertilizing is only turned from
                                // null to 0.
                                qualifiedCoveringNumber = 1;
                                fertilizingCoveringNumber = 1;
                                positiveUltrasonographyNumber = 1;
                                pregnantReformedNumber = 0;
                                abortionNumber = 0;
                                farrowingNumber = 0;
                                sowConsideredPregnantNumber = 0;
                                emptyReformedNumber = 0;
                                coveringOnCovering21Number = 0;
                                coveringOnCovering42Number = 0;
                                coveringOnCoveringXNumber = 0;
                                otherEmptyReasonNumber = 0;
                                sowNotConsideredPregnantNumber = 0;
                                reformedWithUnknownStatusNumber = 0;
                                if (synthesis)
                                {
                                    semiElaboratedCriteria[key].QualifiedCoveringNumber = (semiElaboratedCriteria[key].QualifiedCoveringNumber ?? 0) + qualifiedCoveringNumber;
                                    semiElaboratedCriteria[key].FertilizingCoveringNumber = (semiElaboratedCriteria[key].FertilizingCoveringNumber ?? 0) + fertilizingCoveringNumber;
                                    semiElaboratedCriteria[key].PositiveUltrasonographyNumber = (semiElaboratedCriteria[key].PositiveUltrasonographyNumber ?? 0) + positiveUltrasonographyNumber;
                                    semiElaboratedCriteria[key].PregnantReformedNumber = (semiElaboratedCriteria[key].PregnantReformedNumber ?? 0) + pregnantReformedNumber;
                                    semiElaboratedCriteria[key].AbortionNumber = (semiElaboratedCriteria[key].AbortionNumber ?? 0) + abortionNumber;
                                    semiElaboratedCriteria[key].FarrowingNumber = (semiElaboratedCriteria[key].FarrowingNumber ?? 0) + farrowingNumber;
                                    semiElaboratedCriteria[key].SowConsideredPregnantNumber = (semiElaboratedCriteria[key].SowConsideredPregnantNumber ?? 0) + sowConsideredPregnantNumber;
                                    // This assignment adds nothing. It only replaces a null
                                    // counter with 0 once the bucket has seen a closed covering.
                                    semiElaboratedCriteria[key].NotFertilizingCoveringNumber = (semiElaboratedCriteria[key].NotFertilizingCoveringNumber ?? 0);
                                    semiElaboratedCriteria[key].EmptyReformedNumber = (semiElaboratedCriteria[key].EmptyReformedNumber ?? 0) + emptyReformedNumber;
                                    semiElaboratedCriteria[key].CoveringOnCovering21Number = (semiElaboratedCriteria[key].CoveringOnCovering21Number ?? 0) + coveringOnCovering21Number;
                                    semiElaboratedCriteria[key].CoveringOnCovering42Number = (semiElaboratedCriteria[key].CoveringOnCovering42Number ?? 0) + coveringOnCovering42Number;
                                    semiElaboratedCriteria[key].CoveringOnCoveringXNumber = (semiElaboratedCriteria[key].CoveringOnCoveringXNumber ?? 0) + coveringOnCoveringXNumber;
                                    semiElaboratedCriteria[key].OtherEmptyReasonNumber = (semiElaboratedCriteria[key].OtherEmptyReasonNumber ?? 0) + otherEmptyReasonNumber;
                                    if (coveringNumber == 1)
                                    {
                                        semiElaboratedCriteria[key].QualifiedCovering1Number = (semiElaboratedCriteria[key].QualifiedCovering1Number ?? 0) + qualifiedCoveringNumber;
                                        semiElaboratedCriteria[key].FertilizingCovering1Number = (semiElaboratedCriteria[key].FertilizingCovering1Number ?? 0) + fertilizingCoveringNumber;
                                    }
                                    else if (coveringNumber == 2)
                                    {
                                        semiElaboratedCriteria[key].QualifiedCovering2Number = (semiElaboratedCriteria[key].QualifiedCovering2Number ?? 0) + qualifiedCoveringNumber;
                                        semiElaboratedCriteria[key].FertilizingCovering2Number = (semiElaboratedCriteria[key].FertilizingCovering2Number ?? 0) + fertilizingCoveringNumber;
                                    }
                                    else
                                    {
                                        semiElaboratedCriteria[key].QualifiedCovering3Number = (semiElaboratedCriteria[key].QualifiedCovering3Number ?? 0) + qualifiedCoveringNumber;
                                        semiElaboratedCriteria[key].FertilizingCovering3Number = (semiElaboratedCriteria[key].FertilizingCovering3Number ?? 0) + fertilizingCoveringNumber;
                                    }
                                }
                                if (detailCovering)
                                {
                                    FertilityAnalysisCovering coveringLast = sowFertilityAnalysisLoaded.Coverings.Last();
                                    coveringLast.QualifiedCovering = qualifiedCoveringNumber > 0;
                                    coveringLast.FertilizingCovering = fertilizingCoveringNumber > 0;
                                    coveringLast.NextEventKind = previousEventKind;
                                    coveringLast.NextEventNature = previousEventNature;
                                    coveringLast.NextEventDate = previousEventDate;
                                }
                            }
                            // A covering never followed by an outcome, or an exit with unknown
                            // status, is judged against today. If at least the minimum pregnancy
                            // delay has passed (42 days by default), the sow is counted as
                            // considered pregnant. Otherwise the covering is counted as not
                            // qualified. Example: covered 50 days before today gives 50 >= 42, so
                            // pregnant.
                            if (previousEventKind == BreedingEventKind.Covering ||
                                (previousEventKind == BreedingEventKind.PregnancyDiagnosis && previousEventNature == BreedingEventNature.ExitUnknownStatus))
                            {
                                // A missing last covering date sends the covering to the
                                // not-qualified branch. Example: with a minimum of 42, a covering
                                // 41 days before today is not qualified and one 42 days before is
                                // considered pregnant.
                                if (lastCoveringDate.HasValue && (today - lastCoveringDate.Value).Days >= preferenceNumberOfDaysToSowConsideredPregnantMin)
                                {
                                    qualifiedCoveringNumber = 1;
                                    fertilizingCoveringNumber = 1;
                                    positiveUltrasonographyNumber = 0;
                                    pregnantReformedNumber = 0;
                                    abortionNumber = 0;
                                    farrowingNumber = 0;
                                    sowConsideredPregnantNumber = 1;
                                    emptyReformedNumber = 0;
                                    coveringOnCovering21Number = 0;
                                    coveringOnCovering42Number = 0;
                                    coveringOnCoveringXNumber = 0;
                                    otherEmptyReasonNumber = 0;
                                    sowNotConsideredPregnantNumber = 0;
                                    reformedWithUnknownStatusNumber = 0;
                                    if (synthesis)
                                    {
                                        semiElaboratedCriteria[key].QualifiedCoveringNumber = (semiElaboratedCriteria[key].QualifiedCoveringNumber ?? 0) + qualifiedCoveringNumber;
                                        semiElaboratedCriteria[key].FertilizingCoveringNumber = (semiElaboratedCriteria[key].FertilizingCoveringNumber ?? 0) + fertilizingCoveringNumber;
                                        semiElaboratedCriteria[key].PositiveUltrasonographyNumber = (semiElaboratedCriteria[key].PositiveUltrasonographyNumber ?? 0) + positiveUltrasonographyNumber;
                                        semiElaboratedCriteria[key].PregnantReformedNumber = (semiElaboratedCriteria[key].PregnantReformedNumber ?? 0) + pregnantReformedNumber;
                                        semiElaboratedCriteria[key].AbortionNumber = (semiElaboratedCriteria[key].AbortionNumber ?? 0) + abortionNumber;
                                        semiElaboratedCriteria[key].FarrowingNumber = (semiElaboratedCriteria[key].FarrowingNumber ?? 0) + farrowingNumber;
                                        semiElaboratedCriteria[key].SowConsideredPregnantNumber = (semiElaboratedCriteria[key].SowConsideredPregnantNumber ?? 0) + sowConsideredPregnantNumber;
                                        semiElaboratedCriteria[key].NotFertilizingCoveringNumber = (semiElaboratedCriteria[key].NotFertilizingCoveringNumber ?? 0);
                                        semiElaboratedCriteria[key].EmptyReformedNumber = (semiElaboratedCriteria[key].EmptyReformedNumber ?? 0) + emptyReformedNumber;
                                        semiElaboratedCriteria[key].CoveringOnCovering21Number = (semiElaboratedCriteria[key].CoveringOnCovering21Number ?? 0) + coveringOnCovering21Number;
                                        semiElaboratedCriteria[key].CoveringOnCovering42Number = (semiElaboratedCriteria[key].CoveringOnCovering42Number ?? 0) + coveringOnCovering42Number;
                                        semiElaboratedCriteria[key].CoveringOnCoveringXNumber = (semiElaboratedCriteria[key].CoveringOnCoveringXNumber ?? 0) + coveringOnCoveringXNumber;
                                        semiElaboratedCriteria[key].OtherEmptyReasonNumber = (semiElaboratedCriteria[key].OtherEmptyReasonNumber ?? 0) + otherEmptyReasonNumber;
                                        if (coveringNumber == 1)
                                        {
                                            semiElaboratedCriteria[key].QualifiedCovering1Number = (semiElaboratedCriteria[key].QualifiedCovering1Number ?? 0) + qualifiedCoveringNumber;
                                            semiElaboratedCriteria[key].FertilizingCovering1Number = (semiElaboratedCriteria[key].FertilizingCovering1Number ?? 0) + fertilizingCoveringNumber;
                                        }
                                        else if (coveringNumber == 2)
                                        {
                                            semiElaboratedCriteria[key].QualifiedCovering2Number = (semiElaboratedCriteria[key].QualifiedCovering2Number ?? 0) + qualifiedCoveringNumber;
                                            semiElaboratedCriteria[key].FertilizingCovering2Number = (semiElaboratedCriteria[key].FertilizingCovering2Number ?? 0) + fertilizingCoveringNumber;
                                        }
                                        else
                                        {
                                            semiElaboratedCriteria[key].QualifiedCovering3Number = (semiElaboratedCriteria[key].QualifiedCovering3Number ?? 0) + qualifiedCoveringNumber;
                                            semiElaboratedCriteria[key].FertilizingCovering3Number = (semiElaboratedCriteria[key].FertilizingCovering3Number ?? 0) + fertilizingCoveringNumber;
                                        }
                                    }
                                    // Only the two flags are set on the row. The outcome fields
                                    // stay unset here, because no event followed the covering.
                                    if (detailCovering)
                                    {
                                        FertilityAnalysisCovering coveringLast = sowFertilityAnalysisLoaded.Coverings.Last();
                                        coveringLast.QualifiedCovering = qualifiedCoveringNumber > 0;
                                        coveringLast.FertilizingCovering = fertilizingCoveringNumber > 0;
                                    }
                                }
                                else
                                {
                                    // The covering is counted as not qualified, with the sow not
                                    // considered pregnant. The detail row keeps the false flags it
                                    // was created with.
                                    qualifiedCoveringNumber = 0;
                                    fertilizingCoveringNumber = 0;
                                    positiveUltrasonographyNumber = 0;
                                    pregnantReformedNumber = 0;
                                    abortionNumber = 0;
                                    farrowingNumber = 0;
                                    sowConsideredPregnantNumber = 0;
                                    emptyReformedNumber = 0;
                                    coveringOnCovering21Number = 0;
                                    coveringOnCovering42Number = 0;
                                    coveringOnCoveringXNumber = 0;
                                    otherEmptyReasonNumber = 0;
                                    sowNotConsideredPregnantNumber = 1;
                                    reformedWithUnknownStatusNumber = 0;
                                    if (synthesis)
                                    {
                                        // This adds to not-qualified and
                                        // sow-not-considered-pregnant but not to the output group.
                                        // ReformedWithUnknownStatusNumber only grows by 0 here,
                                        // which turns a null into 0.
                                        semiElaboratedCriteria[key].NotQualifiedCoveringNumber = (semiElaboratedCriteria[key].NotQualifiedCoveringNumber ?? 0) + 1;
                                        semiElaboratedCriteria[key].SowNotConsideredPregnantNumber = (semiElaboratedCriteria[key].SowNotConsideredPregnantNumber ?? 0) + sowNotConsideredPregnantNumber;
                                        semiElaboratedCriteria[key].ReformedWithUnknownStatusNumber = (semiElaboratedCriteria[key].ReformedWithUnknownStatusNumber ?? 0) + reformedWithUnknownStatusNumber;
                                    }
                                }
                            }
                        }

                        // The previous-event state and the weaning and abortion history belong to
                        // one sow and must not carry over to the next.
                        previousEventKind = null;
                        previousEventNature = null;
                        previousEventDate = null;
                        previousParity = 0;
                        dateOfTheLastWeaning = null;
                        weaningDate = null;
                        dateOfTheLastAbortion = null;
                        abortionDate = null;
                        abortionParity = 0;
                    }
                    // This reset runs on both a sow change and a parity rise. It clears the open
                    // covering without counting it, along with the covering count, the stored
                    // litter figures and the last covering date. A covering not closed above is
                    // therefore lost at this point.
                    coveringInProgress = false;
                    coveringNumber = 0;
                    dateOfTheFirstCovering = null;
                    qualifiedCoveringNumber = 0;
                    fertilizingCoveringNumber = 0;
                    positiveUltrasonographyNumber = 0;
                    pregnantReformedNumber = 0;
                    abortionNumber = 0;
                    farrowingNumber = 0;
                    farrowingLiveBornNumber = 0;
                    farrowingStillBornNumber = 0;
                    farrowingAdoptedNumber = 0;
                    farrowingRemovedNumber = 0;
                    previousWeanedByNumber = 0;
                    sowConsideredPregnantNumber = 0;
                    emptyReformedNumber = 0;
                    coveringOnCovering21Number = 0;
                    coveringOnCovering42Number = 0;
                    coveringOnCoveringXNumber = 0;
                    otherEmptyReasonNumber = 0;
                    sowNotConsideredPregnantNumber = 0;
                    reformedWithUnknownStatusNumber = 0;
                    lastCoveringDate = null;
                }
                // Each case closes the open covering if there is one. Only the Covering case can
                // open a new one. Events of other kinds fall through untouched but still become
                // the previous event.
                switch (breedingEvent.EventKind)
                {
                    // A return to heat closes the open covering as qualified but not fertile. It
                    // is counted under other empty reasons.
                    case BreedingEventKind.ReturnInHeat:
                        // A return to heat while no covering is open, for instance after a
                        // filtered-out covering, changes nothing.
                        if (coveringInProgress)
                        {
                            qualifiedCoveringNumber = 1;
                            fertilizingCoveringNumber = 0;
                            positiveUltrasonographyNumber = 0;
                            pregnantReformedNumber = 0;
                            abortionNumber = 0;
                            farrowingNumber = 0;
                            sowConsideredPregnantNumber = 0;
                            emptyReformedNumber = 0;
                            coveringOnCovering21Number = 0;
                            coveringOnCovering42Number = 0;
                            coveringOnCoveringXNumber = 0;
                            otherEmptyReasonNumber = 1;
                            sowNotConsideredPregnantNumber = 0;
                            reformedWithUnknownStatusNumber = 0;
                            if (synthesis)
                            {
                                // Returns to heat, later coverings, abortions, farrowings and
                                // pregnancy-state changes add to the output group. A pregnant exit
                                // and a covering judged against today do not.
                                semiElaboratedCriteria[key].OutputPregnantGroupNumber = (semiElaboratedCriteria[key].OutputPregnantGroupNumber ?? 0) + 1;
                                semiElaboratedCriteria[key].QualifiedCoveringNumber = (semiElaboratedCriteria[key].QualifiedCoveringNumber ?? 0) + qualifiedCoveringNumber;
                                semiElaboratedCriteria[key].FertilizingCoveringNumber = (semiElaboratedCriteria[key].FertilizingCoveringNumber ?? 0) + fertilizingCoveringNumber;
                                semiElaboratedCriteria[key].PositiveUltrasonographyNumber = (semiElaboratedCriteria[key].PositiveUltrasonographyNumber ?? 0) + positiveUltrasonographyNumber;
                                semiElaboratedCriteria[key].PregnantReformedNumber = (semiElaboratedCriteria[key].PregnantReformedNumber ?? 0) + pregnantReformedNumber;
                                semiElaboratedCriteria[key].AbortionNumber = (semiElaboratedCriteria[key].AbortionNumber ?? 0) + abortionNumber;
                                semiElaboratedCriteria[key].FarrowingNumber = (semiElaboratedCriteria[key].FarrowingNumber ?? 0) + farrowingNumber;
                                semiElaboratedCriteria[key].SowConsideredPregnantNumber = (semiElaboratedCriteria[key].SowConsideredPregnantNumber ?? 0) + sowConsideredPregnantNumber;
                                semiElaboratedCriteria[key].NotFertilizingCoveringNumber = (semiElaboratedCriteria[key].NotFertilizingCoveringNumber ?? 0) + 1;
                                semiElaboratedCriteria[key].EmptyReformedNumber = (semiElaboratedCriteria[key].EmptyReformedNumber ?? 0) + emptyReformedNumber;
                                semiElaboratedCriteria[key].CoveringOnCovering21Number = (semiElaboratedCriteria[key].CoveringOnCovering21Number ?? 0) + coveringOnCovering21Number;
                                semiElaboratedCriteria[key].CoveringOnCovering42Number = (semiElaboratedCriteria[key].CoveringOnCovering42Number ?? 0) + coveringOnCovering42Number;
                                semiElaboratedCriteria[key].CoveringOnCoveringXNumber = (semiElaboratedCriteria[key].CoveringOnCoveringXNumber ?? 0) + coveringOnCoveringXNumber;
                                semiElaboratedCriteria[key].OtherEmptyReasonNumber = (semiElaboratedCriteria[key].OtherEmptyReasonNumber ?? 0) + otherEmptyReasonNumber;
                                if (coveringNumber == 1)
                                {
                                    semiElaboratedCriteria[key].QualifiedCovering1Number = (semiElaboratedCriteria[key].QualifiedCovering1Number ?? 0) + qualifiedCoveringNumber;
                                    semiElaboratedCriteria[key].FertilizingCovering1Number = (semiElaboratedCriteria[key].FertilizingCovering1Number ?? 0) + fertilizingCoveringNumber;
                                }
                                else if (coveringNumber == 2)
                                {
                                    semiElaboratedCriteria[key].QualifiedCovering2Number = (semiElaboratedCriteria[key].QualifiedCovering2Number ?? 0) + qualifiedCoveringNumber;
                                    semiElaboratedCriteria[key].FertilizingCovering2Number = (semiElaboratedCriteria[key].FertilizingCovering2Number ?? 0) + fertilizingCoveringNumber;
                                }
                                else
                                {
                                    semiElaboratedCriteria[key].QualifiedCovering3Number = (semiElaboratedCriteria[key].QualifiedCovering3Number ?? 0) + qualifiedCoveringNumber;
                                    semiElaboratedCriteria[key].FertilizingCovering3Number = (semiElaboratedCriteria[key].FertilizingCovering3Number ?? 0) + fertilizingCoveringNumber;
                                }
                            }
                            if (detailCovering)
                            {
                                FertilityAnalysisCovering coveringLast = sowFertilityAnalysisLoaded.Coverings.Last();
                                coveringLast.QualifiedCovering = qualifiedCoveringNumber > 0;
                                coveringLast.FertilizingCovering = fertilizingCoveringNumber > 0;
                                // If the sow's last recorded event was an empty exit, that exit is
                                // reported as the outcome rather than the current event.
                                bool previousExitEmpty = previousEventKind == BreedingEventKind.PregnancyDiagnosis && previousEventNature == BreedingEventNature.ExitEmpty;
                                // Example: a covering, then an empty exit, then a return to heat
                                // gives the exit as the row's outcome. A covering followed
                                // directly by a return to heat gives the return to heat.
                                coveringLast.NextEventKind = previousExitEmpty ? previousEventKind : eventKind;
                                coveringLast.NextEventNature = previousExitEmpty ? previousEventNature : eventNature;
                                coveringLast.NextEventDate = previousExitEmpty ? previousEventDate : eventDate;
                            }
                            // Clearing the flag keeps later outcome events of this sow from
                            // writing into the bucket again until a new filtered covering opens.
                            coveringInProgress = false;
                        }
                        break;
                    case BreedingEventKind.Covering:
                        // An abortion counts as a restart point only when it happened at a lower
                        // parity than this covering. The interval from weaning to the first
                        // covering then starts from whichever is later, the weaning or that
                        // abortion.
                        dateOfTheLastAbortion = abortionDate.HasValue && abortionParity < parity ? abortionDate : dateOfTheLastAbortion;
                        dateOfTheLastWeaning = PODateHelper.Max(weaningDate, dateOfTheLastAbortion);
                        // The count grows for every covering, filtered or not, and is reset only
                        // by a sow change or a parity rise. The first, second and third-covering
                        // counters therefore follow the sow's real covering order.
                        coveringNumber++;
                        // Only the first covering of the cycle fixes the start date. Repeat
                        // coverings keep it.
                        dateOfTheFirstCovering = coveringNumber == 1 ? eventDate : dateOfTheFirstCovering;
                        // The open covering must be closed here, before the filters below run,
                        // because closing it uses the current key. A new covering that passes the
                        // filters overwrites key. Closing afterwards would file the old covering
                        // under the new bucket.
                        if (coveringInProgress)
                        {
                            qualifiedCoveringNumber = 1;
                            fertilizingCoveringNumber = 0;
                            positiveUltrasonographyNumber = 0;
                            pregnantReformedNumber = 0;
                            abortionNumber = 0;
                            farrowingNumber = 0;
                            sowConsideredPregnantNumber = 0;
                            emptyReformedNumber = 0;
                            // A new covering while one is still open means the previous one
                            // failed. The gap classes it: up to 21 days, 22 to 42, or over 42.
                            // Example: coverings 30 days apart count in the 42 bucket.
                            int? intervalBetweenCoverings = eventDate.HasValue && lastCoveringDate.HasValue ? (eventDate.Value - lastCoveringDate.Value).Days : (int?)null;
                            // When either date is missing, all three class counters stay 0, and
                            // the failed covering is counted only as qualified and not fertile.
                            // Example boundaries: 21 days goes to the 21 class, 22 to the 42
                            // class, 43 to the X class.
                            coveringOnCovering21Number = intervalBetweenCoverings.HasValue && intervalBetweenCoverings.Value <= 21 ? 1 : 0;
                            coveringOnCovering42Number = intervalBetweenCoverings.HasValue && intervalBetweenCoverings.Value >= 22 && intervalBetweenCoverings.Value <= 42 ? 1 : 0;
                            coveringOnCoveringXNumber = intervalBetweenCoverings.HasValue && intervalBetweenCoverings.Value > 42 ? 1 : 0;
                            otherEmptyReasonNumber = 0;
                            sowNotConsideredPregnantNumber = 0;
                            reformedWithUnknownStatusNumber = 0;
                            if (synthesis)
                            {
                                // The closed covering adds one to output group, qualified and
                                // not-fertilizing. Exactly one gap class grows by one when the gap
                                // is known.
                                semiElaboratedCriteria[key].OutputPregnantGroupNumber = (semiElaboratedCriteria[key].OutputPregnantGroupNumber ?? 0) + 1;
                                semiElaboratedCriteria[key].QualifiedCoveringNumber = (semiElaboratedCriteria[key].QualifiedCoveringNumber ?? 0) + qualifiedCoveringNumber;
                                semiElaboratedCriteria[key].FertilizingCoveringNumber = (semiElaboratedCriteria[key].FertilizingCoveringNumber ?? 0) + fertilizingCoveringNumber;
                                semiElaboratedCriteria[key].PositiveUltrasonographyNumber = (semiElaboratedCriteria[key].PositiveUltrasonographyNumber ?? 0) + positiveUltrasonographyNumber;
                                semiElaboratedCriteria[key].PregnantReformedNumber = (semiElaboratedCriteria[key].PregnantReformedNumber ?? 0) + pregnantReformedNumber;
                                semiElaboratedCriteria[key].AbortionNumber = (semiElaboratedCriteria[key].AbortionNumber ?? 0) + abortionNumber;
                                semiElaboratedCriteria[key].FarrowingNumber = (semiElaboratedCriteria[key].FarrowingNumber ?? 0) + farrowingNumber;
                                semiElaboratedCriteria[key].SowConsideredPregnantNumber = (semiElaboratedCriteria[key].SowConsideredPregnantNumber ?? 0) + sowConsideredPregnantNumber;
                                semiElaboratedCriteria[key].NotFertilizingCoveringNumber = (semiElaboratedCriteria[key].NotFertilizingCoveringNumber ?? 0) + 1;
                                semiElaboratedCriteria[key].EmptyReformedNumber = (semiElaboratedCriteria[key].EmptyReformedNumber ?? 0) + emptyReformedNumber;
                                semiElaboratedCriteria[key].CoveringOnCovering21Number = (semiElaboratedCriteria[key].CoveringOnCovering21Number ?? 0) + coveringOnCovering21Number;
                                semiElaboratedCriteria[key].CoveringOnCovering42Number = (semiElaboratedCriteria[key].CoveringOnCovering42Number ?? 0) + coveringOnCovering42Number;
                                semiElaboratedCriteria[key].CoveringOnCoveringXNumber = (semiElaboratedCriteria[key].CoveringOnCoveringXNumber ?? 0) + coveringOnCoveringXNumber;
                                semiElaboratedCriteria[key].OtherEmptyReasonNumber = (semiElaboratedCriteria[key].OtherEmptyReasonNumber ?? 0) + otherEmptyReasonNumber;
                                // coveringNumber has already been incremented for the new
                                // covering, so the covering being closed is one lower. That is why
                                // 2 maps to the first-covering counters and 3 to the second.
                                if (coveringNumber == 2)
                                {
                                    semiElaboratedCriteria[key].QualifiedCovering1Number = (semiElaboratedCriteria[key].QualifiedCovering1Number ?? 0) + qualifiedCoveringNumber;
                                    semiElaboratedCriteria[key].FertilizingCovering1Number = (semiElaboratedCriteria[key].FertilizingCovering1Number ?? 0) + fertilizingCoveringNumber;
                                }
                                else if (coveringNumber == 3)
                                {
                                    semiElaboratedCriteria[key].QualifiedCovering2Number = (semiElaboratedCriteria[key].QualifiedCovering2Number ?? 0) + qualifiedCoveringNumber;
                                    semiElaboratedCriteria[key].FertilizingCovering2Number = (semiElaboratedCriteria[key].FertilizingCovering2Number ?? 0) + fertilizingCoveringNumber;
                                }
                                else
                                {
                                    semiElaboratedCriteria[key].QualifiedCovering3Number = (semiElaboratedCriteria[key].QualifiedCovering3Number ?? 0) + qualifiedCoveringNumber;
                                    semiElaboratedCriteria[key].FertilizingCovering3Number = (semiElaboratedCriteria[key].FertilizingCovering3Number ?? 0) + fertilizingCoveringNumber;
                                }
                            }
                            // The row closed here is the covering being replaced. Its outcome is
                            // this new covering, unless an empty exit came in between.
                            if (detailCovering)
                            {
                                FertilityAnalysisCovering coveringLast = sowFertilityAnalysisLoaded.Coverings.Last();
                                coveringLast.QualifiedCovering = qualifiedCoveringNumber > 0;
                                coveringLast.FertilizingCovering = fertilizingCoveringNumber > 0;
                                bool previousExitEmpty = previousEventKind == BreedingEventKind.PregnancyDiagnosis && previousEventNature == BreedingEventNature.ExitEmpty;
                                coveringLast.NextEventKind = previousExitEmpty ? previousEventKind : eventKind;
                                coveringLast.NextEventNature = previousExitEmpty ? previousEventNature : eventNature;
                                coveringLast.NextEventDate = previousExitEmpty ? previousEventDate : eventDate;
                            }
                            // From here the new covering opens only if it passes every filter and
                            // finds a bucket. Otherwise coveringInProgress stays false.
                            coveringInProgress = false;
                        }
                        // Only real coverings in the listed production units can be counted. In
                        // period mode the covering date must also fall between the first period
                        // start and the period end. firstPeriodStartDate is set only in period
                        // mode, and the batch flags short-circuit this test before it is read.
                        if (coveringInUPList && coveringIsReal)
                        {
                            // In period mode eventDate.Value throws for a covering without a date.
                            // In the batch modes the date is not tested, and the bucket lookup by
                            // batch id does the selection.
                            if (filter.IsLastBatchSelected || filter.IsBatchSelected || PODateHelper.Between(eventDate.Value, firstPeriodStartDate.Value, filter.PeriodEndDate.Value))
                            {
                                coveringInFilter = true;
                                // When a boar filter is set, the four boar slots are checked in
                                // order, and the search stops at the first empty slot. A match in
                                // slot 3 is therefore not seen if slot 2 is empty.
                                if (!GuidHelper.IsNullOrEmpty(filter.CoveringBoarId))
                                {
                                    // With a boar filter set, the covering starts as excluded.
                                    // Only a matching boar slot, reached before an empty slot,
                                    // lets it back in.
                                    coveringInFilter = false;
                                    if (!GuidHelper.IsNullOrEmpty(boarId1))
                                    {
                                        if (GuidHelper.IsEqual(filter.CoveringBoarId.Value, boarId1.Value))
                                        {
                                            coveringInFilter = true;
                                        }
                                        else if (!GuidHelper.IsNullOrEmpty(boarId2))
                                        {
                                            if (GuidHelper.IsEqual(filter.CoveringBoarId.Value, boarId2.Value))
                                            {
                                                coveringInFilter = true;
                                            }
                                            else if (!GuidHelper.IsNullOrEmpty(boarId3))
                                            {
                                                if (GuidHelper.IsEqual(filter.CoveringBoarId.Value, boarId3.Value))
                                                {
                                                    coveringInFilter = true;
                                                }
                                                else if (!GuidHelper.IsNullOrEmpty(boarId4) && GuidHelper.IsEqual(filter.CoveringBoarId.Value, boarId4.Value))
                                                {
                                                    coveringInFilter = true;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Le filtrage sur le rang de portée se fait sur la parité de la truie avant le vêlage
                                if (coveringInFilter && filter.Parity.HasValue && filter.OperatorParity.HasValue)
                                {
                                    // Both the parity and the operator must be set for this test
                                    // to run. The covering starts excluded, and an operator value
                                    // not listed below leaves it excluded. Example: Superior with
                                    // parity 2 keeps a covering at parity 3 and drops one at
                                    // parity 2.
                                    coveringInFilter = false;
                                    switch (filter.OperatorParity.Value)
                                    {
                                        case CompareOperator.Equal:
                                            if (parity == filter.Parity)
                                            {
                                                coveringInFilter = true;
                                            }
                                            break;
                                        case CompareOperator.NotEqual:
                                            if (parity != filter.Parity)
                                            {
                                                coveringInFilter = true;
                                            }
                                            break;
                                        case CompareOperator.Superior:
                                            if (parity > filter.Parity)
                                            {
                                                coveringInFilter = true;
                                            }
                                            break;
                                        case CompareOperator.SuperiorOrEqual:
                                            if (parity >= filter.Parity)
                                            {
                                                coveringInFilter = true;
                                            }
                                            break;
                                        case CompareOperator.Inferior:
                                            if (parity < filter.Parity)
                                            {
                                                coveringInFilter = true;
                                            }
                                            break;
                                        case CompareOperator.InferiorOrEqual:
                                            if (parity <= filter.Parity)
                                            {
                                                coveringInFilter = true;
                                            }
                                            break;
                                        // Between includes both ends: with 2 and 4, parities 2, 3
                                        // and 4 pass. Without ParityMax, no covering passes.
                                        case CompareOperator.Between:
                                            if (filter.ParityMax.HasValue && parity >= filter.Parity && parity <= filter.ParityMax)
                                            {
                                                coveringInFilter = true;
                                            }
                                            break;
                                    }
                                }
                                // When covering types are listed, a covering with no type id fails
                                // the filter.
                                if (coveringInFilter && EnumerableHelper.IsNotNullOrEmpty(filter.CoveringTypeIds))
                                {
                                    coveringInFilter = false;
                                    if (!GuidHelper.IsNullOrEmpty(coveringTypeId) && filter.CoveringTypeIds.Contains(coveringTypeId.Value))
                                    {
                                        coveringInFilter = true;
                                    }
                                }
                                // When operators are listed, a covering with no operator id fails
                                // the filter.
                                if (coveringInFilter && EnumerableHelper.IsNotNullOrEmpty(filter.OperatorThirdIds))
                                {
                                    coveringInFilter = false;
                                    if (!GuidHelper.IsNullOrEmpty(operatorThirdId) && filter.OperatorThirdIds.Contains(operatorThirdId.Value))
                                    {
                                        coveringInFilter = true;
                                    }
                                }
                                // When localizations are listed, a covering with no localization
                                // id fails the filter.
                                if (coveringInFilter && EnumerableHelper.IsNotNullOrEmpty(filter.LocalizationIds))
                                {
                                    coveringInFilter = false;
                                    if (!GuidHelper.IsNullOrEmpty(localizationId) && filter.LocalizationIds.Contains(localizationId.Value))
                                    {
                                        coveringInFilter = true;
                                    }
                                }
                                // The shared template is filled with this covering's remark
                                // values, the predicate is evaluated, and the values are set back
                                // to null. Without the reset, values from one covering would leak
                                // into the test for the next.
                                if (coveringInFilter && EnumerableHelper.IsNotNullOrEmpty(filter.Remarks))
                                {
                                    // With remark conditions, a covering with no id, no entry in
                                    // coveringRemarkValues or an empty value list fails the filter
                                    // without the predicate being run.
                                    coveringInFilter = false;
                                    if (coveringId.HasValue && coveringRemarkValues.ContainsKey(coveringId.Value) && !EnumerableHelper.IsNullOrEmpty(coveringRemarkValues[coveringId.Value].Values))
                                    {
                                        foreach (RemarkValue remarkValue in coveringRemarkValues[coveringId.Value].Values)
                                        {
                                            // First() throws if a remark on the covering is not in
                                            // coveringRemarks, because the template was built only
                                            // from that list.
                                            remarkValuesFemale.Values.First(item => GuidHelper.IsEqual(item.RemarkId, remarkValue.RemarkId)).Value = remarkValue.Value;
                                        }
                                        // Template entries for remarks this covering lacks are
                                        // still null here, because the previous covering's values
                                        // were cleared after its test.
                                        if (predicate(remarkValuesFemale))
                                        {
                                            coveringInFilter = true;
                                        }
                                        foreach (RemarkValue remarkValue in coveringRemarkValues[coveringId.Value].Values)
                                        {
                                            remarkValuesFemale.Values.First(item => GuidHelper.IsEqual(item.RemarkId, remarkValue.RemarkId)).Value = null;
                                        }
                                    }
                                }
                                // key stays set after this point, and every later outcome event
                                // for the sow writes into this bucket until the covering is
                                // closed.
                                if (coveringInFilter)
                                {
                                    // The key is set only for a covering that passed every filter.
                                    // A filtered-out covering keeps the previous key, which stays
                                    // unused while no covering is open.
                                    if (filter.IsLastBatchSelected || filter.IsBatchSelected)
                                    {
                                        // The covering's own batch id is used. It opens a bucket
                                        // only if it equals one of the ids the buckets were
                                        // created with.
                                        key = batchId.ToString();
                                    }
                                    else
                                    {
                                        // The covering date is mapped to the start of its period.
                                        // That start must equal a StartDate from
                                        // CreateDateTimeIntervals for ContainsKey below to
                                        // succeed, and the event's unit must be one of the listed
                                        // units.
                                        DateTime coveringPeriodStartDate = SearchForPeriodStartDate(filter.PeriodDuration.Value, filter.CustomizedPeriodDuration, filter.PeriodEndDate.Value, eventDate.Value);
                                        key = ComputeKey(productionUnitId.Value, FertilityAnalysisCriteriaCountersKind.Global, coveringPeriodStartDate);
                                    }
                                    // A covering whose period or batch has no prepared bucket is
                                    // silently left out and opens nothing. Examples are a batch
                                    // that was not selected, or a production unit missing from the
                                    // filter.
                                    if (semiElaboratedCriteria.ContainsKey(key))
                                    {
                                        // This is the only place that opens a covering. Every
                                        // later closing step relies on key naming an existing
                                        // bucket and, in detail mode, on the row added below being
                                        // the last row.
                                        coveringInProgress = true;
                                        if (synthesis)
                                        {
                                            // The weaning to first covering interval is added only
                                            // for the first covering of a cycle that has a known
                                            // weaning or abortion date.
                                            if (dateOfTheLastWeaning.HasValue && coveringNumber == 1)
                                            {
                                                // dateOfTheFirstCovering is the current event's date
                                                // here, since coveringNumber is 1. Example: weaning
                                                // on day 0 and covering on day 5 add 5 to the day
                                                // sum and 1 to the count.
                                                semiElaboratedCriteria[key].IntervalWeaningFirstCoveringDaysSum = (semiElaboratedCriteria[key].IntervalWeaningFirstCoveringDaysSum ?? 0) +
                                                    (dateOfTheFirstCovering.Value - dateOfTheLastWeaning.Value).Days;
                                                semiElaboratedCriteria[key].IntervalWeaningFirstCoveringNumber = (semiElaboratedCriteria[key].IntervalWeaningFirstCoveringNumber ?? 0) + 1;
                                            }
                                            // CoveringNumber counts filtered coverings only.
                                            // Covering3Number collects the third and every later
                                            // covering of a cycle, so a fifth covering also adds
                                            // there.
                                            semiElaboratedCriteria[key].CoveringNumber = (semiElaboratedCriteria[key].CoveringNumber ?? 0) + 1;
                                            semiElaboratedCriteria[key].Covering1Number = (semiElaboratedCriteria[key].Covering1Number ?? 0) + (coveringNumber == 1 ? 1 : 0);
                                            semiElaboratedCriteria[key].Covering2Number = (semiElaboratedCriteria[key].Covering2Number ?? 0) + (coveringNumber == 2 ? 1 : 0);
                                            semiElaboratedCriteria[key].Covering3Number = (semiElaboratedCriteria[key].Covering3Number ?? 0) + (coveringNumber > 2 ? 1 : 0);
                                            // These no-op assignments turn null counters into 0,
                                            // so that the bucket reports zero rather than no value
                                            // once it holds a covering.
                                            semiElaboratedCriteria[key].QualifiedCoveringNumber = (semiElaboratedCriteria[key].QualifiedCoveringNumber ?? 0);
                                            semiElaboratedCriteria[key].NotQualifiedCoveringNumber = (semiElaboratedCriteria[key].NotQualifiedCoveringNumber ?? 0);
                                            if (coveringNumber == 1)
                                            {
                                                semiElaboratedCriteria[key].QualifiedCovering1Number = (semiElaboratedCriteria[key].QualifiedCovering1Number ?? 0);
                                            }
                                            else if (coveringNumber == 2)
                                            {
                                                semiElaboratedCriteria[key].QualifiedCovering2Number = (semiElaboratedCriteria[key].QualifiedCovering2Number ?? 0);
                                            }
                                            else
                                            {
                                                semiElaboratedCriteria[key].QualifiedCovering3Number = (semiElaboratedCriteria[key].QualifiedCovering3Number ?? 0);
                                            }
                                        }
                                        if (detailCovering)
                                        {
                                            // A key object is built from the unit and sow ids so
                                            // that the sow's register data can be looked up. The
                                            // lookup relies on the equality of
                                            // FertilityAnalysisProductionUnitSow, since this is a
                                            // new instance.
                                            FertilityAnalysisProductionUnitSow sow = new FertilityAnalysisProductionUnitSow
                                            {
                                                ProductionUnitId = productionUnitId.Value,
                                                SowId = breederId.Value
                                            };
                                            FertilityAnalysisCovering covering = new FertilityAnalysisCovering();
                                            covering.ProductionUnitId = sow.ProductionUnitId;
                                            covering.SowId = sow.SowId;
                                            // When the sow is missing from sows, the register
                                            // number, additional number and breed stay unset on
                                            // the row.
                                            if (sows.ContainsKey(sow))
                                            {
                                                covering.RegisterNo = sows[sow].RegisterNo;
                                                covering.AdditionalNo = sows[sow].AdditionalNo;
                                                covering.BreedId = sows[sow].BreedId;
                                            }
                                            covering.Parity = parity;
                                            // coveringId.Value and breederId.Value throw if the
                                            // covering event lacks them in detail mode.
                                            covering.CoveringId = coveringId.Value;
                                            covering.CoveringDate = eventDate.Value;
                                            covering.DayMoment = dayMoment;
                                            covering.CoveringNo = coveringNumber;
                                            // Both flags start false and are set when an outcome
                                            // closes the covering. A covering still open at the
                                            // end, and not yet 42 days old by default, keeps them
                                            // false.
                                            covering.QualifiedCovering = false;
                                            covering.FertilizingCovering = false;
                                            covering.CoveringTypeId = coveringTypeId;
                                            covering.BatchId = batchId;
                                            covering.CoveringBoarId1 = boarId1;
                                            covering.CoveringBoarId2 = boarId2;
                                            covering.CoveringBoarId3 = boarId3;
                                            covering.CoveringBoarId4 = boarId4;
                                            covering.CoveringLocalizationId = localizationId;
                                            covering.CoveringOperatorThirdId = operatorThirdId;
                                            // In days. Example: weaned on the 1st and first
                                            // covered on the 6th gives 5. This is left null for
                                            // repeat coverings.
                                            covering.IntervalWeaningFirstCovering = dateOfTheFirstCovering.HasValue && dateOfTheLastWeaning.HasValue && coveringNumber <= 1 ? (dateOfTheFirstCovering.Value - dateOfTheLastWeaning.Value).Days : (int?)null;

                                            // The row stays the last one until the next filtered
                                            // covering of any sow. Every closing step updates it
                                            // through Coverings.Last().
                                            sowFertilityAnalysisLoaded.Coverings.Add(covering);
                                        }
                                    }
                                }
                            }
                        }
                        // This is recorded for every covering, even one filtered out. Later gap
                        // and delay checks measure from the latest covering of any kind.
                        lastCoveringDate = eventDate;
                        break;
                    // An abortion closes the covering as fertile. Its date and parity are kept in
                    // every case so the next cycle's weaning interval can use them.
                    case BreedingEventKind.Abortion:
                        // An abortion while no covering is open still records its date and parity
                        // below.
                        if (coveringInProgress)
                        {
                            qualifiedCoveringNumber = 1;
                            fertilizingCoveringNumber = 1;
                            positiveUltrasonographyNumber = 0;
                            pregnantReformedNumber = 0;
                            abortionNumber = 1;
                            farrowingNumber = 0;
                            sowConsideredPregnantNumber = 0;
                            emptyReformedNumber = 0;
                            coveringOnCovering21Number = 0;
                            coveringOnCovering42Number = 0;
                            coveringOnCoveringXNumber = 0;
                            otherEmptyReasonNumber = 0;
                            sowNotConsideredPregnantNumber = 0;
                            reformedWithUnknownStatusNumber = 0;
                            if (synthesis)
                            {
                                // The closed covering adds one to output group, qualified, fertile
                                // and abortion. NotQualifiedCoveringNumber is only turned from
                                // null to 0.
                                semiElaboratedCriteria[key].OutputPregnantGroupNumber = (semiElaboratedCriteria[key].OutputPregnantGroupNumber ?? 0) + 1;
                                semiElaboratedCriteria[key].QualifiedCoveringNumber = (semiElaboratedCriteria[key].QualifiedCoveringNumber ?? 0) + qualifiedCoveringNumber;
                                semiElaboratedCriteria[key].FertilizingCoveringNumber = (semiElaboratedCriteria[key].FertilizingCoveringNumber ?? 0) + fertilizingCoveringNumber;
                                semiElaboratedCriteria[key].NotQualifiedCoveringNumber = (semiElaboratedCriteria[key].NotQualifiedCoveringNumber ?? 0);
                                semiElaboratedCriteria[key].PositiveUltrasonographyNumber = (semiElaboratedCriteria[key].PositiveUltrasonographyNumber ?? 0) + positiveUltrasonographyNumber;
                                semiElaboratedCriteria[key].PregnantReformedNumber = (semiElaboratedCriteria[key].PregnantReformedNumber ?? 0) + pregnantReformedNumber;
                                semiElaboratedCriteria[key].AbortionNumber = (semiElaboratedCriteria[key].AbortionNumber ?? 0) + abortionNumber;
                                semiElaboratedCriteria[key].FarrowingNumber = (semiElaboratedCriteria[key].FarrowingNumber ?? 0) + farrowingNumber;
                                semiElaboratedCriteria[key].SowConsideredPregnantNumber = (semiElaboratedCriteria[key].SowConsideredPregnantNumber ?? 0) + sowConsideredPregnantNumber;
                                semiElaboratedCriteria[key].NotFertilizingCoveringNumber = (semiElaboratedCriteria[key].NotFertilizingCoveringNumber ?? 0);
                                semiElaboratedCriteria[key].EmptyReformedNumber = (semiElaboratedCriteria[key].EmptyReformedNumber ?? 0) + emptyReformedNumber;
                                semiElaboratedCriteria[key].CoveringOnCovering21Number = (semiElaboratedCriteria[key].CoveringOnCovering21Number ?? 0) + coveringOnCovering21Number;
                                semiElaboratedCriteria[key].CoveringOnCovering42Number = (semiElaboratedCriteria[key].CoveringOnCovering42Number ?? 0) + coveringOnCovering42Number;
                                semiElaboratedCriteria[key].CoveringOnCoveringXNumber = (semiElaboratedCriteria[key].CoveringOnCoveringXNumber ?? 0) + coveringOnCoveringXNumber;
                                semiElaboratedCriteria[key].OtherEmptyReasonNumber = (semiElaboratedCriteria[key].OtherEmptyReasonNumber ?? 0) + otherEmptyReasonNumber;
                                if (coveringNumber == 1)
                                {
                                    semiElaboratedCriteria[key].QualifiedCovering1Number = (semiElaboratedCriteria[key].QualifiedCovering1Number ?? 0) + qualifiedCoveringNumber;
                                    semiElaboratedCriteria[key].FertilizingCovering1Number = (semiElaboratedCriteria[key].FertilizingCovering1Number ?? 0) + fertilizingCoveringNumber;
                                }
                                else if (coveringNumber == 2)
                                {
                                    semiElaboratedCriteria[key].QualifiedCovering2Number = (semiElaboratedCriteria[key].QualifiedCovering2Number ?? 0) + qualifiedCoveringNumber;
                                    semiElaboratedCriteria[key].FertilizingCovering2Number = (semiElaboratedCriteria[key].FertilizingCovering2Number ?? 0) + fertilizingCoveringNumber;
                                }
                                else
                                {
                                    semiElaboratedCriteria[key].QualifiedCovering3Number = (semiElaboratedCriteria[key].QualifiedCovering3Number ?? 0) + qualifiedCoveringNumber;
                                    semiElaboratedCriteria[key].FertilizingCovering3Number = (semiElaboratedCriteria[key].FertilizingCovering3Number ?? 0) + fertilizingCoveringNumber;
                                }
                            }
                            if (detailCovering)
                            {
                                FertilityAnalysisCovering coveringLast = sowFertilityAnalysisLoaded.Coverings.Last();
                                coveringLast.QualifiedCovering = qualifiedCoveringNumber > 0;
                                coveringLast.FertilizingCovering = fertilizingCoveringNumber > 0;
                                // The abortion itself is reported as the outcome, with its kind,
                                // nature and date.
                                coveringLast.NextEventKind = eventKind;
                                coveringLast.NextEventNature = eventNature;
                                coveringLast.NextEventDate = eventDate;
                            }
                            coveringInProgress = false;
                        }
                        // This is stored on every abortion and cleared only on a sow change. The
                        // next covering at a higher parity can then take it as the restart point.
                        abortionDate = eventDate;
                        abortionParity = parity;
                        break;
                    // A farrowing closes the covering as fertile and adds the litter to the
                    // bucket. Mummified piglets are counted, with a farrowing tally, only when a
                    // value was entered. A missing value is not treated as zero.
                    case BreedingEventKind.Farrowing:
                        // Unlike the other outcomes, a farrowing leaves coveringInProgress set.
                        // The following Weaning event then adds the weaning figures to the same
                        // bucket and row before clearing it.
                        if (coveringInProgress)
                        {
                            qualifiedCoveringNumber = 1;
                            fertilizingCoveringNumber = 1;
                            positiveUltrasonographyNumber = 0;
                            pregnantReformedNumber = 0;
                            abortionNumber = 0;
                            farrowingNumber = 1;
                            sowConsideredPregnantNumber = 0;
                            emptyReformedNumber = 0;
                            coveringOnCovering21Number = 0;
                            coveringOnCovering42Number = 0;
                            coveringOnCoveringXNumber = 0;
                            otherEmptyReasonNumber = 0;
                            sowNotConsideredPregnantNumber = 0;
                            reformedWithUnknownStatusNumber = 0;
                            if (synthesis)
                            {
                                semiElaboratedCriteria[key].OutputPregnantGroupNumber = (semiElaboratedCriteria[key].OutputPregnantGroupNumber ?? 0) + 1;
                                semiElaboratedCriteria[key].QualifiedCoveringNumber = (semiElaboratedCriteria[key].QualifiedCoveringNumber ?? 0) + qualifiedCoveringNumber;
                                semiElaboratedCriteria[key].FertilizingCoveringNumber = (semiElaboratedCriteria[key].FertilizingCoveringNumber ?? 0) + fertilizingCoveringNumber;
                                semiElaboratedCriteria[key].NotQualifiedCoveringNumber = (semiElaboratedCriteria[key].NotQualifiedCoveringNumber ?? 0);
                                semiElaboratedCriteria[key].PositiveUltrasonographyNumber = (semiElaboratedCriteria[key].PositiveUltrasonographyNumber ?? 0) + positiveUltrasonographyNumber;
                                semiElaboratedCriteria[key].PregnantReformedNumber = (semiElaboratedCriteria[key].PregnantReformedNumber ?? 0) + pregnantReformedNumber;
                                semiElaboratedCriteria[key].AbortionNumber = (semiElaboratedCriteria[key].AbortionNumber ?? 0) + abortionNumber;
                                semiElaboratedCriteria[key].FarrowingNumber = (semiElaboratedCriteria[key].FarrowingNumber ?? 0) + farrowingNumber;
                                // Live-born and stillborn counts are added as they stand, 0 when
                                // missing, whereas mummified depends on whether a value was
                                // entered.
                                semiElaboratedCriteria[key].LiveBornNumber = (semiElaboratedCriteria[key].LiveBornNumber ?? 0) + liveBornNumber;
                                semiElaboratedCriteria[key].StillBornNumber = (semiElaboratedCriteria[key].StillBornNumber ?? 0) + stillBornNumber;
                                if (mummifiedNumber.HasValue)
                                {
                                    semiElaboratedCriteria[key].FarrowingWithMummifiedNumber = (semiElaboratedCriteria[key].FarrowingWithMummifiedNumber ?? 0) + 1;
                                    semiElaboratedCriteria[key].MummifiedNumber = (semiElaboratedCriteria[key].MummifiedNumber ?? 0) + mummifiedNumber.Value;
                                }
                                semiElaboratedCriteria[key].AdoptedNumber = (semiElaboratedCriteria[key].AdoptedNumber ?? 0) + adoptedNumber;
                                semiElaboratedCriteria[key].RemovedNumber = (semiElaboratedCriteria[key].RemovedNumber ?? 0) + removedNumber;
                                semiElaboratedCriteria[key].SowConsideredPregnantNumber = (semiElaboratedCriteria[key].SowConsideredPregnantNumber ?? 0) + sowConsideredPregnantNumber;
                                semiElaboratedCriteria[key].NotFertilizingCoveringNumber = (semiElaboratedCriteria[key].NotFertilizingCoveringNumber ?? 0);
                                semiElaboratedCriteria[key].EmptyReformedNumber = (semiElaboratedCriteria[key].EmptyReformedNumber ?? 0) + emptyReformedNumber;
                                semiElaboratedCriteria[key].CoveringOnCovering21Number = (semiElaboratedCriteria[key].CoveringOnCovering21Number ?? 0) + coveringOnCovering21Number;
                                semiElaboratedCriteria[key].CoveringOnCovering42Number = (semiElaboratedCriteria[key].CoveringOnCovering42Number ?? 0) + coveringOnCovering42Number;
                                semiElaboratedCriteria[key].CoveringOnCoveringXNumber = (semiElaboratedCriteria[key].CoveringOnCoveringXNumber ?? 0) + coveringOnCoveringXNumber;
                                semiElaboratedCriteria[key].OtherEmptyReasonNumber = (semiElaboratedCriteria[key].OtherEmptyReasonNumber ?? 0) + otherEmptyReasonNumber;
                                if (coveringNumber == 1)
                                {
                                    semiElaboratedCriteria[key].QualifiedCovering1Number = (semiElaboratedCriteria[key].QualifiedCovering1Number ?? 0) + qualifiedCoveringNumber;
                                    semiElaboratedCriteria[key].FertilizingCovering1Number = (semiElaboratedCriteria[key].FertilizingCovering1Number ?? 0) + fertilizingCoveringNumber;
                                }
                                else if (coveringNumber == 2)
                                {
                                    semiElaboratedCriteria[key].QualifiedCovering2Number = (semiElaboratedCriteria[key].QualifiedCovering2Number ?? 0) + qualifiedCoveringNumber;
                                    semiElaboratedCriteria[key].FertilizingCovering2Number = (semiElaboratedCriteria[key].FertilizingCovering2Number ?? 0) + fertilizingCoveringNumber;
                                }
                                else
                                {
                                    semiElaboratedCriteria[key].QualifiedCovering3Number = (semiElaboratedCriteria[key].QualifiedCovering3Number ?? 0) + qualifiedCoveringNumber;
                                    semiElaboratedCriteria[key].FertilizingCovering3Number = (semiElaboratedCriteria[key].FertilizingCovering3Number ?? 0) + fertilizingCoveringNumber;
                                }
                            }
                            // The litter figures are kept until weaning. Weaning totals use them,
                            // and the parity-reset block clears them.
                            farrowingLiveBornNumber = liveBornNumber;
                            farrowingStillBornNumber = stillBornNumber;
                            farrowingAdoptedNumber = adoptedNumber;
                            farrowingRemovedNumber = removedNumber;
                            if (detailCovering)
                            {
                                FertilityAnalysisCovering coveringLast = sowFertilityAnalysisLoaded.Coverings.Last();
                                coveringLast.QualifiedCovering = qualifiedCoveringNumber > 0;
                                coveringLast.FertilizingCovering = fertilizingCoveringNumber > 0;
                                coveringLast.NextEventKind = eventKind;
                                coveringLast.NextEventNature = eventNature;
                                coveringLast.NextEventDate = eventDate;
                                // TotalBornNumber is live plus stillborn, mummified excluded.
                                // Example: 12 live and 1 stillborn give 13.
                                coveringLast.LiveBornNumber = liveBornNumber;
                                coveringLast.StillBornNumber = stillBornNumber;
                                coveringLast.TotalBornNumber = liveBornNumber + stillBornNumber;
                                coveringLast.MummifiedNumber = mummifiedNumber;
                                coveringLast.AdoptedNumber = adoptedNumber;
                                coveringLast.RemovedNumber = removedNumber;
                                // The farrowing's dead count is set here and replaced by a
                                // computed value if a Weaning event closes the covering.
                                coveringLast.DeadNumber = deadNumber;
                            }
                        }
                        break;
                    // An OnUpload event only stores its weaned-by count, which is added to the
                    // count at weaning. Only a Weaning nature closes the covering. Other natures
                    // only move the weaning date.
                    case BreedingEventKind.WeaningOrOnUpload:
                        // An OnUpload event neither moves the weaning date nor closes anything.
                        if (eventNature == BreedingEventNature.OnUpload)
                        {
                            if (coveringInProgress)
                            {
                                // Only the last OnUpload count is kept. A second OnUpload before
                                // weaning replaces the first instead of adding to it.
                                previousWeanedByNumber = weanedByNumber;
                            }
                        }
                        else
                        {
                            // The weaning date is recorded even when no covering is open. The
                            // sow's next first covering measures its interval from it.
                            weaningDate = eventDate;
                            if (coveringInProgress)
                            {
                                // Because farrowing leaves the covering open, this test also holds
                                // after a farrowing. A weaning event of another nature leaves it
                                // open.
                                if (eventNature == BreedingEventNature.Weaning)
                                {
                                    if (synthesis)
                                    {
                                        semiElaboratedCriteria[key].WeaningNumber = (semiElaboratedCriteria[key].WeaningNumber ?? 0) + 1;
                                        semiElaboratedCriteria[key].WeaningLiveBornNumber = (semiElaboratedCriteria[key].WeaningLiveBornNumber ?? 0) + farrowingLiveBornNumber;
                                        semiElaboratedCriteria[key].WeaningStillBornNumber = (semiElaboratedCriteria[key].WeaningStillBornNumber ?? 0) + farrowingStillBornNumber;
                                        semiElaboratedCriteria[key].WeaningAdoptedNumber = (semiElaboratedCriteria[key].WeaningAdoptedNumber ?? 0) + farrowingAdoptedNumber;
                                        semiElaboratedCriteria[key].WeaningRemovedNumber = (semiElaboratedCriteria[key].WeaningRemovedNumber ?? 0) + farrowingRemovedNumber;
                                        // Example: an OnUpload count of 3 and a weaning count of 8
                                        // add 11 weaned piglets to the bucket.
                                        semiElaboratedCriteria[key].WeaningWeanedByNumber = (semiElaboratedCriteria[key].WeaningWeanedByNumber ?? 0) + previousWeanedByNumber + weanedByNumber;
                                    }
                                    if (detailCovering)
                                    {
                                        FertilityAnalysisCovering coveringLast = sowFertilityAnalysisLoaded.Coverings.Last();
                                        // The dead count is derived from the litter balance
                                        // instead of being read from an event. Example: 12 born
                                        // alive, 1 adopted, 2 removed and 10 weaned give 1 dead.
                                        coveringLast.DeadNumber = coveringLast.LiveBornNumber + coveringLast.AdoptedNumber - coveringLast.RemovedNumber - (previousWeanedByNumber + weanedByNumber);
                                        coveringLast.WeaningWeanedByNumber = previousWeanedByNumber + weanedByNumber;

                                        // Loss rate as a percentage of piglets available, rounded
                                        // to 2 decimals. Example: 12 born alive, 1 adopted, 2
                                        // removed and 10 weaned give (12+1-2-10)/11*100 = 9.09.
                                        // The second rate also counts stillborn piglets in both
                                        // the losses and the base.
                                        coveringLast.LossRateOnLiveBorn = (decimal?)(coveringLast.LiveBornNumber + coveringLast.AdoptedNumber - coveringLast.RemovedNumber - (previousWeanedByNumber + weanedByNumber)) /
                                            NoDivideByZero(coveringLast.LiveBornNumber + coveringLast.AdoptedNumber - coveringLast.RemovedNumber) * centi;
                                        // Example: 12 live, 1 stillborn, 1 adopted, 2 removed and
                                        // 10 weaned give (12+1+1-2-10)/12*100, about 16.67.
                                        coveringLast.LossRateOnTotalBorn = (decimal?)(coveringLast.LiveBornNumber + coveringLast.StillBornNumber + coveringLast.AdoptedNumber - coveringLast.RemovedNumber - (previousWeanedByNumber + weanedByNumber)) /
                                            NoDivideByZero(coveringLast.LiveBornNumber + coveringLast.StillBornNumber + coveringLast.AdoptedNumber - coveringLast.RemovedNumber) * centi;
                                        // Rounding to 2 decimals is done only when a rate was
                                        // produced. A rate without a value stays unset on the row.
                                        if (coveringLast.LossRateOnLiveBorn.HasValue)
                                        {
                                            coveringLast.LossRateOnLiveBorn = Math.Round(Math.RoundKind.Near, coveringLast.LossRateOnLiveBorn.Value, 2);
                                        }
                                        if (coveringLast.LossRateOnTotalBorn.HasValue)
                                        {
                                            coveringLast.LossRateOnTotalBorn = Math.Round(Math.RoundKind.Near, coveringLast.LossRateOnTotalBorn.Value, 2);
                                        }
                                    }
                                    // The covering cycle ends at weaning, so later events of this
                                    // sow cannot add to the bucket until a new filtered covering
                                    // opens.
                                    coveringInProgress = false;
                                }
                            }
                        }
                        break;
                    // A pregnancy state change closes the covering. The branches are tried in
                    // order, so the first that matches decides. A pregnant or empty state
                    // confirmed by the matching exit comes first. Next comes a gap past the
                    // covering to farrowing maximum (122 days by default), which always means not
                    // fertile. Then pregnant, or doubtful with enough days since covering. Then
                    // empty, then an empty exit. Anything else counts as reformed with unknown
                    // status.
                    case BreedingEventKind.ChangePregnancyState:
                        if (coveringInProgress)
                        {
                            // Every flag is cleared first, so each branch below only sets the ones
                            // that define its outcome.
                            qualifiedCoveringNumber = 0;
                            fertilizingCoveringNumber = 0;
                            positiveUltrasonographyNumber = 0;
                            pregnantReformedNumber = 0;
                            abortionNumber = 0;
                            farrowingNumber = 0;
                            sowConsideredPregnantNumber = 0;
                            emptyReformedNumber = 0;
                            coveringOnCovering21Number = 0;
                            coveringOnCovering42Number = 0;
                            coveringOnCoveringXNumber = 0;
                            otherEmptyReasonNumber = 0;
                            sowNotConsideredPregnantNumber = 0;
                            reformedWithUnknownStatusNumber = 0;
                            // By default the row reports the state change itself as the outcome,
                            // with its pregnancy state. Branches that point to an empty exit
                            // replace these.
                            nextEventKind = eventKind;
                            nextEventNature = eventNature;
                            nextEventDate = eventDate;
                            nextPregnancy = pregnancy;

                            // The previous event is never a pregnancy-state change, because those
                            // are kept out of the previous-event fields. These tests therefore see
                            // the covering or exit that came before.
                            bool previousExitPregnant = previousEventKind == BreedingEventKind.PregnancyDiagnosis && previousEventNature == BreedingEventNature.ExitPregnant;
                            bool previousExitEmpty = previousEventKind == BreedingEventKind.PregnancyDiagnosis && previousEventNature == BreedingEventNature.ExitEmpty;
                            bool previousCoveringOrUnknownExit = previousEventKind == BreedingEventKind.Covering ||
                                (previousEventKind == BreedingEventKind.PregnancyDiagnosis && previousEventNature == BreedingEventNature.ExitUnknownStatus);
                            // The interval is left empty when either date is missing. The branches
                            // that need it then fail, and the later branches decide.
                            int? intervalSinceCovering = eventDate.HasValue && lastCoveringDate.HasValue ? (eventDate.Value - lastCoveringDate.Value).Days : (int?)null;

                            // A pregnant state after a pregnant exit is caught here, before the
                            // 122-day test. A confirmed pregnancy is therefore never turned into a
                            // failure by a long interval.
                            if (pregnancy == PregnancyState.Pregnant && previousExitPregnant)
                            {
                                qualifiedCoveringNumber = 1;
                                fertilizingCoveringNumber = 1;
                                pregnantReformedNumber = 1;
                            }
                            else if (pregnancy == PregnancyState.Empty && previousExitEmpty)
                            {
                                qualifiedCoveringNumber = 1;
                                fertilizingCoveringNumber = 0;
                                otherEmptyReasonNumber = 1;
                                // When the sow left empty, the exit is reported as the outcome,
                                // and no pregnancy state is shown for it.
                                nextEventKind = previousEventKind;
                                nextEventNature = previousEventNature;
                                nextEventDate = previousEventDate;
                                nextPregnancy = null;
                            }
                            else if (intervalSinceCovering.HasValue && intervalSinceCovering.Value > preferenceCoveringFarrowingIntervalMax)
                            {
                                qualifiedCoveringNumber = 1;
                                fertilizingCoveringNumber = 0;
                                if (previousExitEmpty)
                                {
                                    otherEmptyReasonNumber = 1;
                                    nextEventKind = previousEventKind;
                                    nextEventNature = previousEventNature;
                                    nextEventDate = previousEventDate;
                                    nextPregnancy = null;
                                }
                                else if (pregnancy == PregnancyState.Empty)
                                {
                                    emptyReformedNumber = 1;
                                }
                                else
                                {
                                    otherEmptyReasonNumber = 1;
                                }
                            }
                            else if (pregnancy == PregnancyState.Pregnant ||
                                (pregnancy == PregnancyState.Doubtful && (previousExitPregnant ||
                                (previousCoveringOrUnknownExit && intervalSinceCovering.HasValue && intervalSinceCovering.Value >= preferenceNumberOfDaysToSowConsideredPregnantMin))))
                            {
                                // Example with a minimum of 42: a doubtful state 45 days after a
                                // covering is considered pregnant, and a doubtful state 30 days
                                // after is not. A pregnant state counts as pregnant reformed. A
                                // doubtful state after a pregnant exit counts as a positive
                                // ultrasonography.
                                qualifiedCoveringNumber = 1;
                                fertilizingCoveringNumber = 1;
                                if (pregnancy == PregnancyState.Pregnant)
                                {
                                    pregnantReformedNumber = 1;
                                }
                                else if (previousExitPregnant)
                                {
                                    positiveUltrasonographyNumber = 1;
                                }
                                else
                                {
                                    sowConsideredPregnantNumber = 1;
                                }
                            }
                            else if (pregnancy == PregnancyState.Empty)
                            {
                                // An empty state within the covering-to-farrowing limit counts as
                                // empty reformed, whatever the previous event was.
                                qualifiedCoveringNumber = 1;
                                fertilizingCoveringNumber = 0;
                                emptyReformedNumber = 1;
                            }
                            else if (previousExitEmpty)
                            {
                                // This branch is reached by a state that is neither pregnant nor
                                // empty, such as doubtful, after an empty exit. The exit is then
                                // reported as the outcome.
                                qualifiedCoveringNumber = 1;
                                fertilizingCoveringNumber = 0;
                                otherEmptyReasonNumber = 1;
                                nextEventKind = previousEventKind;
                                nextEventNature = previousEventNature;
                                nextEventDate = previousEventDate;
                                nextPregnancy = null;
                            }
                            else
                            {
                                // This is the only unqualified outcome of this case. An example is
                                // a doubtful state 30 days after a covering, with no earlier
                                // pregnant or empty exit.
                                qualifiedCoveringNumber = 0;
                                fertilizingCoveringNumber = 0;
                                reformedWithUnknownStatusNumber = 1;
                            }

                            if (synthesis)
                            {
                                // A covering that is not qualified still counts toward the output
                                // group. Its status is recorded under the not-qualified counters.
                                if (qualifiedCoveringNumber == 1)
                                {
                                    // Example: a doubtful state after a pregnant exit adds one to
                                    // output group, qualified, fertile and positive
                                    // ultrasonography, and 0 to not-fertilizing.
                                    semiElaboratedCriteria[key].OutputPregnantGroupNumber = (semiElaboratedCriteria[key].OutputPregnantGroupNumber ?? 0) + 1;
                                    semiElaboratedCriteria[key].QualifiedCoveringNumber = (semiElaboratedCriteria[key].QualifiedCoveringNumber ?? 0) + qualifiedCoveringNumber;
                                    semiElaboratedCriteria[key].FertilizingCoveringNumber = (semiElaboratedCriteria[key].FertilizingCoveringNumber ?? 0) + fertilizingCoveringNumber;
                                    semiElaboratedCriteria[key].PositiveUltrasonographyNumber = (semiElaboratedCriteria[key].PositiveUltrasonographyNumber ?? 0) + positiveUltrasonographyNumber;
                                    semiElaboratedCriteria[key].PregnantReformedNumber = (semiElaboratedCriteria[key].PregnantReformedNumber ?? 0) + pregnantReformedNumber;
                                    semiElaboratedCriteria[key].AbortionNumber = (semiElaboratedCriteria[key].AbortionNumber ?? 0) + abortionNumber;
                                    semiElaboratedCriteria[key].FarrowingNumber = (semiElaboratedCriteria[key].FarrowingNumber ?? 0) + farrowingNumber;
                                    semiElaboratedCriteria[key].SowConsideredPregnantNumber = (semiElaboratedCriteria[key].SowConsideredPregnantNumber ?? 0) + sowConsideredPregnantNumber;
                                    // Not fertile is added only when qualified but not
                                    // fertilizing, so qualified always equals fertile plus not
                                    // fertile.
                                    semiElaboratedCriteria[key].NotFertilizingCoveringNumber = (semiElaboratedCriteria[key].NotFertilizingCoveringNumber ?? 0) + (fertilizingCoveringNumber != 0 ? 0 : 1);
                                    semiElaboratedCriteria[key].EmptyReformedNumber = (semiElaboratedCriteria[key].EmptyReformedNumber ?? 0) + emptyReformedNumber;
                                    semiElaboratedCriteria[key].CoveringOnCovering21Number = (semiElaboratedCriteria[key].CoveringOnCovering21Number ?? 0) + coveringOnCovering21Number;
                                    semiElaboratedCriteria[key].CoveringOnCovering42Number = (semiElaboratedCriteria[key].CoveringOnCovering42Number ?? 0) + coveringOnCovering42Number;
                                    semiElaboratedCriteria[key].CoveringOnCoveringXNumber = (semiElaboratedCriteria[key].CoveringOnCoveringXNumber ?? 0) + coveringOnCoveringXNumber;
                                    semiElaboratedCriteria[key].OtherEmptyReasonNumber = (semiElaboratedCriteria[key].OtherEmptyReasonNumber ?? 0) + otherEmptyReasonNumber;
                                    if (coveringNumber == 1)
                                    {
                                        semiElaboratedCriteria[key].QualifiedCovering1Number = (semiElaboratedCriteria[key].QualifiedCovering1Number ?? 0) + qualifiedCoveringNumber;
                                        semiElaboratedCriteria[key].FertilizingCovering1Number = (semiElaboratedCriteria[key].FertilizingCovering1Number ?? 0) + fertilizingCoveringNumber;
                                    }
                                    else if (coveringNumber == 2)
                                    {
                                        semiElaboratedCriteria[key].QualifiedCovering2Number = (semiElaboratedCriteria[key].QualifiedCovering2Number ?? 0) + qualifiedCoveringNumber;
                                        semiElaboratedCriteria[key].FertilizingCovering2Number = (semiElaboratedCriteria[key].FertilizingCovering2Number ?? 0) + fertilizingCoveringNumber;
                                    }
                                    else
                                    {
                                        semiElaboratedCriteria[key].QualifiedCovering3Number = (semiElaboratedCriteria[key].QualifiedCovering3Number ?? 0) + qualifiedCoveringNumber;
                                        semiElaboratedCriteria[key].FertilizingCovering3Number = (semiElaboratedCriteria[key].FertilizingCovering3Number ?? 0) + fertilizingCoveringNumber;
                                    }
                                }
                                else
                                {
                                    // sowNotConsideredPregnantNumber is never set in this case, so
                                    // in practice only output group, not-qualified and unknown
                                    // status grow.
                                    semiElaboratedCriteria[key].OutputPregnantGroupNumber = (semiElaboratedCriteria[key].OutputPregnantGroupNumber ?? 0) + 1;
                                    semiElaboratedCriteria[key].NotQualifiedCoveringNumber = (semiElaboratedCriteria[key].NotQualifiedCoveringNumber ?? 0) + 1;
                                    semiElaboratedCriteria[key].SowNotConsideredPregnantNumber = (semiElaboratedCriteria[key].SowNotConsideredPregnantNumber ?? 0) + sowNotConsideredPregnantNumber;
                                    semiElaboratedCriteria[key].ReformedWithUnknownStatusNumber = (semiElaboratedCriteria[key].ReformedWithUnknownStatusNumber ?? 0) + reformedWithUnknownStatusNumber;
                                }
                            }
                            // Unlike the other closings, this row also receives a pregnancy state.
                            // It is null when an empty exit is reported as the outcome.
                            if (detailCovering)
                            {
                                FertilityAnalysisCovering coveringLast = sowFertilityAnalysisLoaded.Coverings.Last();
                                coveringLast.QualifiedCovering = qualifiedCoveringNumber > 0;
                                coveringLast.FertilizingCovering = fertilizingCoveringNumber > 0;
                                coveringLast.NextEventKind = nextEventKind;
                                coveringLast.NextEventNature = nextEventNature;
                                coveringLast.NextEventDate = nextEventDate;
                                coveringLast.Pregnancy = nextPregnancy;
                            }
                            // Every pregnancy-state change closes the covering, whether or not it
                            // ends up qualified.
                            coveringInProgress = false;
                        }
                        break;
                }
                // Entry events never get here, because they are skipped at the top of the loop.
                // ChangePregnancyState events are kept out of the previous-event fields so that
                // those fields still hold the covering or exit that the next checks look at.
                previousBreederId = breederId;
                if (eventKind != BreedingEventKind.Entry && eventKind != BreedingEventKind.ChangePregnancyState)
                {
                    previousEventKind = eventKind;
                    previousEventNature = eventNature;
                    previousEventDate = eventDate;
                    previousParity = parity;
                }
            }

            // The last sow has no following sow change to close its pending covering, so the same
            // closing rules as the sow-change block are applied here, after the loop.
            if (coveringInProgress)
            {
                // At this point key and the last detail row belong to the last sow in the list,
                // whose final kept event decides which rule applies.
                if (previousEventKind == BreedingEventKind.PregnancyDiagnosis && previousEventNature == BreedingEventNature.ExitEmpty)
                {
                    qualifiedCoveringNumber = 1;
                    fertilizingCoveringNumber = 0;
                    positiveUltrasonographyNumber = 0;
                    pregnantReformedNumber = 0;
                    abortionNumber = 0;
                    farrowingNumber = 0;
                    sowConsideredPregnantNumber = 0;
                    emptyReformedNumber = 0;
                    coveringOnCovering21Number = 0;
                    coveringOnCovering42Number = 0;
                    coveringOnCoveringXNumber = 0;
                    otherEmptyReasonNumber = 1;
                    sowNotConsideredPregnantNumber = 0;
                    reformedWithUnknownStatusNumber = 0;
                    if (synthesis)
                    {
                        semiElaboratedCriteria[key].OutputPregnantGroupNumber = (semiElaboratedCriteria[key].OutputPregnantGroupNumber ?? 0) + 1;
                        semiElaboratedCriteria[key].QualifiedCoveringNumber = (semiElaboratedCriteria[key].QualifiedCoveringNumber ?? 0) + qualifiedCoveringNumber;
                        semiElaboratedCriteria[key].FertilizingCoveringNumber = (semiElaboratedCriteria[key].FertilizingCoveringNumber ?? 0) + fertilizingCoveringNumber;
                        semiElaboratedCriteria[key].PositiveUltrasonographyNumber = (semiElaboratedCriteria[key].PositiveUltrasonographyNumber ?? 0) + positiveUltrasonographyNumber;
                        semiElaboratedCriteria[key].PregnantReformedNumber = (semiElaboratedCriteria[key].PregnantReformedNumber ?? 0) + pregnantReformedNumber;
                        semiElaboratedCriteria[key].AbortionNumber = (semiElaboratedCriteria[key].AbortionNumber ?? 0) + abortionNumber;
                        semiElaboratedCriteria[key].FarrowingNumber = (semiElaboratedCriteria[key].FarrowingNumber ?? 0) + farrowingNumber;
                        semiElaboratedCriteria[key].SowConsideredPregnantNumber = (semiElaboratedCriteria[key].SowConsideredPregnantNumber ?? 0) + sowConsideredPregnantNumber;
                        semiElaboratedCriteria[key].NotFertilizingCoveringNumber = (semiElaboratedCriteria[key].NotFertilizingCoveringNumber ?? 0) + 1;
                        semiElaboratedCriteria[key].EmptyReformedNumber = (semiElaboratedCriteria[key].EmptyReformedNumber ?? 0) + emptyReformedNumber;
                        semiElaboratedCriteria[key].CoveringOnCovering21Number = (semiElaboratedCriteria[key].CoveringOnCovering21Number ?? 0) + coveringOnCovering21Number;
                        semiElaboratedCriteria[key].CoveringOnCovering42Number = (semiElaboratedCriteria[key].CoveringOnCovering42Number ?? 0) + coveringOnCovering42Number;
                        semiElaboratedCriteria[key].CoveringOnCoveringXNumber = (semiElaboratedCriteria[key].CoveringOnCoveringXNumber ?? 0) + coveringOnCoveringXNumber;
                        semiElaboratedCriteria[key].OtherEmptyReasonNumber = (semiElaboratedCriteria[key].OtherEmptyReasonNumber ?? 0) + otherEmptyReasonNumber;
                        if (coveringNumber == 1)
                        {
                            semiElaboratedCriteria[key].QualifiedCovering1Number = (semiElaboratedCriteria[key].QualifiedCovering1Number ?? 0) + qualifiedCoveringNumber;
                            semiElaboratedCriteria[key].FertilizingCovering1Number = (semiElaboratedCriteria[key].FertilizingCovering1Number ?? 0) + fertilizingCoveringNumber;
                        }
                        else if (coveringNumber == 2)
                        {
                            semiElaboratedCriteria[key].QualifiedCovering2Number = (semiElaboratedCriteria[key].QualifiedCovering2Number ?? 0) + qualifiedCoveringNumber;
                            semiElaboratedCriteria[key].FertilizingCovering2Number = (semiElaboratedCriteria[key].FertilizingCovering2Number ?? 0) + fertilizingCoveringNumber;
                        }
                        else
                        {
                            semiElaboratedCriteria[key].QualifiedCovering3Number = (semiElaboratedCriteria[key].QualifiedCovering3Number ?? 0) + qualifiedCoveringNumber;
                            semiElaboratedCriteria[key].FertilizingCovering3Number = (semiElaboratedCriteria[key].FertilizingCovering3Number ?? 0) + fertilizingCoveringNumber;
                        }
                    }
                    if (detailCovering)
                    {
                        FertilityAnalysisCovering coveringLast = sowFertilityAnalysisLoaded.Coverings.Last();
                        coveringLast.QualifiedCovering = qualifiedCoveringNumber > 0;
                        coveringLast.FertilizingCovering = fertilizingCoveringNumber > 0;
                        coveringLast.NextEventKind = previousEventKind;
                        coveringLast.NextEventNature = previousEventNature;
                        coveringLast.NextEventDate = previousEventDate;
                    }
                }
                // As at a sow change, a pregnant exit adds to qualified, fertile and positive
                // ultrasonography but not to the output group.
                if (previousEventKind == BreedingEventKind.PregnancyDiagnosis && previousEventNature == BreedingEventNature.ExitPregnant)
                {
                    qualifiedCoveringNumber = 1;
                    fertilizingCoveringNumber = 1;
                    positiveUltrasonographyNumber = 1;
                    pregnantReformedNumber = 0;
                    abortionNumber = 0;
                    farrowingNumber = 0;
                    sowConsideredPregnantNumber = 0;
                    emptyReformedNumber = 0;
                    coveringOnCovering21Number = 0;
                    coveringOnCovering42Number = 0;
                    coveringOnCoveringXNumber = 0;
                    otherEmptyReasonNumber = 0;
                    sowNotConsideredPregnantNumber = 0;
                    reformedWithUnknownStatusNumber = 0;
                    if (synthesis)
                    {
                        semiElaboratedCriteria[key].QualifiedCoveringNumber = (semiElaboratedCriteria[key].QualifiedCoveringNumber ?? 0) + qualifiedCoveringNumber;
                        semiElaboratedCriteria[key].FertilizingCoveringNumber = (semiElaboratedCriteria[key].FertilizingCoveringNumber ?? 0) + fertilizingCoveringNumber;
                        semiElaboratedCriteria[key].PositiveUltrasonographyNumber = (semiElaboratedCriteria[key].PositiveUltrasonographyNumber ?? 0) + positiveUltrasonographyNumber;
                        semiElaboratedCriteria[key].PregnantReformedNumber = (semiElaboratedCriteria[key].PregnantReformedNumber ?? 0) + pregnantReformedNumber;
                        semiElaboratedCriteria[key].AbortionNumber = (semiElaboratedCriteria[key].AbortionNumber ?? 0) + abortionNumber;
                        semiElaboratedCriteria[key].FarrowingNumber = (semiElaboratedCriteria[key].FarrowingNumber ?? 0) + farrowingNumber;
                        semiElaboratedCriteria[key].SowConsideredPregnantNumber = (semiElaboratedCriteria[key].SowConsideredPregnantNumber ?? 0) + sowConsideredPregnantNumber;
                        semiElaboratedCriteria[key].NotFertilizingCoveringNumber = (semiElaboratedCriteria[key].NotFertilizingCoveringNumber ?? 0);
                        semiElaboratedCriteria[key].EmptyReformedNumber = (semiElaboratedCriteria[key].EmptyReformedNumber ?? 0) + emptyReformedNumber;
                        semiElaboratedCriteria[key].CoveringOnCovering21Number = (semiElaboratedCriteria[key].CoveringOnCovering21Number ?? 0) + coveringOnCovering21Number;
                        semiElaboratedCriteria[key].CoveringOnCovering42Number = (semiElaboratedCriteria[key].CoveringOnCovering42Number ?? 0) + coveringOnCovering42Number;
                        semiElaboratedCriteria[key].CoveringOnCoveringXNumber = (semiElaboratedCriteria[key].CoveringOnCoveringXNumber ?? 0) + coveringOnCoveringXNumber;
                        semiElaboratedCriteria[key].OtherEmptyReasonNumber = (semiElaboratedCriteria[key].OtherEmptyReasonNumber ?? 0) + otherEmptyReasonNumber;
                        if (coveringNumber == 1)
                        {
                            semiElaboratedCriteria[key].QualifiedCovering1Number = (semiElaboratedCriteria[key].QualifiedCovering1Number ?? 0) + qualifiedCoveringNumber;
                            semiElaboratedCriteria[key].FertilizingCovering1Number = (semiElaboratedCriteria[key].FertilizingCovering1Number ?? 0) + fertilizingCoveringNumber;
                        }
                        else if (coveringNumber == 2)
                        {
                            semiElaboratedCriteria[key].QualifiedCovering2Number = (semiElaboratedCriteria[key].QualifiedCovering2Number ?? 0) + qualifiedCoveringNumber;
                            semiElaboratedCriteria[key].FertilizingCovering2Number = (semiElaboratedCriteria[key].FertilizingCovering2Number ?? 0) + fertilizingCoveringNumber;
                        }
                        else
                        {
                            semiElaboratedCriteria[key].QualifiedCovering3Number = (semiElaboratedCriteria[key].QualifiedCovering3Number ?? 0) + qualifiedCoveringNumber;
                            semiElaboratedCriteria[key].FertilizingCovering3Number = (semiElaboratedCriteria[key].FertilizingCovering3Number ?? 0) + fertilizingCoveringNumber;
                        }
                    }
                    if (detailCovering)
                    {
                        FertilityAnalysisCovering coveringLast = sowFertilityAnalysisLoaded.Coverings.Last();
                        coveringLast.QualifiedCovering = qualifiedCoveringNumber > 0;
                        coveringLast.FertilizingCovering = fertilizingCoveringNumber > 0;
                        coveringLast.NextEventKind = previousEventKind;
                        coveringLast.NextEventNature = previousEventNature;
                        coveringLast.NextEventDate = previousEventDate;
                    }
                }
                // Same rule as when the sow changes. With the default of 42, a covering 30 days
                // before today counts as not qualified with the sow not considered pregnant.
                if (previousEventKind == BreedingEventKind.Covering ||
                    (previousEventKind == BreedingEventKind.PregnancyDiagnosis && previousEventNature == BreedingEventNature.ExitUnknownStatus))
                {
                    if (lastCoveringDate.HasValue && (today - lastCoveringDate.Value).Days >= preferenceNumberOfDaysToSowConsideredPregnantMin)
                    {
                        qualifiedCoveringNumber = 1;
                        fertilizingCoveringNumber = 1;
                        positiveUltrasonographyNumber = 0;
                        pregnantReformedNumber = 0;
                        abortionNumber = 0;
                        farrowingNumber = 0;
                        sowConsideredPregnantNumber = 1;
                        emptyReformedNumber = 0;
                        coveringOnCovering21Number = 0;
                        coveringOnCovering42Number = 0;
                        coveringOnCoveringXNumber = 0;
                        otherEmptyReasonNumber = 0;
                        sowNotConsideredPregnantNumber = 0;
                        reformedWithUnknownStatusNumber = 0;
                        if (synthesis)
                        {
                            semiElaboratedCriteria[key].QualifiedCoveringNumber = (semiElaboratedCriteria[key].QualifiedCoveringNumber ?? 0) + qualifiedCoveringNumber;
                            semiElaboratedCriteria[key].FertilizingCoveringNumber = (semiElaboratedCriteria[key].FertilizingCoveringNumber ?? 0) + fertilizingCoveringNumber;
                            semiElaboratedCriteria[key].PositiveUltrasonographyNumber = (semiElaboratedCriteria[key].PositiveUltrasonographyNumber ?? 0) + positiveUltrasonographyNumber;
                            semiElaboratedCriteria[key].PregnantReformedNumber = (semiElaboratedCriteria[key].PregnantReformedNumber ?? 0) + pregnantReformedNumber;
                            semiElaboratedCriteria[key].AbortionNumber = (semiElaboratedCriteria[key].AbortionNumber ?? 0) + abortionNumber;
                            semiElaboratedCriteria[key].FarrowingNumber = (semiElaboratedCriteria[key].FarrowingNumber ?? 0) + farrowingNumber;
                            semiElaboratedCriteria[key].SowConsideredPregnantNumber = (semiElaboratedCriteria[key].SowConsideredPregnantNumber ?? 0) + sowConsideredPregnantNumber;
                            semiElaboratedCriteria[key].NotFertilizingCoveringNumber = (semiElaboratedCriteria[key].NotFertilizingCoveringNumber ?? 0);
                            semiElaboratedCriteria[key].EmptyReformedNumber = (semiElaboratedCriteria[key].EmptyReformedNumber ?? 0) + emptyReformedNumber;
                            semiElaboratedCriteria[key].CoveringOnCovering21Number = (semiElaboratedCriteria[key].CoveringOnCovering21Number ?? 0) + coveringOnCovering21Number;
                            semiElaboratedCriteria[key].CoveringOnCovering42Number = (semiElaboratedCriteria[key].CoveringOnCovering42Number ?? 0) + coveringOnCovering42Number;
                            semiElaboratedCriteria[key].CoveringOnCoveringXNumber = (semiElaboratedCriteria[key].CoveringOnCoveringXNumber ?? 0) + coveringOnCoveringXNumber;
                            semiElaboratedCriteria[key].OtherEmptyReasonNumber = (semiElaboratedCriteria[key].OtherEmptyReasonNumber ?? 0) + otherEmptyReasonNumber;
                            if (coveringNumber == 1)
                            {
                                semiElaboratedCriteria[key].QualifiedCovering1Number = (semiElaboratedCriteria[key].QualifiedCovering1Number ?? 0) + qualifiedCoveringNumber;
                                semiElaboratedCriteria[key].FertilizingCovering1Number = (semiElaboratedCriteria[key].FertilizingCovering1Number ?? 0) + fertilizingCoveringNumber;
                            }
                            else if (coveringNumber == 2)
                            {
                                semiElaboratedCriteria[key].QualifiedCovering2Number = (semiElaboratedCriteria[key].QualifiedCovering2Number ?? 0) + qualifiedCoveringNumber;
                                semiElaboratedCriteria[key].FertilizingCovering2Number = (semiElaboratedCriteria[key].FertilizingCovering2Number ?? 0) + fertilizingCoveringNumber;
                            }
                            else
                            {
                                semiElaboratedCriteria[key].QualifiedCovering3Number = (semiElaboratedCriteria[key].QualifiedCovering3Number ?? 0) + qualifiedCoveringNumber;
                                semiElaboratedCriteria[key].FertilizingCovering3Number = (semiElaboratedCriteria[key].FertilizingCovering3Number ?? 0) + fertilizingCoveringNumber;
                            }
                        }
                        // Only the flags are set, and the row's outcome fields stay unset, because
                        // no event followed the covering.
                        if (detailCovering)
                        {
                            FertilityAnalysisCovering coveringLast = sowFertilityAnalysisLoaded.Coverings.Last();
                            coveringLast.QualifiedCovering = qualifiedCoveringNumber > 0;
                            coveringLast.FertilizingCovering = fertilizingCoveringNumber > 0;
                        }
                    }
                    else
                    {
                        // The covering is counted as not qualified without adding to the output
                        // group. When the last covering date is missing, this branch is always
                        // taken.
                        qualifiedCoveringNumber = 0;
                        fertilizingCoveringNumber = 0;
                        positiveUltrasonographyNumber = 0;
                        pregnantReformedNumber = 0;
                        abortionNumber = 0;
                        farrowingNumber = 0;
                        sowConsideredPregnantNumber = 0;
                        emptyReformedNumber = 0;
                        coveringOnCovering21Number = 0;
                        coveringOnCovering42Number = 0;
                        coveringOnCoveringXNumber = 0;
                        otherEmptyReasonNumber = 0;
                        sowNotConsideredPregnantNumber = 1;
                        reformedWithUnknownStatusNumber = 0;
                        if (synthesis)
                        {
                            semiElaboratedCriteria[key].NotQualifiedCoveringNumber = (semiElaboratedCriteria[key].NotQualifiedCoveringNumber ?? 0) + 1;
                            semiElaboratedCriteria[key].SowNotConsideredPregnantNumber = (semiElaboratedCriteria[key].SowNotConsideredPregnantNumber ?? 0) + sowNotConsideredPregnantNumber;
                            semiElaboratedCriteria[key].ReformedWithUnknownStatusNumber = (semiElaboratedCriteria[key].ReformedWithUnknownStatusNumber ?? 0) + reformedWithUnknownStatusNumber;
                        }
                    }
                }
            }

            if (synthesis)
            {
                // Buckets are returned only for the synthesis, including those that received no
                // covering.
                sowFertilityAnalysisLoaded.FertilityAnalysisSemiElaboratedCriteria = semiElaboratedCriteria.Values.ToList();
            }
            // The detail rows are returned whatever the mode, so in synthesis-only mode the list
            // is left as the result object created it.
            return sowFertilityAnalysisLoaded;
        }
    }
}
