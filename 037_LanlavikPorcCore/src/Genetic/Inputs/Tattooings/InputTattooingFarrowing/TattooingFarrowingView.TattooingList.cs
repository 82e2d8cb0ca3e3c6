/*
 * Keeps a farrowing entry's male and female tattooing lists in step with the counts typed for each
 * sex, and pre-fills numbers on new tattooings from the cross breed settings. AddTattooings trims
 * or grows both lists, in the order the cross breed asks for, and warns once when incremented
 * numbers reach their limit. When numbering is not fully incremental, it then opens a modal input
 * dialog and records the first numbers entered. AddItem and DeleteItems keep MalesTattooingNumber
 * and FemalesTattooingNumber equal to the list sizes. The _isTattooingNumberUpdate state marks a
 * count rewrite in progress, so AddItem and DeleteItems skip their own recount while it is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Genetic.Lists;
using Lanlavik.Windows.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing
{
   public partial class TattooingFarrowingView : EntityViewBase<TattooingFarrowing>
   {
      #region Methodes
      /// <summary>
      /// currentValue is the count just entered and isFemaleTattooings says which list it belongs
      /// to; both only decide whether the input dialog opens at the end.
      /// </summary>
      private void AddTattooings(int? currentValue, bool isFemaleTattooings)
      {
         BusinessResult result = new BusinessResult();
         // Marks the bulk update so AddItem and DeleteItems do not rewrite the counts while items
         // are removed and added; the state is cleared again just before the result is reported.
         Module.States.Include(_isTattooingNumberUpdate);
         // Removes from the end until the list fits the count; a null count acts as 0 and empties
         // the list, e.g. 5 items with a count of 3 drops indices 4 and 3.
         while (MalesTattooingNumber.GetValueOrDefault() < MalesTattooings.Count)
            MalesTattooings.RemoveAt(MalesTattooings.Count - 1);

         // Same trimming for females, so both lists are at most their counts before any growth.
         while (FemalesTattooingNumber.GetValueOrDefault() < FemalesTattooings.Count)
            FemalesTattooings.RemoveAt(FemalesTattooings.Count - 1);

         // These flags end up true when the last incrementation check returns an empty string,
         // which triggers the EndIncrementation messages further down.
         bool tattooingIncrement = false; bool specificNoIncrement = false;
         // Generation stays on unless incremental numbering applies, which makes it depend on
         // which counts are set.
         bool generateTattooings = true;
         if (CrossBreed != null)
         {
            if ((PreferenceInputFarm.IsInputSpecificNo && CrossBreed.SpecificTattooingKind == TattooingKind.Incrementation)
               || CrossBreed.TattooingKind == TattooingKind.Incrementation)
            {
               // Only one sex is tattooed, so either count being set is enough to generate.
               if (CrossBreed.FemalesTattooing != CrossBreed.MalesTattooing)
               {
                  generateTattooings = FemalesTattooingNumber != null || MalesTattooingNumber != null;
               }
               else if (CrossBreed.FemalesTattooing && CrossBreed.MalesTattooing)
               {
                  // Both sexes are tattooed, so only the sex that comes first decides; with
                  // MalesThenFemales, a null male count and a female count of 4 generate nothing.
                  generateTattooings = CrossBreed.TattooingOrder == TattooingOrder.MalesThenFemales ?
                     MalesTattooingNumber != null : FemalesTattooingNumber != null;
               }
               else
               {
                  // Neither sex is tattooed under incrementation, so no items are created.
                  generateTattooings = false;
               }
            }
         }
         if (generateTattooings)
         {
            // A missing cross breed falls back to creating females first; the else branch does
            // males first.
            if (CrossBreed == null || CrossBreed.TattooingOrder == TattooingOrder.FemalesThenMales)
            {
               // Grows only when the count is nonzero and exceeds the list, e.g. count 4 with 1
               // item creates three new items at indices 1 to 3.
               if (FemalesTattooingNumber.GetValueOrDefault() != 0 && FemalesTattooingNumber > FemalesTattooings.Count)
               {
                  for (int i = FemalesTattooings.Count; i < FemalesTattooingNumber; i++)
                  {
                     Tattooing newTattooing = new Tattooing { Sex = Sex.Female };
                     // Default-value errors accumulate in result; once it fails, no later item in
                     // either list is added, and the errors are shown at the end.
                     result.Merge(TattooingView.SetDefaultValues(newTattooing, Module));

                     // Checked only when a number was actually entered beyond the bare prefix.
                     if (!_lastInputTattooingNoF.IsNullOrEmpty() && !_lastInputTattooingNoF.Equals(_prefixeTattooingNo))
                     {
                        tattooingIncrement = CrossBreedRule.NumberIncrementationWithLimit(_lastInputTattooingNoF, 
                           CrossBreed.LastTattooing, CrossBreed.TattooingMask, _tattooingNoMaskMethod).IsNullOrEmpty();
                     }
                     // Same limit check for the specific number of the female series.
                     if (!_lastInputSpecificNoF.IsNullOrEmpty() && !_lastInputSpecificNoF.Equals(_prefixeSpecificNumber))
                     {
                        specificNoIncrement = CrossBreedRule.NumberIncrementationWithLimit(_lastInputSpecificNoF, 
                           CrossBreed.LastSpecificNumber, CrossBreed.SpecificNumberMask, _specificNoMaskMethod).IsNullOrEmpty();
                     }

                     // Adding the item is what fires the item-added handling, where numbers are
                     // pre-filled.
                     if (result.IsSuccess)
                        FemalesTattooings.AddEntity(newTattooing);
                  }
               }
               // Male growth after females, using the male remembered numbers.
               if (MalesTattooingNumber.GetValueOrDefault() != 0 &&
                  MalesTattooingNumber > MalesTattooings.Count)
               {
                  for (int i = MalesTattooings.Count; i < MalesTattooingNumber; i++)
                  {
                     Tattooing newTattooing;
                     newTattooing = new Tattooing { Sex = Sex.Male };
                     result.Merge(TattooingView.SetDefaultValues(newTattooing, Module));

                     if (!_lastInputTattooingNoM.IsNullOrEmpty() && !_lastInputTattooingNoM.Equals(_prefixeTattooingNo))
                     {
                        tattooingIncrement = CrossBreedRule.NumberIncrementationWithLimit(_lastInputTattooingNoM,
                           CrossBreed.LastTattooing, CrossBreed.TattooingMask, _tattooingNoMaskMethod).IsNullOrEmpty();
                     }
                     if (!_lastInputSpecificNoM.IsNullOrEmpty() && !_lastInputSpecificNoM.Equals(_prefixeSpecificNumber))
                     {
                        specificNoIncrement = CrossBreedRule.NumberIncrementationWithLimit(_lastInputSpecificNoM,
                           CrossBreed.LastSpecificNumber, CrossBreed.SpecificNumberMask, _specificNoMaskMethod).IsNullOrEmpty();
                     }

                     if (result.IsSuccess)
                        MalesTattooings.AddEntity(newTattooing);
                  }
               }

               // Warnings are collected separately from result so they are shown even when no
               // default-value error occurred.
               if ((tattooingIncrement || specificNoIncrement) && CrossBreed != null)
               {
                  BusinessResult results = new BusinessResult();

                  // Clearing the ask flag after adding the message means each limit warning is
                  // raised once until the flag is set again elsewhere.
                  if (_askIncrementTattooingNo && tattooingIncrement)
                  {
                     results.AddError(BusinessErrorKindsCore.InputTattooingFarrowing.EndIncrementation, 
                        "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.EndIncrementation",
                        CrossBreed.LastTattooing);
                     _askIncrementTattooingNo = false;
                  }
                  if (_askIncrementSpecificNo && specificNoIncrement)
                  {
                     results.AddError(BusinessErrorKindsCore.InputTattooingFarrowing.EndIncrementation, 
                        "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.EndIncrementationSpecific",
                        CrossBreed.LastSpecificNumber);
                     _askIncrementSpecificNo = false;
                  }
                  // Shows the end-of-incrementation messages collected for this pass.
                  CheckBusinessResult(results);
               } 
            }
            else
            {
               // Mirror of the branch above for MalesThenFemales: males are grown first, then
               // females.
               if (MalesTattooingNumber.GetValueOrDefault() != 0 && MalesTattooingNumber > MalesTattooings.Count)
               {
                  for (int i = MalesTattooings.Count; i < MalesTattooingNumber; i++)
                  {
                     Tattooing newTattooing = new Tattooing { Sex = Sex.Male };
                     result.Merge(TattooingView.SetDefaultValues(newTattooing, Module));

                     if (!_lastInputTattooingNoM.IsNullOrEmpty() && !_lastInputTattooingNoM.Equals(_prefixeTattooingNo))
                     {
                        tattooingIncrement = CrossBreedRule.NumberIncrementationWithLimit(_lastInputTattooingNoM,
                           CrossBreed.LastTattooing, CrossBreed.TattooingMask, _tattooingNoMaskMethod).IsNullOrEmpty();
                     }
                     if (!_lastInputSpecificNoM.IsNullOrEmpty() && !_lastInputSpecificNoM.Equals(_prefixeSpecificNumber))
                     {
                        specificNoIncrement = CrossBreedRule.NumberIncrementationWithLimit(_lastInputSpecificNoM,
                           CrossBreed.LastSpecificNumber, CrossBreed.SpecificNumberMask, _specificNoMaskMethod).IsNullOrEmpty();
                     }

                     if (result.IsSuccess)
                        MalesTattooings.AddEntity(newTattooing);
                  }
               }
               if (FemalesTattooingNumber.GetValueOrDefault() != 0 && FemalesTattooingNumber > FemalesTattooings.Count)
               {
                  for (int i = FemalesTattooings.Count; i < FemalesTattooingNumber; i++)
                  {
                     Tattooing newTattooing = new Tattooing { Sex = Sex.Female };
                     result.Merge(TattooingView.SetDefaultValues(newTattooing, Module));

                     if (!_lastInputTattooingNoF.IsNullOrEmpty() && !_lastInputTattooingNoF.Equals(_prefixeTattooingNo))
                     {
                        tattooingIncrement = CrossBreedRule.NumberIncrementationWithLimit(_lastInputTattooingNoF,
                           CrossBreed.LastTattooing, CrossBreed.TattooingMask, _tattooingNoMaskMethod).IsNullOrEmpty();
                     }
                     if (!_lastInputSpecificNoF.IsNullOrEmpty() && !_lastInputSpecificNoF.Equals(_prefixeSpecificNumber))
                     {
                        specificNoIncrement = CrossBreedRule.NumberIncrementationWithLimit(_lastInputSpecificNoF,
                           CrossBreed.LastSpecificNumber, CrossBreed.SpecificNumberMask, _specificNoMaskMethod).IsNullOrEmpty();
                     }

                     if (result.IsSuccess)
                        FemalesTattooings.AddEntity(newTattooing);
                  }
               }

               // Same once-only limit warnings as in the females-first branch.
               if ((tattooingIncrement||specificNoIncrement) && CrossBreed != null)
               {
                  BusinessResult results = new BusinessResult();

                  if (_askIncrementTattooingNo && tattooingIncrement)
                  {
                     results.AddError(BusinessErrorKindsCore.InputTattooingFarrowing.EndIncrementation,
                        "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.EndIncrementation",
                        CrossBreed.LastTattooing);
                     _askIncrementTattooingNo = false;
                  }
                  if (_askIncrementSpecificNo && specificNoIncrement)
                  {
                     results.AddError(BusinessErrorKindsCore.InputTattooingFarrowing.EndIncrementation, 
                        "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.EndIncrementationSpecific",
                        CrossBreed.LastSpecificNumber);
                     _askIncrementSpecificNo = false;
                  }
                  CheckBusinessResult(results);
               }
            }
         }

         // The dialog is considered only for a nonzero entered count whose own list now has items.
         if (currentValue.GetValueOrDefault() != 0 &&
            (isFemaleTattooings ? FemalesTattooings.Count > 0 : MalesTattooings.Count > 0))
         {
            // Manual input needs either the preference for tattooing without a cross breed or a
            // known child breed.
            if (PreferenceInputProductionUnit.IsTattooingWithoutCrossBreed || !ChildBreedId.IsNullOrEmpty())
            {
               // Fully incremental means the tattooing kind is Incrementation and, when specific
               // numbers are input, the specific kind is too.
               bool isIncrementation = CrossBreed != null && CrossBreed.TattooingKind == TattooingKind.Incrementation &&
                  (!PreferenceInputFarm.IsInputSpecificNo || CrossBreed.SpecificTattooingKind == TattooingKind.Incrementation);
               // The dialog opens without a cross breed, or when numbering is not fully
               // incremental and at least one sex is tattooed.
               if (CrossBreed == null ||
                  (!isIncrementation && (CrossBreed.FemalesTattooing || CrossBreed.MalesTattooing)))
               {
                  TattooingParameter parameters = new TattooingParameter();
                  parameters.Context = Module;
                  parameters.IsFemaleTattooings = isFemaleTattooings;
                  parameters.NewLitter = _newLitter;
                  parameters.TattooingFarrowing = UpdatingEntity;
                  // The dialog saves through SaveTattooings and works on the same entity and
                  // litter flag as this view.
                  parameters.SaveHandler = SaveTattooings;
                  try
                  {
                     UIFormProxy<InputTattooingFormProxy>.Instance.ShowDialog(false, parameters);
                     // After input, remember the first entered number of each list if none is
                     // stored, then let each sex borrow the other's; e.g. no female number and
                     // males starting at 120 give both sexes 120.
                     if (CrossBreed != null && CrossBreed.TattooingKind == TattooingKind.Input)
                     {
                        _lastInputTattooingNoF = _lastInputTattooingNoF.IsNullOrEmpty() && !FemalesTattooings.IsNullOrEmpty() ?
                           FemalesTattooings[0].InputTattooingNo : _lastInputTattooingNoF;
                        _lastInputTattooingNoM = _lastInputTattooingNoM.IsNullOrEmpty() && !MalesTattooings.IsNullOrEmpty() ?
                           MalesTattooings[0].InputTattooingNo : _lastInputTattooingNoM;
                        _lastInputTattooingNoF = _lastInputTattooingNoF.IsNullOrEmpty() ? _lastInputTattooingNoM : _lastInputTattooingNoF;
                        _lastInputTattooingNoM = _lastInputTattooingNoM.IsNullOrEmpty() ? _lastInputTattooingNoF : _lastInputTattooingNoM;
                     }
                     if (PreferenceInputFarm.IsInputSpecificNo && CrossBreed != null
                        && CrossBreed.SpecificTattooingKind == TattooingKind.Input)
                     {
                        // For specific numbers the first item with a non-empty SpecificNo is used,
                        // since early items may have none.
                        _lastInputSpecificNoF = _lastInputSpecificNoF.IsNullOrEmpty() && !FemalesTattooings.Where(item => !item.SpecificNo.IsNullOrEmpty()).IsNullOrEmpty() ?
                           FemalesTattooings.Where(item => !item.SpecificNo.IsNullOrEmpty()).FirstOrDefault().SpecificNo : _lastInputSpecificNoF;
                        _lastInputSpecificNoM = _lastInputSpecificNoM.IsNullOrEmpty() && !MalesTattooings.Where(item => !item.SpecificNo.IsNullOrEmpty()).IsNullOrEmpty() ?
                           MalesTattooings.Where(item => !item.SpecificNo.IsNullOrEmpty()).FirstOrDefault().SpecificNo : _lastInputSpecificNoM;
                        _lastInputSpecificNoF = _lastInputSpecificNoF.IsNullOrEmpty() ? _lastInputSpecificNoM : _lastInputSpecificNoF;
                        _lastInputSpecificNoM = _lastInputSpecificNoM.IsNullOrEmpty() ? _lastInputSpecificNoF : _lastInputSpecificNoM;
                     }
                  }
                  finally
                  {
                     // Runs even if the dialog throws, so the counts match the lists; a sex the
                     // cross breed does not tattoo, with an empty list, goes back to null rather
                     // than 0.
                     MalesTattooingNumber = (CrossBreed != null && !CrossBreed.MalesTattooing && !MalesTattooings.Any()) ?
                        default(int?) : MalesTattooings.Count;
                     FemalesTattooingNumber = (CrossBreed != null && !CrossBreed.FemalesTattooing && !FemalesTattooings.Any()) ?
                        default(int?) : FemalesTattooings.Count;
                  }
               }
            }
         }
         // Resets the current position of both lists after items were removed or added.
         MalesTattooings.MoveCurrentToFirst();
         FemalesTattooings.MoveCurrentToFirst();

         // Ends the bulk update so single add and delete events can recount again.
         Module.States.Exclude(_isTattooingNumberUpdate);
         // Reports default-value errors gathered while creating items.
         CheckBusinessResult(result);
      }
      /// <summary>
      /// Prepares an added tattooing: links it to the breeding event, pre-fills its numbers and
      /// recounts, all skipped while _isLoaded is active.
      /// </summary>
      private void AddItem(TattooingView newItem)
      {
         newItem.BreedingEventId = BreedingEventId;
         if (!Module.States.IsActive(_isLoaded))
         {
            if (CrossBreed != null)
            {
               // Incremented numbers are pre-filled only for the last or a new litter; input
               // numbers are always pre-filled.
               if ((CrossBreed.TattooingKind == TattooingKind.Incrementation && (_lastLitter || _newLitter)) ||
                  CrossBreed.TattooingKind == TattooingKind.Input)
               {
                  // The next number for this sex comes from the remembered last numbers and the
                  // cross breed.
                  string lastNo = FmtInputTattooingIncrementation(newItem.Sex, CrossBreed);
                  if (!lastNo.IsNullOrEmpty())
                  {
                     // With global identification and a 5-character number, the stored number is
                     // the site number, then the farrowing year, then that number; PadLeft(5)
                     // leaves a 5-character string unchanged.
                     if (PreferenceInputFarm.IdentificationKind == IdentificationKind.Global && 
                        lastNo.Length == 5)
                     {
                        newItem.TattooingNo = _productionUnitSiteNumber + 
                           FarrowingDate.Value.Year + lastNo.PadLeft(5);
                     }
                     else
                     {
                        newItem.TattooingNo = lastNo;
                     }
                     // InputTattooingNo always keeps the short form that was computed, whichever
                     // full number is stored.
                     newItem.InputTattooingNo = lastNo;
                  }
               }
               // With an unknown kind, both numbers start as the prefix alone, which the limit
               // checks in AddTattooings treat as not entered.
               if (CrossBreed.TattooingKind == TattooingKind.Unknown)
               {
                  newItem.InputTattooingNo = _prefixeTattooingNo;
                  newItem.TattooingNo = _prefixeTattooingNo;
               }
               // Specific numbers follow the same rules, but only when the farm inputs them.
               if (PreferenceInputFarm.IsInputSpecificNo)
               {
                  if ((CrossBreed.SpecificTattooingKind == TattooingKind.Incrementation && (_lastLitter || _newLitter)) ||
                     CrossBreed.SpecificTattooingKind == TattooingKind.Input)
                  {
                     string lastNo = FmtInputSpecificNoIncrementation(newItem.Sex, CrossBreed);
                     if (!lastNo.IsNullOrEmpty())
                     {
                        newItem.SpecificNo = lastNo;
                     }
                  }
                  if (CrossBreed.SpecificTattooingKind == TattooingKind.Unknown)
                  {
                     // Prefix only, matching the unknown-kind case for tattooing numbers.
                     newItem.SpecificNo = _prefixeSpecificNumber;
                  }
               }
            }
            // Skipped during AddTattooings, which rewrites the counts itself; otherwise the counts
            // follow the list sizes, with null for an untattooed sex whose list is empty.
            if (!Module.States.IsActive(_isTattooingNumberUpdate))
            {
               // Setting the state around the writes keeps count-change handling from starting
               // AddTattooings again.
               Module.States.Include(_isTattooingNumberUpdate);
               MalesTattooingNumber = (CrossBreed != null && !CrossBreed.MalesTattooing && !MalesTattooings.Any()) ?
                  default(int?) : MalesTattooings.Count;
               FemalesTattooingNumber = (CrossBreed != null && !CrossBreed.FemalesTattooing && !FemalesTattooings.Any()) ?
                  default(int?) : FemalesTattooings.Count;
               Module.States.Exclude(_isTattooingNumberUpdate);
            }
         }
      }
      /// <summary>
      /// After deletions, the last numbers are searched again unless _isModale is active, then the
      /// counts are realigned as in AddItem.
      /// </summary>
      private void DeleteItems()
      {
         if (!Module.States.IsActive(_isModale))
         {
            // Uses the default date when no farrowing date is set.
            SearchLastNumber(CrossBreed, FarrowingDate.GetValueOrDefault(), true);
         }
         if (!Module.States.IsActive(_isTattooingNumberUpdate))
         {
            Module.States.Include(_isTattooingNumberUpdate);
            MalesTattooingNumber = (CrossBreed != null && !CrossBreed.MalesTattooing &&
               !MalesTattooings.Any()) ? default(int?) : MalesTattooings.Count;
            FemalesTattooingNumber = (CrossBreed != null && !CrossBreed.FemalesTattooing &&
               !FemalesTattooings.Any()) ? default(int?) : FemalesTattooings.Count;
            Module.States.Exclude(_isTattooingNumberUpdate);
         }
      }
      /// <summary>
      /// Once the base cancel has run, the last numbers are searched again from the cross breed and
      /// farrowing date.
      /// </summary>
      protected override void CancelEditIsExecutedOn(OwnedEditableObjectBase children)
      {
         base.CancelEditIsExecutedOn(children);
         SearchLastNumber(CrossBreed, FarrowingDate.GetValueOrDefault(), true);
      }
      /// <summary>
      /// Filters the cross breed lookup by the current production unit and the mother, father and
      /// child breeds; the mother breed is null when no sow is set.
      /// </summary>
      private void LookupCrossBreedModule_Initialize(object sender, InitializeLookupModuleEventArgs<CrossBreedParams> e)
      {
         e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
         e.Params.MotherBreedId = TattooingSow == null ? default(Guid?) : TattooingSow.SowBreedId;
         e.Params.FatherBreedId = FatherBreedId;
         e.Params.ChildBreedId = ChildBreedId;
      }
      #endregion
   }
}
