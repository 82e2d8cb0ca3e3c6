/*
 * Validates a weaning log filter and returns its errors in a BusinessResult. The production units
 * are checked first, and the date period only when they pass.
 */
#pragma warning disable IDE0130 // Namespace does not match folder structure

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Logs.Weanings
{
	public static class LogBreedingWeaningRule
	{
		public static BusinessResult CheckLogBreedingWeaningFilter(FilterLogBreedingWeaning filter)
		{
			BusinessResult result = new BusinessResult();

			if (filter.ProductionUnitIds.IsEmpty())
			{
				result.AddError(() => filter.ProductionUnitIds, BusinessErrorKindsCore.ProductionUnitIdNeeded, "//Core.Common.Errors.ProductionUnitIdNeeded");
			}
			if (result.IsSuccess)
			{
				// Both bounds must be set. For example, a DateFrom on the 10th with a DateTo on
				// the 5th adds the error against DateTo.
				if (filter.DateFrom.HasValue && filter.DateTo.HasValue && filter.DateTo.Value.IsLessThan(filter.DateFrom.Value))
				{
					result.AddError(() => filter.DateTo, BusinessErrorKindsCore.FilterPeriodDateInvalid, "//Core.Breeding.Filters.FilterPeriod.InvalidDateTo");
				}
			}

			return result;
		}
	}
}
