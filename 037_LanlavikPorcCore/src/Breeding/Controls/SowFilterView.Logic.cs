using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Controls;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using LookupBatchResultBlue = Lanlavik.Porc.Core.Breeding.Batches.LookupBatchResultBlue;

namespace Lanlavik.Porc.Core.Breeding.Controls
{
    public class SowFilterView : EntityViewBase<SowFilter>
    {
        private const string GeneratorName = "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator";
        private const string GeneratorVersion = "9.8.12.0";

        public static readonly ViewBase<SowFilter>.ViewValueProperty<SowFilterView, string> BreedingPreferenceContextChangedProperty = new ViewBase<SowFilter>.ViewValueProperty<SowFilterView, string>("BreedingPreferenceContextChanged");
        public static readonly ViewBase<SowFilter>.ViewValueProperty<SowFilterView, int?> LastEventIdProperty = new ViewBase<SowFilter>.ViewValueProperty<SowFilterView, int?>("LastEventId", ViewPropertyOptions.Updatable);
        public static readonly ViewBase<SowFilter>.ViewValueProperty<SowFilterView, bool> SinceEventProperty = new ViewBase<SowFilter>.ViewValueProperty<SowFilterView, bool>("SinceEvent", ViewPropertyOptions.Updatable);
        public static readonly ViewBase<SowFilter>.ViewValueProperty<SowFilterView, bool> FromToEventProperty = new ViewBase<SowFilter>.ViewValueProperty<SowFilterView, bool>("FromToEvent", ViewPropertyOptions.Updatable);

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityInstanceProperty<SowFilter, SowFilterView> SowFilterViewInstance = new EntityInstanceProperty<SowFilter, SowFilterView>();
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, Guid?> ProductionUnitIdProperty = new EntityValueProperty<SowFilter, SowFilterView, Guid?>("ProductionUnitId");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, SowFilterPresence> PresenceProperty = new EntityValueProperty<SowFilter, SowFilterView, SowFilterPresence>("Presence");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityListPrimitiveProperty<SowFilter, SowFilterView, Guid> BreedIdsProperty = new EntityListPrimitiveProperty<SowFilter, SowFilterView, Guid>("BreedIds");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityListPrimitiveProperty<SowFilter, SowFilterView, Guid> BirthThirdIdsProperty = new EntityListPrimitiveProperty<SowFilter, SowFilterView, Guid>("BirthThirdIds");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityListPrimitiveProperty<SowFilter, SowFilterView, Guid> OriginThirdIdsProperty = new EntityListPrimitiveProperty<SowFilter, SowFilterView, Guid>("OriginThirdIds");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, string> MotherAdditionalNoProperty = new EntityValueProperty<SowFilter, SowFilterView, string>("MotherAdditionalNo");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, string> FatherAdditionalNoProperty = new EntityValueProperty<SowFilter, SowFilterView, string>("FatherAdditionalNo");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, DateTime?> EntryMinProperty = new EntityValueProperty<SowFilter, SowFilterView, DateTime?>("EntryMin");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, DateTime?> EntryMaxProperty = new EntityValueProperty<SowFilter, SowFilterView, DateTime?>("EntryMax");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, BreedingEventKind> LastEventKindProperty = new EntityValueProperty<SowFilter, SowFilterView, BreedingEventKind>("LastEventKind");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, BreedingEventNature> LastEventNatureProperty = new EntityValueProperty<SowFilter, SowFilterView, BreedingEventNature>("LastEventNature");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, DateTime?> LastEventMinProperty = new EntityValueProperty<SowFilter, SowFilterView, DateTime?>("LastEventMin");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, DateTime?> LastEventMaxProperty = new EntityValueProperty<SowFilter, SowFilterView, DateTime?>("LastEventMax");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, int?> LastEventDaysProperty = new EntityValueProperty<SowFilter, SowFilterView, int?>("LastEventDays");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, CompareOperator?> OperatorParityProperty = new EntityValueProperty<SowFilter, SowFilterView, CompareOperator?>("OperatorParity");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, int?> ParityProperty = new EntityValueProperty<SowFilter, SowFilterView, int?>("Parity");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, int?> ParityMaxProperty = new EntityValueProperty<SowFilter, SowFilterView, int?>("ParityMax");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, CompareOperator?> OperatorAgeProperty = new EntityValueProperty<SowFilter, SowFilterView, CompareOperator?>("OperatorAge");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, int?> AgeProperty = new EntityValueProperty<SowFilter, SowFilterView, int?>("Age");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, int?> AgeMaxProperty = new EntityValueProperty<SowFilter, SowFilterView, int?>("AgeMax");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, Guid?> BatchIdProperty = new EntityValueProperty<SowFilter, SowFilterView, Guid?>("BatchId");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, CompareOperator?> OperatorGroupProperty = new EntityValueProperty<SowFilter, SowFilterView, CompareOperator?>("OperatorGroup");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityListPrimitiveProperty<SowFilter, SowFilterView, Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<SowFilter, SowFilterView, Guid>("SowsGroupIds");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityListPrimitiveProperty<SowFilter, SowFilterView, Guid> LocalizationIdsProperty = new EntityListPrimitiveProperty<SowFilter, SowFilterView, Guid>("LocalizationIds");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, bool?> NoLocalizationProperty = new EntityValueProperty<SowFilter, SowFilterView, bool?>("NoLocalization");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, bool?> ToCullProperty = new EntityValueProperty<SowFilter, SowFilterView, bool?>("ToCull");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, bool?> ShowBirthDateProperty = new EntityValueProperty<SowFilter, SowFilterView, bool?>("ShowBirthDate");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, bool?> ShowEntryDateProperty = new EntityValueProperty<SowFilter, SowFilterView, bool?>("ShowEntryDate");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, bool?> ShowAgeProperty = new EntityValueProperty<SowFilter, SowFilterView, bool?>("ShowAge");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, bool?> ShowPresenceProperty = new EntityValueProperty<SowFilter, SowFilterView, bool?>("ShowPresence");
        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<SowFilter, SowFilterView, bool?> ShowNoLocalizationProperty = new EntityValueProperty<SowFilter, SowFilterView, bool?>("ShowNoLocalization");

        static SowFilterView()
        {
            POValuePropertyDescriptorHelper.SetInputProperty(FatherAdditionalNoProperty, POPropertyType.AdditionalNo);
            POValuePropertyDescriptorHelper.SetInputProperty(MotherAdditionalNoProperty, POPropertyType.AdditionalNo);

            LastEventDaysProperty.MaxLength = 3;
            LastEventDaysProperty.FilterChar = "-";
            LastEventDaysProperty.FilterCharMode = FilterCharMode.Exclude;
            LastEventDaysProperty.MinValue = 0;

            AgeProperty.MaxLength = 3;
            AgeProperty.FilterChar = "-";
            AgeProperty.FilterCharMode = FilterCharMode.Exclude;
            AgeProperty.MinValue = 0;

            AgeMaxProperty.MaxLength = 3;
            AgeMaxProperty.FilterChar = "-";
            AgeMaxProperty.FilterCharMode = FilterCharMode.Exclude;
            AgeMaxProperty.MinValue = 0;

            POValuePropertyDescriptorHelper.SetInputProperty(ParityProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(ParityMaxProperty, POPropertyType.PositiveTwoDigitsIntegerValue);

            UILookupModuleBase<LookupOperatorModule, EnumEntity<CompareOperator>, EnumView<CompareOperator>, CompareOperator, CompareOperatorParams, EntityViewBase<CompareOperatorParams>>.LookupEvents[OperatorParityProperty].Initialize += OperatorParityAgeLookup_Initialize;
            UILookupModuleBase<LookupOperatorModule, EnumEntity<CompareOperator>, EnumView<CompareOperator>, CompareOperator, CompareOperatorParams, EntityViewBase<CompareOperatorParams>>.LookupEvents[OperatorAgeProperty].Initialize += OperatorParityAgeLookup_Initialize;
            UILookupModuleBase<LookupOperatorModule, EnumEntity<CompareOperator>, EnumView<CompareOperator>, CompareOperator, CompareOperatorParams, EntityViewBase<CompareOperatorParams>>.LookupEvents[OperatorGroupProperty].Initialize += OperatorGroupLookup_Initialize;

            SinceEventProperty.Changed += SinceEventProperty_Changed;
            FromToEventProperty.Changed += FromToEventProperty_Changed;
            OperatorParityProperty.Changed += OperatorParityProperty_Changed;
            OperatorAgeProperty.Changed += OperatorAgeProperty_Changed;
            OperatorGroupProperty.Changed += OperatorGroupProperty_Changed;
            LastEventIdProperty.Changed += LastEventIdProperty_Changed;

            SowFilterViewInstance.Validating += SowFilterViewInstance_Validating;
            SowFilterViewInstance.Initialized += SowFilterViewInstance_Initialized;
        }

        public SowFilterView()
        {
            UILookupModuleBase<LookupThirdModule, Third, EntityViewBase<Third>, Guid, ThirdParam, EntityViewBase<ThirdParam>>.LookupEvents[BirthThirdIdsProperty].Initialize += BirthThirdIdsLookup_Initialize;
            UILookupModuleBase<LookupThirdModule, Third, EntityViewBase<Third>, Guid, ThirdParam, EntityViewBase<ThirdParam>>.LookupEvents[OriginThirdIdsProperty].Initialize += OriginThirdIdsLookup_Initialize;
            UILookupModuleBase<LookupBatchResultModule, Batch, LookupBatchResultBlue.BatchView, Guid, BatchResultParams, EntityViewBase<BatchResultParams>>.LookupEvents[BatchIdProperty].Initialize += BatchLookup_Initialize;
            UILookupModuleBase<LookupHierarchicalLocalizationModule, Localization, LocalizationView, Guid, HierarchicalLocalizationParams, EntityViewBase<HierarchicalLocalizationParams>>.LookupEvents[LocalizationIdsProperty].Initialize += LocalizationLookup_Initialize;
            UILookupModuleBase<LookupSowsGroupModule, SowsGroup, EntityViewBase<SowsGroup>, Guid, SowsGroupParams, EntityViewBase<SowsGroupParams>>.LookupEvents[SowsGroupIdsProperty].Initialize += LookupSowsGroupModule_Initialize;
        }

        public NavigationContext CurrentNavigationContext
        {
            get { return Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext; }
        }

        public int? LastEventId
        {
            get { return GetValue<int?>(LastEventIdProperty); }
            set { SetValue<int?>(LastEventIdProperty, value); }
        }

        public bool SinceEvent
        {
            get { return GetValue<bool>(SinceEventProperty); }
            set { SetValue<bool>(SinceEventProperty, value); }
        }

        public bool FromToEvent
        {
            get { return GetValue<bool>(FromToEventProperty); }
            set { SetValue<bool>(FromToEventProperty, value); }
        }

        #region --- Preferences ---
        public string BreedingPreferenceContextChanged
        {
            get { return GetValue(BreedingPreferenceContextChangedProperty); }
            set { SetValue(BreedingPreferenceContextChangedProperty, value); }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitId")]
        public bool PreferenceInputBreed
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(ProductionUnitId))
                {
                    return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(ProductionUnitId.Value).IsInputBreed;
                }

                return false;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitId")]
        public bool PreferenceInputParent
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(ProductionUnitId))
                {
                    return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(ProductionUnitId.Value).IsInputGenealogy;
                }

                return false;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitId")]
        public bool PreferenceInputStockFarmOfOrigin
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(ProductionUnitId))
                {
                    return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(ProductionUnitId.Value).IsInputStockFarmOfOrigin;
                }

                return false;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitId")]
        public bool PreferenceInputStockFarmOfBirth
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(ProductionUnitId))
                {
                    return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(ProductionUnitId.Value).IsInputStockFarmOfBirth;
                }

                return false;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public bool PreferenceInputIdentity
        {
            get { return PreferenceInputBreed || PreferenceInputParent || PreferenceInputStockFarmOfOrigin || PreferenceInputStockFarmOfBirth; }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitId")]
        public bool PreferenceInputSituation
        {
            get { return PreferenceBatch || PreferenceInputLocalization || PreferenceInputSowGroup; }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitId")]
        public bool PreferenceInputLocalization
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(ProductionUnitId))
                {
                    return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(ProductionUnitId.Value).IsInputLocalization;
                }

                return false;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitId")]
        public bool PreferenceInputSowGroup
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(ProductionUnitId))
                {
                    return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(ProductionUnitId.Value).IsInputSowGroup;
                }

                return false;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitId")]
        public bool PreferenceBatch
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(ProductionUnitId))
                {
                    return BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(ProductionUnitId.Value).BatchesManagementMode != BatchesManagementMode.Unused;
                }

                return false;
            }
        }
        #endregion

        [DependOn("LastEventKind")]
        public bool IsLastEvent
        {
            get { return LastEventKind != BreedingEventKind.None; }
        }

        [DependOn("OperatorParity")]
        public bool IsCompareOperatorParity
        {
            get { return OperatorParity.HasValue; }
        }

        [DependOn("OperatorAge")]
        public bool IsCompareOperatorAge
        {
            get { return OperatorAge.HasValue; }
        }

        [DependOn("OperatorGroup")]
        public bool IsCompareOperatorGroup
        {
            get { return OperatorGroup.HasValue; }
        }

        [DependOn("OperatorParity")]
        public bool IsCompareOperatorParityBetween
        {
            get { return OperatorParity == CompareOperator.Between; }
        }

        [DependOn("OperatorAge")]
        public bool IsCompareOperatorAgeBetween
        {
            get { return OperatorAge == CompareOperator.Between; }
        }

        public RightType ShowPresenceRightType
        {
            get
            {
                if (ShowPresence.Value)
                {
                    return RightType.Write;
                }

                return RightType.None;
            }
        }

        public static int AdditionalNoMaxLength
        {
            get { return POValuePropertyDescriptorHelper.GetAdditionalNoMaxLength(BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IdentificationKind); }
        }

        private static void SowFilterViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<SowFilter, SowFilterView> e)
        {
            e.EntityView.LastEventId = e.EntityView.Module
                .InstanceFor<BreedingEventKindNatureDataProvider>(BreedingEventKindNatureDataProvider.Description)
                .GetEventId(e.EntityView.LastEventKind, e.EntityView.LastEventNature);

            if (e.EntityView.LastEventKind != BreedingEventKind.None)
            {
                if (e.EntityView.LastEventMin.HasValue || e.EntityView.LastEventMax.HasValue)
                {
                    e.EntityView.FromToEvent = true;
                }
                else if (e.EntityView.LastEventDays.HasValue)
                {
                    e.EntityView.SinceEvent = true;
                }
            }
        }

        private static void SowFilterViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<SowFilter, SowFilterView> e)
        {
            BusinessResult result = new BusinessResult();
            if (e.EntityView.EntryMax != null && DateHelper.IsGreaterThan(e.EntityView.EntryMin, e.EntityView.EntryMax, DateComparisonType.Day))
            {
                result.AddError(() => e.EntityView.EntryMax, BusinessErrorKindsCore.EndDateStartDateInvalid, "Core.Breeding.Controls.Errors.EndDateStartDateInvalid");
            }

            if (e.EntityView.LastEventMax != null && DateHelper.IsGreaterThan(e.EntityView.LastEventMin, e.EntityView.LastEventMax, DateComparisonType.Day))
            {
                result.AddError(() => e.EntityView.LastEventMax, BusinessErrorKindsCore.EndDateStartDateInvalid, "Core.Breeding.Controls.Errors.EndDateStartDateInvalid");
            }

            if (e.EntityView.OperatorParity != null && e.EntityView.Parity == null)
            {
                result.AddError(() => e.EntityView.Parity, BusinessErrorKindsCore.ParityEmpty, "Core.Breeding.Controls.Errors.ParityEmpty");
            }

            if (e.EntityView.OperatorParity == CompareOperator.Between && e.EntityView.ParityMax == null)
            {
                result.AddError(() => e.EntityView.ParityMax, BusinessErrorKindsCore.ParityEmpty, "Core.Breeding.Controls.Errors.ParityEmpty");
            }

            if (e.EntityView.OperatorParity == CompareOperator.Between && e.EntityView.Parity > e.EntityView.ParityMax)
            {
                result.AddError(() => e.EntityView.ParityMax, BusinessErrorKindsCore.ParityInvalid, "Core.Breeding.Controls.Errors.ParityInvalid");
            }

            if (e.EntityView.OperatorAge != null && e.EntityView.Age == null)
            {
                result.AddError(() => e.EntityView.Age, BusinessErrorKindsCore.AgeEmpty, "Core.Breeding.Controls.Errors.AgeEmpty");
            }

            if (e.EntityView.OperatorAge == CompareOperator.Between && e.EntityView.Age > e.EntityView.AgeMax)
            {
                result.AddError(() => e.EntityView.AgeMax, BusinessErrorKindsCore.AgeInvalid, "Core.Breeding.Controls.Errors.AgeInvalid");
            }

            e.EntityView.CheckBusinessResult(result);
        }

        private static void OperatorParityAgeLookup_Initialize(object sender, InitializeLookupModuleEventArgs<CompareOperatorParams> e)
        {
            e.Params.Values = new List<CompareOperator> { CompareOperator.LessThan, CompareOperator.LessThanOrEqualTo, CompareOperator.Between, CompareOperator.Equal, CompareOperator.NotEqual, CompareOperator.GreaterThan, CompareOperator.GreaterThanOrEqualTo };
        }

        private static void OperatorGroupLookup_Initialize(object sender, InitializeLookupModuleEventArgs<CompareOperatorParams> e)
        {
            e.Params.Values = new List<CompareOperator> { CompareOperator.Include, CompareOperator.Except };
        }

        private void OriginThirdIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            e.Params.FarmId = CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes.Add(ThirdType.Pathological);
            e.Params.OnlyVisible = true;
            e.Params.ThirdFunctions = new List<ThirdFunction>() { ThirdFunction.FarmOfOrigin };
        }

        private void BirthThirdIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            e.Params.FarmId = CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes.Add(ThirdType.Pathological);
            e.Params.OnlyVisible = true;
            e.Params.ThirdFunctions = new List<ThirdFunction>() { ThirdFunction.FarmOfOrigin };
        }

        private void BatchLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
        {
            e.Params.Used = true;
            e.Params.Sort = true;
            e.Params.ProductionUnitId = ProductionUnitId.Value;
            e.Params.ShowCoveredSow = false;
            e.Params.ShowFarrowingSow = false;
            e.Params.ShowWeanedSow = false;
        }

        private void LocalizationLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            e.Params.ProductionUnitId = ProductionUnitId.Value;
            e.Params.SubStageTypes = new List<SubStageType> { SubStageType.NursingPermitted };
            e.Params.SelectedIds = UpdatingEntity.LocalizationIds;
        }

        private void LookupSowsGroupModule_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            e.Params.IsActive = true;
        }

        private static void SinceEventProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowFilter, SowFilterView, bool> e)
        {
            if (e.CurrentValue == true)
            {
                e.EntityView.FromToEvent = false;
            }
            else
            {
                e.EntityView.LastEventDays = null;
            }
        }

        private static void FromToEventProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowFilter, SowFilterView, bool> e)
        {
            if (e.CurrentValue == true)
            {
                e.EntityView.SinceEvent = false;
            }
            else
            {
                e.EntityView.LastEventMin = null;
                e.EntityView.LastEventMax = null;
            }
        }

        private static void OperatorParityProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowFilter, SowFilterView, CompareOperator?> e)
        {
            e.EntityView.ParityMax = null;

            if (e.CurrentValue == null)
            {
                e.EntityView.Parity = null;
            }
        }

        private static void OperatorAgeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowFilter, SowFilterView, CompareOperator?> e)
        {
            e.EntityView.AgeMax = null;

            if (e.CurrentValue == null)
            {
                e.EntityView.Age = null;
            }
        }

        private static void OperatorGroupProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowFilter, SowFilterView, CompareOperator?> e)
        {
            if (e.CurrentValue == null)
            {
                e.EntityView.SowsGroupIds.Clear();
            }
        }

        private static void LastEventIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowFilter, SowFilterView, int?> e)
        {
            if (e.CurrentValue != null)
            {
                var eventKindNature = e.EntityView.Module.InstanceFor<BreedingEventKindNatureDataProvider>(BreedingEventKindNatureDataProvider.Description).LoadBreedingEventKindNature(e.CurrentValue);
                e.EntityView.LastEventKind = eventKindNature.Kind;
                e.EntityView.LastEventNature = eventKindNature.Nature;
            }
            else
            {
                e.EntityView.LastEventKind = BreedingEventKind.None;
                e.EntityView.LastEventNature = BreedingEventNature.None;
            }

            if (e.EntityView.LastEventKind == BreedingEventKind.None)
            {
                e.EntityView.LastEventMin = null;
                e.EntityView.LastEventMax = null;
                e.EntityView.LastEventDays = null;
                e.EntityView.SinceEvent = false;
                e.EntityView.FromToEvent = false;
            }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid? ProductionUnitId
        {
            get { return GetValue<Guid?>(ProductionUnitIdProperty); }
            set { SetValue<Guid?>(ProductionUnitIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public SowFilterPresence Presence
        {
            get { return GetValue<SowFilterPresence>(PresenceProperty); }
            set { SetValue<SowFilterPresence>(PresenceProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public IList<Guid> BreedIds
        {
            get { return GetValue<IList<Guid>>(BreedIdsProperty); }
            set { SetValue<IList<Guid>>(BreedIdsProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public IList<Guid> BirthThirdIds
        {
            get { return GetValue<IList<Guid>>(BirthThirdIdsProperty); }
            set { SetValue<IList<Guid>>(BirthThirdIdsProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public IList<Guid> OriginThirdIds
        {
            get { return GetValue<IList<Guid>>(OriginThirdIdsProperty); }
            set { SetValue<IList<Guid>>(OriginThirdIdsProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string MotherAdditionalNo
        {
            get { return GetValue<string>(MotherAdditionalNoProperty); }
            set { SetValue<string>(MotherAdditionalNoProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string FatherAdditionalNo
        {
            get { return GetValue<string>(FatherAdditionalNoProperty); }
            set { SetValue<string>(FatherAdditionalNoProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public DateTime? EntryMin
        {
            get { return GetValue<DateTime?>(EntryMinProperty); }
            set { SetValue<DateTime?>(EntryMinProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public DateTime? EntryMax
        {
            get { return GetValue<DateTime?>(EntryMaxProperty); }
            set { SetValue<DateTime?>(EntryMaxProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public BreedingEventKind LastEventKind
        {
            get { return GetValue<BreedingEventKind>(LastEventKindProperty); }
            set { SetValue<BreedingEventKind>(LastEventKindProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public BreedingEventNature LastEventNature
        {
            get { return GetValue<BreedingEventNature>(LastEventNatureProperty); }
            set { SetValue<BreedingEventNature>(LastEventNatureProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public DateTime? LastEventMin
        {
            get { return GetValue<DateTime?>(LastEventMinProperty); }
            set { SetValue<DateTime?>(LastEventMinProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public DateTime? LastEventMax
        {
            get { return GetValue<DateTime?>(LastEventMaxProperty); }
            set { SetValue<DateTime?>(LastEventMaxProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? LastEventDays
        {
            get { return GetValue<int?>(LastEventDaysProperty); }
            set { SetValue<int?>(LastEventDaysProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public CompareOperator? OperatorParity
        {
            get { return GetValue<CompareOperator?>(OperatorParityProperty); }
            set { SetValue<CompareOperator?>(OperatorParityProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? Parity
        {
            get { return GetValue<int?>(ParityProperty); }
            set { SetValue<int?>(ParityProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? ParityMax
        {
            get { return GetValue<int?>(ParityMaxProperty); }
            set { SetValue<int?>(ParityMaxProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public CompareOperator? OperatorAge
        {
            get { return GetValue<CompareOperator?>(OperatorAgeProperty); }
            set { SetValue<CompareOperator?>(OperatorAgeProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? Age
        {
            get { return GetValue<int?>(AgeProperty); }
            set { SetValue<int?>(AgeProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? AgeMax
        {
            get { return GetValue<int?>(AgeMaxProperty); }
            set { SetValue<int?>(AgeMaxProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public Guid? BatchId
        {
            get { return GetValue<Guid?>(BatchIdProperty); }
            set { SetValue<Guid?>(BatchIdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public CompareOperator? OperatorGroup
        {
            get { return GetValue<CompareOperator?>(OperatorGroupProperty); }
            set { SetValue<CompareOperator?>(OperatorGroupProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public IList<Guid> SowsGroupIds
        {
            get { return GetValue<IList<Guid>>(SowsGroupIdsProperty); }
            set { SetValue<IList<Guid>>(SowsGroupIdsProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public IList<Guid> LocalizationIds
        {
            get { return GetValue<IList<Guid>>(LocalizationIdsProperty); }
            set { SetValue<IList<Guid>>(LocalizationIdsProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public bool? NoLocalization
        {
            get { return GetValue<bool?>(NoLocalizationProperty); }
            set { SetValue<bool?>(NoLocalizationProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public bool? ToCull
        {
            get { return GetValue<bool?>(ToCullProperty); }
            set { SetValue<bool?>(ToCullProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public bool? ShowBirthDate
        {
            get { return GetValue<bool?>(ShowBirthDateProperty); }
            set { SetValue<bool?>(ShowBirthDateProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public bool? ShowEntryDate
        {
            get { return GetValue<bool?>(ShowEntryDateProperty); }
            set { SetValue<bool?>(ShowEntryDateProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public bool? ShowAge
        {
            get { return GetValue<bool?>(ShowAgeProperty); }
            set { SetValue<bool?>(ShowAgeProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public bool? ShowPresence
        {
            get { return GetValue<bool?>(ShowPresenceProperty); }
            set { SetValue<bool?>(ShowPresenceProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public bool? ShowNoLocalization
        {
            get { return GetValue<bool?>(ShowNoLocalizationProperty); }
            set { SetValue<bool?>(ShowNoLocalizationProperty, value); }
        }
    }
}
