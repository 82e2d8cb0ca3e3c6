#region Using Directives

using System.Collections.Generic;
using System.Linq;

using Lanlavik.Porc.Core.Breeding.Batches;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    /// <summary>
    /// Defines the Fertility Analysis Rule class.
    /// </summary>
    public static partial class FertilityAnalysisRule
    {
        /// <summary>
        /// Gets the last batches.
        /// </summary>
        /// <param name="batchesNumber">
        /// The batches number.
        /// </param>
        /// <param name="batchesEvent">
        /// The batches event.
        /// </param>
        /// <param name="batches">
        /// The batches.
        /// </param>
        /// <returns>
        /// Returns the last batches.
        /// </returns>
        public static List<Batch> GetLastBatches(int batchesNumber, BatchesFertilityAnalisysEvent batchesEvent, List<Batch> batches)
        {
            if (batches == null)
            {
                throw new System.ArgumentNullException("batches");
            }

            // Stays empty for any other event kind, so the method returns an empty list rather
            // than failing.
            var lastBatches = new List<Batch>();

            // Preparation des nb dernières bandes
            // ordonnées par et bandes couvertes pour la date
            switch (batchesEvent)
            {
                case BatchesFertilityAnalisysEvent.CoveringDate:
                    // Batches with no covered sows are dropped before counting, so fewer than
                    // batchesNumber batches may come back. Descending order plus Take keeps the
                    // most recent ones.
                    lastBatches = batches.Where((item) => item.CoveredSow > 0).OrderByDescending(item => item.EventDate).Take(batchesNumber).ToList();
                    break;
                case BatchesFertilityAnalisysEvent.WeaningDate:
                    // Same selection, but filtered on weaned sows for weaning-based analysis.
                    lastBatches = batches.Where((item) => item.WeanedSow > 0).OrderByDescending(item => item.EventDate).Take(batchesNumber).ToList();
                    break;
            }

            // reordonnée par date avant de rendre la liste
            return lastBatches.OrderBy(item => item.EventDate).ToList();
        }

        /// <summary>
        /// Return the start date of the specified period. The specified period is based on analysis dates and the length of the analysis period.
        /// </summary>
        /// <param name="periodMode">The type of analysis length.</param>
        /// <param name="dayNumber">
        /// Indicates the length of a day period (whatever period mode afterward). This value is used to search for the start date of specified period.
        /// Period starting date =
        /// analysisEndDate + (-1 x Arrondi.Sup( (analysisEndDate - eventDate in days - 1) / (this.DayNumber), 0 ) x this.DayNumber.
        /// That is to say starting date = endDate - (-1 x Arrondi.Sup( diffDays / dayNumber, 0 ) x dayNumber). When we have counted dayNumber days from the specified startDate 
        /// we fall within the range of the specified endDate. Length calcul examples :  
        /// Denoting : T = period duration (7 days), A = eventDate, a = analysisEndDate, D=dayNumber (number of days before analysis date) :
        /// T *ROUNDUP(Diff(a-A)/T, 0) => 7 * 7 / 7. The difference between our event date start date is 49 therefore we will have a period beginning 7 weeks before a. 
        /// Now T * ROUNDUP(Diff(a-A)/T, 0) => 7 * 8 / 7. The difference here is days is 50 therefore we will have a period beginning 8 weeks before a.
        /// Now T * ROUNDUP(Diff(a-A)/T, 0) => 7 * 5/7. The difference here is days is 40 therefore we will have a period beginning 6 weeks before a.
        /// The same goes for D youc an define day period.
        /// </param>
        /// <param name="analysisEndDate">The end date of the analysis.</param>
        /// <param name="eventDate">Batch date.</param>
        /// <returns>Returns the start of the specified period.</returns>
        private static System.DateTime SearchForPeriodStartDate(FertilityAnalysisPeriodDuration periodMode, int? dayNumber, System.DateTime analysisEndDate, System.DateTime eventDate)
        {
            // Only Day mode needs dayNumber, but the default branch also dereferences it, so any
            // other unlisted mode with a null dayNumber fails there instead.
            if (periodMode == FertilityAnalysisPeriodDuration.Day && dayNumber == null)
            {
                throw new System.ArgumentNullException("dayNumber");
            }

            var startDate = new System.DateTime();

            switch (periodMode)
            {
                case FertilityAnalysisPeriodDuration.None: 
                    // No period criteria - Determine a period corresponding to a current batch
                    return eventDate;

                case FertilityAnalysisPeriodDuration.Week:
                    startDate = analysisEndDate.AddDays(-6);
                    // The week period is the 7-day window ending at analysisEndDate, shifted back
                    // by whole weeks to the one holding the event. Example: end date on day 56,
                    // window starts day 50; an event on day 10 gives 40/7 ≈ 5.71, rounded up to 6,
                    // so the start is day 50 - 42 = day 8; an event on day 47 gives 3/7, rounded
                    // up to 1, so the start is day 43.
                    return startDate.AddDays(-1 * (Math.Ceiling((startDate - eventDate).Days / 7.0) * 7));

                case FertilityAnalysisPeriodDuration.Month:
                    // Month, trimester and year periods are calendar-aligned and ignore
                    // analysisEndDate and dayNumber.
                    return new System.DateTime(eventDate.Year, eventDate.Month, 1);

                case FertilityAnalysisPeriodDuration.Trimester:
                    int trimesterMonthStart;
                    // Months 1-3, 4-6, 7-9 and 10-12 map to trimesters starting in January, April,
                    // July and October.
                    if (eventDate.Month > 9)
                    {
                        trimesterMonthStart = 10;
                    }
                    else if (eventDate.Month > 6)
                    {
                        trimesterMonthStart = 7;
                    }
                    else if (eventDate.Month > 3)
                    {
                        trimesterMonthStart = 4;
                    }
                    else
                    {
                        trimesterMonthStart = 1;
                    }

                    return new System.DateTime(eventDate.Year, trimesterMonthStart, 1);

                case FertilityAnalysisPeriodDuration.Year:
                    return new System.DateTime(eventDate.Year, 1, 1);

                default:
                    // The first window of dayNumber days ends on analysisEndDate inclusive, hence
                    // the +1.
                    startDate = analysisEndDate.AddDays(-dayNumber.Value + 1);
                    // Rounding up to whole windows keeps every start date on the same dayNumber
                    // grid anchored at the analysis end, on the window holding the event. Example:
                    // dayNumber 10, end day 100, window starts day 91; an event on day 64 gives
                    // 27/10 = 2.7, rounded up to 3, so the start is day 61.
                    return startDate.AddDays(-1 * (Math.Ceiling(((double)(startDate - eventDate).Days) / ((double)dayNumber.Value)) * dayNumber.Value));
            }
        }

        /// <summary>
        /// Computes the key.
        /// </summary>
        /// <param name="productionUnitId">
        /// The production unit id.
        /// </param>
        /// <param name="criteriaCountersKind">
        /// The criteria counters kind.
        /// </param>
        /// <param name="periodStartDate">
        /// The period start date.
        /// </param>
        /// <returns>
        /// Returns the key.
        /// </returns>
        public static string ComputeKey(System.Guid productionUnitId, FertilityAnalysisCriteriaCountersKind criteriaCountersKind, System.DateTime periodStartDate)
        {
            // The parts are concatenated with no separator. Formatting the date with the invariant
            // culture keeps the key the same whatever the thread culture is.
            return productionUnitId.ToString() + criteriaCountersKind.ToString() + periodStartDate.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
