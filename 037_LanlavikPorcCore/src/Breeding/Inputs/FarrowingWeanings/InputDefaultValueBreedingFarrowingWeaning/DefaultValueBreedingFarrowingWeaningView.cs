#pragma warning disable CS1591 // Ignore missing documentation

using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using System;
using System.ComponentModel;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.ComponentModel;
using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Data;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputDefaultValueBreedingFarrowingWeaning
{
    /// <summary>
    /// Entity View for type <see cref="DefaultValueBreedingFarrowingWeaning" />
    /// </summary>
    public class DefaultValueBreedingFarrowingWeaningView : EntityViewBase<DefaultValueBreedingFarrowingWeaning>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView> DefaultValueBreedingFarrowingWeaningViewInstance = new EntityInstanceProperty<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, DateTime?> FarrowingDateProperty =
            new EntityValueProperty<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, DateTime?>("FarrowingDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, DateTime?> WeaningDateProperty =
            new EntityValueProperty<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, DateTime?>("WeaningDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Decimal?> LivebornAverageWeightProperty =
            new EntityValueProperty<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Decimal?>("LivebornAverageWeight");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Decimal?> WeanedAverageWeightProperty =
            new EntityValueProperty<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Decimal?>("WeanedAverageWeight");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Guid?> FarrowingOperatorIdProperty =
            new EntityValueProperty<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Guid?>("FarrowingOperatorId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Guid?> WeaningOperatorIdProperty =
            new EntityValueProperty<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Guid?>("WeaningOperatorId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Guid?> FarrowingLocalizationIdProperty =
            new EntityValueProperty<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Guid?>("FarrowingLocalizationId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Guid?> WeaningLocalizationIdProperty =
            new EntityValueProperty<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Guid?>("WeaningLocalizationId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Guid> SowsGroupIdsProperty =
            new EntityListPrimitiveProperty<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Guid>("SowsGroupIds");

        static DefaultValueBreedingFarrowingWeaningView()
        {
            //Set lookup view params 
            LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<SowsGroupParams>>(SowsGroupLookup_Initialize);

            #region Properties descriptions customization

            //Update formatting property properties
            ((ValuePropertyDescriptor<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Decimal?>)LivebornAverageWeightProperty).FixedInteger = true;
            ((ValuePropertyDescriptor<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Decimal?>)LivebornAverageWeightProperty).FixedDecimal = true;
            ((ValuePropertyDescriptor<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Decimal?>)LivebornAverageWeightProperty).FormatText = "#0.00";

            ((ValuePropertyDescriptor<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Decimal?>)WeanedAverageWeightProperty).FixedInteger = true;
            ((ValuePropertyDescriptor<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Decimal?>)WeanedAverageWeightProperty).FixedDecimal = true;
            ((ValuePropertyDescriptor<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Decimal?>)WeanedAverageWeightProperty).FormatText = "#0.00";
            ((ValuePropertyDescriptor<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Decimal?>)WeanedAverageWeightProperty).MinValue = 0;
            ((ValuePropertyDescriptor<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Decimal?>)WeanedAverageWeightProperty).MaxValue = 1000;

            //Update Specifics properties
            ((UpdatablePropertyDescriptor<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, DateTime?>)FarrowingDateProperty).Changing +=
                new EventHandler<UpdatablePropertyChangingEventArgs<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, DateTime?>>(FarrowingDateProperty_Changing);

            ((UpdatablePropertyDescriptor<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, DateTime?>)WeaningDateProperty).Changing +=
                new EventHandler<UpdatablePropertyChangingEventArgs<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, DateTime?>>(WeaningDateProperty_Changing);

            ((UpdatablePropertyDescriptor<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Decimal?>)LivebornAverageWeightProperty).Changing +=
                new EventHandler<UpdatablePropertyChangingEventArgs<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Decimal?>>(LivebornAverageWeightProperty_Changing);

            ((UpdatablePropertyDescriptor<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Decimal?>)WeanedAverageWeightProperty).Changing +=
                new EventHandler<UpdatablePropertyChangingEventArgs<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Decimal?>>(WeanedAverageWeightProperty_Changing);

            ((UpdatablePropertyDescriptor<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Guid?>)FarrowingLocalizationIdProperty).Changed +=
                new EventHandler<UpdatablePropertyChangedEventArgs<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Guid?>>(FarrowingLocalizationIdProperty_Changed);

            #endregion Properties descriptions customization

            DefaultValueBreedingFarrowingWeaningViewInstance.Validating +=
                new EventHandler<EntityInstancePropertyValidatingEventArgs<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView>>(DefaultValueBreedingFarrowingWeaningViewInstance_Validating);
        }

        private static void FarrowingLocalizationIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Guid?> e)
        {
            if (e.CurrentValue.HasValue)
            {
                e.EntityView.WeaningLocalizationId = e.CurrentValue;
            }
        }

        private static void SowsGroupLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            e.Params.IsActive = true;
        }

        private static void FarrowingDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, DateTime?> e)
        {
            if (e.ProposedValue != null)
            {
                BusinessResult checkResult = new BusinessResult();
                var preferenceSpecification = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
                if (preferenceSpecification.IsSuccess)
                {
                    checkResult.Merge(preferenceSpecification);
                    checkResult.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, preferenceSpecification.Value.FarrowingDateToleranceMax, preferenceSpecification.Value.FarrowingDateToleranceMaxWarning));
                }
                e.EntityView.CheckBusinessResult(checkResult);
            }
        }

        private static void WeaningDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, DateTime?> e)
        {
            if (e.ProposedValue != null)
            {
                BusinessResult checkResult = new BusinessResult();
                var preferenceSpecification = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
                if (preferenceSpecification.IsSuccess)
                {
                    checkResult.Merge(preferenceSpecification);
                    checkResult.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, preferenceSpecification.Value.WeaningDateToleranceMax, preferenceSpecification.Value.WeaningDateToleranceMaxWarning));
                }
                e.EntityView.CheckBusinessResult(checkResult);
            }
        }

        private static void LivebornAverageWeightProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Decimal?> e)
        {
            e.EntityView.CheckBusinessResult(BreedingFarrowingRule.CheckDefaultValueWeight(e.ProposedValue, BreedingPreferenceContext.DefaultContext.PreferenceLimit));
        }

        private static void WeanedAverageWeightProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView, Decimal?> e)
        {
            e.EntityView.CheckBusinessResult(BreedingWeaningRule.CheckWeanedWeight(e.ProposedValue, BreedingPreferenceContext.DefaultContext.PreferenceLimit, true));
        }

        private static void DefaultValueBreedingFarrowingWeaningViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DefaultValueBreedingFarrowingWeaning, DefaultValueBreedingFarrowingWeaningView> e)
        {
            e.EntityView.CheckBusinessResult(BreedingFarrowingWeaningRule.CheckDefaultValueBreedingFarrowingWeaning(e.EntityView.UpdatingEntity, BreedingPreferenceContext.DefaultContext.PreferenceLimit));
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> FarrowingDate
        {
            get
            {
                return GetValue(FarrowingDateProperty);
            }
            set
            {
                SetValue(FarrowingDateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> WeaningDate
        {
            get
            {
                return GetValue(WeaningDateProperty);
            }
            set
            {
                SetValue(WeaningDateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> LivebornAverageWeight
        {
            get
            {
                return GetValue(LivebornAverageWeightProperty);
            }
            set
            {
                SetValue(LivebornAverageWeightProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> WeanedAverageWeight
        {
            get
            {
                return GetValue(WeanedAverageWeightProperty);
            }
            set
            {
                SetValue(WeanedAverageWeightProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> FarrowingOperatorId
        {
            get
            {
                return GetValue(FarrowingOperatorIdProperty);
            }
            set
            {
                SetValue(FarrowingOperatorIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> WeaningOperatorId
        {
            get
            {
                return GetValue(WeaningOperatorIdProperty);
            }
            set
            {
                SetValue(WeaningOperatorIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> FarrowingLocalizationId
        {
            get
            {
                return GetValue(FarrowingLocalizationIdProperty);
            }
            set
            {
                SetValue(FarrowingLocalizationIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> WeaningLocalizationId
        {
            get
            {
                return GetValue(WeaningLocalizationIdProperty);
            }
            set
            {
                SetValue(WeaningLocalizationIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> SowsGroupIds
        {
            get
            {
                return GetValue(SowsGroupIdsProperty);
            }
            set
            {
                SetValue(SowsGroupIdsProperty, value);
            }
        }
    }
}

#pragma warning restore CS1591
