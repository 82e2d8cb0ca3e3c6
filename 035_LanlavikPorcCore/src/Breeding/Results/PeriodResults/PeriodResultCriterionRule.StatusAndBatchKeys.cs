/*
 * Clears the figures of an elaborated period result criterion whose source data is flagged as
 * unavailable, and declares the key and counter types used to group results by batch and parity.
 * The status method reads the nullable Status flags already set on the criterion. For each flag
 * that is false or unset, it sets the dependent nullable figures to null, changing the criterion
 * in place. It must therefore run after those flags have been filled in. The batch key is a value
 * type whose hash and equality combine a batch id and a parity, and the batch class holds
 * per-batch event counts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Common.Results;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    public static partial class PeriodResultCriterionRule
    {
        #region UpdatePeriodResultCriterionWithStatus
        public static void UpdateElaboratedCriterionWithStatus(PeriodResultCriterion elaboratedCriterion)
        {
            // Throws at once on null, before any field is touched; every later step writes to this
            // same instance.
            if (elaboratedCriterion == null) throw new ArgumentNullException("elaboratedCriterion");

            // GetValueOrDefault turns an unset flag into false, so a null covering status clears
            // the same measured covering figures as an explicit false.
            if (!elaboratedCriterion.StatusCoveringRecording.GetValueOrDefault())
            {
                elaboratedCriterion.AveragePregnancyDuration = null;
                elaboratedCriterion.AverageIntervalWeaningFirstCovering = null;
                elaboratedCriterion.NumberIntervalWeaningFirstCovering = null;
                elaboratedCriterion.NumberIntervalWeaningFirstCoveringRange1 = null;
                elaboratedCriterion.NumberIntervalWeaningFirstCoveringRange2 = null;
                elaboratedCriterion.NumberIntervalWeaningFirstCoveringRange3 = null;
                elaboratedCriterion.AverageIntervalWeaningFertilizingCovering = null;
                elaboratedCriterion.NumberIntervalWeaningFertilizingCovering = null;
                elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange1 = null;
                elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange2 = null;
                elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange3 = null;
                elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange4 = null;
                elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange5 = null;
                elaboratedCriterion.NumberIntervalWeaningFertilizingCoveringRange6 = null;
                elaboratedCriterion.NumberShiftedCovering = null;
                elaboratedCriterion.NumberShiftedFirstCovering = null;
                elaboratedCriterion.NumberFertilizingShiftedFirstCovering = null;
                elaboratedCriterion.FertilizingShiftedFirstCoveringRate = null;
                elaboratedCriterion.FirstCoveringFirstParityAverageAge = null;
                elaboratedCriterion.IntervalEntryFirstCoveringFirstParity = null;
            }
            else
            {
                // When coverings are recorded, only the estimated weaning-to-fertilizing interval
                // is cleared. After this call the criterion therefore carries either the measured
                // covering figures or this estimate, never both.
                elaboratedCriterion.AverageEstimatedIntervalWeaningFertilizingCovering = null;
            }
            // The mummified counts per farrowing, including the total-born-plus-mummified figure,
            // depend on the mummified status alone.
            if (!elaboratedCriterion.StatusMummifiedRecording.GetValueOrDefault())
            {
                elaboratedCriterion.NumberMummifiedPerFarrowing = null;
                elaboratedCriterion.NumberTotalBornAndMummifiedPerFarrowing = null;
            }

            // The cull, death and herd-size counts for gilts and sows are cleared together
            // whenever the sows-in-production status is false or unset.
            if (!elaboratedCriterion.StatusNumberOfSowsInProduction.GetValueOrDefault())
            {
                elaboratedCriterion.NumberReformedGilts = null;
                elaboratedCriterion.NumberDeadGilts = null;
                elaboratedCriterion.NumberReformedSows = null;
                elaboratedCriterion.NumberReformedFemalesOnEntry = null;
                elaboratedCriterion.NumberReformedFemalesOnCovering = null;
                elaboratedCriterion.NumberReformedFemalesOnAbortion = null;
                elaboratedCriterion.NumberReformedFemalesOnWeaning = null;
                elaboratedCriterion.NumberDeadSows = null;
				elaboratedCriterion.NumberOfGiltsPresent = null;
                elaboratedCriterion.NumberOfSowsInProduction = null;
            }
            // Each of the three weaned-per-sow-per-year figures has its own status flag and is
            // cleared independently of the other two.
            if (!elaboratedCriterion.StatusNumberWeanedByPerPresentSowPerYear.GetValueOrDefault())
            {
                elaboratedCriterion.NumberWeanedByPerPresentSowPerYear = null;
            }
            if (!elaboratedCriterion.StatusNumberWeanedByPerProductiveSowPerYear.GetValueOrDefault())
            {
                elaboratedCriterion.NumberWeanedByPerProductiveSowPerYear = null;
            }
            if (!elaboratedCriterion.StatusNumberWeanedByPerSowInProductionPerYear.GetValueOrDefault())
            {
                elaboratedCriterion.NumberWeanedByPerSowInProductionPerYear = null;
            }
        }
        #endregion

        #region PeriodResultCriterionBatchKey
        /// <summary>
        /// Value key for a batch and parity pair. As a struct, its default Equals compares both
        /// fields, which agrees with the hash below.
        /// </summary>
        private struct PeriodResultCriterionBatchKey
        {
            public Guid BatchId { get; set; }
            public int Parity { get; set; }
            public override int GetHashCode()
            {
                // Combines both fields with XOR, so two keys with equal BatchId and Parity always
                // produce the same hash.
                return BatchId.GetHashCode() ^ Parity.GetHashCode();
            }
        }
        #endregion

        #region PeriodResultCriterionBatch
        /// <summary>
        /// Mutable counters for one batch and parity: coverings, outputs, farrowings and weanings.
        /// Each count starts at zero until it is set.
        /// </summary>
        private class PeriodResultCriterionBatch
        {
            public Guid BatchId { get; set; }
            public int Parity { get; set; }
            public int NumberOfCovering { get; set; }
            public int NumberOfOutput { get; set; }
            public int NumberOfFarrowing { get; set; }
            public int NumberOfWeaning { get; set; }
        }
        #endregion

        
    }
}
