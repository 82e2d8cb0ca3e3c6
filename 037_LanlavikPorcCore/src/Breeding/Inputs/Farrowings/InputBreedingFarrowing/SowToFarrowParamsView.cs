using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing
{
    public class SowToFarrowParamsView : EntityViewBase<SowToFarrowParams>
    {
        #region Constructors

        static SowToFarrowParamsView()
        {
            UILookupModuleBase<Lanlavik.Porc.Core.Breeding.SowsGroups.LookupSowsGroupModule,
                               Lanlavik.Porc.Core.Breeding.SowsGroups.SowsGroup,
                               EntityViewBase<Lanlavik.Porc.Core.Breeding.SowsGroups.SowsGroup>,
                               System.Guid,
                               Lanlavik.Porc.Core.Breeding.SowsGroups.SowsGroupParams,
                               EntityViewBase<Lanlavik.Porc.Core.Breeding.SowsGroups.SowsGroupParams>>
                .LookupEvents[SowsGroupIdsProperty].Initialize += SowsGroupModuleLookup_Initialize;
            UILookupModuleBase<Lanlavik.Porc.Core.Breeding.Batches.LookupBatchResultModule,
                               Lanlavik.Porc.Core.Breeding.Batches.Batch,
                               Lanlavik.Porc.Core.Breeding.Batches.LookupBatchResultBlue.BatchView,
                               System.Guid,
                               Lanlavik.Porc.Core.Breeding.Batches.BatchResultParams,
                               EntityViewBase<Lanlavik.Porc.Core.Breeding.Batches.BatchResultParams>>
                .LookupEvents[BatchIdProperty].Initialize += LookupBatchResultLookup_Initialize;

            CoveringFarrowingIntervalMinProperty.Changing += CoveringFarrowingIntervalMinProperty_Changing;
            CoveringFarrowingIntervalMinProperty.FixedInteger = true;
            CoveringFarrowingIntervalMinProperty.FixedDecimal = true;
            CoveringFarrowingIntervalMinProperty.FormatText = "##0";
            CoveringFarrowingIntervalMinProperty.InputFormatText = "##0";
        }

        public SowToFarrowParamsView()
        {
        }

        /// <summary>
        /// Applies the batch lookup filter of the view that opens the lookup.
        /// </summary>
        private static void LookupBatchResultLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.Batches.BatchResultParams> e)
        {
            var view = sender as SowToFarrowParamsView;
            if (view != null)
                view.LookupBatchResult_Initialize(sender, e);
        }

        #endregion

        #region Properties

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.SowToFarrowParams, Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing.SowToFarrowParamsView> SowToFarrowParamsViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.SowToFarrowParams, Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing.SowToFarrowParamsView>();

        /// <summary>
        /// Batch
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BatchId
        {
            get { return this.GetValue(BatchIdProperty); }
            set { this.SetValue(BatchIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.SowToFarrowParams, Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing.SowToFarrowParamsView, System.Nullable<System.Guid>> BatchIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.SowToFarrowParams, Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing.SowToFarrowParamsView, System.Nullable<System.Guid>>("BatchId");

        private void LookupBatchResult_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.Batches.BatchResultParams> e)
        {
            e.Params.ProductionUnitId = this.CurrentNavigationContext.ProductionUnitId.Value;
            e.Params.Sort = true;
            e.Params.Used = true;
            e.Params.ShowCoveredSow = false;
            e.Params.ShowFarrowingSow = false;
            e.Params.ShowWeanedSow = false;
        }


        /// <summary>
        /// Sows group
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> SowsGroupIds
        {
            get { return this.GetValue(SowsGroupIdsProperty); }
            set { this.SetValue(SowsGroupIdsProperty, value); }
        }
        static void SowsGroupModuleLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.SowsGroups.SowsGroupParams> e)
        {
            e.Params.IsActive = true;
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.SowToFarrowParams, Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing.SowToFarrowParamsView, System.Guid> SowsGroupIdsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.SowToFarrowParams, Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing.SowToFarrowParamsView, System.Guid>("SowsGroupIds");

        /// <summary>
        /// Shortest interval between covering and farrowing
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> CoveringFarrowingIntervalMin
        {
            get { return this.GetValue(CoveringFarrowingIntervalMinProperty); }
            set { this.SetValue(CoveringFarrowingIntervalMinProperty, value); }
        }

        static void CoveringFarrowingIntervalMinProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.SowToFarrowParams, Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing.SowToFarrowParamsView, System.Nullable<System.Int32>> e)
        {
            System.Nullable<System.Int32> ProposedValue = e.ProposedValue;
            System.Nullable<System.Int32> preferenceValue = Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringFarrowingIntervalMin;

            if (ProposedValue < preferenceValue && ProposedValue != null && preferenceValue != null)
            {
                e.EntityView.CheckBusinessError(Lanlavik.Porc.Core.BusinessErrorKindsCore.Farrowing.IntervalCoveringFarrowingMin,
                                                "Core.Breeding.Inputs.Farrowings.Errors.IntervalCoveringFarrowingMin",
                                                Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringFarrowingIntervalMin);
            }

            preferenceValue = e.ProposedValue;
            ProposedValue = Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringFarrowingIntervalMax;
            if (preferenceValue > ProposedValue && preferenceValue != null && ProposedValue != null)
            {
                e.EntityView.CheckBusinessError(Lanlavik.Porc.Core.BusinessErrorKindsCore.Farrowing.IntervalCoveringFarrowingMax,
                                                "Core.Breeding.Inputs.Farrowings.Errors.IntervalCoveringFarrowingMax",
                                                Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringFarrowingIntervalMax);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.SowToFarrowParams, Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing.SowToFarrowParamsView, System.Nullable<System.Int32>> CoveringFarrowingIntervalMinProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.SowToFarrowParams, Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing.SowToFarrowParamsView, System.Nullable<System.Int32>>("CoveringFarrowingIntervalMin");

        /// <summary>
        /// DateFrom
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> DateFrom
        {
            get { return this.GetValue(DateFromProperty); }
            set { this.SetValue(DateFromProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.SowToFarrowParams, Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing.SowToFarrowParamsView, System.Nullable<System.DateTime>> DateFromProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.SowToFarrowParams, Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing.SowToFarrowParamsView, System.Nullable<System.DateTime>>("DateFrom");

        /// <summary>
        /// Localization
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> LocalizationIds
        {
            get { return this.GetValue(LocalizationIdsProperty); }
            set { this.SetValue(LocalizationIdsProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.SowToFarrowParams, Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing.SowToFarrowParamsView, System.Guid> LocalizationIdsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.SowToFarrowParams, Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing.SowToFarrowParamsView, System.Guid>("LocalizationIds");

        /// <summary>
        /// Navigation Context
        /// </summary>
        public Lanlavik.Porc.Core.Company.Navigations.NavigationContext CurrentNavigationContext
        {
            get { return ((Lanlavik.ComponentModel.IObjectProvider)Module).InstanceFor(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext; }
        }
        #endregion
    }
}
