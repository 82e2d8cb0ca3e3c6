namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning
{
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    public class BreedingEventView : EntityViewBase<BreedingEvent>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BreedingEvent, BreedingEventView> BreedingEventViewInstance;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEvent, BreedingEventView, System.Guid> IdProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEvent, BreedingEventView, System.Guid> ProductionUnitIdProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEvent, BreedingEventView, System.Nullable<System.Guid>> BatchIdProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEvent, BreedingEventView, System.Guid> BreederIdProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEvent, BreedingEventView, System.Nullable<System.DateTime>> EventDateProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEvent, BreedingEventView, BreedingEventKind> KindProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEvent, BreedingEventView, System.Nullable<int>> ParityProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEvent, BreedingEventView, BreedingEventNature> NatureProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEvent, BreedingEventView, System.Nullable<bool>> IsRealProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEvent, BreedingEventView, System.Nullable<System.Guid>> TransferBatchIdProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEvent, BreedingEventView, System.Nullable<System.Guid>> LocalizationIdProperty;
        static BreedingEventView()
        {
            BreedingEventViewInstance = new EntityInstanceProperty<BreedingEvent, BreedingEventView>();

            IdProperty = new EntityValueProperty<BreedingEvent, BreedingEventView, System.Guid>("Id");

            ProductionUnitIdProperty = new EntityValueProperty<BreedingEvent, BreedingEventView, System.Guid>("ProductionUnitId");

            BatchIdProperty = new EntityValueProperty<BreedingEvent, BreedingEventView, System.Nullable<System.Guid>>("BatchId");

            BreederIdProperty = new EntityValueProperty<BreedingEvent, BreedingEventView, System.Guid>("BreederId");

            EventDateProperty = new EntityValueProperty<BreedingEvent, BreedingEventView, System.Nullable<System.DateTime>>("EventDate");

            KindProperty = new EntityValueProperty<BreedingEvent, BreedingEventView, BreedingEventKind>("Kind");

            ParityProperty = new EntityValueProperty<BreedingEvent, BreedingEventView, System.Nullable<int>>("Parity");

            NatureProperty = new EntityValueProperty<BreedingEvent, BreedingEventView, BreedingEventNature>("Nature");

            IsRealProperty = new EntityValueProperty<BreedingEvent, BreedingEventView, System.Nullable<bool>>("IsReal");

            TransferBatchIdProperty = new EntityValueProperty<BreedingEvent, BreedingEventView, System.Nullable<System.Guid>>("TransferBatchId");

            LocalizationIdProperty = new EntityValueProperty<BreedingEvent, BreedingEventView, System.Nullable<System.Guid>>("LocalizationId");
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue(IdProperty);
            }
            set
            {
                this.SetValue(IdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get
            {
                return this.GetValue(ProductionUnitIdProperty);
            }
            set
            {
                this.SetValue(ProductionUnitIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BatchId
        {
            get
            {
                return this.GetValue(BatchIdProperty);
            }
            set
            {
                this.SetValue(BatchIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid BreederId
        {
            get
            {
                return this.GetValue(BreederIdProperty);
            }
            set
            {
                this.SetValue(BreederIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> EventDate
        {
            get
            {
                return this.GetValue(EventDateProperty);
            }
            set
            {
                this.SetValue(EventDateProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventKind Kind
        {
            get
            {
                return this.GetValue(KindProperty);
            }
            set
            {
                this.SetValue(KindProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> Parity
        {
            get
            {
                return this.GetValue(ParityProperty);
            }
            set
            {
                this.SetValue(ParityProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventNature Nature
        {
            get
            {
                return this.GetValue(NatureProperty);
            }
            set
            {
                this.SetValue(NatureProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsReal
        {
            get
            {
                return this.GetValue(IsRealProperty);
            }
            set
            {
                this.SetValue(IsRealProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> TransferBatchId
        {
            get
            {
                return this.GetValue(TransferBatchIdProperty);
            }
            set
            {
                this.SetValue(TransferBatchIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> LocalizationId
        {
            get
            {
                return this.GetValue(LocalizationIdProperty);
            }
            set
            {
                this.SetValue(LocalizationIdProperty, value);
            }
        }
    }
}
