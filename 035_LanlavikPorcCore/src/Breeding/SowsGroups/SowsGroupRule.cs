/*
 * Validates sows groups before they are saved, and formats their codes for display.
 * IsValidSowsGroup checks that the code, name and production unit are set, and that dynamic groups
 * have criteria. It then merges in IsCodeOrNameValid's uniqueness check against the other groups.
 * Every check adds its error to one BusinessResult instead of stopping at the first failure, and
 * the result's bool Value mirrors success. GetSowsGroupList joins group codes into one separated
 * string.
 */
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.SowSheets;
using Lanlavik.Porc.Core.Common;
using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
  public static class SowsGroupRule
  {
    #region Public Methods

    /// <summary>
    /// Prefixes each code with the separator and then strips the leading one: codes A and B with
    /// "," build ",A,B" and return "A,B". A null list returns an empty string before the separator
    /// is checked, so a null separator throws only when a list is given.
    /// </summary>
    public static string GetSowsGroupList(List<SowsGroup> sowsGroups, string separator = ",")
    {
      string listCSV = string.Empty;
      if (sowsGroups == null) return listCSV;

      if (separator == null) throw new ArgumentNullException(paramName: nameof(separator));

      foreach (SowsGroup sowsGroup in sowsGroups)
      {
        listCSV += separator + sowsGroup.Code;
      }

      if (!EnumerableHelper.IsEmpty(collection: listCSV))
      {
        listCSV = listCSV.Substring(startIndex: separator.Length);
      }

      return listCSV;
    }

    public static BusinessResult<bool> IsCodeOrNameValid(SowsGroup sowsGroup, string code, string name, List<SowsGroup> sowsGroups)
    {
      BusinessResult<bool> businessResult = new BusinessResult<bool>();

      if (sowsGroups != null)
      {
        foreach (SowsGroup item in sowsGroups)
        {
          // A group with the same Id as sowsGroup is skipped, so an edited group never clashes
          // with its own stored code or name. Each other matching group adds its own error, so
          // several duplicates give several errors.
          if (POStringHelper.AreEqual(first: item.Code, second: code) && (!GuidHelper.IsEqual(value1: item.Id, value2: sowsGroup.Id)))
          {
            businessResult.AddError(expression: () => sowsGroup.Code, errorKind: BusinessErrorKindsCore.SowsGroupUniqueCodeName, messageKey: "Core.Breeding.Errors.SowsGroupExist", parameters: code);
          }

          if (POStringHelper.AreEqual(first: item.Name, second: name) && (!GuidHelper.IsEqual(value1: item.Id, value2: sowsGroup.Id)))
          {
            businessResult.AddError(expression: () => sowsGroup.Name, errorKind: BusinessErrorKindsCore.SowsGroupUniqueCodeName, messageKey: "Core.Breeding.Errors.SowsGroupExist", parameters: name);
          }
        }
      }

      businessResult.Value = businessResult.IsSuccess;
      return businessResult;
    }

    public static BusinessResult<bool> IsValidSowsGroup(SowsGroup sowsGroup, List<SowsGroup> sowsGroups)
    {
      BusinessResult<bool> businessResult = new BusinessResult<bool>();

      if (String.IsNullOrEmpty(value: sowsGroup.Code))
      {
        businessResult.AddError(expression: () => sowsGroup.Code, errorKind: BusinessErrorKindsCore.SowsGroupCodeMandatory, messageKey: "Core.Breeding.Errors.SowsGroupCodeMandatory");
      }

      if (String.IsNullOrEmpty(value: sowsGroup.Name))
      {
        businessResult.AddError(expression: () => sowsGroup.Name, errorKind: BusinessErrorKindsCore.SowsGroupNameMandatory, messageKey: "Core.Breeding.Errors.SowsGroupNameMandatory");
      }

      businessResult.Merge(businessResult: IsCodeOrNameValid(sowsGroup, sowsGroup.Code, sowsGroup.Name, sowsGroups));

      if (GuidHelper.IsNullOrEmpty(value: sowsGroup.ProductionUnitId))
      {
        businessResult.AddError(expression: () => sowsGroup.ProductionUnitId, errorKind: BusinessErrorKindsCore.ProductionUnitNull, messageKey: "Core.Company.Errors.ProductionUnitNull");
      }

      // Only dynamic groups must have criteria.
      if ((sowsGroup.SowsGroupType == SowsGroupType.Dynamic) && (String.IsNullOrEmpty(sowsGroup.Criteria)))
      {
        businessResult.AddError(expression: () => sowsGroup.Criteria, errorKind: BusinessErrorKindsCore.SowsGroupCriteriaNull, messageKey: "Core.Breeding.Errors.SowsGroupCriteriaNull");
      }

      // Set after the merge and every other check, so Value is false if any mandatory, uniqueness,
      // production unit or criteria error was added.
      businessResult.Value = businessResult.IsSuccess;
      return businessResult;
    }

    #endregion PublicMethods
  }
}
