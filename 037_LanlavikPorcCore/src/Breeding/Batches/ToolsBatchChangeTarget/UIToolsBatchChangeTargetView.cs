using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Batches.ToolsBatchChangeTarget
{
    public class UIToolsBatchChangeTargetView : EntityViewBase<UIToolsBatchChangeTarget>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UIToolsBatchChangeTarget, UIToolsBatchChangeTargetView> UIToolsBatchChangeTargetViewInstance = new EntityInstanceProperty<UIToolsBatchChangeTarget, UIToolsBatchChangeTargetView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get
            {
                return this.GetValue<System.Guid>(ProductionUnitIdProperty);
            }

            set
            {
                this.SetValue<System.Guid>(ProductionUnitIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIToolsBatchChangeTarget, UIToolsBatchChangeTargetView, System.Guid> ProductionUnitIdProperty = new EntityValueProperty<UIToolsBatchChangeTarget, UIToolsBatchChangeTargetView, System.Guid>("ProductionUnitId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid BatchIdSource
        {
            get
            {
                return this.GetValue<System.Guid>(BatchIdSourceProperty);
            }

            set
            {
                this.SetValue<System.Guid>(BatchIdSourceProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIToolsBatchChangeTarget, UIToolsBatchChangeTargetView, System.Guid> BatchIdSourceProperty = new EntityValueProperty<UIToolsBatchChangeTarget, UIToolsBatchChangeTargetView, System.Guid>("BatchIdSource");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BatchIdTarget
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(BatchIdTargetProperty);
            }

            set
            {
                this.SetValue<System.Nullable<System.Guid>>(BatchIdTargetProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIToolsBatchChangeTarget, UIToolsBatchChangeTargetView, System.Nullable<System.Guid>> BatchIdTargetProperty = new EntityValueProperty<UIToolsBatchChangeTarget, UIToolsBatchChangeTargetView, System.Nullable<System.Guid>>("BatchIdTarget");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<BatchView> BatchesIntersect
        {
            get
            {
                return this.GetValue<ListView<BatchView>>(BatchesIntersectProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UIToolsBatchChangeTarget, UIToolsBatchChangeTargetView, Batch, BatchView> BatchesIntersectProperty = new EntityListProperty<UIToolsBatchChangeTarget, UIToolsBatchChangeTargetView, Batch, BatchView>("BatchesIntersect");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<BatchSowView> BatchSows
        {
            get
            {
                return this.GetValue<ListView<BatchSowView>>(BatchSowsProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UIToolsBatchChangeTarget, UIToolsBatchChangeTargetView, BatchSow, BatchSowView> BatchSowsProperty = new EntityListProperty<UIToolsBatchChangeTarget, UIToolsBatchChangeTargetView, BatchSow, BatchSowView>("BatchSows");

        private BatchParams _lookupBatchParams;
        private BatchResultParams _lookupBatchResultParams;

        /// <summary>
        /// Params of the target batch lookup, kept by the item (ToolsBatchChangeTargetModule registers them as owner).
        /// </summary>
        public BatchParams LookupBatchParams
        {
            get { return _lookupBatchParams ?? (_lookupBatchParams = new BatchParams()); }
        }

        /// <summary>
        /// Params of the source batch lookup, kept by the item.
        /// </summary>
        public BatchResultParams LookupBatchResultParams
        {
            get { return _lookupBatchResultParams ?? (_lookupBatchResultParams = new BatchResultParams()); }
        }
    }
}
