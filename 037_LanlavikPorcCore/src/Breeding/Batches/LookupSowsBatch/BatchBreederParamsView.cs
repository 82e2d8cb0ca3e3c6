namespace Lanlavik.Porc.Core.Breeding.Batches.LookupSowsBatch
{
    using Lanlavik.ComponentModel;
    using Lanlavik.Porc.Core.Breeding.Batches.LookupBatchResultBlue;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Internal;
    using System;
    using System.CodeDom.Compiler;

    public class BatchBreederParamsView : EntityViewBase<BatchBreederParams>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BatchBreederParams, BatchBreederParamsView> BatchBreederParamsViewInstance = new EntityInstanceProperty<BatchBreederParams, BatchBreederParamsView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchBreederParams, BatchBreederParamsView, Nullable<Guid>> BatchIdProperty = new EntityValueProperty<BatchBreederParams, BatchBreederParamsView, Nullable<Guid>>("BatchId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchBreederParams, BatchBreederParamsView, Nullable<bool>> OnlyPresenceProperty = new EntityValueProperty<BatchBreederParams, BatchBreederParamsView, Nullable<bool>>("OnlyPresence");

        public BatchBreederParamsView()
        {
            UILookupModuleBase<LookupBatchResultModule, Batch, BatchView, Guid, BatchResultParams, EntityViewBase<BatchResultParams>>.LookupEvents[BatchIdProperty].Initialize += BatchBreederParamsView_Initialize;
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> BatchId
        {
            get
            {
                return GetValue(BatchIdProperty);
            }
            set
            {
                SetValue(BatchIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<bool> OnlyPresence
        {
            get
            {
                return GetValue(OnlyPresenceProperty);
            }
            set
            {
                SetValue(OnlyPresenceProperty, value);
            }
        }

        private void BatchBreederParamsView_Initialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
        {
            var navigationContext = ((IObjectProvider)Module).InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext;
            var batchesManagementPreference = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(navigationContext.ProductionUnitId.Value);
            e.Params.BatchesManagementMode = batchesManagementPreference.BatchesManagementMode;
            e.Params.Sort = true;
            e.Params.Used = true;
            e.Params.ProductionUnitId = navigationContext.ProductionUnitId.Value;
        }
    }
}
