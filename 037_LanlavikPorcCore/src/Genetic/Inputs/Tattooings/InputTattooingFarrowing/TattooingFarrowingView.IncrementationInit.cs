/*
 * Prepares the tattoo-number and specific-number state for a farrowing entry from a cross breed's
 * numbering settings. InitAutomaticIncrementation loads mask incrementation methods for
 * non-automatic kinds and asks the tattooing service for the last numbers used. From these it
 * derives start values, no-increment flags, male and female last-input values, whether the litter
 * is already numbered, and ContentThenRange prefixes. All results go into instance fields shared
 * with the rest of the partial class, and sub-results are merged into the returned BusinessResult.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Genetic.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding;
namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing
{
  /// <summary>
  /// Connects the Entities 'TattooingFarrowing'.
  /// </summary>
  public partial class TattooingFarrowingView : EntityViewBase<TattooingFarrowing>
  {


    #region Initialisation de l'incrementation

    /// <summary>
    /// A null cross breed leaves every field untouched and returns the fresh result.
    /// </summary>
    BusinessResult InitAutomaticIncrementation(CrossBreed crossBreed, DateTime farrowingDate)
    {
      var result = new BusinessResult();
      // The placeholder entries mirror the service list, where index 0 holds the tattoo number and
      // index 1 the specific number; the service call replaces this value before any read.
      var afterCrossBreedresult = new BusinessResult<List<LastTattooing>> { Value = new List<LastTattooing> { new LastTattooing(), new LastTattooing() } };
      var tattooingNoMethodResult = new BusinessResult<TattooingMaskInformation[]>();
      var specificNoMethodResult = new BusinessResult<TattooingMaskInformation[]>();

      if (crossBreed != null)
      {
        // Continues unless both kinds are Automatic; a single automatic kind still goes through.
        if (!(crossBreed.TattooingKind == TattooingKind.Automatic && crossBreed.SpecificTattooingKind == TattooingKind.Automatic))
        {
          if (crossBreed.TattooingKind != null)
          {
            if (crossBreed.TattooingKind != TattooingKind.Automatic)
            {
              // The method is built from the first/last range and mask. It is stored only on
              // success, so a failure leaves _tattooingNoMaskMethod as it was while its errors are
              // merged into result.
              tattooingNoMethodResult = CrossBreedRule.LoadingIncrementationMethod(crossBreed.FirstTattooing, crossBreed.LastTattooing, crossBreed.TattooingMask, string.Empty);
              result.Merge(tattooingNoMethodResult);

              if (tattooingNoMethodResult.IsSuccess)
                _tattooingNoMaskMethod = tattooingNoMethodResult.Value;
            }
          }

          if (PreferenceInputFarm.IsInputSpecificNo)
          {
            if (crossBreed.SpecificTattooingKind != null)
            {
              if (crossBreed.SpecificTattooingKind != TattooingKind.Automatic)
              {
                specificNoMethodResult = CrossBreedRule.LoadingIncrementationMethod(crossBreed.FirstSpecificNumber, crossBreed.LastSpecificNumber, crossBreed.SpecificNumberMask, string.Empty);
                result.Merge(specificNoMethodResult);

                if (specificNoMethodResult.IsSuccess)
                  _specificNoMaskMethod = specificNoMethodResult.Value;
              }
            }
          }

          // ProductionUnitId.Value throws when no production unit is set. The farrowing date's
          // year scopes the lookup.
          afterCrossBreedresult = ServiceProviderHelper<ITattooingService>.Instance.LoadLastTattooing(UserContext.Current.Specification.Id, CurrentNavigationContext.ProductionUnitId.Value, farrowingDate.Year, crossBreed.Id, BreedingEventId, PreferenceInputFarm.IdentificationKind);

          result.Merge(afterCrossBreedresult);

          // Reset first so values from a previous cross breed do not remain when a kind is not
          // Numeric.
          _firstlastTattooingNo = null;
          _firstlastSpecificNo = null;
          _notIncrementTattooingNo = false;
          _notIncrementSpecificNo = false;
          _lastInputTattooingNoM = null;
          _lastInputTattooingNoF = null;
          _lastInputSpecificNoM = null;
          _lastInputSpecificNoF = null;

          if (crossBreed.TattooingKind == TattooingKind.Numeric)
          {
            if (afterCrossBreedresult.IsSuccess && !EnumerableHelper.IsNullOrEmpty(afterCrossBreedresult.Value))
            {
              // With French identification, a stored number is reused only if its length equals
              // Constants.FrenchAdditionalNoLength. It is cut to the five characters from index 11
              // and keeps its breeding event id. Otherwise FirstTattooing is used with no breeding
              // event id. Other identification kinds reuse entry 0 whole when its TattooingNo is
              // non-empty.
              _firstlastTattooingNo = PreferenceInputFarm.IdentificationKind == IdentificationKind.French ? afterCrossBreedresult.Value[0] != null && !EnumerableHelper.IsNullOrEmpty(afterCrossBreedresult.Value[0].TattooingNo) && afterCrossBreedresult.Value[0].TattooingNo.Length == Constants.FrenchAdditionalNoLength ? new LastTattooing { BreedingEventId = afterCrossBreedresult.Value[0].BreedingEventId, TattooingNo = afterCrossBreedresult.Value[0].TattooingNo.Substring(11, 5) } : new LastTattooing { TattooingNo = crossBreed.FirstTattooing } : afterCrossBreedresult.Value[0] != null && !EnumerableHelper.IsNullOrEmpty(afterCrossBreedresult.Value[0].TattooingNo) ? afterCrossBreedresult.Value[0] : new LastTattooing { TattooingNo = crossBreed.FirstTattooing };
            }

            // True when the start value has no breeding event id, so it is the range start rather
            // than a number already given, and no male or female row holds FirstTattooing. The
            // comparison ignores case.
            _notIncrementTattooingNo = _firstlastTattooingNo != null &&
                                       GuidHelper.IsNullOrEmpty(_firstlastTattooingNo.BreedingEventId) &&
                                       !MalesTattooings.Where(item => !EnumerableHelper.IsNullOrEmpty(item.InputTattooingNo))
                                                  .Any(item => item.InputTattooingNo.Equals(crossBreed.FirstTattooing, StringComparison.CurrentCultureIgnoreCase)) &&
                                       !FemalesTattooings.Where(item => !EnumerableHelper.IsNullOrEmpty(item.InputTattooingNo))
                                                         .Any(item => item.InputTattooingNo.Equals(crossBreed.FirstTattooing, StringComparison.CurrentCultureIgnoreCase));
            // Males and females start from the same number, falling back to FirstTattooing when
            // the service gave nothing usable.
            _lastInputTattooingNoM = _lastInputTattooingNoF =
              _firstlastTattooingNo != null && !EnumerableHelper.IsNullOrEmpty(_firstlastTattooingNo.TattooingNo) ? _firstlastTattooingNo.TattooingNo : crossBreed.FirstTattooing;
          }

          if (PreferenceInputFarm.IsInputSpecificNo)
          {
            if (crossBreed.SpecificTattooingKind == TattooingKind.Numeric)
            {
              if (afterCrossBreedresult.IsSuccess && !EnumerableHelper.IsNullOrEmpty(afterCrossBreedresult.Value) && !EnumerableHelper.IsNullOrEmpty(crossBreed.FirstSpecificNumber))
              {
                // Entry 1 is reused when it has a specific number; otherwise FirstSpecificNumber
                // is used with no breeding event id.
                _firstlastSpecificNo = afterCrossBreedresult.Value[1] == null || EnumerableHelper.IsNullOrEmpty(afterCrossBreedresult.Value[1].SpecificNo) ? new LastTattooing { SpecificNo = crossBreed.FirstSpecificNumber } : afterCrossBreedresult.Value[1];
              }

              // Same rule as the tattoo flag, applied to specific numbers and FirstSpecificNumber.
              _notIncrementSpecificNo = _firstlastSpecificNo != null &&
                                        GuidHelper.IsNullOrEmpty(_firstlastSpecificNo.BreedingEventId) &&
                                        !MalesTattooings.Where(item => !EnumerableHelper.IsNullOrEmpty(item.SpecificNo))
                                                   .Any(item => item.SpecificNo.Equals(crossBreed.FirstSpecificNumber, StringComparison.CurrentCultureIgnoreCase)) &&
                                        !FemalesTattooings.Where(item => !EnumerableHelper.IsNullOrEmpty(item.SpecificNo))
                                                          .Any(item => item.SpecificNo.Equals(crossBreed.FirstSpecificNumber, StringComparison.CurrentCultureIgnoreCase));

              _lastInputSpecificNoM = _lastInputSpecificNoF = _firstlastSpecificNo != null && !EnumerableHelper.IsNullOrEmpty(_firstlastSpecificNo.SpecificNo) ? _firstlastSpecificNo.SpecificNo : crossBreed.FirstSpecificNumber;
            }
          }

          _newLitter = tattooingNewLitter || tattooingParameterNewLitter;

          var newTattooingNo = string.Empty;
          var newSpecificNo = string.Empty;

          if (_firstlastTattooingNo != null)
          {
            // A start value without a breeding event id is still unused, so it becomes the next
            // number as is. One from an earlier event is advanced by
            // NumberIncrementationWithLimit, bounded by the last number and mask and using the
            // method loaded above.
            newTattooingNo = GuidHelper.IsNullOrEmpty(_firstlastTattooingNo.BreedingEventId) ? _firstlastTattooingNo.TattooingNo
                    : CrossBreedRule.NumberIncrementationWithLimit(_firstlastTattooingNo.TattooingNo, crossBreed.LastTattooing, crossBreed.TattooingMask, _tattooingNoMaskMethod);
          }

          if (_firstlastSpecificNo != null)
          {
            newSpecificNo = GuidHelper.IsNullOrEmpty(_firstlastSpecificNo.BreedingEventId) ? _firstlastSpecificNo.SpecificNo
                    : CrossBreedRule.NumberIncrementationWithLimit(_firstlastSpecificNo.SpecificNo, crossBreed.LastSpecificNumber, crossBreed.SpecificNumberMask, _specificNoMaskMethod);
          }

          _lastLitter = false;
          // _lastLitter tells whether the next numbers already appear in the current rows; it
          // stays false for a new litter.
          if (!_newLitter && crossBreed != null)
          {
            if (!string.IsNullOrEmpty(newTattooingNo) && !string.IsNullOrEmpty(newSpecificNo))
            {
              // When both next numbers exist, each must already appear in a male or female row.
              // Unlike the checks above, this comparison is case-sensitive.
              _lastLitter = (FemalesTattooings.Any(item => !string.IsNullOrEmpty(item.InputTattooingNo) && item.InputTattooingNo.Equals(newTattooingNo, StringComparison.CurrentCulture))
                             || MalesTattooings.Any(item => !string.IsNullOrEmpty(item.InputTattooingNo) && item.InputTattooingNo.Equals(newTattooingNo, StringComparison.CurrentCulture))) &&
                            (FemalesTattooings.Any(item => !string.IsNullOrEmpty(item.SpecificNo) && item.SpecificNo.Equals(newSpecificNo, StringComparison.CurrentCulture))
                             || MalesTattooings.Any(item => !string.IsNullOrEmpty(item.SpecificNo) && item.SpecificNo.Equals(newSpecificNo, StringComparison.CurrentCulture)));
            }
            else if (!string.IsNullOrEmpty(newTattooingNo))
            {
              _lastLitter = FemalesTattooings.Any(item => !string.IsNullOrEmpty(item.InputTattooingNo) && item.InputTattooingNo.Equals(newTattooingNo, StringComparison.CurrentCulture)) ||
                            MalesTattooings.Any(item => !string.IsNullOrEmpty(item.InputTattooingNo) && item.InputTattooingNo.Equals(newTattooingNo, StringComparison.CurrentCulture));
            }
            else if (!string.IsNullOrEmpty(newSpecificNo))
            {
              _lastLitter = FemalesTattooings.Any(item => !string.IsNullOrEmpty(item.SpecificNo) && item.SpecificNo.Equals(newSpecificNo, StringComparison.CurrentCulture)) ||
                            MalesTattooings.Any(item => !string.IsNullOrEmpty(item.SpecificNo) && item.SpecificNo.Equals(newSpecificNo, StringComparison.CurrentCulture));
            }
            else
            {
              // With no next number at all, the litter counts as last only if the service
              // succeeded and neither entry has a breeding event id.
              if (afterCrossBreedresult.IsSuccess && !EnumerableHelper.IsNullOrEmpty(afterCrossBreedresult.Value) &&
                  GuidHelper.IsNullOrEmpty(afterCrossBreedresult.Value[0].BreedingEventId) &&
                  GuidHelper.IsNullOrEmpty(afterCrossBreedresult.Value[1].BreedingEventId))
              {
                _lastLitter = true;
              }
            }
          }
        }
        else
        {
          // When both kinds are Automatic, the prefix fields below also keep their previous
          // values.
          return result;
        }

        _prefixeTattooingNo = string.Empty;
        // The characters of the first number under the mask's leading '0' characters form a fixed
        // prefix. For example, mask "00XXX" with FirstTattooing "AB123" stops at index 2 and gives
        // "AB". The prefix stays empty when the mask does not start with '0'.
        if (crossBreed.TattooingKind == TattooingKind.ContentThenRange && crossBreed.TattooingMask.First() == '0')
        {
          for (int i = 0; i < crossBreed.TattooingMask.Length; i++)
          {
            if (crossBreed.TattooingMask[i] != '0')
              break;
            _prefixeTattooingNo += crossBreed.FirstTattooing[i].ToString();
          }
        }

        _prefixeSpecificNumber = string.Empty;
        // Same prefix extraction for the specific number, using SpecificNumberMask and
        // FirstSpecificNumber.
        if (crossBreed.SpecificTattooingKind == TattooingKind.ContentThenRange && crossBreed.SpecificNumberMask.First() == '0')
        {
          for (int i = 0; i < crossBreed.SpecificNumberMask.Length; i++)
          {
            if (crossBreed.SpecificNumberMask[i] != '0')
              break;
            _prefixeSpecificNumber += crossBreed.FirstSpecificNumber[i].ToString();
          }
        }
      }

      return result;
    }


    #endregion Initialisation de l'incrementation

  }
}
