using System;
using System.CodeDom.Compiler;
using System.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Batches.ToolsBatchChangeTarget
{
    public class BatchSowView : EntityViewBase<BatchSow>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BatchSow, BatchSowView> BatchSowViewInstance = new EntityInstanceProperty<BatchSow, BatchSowView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid BreederId
        {
            get
            {
                return this.GetValue<System.Guid>(BreederIdProperty);
            }

            set
            {
                this.SetValue<System.Guid>(BreederIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchSow, BatchSowView, System.Guid> BreederIdProperty = new EntityValueProperty<BatchSow, BatchSowView, System.Guid>("BreederId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String RegisterNo
        {
            get
            {
                return this.GetValue<System.String>(RegisterNoProperty);
            }

            set
            {
                this.SetValue<System.String>(RegisterNoProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchSow, BatchSowView, System.String> RegisterNoProperty = new EntityValueProperty<BatchSow, BatchSowView, System.String>("RegisterNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid BatchId
        {
            get
            {
                return this.GetValue<System.Guid>(BatchIdProperty);
            }

            set
            {
                this.SetValue<System.Guid>(BatchIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchSow, BatchSowView, System.Guid> BatchIdProperty = new EntityValueProperty<BatchSow, BatchSowView, System.Guid>("BatchId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> CoveringDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(CoveringDateProperty);
            }

            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(CoveringDateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchSow, BatchSowView, System.Nullable<System.DateTime>> CoveringDateProperty = new EntityValueProperty<BatchSow, BatchSowView, System.Nullable<System.DateTime>>("CoveringDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> FarrowingDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(FarrowingDateProperty);
            }

            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(FarrowingDateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchSow, BatchSowView, System.Nullable<System.DateTime>> FarrowingDateProperty = new EntityValueProperty<BatchSow, BatchSowView, System.Nullable<System.DateTime>>("FarrowingDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> WeaningDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(WeaningDateProperty);
            }

            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(WeaningDateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchSow, BatchSowView, System.Nullable<System.DateTime>> WeaningDateProperty = new EntityValueProperty<BatchSow, BatchSowView, System.Nullable<System.DateTime>>("WeaningDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid BreedingEventId
        {
            get
            {
                return this.GetValue<System.Guid>(BreedingEventIdProperty);
            }

            set
            {
                this.SetValue<System.Guid>(BreedingEventIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchSow, BatchSowView, System.Guid> BreedingEventIdProperty = new EntityValueProperty<BatchSow, BatchSowView, System.Guid>("BreedingEventId");
    }
}
