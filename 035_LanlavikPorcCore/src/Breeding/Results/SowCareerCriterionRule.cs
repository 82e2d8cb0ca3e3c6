using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.Results
{
    /// <summary>
    /// Class to manange SowCareerResultCriteria
    /// </summary>
    public static partial class SowCareerCriterionRule
    {
        /// <summary>
        /// Global method witch launch calculations for all criteria for Career results
        /// </summary>
        /// <param name="sowCareerResultBreedingEvents">List of SowCareerBreedingEvent</param>
        /// <param name="dateToDay">date of calculation of results (most often actual date)</param>
        /// <param name="coveringFarrowingIntervalMax">Min days between techFarrowing and techCovering to be considered as a Weaning</param>
        /// <param name="coveringAbortionNewParityIntervalMin">Min days between techAbortion or techNewParity and techCovering for this one to be considered as valid</param>
        /// <param name="numberOfDaysToSowConsideredPregnantMin">Number of elapsed days to consider a sow is pregnant  - info for Farm Follow-up</param>
        /// <returns>List of SowCareerResultCriterion</returns>
        public static List<SowCareerResultCriterion> CalculationSowCareerCriterion(
            List<SowCareerResultBreedingEvent> sowCareerResultBreedingEvents, DateTime dateToDay,
            int coveringFarrowingIntervalMax, int coveringAbortionNewParityIntervalMin, int numberOfDaysToSowConsideredPregnantMin)
        {
            // Counting and result building both live outside this file; this method only chains
            // them. The counters are computed first from the events, then CalculationCareerResults
            // turns them into a keyed collection whose values become the returned list. The
            // trailing true is passed as a fixed flag to the counter step, so callers cannot
            // change it here.
            List<SowCareerResultCriterion> sowCareerResultCriteria =
                CalculationCareerResults(CalculationCareerCriteriaCounters(sowCareerResultBreedingEvents, dateToDay,
                    coveringFarrowingIntervalMax, coveringAbortionNewParityIntervalMin,
                    numberOfDaysToSowConsideredPregnantMin, true)).Values.ToList();
            // The list order follows the enumeration order of the Values collection returned by
            // CalculationCareerResults.
            return sowCareerResultCriteria;
        }
    }
}
