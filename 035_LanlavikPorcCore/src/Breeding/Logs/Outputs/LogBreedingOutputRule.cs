/*
 * Validates an output log filter: production units are mandatory, and a period ending on an
 * earlier day than it starts is refused.
 */
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Logs.Outputs
{
    /// <summary>
    /// rules pour LogBreedingOutput
    /// </summary>
    public static class LogBreedingOutputRule
    {
        /// <summary>
        /// An open period, with DateFrom or DateTo unset, passes. Equal dates pass too, since only
        /// dates are compared and DateTo must be strictly earlier to fail.
        /// </summary>
        public static BusinessResult CheckLogBreedingOutputFilter(FilterLogBreedingOutput filter)
        {
            BusinessResult br = new BusinessResult();
            if (filter.ProductionUnitIds.IsEmpty()) br.AddError(() => filter.ProductionUnitIds, BusinessErrorKindsCore.ProductionUnitIdNeeded,"//Core.Common.Errors.ProductionUnitIdNeeded");
            if (br.IsSuccess)
            {
                if (filter.DateFrom.HasValue && filter.DateTo.HasValue
                    && DateHelper.IsLessThan(filter.DateTo.Value, filter.DateFrom.Value,DateComparisonType.DateOnly))
                    br.AddError(() => filter.DateTo, BusinessErrorKindsCore.FilterPeriodDateInvalid,"Core.Breeding.Filters.FilterPeriod.InvalidDateTo");
            }
            return br;
        }
    }
}
