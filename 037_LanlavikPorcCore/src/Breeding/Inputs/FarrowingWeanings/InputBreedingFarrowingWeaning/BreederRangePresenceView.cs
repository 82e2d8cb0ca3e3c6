namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning
{
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    public class BreederRangePresenceView : EntityViewBase<BreederRangePresence>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BreederRangePresence, BreederRangePresenceView> BreederRangePresenceViewInstance;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreederRangePresence, BreederRangePresenceView, System.Guid> ProductionUnitIdProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreederRangePresence, BreederRangePresenceView, System.Nullable<System.DateTime>> EntryDateProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreederRangePresence, BreederRangePresenceView, System.Nullable<int>> EntryParityProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreederRangePresence, BreederRangePresenceView, BreedingEventNature> EntryNatureProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreederRangePresence, BreederRangePresenceView, System.Nullable<System.DateTime>> OutputDateProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreederRangePresence, BreederRangePresenceView, System.Nullable<BreedingEventNature>> OutputNatureProperty;

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreederRangePresence, BreederRangePresenceView, System.Nullable<LeavingMode>> LeavingModeProperty;
        static BreederRangePresenceView()
        {
            BreederRangePresenceViewInstance = new EntityInstanceProperty<BreederRangePresence, BreederRangePresenceView>();

            ProductionUnitIdProperty = new EntityValueProperty<BreederRangePresence, BreederRangePresenceView, System.Guid>("ProductionUnitId");

            EntryDateProperty = new EntityValueProperty<BreederRangePresence, BreederRangePresenceView, System.Nullable<System.DateTime>>("EntryDate");

            EntryParityProperty = new EntityValueProperty<BreederRangePresence, BreederRangePresenceView, System.Nullable<int>>("EntryParity");

            EntryNatureProperty = new EntityValueProperty<BreederRangePresence, BreederRangePresenceView, BreedingEventNature>("EntryNature");

            OutputDateProperty = new EntityValueProperty<BreederRangePresence, BreederRangePresenceView, System.Nullable<System.DateTime>>("OutputDate");

            OutputNatureProperty = new EntityValueProperty<BreederRangePresence, BreederRangePresenceView, System.Nullable<BreedingEventNature>>("OutputNature");

            LeavingModeProperty = new EntityValueProperty<BreederRangePresence, BreederRangePresenceView, System.Nullable<LeavingMode>>("LeavingMode");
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
        public System.Nullable<System.DateTime> EntryDate
        {
            get
            {
                return this.GetValue(EntryDateProperty);
            }
            set
            {
                this.SetValue(EntryDateProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> EntryParity
        {
            get
            {
                return this.GetValue(EntryParityProperty);
            }
            set
            {
                this.SetValue(EntryParityProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventNature EntryNature
        {
            get
            {
                return this.GetValue(EntryNatureProperty);
            }
            set
            {
                this.SetValue(EntryNatureProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> OutputDate
        {
            get
            {
                return this.GetValue(OutputDateProperty);
            }
            set
            {
                this.SetValue(OutputDateProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<BreedingEventNature> OutputNature
        {
            get
            {
                return this.GetValue(OutputNatureProperty);
            }
            set
            {
                this.SetValue(OutputNatureProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<LeavingMode> LeavingMode
        {
            get
            {
                return this.GetValue(LeavingModeProperty);
            }
            set
            {
                this.SetValue(LeavingModeProperty, value);
            }
        }
    }
}
