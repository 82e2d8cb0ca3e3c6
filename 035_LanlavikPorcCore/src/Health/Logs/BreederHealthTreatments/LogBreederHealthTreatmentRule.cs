using Lanlavik.Data;
using Lanlavik;

namespace Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments
{
    /// <summary>
    /// Rule to treat <see cref="LogBreederHealthTreatment"/>
    /// </summary>
    public static class LogBreederHealthTreatmentRule
    {
        /// <summary>
        /// Checks the filter
        /// </summary>
        /// <param name="filter"><see cref="FilterLogBreederHealthTreatment"/></param>
        /// <returns>The validation result</returns>
        public static BusinessResult CheckFilter(FilterLogBreederHealthTreatment filter)
        {
            // A filter with only one date, or none, always returns this result with no error.
            BusinessResult result = new BusinessResult();

            // Si DateFrom et DateTo sont saisies, DateTo ne doit pas etre inferieure à DateFrom
            if (filter.DateFrom.HasValue)
            {
                if ((filter.DateTo.HasValue))
                {
                    // Dates are compared without the time part, so equal days pass whatever the
                    // hours.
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
    }
}
