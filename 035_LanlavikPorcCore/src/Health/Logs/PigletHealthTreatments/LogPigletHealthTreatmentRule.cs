using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using System;

namespace Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments
{
    /// <summary>
    /// Rule to treat <see cref="LogPigletHealthTreatment"/>
    /// </summary>
    public static class LogPigletHealthTreatmentRule
    {
        /// <summary>
        /// Checks the filter
        /// </summary>
        /// <param name="filter"><see cref="FilterLogPigletHealthTreatment"/></param>
        /// <returns>The validation result</returns>
        public static BusinessResult CheckFilter(FilterLogPigletHealthTreatment filter)
        {
            // An empty result means the filter is valid; when either date is missing no check is
            // made.
            BusinessResult result = new BusinessResult();

            // Si DateFrom et DateTo sont saisies, DateTo ne doit pas etre inferieure à DateFrom
            if (filter.DateFrom.HasValue)
            {
                if ((filter.DateTo.HasValue))
                {
                    // Only the date part is compared, so the same day with an earlier time is
                    // still accepted.
                    if (filter.DateFrom.Value.IsGreaterThan(filter.DateTo.Value, DateComparisonType.DateOnly))
                    {
                        result.AddError(() => filter.DateTo,
                            Porc.Core.BusinessErrorKindsCore.Health.FilterPeriodDateInvalid,
                            "Core.Breeding.Filters.FilterPeriod.InvalidDateTo");
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Calculate the piglet age in function of the breeding event
        /// </summary>
        /// <param name="logPigletHealthTreatment"><see cref="LogPigletHealthTreatment"/></param>
        /// <returns>Age</returns>
        public static int GetPigletAge(LogPigletHealthTreatment logPigletHealthTreatment)
        {
            if (logPigletHealthTreatment == null)
                throw new ArgumentNullException("logPigletHealthTreatment");

            int age = 0;
            // All three conditions are needed; a weaning event without an average age falls back
            // to counting days from the event.
            if (logPigletHealthTreatment.BreedingEventKind == BreedingEventKind.Piglet
                && logPigletHealthTreatment.BreedingEventNature == BreedingEventNature.Sevrage
                && logPigletHealthTreatment.WeanedAverageAge.HasValue)
            {
                // After weaning, the treatment comes before or after the event; subtracting (event
                // - treatment) days from the weaning age gives the age at treatment. Example:
                // weaned average age 28, event 10 days after treatment gives 18; event 5 days
                // before treatment gives 33.
                age = logPigletHealthTreatment.WeanedAverageAge.Value - logPigletHealthTreatment.EventDate.Subtract(logPigletHealthTreatment.TreatmentDate).Days;
            }
            else
            {
                // Otherwise the age counts from the breeding event date, so a treatment before the
                // event yields a negative age.
                age = logPigletHealthTreatment.TreatmentDate.Subtract(logPigletHealthTreatment.EventDate).Days;
            }
            return age;
        }
    }
}
