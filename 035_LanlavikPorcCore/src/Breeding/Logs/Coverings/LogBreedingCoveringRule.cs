/*
 * Checks a covering log filter. At least one production unit is required, and only when that holds
 * is the period checked.
 */
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Logs.Coverings
{
    /// <summary>
    /// rules pour LogBreedingCovering
    /// </summary>
    public static class LogBreedingCoveringRule
    {
        /// <summary>
        /// DateTo is flagged when it falls on an earlier day than DateFrom. A period with either
        /// date unset is accepted, and the same day with different times passes.
        /// </summary>
        public static BusinessResult CheckLogBreedingCoveringFilter(FilterLogBreedingCovering filter)
        {
            BusinessResult br = new BusinessResult();
            if (filter.ProductionUnitIds.IsEmpty()) br.AddError(() => filter.ProductionUnitIds, BusinessErrorKindsCore.ProductionUnitIdNeeded,"//Core.Common.Errors.ProductionUnitIdNeeded");
            if (br.IsSuccess)
            {
                if (filter.DateFrom.HasValue && filter.DateTo.HasValue
                    && DateHelper.IsLessThan(filter.DateTo.Value, filter.DateFrom.Value, DateComparisonType.DateOnly))
                    br.AddError(() => filter.DateTo, BusinessErrorKindsCore.FilterPeriodDateInvalid,"//Core.Breeding.Filters.FilterPeriod.InvalidDateTo");
            }
            return br;
        }
    }
}
