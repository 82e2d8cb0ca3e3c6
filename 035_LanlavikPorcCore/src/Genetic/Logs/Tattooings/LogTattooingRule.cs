/*
 * Validates a tattooing log filter and computes the average weight of tattooed animals. The filter
 * needs at least one production unit, and when both period dates are set the end may not fall
 * before the start. The average is rounded to a whole number and is null whenever it cannot be
 * computed.
 */
using System;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
    /// <summary>Classe des règles métier associées aux tatouages.</summary>
    public static class LogTattooingRule
    {
        /// <summary>Vérifiction du filtre.</summary>
        /// <param name="filter">Filtre.</param>
        /// <returns>Erreur de vérification de la valeur de saisie.</returns>
        public static Data.BusinessResult CheckLogTattooingFilter(FilterLogTattooing filter)
        {
            // A null filter throws instead of producing a business error.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            Data.BusinessResult result = new Data.BusinessResult();

            if (filter.ProductionUnitIds.IsEmpty())
            {
                result.AddError(() => filter.ProductionUnitIds, BusinessErrorKindsCore.ProductionUnitIdNeeded, "//Core.Common.Errors.ProductionUnitIdNeeded");
            }

            // The period is checked only when the production unit check passed.
            if (result.IsSuccess)
            {
                if (filter.DateFrom != null)
                {
                    if (filter.DateTo != null)
                    {
                        // This compares dates only, so an end on the same day as the start is
                        // accepted.
                        if (DateHelper.IsLessThan(filter.DateTo.Value, filter.DateFrom.Value, DateComparisonType.DateOnly))
                        {
                            result.AddError(() => filter.DateTo, BusinessErrorKindsCore.FilterPeriodDateInvalid, "//Core.Breeding.Filters.FilterPeriod.InvalidDateTo");
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>Obtention du poids moyen des tatoués.</summary>
        /// <param name="totalWeight">Poids total.</param>
        /// <param name="tattooedNumber">Nombre de tatoués.</param>
        /// <returns>Poids moyen des tatoués.</returns>
        public static decimal? GetTattooedAverageWeight(decimal? totalWeight, int? tattooedNumber)
        {
            decimal? result = null;
            // A missing weight, a missing count, or a count of zero or less returns null, which
            // avoids dividing by zero.
            if (totalWeight.HasValue && tattooedNumber.HasValue && tattooedNumber > 0)
            {
                // The quotient is rounded to zero decimals and cast to int, so the result has no
                // fraction. For example, 1000 over 4 gives 250.
                result = (int)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, totalWeight.Value / tattooedNumber.Value, 0);
            }

            return result;
        }
    }
}
