namespace Lanlavik.Porc.Core.Breeding.Batches.ToolsBatchChange
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Linq;
    using System.Windows;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Internal;
    using Lanlavik.Porc.Core.Administration;

    public class UIToolsBatchChangeView : EntityViewBase<UIToolsBatchChange>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UIToolsBatchChange, UIToolsBatchChangeView> UIToolsBatchChangeViewInstance;
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIToolsBatchChange, UIToolsBatchChangeView, Nullable<Guid>>
                ProductionUnitIdProperty;
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIToolsBatchChange, UIToolsBatchChangeView, Nullable<Guid>>
                BatchIdSourceProperty;
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UIToolsBatchChange, UIToolsBatchChangeView, BatchSow, BatchSowView>
                BatchSowsProperty;
        
        static UIToolsBatchChangeView()
        {
            UIToolsBatchChangeViewInstance = new EntityInstanceProperty<UIToolsBatchChange, UIToolsBatchChangeView>();
            ProductionUnitIdProperty = new EntityValueProperty<UIToolsBatchChange, UIToolsBatchChangeView, Nullable<Guid>>("ProductionUnitId");
            BatchIdSourceProperty = new EntityValueProperty<UIToolsBatchChange, UIToolsBatchChangeView, Nullable<Guid>>("BatchIdSource");
            BatchSowsProperty = new EntityListProperty<UIToolsBatchChange, UIToolsBatchChangeView, BatchSow, BatchSowView>("BatchSows");
            ProductionUnitIdProperty.Changed += ProductionUnitIdProperty_Changed;
            BatchIdSourceProperty.Changed += BatchIdSourceProperty_Changed;
            LookupBatchModule.LookupEvents[BatchIdSourceProperty].Initialize += UIToolsBatchChangeView_Initialize;
        }
        
        public UIToolsBatchChangeView()
        {
        }

        private static void ProductionUnitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIToolsBatchChange, UIToolsBatchChangeView, Nullable<Guid>> e)
        {
            e.EntityView.BatchIdSource = null;
        }

        private static void BatchIdSourceProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIToolsBatchChange, UIToolsBatchChangeView, Nullable<Guid>> e)
        {
            BusinessResult<List<BatchSow>> businessResult = ServiceProviderHelper<IBatchService>.Instance.LoadBatchSow(e.EntityView.ProductionUnitId.GetValueOrDefault(), e.CurrentValue.GetValueOrDefault());

            e.EntityView.BatchSows.Clear();
            if (businessResult.IsSuccess)
            {
                e.EntityView.BatchSows.AddRangeEntity(businessResult.Value);
                e.EntityView.BatchSows.Refresh();
            }

            e.EntityView.CheckBusinessResult(businessResult);
            e.EntityView.BatchSows.MoveCurrentToFirst();
        }

        private static void UIToolsBatchChangeView_Initialize(object sender, InitializeLookupModuleEventArgs<BatchParams> e)
        {
            // The lookup is raised with the view it is bound to as sender.
            var view = sender as UIToolsBatchChangeView;
            e.Params.IsBatchNameShow = true;
            e.Params.ProductionUnitId = view != null ? view.ProductionUnitId.GetValueOrDefault() : Guid.Empty;

            if (e.CurrentTrigger == Lanlavik.Windows.Controls.InitializeTrigger.Explicit)
            {
                e.Params.Batches.Clear();

                BusinessResult<List<Batch>> businessResultLoadBatch = e.Manager.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatches(UserContext.Current.Specification.Id, e.Params.ProductionUnitId);

                if (!businessResultLoadBatch.Value.IsNullOrEmpty() && businessResultLoadBatch.Value.Count > 0)
                {
                    e.Params.Batches.AddRange(businessResultLoadBatch.Value.OrderByDescending(item => item.EventDate));
                }
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> ProductionUnitId
        {
            get
            {
                return this.GetValue<Nullable<Guid>>(ProductionUnitIdProperty);
            }
            set
            {
                this.SetValue(ProductionUnitIdProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> BatchIdSource
        {
            get
            {
                return this.GetValue<Nullable<Guid>>(BatchIdSourceProperty);
            }
            set
            {
                this.SetValue(BatchIdSourceProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<BatchSowView> BatchSows
        {
            get
            {
                return this.GetValue<ListView<BatchSowView>>(BatchSowsProperty);
            }
        }
    }
}
