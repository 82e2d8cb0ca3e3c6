/*
 * Drives the piglet tattoo numbers and specific numbers of a farrowing tattooing view. When the
 * child breed changes, it loads the matching cross breed and checks it, then clears and renumbers
 * the female and male piglet rows if numbering is automatic. Edits to one row's input tattoo
 * number are checked for format and duplicates and copied into the full tattoo number. For
 * semiautomatic cross breeds, the next empty row is then filled. The per-sex last-input numbers,
 * the prefix strings and the module states _isLoaded, _isTattooingNumberUpdate and _isModale are
 * shared by all handlers; the states mute the change handlers while the code writes rows itself.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
using Lanlavik.Porc.Core.Genetic.Lists;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing
{
    public partial class TattooingFarrowingView : EntityViewBase<TattooingFarrowing>
    {
        /// <summary>
        /// Reacts to a new ChildBreedId value. All work is skipped while _isLoaded is active, which
        /// covers both loading and this handler's own rewriting of rows. Whatever result is built
        /// is reported by CheckBusinessResult at the end.
        /// </summary>
        private void ChildBreedIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TattooingFarrowing, TattooingFarrowingView, Guid?> e)
        {
            BusinessResult result = new BusinessResult();
            CrossBreed crossBreed = null;
            if (!Module.States.IsActive(_isLoaded))
            {
                if (!GuidHelper.IsNullOrEmpty(e.CurrentValue))
                {
                    // The cross breed is looked up by production unit, the new child breed, the
                    // father breed and the sow breed, all read through Value on nullable ids.
                    var resultCrossBreed = ((IObjectProvider)Module).InstanceFor<CrossBreedDataProvider>(CrossBreedDataProvider.Description).LoadCrossBreed(
                    this.CurrentNavigationContext.ProductionUnitId.Value, e.CurrentValue.Value, this.FatherBreedId.Value, this.TattooingSow.SowBreedId.Value);
                    result.Merge(resultCrossBreed);
                    // crossBreed is set only on a successful load. Otherwise it stays null, every
                    // later step that needs it is skipped, and only the failed result is reported.
                    if (result.IsSuccess)
                    {
                        crossBreed = resultCrossBreed.Value;
                    }
                    if (crossBreed != null)
                    {
                        // Checks the child breed against the cross breed's covering condition and
                        // the boar breeds, and attaches any violations to the BreedingEventId
                        // property.
                        result = POBusinessResultHelper.MergeViolationsOnProperty(() => BreedingEventId, TattooingFarrowingRule.CheckChildBreedId(
                            PreferenceInputProductionUnit.IsTattooingWithoutCrossBreed,
                            crossBreed.CoveringCondition,
                            this.BoarBreedId,
                            this.BreedIdBoar1,
                            this.BreedIdBoar2,
                            this.BreedIdBoar3,
                            this.BreedIdBoar4));
                    }
                }
                if (crossBreed != null)
                {
                    // Refreshes the last numbers used for this cross breed; with no farrowing
                    // date, DateTime.MinValue is passed instead. Here the third argument is true,
                    // unlike the semiautomatic path in InputTattooingNoProperty_Changed.
                    SearchLastNumber(crossBreed, FarrowingDate ?? DateTime.MinValue, true);
                }
                // For a new litter, the rows of a sex that the cross breed does not tattoo are
                // emptied before any renumbering.
                if (_newLitter && crossBreed != null && !crossBreed.FemalesTattooing)
                {
                    FemalesTattooings.Clear();
                }
                if (_newLitter && crossBreed != null && !crossBreed.MalesTattooing)
                {
                    MalesTattooings.Clear();
                }


                // Renumbering needs a new or last litter, at least one automatic numbering kind,
                // and at least one row in either collection.
                if (_newLitter || _lastLitter)
                {
                    if (crossBreed != null && (crossBreed.TattooingKind == TattooingKind.Automatic || crossBreed.SpecificTattooingKind == TattooingKind.Automatic) &&
                        (!EnumerableHelper.IsEmpty(FemalesTattooings) || !EnumerableHelper.IsEmpty(MalesTattooings)))
                    {
                        // A first breed choice (old value null or empty) renumbers without asking.
                        // Replacing an existing breed asks for confirmation, and any answer other
                        // than OK leaves the rows untouched.
                        if (GuidHelper.IsNullOrEmpty(e.OldValue) ||
                            DialogBox.Confirm(ApplicationResources.Instance.GetString("Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.CalculateTattooed")) == System.Windows.MessageBoxResult.OK)
                        {
                            // _isLoaded stays active until the Exclude call below. The row writes
                            // in between therefore do not re-enter this handler or the
                            // InputTattooingNo and SpecificNo handlers, which all test it.
                            Module.States.Include(_isLoaded);

                            // Both sexes start counting from the same last tattoo number that
                            // SearchLastNumber found, or from an empty string when there is none.
                            // Incrementing is flagged off when that last record has no breeding
                            // event; the same rule is applied to specific numbers just below.
                            this._lastInputTattooingNoM = (_firstlastTattooingNo != null) ? _firstlastTattooingNo.TattooingNo : string.Empty;
                            this._lastInputTattooingNoF = this._lastInputTattooingNoM;
                            this._notIncrementTattooingNo = _firstlastTattooingNo != null && GuidHelper.IsNullOrEmpty(_firstlastTattooingNo.BreedingEventId);

                            this._lastInputSpecificNoM = _firstlastSpecificNo != null ? _firstlastSpecificNo.SpecificNo : String.Empty;
                            this._lastInputSpecificNoF = this._lastInputSpecificNoM;
                            this._notIncrementSpecificNo = _firstlastSpecificNo != null && GuidHelper.IsNullOrEmpty(_firstlastSpecificNo.BreedingEventId);

                            // First pass: each row is opened for editing, and every number whose
                            // kind is automatic is blanked. The second pass therefore fills only
                            // cleared fields.
                            if (!EnumerableHelper.IsNullOrEmpty(FemalesTattooings.Union(MalesTattooings)))
                            {
                                foreach (TattooingView tattooingView in FemalesTattooings.Union(MalesTattooings))
                                {
                                    tattooingView.BeginEdit();
                                    if (crossBreed.TattooingKind == TattooingKind.Automatic)
                                    {
                                        tattooingView.InputTattooingNo = string.Empty;
                                        tattooingView.TattooingNo = string.Empty;
                                    }
                                    if (crossBreed.SpecificTattooingKind == TattooingKind.Automatic)
                                    {
                                        tattooingView.SpecificNo = string.Empty;
                                    }
                                }
                            }

                            // Alternate order numbers the female rows before the male rows; any
                            // other order numbers males first. The order in which rows reach
                            // UpdateTattooingNoAndSpecificNo decides which row receives which
                            // generated number.
                            if (crossBreed != null && crossBreed.TattooingOrder == TattooingOrder.Alternate)
                            {
                                if (!EnumerableHelper.IsNullOrEmpty(FemalesTattooings))
                                {
                                    foreach (TattooingView tattooingView in FemalesTattooings)
                                    {
                                        UpdateTattooingNoAndSpecificNo(crossBreed, tattooingView);
                                    }
                                }

                                if (!EnumerableHelper.IsNullOrEmpty(MalesTattooings))
                                {
                                    foreach (TattooingView tattooingView in MalesTattooings)
                                    {
                                        UpdateTattooingNoAndSpecificNo(crossBreed, tattooingView);
                                    }
                                }
                            }
                            else
                            {
                                if (!EnumerableHelper.IsNullOrEmpty(MalesTattooings))
                                {
                                    foreach (TattooingView tattooingView in MalesTattooings)
                                    {
                                        UpdateTattooingNoAndSpecificNo(crossBreed, tattooingView);
                                    }
                                }

                                if (!EnumerableHelper.IsNullOrEmpty(FemalesTattooings))
                                {
                                    foreach (TattooingView tattooingView in FemalesTattooings)
                                    {
                                        UpdateTattooingNoAndSpecificNo(crossBreed, tattooingView);
                                    }
                                }
                            }

                            // Both collections point back to their first row before _isLoaded is
                            // released.
                            MalesTattooings.MoveCurrentToFirst();
                            FemalesTattooings.MoveCurrentToFirst();
                            Module.States.Exclude(_isLoaded);
                        }
                    }
                }
            }

            // When _isLoaded was active on entry, this reports the empty result created at the
            // start.
            CheckBusinessResult(result);
        }

        /// <summary>
        /// Fills one row from the cross breed's automatic settings. A tattoo number is written only
        /// when TattooingKind is Automatic and FmtInputTattooingIncrementation returns a non-empty
        /// string. An empty result leaves the row as the caller left it.
        /// </summary>
        private void UpdateTattooingNoAndSpecificNo(CrossBreed crossBreed, TattooingView view)
        {
            if (crossBreed != null)
            {
                if (crossBreed.TattooingKind == TattooingKind.Automatic)
                {
                    string result = FmtInputTattooingIncrementation(view.Sex, crossBreed);
                    if (!EnumerableHelper.IsNullOrEmpty(result))
                    {
                        view.InputTattooingNo = result;
                        if (PreferenceInputFarm.IdentificationKind == IdentificationKind.Siteless)
                        {
                            // Siteless identification stores site number, then the four-digit
                            // farrowing year, then the input number, e.g. site "12345", year 2015
                            // and input "0042" give "1234520150042". The full number is built only
                            // once FarrowingDate has a value.
                            if (FarrowingDate.HasValue)
                            {
                                view.TattooingNo = _productionUnitSiteNumber + FarrowingDate.Value.Year.ToString(CultureInfo.CurrentCulture) + result;
                            }
                        }
                        else
                        {
                            // Farms that are not siteless use the input number unchanged as the
                            // full tattoo number.
                            view.TattooingNo = result;
                        }
                    }
                }

                // Specific numbers are generated only when the farm preference enables them and
                // the cross breed's SpecificTattooingKind is Automatic.
                if (PreferenceInputFarm.IsInputSpecificNo)
                {
                    if (crossBreed.SpecificTattooingKind == TattooingKind.Automatic)
                    {
                        string result = FmtInputSpecificNoIncrementation(view.Sex, crossBreed);
                        if (!EnumerableHelper.IsNullOrEmpty(result))
                        {
                            view.SpecificNo = result;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reloads both collections from the saved entity. _isModale is active during the reload
        /// and off again before the last numbers are recomputed. The returned result is always the
        /// new, empty one.
        /// </summary>
        private BusinessResult SaveTattooings(TattooingFarrowing tattooingFarrowing)
        {
            Module.States.Include(_isModale);
            BusinessResult result = new BusinessResult();
            FemalesTattooings.Clear();
            FemalesTattooings.AddRangeEntity(tattooingFarrowing.FemalesTattooings);
            MalesTattooings.Clear();
            MalesTattooings.AddRangeEntity(tattooingFarrowing.MalesTattooings);
            Module.States.Exclude(_isModale);
            // Uses the view's CrossBreed property, not a freshly loaded one, to recompute the last
            // numbers after the reload.
            SearchLastNumber(CrossBreed, FarrowingDate ?? DateTime.MinValue, true);
            return result;
        }

        /// <summary>
        /// Flags a mortality date that is earlier than FarrowingDate when compared by day; a null
        /// proposed date is not checked.
        /// </summary>
        private void PigletMortalityDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Tattooing, TattooingView, DateTime?> e)
        {
            if (e.ProposedValue != null)
            {
                if (DateHelper.IsLessThan(e.ProposedValue.Value, FarrowingDate, DateComparisonType.Day))
                {
                    e.EntityView.CheckBusinessError(BusinessErrorKindsCore.InputTattooingFarrowing.PigletMortalityDateInvalid, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.PigletMortalityDateInvalid");
                }
            }
        }

        /// <summary>
        /// Runs two checks on a proposed input tattoo number. The format check against the
        /// identification kind and prefix runs for any non-empty value, even during internal
        /// updates. The site-number and duplicate checks run only when neither
        /// _isTattooingNumberUpdate nor _isLoaded is active.
        /// </summary>
        private void InputTattooingNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Tattooing, TattooingView, string> e)
        {
            if (!EnumerableHelper.IsNullOrEmpty(e.ProposedValue))
            {
                e.EntityView.CheckBusinessResult(CrossBreedRule.TattooNumberControl(e.ProposedValue, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind, true, this._prefixeTattooingNo));
            }

            if (!Module.States.IsActive(_isTattooingNumberUpdate) && !Module.States.IsActive(_isLoaded) && !EnumerableHelper.IsNullOrEmpty(e.ProposedValue))
            {
                // Siteless numbering needs a site number of exactly
                // Constants.FrenchSiteNumberMaxLength characters; otherwise an error carrying the
                // site number is raised.
                if (PreferenceInputFarm.IdentificationKind == IdentificationKind.Siteless && this._productionUnitSiteNumber.Length != Constants.FrenchSiteNumberMaxLength)
                {
                    e.EntityView.CheckBusinessError(BusinessErrorKindsCore.InputTattooingFarrowing.NumeroErrors,
                        "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingNo16Char", this._productionUnitSiteNumber);
                }

                // Compares the value with every other row of both sexes, ignoring case, so "A12"
                // conflicts with an existing "a12". Rows whose number is empty or only the prefix
                // are skipped, so several prefix-only rows do not count as duplicates.
                foreach (TattooingView view in FemalesTattooings.Union(MalesTattooings))
                {
                    if (!GuidHelper.IsEqual(view.Id, e.EntityView.Id))
                    {
                        if (!EnumerableHelper.IsNullOrEmpty(view.InputTattooingNo) 
                            && !view.InputTattooingNo.Equals(this._prefixeTattooingNo)
                            && view.InputTattooingNo.Equals(e.ProposedValue, StringComparison.CurrentCultureIgnoreCase))
                        {
                            e.EntityView.CheckBusinessError(BusinessErrorKindsCore.InputTattooingFarrowing.NumeroErrors,
                                "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingNoErrors");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// After a user edit of an input number, copies it into TattooingNo (with the siteless
        /// composition when a farrowing date exists). For semiautomatic cross breeds, it then
        /// pushes the next numbers into empty rows.
        /// </summary>
        private void InputTattooingNoProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Tattooing, TattooingView, string> e)
        {
            if (!Module.States.IsActive(_isTattooingNumberUpdate) && !Module.States.IsActive(_isLoaded))
            {
                if (!EnumerableHelper.IsNullOrEmpty(e.CurrentValue))
                {
                    if (PreferenceInputFarm.IdentificationKind == IdentificationKind.Siteless)
                    {
                        if (FarrowingDate.HasValue)
                        {
                            e.EntityView.TattooingNo = _productionUnitSiteNumber + FarrowingDate.Value.Year.ToString(CultureInfo.CurrentCulture) + e.CurrentValue;
                        }
                    }
                    else
                    {
                        e.EntityView.TattooingNo = e.CurrentValue;
                    }

                    // Becomes true when a neighbouring row could not get a next number, which is
                    // taken as the end of the cross breed's range.
                    bool sensForward = false;
                    if (CrossBreed != null && CrossBreed.TattooingKind == TattooingKind.Semiautomatic &&
                        !EnumerableHelper.IsNullOrEmpty(MalesTattooings.Union(FemalesTattooings)))
                    {
                        // A valid value becomes the last input of its own sex, and also of the
                        // other sex while that one is still empty. For example, a female row set
                        // to "105" while the male last input is empty sets both to "105"; if the
                        // male last input is "090", it stays "090".
                        if (CrossBreedRule.IncrementNumberValid(e.CurrentValue, CrossBreed.TattooingMask, CrossBreed.FirstTattooing, CrossBreed.LastTattooing))
                        {
                            this._lastInputTattooingNoF = ((EnumerableHelper.IsNullOrEmpty(this._lastInputTattooingNoF) || e.EntityView.Sex == Sex.Female)
                                ? e.CurrentValue : this._lastInputTattooingNoF);
                            this._lastInputTattooingNoM = ((EnumerableHelper.IsNullOrEmpty(this._lastInputTattooingNoM) || e.EntityView.Sex == Sex.Male)
                                ? e.CurrentValue : this._lastInputTattooingNoM);

                            this.SearchLastNumber(CrossBreed, FarrowingDate ?? DateTime.MinValue, false);
                            // The next empty or prefix-only row of the edited row's sex is filled
                            // first, then the other sex's. Because || short-circuits, once one
                            // call reports the end of the range the next call is not made.
                            if (e.EntityView.Sex == Sex.Male)
                            {
                                sensForward = sensForward || UpdateSemiAutomaticTattooingNo(MalesTattooings.FirstOrDefault(item => EnumerableHelper.IsNullOrEmpty(item.TattooingNo) || item.TattooingNo.Equals(this._prefixeTattooingNo)), e.EntityView.Id);
                                sensForward = sensForward || UpdateSemiAutomaticTattooingNo(FemalesTattooings.FirstOrDefault(item => EnumerableHelper.IsNullOrEmpty(item.TattooingNo) || item.TattooingNo.Equals(this._prefixeTattooingNo)), e.EntityView.Id);
                            }
                            else if (e.EntityView.Sex == Sex.Female)
                            {
                                sensForward = sensForward || UpdateSemiAutomaticTattooingNo(FemalesTattooings.FirstOrDefault(item => EnumerableHelper.IsNullOrEmpty(item.TattooingNo) || item.TattooingNo.Equals(this._prefixeTattooingNo)), e.EntityView.Id);
                                sensForward = sensForward || UpdateSemiAutomaticTattooingNo(MalesTattooings.FirstOrDefault(item => EnumerableHelper.IsNullOrEmpty(item.TattooingNo) || item.TattooingNo.Equals(this._prefixeTattooingNo)), e.EntityView.Id);
                            }
                        }
                        else 
                        {
                            // Values outside the mask or range raise a warning, except a value
                            // that is only the prefix.
                            if (!e.CurrentValue.Equals(this._prefixeTattooingNo))
                            {
                                this.CheckBusinessWarning(BusinessErrorKindsCore.InputTattooingFarrowing.NumeroErrors,
                                "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingNoValid");
                            }
                        }
                    }

                    // _askIncrementTattooingNo lets the end-of-incrementation error, which quotes
                    // the cross breed's LastTattooing, appear only once until the flag is set
                    // again elsewhere.
                    if (sensForward && CrossBreed != null)
                    {
                        BusinessResult res = new BusinessResult();
                        if (this._askIncrementTattooingNo && sensForward)
                        {
                            res.AddError(BusinessErrorKindsCore.InputTattooingFarrowing.EndIncrementation,
                            "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.EndIncrementation", this.CrossBreed.LastTattooing);
                            this._askIncrementTattooingNo = false;
                        }
                        this.CheckBusinessResult(res);
                    }
                }
                else
                {
                    // Clearing the input number also clears the full tattoo number.
                    e.EntityView.TattooingNo = e.CurrentValue;
                }
            }
        }

        /// <summary>
        /// Gives one row the next incremented input number, skipping a null row and the row being
        /// edited. Returns true when the last input for that row's sex is set but no further number
        /// came back (empty or prefix-only), meaning the range is used up.
        /// </summary>
        private bool UpdateSemiAutomaticTattooingNo(TattooingView view, Guid currentViewId)
        {
            bool sensForward = false;
            if (view != null && !GuidHelper.IsEqual(currentViewId, view.Id))
            {
                view.BeginEdit();
                string result = FmtInputTattooingIncrementation(view.Sex, CrossBreed);
                if (!EnumerableHelper.IsNullOrEmpty(result))
                {
                    view.InputTattooingNo = result;
                }
                if (view.Sex == Sex.Female)
                {
                    sensForward = EnumerableHelper.IsNotNullOrEmpty(this._lastInputTattooingNoF) && (EnumerableHelper.IsNullOrEmpty(result) || result.Equals(this._prefixeTattooingNo));
                }
                else
                {
                    sensForward = EnumerableHelper.IsNotNullOrEmpty(this._lastInputTattooingNoM) && (EnumerableHelper.IsNullOrEmpty(result) || result.Equals(this._prefixeTattooingNo));
                }
            }
            return sensForward;
        }

        /// <summary>
        /// Rejects a specific number already used by another row, ignoring case, with the same
        /// exclusions as the tattoo-number duplicate check but using _prefixeSpecificNumber. No
        /// format check is made here.
        /// </summary>
        private void SpecificNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Tattooing, TattooingView, string> e)
        {
            if (!Module.States.IsActive(_isTattooingNumberUpdate) && !Module.States.IsActive(_isLoaded) && !EnumerableHelper.IsNullOrEmpty(e.ProposedValue))
            {
                foreach (TattooingView view in FemalesTattooings.Union(MalesTattooings))
                {
                    if (!GuidHelper.IsEqual(view.Id, e.EntityView.Id))
                    {
                        if (!EnumerableHelper.IsNullOrEmpty(view.SpecificNo)
                            && !view.SpecificNo.Equals(this._prefixeSpecificNumber)
                            && view.SpecificNo.Equals(e.ProposedValue, StringComparison.CurrentCultureIgnoreCase))
                        {
                            e.EntityView.CheckBusinessError(BusinessErrorKindsCore.InputTattooingFarrowing.NumeroErrors,
                               "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.SpecificNoErrors");
                        }
                    }
                }
            }
        }
    }
}
