/*
 * Validates an entry log filter: a production unit list is required, and the period is checked
 * only once that requirement holds.
 */
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Logs.Entries
{
    /// <summary>
    /// rules pour LogBreedingEntry
    /// </summary>
    public static class LogBreedingEntryRule
    {
        /// <summary>
        /// DateTo is rejected only when both dates are set and DateTo falls on an earlier day than
        /// DateFrom; times of day are ignored. Each call returns a new BusinessResult.
        /// </summary>
        public static BusinessResult CheckLogBreedingEntryFilter(FilterLogBreedingEntry filter)
        {
            BusinessResult br = new BusinessResult();
            if (filter.ProductionUnitIds.IsEmpty()) br.AddError(() => filter.ProductionUnitIds, BusinessErrorKindsCore.ProductionUnitIdNeeded, "//Core.Common.Errors.ProductionUnitIdNeeded");
            if (br.IsSuccess)
            {
                if (filter.DateFrom.HasValue && filter.DateTo.HasValue
                    && DateHelper.IsLessThan(filter.DateTo.Value, filter.DateFrom.Value, Lanlavik.DateComparisonType.DateOnly))
                    br.AddError(() => filter.DateTo, BusinessErrorKindsCore.FilterPeriodDateInvalid, "//Core.Breeding.Filters.FilterPeriod.InvalidDateTo");
            }
            return br;
        }
    }
}
