/*
 * Builds a batch result criterion from a preference target alert by copying its target values onto
 * a new BatchResultCriterion, grouped as mating, farrowing and weaning. Callers pass the alert and
 * get back a fresh criterion object on each call.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{
    using System;

    using Lanlavik.Porc.Core.Breeding.Preferences;

    /// <summary>
    /// The batches follow up rule.
    /// </summary>
    public static partial class BatchesFollowUpRule
    {
        #region Methods

        /// <summary>
        /// Create a "batch result criterion" from the preferences target alerts
        /// </summary>
        /// <param name="preferenceTargetAlert">
        /// The preference target alert.
        /// </param>
        /// <returns>
        /// The <see cref="BatchResultCriterion"/>.
        /// </returns>
        public static BatchResultCriterion GetBatchResultCriteriaTarget(PreferenceTargetAlert preferenceTargetAlert)
        {
            // Rejecting null here gives callers an ArgumentNullException naming the parameter,
            // instead of a NullReferenceException from the first property read below.
            if (preferenceTargetAlert == null)
            {
                throw new ArgumentNullException("preferenceTargetAlert");
            }

            // Each call creates a new criterion, so changing it does not affect any other
            // criterion built from the same alert. Criterion properties that are not assigned here
            // keep their default values. Several criteria are filled from Career-prefixed targets
            // rather than Batch-prefixed ones, for example TotalBornByParity comes from
            // CareerTotalBornNumberByLitterTarget and WeanedByByYear from
            // CareerWeanedNumberBySowByYearTarget. A changed mapping must keep each target paired
            // with its matching criterion.
            return new BatchResultCriterion
                {
                    // Mating
                    CoveringNumber = preferenceTargetAlert.BatchCoveringNumberTarget, 
                    CoveringGiltNumber = preferenceTargetAlert.BatchCoveredGiltsNumberTarget, 
                    FertilizingCoveringRate = preferenceTargetAlert.BatchFertilityRateTarget, 
                    CoveringOnCoveringNumber = preferenceTargetAlert.BatchReturnsToHeatNumberTarget, 

                    // Farrowing
                    FarrowingNumber = preferenceTargetAlert.BatchFarrowingNumberTarget, 
                    FarrowingRate = preferenceTargetAlert.BatchFarrowingRateTarget, 
                    TotalBornNumber = preferenceTargetAlert.BatchTotalBornNumberTarget, 
                    TotalBornByParity = preferenceTargetAlert.CareerTotalBornNumberByLitterTarget, 
                    LivebornNumber = preferenceTargetAlert.BatchLivebornNumberTarget, 
                    LivebornByParity = preferenceTargetAlert.CareerLivebornNumberByLitterTarget, 
                    StillbornOnTotalBornRate = preferenceTargetAlert.BatchStillbornRateOnTotalBornTarget, 

                    // Weaning
                    TotalWeanedByNumber = preferenceTargetAlert.BatchWeanedPigletsNumberTarget, 
                    TotalWeanedByByParity = preferenceTargetAlert.CareerWeanedPigletsNumberByLitterTarget, 
                    LossRateOnLiveborn = preferenceTargetAlert.CareerMortalityRateOnLivebornTarget, 
                    LossRateOnTotalBorn = preferenceTargetAlert.CareerMortalityRateOnTotalBornTarget, 
                    WeanedByWeightAverageValue = preferenceTargetAlert.CareerAverageWeightWeanedPigletTarget, 
                    WeanedByByYear = preferenceTargetAlert.CareerWeanedNumberBySowByYearTarget
                };
        }

        #endregion
    }
}
