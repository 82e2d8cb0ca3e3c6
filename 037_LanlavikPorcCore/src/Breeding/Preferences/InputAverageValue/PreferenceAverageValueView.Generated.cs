namespace Lanlavik.Porc.Core.Breeding.Preferences.InputAverageValue
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using Lanlavik.Data;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    
    
    public class PreferenceAverageValueView : EntityViewBase<global::Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue>
    {
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<PreferenceAverageValue, PreferenceAverageValueView> PreferenceAverageValueViewInstance;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>> CoveringFarrowingAverageValueProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>> AverageAgeInTheEntryProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>> AverageAgeInTheWeaningProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>> EntryCoveringIntervalAverageValueProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>> CoveringCoveringIntervalAverageValueProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>> CoveringUltrasonIntervalAverageValueProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>> DoubtfulUltrasonUltrasonIntervalAverageValueProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<decimal>> Weaning1stCoveringIntervalAverageValueProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<decimal>> WeaningFertCoveringIntervalAverageValueProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>> PregnancyDurationForEstimatedWFSICalculationProperty;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<decimal>> AverageWeightInTheWeaningProperty;
        
        static PreferenceAverageValueView()
        {
            PreferenceAverageValueViewInstance = new EntityInstanceProperty<PreferenceAverageValue, PreferenceAverageValueView>();
            CoveringFarrowingAverageValueProperty = new EntityValueProperty<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>>("CoveringFarrowingAverageValue");
            AverageAgeInTheEntryProperty = new EntityValueProperty<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>>("AverageAgeInTheEntry");
            AverageAgeInTheWeaningProperty = new EntityValueProperty<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>>("AverageAgeInTheWeaning");
            EntryCoveringIntervalAverageValueProperty = new EntityValueProperty<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>>("EntryCoveringIntervalAverageValue");
            CoveringCoveringIntervalAverageValueProperty = new EntityValueProperty<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>>("CoveringCoveringIntervalAverageValue");
            CoveringUltrasonIntervalAverageValueProperty = new EntityValueProperty<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>>("CoveringUltrasonIntervalAverageValue");
            DoubtfulUltrasonUltrasonIntervalAverageValueProperty = new EntityValueProperty<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>>("DoubtfulUltrasonUltrasonIntervalAverageValue");
            Weaning1stCoveringIntervalAverageValueProperty = new EntityValueProperty<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<decimal>>("Weaning1stCoveringIntervalAverageValue");
            WeaningFertCoveringIntervalAverageValueProperty = new EntityValueProperty<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<decimal>>("WeaningFertCoveringIntervalAverageValue");
            PregnancyDurationForEstimatedWFSICalculationProperty = new EntityValueProperty<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>>("PregnancyDurationForEstimatedWFSICalculation");
            AverageWeightInTheWeaningProperty = new EntityValueProperty<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<decimal>>("AverageWeightInTheWeaning");
            ((UpdatablePropertyDescriptor<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>>)(CoveringFarrowingAverageValueProperty)).Changing += new System.EventHandler<UpdatablePropertyChangingEventArgs<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>>>(CoveringFarrowingAverageValueProperty_Changing);
            ((UpdatablePropertyDescriptor<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>>)(CoveringUltrasonIntervalAverageValueProperty)).Changing += new System.EventHandler<UpdatablePropertyChangingEventArgs<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>>>(CoveringUltrasonIntervalAverageValueProperty_Changing);
            ((UpdatablePropertyDescriptor<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<decimal>>)(Weaning1stCoveringIntervalAverageValueProperty)).Changing += new System.EventHandler<UpdatablePropertyChangingEventArgs<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<decimal>>>(Weaning1stCoveringIntervalAverageValueProperty_Changing);
            ((UpdatablePropertyDescriptor<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<decimal>>)(WeaningFertCoveringIntervalAverageValueProperty)).Changing += new System.EventHandler<UpdatablePropertyChangingEventArgs<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<decimal>>>(WeaningFertCoveringIntervalAverageValueProperty_Changing);
            ((UpdatablePropertyDescriptor<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>>)(AverageAgeInTheWeaningProperty)).Changing += new System.EventHandler<UpdatablePropertyChangingEventArgs<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>>>(AverageAgeInTheWeaningProperty_Changing);
            ((UpdatablePropertyDescriptor<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>>)(AverageAgeInTheEntryProperty)).Changing += new System.EventHandler<UpdatablePropertyChangingEventArgs<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>>>(AverageAgeInTheEntryProperty_Changing);
            ((UpdatablePropertyDescriptor<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<decimal>>)(AverageWeightInTheWeaningProperty)).Changing += new System.EventHandler<UpdatablePropertyChangingEventArgs<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<decimal>>>(AverageWeightInTheWeaningProperty_Changing);
            PreferenceAverageValueViewInstance.Validating += new System.EventHandler<EntityInstancePropertyValidatingEventArgs<PreferenceAverageValue, PreferenceAverageValueView>>(PreferenceAverageValueViewInstance_Validating);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> CoveringFarrowingAverageValue
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(CoveringFarrowingAverageValueProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(CoveringFarrowingAverageValueProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> AverageAgeInTheEntry
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(AverageAgeInTheEntryProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(AverageAgeInTheEntryProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> AverageAgeInTheWeaning
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(AverageAgeInTheWeaningProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(AverageAgeInTheWeaningProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> EntryCoveringIntervalAverageValue
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(EntryCoveringIntervalAverageValueProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(EntryCoveringIntervalAverageValueProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> CoveringCoveringIntervalAverageValue
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(CoveringCoveringIntervalAverageValueProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(CoveringCoveringIntervalAverageValueProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> CoveringUltrasonIntervalAverageValue
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(CoveringUltrasonIntervalAverageValueProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(CoveringUltrasonIntervalAverageValueProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> DoubtfulUltrasonUltrasonIntervalAverageValue
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(DoubtfulUltrasonUltrasonIntervalAverageValueProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(DoubtfulUltrasonUltrasonIntervalAverageValueProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> Weaning1stCoveringIntervalAverageValue
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(Weaning1stCoveringIntervalAverageValueProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(Weaning1stCoveringIntervalAverageValueProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeaningFertCoveringIntervalAverageValue
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(WeaningFertCoveringIntervalAverageValueProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(WeaningFertCoveringIntervalAverageValueProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> PregnancyDurationForEstimatedWFSICalculation
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(PregnancyDurationForEstimatedWFSICalculationProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(PregnancyDurationForEstimatedWFSICalculationProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> AverageWeightInTheWeaning
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(AverageWeightInTheWeaningProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(AverageWeightInTheWeaningProperty, value);
            }
        }
        
        private static void AverageWeightInTheWeaningProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<decimal>> e)
        {
            ((PreferenceAverageValueView )(e.EntityView)).CheckBusinessResult(PreferenceAverageValueRule.CheckAverageWeightInTheWeaning(e.ProposedValue, Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.WeanedWeightMax));
        }
        
        private static void WeaningFertCoveringIntervalAverageValueProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<decimal>> e)
        {
            ((PreferenceAverageValueView )(e.EntityView)).CheckBusinessResult(PreferenceAverageValueRule.CheckWeaningFertCoveringAverageValue(((PreferenceAverageValueView )(e.EntityView)).Entity, e.ProposedValue, Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.EventCoveringIntervalMax));
        }
        
        private static void Weaning1stCoveringIntervalAverageValueProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<decimal>> e)
        {
            ((PreferenceAverageValueView )(e.EntityView)).CheckBusinessResult(PreferenceAverageValueRule.CheckWeaning1stCoveringAverageValue(((PreferenceAverageValueView )(e.EntityView)).Entity, e.ProposedValue, Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.EventCoveringIntervalMax));
        }
        
        private static void CoveringUltrasonIntervalAverageValueProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>> e)
        {
            ((PreferenceAverageValueView )(e.EntityView)).CheckBusinessResult(PreferenceAverageValueRule.CheckUltrasonographyCoveringUltrasonAverageValue(((PreferenceAverageValueView )(e.EntityView)).Entity, e.ProposedValue, Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringUltrasonIntervalMin, Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringUltrasonIntervalMax));
        }
        
        private static void CoveringFarrowingAverageValueProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>> e)
        {
            ((PreferenceAverageValueView )(e.EntityView)).CheckBusinessResult(PreferenceAverageValueRule.CheckCoveringFarrowingAverageValue(((PreferenceAverageValueView )(e.EntityView)).Entity, e.ProposedValue, Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringFarrowingIntervalMin, Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringFarrowingIntervalMax));
        }
        
        private static void AverageAgeInTheEntryProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>> e)
        {
            ((PreferenceAverageValueView )(e.EntityView)).CheckBusinessResult(PreferenceAverageValueRule.CheckAverageAgeInTheEntry(((PreferenceAverageValueView )(e.EntityView)).Entity, e.ProposedValue, Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.BreederEntryAgeMin, Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.BreederEntryAgeMax));
        }
        
        private static void AverageAgeInTheWeaningProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceAverageValue, PreferenceAverageValueView, System.Nullable<int>> e)
        {
            ((PreferenceAverageValueView )(e.EntityView)).CheckBusinessResult(PreferenceAverageValueRule.CheckAverageAgeInTheWeaning(((PreferenceAverageValueView )(e.EntityView)).Entity, e.ProposedValue, Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.WeaningPigletsAgeMax));
        }
        
        private static void PreferenceAverageValueViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PreferenceAverageValue, PreferenceAverageValueView> e)
        {
            Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Common.PreferenceDefinition>> preferenceDefinitions = e.EntityView.Module.InstanceFor<Lanlavik.Porc.Core.Common.PreferenceDataProvider>(Lanlavik.Porc.Core.Common.PreferenceDataProvider.Description).LoadPreferenceDefinitions();
            if ((e.EntityView.CheckBusinessResult(preferenceDefinitions) && e.EntityView.CheckBusinessResult(Lanlavik.Porc.Core.Common.PreferenceRule.ValidateEntityMandatory<PreferenceAverageValue>(preferenceDefinitions.Value, e.EntityView.UpdatingEntity))))
            {
                ((PreferenceAverageValueView )(e.EntityView)).CheckBusinessResult(PreferenceAverageValueRule.CheckCoveringFarrowingAverageValue(((PreferenceAverageValueView )(e.EntityView)).Entity, ((PreferenceAverageValueView )(e.EntityView)).CoveringFarrowingAverageValue, Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringFarrowingIntervalMin, Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringFarrowingIntervalMax));
                ((PreferenceAverageValueView )(e.EntityView)).CheckBusinessResult(PreferenceAverageValueRule.CheckUltrasonographyCoveringUltrasonAverageValue(((PreferenceAverageValueView )(e.EntityView)).Entity, ((PreferenceAverageValueView )(e.EntityView)).Entity.CoveringUltrasonIntervalAverageValue, Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringUltrasonIntervalMin, Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringUltrasonIntervalMax));
                ((PreferenceAverageValueView )(e.EntityView)).CheckBusinessResult(PreferenceAverageValueRule.CheckWeaning1stCoveringAverageValue(((PreferenceAverageValueView )(e.EntityView)).Entity, ((PreferenceAverageValueView )(e.EntityView)).Weaning1stCoveringIntervalAverageValue, Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.EventCoveringIntervalMax));
                ((PreferenceAverageValueView )(e.EntityView)).CheckBusinessResult(PreferenceAverageValueRule.CheckWeaningFertCoveringAverageValue(((PreferenceAverageValueView )(e.EntityView)).Entity, ((PreferenceAverageValueView )(e.EntityView)).WeaningFertCoveringIntervalAverageValue, Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.EventCoveringIntervalMax));
                ((PreferenceAverageValueView )(e.EntityView)).CheckBusinessResult(PreferenceAverageValueRule.CheckAverageAgeInTheEntry(((PreferenceAverageValueView )(e.EntityView)).Entity, ((PreferenceAverageValueView )(e.EntityView)).AverageAgeInTheEntry, Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.BreederEntryAgeMin, Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.BreederEntryAgeMax));
                ((PreferenceAverageValueView )(e.EntityView)).CheckBusinessResult(PreferenceAverageValueRule.CheckAverageAgeInTheWeaning(((PreferenceAverageValueView )(e.EntityView)).Entity, ((PreferenceAverageValueView )(e.EntityView)).AverageAgeInTheWeaning, Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.WeaningPigletsAgeMax));
                ((PreferenceAverageValueView )(e.EntityView)).CheckBusinessResult(PreferenceAverageValueRule.CheckAverageWeightInTheWeaning(((PreferenceAverageValueView )(e.EntityView)).AverageWeightInTheWeaning, Lanlavik.Windows.UIContextBase<Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.PreferenceLimit.WeanedWeightMax));
            }
        }
    }
}
