/*
 * Handles partial-class events for the farrowing tattooing view: specific numbers entered in
 * semi-automatic incrementation mode, duplicate ear tag checks, row validation, delete
 * confirmation text and a production unit site number lookup. When a user types a valid specific
 * number, the handler stores it as the last female and male input, calls SearchLastNumber, and
 * then fills the first blank row of the same sex or the other sex through
 * UpdateSemiAutomaticSpecificNo. The helper returns true when the formatted increment is empty or
 * only the prefix, and the caller then shows the end-of-incrementation message once. The module
 * states _isLoaded and _isTattooingNumberUpdate turn off the change and validation handlers while
 * they are active. Shared fields _lastInputSpecificNoF, _lastInputSpecificNoM,
 * _prefixeSpecificNumber and _askIncrementSpecificNo carry state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Messaging;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Genetic.Lists;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
using Lanlavik.Porc.Core.Breeding.Preferences;

using MSG = Lanlavik.FrameworkResources;
using APP = Lanlavik.ApplicationResources;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing
{

    /// <summary>
    /// Provides a view for the <see cref="TattooingFarrowing"/> entity.
    /// </summary>
    /// <NoIndex>true</NoIndex>
    /// <exclude-from-search>true</exclude-from-search>
    public partial class TattooingFarrowingView : EntityViewBase<TattooingFarrowing>
    {
        #region Events

        /// <summary>
        /// Handles the SpecificNoProperty UpdatablePropertyChanged event of the TattooingViewInstance control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs&lt;Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.Tattooing, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingView, String&gt;"/> instance containing the event data.</param>
        private void SpecificNoProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Tattooing, TattooingView, string> e)
        {

            // Either module state turns this handler off, so numbers set while loading or during a
            // number update do not start another round of filling.
            if (!(Module.States.IsActive(TattooingFarrowingView._isTattooingNumberUpdate) || Module.States.IsActive(TattooingFarrowingView._isLoaded)))
            {
                // A cleared number does nothing here. Only a non-empty entry can start the
                // semi-automatic fill.
                if (!EnumerableHelper.IsNullOrEmpty(e.CurrentValue))
                {
                    //Employee has set a number manually
                    //In "semi-automatic mode" it will mean that the sex has changed
                    var update = false;

                    // Automatic filling and the validity warning apply only when the crossbreed
                    // uses Incrementation as its specific tattooing kind.
                    if (CrossBreed != null &&
                        CrossBreed.SpecificTattooingKind == TattooingKind.Incrementation)
                    {
                        // The value is checked against the crossbreed's mask and its first and
                        // last specific numbers before it is used as a starting point.
                        if (CrossBreedRule.IncrementNumberValid(e.CurrentValue, CrossBreed.SpecificNumberMask, CrossBreed.FirstSpecificNumber, CrossBreed.LastSpecificNumber))
                        {
                            // A stored last input that already exists is kept, so only the first
                            // valid entry seeds the female and male counters.
                            _lastInputSpecificNoF = EnumerableHelper.IsNullOrEmpty(_lastInputSpecificNoF) ? e.CurrentValue : _lastInputSpecificNoF;
                            _lastInputSpecificNoM = EnumerableHelper.IsNullOrEmpty(_lastInputSpecificNoM) ? e.CurrentValue : _lastInputSpecificNoM;

                            // Runs after the counters are seeded and before any row is filled. A
                            // missing farrowing date is passed as its default value.
                            SearchLastNumber(CrossBreed, FarrowingDate.GetValueOrDefault(), false);

                            // The same sex is tried first. Because || short-circuits, the other
                            // sex is not touched once the first call returns true.
                            if (e.EntityView.Sex == Sex.Male)
                            {
                                update = update || UpdateSemiAutomaticSpecificNo(MalesTattooings.FirstOrDefault(item => (EnumerableHelper.IsNullOrEmpty(item.SpecificNo) || item.SpecificNo.Equals(_prefixeSpecificNumber))), e.EntityView.Id);
                                update = update || UpdateSemiAutomaticSpecificNo(FemalesTattooings.FirstOrDefault(item => (EnumerableHelper.IsNullOrEmpty(item.SpecificNo) || item.SpecificNo.Equals(_prefixeSpecificNumber))), e.EntityView.Id);
                            }
                            else if (e.EntityView.Sex == Sex.Female)
                            {
                                update = update || UpdateSemiAutomaticSpecificNo(FemalesTattooings.FirstOrDefault(item => (EnumerableHelper.IsNullOrEmpty(item.SpecificNo) || item.SpecificNo.Equals(_prefixeSpecificNumber))), e.EntityView.Id);
                                update = update || UpdateSemiAutomaticSpecificNo(MalesTattooings.FirstOrDefault(item => (EnumerableHelper.IsNullOrEmpty(item.SpecificNo) || item.SpecificNo.Equals(_prefixeSpecificNumber))), e.EntityView.Id);
                            }
                        }
                        else
                        {


                            // A value that is only the prefix counts as not yet entered, so it
                            // raises no invalid-number warning.
                            if (!e.CurrentValue.Equals(_prefixeSpecificNumber))
                            {
                                this.CheckBusinessWarning(BusinessErrorKindsCore.InputTattooingFarrowing.NumeroErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingNoValid");
                            }
                        }
                    }
                    // update is true only after a fill attempt reached an empty or prefix-only
                    // increment, which is treated as the end of the numbering range.
                    if (update && CrossBreed != null)
                    {
                        var businessResult = new BusinessResult();
                        // The end-of-range error is added once. Clearing _askIncrementSpecificNo
                        // stops it from repeating on later edits until something sets the flag
                        // again.
                        if (_askIncrementSpecificNo & update)
                        {
                            businessResult.AddError(BusinessErrorKindsCore.InputTattooingFarrowing.EndIncrementation, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.EndIncrementationSpecific", CrossBreed.LastSpecificNumber);
                            _askIncrementSpecificNo = false;
                        }

                        // Runs even when the flag was already cleared, in which case it checks an
                        // empty result.
                        CheckBusinessResult(businessResult);
                        
                    }
                }
            }
        }


        /// <summary>
        /// Updates the semi automatic specific NO.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="currentViewId">The viewId that is actually being edited (so that we can avoid editing it)</param>
        private bool UpdateSemiAutomaticSpecificNo(TattooingView view, Guid currentViewId)
        {
            bool update = false;
            // Skips a missing view, the row being edited, and any row that already has a number. A
            // row whose number is only the prefix is matched by the caller's selector but is left
            // unchanged here.
            if (view != null &&
                !GuidHelper.IsEqual(currentViewId, view.Id) &&
                EnumerableHelper.IsNullOrEmpty(view.SpecificNo)
                )
            {

                // BeginEdit is called before SpecificNo is assigned.
                view.BeginEdit();

                // Gives the next formatted number for this row's sex under the crossbreed's
                // settings.
                string numberTextVal = FmtInputSpecificNoIncrementation(view.Sex,CrossBreed);
                // An empty formatted value is not written, so the row stays blank.
                if (!EnumerableHelper.IsNullOrEmpty(numberTextVal))
                {
                    view.SpecificNo = numberTextVal;
                }

                // Any sex other than Female, including Male, is checked against the male last
                // input.
                switch (view.Sex)
                {
                    case Sex.Female:
                        // True only when a last input exists for this sex and the increment gave
                        // nothing beyond the prefix. For example, with last input set and a result
                        // equal to _prefixeSpecificNumber, this returns true and the caller shows
                        // the end-of-range message.
                        update = (EnumerableHelper.IsNotNullOrEmpty(_lastInputSpecificNoF) && (
                            EnumerableHelper.IsNullOrEmpty(numberTextVal) ||
                            numberTextVal.Equals(_prefixeSpecificNumber)
                            ));
                        break;
                    default:
                        update = (EnumerableHelper.IsNotNullOrEmpty(_lastInputSpecificNoM) && (
                            EnumerableHelper.IsNullOrEmpty(numberTextVal) ||
                            numberTextVal.Equals(_prefixeSpecificNumber)
                            ));
                        break;
                }



            }
            // Returns false when the view was skipped, even though no number was assigned.
            return update;
        }


        /// <summary>
        /// Handles the EarTagNoProperty Changing event of the TattooingViewInstance control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs&lt;Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.Tattooing, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingView, String&gt;"/> instance containing the event data.</param>
        private void EarTagNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Tattooing, TattooingView, string> e)
        {
            // Only a non-empty proposed ear tag is checked for duplicates, so blank tags may
            // repeat.
            if (!EnumerableHelper.IsNullOrEmpty(e.ProposedValue))
            {
                // Female and male rows are searched together, because an ear tag must be unique
                // across both lists.
                foreach (var item in FemalesTattooings.Union(MalesTattooings))
                {
                    // The edited row is skipped by Id. The comparison ignores case under the
                    // current culture, so "ab12" matches "AB12".
                    if (!GuidHelper.IsEqual(item.Id, e.EntityView.Id)
                    && !EnumerableHelper.IsNullOrEmpty(item.EarTagNo)
                    && item.EarTagNo.Equals(e.ProposedValue, StringComparison.CurrentCultureIgnoreCase))
                    {
                        // The error is raised once for each other row that holds the same tag.
                        e.EntityView.CheckBusinessError(BusinessErrorKindsCore.InputTattooingFarrowing.NumeroErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.EarTagNoErrors");
                    }
                }
            }
        }


        /// <summary>
        /// Handles the Validating event of the TattooingViewInstance control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs&lt;Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.Tattooing, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingView&gt;"/> instance containing the event data.</param>
        private void TattooingViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Tattooing, TattooingView> e)
        {
            // Validation is skipped during loading and during number updates, the same as the
            // specific number handler.
            if (!Module.States.IsActive(TattooingFarrowingView._isLoaded) && !Module.States.IsActive(TattooingFarrowingView._isTattooingNumberUpdate))
            {
                // A row with no delivery id cannot stay sold: IsSold is forced to false, and
                // otherwise it is left as it is.
                e.EntityView.IsSold = !GuidHelper.IsNullOrEmpty(e.EntityView.DeliveryId) ? e.EntityView.IsSold : false;

                // An empty tattoo number, or one that is only the prefix, is reported as
                // mandatory. The method returns before the rule check runs.
                if (EnumerableHelper.IsNullOrEmpty(e.EntityView.InputTattooingNo) || e.EntityView.InputTattooingNo.Equals(_prefixeTattooingNo))
                {
                    e.EntityView.CheckBusinessError(() => e.EntityView.InputTattooingNo, BusinessErrorKindsCore.InputTattooingFarrowing.NumeroErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingNoMandatory");
                    return;
                }

                // The rule gets an empty list of other tattooings, so this check does not compare
                // the row with its siblings. The teat limits come from preferences.
                BusinessResult businessResult = TattooingFarrowingRule.CheckTattooing(e.EntityView.UpdatingEntity,
                                                new List<Tattooing>(),
                                                FarrowingDate.GetValueOrDefault(),
                                                PreferenceLimit.TattooingTeatsNumberMin,
                                                PreferenceLimit.TattooingTeatsNumberMax);

                // Violations are moved onto the view's properties so each one shows on its own
                // field.
                e.EntityView.MoveViolationOnViewProperties(businessResult);


                // Teat totals are reconciled only when CheckBusinessResult returns true and a
                // crossbreed is set.
                if (CheckBusinessResult(businessResult))
                {
                    if (CrossBreed != null)
                    {
                        if (e.EntityView.GoodTeatsNumber.HasValue)
                        {
                            // Missing side counts count as zero. For example, Good=12, Right=6,
                            // Left=5 gives 11, which differs from 12, so one side of the data is
                            // cleared.
                            if (e.EntityView.GoodTeatsNumber != (e.EntityView.GoodRightTeatsNumber.GetValueOrDefault(0) +
                                e.EntityView.GoodLeftTeatsNumber.GetValueOrDefault(0)))
                            {
                                // With left/right testing on, the side counts are kept and the
                                // total is cleared. Otherwise the total is kept and both sides are
                                // cleared.
                                if (CrossBreed.LeftRightTeatsTest)
                                {
                                    e.EntityView.GoodTeatsNumber = null;
                                }
                                else
                                {
                                    e.EntityView.GoodRightTeatsNumber = null;
                                    e.EntityView.GoodLeftTeatsNumber = null;
                                }
                            }
                        }

                        // Bad teats follow the same rule as good teats, using the bad side counts.
                        if (e.EntityView.BadTeatsNumber.HasValue)
                        {
                            if (e.EntityView.BadTeatsNumber != (e.EntityView.BadRightTeatsNumber.GetValueOrDefault(0) + e.EntityView.BadLeftTeatsNumber.GetValueOrDefault(0)))
                            {
                                if (CrossBreed.LeftRightTeatsTest)
                                {
                                    e.EntityView.BadTeatsNumber = null;
                                }
                                else
                                {
                                    e.EntityView.BadRightTeatsNumber = null;
                                    e.EntityView.BadLeftTeatsNumber = null;
                                }
                            }
                        }

                    }
                }
            }
        }


        /// <summary>
        /// Handles the DeleteRequestMessage event of the TattooingsProperty control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.DeleteRequestMessageEventArgs&lt;Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingView&gt;"/> instance containing the event data.</param>
        private void TattooingsProperty_DeleteRequestMessage(object sender, DeleteRequestMessageEventArgs<TattooingView> e)
        {
            // A row counts as protected if it is sold and has a delivery id, or if it is a
            // renewal.
            var deliveredTattooings = e.DeleteItems.Where(item => (item.IsSold.GetValueOrDefault() && !GuidHelper.IsNullOrEmpty(item.DeliveryId)) || item.IsRenewal == true).ToList();

            // With no protected rows, the generic warning is used for one item and a count message
            // for several.
            if (EnumerableHelper.IsNullOrEmpty(deliveredTattooings) && e.DeleteItems.Count == 1)
            {
                e.Message = MSG.Instance.GetString("Main.ShowDeletingWarning");
            }
            else if (EnumerableHelper.IsNullOrEmpty(deliveredTattooings) && e.DeleteItems.Count > 1)
            {
                e.Message = APP.Instance.GetString("Common.Messages.DeleteManyItems", e.DeleteItems.Count);
            }
            else if (deliveredTattooings.Count == 1)
            {
                // With one protected row, the wording depends on whether other unprotected rows
                // are also selected.
                if (e.DeleteItems.Count > 1)
                {
                    e.Message = APP.Instance.GetString("Core.Genetic.Inputs.Tattooings.InputTattooingForm.ShowDeletingWarning1", deliveredTattooings[0].TattooingNo);
                }
                else
                {
                    e.Message = APP.Instance.GetString("Core.Genetic.Inputs.Tattooings.InputTattooingForm.ShowDeletingWarning1Bis", deliveredTattooings[0].TattooingNo);
                }
            }
            else if (deliveredTattooings.Count <= 5)
            {
                // Up to five protected tattoo numbers are listed one per line, each with a tab and
                // a dash. For example, two rows give "\t- A\r\n\t- B\r\n".
                string tattooingNoList = string.Empty;
                foreach (var item in deliveredTattooings)
                {
                    tattooingNoList += "\t- " + item.TattooingNo + "\r\n";
                }
                // The plain message is used when some selected rows are unprotected, and the Bis
                // message when every selected row is protected. With an empty selection the code
                // reaches the Bis message with an empty list.
                if (deliveredTattooings.Count != e.DeleteItems.Count)
                {
                    e.Message = APP.Instance.GetString("Core.Genetic.Inputs.Tattooings.InputTattooingForm.ShowDeletingWarning5", tattooingNoList);
                }
                else
                {
                    e.Message = APP.Instance.GetString("Core.Genetic.Inputs.Tattooings.InputTattooingForm.ShowDeletingWarning5Bis", tattooingNoList);
                }
            }
            else if (deliveredTattooings.Count != e.DeleteItems.Count)
            {
                // More than five protected rows are reported by count only, to keep the message
                // short.
                e.Message = APP.Instance.GetString("Core.Genetic.Inputs.Tattooings.InputTattooingForm.ShowDeletingWarningN", deliveredTattooings.Count);
            }
            else
            {
                e.Message = APP.Instance.GetString("Core.Genetic.Inputs.Tattooings.InputTattooingForm.ShowDeletingWarningNBis", deliveredTattooings.Count);
            }

            // Handled is set only when at least one protected row is in the selection.
            e.Handled = !EnumerableHelper.IsNullOrEmpty(deliveredTattooings);
        }
        #endregion Events

        #region methods
        /// <summary>
        /// Gets the site number of the production unit selected
        /// </summary>
        /// <value>
        /// The _production unit site number.
        /// </value>
        private string _productionUnitSiteNumber
        {
            get
            {
                string siteNumber = string.Empty;

                // Each read loads the production unit again through the farm data provider.
                // ProductionUnitId.Value throws if no production unit is selected.
                var result = Module.InstanceFor(FarmDataProvider.Description).LoadProductionUnit(this.CurrentNavigationContext.POContext, this.CurrentNavigationContext.ProductionUnitId.Value);
                // A failed load or a missing unit gives an empty string, not an error.
                if (result.IsSuccess && result.Value != null)
                {
                    siteNumber = result.Value.SiteNumber;
                }

                return siteNumber;
            }
        }

        #endregion methods
    }
}
