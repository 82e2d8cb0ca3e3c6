/*
 * Validates a weaning weight change: either batches or a complete period must be given, a weaned
 * weight is required, and the period's start may not fall after its end. Check runs
 * CheckMandatoryValues and then merges CheckPeriod, so every failure is reported together.
 */
using Lanlavik;
using Lanlavik.Data;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.Utils.WeaningWeightChanges
{
  public static class WeaningWeightChangeRule
  {
    #region Public methods

    public static BusinessResult Check(WeaningWeightChange weaningWeightChange, bool batchManagment)
    {
      var businessResult = CheckMandatoryValues(weaningWeightChange: weaningWeightChange, batchManagement: batchManagment);
      businessResult.Merge(CheckPeriod(weaningWeightChange: weaningWeightChange));

      return businessResult;
    }

    public static BusinessResult CheckMandatoryValues(WeaningWeightChange weaningWeightChange, bool batchManagement)
    {
      var businessResult = new BusinessResult();
      // A period is required only when no batch is selected; when batches are given, the dates are
      // not checked here. If both dates are missing, the period error goes on DateStart, and under
      // batch management a second error is placed on BatchIds. If just one date is missing, a
      // single error asks for both.
      if (!weaningWeightChange.BatchIds.Any())
      {
        if (!weaningWeightChange.DateStart.HasValue || !weaningWeightChange.DateEnd.HasValue)
        {
          if (!weaningWeightChange.DateStart.HasValue && !weaningWeightChange.DateEnd.HasValue)
          {
            businessResult.AddError(expression: () => weaningWeightChange.DateStart, errorKind: BusinessErrorKindsCore.ErrorUtils.PeriodMandatory, messageKey: "Core.Breeding.Utils.WeaningWeightChanges.Errors.PeriodMandatory");
            if (batchManagement && !weaningWeightChange.BatchIds.Any())
            {
              businessResult.AddError(expression: () => weaningWeightChange.BatchIds, errorKind: BusinessErrorKindsCore.ErrorUtils.BatchesOrPeriodMandatory, messageKey: "Core.Breeding.Utils.WeaningWeightChanges.Errors.BatchMandatory");
            }
          }
          else if (!weaningWeightChange.DateStart.HasValue || !weaningWeightChange.DateEnd.HasValue)
          {
            businessResult.AddError(expression: () => weaningWeightChange.DateStart, errorKind: BusinessErrorKindsCore.ErrorUtils.BatchesOrPeriodMandatory, messageKey: "Core.Breeding.Utils.WeaningWeightChanges.Errors.DateStartDateEndMandatory");
          }
        }
      }
      // Checked whatever batches or dates were given.
      if (!weaningWeightChange.WeanedWeight.HasValue)
      {
        businessResult.AddError(expression: () => weaningWeightChange.WeanedWeight, errorKind: BusinessErrorKindsCore.ErrorUtils.WeanedWeightMandatory, messageKey: "Core.Breeding.Utils.WeaningWeightChanges.Errors.WeanedWeightMandatory");
      }

      return businessResult;
    }

    public static BusinessResult CheckPeriod(WeaningWeightChange weaningWeightChange)
    {
      var businessResult = new BusinessResult();
      // Runs only when both dates are set and compares the date parts alone, so times of day are
      // ignored. A start on day 10 with an end on day 9 puts the error on DateEnd. Missing dates
      // are left to CheckMandatoryValues.
      if (weaningWeightChange.DateStart.HasValue)
      {
        if (weaningWeightChange.DateEnd.HasValue && DateHelper.IsGreaterThan(weaningWeightChange.DateStart, weaningWeightChange.DateEnd, DateComparisonType.DateOnly))
        {
          businessResult.AddError(expression: () => weaningWeightChange.DateEnd, errorKind: BusinessErrorKindsCore.EndDateStartDateInvalid, messageKey: "Core.Breeding.Utils.WeaningWeightChanges.Errors.EndDateStartDateInvalid");
        }
      }

      return businessResult;
    }

    #endregion Public methods
  }
}
