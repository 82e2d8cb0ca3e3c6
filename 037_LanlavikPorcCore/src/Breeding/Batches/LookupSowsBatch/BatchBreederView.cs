using System;
using System.CodeDom.Compiler;
using System.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.Batches.LookupSowsBatch
{
    public class BatchBreederView : EntityViewBase<BatchBreeder>
    {
        public string LastEventKindDisplay
        {
            get
            {
                return BreederRule.GetLastEventKindLabel(this.EntryDate.Value, this.LastEventDate, this.LastEventKind, this.LastEventNature, this.OutputDate, this.OutputNature);
            }
        }
        public string LastEventParityDisplay
        {
            get
            {
                return SowRule.GetParityLabel(this.EntryParity.GetValueOrDefault(), this.LastEventParity, this.HasCovering.GetValueOrDefault());
            }
        }
        public DateTime? LastEventDateDisplay
        {
            get
            {
                return BreederRule.GetLastEventDate(this.EntryDate.Value, this.LastEventDate, this.OutputDate);
            }
        }
        public string RegisterNoForSort
        {
            get
            {
                return BreederRule.RegisterNoForSort(this.RegisterNo);
            }
        }
        public int? ParityForSort
        {
            get
            {
                return SowRule.GetParityForSort(this.EntryParity.GetValueOrDefault(), this.LastEventParity, this.HasCovering.GetValueOrDefault());
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BatchBreeder, BatchBreederView> BatchBreederViewInstance = new EntityInstanceProperty<BatchBreeder, BatchBreederView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue<System.Guid>(IdProperty);
            }

            set
            {
                this.SetValue<System.Guid>(IdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchBreeder, BatchBreederView, System.Guid> IdProperty = new EntityValueProperty<BatchBreeder, BatchBreederView, System.Guid>("Id");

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
        public static readonly EntityValueProperty<BatchBreeder, BatchBreederView, System.String> RegisterNoProperty = new EntityValueProperty<BatchBreeder, BatchBreederView, System.String>("RegisterNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String AdditionalNo
        {
            get
            {
                return this.GetValue<System.String>(AdditionalNoProperty);
            }

            set
            {
                this.SetValue<System.String>(AdditionalNoProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchBreeder, BatchBreederView, System.String> AdditionalNoProperty = new EntityValueProperty<BatchBreeder, BatchBreederView, System.String>("AdditionalNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String EarTagNo
        {
            get
            {
                return this.GetValue<System.String>(EarTagNoProperty);
            }

            set
            {
                this.SetValue<System.String>(EarTagNoProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchBreeder, BatchBreederView, System.String> EarTagNoProperty = new EntityValueProperty<BatchBreeder, BatchBreederView, System.String>("EarTagNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> EntryDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(EntryDateProperty);
            }

            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(EntryDateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchBreeder, BatchBreederView, System.Nullable<System.DateTime>> EntryDateProperty = new EntityValueProperty<BatchBreeder, BatchBreederView, System.Nullable<System.DateTime>>("EntryDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> EntryParity
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(EntryParityProperty);
            }

            set
            {
                this.SetValue<System.Nullable<int>>(EntryParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchBreeder, BatchBreederView, System.Nullable<int>> EntryParityProperty = new EntityValueProperty<BatchBreeder, BatchBreederView, System.Nullable<int>>("EntryParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<BreedingEventKind> LastEventKind
        {
            get
            {
                return this.GetValue<System.Nullable<BreedingEventKind>>(LastEventKindProperty);
            }

            set
            {
                this.SetValue<System.Nullable<BreedingEventKind>>(LastEventKindProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchBreeder, BatchBreederView, System.Nullable<BreedingEventKind>> LastEventKindProperty = new EntityValueProperty<BatchBreeder, BatchBreederView, System.Nullable<BreedingEventKind>>("LastEventKind");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<BreedingEventNature> LastEventNature
        {
            get
            {
                return this.GetValue<System.Nullable<BreedingEventNature>>(LastEventNatureProperty);
            }

            set
            {
                this.SetValue<System.Nullable<BreedingEventNature>>(LastEventNatureProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchBreeder, BatchBreederView, System.Nullable<BreedingEventNature>> LastEventNatureProperty = new EntityValueProperty<BatchBreeder, BatchBreederView, System.Nullable<BreedingEventNature>>("LastEventNature");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> LastEventDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(LastEventDateProperty);
            }

            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(LastEventDateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchBreeder, BatchBreederView, System.Nullable<System.DateTime>> LastEventDateProperty = new EntityValueProperty<BatchBreeder, BatchBreederView, System.Nullable<System.DateTime>>("LastEventDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> LastEventParity
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(LastEventParityProperty);
            }

            set
            {
                this.SetValue<System.Nullable<int>>(LastEventParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchBreeder, BatchBreederView, System.Nullable<int>> LastEventParityProperty = new EntityValueProperty<BatchBreeder, BatchBreederView, System.Nullable<int>>("LastEventParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Boolean> HasCovering
        {
            get
            {
                return this.GetValue<System.Nullable<System.Boolean>>(HasCoveringProperty);
            }

            set
            {
                this.SetValue<System.Nullable<System.Boolean>>(HasCoveringProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchBreeder, BatchBreederView, System.Nullable<System.Boolean>> HasCoveringProperty = new EntityValueProperty<BatchBreeder, BatchBreederView, System.Nullable<System.Boolean>>("HasCovering");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> OutputDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(OutputDateProperty);
            }

            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(OutputDateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchBreeder, BatchBreederView, System.Nullable<System.DateTime>> OutputDateProperty = new EntityValueProperty<BatchBreeder, BatchBreederView, System.Nullable<System.DateTime>>("OutputDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<BreedingEventNature> OutputNature
        {
            get
            {
                return this.GetValue<System.Nullable<BreedingEventNature>>(OutputNatureProperty);
            }

            set
            {
                this.SetValue<System.Nullable<BreedingEventNature>>(OutputNatureProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BatchBreeder, BatchBreederView, System.Nullable<BreedingEventNature>> OutputNatureProperty = new EntityValueProperty<BatchBreeder, BatchBreederView, System.Nullable<BreedingEventNature>>("OutputNature");
    }
}
