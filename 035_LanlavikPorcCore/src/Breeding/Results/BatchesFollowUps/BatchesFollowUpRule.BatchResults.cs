/*
 * Turns a list of pre-aggregated batch-group counts and sums into report results: one
 * BatchResultCriterion per group, plus one AverageBatchResultCriterion summarising all groups. The
 * single method sorts its input and numbers the groups from 1. For each group it copies the stored
 * counts and derives dates, rates and per-litter averages by dividing sums by counts, rounded
 * through Lanlavik.Math.Round. Most derived values stay unset when their inputs are null, zero, or
 * give a negative rate. The summary object is written only when calculationAverage is true, using
 * cross-group fields carried on the same input items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Common;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{
    /// <summary>
    /// Classe d'accès aux règles du suivi des bandes
    ///  - Calcul des résultats des groupes des suivis de bandes 
    /// </summary>
    public static partial class BatchesFollowUpRule
    {            
        /// <summary>
        /// Returns a new BatchResultCriteria built from the given rows. The today argument anchors
        /// the derived covering and farrowing dates. The calculationAverage argument decides
        /// whether AverageResultCriterion is filled or left as constructed. Sorting goes through
        /// OrderBy, so the caller's list keeps its own order. An empty list yields an empty
        /// BatchCriteria and a default summary object.
        /// </summary>
        public static BatchResultCriteria CalculationBatchResults(DateTime today, List<BatchResultSemiElaboratedCriterion> semiElaboratedCriteria, bool calculationAverage)
        {
            // Multiplier that turns a ratio into a percentage for the farrowing, stillborn and
            // early-loss rates; the other rates below multiply by the literal 100, with the same
            // effect.
            int percentageFactor = 100;
            // Both members are created before the loop, so a caller gets a non-null list and a
            // non-null summary object even when there are no rows.
            BatchResultCriteria batchResultCriteria = new BatchResultCriteria();
            batchResultCriteria.BatchCriteria = new List<BatchResultCriterion>();  // List report Results
            batchResultCriteria.AverageResultCriterion = new AverageBatchResultCriterion(); // Summary Report Results
            BatchResultCriterion batchResultCriterion = new BatchResultCriterion();
            // Sequential number handed out in sort order, starting at 1. It is not read from the
            // data, so a group's GroupId depends on which other groups are in the input.
            int groupNumber = 1;
                        
            // Groups are processed by batch event date, then by start date. This fixes both the
            // GroupId numbering and the order of BatchCriteria. Rows tied on both keys keep their
            // input order, because LINQ ordering is stable.
            foreach (BatchResultSemiElaboratedCriterion item in semiElaboratedCriteria.OrderBy(item => item.BatchEventDate).ThenBy(item => item.StartDate))
            {
                // A fresh result line per group; any property not assigned below keeps its default
                // value.
                batchResultCriterion = new BatchResultCriterion();
                batchResultCriterion.GroupId = groupNumber++;

                // Identity and date fields are copied unchanged, so each result line can be
                // matched back to its batch on reports and graphs.
                batchResultCriterion.BatchId = item.BatchId;
                batchResultCriterion.BatchEventDate = item.BatchEventDate;
                batchResultCriterion.GroupName = item.GroupName;
                batchResultCriterion.GroupNameGraph = item.GroupNameGraph;
                batchResultCriterion.TheoricaleWeaningDate = item.TheoricaleWeaningDate;
                batchResultCriterion.StartDate = item.StartDate;
                batchResultCriterion.EndDate = item.EndDate;
                
                // CoveringDate is today minus the average covering delay: CoveringDays divided by
                // CoveringNumber, rounded to whole days, with a count of 0 replaced by 1. For
                // example, 45 days over 3 coverings gives 15, so the date is today minus 15 days.
                // It is left unset when CoveringDays is null.
                if (item.CoveringDays != null)
                    batchResultCriterion.CoveringDate = today.AddDays((double)-Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.CoveringDays, (Decimal)(item.CoveringNumber == 0 ? 1 : item.CoveringNumber)), 0));

                batchResultCriterion.CoveringNumber = item.CoveringNumber;
                batchResultCriterion.CoveringGiltNumber = item.CoveringGiltNumber;
                // Average gilt age at covering, to one decimal, computed only when at least one
                // gilt was covered. For example, an age sum of 700 over 3 gilts gives 233.3. The
                // outer test already requires a count above 0, so the zero guard in the divisor
                // never applies here.
                if (item.CoveringGiltNumber != null && item.CoveringGiltNumber > 0)
                    batchResultCriterion.CoveringAverageAgeGilt = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.CoveringGiltAgeSum, (Decimal)(item.CoveringGiltNumber == 0 ? 1 : item.CoveringGiltNumber)), 1);

                // Share of first coverings among all coverings, as a percentage to one decimal. A
                // null FirstCoveringNumber counts as 0. For example, 4 first coverings out of 10
                // gives 40.0.
                if (batchResultCriterion.CoveringNumber != null && batchResultCriterion.CoveringNumber > 0)
                    batchResultCriterion.FirstCoveringRate = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide(item.FirstCoveringNumber.GetValueOrDefault(), (Decimal)(item.CoveringNumber == 0 ? 1 : item.CoveringNumber)) * 100, 1);
                // Fertilizing coverings over qualified coverings, times 100, computed only when
                // there is at least one qualified covering. For example, 18 of 20 gives 90.0.
                if (item.QualifiedCoveringNumber != null && item.QualifiedCoveringNumber > 0)
                    batchResultCriterion.FertilizingCoveringRate = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.FertilizingCoveringNumber, (Decimal)(item.QualifiedCoveringNumber == 0 ? 1 : item.QualifiedCoveringNumber)) * 100, 1);

                batchResultCriterion.FertilizingCoveringNumber = item.FertilizingCoveringNumber;
                // Coverings minus qualified coverings, for example 25 and 20 give 5. The result is
                // null if either count is missing.
                batchResultCriterion.UndefinedCoveringNumber = ((item.CoveringNumber != null && item.QualifiedCoveringNumber != null) ? (int?)((int)item.CoveringNumber - (int)item.QualifiedCoveringNumber) : null);
                // Qualified coverings minus fertilizing coverings; null when either count is
                // missing.
                batchResultCriterion.NotFertilizingCoveringNumber = ((item.QualifiedCoveringNumber != null && item.FertilizingCoveringNumber != null) ? (int?)((int)item.QualifiedCoveringNumber - (int)item.FertilizingCoveringNumber) : null);
                // For these three counts the source value is kept as is, except that a null
                // becomes 0 when QualifiedCoveringNumber is at least 1. With no qualified
                // coverings, a null stays null.
                batchResultCriterion.CoveringOnCoveringNumber = ((item.CoveringOnCoveringNumber != null || item.QualifiedCoveringNumber == null || item.QualifiedCoveringNumber < 1 ? item.CoveringOnCoveringNumber : (int?)0));
                batchResultCriterion.EmptyUltrasonographyNumber = ((item.EmptyUltrasonographyNumber != null || item.QualifiedCoveringNumber == null || item.QualifiedCoveringNumber < 1 ? item.EmptyUltrasonographyNumber : (int?)0));
                batchResultCriterion.EmptyReformedFemaleNumber = ((item.EmptyReformedFemaleNumber != null || item.QualifiedCoveringNumber == null || item.QualifiedCoveringNumber < 1 ? item.EmptyReformedFemaleNumber : (int?)0));

                batchResultCriterion.AbortionNumber = item.AbortionNumber;
                // FarrowingDate follows the same rule as CoveringDate, using FarrowingDays over
                // FarrowingNumber. It is set only when there is at least one farrowing and the day
                // sum is known.
                if (item.FarrowingNumber != null && item.FarrowingNumber > 0 && item.FarrowingDays != null)
                    batchResultCriterion.FarrowingDate = today.AddDays((double)-Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.FarrowingDays, (Decimal)(item.FarrowingNumber == 0 ? 1 : item.FarrowingNumber)), 0));

                batchResultCriterion.FarrowingNumber = item.FarrowingNumber;

                // The first-parity count is copied whenever it is known. The per-litter averages
                // below are computed only when that count is above 0, so their divisions never see
                // zero.
                if (item.FarrowingFirstParityNumber != null)
                {
                    batchResultCriterion.FarrowingFirstParityNumber = item.FarrowingFirstParityNumber;
                    if (item.FarrowingFirstParityNumber > 0)
                    {
                        if (item.FarrowingFirstParityAgeSum != null)
                            batchResultCriterion.FarrowingAverageAgeFirstParity = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.FarrowingFirstParityAgeSum, (Decimal)item.FarrowingFirstParityNumber), 1);
                        // Total born per first-parity litter adds liveborn and stillborn through
                        // Nvl, so it is computed when either count is known. For example, 50
                        // liveborn and 4 stillborn over 4 litters gives 13.5.
                        if (item.LivebornFirstParityNumber != null || item.StillbornFirstParityNumber != null)
                            batchResultCriterion.TotalBornByFirstParity = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide(Porc.Common.PONumericHelper.Nvl(item.LivebornFirstParityNumber) + Porc.Common.PONumericHelper.Nvl(item.StillbornFirstParityNumber), (Decimal)item.FarrowingFirstParityNumber), 1);
                        // Liveborn and stillborn per first-parity litter are each computed only
                        // from their own known count.
                        if (item.LivebornFirstParityNumber != null)
                            batchResultCriterion.LivebornByFirstParity = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.LivebornFirstParityNumber, (Decimal)item.FarrowingFirstParityNumber), 1);
                        if (item.StillbornFirstParityNumber != null)
                            batchResultCriterion.StillbornByFirstParity = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.StillbornFirstParityNumber, (Decimal)item.FarrowingFirstParityNumber), 1);
                    }
                }

                // FarrowingRate is set only under all of these conditions: there are coverings;
                // the farrowing count is known; CoveringNumber is at most qualified plus
                // reformed-other females; and unreformed fertilizing minus abortions minus
                // farrowings is exactly 0. For example, take 10 coverings, 8 qualified, 2
                // reformed, 7 unreformed fertilizing, 1 abortion and 6 farrowings. Then 7 − 1 − 6
                // = 0, so the rate is 6 / 10 × 100 = 60.0.
                if (item.CoveringNumber > 0 && item.FarrowingNumber != null &&
                    item.CoveringNumber <= Porc.Common.PONumericHelper.Nvl(item.QualifiedCoveringNumber) + Porc.Common.PONumericHelper.Nvl(item.ReformedOtherFemaleNumber) &&
                    ((Porc.Common.PONumericHelper.Nvl(item.UnreformedFertilizingCoveringNumber) - Porc.Common.PONumericHelper.Nvl(item.AbortionNumber)) - Porc.Common.PONumericHelper.Nvl(item.FarrowingNumber)) == 0)
                    batchResultCriterion.FarrowingRate = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.FarrowingNumber, (Decimal)item.CoveringNumber) * percentageFactor, 1);

                {
                    // Total born is given only when both liveborn and stillborn are known. Unlike
                    // the first-parity average above, one missing count leaves it null.
                    batchResultCriterion.TotalBornNumber = (item.LivebornNumber != null && item.StillbornNumber != null ? (int?)item.LivebornNumber + (int?)item.StillbornNumber : null);
                    batchResultCriterion.LivebornNumber = item.LivebornNumber;
                    batchResultCriterion.MaleLivebornNumber = item.MaleLivebornNumber;
                    batchResultCriterion.FemaleLivebornNumber = item.FemaleLivebornNumber;
                    batchResultCriterion.KeptNumber = item.KeptNumber;
                    batchResultCriterion.StillbornNumber = item.StillbornNumber;
                    batchResultCriterion.MummifiedNumber = item.MummifiedNumber;

                    // Stillborn share of total born, as a percentage to one decimal, computed only
                    // for a positive total; a null total fails the test. For example, 6 stillborn
                    // and 114 liveborn give 6 / 120 × 100 = 5.0.
                    if (batchResultCriterion.TotalBornNumber > 0)
                        batchResultCriterion.StillbornOnTotalBornRate = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.StillbornNumber, (Decimal)((item.LivebornNumber + item.StillbornNumber) == 0 ? 1 : (item.LivebornNumber + item.StillbornNumber))) * percentageFactor, 1);

                    if (item.KeptNumber != null && item.KeptNumber > 0)
                    {
                        // Early loss rate: potential kept minus kept, divided by potential kept,
                        // times 100. For example, 100 potential and 95 kept give 5.0. A negative
                        // result, which arises when more piglets are kept than the potential
                        // count, is stored as null instead.
                        Decimal? valEarlyLossRateOnLiveborn = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide(Porc.Common.PONumericHelper.Nvl(item.PotentialKeptNumber) - Porc.Common.PONumericHelper.Nvl(item.KeptNumber), (Decimal)(item.PotentialKeptNumber == 0 ? 1 : item.PotentialKeptNumber)) * percentageFactor, 1);
                        batchResultCriterion.EarlyLossRateOnLiveborn = (valEarlyLossRateOnLiveborn != null && valEarlyLossRateOnLiveborn >= 0 ? valEarlyLossRateOnLiveborn : null);
                    }

                    // Mean birth weight over the weighed piglets, with a weighed count of 0
                    // replaced by 1.
                    if (item.LivebornWithWeightNumber != null)
                        batchResultCriterion.LivebornWeightAverageValue = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.LivebornWeightSum, (Decimal)(item.LivebornWithWeightNumber == 0 ? 1 : item.LivebornWithWeightNumber)), 1);

                    // Net transfer balance: adoptions minus removals across the normal,
                    // adoptive-weaning and artificial-weaning sources. It is written only when at
                    // least one of the six counts is known. For example, 5 + 2 + 0 adopted and 3 +
                    // 1 + 0 removed give 3.
                    if (!(item.AdoptedNumber == null && item.AdoptiveWeaningAdoptedNumber == null && item.ArtificialWeaningAdoptedNumber == null && item.RemovedNumber == null && item.AdoptiveWeaningRemovedNumber == null && item.ArtificialWeaningRemovedNumber == null))
                        batchResultCriterion.AdoptedRemovedBalance = Porc.Common.PONumericHelper.Nvl(item.AdoptedNumber) + Porc.Common.PONumericHelper.Nvl(item.AdoptiveWeaningAdoptedNumber) + Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningAdoptedNumber) - Porc.Common.PONumericHelper.Nvl(item.RemovedNumber) - Porc.Common.PONumericHelper.Nvl(item.AdoptiveWeaningRemovedNumber) - Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningRemovedNumber);

                    batchResultCriterion.LastWeaningDate = item.LastWeaningDate;
                    // Total weanings and total weaned piglets each add the three weaning sources.
                    // Each total stays null when all three of its sources are null.
                    if (item.WeaningNumber != null || item.AdoptiveWeaningNumber != null || item.ArtificialWeaningNumber != null)
                        batchResultCriterion.TotalWeaningNumber = Porc.Common.PONumericHelper.Nvl(item.WeaningNumber) + Porc.Common.PONumericHelper.Nvl(item.AdoptiveWeaningNumber) + Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningNumber);
                    batchResultCriterion.AdoptiveWeaningNumber = item.AdoptiveWeaningNumber;
                    batchResultCriterion.ArtificialWeaningNumber = item.ArtificialWeaningNumber;

                    if (item.WeaningWeanedByNumber != null || item.AdoptiveWeaningWeanedByNumber != null || item.ArtificialWeaningWeanedByNumber != null)
                        batchResultCriterion.TotalWeanedByNumber = Porc.Common.PONumericHelper.Nvl(item.WeaningWeanedByNumber) + Porc.Common.PONumericHelper.Nvl(item.AdoptiveWeaningWeanedByNumber) + Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningWeanedByNumber);
                    // The intermediate weaned count is exposed under the PartialWeaning name; the
                    // per-source weaned counts are copied unchanged.
                    batchResultCriterion.PartialWeaningWeanedByNumber = item.IntermediateWeanedByNumber;
                    batchResultCriterion.WeaningWeanedByNumber = item.WeaningWeanedByNumber;
                    batchResultCriterion.AdoptiveWeaningWeanedByNumber = item.AdoptiveWeaningWeanedByNumber;
                    batchResultCriterion.ArtificialWeaningWeanedByNumber = item.ArtificialWeaningWeanedByNumber;

                    // The liveborn loss rate is computed only when at least one of the listed
                    // liveborn, transfer or weaned counts is known.
                    if (!(item.WeaningLivebornNumber == null && item.AdoptedNumber == null && item.AdoptiveWeaningAdoptedNumber == null && item.ArtificialWeaningAdoptedNumber == null && item.RemovedNumber == null && item.AdoptiveWeaningRemovedNumber == null && item.ArtificialWeaningRemovedNumber == null && item.WeaningWeanedByNumber == null && item.AdoptiveWeaningWeanedByNumber == null && item.ArtificialWeaningWeanedByNumber == null))
                    {
                        // Piglets present are liveborn plus all adoptions minus all removals. The
                        // loss rate is present minus weaned, divided by present, times 100, with
                        // the divisor passed through Nvl with 1. For example, 120 liveborn, 5
                        // adopted and 5 removed give 120 present; 108 weaned then give 12 / 120 ×
                        // 100 = 10.0.
                        Decimal? valueLossRateOnLiveborn = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Convert.ToDecimal(Porc.Common.PONumericHelper.Nvl(item.WeaningLivebornNumber) + Porc.Common.PONumericHelper.Nvl(item.WeaningAdoptedNumber) + Porc.Common.PONumericHelper.Nvl(item.AdoptiveWeaningAdoptedNumber) + Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningAdoptedNumber) - (Porc.Common.PONumericHelper.Nvl(item.WeaningRemovedNumber) + Porc.Common.PONumericHelper.Nvl(item.AdoptiveWeaningRemovedNumber) + Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningRemovedNumber)) - (Porc.Common.PONumericHelper.Nvl(item.WeaningWeanedByNumber) + Porc.Common.PONumericHelper.Nvl(item.AdoptiveWeaningWeanedByNumber) + Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningWeanedByNumber))) / Convert.ToDecimal(Porc.Common.PONumericHelper.Nvl((Porc.Common.PONumericHelper.Nvl(item.WeaningLivebornNumber) + Porc.Common.PONumericHelper.Nvl(item.WeaningAdoptedNumber) + Porc.Common.PONumericHelper.Nvl(item.AdoptiveWeaningAdoptedNumber) + Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningAdoptedNumber) - (Porc.Common.PONumericHelper.Nvl(item.WeaningRemovedNumber) + Porc.Common.PONumericHelper.Nvl(item.AdoptiveWeaningRemovedNumber) + Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningRemovedNumber))), 1)) * 100, 1);
                        // A negative rate leaves LossRateOnLiveborn unset. This happens when more
                        // piglets are weaned than were counted present.
                        if (valueLossRateOnLiveborn >= 0)
                            batchResultCriterion.LossRateOnLiveborn = (Decimal?)valueLossRateOnLiveborn;
                    }

                    if (item.ArtificialWeaningAdoptedNumber != null || item.ArtificialWeaningRemovedNumber != null || item.ArtificialWeaningWeanedByNumber != null)
                    {
                        // Loss rate for artificial weaning alone: adopted minus removed minus
                        // weaned, over adopted minus removed, times 100, with the divisor passed
                        // through Nvl with 1. For example, 10 adopted, 0 removed and 9 weaned give
                        // 10.0. Negative results are not stored.
                        Decimal? valueLossRateOnArtificialWeaning = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Convert.ToDecimal(Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningAdoptedNumber) - Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningRemovedNumber) - Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningWeanedByNumber)) / Convert.ToDecimal(Porc.Common.PONumericHelper.Nvl(Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningAdoptedNumber) - Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningRemovedNumber), 1)) * 100, 1);
                        if (valueLossRateOnArtificialWeaning >= 0)
                            batchResultCriterion.LossRateOnArtificialWeaning = (Decimal?)valueLossRateOnArtificialWeaning;
                    }

                    if (!(item.WeaningLivebornNumber == null && item.WeaningStillbornNumber == null && item.AdoptedNumber == null && item.AdoptiveWeaningAdoptedNumber == null && item.ArtificialWeaningAdoptedNumber == null && item.RemovedNumber == null && item.AdoptiveWeaningRemovedNumber == null && item.ArtificialWeaningRemovedNumber == null && item.WeaningWeanedByNumber == null && item.AdoptiveWeaningWeanedByNumber == null && item.ArtificialWeaningWeanedByNumber == null))
                    {
                        // Same as the liveborn loss rate, but with stillborn piglets added to both
                        // the present count and the divisor. For example, 112 liveborn and 8
                        // stillborn with no transfers give 120; 102 weaned then give 18 / 120 ×
                        // 100 = 15.0. Negative results are not stored.
                        Decimal? valueLossRateOnTotalBorn = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Convert.ToDecimal(Porc.Common.PONumericHelper.Nvl(item.WeaningLivebornNumber) + Porc.Common.PONumericHelper.Nvl(item.WeaningStillbornNumber) + Porc.Common.PONumericHelper.Nvl(item.WeaningAdoptedNumber) + Porc.Common.PONumericHelper.Nvl(item.AdoptiveWeaningAdoptedNumber) + Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningAdoptedNumber) - (Porc.Common.PONumericHelper.Nvl(item.WeaningRemovedNumber) + Porc.Common.PONumericHelper.Nvl(item.AdoptiveWeaningRemovedNumber) + Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningRemovedNumber)) - (Porc.Common.PONumericHelper.Nvl(item.WeaningWeanedByNumber) + Porc.Common.PONumericHelper.Nvl(item.AdoptiveWeaningWeanedByNumber) + Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningWeanedByNumber))) / Convert.ToDecimal(Porc.Common.PONumericHelper.Nvl((Porc.Common.PONumericHelper.Nvl(item.WeaningLivebornNumber) + Porc.Common.PONumericHelper.Nvl(item.WeaningStillbornNumber) + Porc.Common.PONumericHelper.Nvl(item.WeaningAdoptedNumber) + Porc.Common.PONumericHelper.Nvl(item.AdoptiveWeaningAdoptedNumber) + Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningAdoptedNumber) - (Porc.Common.PONumericHelper.Nvl(item.WeaningRemovedNumber) + Porc.Common.PONumericHelper.Nvl(item.AdoptiveWeaningRemovedNumber) + Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningRemovedNumber))), 1)) * 100, 1);
                        if (valueLossRateOnTotalBorn >= 0)
                            batchResultCriterion.LossRateOnTotalBorn = (Decimal?)valueLossRateOnTotalBorn;
                    }

                    if (item.WeaningWeanedByAgeSum != null || item.AdoptiveWeaningWeanedByAgeSum != null || item.ArtificialWeaningWeanedByAgeSum != null)
                    {
                        // Average weaning age: the three age sums divided by the three weaned
                        // counts. It is computed only when TotalWeanedByNumber, set above, is
                        // positive; a null total fails the test.
                        if (batchResultCriterion.TotalWeanedByNumber > 0)
                            batchResultCriterion.WeanedByAgeAverageValue = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Convert.ToDecimal(Porc.Common.PONumericHelper.Nvl(item.WeaningWeanedByAgeSum) + Porc.Common.PONumericHelper.Nvl(item.AdoptiveWeaningWeanedByAgeSum) + Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningWeanedByAgeSum)) / Convert.ToDecimal(Porc.Common.PONumericHelper.Nvl(Porc.Common.PONumericHelper.Nvl(item.WeaningWeanedByNumber) + Porc.Common.PONumericHelper.Nvl(item.AdoptiveWeaningWeanedByNumber) + Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningWeanedByNumber), 1)), 1);
                    }

                    if (item.WeaningWeanedByWeightSum != null || item.AdoptiveWeaningWeanedByWeightSum != null || item.ArtificialWeaningWeanedByWeightSum != null)
                    {
                        // Average weaning weight divides the weight sums by the counts of weighed
                        // weaned piglets. The guard, however, tests the weaned total, and the two
                        // counts can differ.
                        if (batchResultCriterion.TotalWeanedByNumber > 0)
                            batchResultCriterion.WeanedByWeightAverageValue = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, (Porc.Common.PONumericHelper.Nvl(item.WeaningWeanedByWeightSum) + Porc.Common.PONumericHelper.Nvl(item.AdoptiveWeaningWeanedByWeightSum) + Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningWeanedByWeightSum)) / Convert.ToDecimal(Porc.Common.PONumericHelper.Nvl(Porc.Common.PONumericHelper.Nvl(item.WeaningWeanedByWithWeightNumber) + Porc.Common.PONumericHelper.Nvl(item.AdoptiveWeaningWeanedByWithWeightNumber) + Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningWeanedByWithWeightNumber), 1)), 1);
                    }

                    if (item.WeaningWeanedByNumber != null || item.AdoptiveWeaningWeanedByNumber != null || item.ArtificialWeaningWeanedByNumber != null)
                    {
                        // Weaned piglets per weaning, times the number of farrowing intervals over
                        // their summed length, times Constants.NbDayInYear. For example, 110
                        // weaned over 10 weanings gives 11, and 10 intervals totalling 1500 days
                        // give a result of 11 × 10 / 1500 × NbDayInYear. Both the interval count
                        // and the weaning count must be positive.
                        if (item.FarrowingFarrowingIntervalNumber > 0 && item.WeaningNumber > 0)
                            batchResultCriterion.WeanedByByYear = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Convert.ToDecimal(Porc.Common.PONumericHelper.Nvl(item.WeaningWeanedByNumber) + Porc.Common.PONumericHelper.Nvl(item.AdoptiveWeaningWeanedByNumber) + Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningWeanedByNumber)) / Convert.ToDecimal(Porc.Common.PONumericHelper.Nvl(item.WeaningNumber, 1)) * Convert.ToDecimal(Porc.Common.PONumericHelper.Nvl(item.FarrowingFarrowingIntervalNumber)) / Porc.Common.PONumericHelper.Nvl(item.FarrowingFarrowingIntervalSum, 1) * Constants.NbDayInYear, 1);
                    }
                }
                // Mummified per litter divides by FarrowingWithMummifiedNumber through Nvl with 1,
                // not by FarrowingNumber.
                if (item.MummifiedNumber != null)
                    batchResultCriterion.MummifiedByParity = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.MummifiedNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.FarrowingWithMummifiedNumber, 1)), 1);

                // Each per-litter average here requires a positive FarrowingNumber; null fails the
                // test. For example, 120 liveborn and 8 stillborn over 10 farrowings give a total
                // born of 12.8 per litter.
                if (item.LivebornNumber != null && item.StillbornNumber != null && item.FarrowingNumber > 0)
                    batchResultCriterion.TotalBornByParity = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)((int)item.LivebornNumber + (int)item.StillbornNumber), (Decimal)(item.FarrowingNumber == 0 ? 1 : item.FarrowingNumber)), 1);
                if (item.LivebornNumber != null && item.FarrowingNumber > 0)
                    batchResultCriterion.LivebornByParity = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.LivebornNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.FarrowingNumber, 1)), 1);
                // Kept per litter is gated on FarrowingNumber but divides by
                // FarrowingWithKeptNumber.
                if (item.KeptNumber != null && item.FarrowingNumber > 0)
                    batchResultCriterion.KeptByParity = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.KeptNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.FarrowingWithKeptNumber, 1)), 1);
                if (item.StillbornNumber != null && item.FarrowingNumber > 0)
                    batchResultCriterion.StillbornByParity = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.StillbornNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.FarrowingNumber, 1)), 1);

                // Weaned per weaning, first over all three sources, then over normal weaning
                // alone. Both require a positive WeaningNumber.
                if (item.WeaningWeanedByNumber != null || item.AdoptiveWeaningWeanedByNumber != null || item.ArtificialWeaningWeanedByNumber != null)
                    if (item.WeaningNumber > 0)
                        batchResultCriterion.TotalWeanedByByParity = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Convert.ToDecimal(Porc.Common.PONumericHelper.Nvl(item.WeaningWeanedByNumber) + Porc.Common.PONumericHelper.Nvl(item.AdoptiveWeaningWeanedByNumber) + Porc.Common.PONumericHelper.Nvl(item.ArtificialWeaningWeanedByNumber)) / Convert.ToDecimal(Porc.Common.PONumericHelper.Nvl(item.WeaningNumber, 1)), 1);
                if (item.WeaningWeanedByNumber != null)
                    if (item.WeaningNumber > 0)
                        batchResultCriterion.WeaningWeanedByByParity = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.WeaningWeanedByNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.WeaningNumber, 1)), 1);
                // First-parity weaned per weaning divides by WeaningFirstParityNumber, passed
                // through Nvl with 1.
                if (item.WeaningWeanedByFirstParityNumber != null)
                    batchResultCriterion.WeaningWeanedByFirstParity = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.WeaningWeanedByFirstParityNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.WeaningFirstParityNumber, 1)), 1);

                batchResultCriterion.ReformedFemalesOnWeaningNumber = item.ReformedFemalesOnWeaningNumber;

                // Summary values go into the single shared AverageResultCriterion on every pass.
                // Each field therefore ends with the value from the last group, in sort order,
                // whose tested source is non-null. Nothing is written when calculationAverage is
                // false.
                if (calculationAverage == true)
                {
                    // Each summary average divides a cross-group total by the number of groups in
                    // the matching category, to one decimal, with the group count passed through
                    // Nvl with 1. For example, 120 coverings over 6 groups with coverings give
                    // 20.0.
                    if (item.GroupWithCoveringCoveringNumber != null)
                        batchResultCriteria.AverageResultCriterion.CoveringAverageNumber = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.GroupWithCoveringCoveringNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.GroupWithCoveringNumber, 1)), 1);
                    if (item.GroupWithCoveringCoveringGiltNumber != null)
                        batchResultCriteria.AverageResultCriterion.CoveringGiltAverageNumber = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.GroupWithCoveringCoveringGiltNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.GroupWithCoveringNumber, 1)), 1);
                    if (item.GroupWithKnownQualifiedCoveringNonFertilizingCoveringNumber != null)
                        batchResultCriteria.AverageResultCriterion.NonFertilizingCoveringAverageNumber = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.GroupWithKnownQualifiedCoveringNonFertilizingCoveringNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.GroupWithKnownQualifiedCoveringNumber, 1)), 1);
                    if (item.GroupWithKnownQualifiedCoveringCoveringOnCoveringNumber != null)
                        batchResultCriteria.AverageResultCriterion.CoveringOnCoveringAverageNumber = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.GroupWithKnownQualifiedCoveringCoveringOnCoveringNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.GroupWithKnownQualifiedCoveringNumber, 1)), 1);

                    // Farrowing-stage summaries, including the liveborn and stillborn ones below,
                    // use GroupWithKnownFarrowingNumber as their divisor.
                    if (item.GroupWithKnownFarrowingAbortionNumber != null)
                        batchResultCriteria.AverageResultCriterion.AbortionAverageNumber = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.GroupWithKnownFarrowingAbortionNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.GroupWithKnownFarrowingNumber, 1)), 1);
                    if (item.GroupWithKnownFarrowingFarrowingNumber != null)
                        batchResultCriteria.AverageResultCriterion.FarrowingAverageNumber = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.GroupWithKnownFarrowingFarrowingNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.GroupWithKnownFarrowingNumber, 1)), 1);
                    // The summary farrowing rate is a percentage: farrowings over the coverings of
                    // the groups with known farrowing. For example, 150 over 200 gives 75.0.
                    if (item.GroupWithKnownFarrowingFarrowingNumber != null)
                        batchResultCriteria.AverageResultCriterion.FarrowingAverageRate = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.GroupWithKnownFarrowingFarrowingNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.GroupWithKnownFarrowingCoveringNumber, 1)) * 100, 1);
                    // The total-born summary adds liveborn and stillborn through Nvl, so it is
                    // computed when either count is known.
                    if (item.GroupWithKnownFarrowingLivebornNumber != null || item.GroupWithKnownFarrowingStillbornNumber != null)
                        batchResultCriteria.AverageResultCriterion.TotalBornAverageNumber = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide(Porc.Common.PONumericHelper.Nvl(item.GroupWithKnownFarrowingLivebornNumber) + Porc.Common.PONumericHelper.Nvl(item.GroupWithKnownFarrowingStillbornNumber), (Decimal)Porc.Common.PONumericHelper.Nvl(item.GroupWithKnownFarrowingNumber, 1)), 1);
                    if (item.GroupWithKnownFarrowingLivebornNumber != null)
                        batchResultCriteria.AverageResultCriterion.LivebornAverageNumber = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.GroupWithKnownFarrowingLivebornNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.GroupWithKnownFarrowingNumber, 1)), 1);
                    if (item.GroupWithKnownLivebornSexMaleNumber != null)
                        batchResultCriteria.AverageResultCriterion.MaleLivebornAverageNumber = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.GroupWithKnownLivebornSexMaleNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.GroupWithKnownFarrowingNumber, 1)), 1);
                    if (item.GroupWithKnownLivebornSexFemaleNumber != null)
                        batchResultCriteria.AverageResultCriterion.FemaleLivebornAverageNumber = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.GroupWithKnownLivebornSexFemaleNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.GroupWithKnownFarrowingNumber, 1)), 1);
                    if (item.GroupWithKnownFarrowingStillbornNumber != null)
                        batchResultCriteria.AverageResultCriterion.StillbornAverageNumber = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.GroupWithKnownFarrowingStillbornNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.GroupWithKnownFarrowingNumber, 1)), 1);
                    // The mummified and kept summaries divide by their own group counts, not by
                    // the farrowing group count.
                    if (item.GroupWithKnownMummifiedNumber != null)
                        batchResultCriteria.AverageResultCriterion.MummifiedAverageNumber = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.GroupWithKnownMummifiedMummifiedNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.GroupWithKnownMummifiedNumber, 1)), 1);
                    if (item.GroupWithKnownKeptNumber != null)
                        batchResultCriteria.AverageResultCriterion.KeptAverageNumber = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.GroupWithKnownKeptKeptNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.GroupWithKnownKeptNumber, 1)), 1);

                    // Weaning summaries divide by GroupWithKnownWeaningNumber.
                    if (item.GroupWithKnownWeaningTotalWeaningsNumber != null)
                        batchResultCriteria.AverageResultCriterion.TotalWeaningsAverageNumber = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.GroupWithKnownWeaningTotalWeaningsNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.GroupWithKnownWeaningNumber, 1)), 1);
                    if (item.GroupWithKnownWeaningTotalWeanedByNumber != null)
                        batchResultCriteria.AverageResultCriterion.TotalWeanedByAverageNumber = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.GroupWithKnownWeaningTotalWeanedByNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.GroupWithKnownWeaningNumber, 1)), 1);

                    // The ultrasonography and reformed-female summaries divide by the
                    // qualified-covering group count, like the non-fertilizing and
                    // covering-on-covering summaries above.
                    if (item.GroupWithKnownQualifiedCoveringEmptyUltrasonographyNumber != null)
                        batchResultCriteria.AverageResultCriterion.EmptyUltrasonographyAverageNumber = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.GroupWithKnownQualifiedCoveringEmptyUltrasonographyNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.GroupWithKnownQualifiedCoveringNumber, 1)), 1);
                    if (item.GroupWithKnownQualifiedCoveringEmptyReformedFemaleNumber != null)
                        batchResultCriteria.AverageResultCriterion.EmptyReformedFemaleAverageNumber = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Decimal.Divide((Decimal)item.GroupWithKnownQualifiedCoveringEmptyReformedFemaleNumber, (Decimal)Porc.Common.PONumericHelper.Nvl(item.GroupWithKnownQualifiedCoveringNumber, 1)), 1);
                }
                
                // Each line is added only after all its fields are set. BatchCriteria therefore
                // follows the sort order, and each GroupId equals its list position plus 1.
                batchResultCriteria.BatchCriteria.Add(batchResultCriterion);
            }

            return batchResultCriteria;
        }

    }
}
