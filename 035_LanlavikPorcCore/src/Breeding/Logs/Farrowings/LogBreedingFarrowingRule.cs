/*
 * Checks a farrowing log filter and returns its errors in a new BusinessResult rather than adding
 * them to an existing one.
 */
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Logs.Farrowings
{
    /// <summary>
    /// rules pour LogBreedingFarrowing
    /// </summary>
    public static class LogBreedingFarrowingRule
    {
        /// <summary>
        /// The production unit check comes first, and the period is examined only if it passed, so
        /// at most one error is reported. Example: DateFrom on the 10th and DateTo on the 9th gives
        /// a DateTo error.
        /// </summary>
        public static BusinessResult CheckLogBreedingFarrowingFilter(FilterLogBreedingFarrowing filter)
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
