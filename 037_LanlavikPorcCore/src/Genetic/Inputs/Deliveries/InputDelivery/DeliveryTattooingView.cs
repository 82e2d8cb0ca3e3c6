/*
 * Adds to the generated delivery tattooing view the display values derived from its stored fields
 * and the rules that run while it is edited. Formatted tattoo numbers and breed codes are
 * recomputed on each read, using the identification kind of the input farm from the default
 * breeding preference context and the module's breed data provider. The constructor gives input
 * types to the static property descriptions shared by every view of this class and attaches
 * handlers to their events. Teat counts are checked as they change. A sex change first asks for
 * confirmation and then resets or removes the remark values tied to the old sex. Initialization
 * and every sex change end by recomputing which remark values are editable, and a new entity's
 * remark values are completed from the previewed remark values.
 */
namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Preferences;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Porc.Core.Genetic.Inputs;
    using Lanlavik.Porc.Core.Genetic.Inputs.Deliveries;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using System.Windows;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Lists;


    public partial class DeliveryTattooingView
    {
        /// <summary>
        /// Identification number of tattooing with formats applied
        /// </summary>
        [DependOnAttribute("TattooingNo")]
        public string FmtTattooingNo => TattooingRule.GetFmtTattooingNo(this.TattooingNo, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind);

        /// <summary>
        /// Order number of tattooing
        /// </summary>
        [DependOnAttribute("TattooingNo")]
        public string OrderNo => TattooingRule.GetTattooingOrderNo(this.TattooingNo, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind);

        /// <summary>
        /// Property of the delivery tattoo leaving age
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<DeliveryTattooing>.ViewValueProperty<DeliveryTattooingView, int?> LeavingAgeProperty
            = new Lanlavik.Windows.Data.Internal.ViewBase<DeliveryTattooing>.ViewValueProperty<DeliveryTattooingView, int?>("LeavingAge");

        /// <summary>
        /// Get or set delivery tattoo leaving age 
        /// </summary>
        public int? LeavingAge
        {
            // LeavingAge is declared here with ViewBase's ViewValueProperty rather than among the
            // generated EntityValueProperty fields, but it is read and written through the same
            // GetValue/SetValue pair.
            get { return this.GetValue(LeavingAgeProperty); }
            set { this.SetValue(LeavingAgeProperty, value); }
        }

        /// <summary>
        /// Delivery tattoo breed code
        /// </summary>
        [DependOnAttribute("BreedId")]
        public string BreedCode
        {
            get
            {
                // Each read loads the breed again through the module's BreedDataProvider; nothing
                // is cached in the view, so the cost of a load is paid on every access.
                BusinessResult<Breed> loadBrBreedResult = this.Module.InstanceFor<BreedDataProvider>(Breeding.Lists.BreedDataProvider.Description).LoadBreed(BreedId);
                // A load that CheckBusinessResult rejects, or a successful load with no breed,
                // gives null instead of a code.
                if (this.CheckBusinessResult(loadBrBreedResult) && loadBrBreedResult.Value != null)
                    return loadBrBreedResult.Value.Code;
                return null;
            }
        }

        /// <summary>
        /// Mother identification number of tattooing with formats applied
        /// </summary>
        [DependOnAttribute("MotherAdditionalNo")]
        public string MotherTattooingNo
        {
            get
            {
                // A null mother number returns null without calling the formatter; an empty string
                // is not caught here and is passed on to GetFmtTattooingNo.
                if (MotherAdditionalNo == null)
                    return null;
                return TattooingRule.GetFmtTattooingNo(this.MotherAdditionalNo, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind);
            }
        }

        /// <summary>
        /// Mother breed code
        /// </summary>
        [DependOnAttribute("MotherBreedId")]
        public string MotherBreedCode
        {
            get
            {
                string breedCode = null;

                // With no mother breed id no load is made and the code stays null; with an id, a
                // rejected load or a missing breed also leaves it null.
                if (this.MotherBreedId.HasValue)
                {
                    BusinessResult<Breeding.Lists.Breed> loadBrBreedResult = this.Module.InstanceFor<BreedDataProvider>(Breeding.Lists.BreedDataProvider.Description).LoadBreed(this.MotherBreedId.Value);
                    if (this.CheckBusinessResult(loadBrBreedResult) && loadBrBreedResult.Value != null)
                        breedCode = loadBrBreedResult.Value.Code;
                }

                return breedCode;
            }
        }

        /// <summary>
        /// Father identification number of tattooing with formats applied
        /// </summary>
        [DependOnAttribute("FatherAdditionalNo")]
        public string FatherTattooingNo
        {
            get
            {
                // Same null handling as for the mother number: null in, null out, without
                // formatting.
                if (FatherAdditionalNo == null)
                    return null;
                return TattooingRule.GetFmtTattooingNo(this.FatherAdditionalNo, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind);
            }
        }

        /// <summary>
        /// Father breed code
        /// </summary>
        [DependOnAttribute("FatherBreedId")]
        public string FatherBreedCode
        {
            get
            {
                string breedCode = null;

                // Same rule as the mother breed code: no id, a rejected load or a missing breed
                // all give null.
                if (this.FatherBreedId.HasValue)
                {
                    BusinessResult<Breeding.Lists.Breed> loadBrBreedResult = this.Module.InstanceFor<BreedDataProvider>(Breeding.Lists.BreedDataProvider.Description).LoadBreed(this.FatherBreedId.Value);
                    if (this.CheckBusinessResult(loadBrBreedResult) && loadBrBreedResult.Value != null)
                        breedCode = loadBrBreedResult.Value.Code;
                }

                return breedCode;
            }
        }

        public DeliveryTattooingView()
        {
            // These input types are set on the static descriptions, so every view of this class
            // shares them. All six teat counts use the same positive two-digit integer type.
            SpecificNoProperty.SetInputProperty(POPropertyType.SpecificNo);
            EarTagNoProperty.SetInputProperty(POPropertyType.EarTagNo);
            RegisterNoProperty.SetInputProperty(POPropertyType.RegisterNo);
            GoodTeatsNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            GoodRightTeatsNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            GoodLeftTeatsNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            BadTeatsNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            BadRightTeatsNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            BadLeftTeatsNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);

            // Handlers go onto events of the shared static descriptions; the view being edited
            // reaches them through e.EntityView.
            DeliveryTattooingViewInstance.SetDefaultValues += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<DeliveryTattooing, DeliveryTattooingView>>(this.DeliveryTattooingViewInstance_SetDefaultValues);
            DeliveryTattooingViewInstance.Initialized += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<DeliveryTattooing, DeliveryTattooingView>>(this.DeliveryTattooingViewInstance_Initialized);
            // Sex has a Changing handler that can veto the change after asking the user, and a
            // Changed handler that rewrites the remark values for the new sex.
            SexProperty.Changing += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<DeliveryTattooing, DeliveryTattooingView, Lanlavik.Porc.Core.Breeding.Sex?>>(this.SexProperty_Changing);
            SexProperty.Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DeliveryTattooing, DeliveryTattooingView, Lanlavik.Porc.Core.Breeding.Sex?>>(this.SexProperty_Changed);
            // Each of the six teat counts gets its own Changing handler, and all of them apply the
            // same check.
            GoodTeatsNumberProperty.Changing += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<DeliveryTattooing, DeliveryTattooingView, int?>>(this.GoodTeatsNumberProperty_Changing);
            GoodLeftTeatsNumberProperty.Changing += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<DeliveryTattooing, DeliveryTattooingView, int?>>(this.GoodLeftTeatsNumberProperty_Changing);
            GoodRightTeatsNumberProperty.Changing += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<DeliveryTattooing, DeliveryTattooingView, int?>>(this.GoodRightTeatsNumberProperty_Changing);
            BadTeatsNumberProperty.Changing += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<DeliveryTattooing, DeliveryTattooingView, int?>>(this.BadTeatsNumberProperty_Changing);
            BadLeftTeatsNumberProperty.Changing += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<DeliveryTattooing, DeliveryTattooingView, int?>>(this.BadLeftTeatsNumberProperty_Changing);
            BadRightTeatsNumberProperty.Changing += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<DeliveryTattooing, DeliveryTattooingView, int?>>(this.BadRightTeatsNumberProperty_Changing);
        }

        private void GoodTeatsNumberProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<DeliveryTattooing, DeliveryTattooingView, int?> e)
        {
            // The proposed value is checked against the tattooing teat maximum from the preference
            // limits. The outcome goes to the view's CheckBusinessResult; this handler does not
            // set CancelValue itself.
            BusinessResult checkResult = DeliveryRule.CheckTeatsNumber(e.ProposedValue, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.TattooingTeatsNumberMax);
            e.EntityView.CheckBusinessResult(checkResult);
        }

        private void GoodLeftTeatsNumberProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<DeliveryTattooing, DeliveryTattooingView, int?> e)
        {
            // Same check and limit as for the total good teat count, applied to the left side.
            BusinessResult checkResult = DeliveryRule.CheckTeatsNumber(e.ProposedValue, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.TattooingTeatsNumberMax);
            e.EntityView.CheckBusinessResult(checkResult);
        }

        private void GoodRightTeatsNumberProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<DeliveryTattooing, DeliveryTattooingView, int?> e)
        {
            // Same check and limit, applied to the right-side good teat count.
            BusinessResult checkResult = DeliveryRule.CheckTeatsNumber(e.ProposedValue, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.TattooingTeatsNumberMax);
            e.EntityView.CheckBusinessResult(checkResult);
        }

        private void BadTeatsNumberProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<DeliveryTattooing, DeliveryTattooingView, int?> e)
        {
            // Bad teat counts use the same maximum as the good ones.
            BusinessResult checkResult = DeliveryRule.CheckTeatsNumber(e.ProposedValue, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.TattooingTeatsNumberMax);
            e.EntityView.CheckBusinessResult(checkResult);
        }

        private void BadLeftTeatsNumberProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<DeliveryTattooing, DeliveryTattooingView, int?> e)
        {
            // Same check for the left-side bad teat count.
            BusinessResult checkResult = DeliveryRule.CheckTeatsNumber(e.ProposedValue, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.TattooingTeatsNumberMax);
            e.EntityView.CheckBusinessResult(checkResult);
        }

        private void BadRightTeatsNumberProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<DeliveryTattooing, DeliveryTattooingView, int?> e)
        {
            // Same check for the right-side bad teat count.
            BusinessResult checkResult = DeliveryRule.CheckTeatsNumber(e.ProposedValue, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.TattooingTeatsNumberMax);
            e.EntityView.CheckBusinessResult(checkResult);
        }

        /// <summary>
        /// Update the preview right types of the remark values
        /// </summary>
        private void DeliveryTattooingViewInstance_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<DeliveryTattooing, DeliveryTattooingView> e)
        {
            // Right types depend on the sex and on the loaded remarks, so they are computed once
            // the view has been initialized.
            e.EntityView.UpdatePreviewedRemarkValuesRightTypes();
        }

        /// <summary>
        /// Update the preview right types of the remark values
        /// </summary>
        public void UpdatePreviewedRemarkValuesRightTypes()
        {
            // Without a module nothing can be loaded, and the current right types are left
            // unchanged.
            if (this.Module != null)
            {
                // Only remarks of the AnalysisSenderDelivery concept and TattooingDelivery
                // sub-concept are loaded. If CheckBusinessResult rejects the load, no right type
                // is touched.
                BusinessResult<IEnumerable<Remark>> loadRemarksResult = this.Module.InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).LoadRemarks(Common.Remarks.RemarkConceptKind.AnalysisSenderDelivery, Common.Remarks.RemarkSubConceptKind.TattooingDelivery);
                if (this.CheckBusinessResult(loadRemarksResult))
                {
                    foreach (var remarkValue in this.RemarkValues.Values)
                    {
                        // The remark definition is matched by id; a value whose remark is not
                        // found falls through to ReadOnly.
                        Remark remark = loadRemarksResult.Value.FirstOrDefault(r => Lanlavik.GuidHelper.IsEqual(r.Id, remarkValue.RemarkId));
                        if (remark != null)
                        {
                            // A value is editable only when a sex is set and its remark is not
                            // reserved for the other sex. For a male, any remark whose sub-concept
                            // is not TattooingDeliveryFemale becomes ReadWrite and a
                            // TattooingDeliveryFemale one becomes ReadOnly. With no sex, every
                            // value becomes ReadOnly.
                            if (this.Sex.HasValue
                                && ((this.Sex.Value == Breeding.Sex.Male && remark.SubConceptKind != Common.Remarks.RemarkSubConceptKind.TattooingDeliveryFemale)
                                    || (this.Sex.Value == Breeding.Sex.Female && remark.SubConceptKind != Common.Remarks.RemarkSubConceptKind.TattooingDeliveryMale)))
                            {
                                remarkValue.PreviewedValueRightType = Rights.RightType.ReadWrite;
                                // continue skips the ReadOnly assignment below, which applies to
                                // every other case.
                                continue;
                            }
                        }
                        remarkValue.PreviewedValueRightType = Rights.RightType.ReadOnly;
                    }
                }
            }
        }

        /// <summary>
        /// Ask confirmation before clearing remark values when sex is changed
        /// </summary>
        private void SexProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<DeliveryTattooing, DeliveryTattooingView, Breeding.Sex?> e)
        {
            // The remarks are loaded before the sex changes, so the ones tied to the sex still in
            // place can be found.
            BusinessResult<IEnumerable<Remark>> loadRemarksResult = this.Module.InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).LoadRemarks(Common.Remarks.RemarkConceptKind.AnalysisSenderDelivery, Common.Remarks.RemarkSubConceptKind.TattooingDelivery);
            if (this.CheckBusinessResult(loadRemarksResult))
            {
                // e.CurrentValue is the sex still in place. A change away from Male collects the
                // ids of TattooingDeliveryMale remarks, while a current null collects none, so no
                // confirmation is asked.
                List<Guid> remarkIdsToRefresh = loadRemarksResult.Value.Where(r => (e.CurrentValue == Breeding.Sex.Male && r.SubConceptKind == Common.Remarks.RemarkSubConceptKind.TattooingDeliveryMale)
                                                                                    || (e.CurrentValue == Breeding.Sex.Female && r.SubConceptKind == Common.Remarks.RemarkSubConceptKind.TattooingDeliveryFemale))
                                                                                    .Select(r => r.Id).ToList();

                // Previewed values are loaded only when at least one remark belongs to the current
                // sex.
                if (remarkIdsToRefresh.Any())
                {
                    BusinessResult<List<PreviewedRemarkValue>> previewedRemarkValuesResult = this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                        .LoadRemarkValuesPreviewed(RemarkConceptKind.AnalysisSenderDelivery, RemarkSubConceptKind.TattooingDelivery);
                    if (this.CheckBusinessResult(previewedRemarkValuesResult))
                    {
                        foreach (var remarkValue in e.EntityView.RemarkValues.Values)
                        {
                            // Only values of remarks tied to the current sex matter. A previewed
                            // value still equal to its default counts as untouched and is skipped.
                            if (remarkIdsToRefresh.Contains(remarkValue.RemarkId))
                            {
                                if (remarkValue.IsPreviewed)
                                {
                                    PreviewedRemarkValue previewedRemarkValue = previewedRemarkValuesResult.Value.FirstOrDefault(pr => Lanlavik.GuidHelper.IsEqual(pr.RemarkId, remarkValue.RemarkId));
                                    // When no previewed entry matches, the comparison is against
                                    // null, so a previewed value that is still null is skipped as
                                    // well.
                                    if (remarkValue.Value == previewedRemarkValue?.DefaultValue)
                                        continue;
                                }

                                // The first value that would be lost triggers a single
                                // confirmation. Any answer other than OK sets CancelValue, and the
                                // method returns without looking at further values.
                                e.CancelValue = Windows.DialogBox.Confirm("Core.Genetic.Inputs.Deliveries.InputDeliveryForm.AskClearRemarks") != MessageBoxResult.OK;
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reset preview remark values default values when sex is changed
        /// </summary>
        private void SexProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DeliveryTattooing, DeliveryTattooingView, Breeding.Sex?> e)
        {
            // Nothing is cleared when the sex is set from null, set to null, or set to the same
            // value; the right types are still recomputed at the end.
            if (e.CurrentValue != null
                && e.OldValue != null
                && e.OldValue.Value != e.CurrentValue.Value)
            {
                // Remarks are loaded with the concept and sub-concept the remark values hold
                // before the sub-concept is switched below.
                BusinessResult<IEnumerable<Remark>> loadRemarksResult = this.Module.InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).LoadRemarks(e.EntityView.RemarkValues.ConceptKind, e.EntityView.RemarkValues.SubConceptKind);
                if (this.CheckBusinessResult(loadRemarksResult))
                {
                    // BeginEdit opens an edit on the remark values before their sub-concept and
                    // contents are changed.
                    e.EntityView.RemarkValues.BeginEdit();

                    // Any new sex other than Male selects the female sub-concept.
                    if (e.CurrentValue.Value == Breeding.Sex.Male)
                        e.EntityView.RemarkValues.SubConceptKind = Common.Remarks.RemarkSubConceptKind.TattooingDeliveryMale;
                    else
                        e.EntityView.RemarkValues.SubConceptKind = Common.Remarks.RemarkSubConceptKind.TattooingDeliveryFemale;

                    // Here the old sex chooses the remarks to clear. After a change from Male to
                    // Female, values of TattooingDeliveryMale remarks are reset or removed.
                    List<Guid> remarkIdsToRefresh = loadRemarksResult.Value.Where(r => (e.OldValue.Value == Breeding.Sex.Male && r.SubConceptKind == Common.Remarks.RemarkSubConceptKind.TattooingDeliveryMale)
                                                           || (e.OldValue.Value == Breeding.Sex.Female && r.SubConceptKind == Common.Remarks.RemarkSubConceptKind.TattooingDeliveryFemale))
                                                           .Select(r => r.Id).ToList();

                    if (remarkIdsToRefresh.Any())
                    {
                        BusinessResult<List<PreviewedRemarkValue>> previewedRemarkValuesResult = this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                            .LoadRemarkValuesPreviewed(RemarkConceptKind.AnalysisSenderDelivery, RemarkSubConceptKind.TattooingDelivery);
                        if (this.CheckBusinessResult(previewedRemarkValuesResult))
                        {
                            List<RemarkValueView> remarkValuesToRemove = new List<RemarkValueView>();

                            foreach (var remarkValue in e.EntityView.RemarkValues.Values)
                            {
                                if (remarkIdsToRefresh.Contains(remarkValue.RemarkId))
                                {
                                    // Previewed values are kept and reset to their previewed
                                    // default, or to null when no previewed entry matches. Values
                                    // that were not previewed are removed.
                                    if (remarkValue.IsPreviewed)
                                    {
                                        PreviewedRemarkValue previewedRemarkValue = previewedRemarkValuesResult.Value.FirstOrDefault(pr => Lanlavik.GuidHelper.IsEqual(pr.RemarkId, remarkValue.RemarkId));
                                        remarkValue.BeginEdit();
                                        remarkValue.Value = previewedRemarkValue?.DefaultValue;
                                    }
                                    else
                                    {
                                        // Removal is deferred because removing from Values inside
                                        // this foreach would change the collection being
                                        // enumerated.
                                        remarkValuesToRemove.Add(remarkValue);
                                    }
                                }
                            }

                            if (remarkValuesToRemove.Any())
                            {
                                // Collected items are removed one at a time by reference, walking
                                // the list from its end.
                                for (int i = remarkValuesToRemove.Count() - 1; i >= 0; i--)
                                {
                                    e.EntityView.RemarkValues.Values.Remove(remarkValuesToRemove[i]);
                                }

                                // A change notification for RemarkValues is raised only when at
                                // least one value was removed; resetting previewed values alone
                                // raises none here.
                                e.EntityView.RaisePropertyChanged(nameof(this.RemarkValues));
                            }
                        }
                    }
                }
            }

            // Runs on every Changed event, including changes to or from null, so editability
            // always follows the current sex.
            e.EntityView.UpdatePreviewedRemarkValuesRightTypes();
        }

        /// <summary>
        /// Complete missing by default remark values
        /// </summary>
        private void DeliveryTattooingViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<DeliveryTattooing, DeliveryTattooingView> e)
        {
            // Previewed values are loaded for the same concept and sub-concept used by the sex
            // handlers.
            BusinessResult<List<PreviewedRemarkValue>> previewedRemarkValuesResult = this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.AnalysisSenderDelivery, RemarkSubConceptKind.TattooingDelivery);
            if (this.CheckBusinessResult(previewedRemarkValuesResult))
            {
                // Works on the new entity's remark values rather than on this view, and only when
                // CheckBusinessResult accepted the load.
                RemarkValuesView.CompleteRemarkValues(e.NewEntity.RemarkValues, previewedRemarkValuesResult.Value);
            }
        }
    }
}
