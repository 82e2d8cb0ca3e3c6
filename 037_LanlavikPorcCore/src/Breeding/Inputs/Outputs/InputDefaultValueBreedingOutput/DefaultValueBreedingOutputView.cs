using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Microsoft.CSharp.RuntimeBinder;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.ComponentModel;
using System.Reflection;
namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs.InputDefaultValueBreedingOutput
{
    public class DefaultValueBreedingOutputView : EntityViewBase<DefaultValueBreedingOutput>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<DefaultValueBreedingOutput, DefaultValueBreedingOutputView> DefaultValueBreedingOutputViewInstance;
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingOutput, DefaultValueBreedingOutputView, Nullable<System.DateTime>> OutputDateProperty;
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingOutput, DefaultValueBreedingOutputView, Nullable<System.Guid>> CullingCauseIdProperty;
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingOutput, DefaultValueBreedingOutputView, Lanlavik.Porc.Core.Breeding.LeavingMode> LeavingReasonProperty;
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingOutput, DefaultValueBreedingOutputView, Nullable<decimal>> WeightProperty;
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingOutput, DefaultValueBreedingOutputView, Nullable<System.Guid>> RecipientThirdIdProperty;
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingOutput, DefaultValueBreedingOutputView, string> VoucherNumberProperty;
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingOutput, DefaultValueBreedingOutputView, string> InvoiceNumberProperty;
        
        static DefaultValueBreedingOutputView()
        {
            DefaultValueBreedingOutputViewInstance = new EntityInstanceProperty<DefaultValueBreedingOutput, DefaultValueBreedingOutputView>();
            OutputDateProperty = new EntityValueProperty<DefaultValueBreedingOutput, DefaultValueBreedingOutputView, Nullable<System.DateTime>>("OutputDate");
            CullingCauseIdProperty = new EntityValueProperty<DefaultValueBreedingOutput, DefaultValueBreedingOutputView, Nullable<System.Guid>>("CullingCauseId");
            LeavingReasonProperty = new EntityValueProperty<DefaultValueBreedingOutput, DefaultValueBreedingOutputView, Lanlavik.Porc.Core.Breeding.LeavingMode>("LeavingReason");
            WeightProperty = new EntityValueProperty<DefaultValueBreedingOutput, DefaultValueBreedingOutputView, Nullable<decimal>>("Weight");
            RecipientThirdIdProperty = new EntityValueProperty<DefaultValueBreedingOutput, DefaultValueBreedingOutputView, Nullable<System.Guid>>("RecipientThirdId");
            VoucherNumberProperty = new EntityValueProperty<DefaultValueBreedingOutput, DefaultValueBreedingOutputView, string>("VoucherNumber");
            InvoiceNumberProperty = new EntityValueProperty<DefaultValueBreedingOutput, DefaultValueBreedingOutputView, string>("InvoiceNumber");
            POValuePropertyDescriptorHelper.SetInputProperty<DefaultValueBreedingOutput, DefaultValueBreedingOutputView, Nullable<decimal>>(WeightProperty, POPropertyType.Weight);
            InitViewProperties();
            OutputDateProperty.Changing += OutputDateProperty_Changing;
            WeightProperty.Changing += WeightProperty_Changing;
        }
        
        private static void OutputDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingOutput, DefaultValueBreedingOutputView, Nullable<System.DateTime>> e)
        {
            System.DateTime? value = e.ProposedValue;
            if (value.HasValue)
            {
                var preferenceSpecif = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
                if (e.EntityView.CheckBusinessResult(preferenceSpecif))
                {
                    value = e.ProposedValue;
                    var date = value.Value;
                    int toleranceMax = preferenceSpecif.Value.OutputDateToleranceMax;
                    int toleranceMaxWarning = preferenceSpecif.Value.OutputDateToleranceMaxWarning;
                    value = default(System.DateTime?);
                    e.EntityView.CheckBusinessResult(CheckRule.CheckCurrentDate(date, toleranceMax, toleranceMaxWarning, value));
                    e.EntityView.CheckBusinessResult(BreedingOutputRule.CheckOutputDate(e.ProposedValue));
                }
            }
        }
        
        private static void WeightProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingOutput, DefaultValueBreedingOutputView, Nullable<decimal>> e)
        {
            var result = BreedingOutputRule.CheckDefaultOutputWeight(e.ProposedValue, BreedingPreferenceContext.DefaultContext.PreferenceLimit.CullSowWeightMin, BreedingPreferenceContext.DefaultContext.PreferenceLimit.CullSowWeightMax, BreedingPreferenceContext.DefaultContext.PreferenceLimit.CullBoarWeightMin, BreedingPreferenceContext.DefaultContext.PreferenceLimit.CullBoarWeightMax);
            e.EntityView.CheckBusinessResult(result);
        }
        
        private static void InitViewProperties()
        {
            POValuePropertyDescriptorHelper.SetInputProperty<DefaultValueBreedingOutput, DefaultValueBreedingOutputView, Nullable<decimal>>(WeightProperty, POPropertyType.Weight);
            VoucherNumberProperty.MaxLength = 50;
            InvoiceNumberProperty.MaxLength = 50;
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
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
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> CullingCauseId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(CullingCauseIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(CullingCauseIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.LeavingMode LeavingReason
        {
            get
            {
                return this.GetValue<Lanlavik.Porc.Core.Breeding.LeavingMode>(LeavingReasonProperty);
            }
            set
            {
                this.SetValue<Lanlavik.Porc.Core.Breeding.LeavingMode>(LeavingReasonProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> Weight
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(WeightProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(WeightProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> RecipientThirdId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(RecipientThirdIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(RecipientThirdIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string VoucherNumber
        {
            get
            {
                return this.GetValue<string>(VoucherNumberProperty);
            }
            set
            {
                this.SetValue<string>(VoucherNumberProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string InvoiceNumber
        {
            get
            {
                return this.GetValue<string>(InvoiceNumberProperty);
            }
            set
            {
                this.SetValue<string>(InvoiceNumberProperty, value);
            }
        }
    }
}
