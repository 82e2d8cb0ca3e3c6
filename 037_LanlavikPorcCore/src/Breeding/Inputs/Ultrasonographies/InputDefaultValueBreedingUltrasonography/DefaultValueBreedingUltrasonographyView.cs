#pragma warning disable 1591

namespace Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies.InputDefaultValueBreedingUltrasonography
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Localizations;
    using Lanlavik.Porc.Core.Common.Preferences;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.Porc.Core.Breeding.SowsGroups;
    using Lanlavik.Porc.Core.Breeding.Inputs;
    
    public class DefaultValueBreedingUltrasonographyView : EntityViewBase<DefaultValueBreedingUltrasonography>
    {
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<DefaultValueBreedingUltrasonography, DefaultValueBreedingUltrasonographyView> DefaultValueBreedingUltrasonographyViewInstance;
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingUltrasonography, DefaultValueBreedingUltrasonographyView, Nullable<System.DateTime>> UltrasonographyDateProperty;
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingUltrasonography, DefaultValueBreedingUltrasonographyView, Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>> UltrasonographyResultProperty;
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingUltrasonography, DefaultValueBreedingUltrasonographyView, Nullable<System.Guid>> OperatorThirdIdProperty;
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingUltrasonography, DefaultValueBreedingUltrasonographyView, Nullable<System.Guid>> LocalizationIdProperty;
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<DefaultValueBreedingUltrasonography, DefaultValueBreedingUltrasonographyView, System.Guid> SowsGroupIdsProperty;
        
        static DefaultValueBreedingUltrasonographyView()
        {
            DefaultValueBreedingUltrasonographyViewInstance = new EntityInstanceProperty<DefaultValueBreedingUltrasonography, DefaultValueBreedingUltrasonographyView>();
            UltrasonographyDateProperty = new EntityValueProperty<DefaultValueBreedingUltrasonography, DefaultValueBreedingUltrasonographyView, Nullable<System.DateTime>>("UltrasonographyDate");
            UltrasonographyResultProperty = new EntityValueProperty<DefaultValueBreedingUltrasonography, DefaultValueBreedingUltrasonographyView, Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("UltrasonographyResult");
            OperatorThirdIdProperty = new EntityValueProperty<DefaultValueBreedingUltrasonography, DefaultValueBreedingUltrasonographyView, Nullable<System.Guid>>("OperatorThirdId");
            LocalizationIdProperty = new EntityValueProperty<DefaultValueBreedingUltrasonography, DefaultValueBreedingUltrasonographyView, Nullable<System.Guid>>("LocalizationId");
            SowsGroupIdsProperty = new EntityListPrimitiveProperty<DefaultValueBreedingUltrasonography, DefaultValueBreedingUltrasonographyView, System.Guid>("SowsGroupIds");
            LookupBreedingEventNatureModule.LookupEvents[UltrasonographyResultProperty].Initialize += UltrasonographyResultLookup_Initialize;
            LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += SowsGroupModuleLookup_Initialize;
            UltrasonographyDateProperty.Changing += UltrasonographyDateProperty_Changing;
        }

        private static void SowsGroupModuleLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.SowsGroups.SowsGroupParams> e)
        {
            e.Params.IsActive = true;
        }

        private static void UltrasonographyResultLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.BreedingEventNatureParams> e)
        {
            e.Params.Kind = Lanlavik.Porc.Core.Breeding.BreedingEventKind.Ultrasonography;
            e.Params.WithoutNoneValue = true;
        }
        #region [ Events ]

        private static void UltrasonographyDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingUltrasonography, DefaultValueBreedingUltrasonographyView, Nullable<System.DateTime>> e)
        {
            if (e.ProposedValue != null)
            {
            var preferenceSpecificationLoadResult = ((IObjectProvider)e.EntityView.Module).InstanceFor<Lanlavik.Porc.Core.Common.PreferenceDataProvider>(Lanlavik.Porc.Core.Common.PreferenceDataProvider.Description).LoadPreferenceSpecification();            if (e.EntityView.CheckBusinessResult(preferenceSpecificationLoadResult))            {                e.EntityView.CheckBusinessResult(Lanlavik.Porc.Core.Common.CheckRule.CheckCurrentDate(((System.DateTime)(e.ProposedValue)), preferenceSpecificationLoadResult.Value.UltrasonographyDateToleranceMax, preferenceSpecificationLoadResult.Value.UltrasonographyDateToleranceMaxWarning));                e.EntityView.CheckBusinessResult(BreedingUltrasonographyRule.CheckUltrasonographyDate(e.ProposedValue));            }            }        }
        #endregion

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.DateTime> UltrasonographyDate
        {
            get
            {
                return this.GetValue<Nullable<System.DateTime>>(UltrasonographyDateProperty);
            }
            set
            {
                this.SetValue<Nullable<System.DateTime>>(UltrasonographyDateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature> UltrasonographyResult
        {
            get
            {
                return this.GetValue<Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(UltrasonographyResultProperty);
            }
            set
            {
                this.SetValue<Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(UltrasonographyResultProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.Guid> OperatorThirdId
        {
            get
            {
                return this.GetValue<Nullable<System.Guid>>(OperatorThirdIdProperty);
            }
            set
            {
                this.SetValue<Nullable<System.Guid>>(OperatorThirdIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.Guid> LocalizationId
        {
            get
            {
                return this.GetValue<Nullable<System.Guid>>(LocalizationIdProperty);
            }
            set
            {
                this.SetValue<Nullable<System.Guid>>(LocalizationIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> SowsGroupIds
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(SowsGroupIdsProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(SowsGroupIdsProperty, value);
            }
        }
    }
}
#pragma warning restore 1591
