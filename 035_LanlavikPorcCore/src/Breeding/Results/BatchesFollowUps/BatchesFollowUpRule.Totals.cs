/*
 * Folds a list of per-batch semi-elaborated criteria into one running total and passes that total
 * to CalculationBatchResults to get a single BatchResultCriteria for the whole set. Each input
 * adds its nullable counts and sums into one shared accumulator object. It then adds to several
 * GroupWith counters only when the batch passes a completeness test on its coverings, farrowings
 * or weanings. Each gated group keeps a batch count next to sums drawn from those same batches, so
 * the count and the sums describe the same subset. The result is recomputed from the accumulator
 * after every input, and the last computation is the one returned.
 */
#region imports

using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Common;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{
    /// <summary>
    /// Règles dédiées aux résultats du suivi des bandes
    /// </summary>
    public static partial class BatchesFollowUpRule
    {
        #region Totaux

        /// <summary>
        /// ComputeTotalAverageBatchesFollowUp
        /// </summary>
        public static BatchResultCriteria ComputeTotalAverageBatchesFollowUp(DateTime today, List<BatchResultSemiElaboratedCriterion> semiElaboratedCriteria)
        {
            // A null list is rejected at once with ArgumentNullException, so the emptiness check
            // further down only ever sees a real list.
            if (semiElaboratedCriteria == null)
            {
                throw new ArgumentNullException("semiElaboratedCriteria");
            }

            // Default result: when there is nothing to total, the caller gets this freshly
            // constructed BatchResultCriteria rather than null.
            BatchResultCriteria toReturn = new BatchResultCriteria();

            // When IsNullOrEmpty reports the list as empty, the loop and every
            // CalculationBatchResults call are skipped and the default object above is returned.
            if (!semiElaboratedCriteria.IsNullOrEmpty())
            {
                // One accumulator is shared by all iterations. Every field starts unset, which
                // matters because the plain totals below stay null until some input supplies a
                // value.
                BatchResultSemiElaboratedCriterion tmpSemiElaboratedCriterion = new BatchResultSemiElaboratedCriterion();
                // The order of the inputs does not change any sum, but it does decide which
                // ProductionUnitId ends up on the accumulator.
                foreach (BatchResultSemiElaboratedCriterion semiElaboratedCriterion in semiElaboratedCriteria)
                {
                    // Overwritten on every pass, so the accumulator carries the ProductionUnitId
                    // of the last element in the list, not a combination of them.
                    tmpSemiElaboratedCriterion.ProductionUnitId = semiElaboratedCriterion.ProductionUnitId;
                    // This pattern repeats for every plain total down to
                    // ReformedFemalesOnWeaningNumber. A null input is skipped; otherwise it is
                    // added to the accumulator's current value, read with GetValueOrDefault, so an
                    // unset total counts as zero. Example: inputs 3, null, 5 give 3, 3, 8, and if
                    // every input is null the total stays null instead of becoming 0.
                    if (semiElaboratedCriterion.CoveringNumber != null) tmpSemiElaboratedCriterion.CoveringNumber = tmpSemiElaboratedCriterion.CoveringNumber.GetValueOrDefault() + semiElaboratedCriterion.CoveringNumber;
                    if (semiElaboratedCriterion.CoveringGiltNumber != null) tmpSemiElaboratedCriterion.CoveringGiltNumber = tmpSemiElaboratedCriterion.CoveringGiltNumber.GetValueOrDefault() + semiElaboratedCriterion.CoveringGiltNumber;
                    // Sums such as this age total are added, not averaged. The accumulator holds
                    // raw sums next to counts such as CoveringGiltNumber, and no division happens
                    // anywhere in this method.
                    if (semiElaboratedCriterion.CoveringGiltAgeSum != null) tmpSemiElaboratedCriterion.CoveringGiltAgeSum = tmpSemiElaboratedCriterion.CoveringGiltAgeSum.GetValueOrDefault() + semiElaboratedCriterion.CoveringGiltAgeSum;
                    if (semiElaboratedCriterion.FirstCoveringNumber != null) tmpSemiElaboratedCriterion.FirstCoveringNumber = tmpSemiElaboratedCriterion.FirstCoveringNumber.GetValueOrDefault() + semiElaboratedCriterion.FirstCoveringNumber;
                    if (semiElaboratedCriterion.QualifiedCoveringNumber != null) tmpSemiElaboratedCriterion.QualifiedCoveringNumber = tmpSemiElaboratedCriterion.QualifiedCoveringNumber.GetValueOrDefault() + semiElaboratedCriterion.QualifiedCoveringNumber;
                    if (semiElaboratedCriterion.FertilizingCoveringNumber != null) tmpSemiElaboratedCriterion.FertilizingCoveringNumber = tmpSemiElaboratedCriterion.FertilizingCoveringNumber.GetValueOrDefault() + semiElaboratedCriterion.FertilizingCoveringNumber;
                    if (semiElaboratedCriterion.UnreformedFertilizingCoveringNumber != null) tmpSemiElaboratedCriterion.UnreformedFertilizingCoveringNumber = tmpSemiElaboratedCriterion.UnreformedFertilizingCoveringNumber.GetValueOrDefault() + semiElaboratedCriterion.UnreformedFertilizingCoveringNumber;
                    if (semiElaboratedCriterion.CoveringOnCoveringNumber != null) tmpSemiElaboratedCriterion.CoveringOnCoveringNumber = tmpSemiElaboratedCriterion.CoveringOnCoveringNumber.GetValueOrDefault() + semiElaboratedCriterion.CoveringOnCoveringNumber;
                    // Like every plain total, this one includes all batches regardless of the
                    // completeness tests applied further down; those tests only affect the
                    // GroupWith fields.
                    if (semiElaboratedCriterion.HeatNumber != null) tmpSemiElaboratedCriterion.HeatNumber = tmpSemiElaboratedCriterion.HeatNumber.GetValueOrDefault() + semiElaboratedCriterion.HeatNumber;
                    if (semiElaboratedCriterion.AbortionNumber != null) tmpSemiElaboratedCriterion.AbortionNumber = tmpSemiElaboratedCriterion.AbortionNumber.GetValueOrDefault() + semiElaboratedCriterion.AbortionNumber;
                    if (semiElaboratedCriterion.EmptyReformedFemaleNumber != null) tmpSemiElaboratedCriterion.EmptyReformedFemaleNumber = tmpSemiElaboratedCriterion.EmptyReformedFemaleNumber.GetValueOrDefault() + semiElaboratedCriterion.EmptyReformedFemaleNumber;
                    if (semiElaboratedCriterion.ReformedOtherFemaleNumber != null) tmpSemiElaboratedCriterion.ReformedOtherFemaleNumber = tmpSemiElaboratedCriterion.ReformedOtherFemaleNumber.GetValueOrDefault() + semiElaboratedCriterion.ReformedOtherFemaleNumber;
                    if (semiElaboratedCriterion.EmptyUltrasonographyNumber != null) tmpSemiElaboratedCriterion.EmptyUltrasonographyNumber = tmpSemiElaboratedCriterion.EmptyUltrasonographyNumber.GetValueOrDefault() + semiElaboratedCriterion.EmptyUltrasonographyNumber;
                    if (semiElaboratedCriterion.FarrowingNumber != null) tmpSemiElaboratedCriterion.FarrowingNumber = tmpSemiElaboratedCriterion.FarrowingNumber.GetValueOrDefault() + semiElaboratedCriterion.FarrowingNumber;
                    if (semiElaboratedCriterion.LivebornNumber != null) tmpSemiElaboratedCriterion.LivebornNumber = tmpSemiElaboratedCriterion.LivebornNumber.GetValueOrDefault() + semiElaboratedCriterion.LivebornNumber;
                    // The weight sum is totalled beside LivebornNumber; both only take values from
                    // inputs where they are present, so each may have been fed by a different set
                    // of batches.
                    if (semiElaboratedCriterion.LivebornWeightSum != null) tmpSemiElaboratedCriterion.LivebornWeightSum = tmpSemiElaboratedCriterion.LivebornWeightSum.GetValueOrDefault() + semiElaboratedCriterion.LivebornWeightSum;
                    if (semiElaboratedCriterion.FarrowingWithMaleLivebornNumber != null) tmpSemiElaboratedCriterion.FarrowingWithMaleLivebornNumber = tmpSemiElaboratedCriterion.FarrowingWithMaleLivebornNumber.GetValueOrDefault() + semiElaboratedCriterion.FarrowingWithMaleLivebornNumber;
                    // Male and female liveborn totals here take any batch that reports them. The
                    // sex-known group below is stricter: it is nested in the known-farrowing group
                    // and keyed on the male figure alone.
                    if (semiElaboratedCriterion.MaleLivebornNumber != null) tmpSemiElaboratedCriterion.MaleLivebornNumber = tmpSemiElaboratedCriterion.MaleLivebornNumber.GetValueOrDefault() + semiElaboratedCriterion.MaleLivebornNumber;
                    if (semiElaboratedCriterion.FemaleLivebornNumber != null) tmpSemiElaboratedCriterion.FemaleLivebornNumber = tmpSemiElaboratedCriterion.FemaleLivebornNumber.GetValueOrDefault() + semiElaboratedCriterion.FemaleLivebornNumber;
                    if (semiElaboratedCriterion.StillbornNumber != null) tmpSemiElaboratedCriterion.StillbornNumber = tmpSemiElaboratedCriterion.StillbornNumber.GetValueOrDefault() + semiElaboratedCriterion.StillbornNumber;
                    if (semiElaboratedCriterion.FarrowingWithMummifiedNumber != null) tmpSemiElaboratedCriterion.FarrowingWithMummifiedNumber = tmpSemiElaboratedCriterion.FarrowingWithMummifiedNumber.GetValueOrDefault() + semiElaboratedCriterion.FarrowingWithMummifiedNumber;
                    if (semiElaboratedCriterion.MummifiedNumber != null) tmpSemiElaboratedCriterion.MummifiedNumber = tmpSemiElaboratedCriterion.MummifiedNumber.GetValueOrDefault() + semiElaboratedCriterion.MummifiedNumber;
                    if (semiElaboratedCriterion.AdoptedNumber != null) tmpSemiElaboratedCriterion.AdoptedNumber = tmpSemiElaboratedCriterion.AdoptedNumber.GetValueOrDefault() + semiElaboratedCriterion.AdoptedNumber;
                    if (semiElaboratedCriterion.RemovedNumber != null) tmpSemiElaboratedCriterion.RemovedNumber = tmpSemiElaboratedCriterion.RemovedNumber.GetValueOrDefault() + semiElaboratedCriterion.RemovedNumber;
                    // Kept figures are totalled for every batch here; the known-kept sub-group
                    // below counts only batches that also pass the known-farrowing test.
                    if (semiElaboratedCriterion.FarrowingWithKeptNumber != null) tmpSemiElaboratedCriterion.FarrowingWithKeptNumber = tmpSemiElaboratedCriterion.FarrowingWithKeptNumber.GetValueOrDefault() + semiElaboratedCriterion.FarrowingWithKeptNumber;
                    if (semiElaboratedCriterion.PotentialKeptNumber != null) tmpSemiElaboratedCriterion.PotentialKeptNumber = tmpSemiElaboratedCriterion.PotentialKeptNumber.GetValueOrDefault() + semiElaboratedCriterion.PotentialKeptNumber;
                    if (semiElaboratedCriterion.KeptNumber != null) tmpSemiElaboratedCriterion.KeptNumber = tmpSemiElaboratedCriterion.KeptNumber.GetValueOrDefault() + semiElaboratedCriterion.KeptNumber;
                    if (semiElaboratedCriterion.FarrowingFirstParityNumber != null) tmpSemiElaboratedCriterion.FarrowingFirstParityNumber = tmpSemiElaboratedCriterion.FarrowingFirstParityNumber.GetValueOrDefault() + semiElaboratedCriterion.FarrowingFirstParityNumber;
                    if (semiElaboratedCriterion.FarrowingFirstParityAgeSum != null) tmpSemiElaboratedCriterion.FarrowingFirstParityAgeSum = tmpSemiElaboratedCriterion.FarrowingFirstParityAgeSum.GetValueOrDefault() + semiElaboratedCriterion.FarrowingFirstParityAgeSum;
                    if (semiElaboratedCriterion.LivebornFirstParityNumber != null) tmpSemiElaboratedCriterion.LivebornFirstParityNumber = tmpSemiElaboratedCriterion.LivebornFirstParityNumber.GetValueOrDefault() + semiElaboratedCriterion.LivebornFirstParityNumber;
                    if (semiElaboratedCriterion.StillbornFirstParityNumber != null) tmpSemiElaboratedCriterion.StillbornFirstParityNumber = tmpSemiElaboratedCriterion.StillbornFirstParityNumber.GetValueOrDefault() + semiElaboratedCriterion.StillbornFirstParityNumber;
                    if (semiElaboratedCriterion.FarrowingFarrowingIntervalNumber != null) tmpSemiElaboratedCriterion.FarrowingFarrowingIntervalNumber = tmpSemiElaboratedCriterion.FarrowingFarrowingIntervalNumber.GetValueOrDefault() + semiElaboratedCriterion.FarrowingFarrowingIntervalNumber;
                    // The interval sum and its count are totalled separately and never combined in
                    // this method.
                    if (semiElaboratedCriterion.FarrowingFarrowingIntervalSum != null) tmpSemiElaboratedCriterion.FarrowingFarrowingIntervalSum = tmpSemiElaboratedCriterion.FarrowingFarrowingIntervalSum.GetValueOrDefault() + semiElaboratedCriterion.FarrowingFarrowingIntervalSum;
                    // WeaningNumber covers regular weanings only. AdoptiveWeaningNumber and
                    // ArtificialWeaningNumber stay as separate totals below and are merged only in
                    // the known-weaning group.
                    if (semiElaboratedCriterion.WeaningNumber != null) tmpSemiElaboratedCriterion.WeaningNumber = tmpSemiElaboratedCriterion.WeaningNumber.GetValueOrDefault() + semiElaboratedCriterion.WeaningNumber;
                    if (semiElaboratedCriterion.WeaningLivebornNumber != null) tmpSemiElaboratedCriterion.WeaningLivebornNumber = tmpSemiElaboratedCriterion.WeaningLivebornNumber.GetValueOrDefault() + semiElaboratedCriterion.WeaningLivebornNumber;
                    if (semiElaboratedCriterion.WeaningStillbornNumber != null) tmpSemiElaboratedCriterion.WeaningStillbornNumber = tmpSemiElaboratedCriterion.WeaningStillbornNumber.GetValueOrDefault() + semiElaboratedCriterion.WeaningStillbornNumber;
                    if (semiElaboratedCriterion.WeaningAdoptedNumber != null) tmpSemiElaboratedCriterion.WeaningAdoptedNumber = tmpSemiElaboratedCriterion.WeaningAdoptedNumber.GetValueOrDefault() + semiElaboratedCriterion.WeaningAdoptedNumber;
                    if (semiElaboratedCriterion.WeaningRemovedNumber != null) tmpSemiElaboratedCriterion.WeaningRemovedNumber = tmpSemiElaboratedCriterion.WeaningRemovedNumber.GetValueOrDefault() + semiElaboratedCriterion.WeaningRemovedNumber;
                    if (semiElaboratedCriterion.IntermediateWeanedByNumber != null) tmpSemiElaboratedCriterion.IntermediateWeanedByNumber = tmpSemiElaboratedCriterion.IntermediateWeanedByNumber.GetValueOrDefault() + semiElaboratedCriterion.IntermediateWeanedByNumber;
                    if (semiElaboratedCriterion.WeaningWeanedByNumber != null) tmpSemiElaboratedCriterion.WeaningWeanedByNumber = tmpSemiElaboratedCriterion.WeaningWeanedByNumber.GetValueOrDefault() + semiElaboratedCriterion.WeaningWeanedByNumber;
                    // The weight sum has its own count, WeaningWeanedByWithWeightNumber, separate
                    // from WeaningWeanedByNumber which goes with the age sum. The same split
                    // repeats for the adoptive and artificial weanings.
                    if (semiElaboratedCriterion.WeaningWeanedByAgeSum != null) tmpSemiElaboratedCriterion.WeaningWeanedByAgeSum = tmpSemiElaboratedCriterion.WeaningWeanedByAgeSum.GetValueOrDefault() + semiElaboratedCriterion.WeaningWeanedByAgeSum;
                    if (semiElaboratedCriterion.WeaningWeanedByWithWeightNumber != null) tmpSemiElaboratedCriterion.WeaningWeanedByWithWeightNumber = tmpSemiElaboratedCriterion.WeaningWeanedByWithWeightNumber.GetValueOrDefault() + semiElaboratedCriterion.WeaningWeanedByWithWeightNumber;
                    if (semiElaboratedCriterion.WeaningWeanedByWeightSum != null) tmpSemiElaboratedCriterion.WeaningWeanedByWeightSum = tmpSemiElaboratedCriterion.WeaningWeanedByWeightSum.GetValueOrDefault() + semiElaboratedCriterion.WeaningWeanedByWeightSum;
                    if (semiElaboratedCriterion.WeaningFirstParityNumber != null) tmpSemiElaboratedCriterion.WeaningFirstParityNumber = tmpSemiElaboratedCriterion.WeaningFirstParityNumber.GetValueOrDefault() + semiElaboratedCriterion.WeaningFirstParityNumber;
                    if (semiElaboratedCriterion.WeaningWeanedByFirstParityNumber != null) tmpSemiElaboratedCriterion.WeaningWeanedByFirstParityNumber = tmpSemiElaboratedCriterion.WeaningWeanedByFirstParityNumber.GetValueOrDefault() + semiElaboratedCriterion.WeaningWeanedByFirstParityNumber;
                    if (semiElaboratedCriterion.AdoptiveWeaningNumber != null) tmpSemiElaboratedCriterion.AdoptiveWeaningNumber = tmpSemiElaboratedCriterion.AdoptiveWeaningNumber.GetValueOrDefault() + semiElaboratedCriterion.AdoptiveWeaningNumber;
                    if (semiElaboratedCriterion.AdoptiveWeaningAdoptedNumber != null) tmpSemiElaboratedCriterion.AdoptiveWeaningAdoptedNumber = tmpSemiElaboratedCriterion.AdoptiveWeaningAdoptedNumber.GetValueOrDefault() + semiElaboratedCriterion.AdoptiveWeaningAdoptedNumber;
                    if (semiElaboratedCriterion.AdoptiveWeaningRemovedNumber != null) tmpSemiElaboratedCriterion.AdoptiveWeaningRemovedNumber = tmpSemiElaboratedCriterion.AdoptiveWeaningRemovedNumber.GetValueOrDefault() + semiElaboratedCriterion.AdoptiveWeaningRemovedNumber;
                    if (semiElaboratedCriterion.AdoptiveWeaningWeanedByNumber != null) tmpSemiElaboratedCriterion.AdoptiveWeaningWeanedByNumber = tmpSemiElaboratedCriterion.AdoptiveWeaningWeanedByNumber.GetValueOrDefault() + semiElaboratedCriterion.AdoptiveWeaningWeanedByNumber;
                    if (semiElaboratedCriterion.AdoptiveWeaningWeanedByAgeSum != null) tmpSemiElaboratedCriterion.AdoptiveWeaningWeanedByAgeSum = tmpSemiElaboratedCriterion.AdoptiveWeaningWeanedByAgeSum.GetValueOrDefault() + semiElaboratedCriterion.AdoptiveWeaningWeanedByAgeSum;
                    if (semiElaboratedCriterion.AdoptiveWeaningWeanedByWithWeightNumber != null) tmpSemiElaboratedCriterion.AdoptiveWeaningWeanedByWithWeightNumber = tmpSemiElaboratedCriterion.AdoptiveWeaningWeanedByWithWeightNumber.GetValueOrDefault() + semiElaboratedCriterion.AdoptiveWeaningWeanedByWithWeightNumber;
                    if (semiElaboratedCriterion.AdoptiveWeaningWeanedByWeightSum != null) tmpSemiElaboratedCriterion.AdoptiveWeaningWeanedByWeightSum = tmpSemiElaboratedCriterion.AdoptiveWeaningWeanedByWeightSum.GetValueOrDefault() + semiElaboratedCriterion.AdoptiveWeaningWeanedByWeightSum;
                    if (semiElaboratedCriterion.ArtificialWeaningNumber != null) tmpSemiElaboratedCriterion.ArtificialWeaningNumber = tmpSemiElaboratedCriterion.ArtificialWeaningNumber.GetValueOrDefault() + semiElaboratedCriterion.ArtificialWeaningNumber;
                    if (semiElaboratedCriterion.ArtificialWeaningAdoptedNumber != null) tmpSemiElaboratedCriterion.ArtificialWeaningAdoptedNumber = tmpSemiElaboratedCriterion.ArtificialWeaningAdoptedNumber.GetValueOrDefault() + semiElaboratedCriterion.ArtificialWeaningAdoptedNumber;
                    if (semiElaboratedCriterion.ArtificialWeaningRemovedNumber != null) tmpSemiElaboratedCriterion.ArtificialWeaningRemovedNumber = tmpSemiElaboratedCriterion.ArtificialWeaningRemovedNumber.GetValueOrDefault() + semiElaboratedCriterion.ArtificialWeaningRemovedNumber;
                    if (semiElaboratedCriterion.ArtificialWeaningWeanedByNumber != null) tmpSemiElaboratedCriterion.ArtificialWeaningWeanedByNumber = tmpSemiElaboratedCriterion.ArtificialWeaningWeanedByNumber.GetValueOrDefault() + semiElaboratedCriterion.ArtificialWeaningWeanedByNumber;
                    if (semiElaboratedCriterion.ArtificialWeaningWeanedByAgeSum != null) tmpSemiElaboratedCriterion.ArtificialWeaningWeanedByAgeSum = tmpSemiElaboratedCriterion.ArtificialWeaningWeanedByAgeSum.GetValueOrDefault() + semiElaboratedCriterion.ArtificialWeaningWeanedByAgeSum;
                    if (semiElaboratedCriterion.ArtificialWeaningWeanedByWithWeightNumber != null) tmpSemiElaboratedCriterion.ArtificialWeaningWeanedByWithWeightNumber = tmpSemiElaboratedCriterion.ArtificialWeaningWeanedByWithWeightNumber.GetValueOrDefault() + semiElaboratedCriterion.ArtificialWeaningWeanedByWithWeightNumber;
                    if (semiElaboratedCriterion.ArtificialWeaningWeanedByWeightSum != null) tmpSemiElaboratedCriterion.ArtificialWeaningWeanedByWeightSum = tmpSemiElaboratedCriterion.ArtificialWeaningWeanedByWeightSum.GetValueOrDefault() + semiElaboratedCriterion.ArtificialWeaningWeanedByWeightSum;
                    // This is the last plain total. Everything after it is a gated group that
                    // either adds this batch and its figures or leaves the group untouched.
                    if (semiElaboratedCriterion.ReformedFemalesOnWeaningNumber != null) tmpSemiElaboratedCriterion.ReformedFemalesOnWeaningNumber = tmpSemiElaboratedCriterion.ReformedFemalesOnWeaningNumber.GetValueOrDefault() + semiElaboratedCriterion.ReformedFemalesOnWeaningNumber;

                    // Lifted comparison: a null CoveringNumber compares as false, so only batches
                    // with a covering figure above zero join this group. Example: 0 or null is
                    // skipped, 12 enters.
                    if (semiElaboratedCriterion.CoveringNumber > 0)
                    {
                        // The group fields start unset on the accumulator, so each is read through
                        // Nvl with 0 before adding. The batch is counted once, and the next lines
                        // add that batch's own coverings and gilt coverings.
                        tmpSemiElaboratedCriterion.GroupWithCoveringNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithCoveringNumber, 0) + 1;
                        tmpSemiElaboratedCriterion.GroupWithCoveringCoveringNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithCoveringCoveringNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.CoveringNumber, 0);
                        // Unlike the plain CoveringGiltNumber total, this sum leaves out gilt
                        // coverings from batches whose CoveringNumber is null or 0.
                        tmpSemiElaboratedCriterion.GroupWithCoveringCoveringGiltNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithCoveringCoveringGiltNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.CoveringGiltNumber, 0);
                    }
                    
                    // Known-qualified group: the batch must have coverings, and its covering count
                    // must equal its qualified covering count. Example: 10 coverings with 10
                    // qualified enters; 10 with 9 does not.
                    if (PONumericHelper.Nvl(semiElaboratedCriterion.CoveringNumber, 0) > 0 && semiElaboratedCriterion.CoveringNumber == PONumericHelper.Nvl(semiElaboratedCriterion.QualifiedCoveringNumber, 0))
                    {
                        tmpSemiElaboratedCriterion.GroupWithKnownQualifiedCoveringNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithKnownQualifiedCoveringNumber, 0) + 1;
                        // Non-fertilizing coverings are derived per batch as qualified minus
                        // fertilizing. Example: 10 qualified and 8 fertilizing add 2 to the
                        // running figure.
                        tmpSemiElaboratedCriterion.GroupWithKnownQualifiedCoveringNonFertilizingCoveringNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithKnownQualifiedCoveringNonFertilizingCoveringNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.QualifiedCoveringNumber, 0) - PONumericHelper.Nvl(semiElaboratedCriterion.FertilizingCoveringNumber, 0);
                        // The figures of this group come only from fully qualified batches, so
                        // they can differ from the plain totals of the same names, which include
                        // every batch.
                        tmpSemiElaboratedCriterion.GroupWithKnownQualifiedCoveringCoveringOnCoveringNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithKnownQualifiedCoveringCoveringOnCoveringNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.CoveringOnCoveringNumber, 0);
                        tmpSemiElaboratedCriterion.GroupWithKnownQualifiedCoveringEmptyUltrasonographyNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithKnownQualifiedCoveringEmptyUltrasonographyNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.EmptyUltrasonographyNumber, 0);
                        tmpSemiElaboratedCriterion.GroupWithKnownQualifiedCoveringEmptyReformedFemaleNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithKnownQualifiedCoveringEmptyReformedFemaleNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.EmptyReformedFemaleNumber, 0);
                    }

                    // Known-farrowing group, with three conditions: the batch has coverings; its
                    // coverings do not exceed qualified plus reformed-other females; and every
                    // unreformed fertilizing covering is matched by an abortion or a farrowing.
                    // Example: 12 coverings, 10 qualified, 2 reformed, 9 unreformed fertilizing, 1
                    // abortion and 8 farrowings give 12 <= 12 and 9 - 1 - 8 = 0, so the batch
                    // enters. With 7 farrowings the difference is 1 and the batch is left out.
                    if (PONumericHelper.Nvl(semiElaboratedCriterion.CoveringNumber, 0) > 0 && semiElaboratedCriterion.CoveringNumber <= PONumericHelper.Nvl(semiElaboratedCriterion.QualifiedCoveringNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.ReformedOtherFemaleNumber, 0) && PONumericHelper.Nvl(semiElaboratedCriterion.UnreformedFertilizingCoveringNumber, 0) - PONumericHelper.Nvl(semiElaboratedCriterion.AbortionNumber, 0) - PONumericHelper.Nvl(semiElaboratedCriterion.FarrowingNumber, 0) == 0)
                    {
                        // The batch is counted once here. The following lines add its coverings,
                        // farrowings, abortions and born figures, so every sum in the group comes
                        // from the same batches.
                        tmpSemiElaboratedCriterion.GroupWithKnownFarrowingNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithKnownFarrowingNumber, 0) + 1;
                        tmpSemiElaboratedCriterion.GroupWithKnownFarrowingCoveringNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithKnownFarrowingCoveringNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.CoveringNumber, 0);
                        tmpSemiElaboratedCriterion.GroupWithKnownFarrowingFarrowingNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithKnownFarrowingFarrowingNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.FarrowingNumber, 0);
                        tmpSemiElaboratedCriterion.GroupWithKnownFarrowingAbortionNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithKnownFarrowingAbortionNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.AbortionNumber, 0);
                        // Total born is built as live plus stillborn for the batch, so 100
                        // liveborn and 7 stillborn add 107. Mummified piglets are not part of it;
                        // they are totalled in their own sub-group below.
                        tmpSemiElaboratedCriterion.GroupWithKnownFarrowingTotalBornNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithKnownFarrowingTotalBornNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.LivebornNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.StillbornNumber, 0);
                        tmpSemiElaboratedCriterion.GroupWithKnownFarrowingLivebornNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithKnownFarrowingLivebornNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.LivebornNumber, 0);
                        tmpSemiElaboratedCriterion.GroupWithKnownFarrowingStillbornNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithKnownFarrowingStillbornNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.StillbornNumber, 0);

                        // The sex sub-group is keyed on MaleLivebornNumber being present. A batch
                        // with a female count but no male count contributes neither figure.
                        if (semiElaboratedCriterion.MaleLivebornNumber != null)
                        {
                            tmpSemiElaboratedCriterion.GroupWithKnownLivebornSexNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithKnownLivebornSexNumber, 0) + 1;
                            tmpSemiElaboratedCriterion.GroupWithKnownLivebornSexMaleNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithKnownLivebornSexMaleNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.MaleLivebornNumber, 0);
                            // The female figure is read through Nvl rather than tested for
                            // presence. A batch with a male figure is therefore counted once in
                            // this sub-group whatever its female figure.
                            tmpSemiElaboratedCriterion.GroupWithKnownLivebornSexFemaleNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithKnownLivebornSexFemaleNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.FemaleLivebornNumber, 0);
                        }

                        // Presence, not value, decides membership: a recorded 0 counts the batch
                        // in the mummified sub-group, while null leaves it out.
                        if (semiElaboratedCriterion.MummifiedNumber != null)
                        {
                            tmpSemiElaboratedCriterion.GroupWithKnownMummifiedNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithKnownMummifiedNumber, 0) + 1;
                            tmpSemiElaboratedCriterion.GroupWithKnownMummifiedMummifiedNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithKnownMummifiedMummifiedNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.MummifiedNumber, 0);
                        }

                        // The same presence rule applies to kept piglets. The count gains one for
                        // each batch with a recorded KeptNumber, and the paired sum adds that
                        // value.
                        if (semiElaboratedCriterion.KeptNumber != null)
                        {
                            tmpSemiElaboratedCriterion.GroupWithKnownKeptNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithKnownKeptNumber, 0) + 1;
                            tmpSemiElaboratedCriterion.GroupWithKnownKeptKeptNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithKnownKeptKeptNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.KeptNumber, 0);
                        }

                        // Known-weaning sub-group: the batch's farrowing count must equal its
                        // weaning count, so 8 and 8 enter while 8 and 7 do not. FarrowingNumber is
                        // used unwrapped, so when it is null the lifted subtraction yields null,
                        // the comparison with 0 is false and the batch is left out.
                        if (semiElaboratedCriterion.FarrowingNumber - PONumericHelper.Nvl(semiElaboratedCriterion.WeaningNumber, 0) == 0)
                        {
                            tmpSemiElaboratedCriterion.GroupWithKnownWeaningNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithKnownWeaningNumber, 0) + 1;
                            // Weanings of all three kinds, regular, adoptive and artificial, are
                            // added as one figure, so 8 + 2 + 1 adds 11. The weaned-by total on
                            // the next line merges the same three kinds.
                            tmpSemiElaboratedCriterion.GroupWithKnownWeaningTotalWeaningsNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithKnownWeaningTotalWeaningsNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.WeaningNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.AdoptiveWeaningNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.ArtificialWeaningNumber, 0);
                            tmpSemiElaboratedCriterion.GroupWithKnownWeaningTotalWeanedByNumber = PONumericHelper.Nvl(tmpSemiElaboratedCriterion.GroupWithKnownWeaningTotalWeanedByNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.WeaningWeanedByNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.AdoptiveWeaningWeanedByNumber, 0) + PONumericHelper.Nvl(semiElaboratedCriterion.ArtificialWeaningWeanedByNumber, 0);
                        }
                    }

                    // This runs inside the loop. The one-element list holds the accumulator with
                    // the totals so far, so the result is rebuilt on each pass, and the one kept
                    // comes from the last pass, which has seen every element.
                    toReturn = CalculationBatchResults(today, new List<BatchResultSemiElaboratedCriterion> { tmpSemiElaboratedCriterion }, true);
                }
            }

            // Returns either the default object for an empty list or the result of the last
            // CalculationBatchResults call.
            return toReturn;
        }

        #endregion
    }
}
