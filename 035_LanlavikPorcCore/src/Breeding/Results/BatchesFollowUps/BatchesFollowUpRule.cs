/*
 * Validates a batches follow-up filter against the current batches management mode and collects
 * every failed rule into a BusinessResult instead of throwing. When batches are managed, the
 * selection flags on the filter decide which batch, event and weaning-date fields are required.
 * When the mode is None, a covering date and covering group number are required instead. Each
 * error carries the offending property, an error kind and a resource key.
 */
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{
	/// <summary>
	/// Contain the business rule for BatchesFollowUp
	/// </summary>
	public static partial class BatchesFollowUpRule
	{
		#region Check rules Methods

		/// <summary>
		/// Check filters of BatchesFollowUp request 
		/// </summary>
		/// <param name="filter">Filter to check</param>
		/// <param name="batchesManagementMode">Current BatchesManagementMode</param>
		/// <returns>BusinessResult of filter</returns>
		public static BusinessResult CheckFilterBatchesFollowUp(FilterBatchesFollowUp filter, BatchesManagementMode batchesManagementMode)
		{
			// Errors accumulate here, so one call can report several problems at once, and a
			// result with no errors means the filter passed; filter must not be null, since every
			// branch reads it.
			BusinessResult result = new BusinessResult();

			switch (batchesManagementMode)
			{
				// Every mode other than None falls here, so a new BatchesManagementMode
				// value gets the batch checks unless it is given its own case.
				default:

					// A null, zero or negative count fails, e.g. BatchesNumber 0 adds an error
					// while 3 passes.
					if (filter.IsLastBatchSelected == true && (filter.BatchesNumber == null || ((int)filter.BatchesNumber) < 1))
					{
						result.AddError(() => filter.BatchesNumber,
						                BusinessErrorKindsCore.BatchesFollowUp.BatchesNumberMandatory,
						                "Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUpControl.BatchesNumberMandatory");
					}

					if (filter.IsLastBatchSelected && filter.BatchesEvent == null)
					{
						result.AddError(() => filter.BatchesEvent,
						                BusinessErrorKindsCore.BatchesFollowUp.BatchesEventMandatory,
						                "Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUpControl.BatchesEventMandatory");
					}

					if (filter.IsBatchSelected && EnumerableHelper.IsNullOrEmpty(filter.BatchIds))
					{
						result.AddError(() => filter.BatchIds,
						                BusinessErrorKindsCore.BatchesFollowUp.BatchIdsMandatory,
						                "Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUpControl.BatchIdsMandatory");
					}

					// Either date alone is enough; only both missing is an error.
					if (filter.IsWeanedSelected && filter.FirstDate == null && filter.LastDate == null)
					{
						result.AddError(() => filter.FirstDate,
						                BusinessErrorKindsCore.BatchesFollowUp.FirstDateMandatory,
						                "Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUpControl.FirstDateMandatory");
					}

					// Only the date part is compared, so a FirstDate later on the same day as
					// LastDate still passes; the error is attached to LastDate.
					if (filter.IsWeanedSelected && filter.FirstDate != null && filter.LastDate != null
					    && filter.FirstDate.IsGreaterThan(filter.LastDate, DateComparisonType.DateOnly))
					{
						result.AddError(() => filter.LastDate,
										BusinessErrorKindsCore.BatchesFollowUp.FirstLastDateError,
										"Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUpControl.FirstLastDateError");

					}
					break;
				// Without batch management the selection flags are ignored and covering fields are
				// checked instead.
				case BatchesManagementMode.None:

					if (filter.LastCoveringDate == null)
					{
						result.AddError(() => filter.LastCoveringDate,
										BusinessErrorKindsCore.BatchesFollowUp.LastCoveringDateMandatory,
										"Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUpControl.LastCoveringDateMandatory");
					}

					// As with BatchesNumber, null or any value below 1 is rejected.
					if (filter.CoveringGroupNumber == null || ((int)filter.CoveringGroupNumber) < 1)
					{
						result.AddError(() => filter.CoveringGroupNumber,
										BusinessErrorKindsCore.BatchesFollowUp.CoveringGroupNumberMandatory,
										"Core.Breeding.Results.BatchesFollowUps.FilterBatchesFollowUpControl.CoveringGroupNumberMandatory");
					}
					break;
			}

			return result;
		}
		#endregion
	}
}
