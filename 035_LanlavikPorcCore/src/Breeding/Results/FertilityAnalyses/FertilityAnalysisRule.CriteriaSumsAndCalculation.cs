/*
 * Sums per-production-unit, per-period fertility counters for sows into synthesis rows, then turns
 * counter rows into rates and averages. SumFertilityAnalysisCriteriaCounters walks the Reel rows
 * and groups them by a key built from production unit, kind and span start, or under one virtual
 * batch key when a batch is selected. It deep-copies the first row of each group and folds later
 * rows into that copy through SynthesisFertilityAnalysisCriteriaCountersUpdate. When the filter
 * names more than one production unit, each row is also folded into cross-unit rows under the
 * virtual grouping production unit. CalculationFertilityAnalysisCriteria maps each counter row to
 * an elaborated row, copying counts and dividing totals through NoDivideByZero, and the list
 * returned by the first public method can be passed straight to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    /// <summary>
    ///   Rule to manage fertility analysis for sows.
    /// </summary>
    public static partial class FertilityAnalysisRule
    {
        /// <summary>
        ///   Virtual production unit identifier used to group several production units.
        /// </summary>
        public static readonly Guid GroupingVirtualProductionUnitId = new Guid("FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF");

        /// <summary>
        ///   Virtual batch identifier used to group several batches.
        /// </summary>
        public static readonly Guid GroupingVirtualBatchId = new Guid("FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF");

        /// <summary>
        ///   Calculation of counters for semi elaborated fertility analysis criteria.
        /// </summary>
        /// <param name="semiElaboratedCriteria"> Couters of semi elaborated criteria. </param>
        /// <returns> Calculation of counters to production unit and batch synthesis. </returns>
        /// <exception cref="System.ArgumentNullException"> If semiElaboratedCriteria is null, filter is null, or the period end date is missing. </exception>
        public static List<FertilityAnalysisSemiElaboratedCriterion> SumFertilityAnalysisCriteriaCounters(List<FertilityAnalysisSemiElaboratedCriterion> semiElaboratedCriteria, FilterSowFertilityAnalysis filter)
        {
            // Both arguments are checked first; the period end date is checked later and only when
            // no batch is selected. Input rows are never returned themselves, but Reel rows that
            // pass the filter are changed in place at the farrowing-rate step below.
            if (semiElaboratedCriteria == null)
            {
                throw new ArgumentNullException("semiElaboratedCriteria");
            }

            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // Accumulator keyed by group key: the first row seen for a key becomes a deep copy
            // stored here, and later rows with the same key are added into that copy.
            Dictionary<string, FertilityAnalysisSemiElaboratedCriterion> synthesisFertilityAnalysisCriteriaCounters = new Dictionary<string, FertilityAnalysisSemiElaboratedCriterion>();

            // Selecting a batch, or the last batch, switches to batch grouping: every kept row
            // lands under the single virtual batch key and no period dates are needed.
            bool isGroupingBatch = (filter.IsLastBatchSelected || filter.IsBatchSelected);
            DateTime? startPeriod = null;
            DateTime? endPeriod = null;
            // In period mode the synthesis spans from the start of the first generated interval to
            // the filter's end date, and both dates are stamped on the synthesis rows.
            if (!isGroupingBatch)
            {
                if (!filter.PeriodEndDate.HasValue)
                {
                    throw new ArgumentNullException("PeriodEndDate");
                }

                endPeriod = filter.PeriodEndDate;
                // Only the first interval's start is used, as the earliest date of the whole span;
                // PeriodNumber and PeriodDuration are read with .Value, so the filter has to carry
                // both in period mode.
                List<DateTimeInterval> dateTimeIntervals = CreateDateTimeIntervals(endPeriod.Value, filter.PeriodNumber.Value, filter.PeriodDuration.Value, filter.CustomizedPeriodDuration);
                startPeriod = dateTimeIntervals.First().StartDate;
            }

            // More than one production unit in the filter turns on the extra cross-unit rows built
            // at the end of the loop; one unit or none does not.
            bool isGoupingMultiProductionUnities = filter.ProductionUnitIds.Count > 1;
            foreach (FertilityAnalysisSemiElaboratedCriterion crit in semiElaboratedCriteria)
            {
                // Only Reel rows are summed; rows of any other kind are dropped and do not appear
                // in the result.
                if (crit.CriteriaCountersKind == FertilityAnalysisCriteriaCountersKind.Reel)
                {
                    // In period mode, rows already carrying the virtual grouping unit id are
                    // skipped, so only real unit rows feed the sums; in batch mode every Reel row
                    // is taken.
                    if (isGroupingBatch || !GuidHelper.IsEqual(crit.ProductionUnitId, GroupingVirtualProductionUnitId))
                    {
                        // When the covering count is positive and equals the output pregnant group
                        // count, the covering and farrowing counts are copied into the pair used
                        // for the farrowing rate. Example: 12 coverings with 12 in the output
                        // group copies 12 and the farrowing count; 12 against 10 leaves both rate
                        // counters as they were. This writes to the input row before it is cloned
                        // or summed, so the clone carries the copied values too.
                        if ((crit.CoveringNumber ?? 0) > 0 && ((crit.CoveringNumber ?? 0) - (crit.OutputPregnantGroupNumber ?? 0)) == 0)
                        {
                            crit.CoveringForFarrowingRateNumber = crit.CoveringNumber;
                            crit.FarrowingForFarrowingRateNumber = crit.FarrowingNumber;
                        }

                        // Key for the per-unit synthesis row: the single virtual batch key in
                        // batch mode, otherwise unit id plus Synthese plus the span start, so all
                        // periods of one unit share one row.
                        string key = null;
                        if (isGroupingBatch)
                        {
                            key = GroupingVirtualBatchId.ToString();
                        }
                        else
                        {
                            // The row's ProductionUnitId is read with .Value and so has to be
                            // present; startPeriod is always set in this branch by the period-mode
                            // block above.
                            key = ComputeKey(crit.ProductionUnitId.Value, FertilityAnalysisCriteriaCountersKind.Synthese, startPeriod.Value);
                        }

                        // The first row for a key is deep-copied so sums build up in a new object
                        // rather than in the input row; later rows for the same key are added into
                        // that copy.
                        if (synthesisFertilityAnalysisCriteriaCounters.ContainsKey(key))
                        {
                            SynthesisFertilityAnalysisCriteriaCountersUpdate(crit, synthesisFertilityAnalysisCriteriaCounters[key]);
                        }
                        else
                        {
                            FertilityAnalysisSemiElaboratedCriterion newcrit = CloneableManager.DeepCopy(crit);
                            // In batch mode the copy takes the virtual batch id; in period mode it
                            // keeps the batch id of the first row that created it. Kind and span
                            // dates are overwritten, and the dates stay null in batch mode.
                            newcrit.BatchId = isGroupingBatch ? GroupingVirtualBatchId : newcrit.BatchId;
                            newcrit.CriteriaCountersKind = FertilityAnalysisCriteriaCountersKind.Synthese;
                            newcrit.CoveringStartDate = startPeriod;
                            newcrit.CoveringEndDate = endPeriod;
                            synthesisFertilityAnalysisCriteriaCounters.Add(key, newcrit);
                        }

                        // With several units, the row is also added to two cross-unit rows under
                        // the virtual grouping unit: one per covering start date of the row, kept
                        // as Reel, and one for the whole span, as Synthese.
                        if (isGoupingMultiProductionUnities)
                        {
                            // Keyed on the row's own CoveringStartDate, which has to be set, so
                            // rows of different units for the same period meet. Example: units A
                            // and B, each with a period starting on the same date, give one Reel
                            // row holding A plus B for that date.
                            key = ComputeKey(GroupingVirtualProductionUnitId, FertilityAnalysisCriteriaCountersKind.Reel, crit.CoveringStartDate.Value);
                            if (synthesisFertilityAnalysisCriteriaCounters.ContainsKey(key))
                            {
                                SynthesisFertilityAnalysisCriteriaCountersUpdate(crit, synthesisFertilityAnalysisCriteriaCounters[key]);
                            }
                            else
                            {
                                // The copy keeps the row's dates and batch id and takes only the
                                // virtual unit id, staying Reel so it sits beside the per-period
                                // unit rows.
                                FertilityAnalysisSemiElaboratedCriterion newcrit = CloneableManager.DeepCopy(crit);
                                newcrit.ProductionUnitId = GroupingVirtualProductionUnitId;
                                newcrit.CriteriaCountersKind = FertilityAnalysisCriteriaCountersKind.Reel;
                                synthesisFertilityAnalysisCriteriaCounters.Add(key, newcrit);
                            }

                            // In batch mode startPeriod is null and DateTime.MinValue is used in
                            // the key instead, so all units still meet in one whole-span row.
                            key = ComputeKey(GroupingVirtualProductionUnitId, FertilityAnalysisCriteriaCountersKind.Synthese, startPeriod ?? DateTime.MinValue);
                            if (synthesisFertilityAnalysisCriteriaCounters.ContainsKey(key))
                            {
                                SynthesisFertilityAnalysisCriteriaCountersUpdate(crit, synthesisFertilityAnalysisCriteriaCounters[key]);
                            }
                            else
                            {
                                // Same shape as the per-unit synthesis row but under the virtual
                                // unit; its batch id is the first contributing row's, not the
                                // virtual batch id.
                                FertilityAnalysisSemiElaboratedCriterion newcrit = CloneableManager.DeepCopy(crit);
                                newcrit.ProductionUnitId = GroupingVirtualProductionUnitId;
                                newcrit.CriteriaCountersKind = FertilityAnalysisCriteriaCountersKind.Synthese;
                                newcrit.CoveringStartDate = startPeriod;
                                newcrit.CoveringEndDate = endPeriod;
                                synthesisFertilityAnalysisCriteriaCounters.Add(key, newcrit);
                            }
                        }
                    }
                }
            }

            // Holds the per-unit synthesis rows, plus cross-unit Reel and Synthese rows when
            // several units were selected; an input with no Reel rows gives an empty list.
            return synthesisFertilityAnalysisCriteriaCounters.Values.ToList();
        }

        /// <summary>
        ///   Update the semi elaborated criteria counters for fertility analysis criteria.
        /// </summary>
        /// <param name="semiElaboratedCriteriaCounters"> The semi elaborated fertility analysis criteria counters to synthesis. </param>
        /// <param name="semiElaboratedCriteriaToUpdate"> The semi elaborated fertility analysis criteria counters updated. </param>
        private static void SynthesisFertilityAnalysisCriteriaCountersUpdate(FertilityAnalysisSemiElaboratedCriterion semiElaboratedCriteriaCounters, FertilityAnalysisSemiElaboratedCriterion semiElaboratedCriteriaToUpdate)
        {
            // Adds the counters of the first argument into the second, which is changed in place.
            // Counters come in groups, each led by one counter: a group is added only when the
            // source's lead counter has a value, and its other members are then added with missing
            // values taken as zero. A null target counter starts from zero, so null plus 7 gives
            // 7. Example: a source with CoveringNumber null adds none of Covering1Number to
            // Covering3Number, even if those are set.
            if (semiElaboratedCriteriaCounters.IntervalWeaningFirstCoveringNumber.HasValue)
            {
                semiElaboratedCriteriaToUpdate.IntervalWeaningFirstCoveringDaysSum = (semiElaboratedCriteriaToUpdate.IntervalWeaningFirstCoveringDaysSum ?? 0) + (semiElaboratedCriteriaCounters.IntervalWeaningFirstCoveringDaysSum ?? 0);
                semiElaboratedCriteriaToUpdate.IntervalWeaningFirstCoveringNumber = (semiElaboratedCriteriaToUpdate.IntervalWeaningFirstCoveringNumber ?? 0) + semiElaboratedCriteriaCounters.IntervalWeaningFirstCoveringNumber.Value;
            }
            if (semiElaboratedCriteriaCounters.CoveringNumber.HasValue)
            {
                semiElaboratedCriteriaToUpdate.CoveringNumber = (semiElaboratedCriteriaToUpdate.CoveringNumber ?? 0) + semiElaboratedCriteriaCounters.CoveringNumber.Value;
                semiElaboratedCriteriaToUpdate.Covering1Number = (semiElaboratedCriteriaToUpdate.Covering1Number ?? 0) + (semiElaboratedCriteriaCounters.Covering1Number ?? 0);
                semiElaboratedCriteriaToUpdate.Covering2Number = (semiElaboratedCriteriaToUpdate.Covering2Number ?? 0) + (semiElaboratedCriteriaCounters.Covering2Number ?? 0);
                semiElaboratedCriteriaToUpdate.Covering3Number = (semiElaboratedCriteriaToUpdate.Covering3Number ?? 0) + (semiElaboratedCriteriaCounters.Covering3Number ?? 0);
            }

            // The output pregnant group count stands alone, as do the qualified and fertilizing
            // counters below: each is added only when the source has it.
            if (semiElaboratedCriteriaCounters.OutputPregnantGroupNumber.HasValue)
            {
                semiElaboratedCriteriaToUpdate.OutputPregnantGroupNumber = (semiElaboratedCriteriaToUpdate.OutputPregnantGroupNumber ?? 0) + semiElaboratedCriteriaCounters.OutputPregnantGroupNumber.Value;
            }

            if (semiElaboratedCriteriaCounters.QualifiedCoveringNumber.HasValue)
            {
                semiElaboratedCriteriaToUpdate.QualifiedCoveringNumber = (semiElaboratedCriteriaToUpdate.QualifiedCoveringNumber ?? 0) + semiElaboratedCriteriaCounters.QualifiedCoveringNumber.Value;
            }
            if (semiElaboratedCriteriaCounters.QualifiedCovering1Number.HasValue)
            {
                semiElaboratedCriteriaToUpdate.QualifiedCovering1Number = (semiElaboratedCriteriaToUpdate.QualifiedCovering1Number ?? 0) + semiElaboratedCriteriaCounters.QualifiedCovering1Number.Value;
            }
            if (semiElaboratedCriteriaCounters.QualifiedCovering2Number.HasValue)
            {
                semiElaboratedCriteriaToUpdate.QualifiedCovering2Number = (semiElaboratedCriteriaToUpdate.QualifiedCovering2Number ?? 0) + semiElaboratedCriteriaCounters.QualifiedCovering2Number.Value;
            }

            if (semiElaboratedCriteriaCounters.QualifiedCovering3Number.HasValue)
            {
                semiElaboratedCriteriaToUpdate.QualifiedCovering3Number = (semiElaboratedCriteriaToUpdate.QualifiedCovering3Number ?? 0) + semiElaboratedCriteriaCounters.QualifiedCovering3Number.Value;
            }

            // The farrowing-rate pair is summed apart from CoveringNumber and FarrowingNumber, so
            // the rate keeps its own numerator and divisor across rows.
            if (semiElaboratedCriteriaCounters.CoveringForFarrowingRateNumber.HasValue)
            {
                semiElaboratedCriteriaToUpdate.CoveringForFarrowingRateNumber = (semiElaboratedCriteriaToUpdate.CoveringForFarrowingRateNumber ?? 0) + semiElaboratedCriteriaCounters.CoveringForFarrowingRateNumber.Value;
            }

            if (semiElaboratedCriteriaCounters.FertilizingCoveringNumber.HasValue)
            {
                semiElaboratedCriteriaToUpdate.FertilizingCoveringNumber = (semiElaboratedCriteriaToUpdate.FertilizingCoveringNumber ?? 0) + semiElaboratedCriteriaCounters.FertilizingCoveringNumber.Value;
            }

            if (semiElaboratedCriteriaCounters.FertilizingCovering1Number.HasValue)
            {
                semiElaboratedCriteriaToUpdate.FertilizingCovering1Number = (semiElaboratedCriteriaToUpdate.FertilizingCovering1Number ?? 0) + semiElaboratedCriteriaCounters.FertilizingCovering1Number.Value;
            }
            if (semiElaboratedCriteriaCounters.FertilizingCovering2Number.HasValue)
            {
                semiElaboratedCriteriaToUpdate.FertilizingCovering2Number = (semiElaboratedCriteriaToUpdate.FertilizingCovering2Number ?? 0) + semiElaboratedCriteriaCounters.FertilizingCovering2Number.Value;
            }
            if (semiElaboratedCriteriaCounters.FertilizingCovering3Number.HasValue)
            {
                semiElaboratedCriteriaToUpdate.FertilizingCovering3Number = (semiElaboratedCriteriaToUpdate.FertilizingCovering3Number ?? 0) + semiElaboratedCriteriaCounters.FertilizingCovering3Number.Value;
            }

            // PregnantReformedNumber, AbortionNumber and FarrowingNumber follow
            // PositiveUltrasonographyNumber; FarrowingNumber is summed only here, so a source
            // without that lead value adds no farrowings.
            if (semiElaboratedCriteriaCounters.PositiveUltrasonographyNumber.HasValue)
            {
                semiElaboratedCriteriaToUpdate.PositiveUltrasonographyNumber = (semiElaboratedCriteriaToUpdate.PositiveUltrasonographyNumber ?? 0) + semiElaboratedCriteriaCounters.PositiveUltrasonographyNumber.Value;
                semiElaboratedCriteriaToUpdate.PregnantReformedNumber = (semiElaboratedCriteriaToUpdate.PregnantReformedNumber ?? 0) + (semiElaboratedCriteriaCounters.PregnantReformedNumber ?? 0);
                semiElaboratedCriteriaToUpdate.AbortionNumber = (semiElaboratedCriteriaToUpdate.AbortionNumber ?? 0) + (semiElaboratedCriteriaCounters.AbortionNumber ?? 0);
                semiElaboratedCriteriaToUpdate.FarrowingNumber = (semiElaboratedCriteriaToUpdate.FarrowingNumber ?? 0) + (semiElaboratedCriteriaCounters.FarrowingNumber ?? 0);
            }

            if (semiElaboratedCriteriaCounters.FarrowingForFarrowingRateNumber.HasValue)
            {
                semiElaboratedCriteriaToUpdate.FarrowingForFarrowingRateNumber = (semiElaboratedCriteriaToUpdate.FarrowingForFarrowingRateNumber ?? 0) + semiElaboratedCriteriaCounters.FarrowingForFarrowingRateNumber.Value;
            }

            // Litter counters follow LiveBornNumber; inside, mummified counts need their own lead
            // value, and weaning counters need WeaningNumber, so a source with live births but no
            // weaning value adds no weaning counters.
            if (semiElaboratedCriteriaCounters.LiveBornNumber.HasValue)
            {
                semiElaboratedCriteriaToUpdate.LiveBornNumber = (semiElaboratedCriteriaToUpdate.LiveBornNumber ?? 0) + semiElaboratedCriteriaCounters.LiveBornNumber.Value;
                semiElaboratedCriteriaToUpdate.StillBornNumber = (semiElaboratedCriteriaToUpdate.StillBornNumber ?? 0) + (semiElaboratedCriteriaCounters.StillBornNumber ?? 0);

                if (semiElaboratedCriteriaCounters.FarrowingWithMummifiedNumber.HasValue)
                {
                    semiElaboratedCriteriaToUpdate.FarrowingWithMummifiedNumber = (semiElaboratedCriteriaToUpdate.FarrowingWithMummifiedNumber ?? 0) + semiElaboratedCriteriaCounters.FarrowingWithMummifiedNumber.Value;
                    semiElaboratedCriteriaToUpdate.MummifiedNumber = (semiElaboratedCriteriaToUpdate.MummifiedNumber ?? 0) + (semiElaboratedCriteriaCounters.MummifiedNumber ?? 0);
                }

                semiElaboratedCriteriaToUpdate.AdoptedNumber = (semiElaboratedCriteriaToUpdate.AdoptedNumber ?? 0) + (semiElaboratedCriteriaCounters.AdoptedNumber ?? 0);
                semiElaboratedCriteriaToUpdate.RemovedNumber = (semiElaboratedCriteriaToUpdate.RemovedNumber ?? 0) + (semiElaboratedCriteriaCounters.RemovedNumber ?? 0);
                if (semiElaboratedCriteriaCounters.WeaningNumber.HasValue)
                {
                    semiElaboratedCriteriaToUpdate.WeaningNumber = (semiElaboratedCriteriaToUpdate.WeaningNumber ?? 0) + semiElaboratedCriteriaCounters.WeaningNumber.Value;
                    semiElaboratedCriteriaToUpdate.WeaningLiveBornNumber = (semiElaboratedCriteriaToUpdate.WeaningLiveBornNumber ?? 0) + (semiElaboratedCriteriaCounters.WeaningLiveBornNumber ?? 0);
                    semiElaboratedCriteriaToUpdate.WeaningStillBornNumber = (semiElaboratedCriteriaToUpdate.WeaningStillBornNumber ?? 0) + (semiElaboratedCriteriaCounters.WeaningStillBornNumber ?? 0);
                    semiElaboratedCriteriaToUpdate.WeaningAdoptedNumber = (semiElaboratedCriteriaToUpdate.WeaningAdoptedNumber ?? 0) + (semiElaboratedCriteriaCounters.WeaningAdoptedNumber ?? 0);
                    semiElaboratedCriteriaToUpdate.WeaningRemovedNumber = (semiElaboratedCriteriaToUpdate.WeaningRemovedNumber ?? 0) + (semiElaboratedCriteriaCounters.WeaningRemovedNumber ?? 0);
                    semiElaboratedCriteriaToUpdate.WeaningWeanedByNumber = (semiElaboratedCriteriaToUpdate.WeaningWeanedByNumber ?? 0) + (semiElaboratedCriteriaCounters.WeaningWeanedByNumber ?? 0);
                }
            }

            // These counters follow SowConsideredPregnantNumber; a source without it adds none of
            // them even if they are set.
            if (semiElaboratedCriteriaCounters.SowConsideredPregnantNumber.HasValue)
            {
                semiElaboratedCriteriaToUpdate.SowConsideredPregnantNumber = (semiElaboratedCriteriaToUpdate.SowConsideredPregnantNumber ?? 0) + semiElaboratedCriteriaCounters.SowConsideredPregnantNumber.Value;
                semiElaboratedCriteriaToUpdate.NotFertilizingCoveringNumber = (semiElaboratedCriteriaToUpdate.NotFertilizingCoveringNumber ?? 0) + (semiElaboratedCriteriaCounters.NotFertilizingCoveringNumber ?? 0);
                semiElaboratedCriteriaToUpdate.EmptyReformedNumber = (semiElaboratedCriteriaToUpdate.EmptyReformedNumber ?? 0) + (semiElaboratedCriteriaCounters.EmptyReformedNumber ?? 0);
                semiElaboratedCriteriaToUpdate.CoveringOnCovering21Number = (semiElaboratedCriteriaToUpdate.CoveringOnCovering21Number ?? 0) + (semiElaboratedCriteriaCounters.CoveringOnCovering21Number ?? 0);
                semiElaboratedCriteriaToUpdate.CoveringOnCovering42Number = (semiElaboratedCriteriaToUpdate.CoveringOnCovering42Number ?? 0) + (semiElaboratedCriteriaCounters.CoveringOnCovering42Number ?? 0);
                semiElaboratedCriteriaToUpdate.CoveringOnCoveringXNumber = (semiElaboratedCriteriaToUpdate.CoveringOnCoveringXNumber ?? 0) + (semiElaboratedCriteriaCounters.CoveringOnCoveringXNumber ?? 0);
                semiElaboratedCriteriaToUpdate.OtherEmptyReasonNumber = (semiElaboratedCriteriaToUpdate.OtherEmptyReasonNumber ?? 0) + (semiElaboratedCriteriaCounters.OtherEmptyReasonNumber ?? 0);
            }

            // NotQualifiedCoveringNumber and ReformedWithUnknownStatusNumber are added only when
            // the source has SowNotConsideredPregnantNumber.
            if (semiElaboratedCriteriaCounters.SowNotConsideredPregnantNumber.HasValue)
            {
                semiElaboratedCriteriaToUpdate.NotQualifiedCoveringNumber = (semiElaboratedCriteriaToUpdate.NotQualifiedCoveringNumber ?? 0) + (semiElaboratedCriteriaCounters.NotQualifiedCoveringNumber ?? 0);
                semiElaboratedCriteriaToUpdate.SowNotConsideredPregnantNumber = (semiElaboratedCriteriaToUpdate.SowNotConsideredPregnantNumber ?? 0) + semiElaboratedCriteriaCounters.SowNotConsideredPregnantNumber.Value;
                semiElaboratedCriteriaToUpdate.ReformedWithUnknownStatusNumber = (semiElaboratedCriteriaToUpdate.ReformedWithUnknownStatusNumber ?? 0) + (semiElaboratedCriteriaCounters.ReformedWithUnknownStatusNumber ?? 0);
            }
        }

        /// <summary>
        ///   Calculation of elaborated fertility analysis criteria.
        /// </summary>
        /// <param name="semiElaboratedCriteria"> The semi elaborated  fertility aanlysis counters to calculation elaborated criteria. </param>
        /// <returns> The list of elaborated fertility analysis criteria. </returns>
        /// <exception cref="System.ArgumentNullException"> If semiElaboratedCriteria is null. </exception>
        public static List<FertilityAnalysisElaboratedCriterion> CalculationFertilityAnalysisCriteria(List<FertilityAnalysisSemiElaboratedCriterion> semiElaboratedCriteria)
        {
            // Builds one elaborated row per input row, in input order, reading the input rows
            // without changing them. Counts are copied as they are; each rate or average is set
            // only when its divisor is above zero and is otherwise left unset. An empty list gives
            // an empty list.
            if (semiElaboratedCriteria == null)
            {
                throw new ArgumentNullException("semiElaboratedCriteria");
            }

            List<FertilityAnalysisElaboratedCriterion> elaboratedCriteria = new List<FertilityAnalysisElaboratedCriterion>();
            foreach (FertilityAnalysisSemiElaboratedCriterion semiCrit in semiElaboratedCriteria)
            {
                FertilityAnalysisElaboratedCriterion elabCrit = new FertilityAnalysisElaboratedCriterion();
                #region General fields
                elabCrit.ProductionUnitId = semiCrit.ProductionUnitId;
                elabCrit.CriteriaCountersKind = semiCrit.CriteriaCountersKind;
                elabCrit.BatchId = semiCrit.BatchId;
                elabCrit.CoveringStartDate = semiCrit.CoveringStartDate;
                elabCrit.CoveringEndDate = semiCrit.CoveringEndDate;
                if ((semiCrit.IntervalWeaningFirstCoveringNumber ?? 0) > 0)
                {
                    // Average interval in days: days sum over the number of intervals. Example:
                    // 150 days over 25 intervals gives 6.
                    elabCrit.IntervalWeaningFirstCovering = (decimal)(semiCrit.IntervalWeaningFirstCoveringDaysSum.Value) / NoDivideByZero(semiCrit.IntervalWeaningFirstCoveringNumber);
                }

                elabCrit.CoveringNumber = semiCrit.CoveringNumber;
                elabCrit.Covering1Number = semiCrit.Covering1Number;
                elabCrit.Covering2Number = semiCrit.Covering2Number;
                elabCrit.Covering3Number = semiCrit.Covering3Number;
                #endregion General fields

                #region Fertility fields
                elabCrit.FertilizingCoveringNumber = semiCrit.FertilizingCoveringNumber;
                elabCrit.PositiveUltrasonographyNumber = semiCrit.PositiveUltrasonographyNumber;
                elabCrit.PregnantReformedNumber = semiCrit.PregnantReformedNumber;
                elabCrit.AbortionNumber = semiCrit.AbortionNumber;
                elabCrit.FarrowingNumber = semiCrit.FarrowingNumber;
                elabCrit.SowConsideredPregnantNumber = semiCrit.SowConsideredPregnantNumber;
                elabCrit.NotFertilizingCoveringNumber = semiCrit.NotFertilizingCoveringNumber;
                elabCrit.EmptyReformedNumber = semiCrit.EmptyReformedNumber;
                elabCrit.CoveringOnCovering21Number = semiCrit.CoveringOnCovering21Number;
                elabCrit.CoveringOnCovering42Number = semiCrit.CoveringOnCovering42Number;
                elabCrit.CoveringOnCoveringXNumber = semiCrit.CoveringOnCoveringXNumber;
                elabCrit.OtherEmptyReasonNumber = semiCrit.OtherEmptyReasonNumber;
                elabCrit.NotQualifiedCoveringNumber = semiCrit.NotQualifiedCoveringNumber;
                elabCrit.SowNotConsideredPregnantNumber = semiCrit.SowNotConsideredPregnantNumber;
                elabCrit.ReformedWithUnknownStatusNumber = semiCrit.ReformedWithUnknownStatusNumber;

                // Fertilizing rates are percentages over qualified coverings, overall and then for
                // Covering1 to Covering3. Example: 45 fertilizing of 50 qualified gives 90.
                if ((semiCrit.QualifiedCoveringNumber ?? 0) > 0)
                {
                    elabCrit.FertilizingCoveringRate = ((decimal)semiCrit.FertilizingCoveringNumber.Value / NoDivideByZero(semiCrit.QualifiedCoveringNumber)) * 100;
                }

                if ((semiCrit.QualifiedCovering1Number ?? 0) > 0)
                {
                    elabCrit.FertilizingCovering1Rate = ((decimal)semiCrit.FertilizingCovering1Number.Value / NoDivideByZero(semiCrit.QualifiedCovering1Number)) * 100;
                }

                if ((semiCrit.QualifiedCovering2Number ?? 0) > 0)
                {
                    elabCrit.FertilizingCovering2Rate = ((decimal)semiCrit.FertilizingCovering2Number.Value / NoDivideByZero(semiCrit.QualifiedCovering2Number)) * 100;
                }

                if ((semiCrit.QualifiedCovering3Number ?? 0) > 0)
                {
                    elabCrit.FertilizingCovering3Rate = ((decimal)semiCrit.FertilizingCovering3Number.Value / NoDivideByZero(semiCrit.QualifiedCovering3Number)) * 100;
                }

                if ((semiCrit.CoveringForFarrowingRateNumber ?? 0) > 0)
                {
                    // Uses the pair filled when coverings equal the output group count. Example:
                    // 20 farrowings for 24 coverings gives about 83.33, kept as an unrounded
                    // decimal.
                    elabCrit.FarrowingRate = ((decimal)semiCrit.FarrowingForFarrowingRateNumber.Value / NoDivideByZero(semiCrit.CoveringForFarrowingRateNumber)) * 100;
                }

                if ((semiCrit.FarrowingNumber ?? 0) > 0)
                {
                    // Per-farrowing averages, where total born is live plus still born. Example:
                    // 120 live and 8 still born over 10 farrowings give 12.8 total, 0.8 still and
                    // 12 live.
                    elabCrit.TotalBornByParity = (decimal)((semiCrit.LiveBornNumber ?? 0) + (semiCrit.StillBornNumber ?? 0)) / NoDivideByZero(semiCrit.FarrowingNumber);
                    elabCrit.StillBornByParity = (decimal)(semiCrit.StillBornNumber ?? 0) / NoDivideByZero(semiCrit.FarrowingNumber);
                    elabCrit.LiveBornByParity = (decimal)(semiCrit.LiveBornNumber ?? 0) / NoDivideByZero(semiCrit.FarrowingNumber);
                }

                if ((semiCrit.LiveBornNumber ?? 0) + (semiCrit.StillBornNumber ?? 0) > 0)
                {
                    // Share of still born in total born as a percentage. Example: 8 still born of
                    // 128 total gives 6.25.
                    elabCrit.StillBornOnTotalBornRate = ((decimal)(semiCrit.StillBornNumber ?? 0) / NoDivideByZero((semiCrit.LiveBornNumber ?? 0) + (semiCrit.StillBornNumber ?? 0))) * 100;
                }

                elabCrit.FarrowingWithMummifiedNumber = semiCrit.FarrowingWithMummifiedNumber;
                if ((semiCrit.FarrowingWithMummifiedNumber ?? 0) > 0)
                {
                    // Averaged over farrowings that had mummified piglets, not over all
                    // farrowings. Example: 9 mummified in 3 such farrowings gives 3.
                    elabCrit.MummifiedByParity = (decimal)(semiCrit.MummifiedNumber ?? 0) / NoDivideByZero(semiCrit.FarrowingWithMummifiedNumber);
                }

                elabCrit.AdoptedNumber = semiCrit.AdoptedNumber;
                elabCrit.RemovedNumber = semiCrit.RemovedNumber;

                elabCrit.WeaningNumber = semiCrit.WeaningNumber;
                if ((semiCrit.WeaningNumber ?? 0) > 0)
                {
                    // Weaned count per weaning. Example: 110 weaned over 10 weanings gives 11.
                    elabCrit.WeanedByByParity = (decimal)(semiCrit.WeaningWeanedByNumber ?? 0) / NoDivideByZero(semiCrit.WeaningNumber);
                }
                // The base is live born plus adopted minus removed; the loss is the base minus
                // weaned, as a percentage of the base. Example: 100 + 5 − 3 = 102, with 90 weaned,
                // gives 12 / 102 × 100, about 11.76.
                if ((semiCrit.WeaningLiveBornNumber ?? 0) + (semiCrit.WeaningAdoptedNumber ?? 0) - (semiCrit.WeaningRemovedNumber ?? 0) > 0)
                {
                    elabCrit.LossRateOnLiveBorn = ((decimal)((semiCrit.WeaningLiveBornNumber ?? 0) + (semiCrit.WeaningAdoptedNumber ?? 0) - (semiCrit.WeaningRemovedNumber ?? 0) - (semiCrit.WeaningWeanedByNumber ?? 0)) / NoDivideByZero((semiCrit.WeaningLiveBornNumber ?? 0) + (semiCrit.WeaningAdoptedNumber ?? 0) - (semiCrit.WeaningRemovedNumber ?? 0))) * 100;
                }

                // Same loss, but the base also counts still born. Example: 100 live + 6 still + 5
                // adopted − 3 removed = 108, with 90 weaned, gives 18 / 108 × 100, about 16.67.
                if ((semiCrit.WeaningLiveBornNumber ?? 0) + (semiCrit.WeaningStillBornNumber ?? 0) + (semiCrit.WeaningAdoptedNumber ?? 0) - (semiCrit.WeaningRemovedNumber ?? 0) > 0)
                {
                    elabCrit.LossRateOnTotalBorn = ((decimal)((semiCrit.WeaningLiveBornNumber ?? 0) + (semiCrit.WeaningStillBornNumber ?? 0) + (semiCrit.WeaningAdoptedNumber ?? 0) - (semiCrit.WeaningRemovedNumber ?? 0) - (semiCrit.WeaningWeanedByNumber ?? 0)) / NoDivideByZero((semiCrit.WeaningLiveBornNumber ?? 0) + (semiCrit.WeaningStillBornNumber ?? 0) + (semiCrit.WeaningAdoptedNumber ?? 0) - (semiCrit.WeaningRemovedNumber ?? 0))) * 100;
                }

                #endregion Fertility fields

                elaboratedCriteria.Add(elabCrit);
            }

            return elaboratedCriteria;
        }

        /// <summary>
        /// Turns a divisor into a decimal and uses 1 for null or zero, so the division cannot
        /// throw: 4 gives 4, and null or 0 gives 1. Each call in this class follows a check that
        /// the divisor is above zero.
        /// </summary>
        private static decimal NoDivideByZero(int? factor)
        {
            return (factor ?? 0) == 0 ? 1 : factor.Value;
        }
    }
}
