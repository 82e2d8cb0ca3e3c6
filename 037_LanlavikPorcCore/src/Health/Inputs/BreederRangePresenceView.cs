namespace Lanlavik.Porc.Core.Health.Inputs {
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System;
    using System.CodeDom.Compiler;
    
    
    public class BreederRangePresenceView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.BreederRangePresence> {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.BreederRangePresence, BreederRangePresenceView> BreederRangePresenceViewInstance;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreederRangePresence, BreederRangePresenceView, System.Guid> ProductionUnitIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreederRangePresence, BreederRangePresenceView, System.Nullable<System.DateTime>> EntryDateProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreederRangePresence, BreederRangePresenceView, System.Nullable<int>> EntryParityProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreederRangePresence, BreederRangePresenceView, Lanlavik.Porc.Core.Breeding.BreedingEventNature> EntryNatureProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreederRangePresence, BreederRangePresenceView, System.Nullable<System.DateTime>> OutputDateProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreederRangePresence, BreederRangePresenceView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>> OutputNatureProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreederRangePresence, BreederRangePresenceView, System.Nullable<Lanlavik.Porc.Core.Breeding.LeavingMode>> LeavingModeProperty;

        static BreederRangePresenceView() {
            BreederRangePresenceViewInstance = new EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.BreederRangePresence, BreederRangePresenceView>();
            ProductionUnitIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreederRangePresence, BreederRangePresenceView, System.Guid>("ProductionUnitId");
            EntryDateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreederRangePresence, BreederRangePresenceView, System.Nullable<System.DateTime>>("EntryDate");
            EntryParityProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreederRangePresence, BreederRangePresenceView, System.Nullable<int>>("EntryParity");
            EntryNatureProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreederRangePresence, BreederRangePresenceView, Lanlavik.Porc.Core.Breeding.BreedingEventNature>("EntryNature");
            OutputDateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreederRangePresence, BreederRangePresenceView, System.Nullable<System.DateTime>>("OutputDate");
            OutputNatureProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreederRangePresence, BreederRangePresenceView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("OutputNature");
            LeavingModeProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.BreederRangePresence, BreederRangePresenceView, System.Nullable<Lanlavik.Porc.Core.Breeding.LeavingMode>>("LeavingMode");
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId {
            get {
                return this.GetValue<System.Guid>(ProductionUnitIdProperty);
            }
            set {
                this.SetValue<System.Guid>(ProductionUnitIdProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> EntryDate {
            get {
                return this.GetValue<System.Nullable<System.DateTime>>(EntryDateProperty);
            }
            set {
                this.SetValue<System.Nullable<System.DateTime>>(EntryDateProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> EntryParity {
            get {
                return this.GetValue<System.Nullable<int>>(EntryParityProperty);
            }
            set {
                this.SetValue<System.Nullable<int>>(EntryParityProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.BreedingEventNature EntryNature {
            get {
                return this.GetValue<Lanlavik.Porc.Core.Breeding.BreedingEventNature>(EntryNatureProperty);
            }
            set {
                this.SetValue<Lanlavik.Porc.Core.Breeding.BreedingEventNature>(EntryNatureProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> OutputDate {
            get {
                return this.GetValue<System.Nullable<System.DateTime>>(OutputDateProperty);
            }
            set {
                this.SetValue<System.Nullable<System.DateTime>>(OutputDateProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature> OutputNature {
            get {
                return this.GetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(OutputNatureProperty);
            }
            set {
                this.SetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(OutputNatureProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.LeavingMode> LeavingMode {
            get {
                return this.GetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.LeavingMode>>(LeavingModeProperty);
            }
            set {
                this.SetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.LeavingMode>>(LeavingModeProperty, value);
            }
        }
    }
}
