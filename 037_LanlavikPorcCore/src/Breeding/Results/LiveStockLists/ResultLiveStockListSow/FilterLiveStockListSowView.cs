using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists.ResultLiveStockListSow {
    public partial class FilterLiveStockListSowView : EntityViewBase<FilterLiveStockListSow> {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FilterLiveStockListSow, FilterLiveStockListSowView> FilterLiveStockListSowViewInstance = new EntityInstanceProperty<FilterLiveStockListSow, FilterLiveStockListSowView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static new readonly EntityValueProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Guid> ProductionUnitIdProperty = new EntityValueProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Guid>("ProductionUnitId");


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLiveStockListSow, FilterLiveStockListSowView, SowFilterPresence> PresenceProperty = new EntityValueProperty<FilterLiveStockListSow, FilterLiveStockListSowView, SowFilterPresence>("Presence");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Guid> BreedIdsProperty = new EntityListPrimitiveProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Guid>("BreedIds");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Guid> BirthThirdIdsProperty = new EntityListPrimitiveProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Guid>("BirthThirdIds");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Guid> OriginThirdIdsProperty = new EntityListPrimitiveProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Guid>("OriginThirdIds");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLiveStockListSow, FilterLiveStockListSowView, BreedingEventKind> LastEventKindProperty = new EntityValueProperty<FilterLiveStockListSow, FilterLiveStockListSowView, BreedingEventKind>("LastEventKind");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLiveStockListSow, FilterLiveStockListSowView, BreedingEventNature> LastEventNatureProperty = new EntityValueProperty<FilterLiveStockListSow, FilterLiveStockListSowView, BreedingEventNature>("LastEventNature");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Nullable<System.DateTime>> LastEventMinProperty = new EntityValueProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Nullable<System.DateTime>>("LastEventMin");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Nullable<System.DateTime>> LastEventMaxProperty = new EntityValueProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Nullable<System.DateTime>>("LastEventMax");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Nullable<int>> LastEventDaysProperty = new EntityValueProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Nullable<int>>("LastEventDays");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Nullable<CompareOperator>> OperatorParityProperty = new EntityValueProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Nullable<CompareOperator>>("OperatorParity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Nullable<int>> ParityProperty = new EntityValueProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Nullable<int>>("Parity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Nullable<int>> ParityMaxProperty = new EntityValueProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Nullable<int>>("ParityMax");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Nullable<System.Guid>> BatchIdProperty = new EntityValueProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Nullable<System.Guid>>("BatchId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Guid>("SowsGroupIds");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Guid> LocalizationIdsProperty = new EntityListPrimitiveProperty<FilterLiveStockListSow, FilterLiveStockListSowView, System.Guid>("LocalizationIds");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId {
            get {
                return this.GetValue(ProductionUnitIdProperty);
            }
            set {
                this.SetValue(ProductionUnitIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public SowFilterPresence Presence {
            get {
                return this.GetValue(PresenceProperty);
            }
            set {
                this.SetValue(PresenceProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> BreedIds {
            get {
                return this.GetValue(BreedIdsProperty);
            }
            set {
                this.SetValue(BreedIdsProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> BirthThirdIds {
            get {
                return this.GetValue(BirthThirdIdsProperty);
            }
            set {
                this.SetValue(BirthThirdIdsProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> OriginThirdIds {
            get {
                return this.GetValue(OriginThirdIdsProperty);
            }
            set {
                this.SetValue(OriginThirdIdsProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventKind LastEventKind {
            get {
                return this.GetValue(LastEventKindProperty);
            }
            set {
                this.SetValue(LastEventKindProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventNature LastEventNature {
            get {
                return this.GetValue(LastEventNatureProperty);
            }
            set {
                this.SetValue(LastEventNatureProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> LastEventMin {
            get {
                return this.GetValue(LastEventMinProperty);
            }
            set {
                this.SetValue(LastEventMinProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> LastEventMax {
            get {
                return this.GetValue(LastEventMaxProperty);
            }
            set {
                this.SetValue(LastEventMaxProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> LastEventDays {
            get {
                return this.GetValue(LastEventDaysProperty);
            }
            set {
                this.SetValue(LastEventDaysProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<CompareOperator> OperatorParity {
            get {
                return this.GetValue(OperatorParityProperty);
            }
            set {
                this.SetValue(OperatorParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> Parity {
            get {
                return this.GetValue(ParityProperty);
            }
            set {
                this.SetValue(ParityProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> ParityMax {
            get {
                return this.GetValue(ParityMaxProperty);
            }
            set {
                this.SetValue(ParityMaxProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BatchId {
            get {
                return this.GetValue(BatchIdProperty);
            }
            set {
                this.SetValue(BatchIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> SowsGroupIds {
            get {
                return this.GetValue(SowsGroupIdsProperty);
            }
            set {
                this.SetValue(SowsGroupIdsProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> LocalizationIds {
            get {
                return this.GetValue(LocalizationIdsProperty);
            }
            set {
                this.SetValue(LocalizationIdsProperty, value);
            }
        }
    }
}

namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists.ResultLiveStockListSow {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Reflection;
    using System.Linq.Expressions;
    using Lanlavik.Data;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using System.Collections.Generic;
    using Lanlavik.Windows;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Controls;
    using Lanlavik.Porc.Core.Breeding.SowsGroups;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Batches.LookupBatchResultBlue;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Porc.Core.Thirds;

    public partial class FilterLiveStockListSowView : EntityViewBase<FilterLiveStockListSow> {

        public static readonly ViewValueProperty<FilterLiveStockListSowView, System.Nullable<int>> LastEventIdProperty = new ViewValueProperty<FilterLiveStockListSowView, System.Nullable<int>>("LastEventId", ViewPropertyOptions.CanRaiseChangeWhenInvalid);
        public static readonly ViewValueProperty<FilterLiveStockListSowView, bool> SinceEventProperty = new ViewValueProperty<FilterLiveStockListSowView, bool>("SinceEvent", ViewPropertyOptions.CanRaiseChangeWhenInvalid);
        public static readonly ViewValueProperty<FilterLiveStockListSowView, bool> FromToEventProperty = new ViewValueProperty<FilterLiveStockListSowView, bool>("FromToEvent", ViewPropertyOptions.CanRaiseChangeWhenInvalid);
        
        public FilterLiveStockListSowView() {
            LookupThirdModule.LookupEvents[BirthThirdIdsProperty].Initialize += this.BirthThirdIdsLookup_Initialize;
            LookupThirdModule.LookupEvents[OriginThirdIdsProperty].Initialize += this.OriginThirdIdsLookup_Initialize;
            LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += this.SowsGroupLookup_Initialize;
            LookupBatchResultModule.LookupEvents[BatchIdProperty].Initialize += this.BatchLookup_Initialize;
        }

        static FilterLiveStockListSowView() {
            LastEventDaysProperty.MaxLength = 3;
            LastEventDaysProperty.FilterChar = "-";
            LastEventDaysProperty.FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.ShowOnly;
            LastEventDaysProperty.MinValue = 0;

            ParityProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            ParityMaxProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);

            LookupOperatorModule.LookupEvents[OperatorParityProperty].Initialize += OperatorParityLookup_Initialize;

            LastEventIdProperty.Changed += LastEventIdProperty_Changed;
            SinceEventProperty.Changed += SinceEventProperty_Changed;
            FromToEventProperty.Changed += FromToEventProperty_Changed;
            OperatorParityProperty.Changed += OperatorParityProperty_Changed;

            FilterLiveStockListSowViewInstance.Validating += FilterLiveStockListSowViewInstance_Validating;
        }
        public NavigationContext CurrentNavigationContext {
            get {
                return this.Module.InstanceFor(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }

        public System.Nullable<int> LastEventId {
            get {
                return this.GetValue(LastEventIdProperty);
            }
            set {
                this.SetValue(LastEventIdProperty, value);
            }
        }

        public bool SinceEvent {
            get {
                return this.GetValue(SinceEventProperty);
            }
            set {
                this.SetValue(SinceEventProperty, value);
            }
        }

        public bool FromToEvent {
            get {
                return this.GetValue(FromToEventProperty);
            }
            set {
                this.SetValue(FromToEventProperty, value);
            }
        }

        #region Lookups handling
        private static void OperatorParityLookup_Initialize(object sender, InitializeLookupModuleEventArgs<CompareOperatorParams> e) {
            e.Params.Values = new List<CompareOperator>() { CompareOperator.Superior, CompareOperator.SuperiorOrEqual, 
                CompareOperator.Between, CompareOperator.Inferior, CompareOperator.InferiorOrEqual,
                CompareOperator.Different, CompareOperator.Equal };
        }

        private void BatchLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e) {
            e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
            e.Params.Used = true;
            e.Params.Sort = true;
            e.Params.ShowCoveredSow = false;
            e.Params.ShowFarrowingSow = false;
            e.Params.ShowWeanedSow = false;
        }

        private void OriginThirdIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e) {
            e.Params.FarmId = this.CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes.Add(ThirdType.ThirdParty);
            e.Params.OnlyVisible = true;
            e.Params.ThirdFunctions = new List<ThirdFunction>() { ThirdFunction.Breeder };
        }

        private void BirthThirdIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e) {
            e.Params.FarmId = this.CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes.Add(ThirdType.ThirdParty);
            e.Params.OnlyVisible = true;
            e.Params.ThirdFunctions = new List<ThirdFunction>() { ThirdFunction.Breeder };
        }

        private void SowsGroupLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e) {
            e.Params.IsActive = true;
            e.Params.ProductionUnitId = this.ProductionUnitId;
        }
        #endregion

        #region Event Handling
        private static void LastEventIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterLiveStockListSow, FilterLiveStockListSowView, System.Nullable<int>> e) {
            if (e.CurrentValue != null) {
                var lastBreedingEventKindNature = e.EntityView.Module.InstanceFor(BreedingEventKindNatureDataProvider.Description).LoadBreedingEventKindNature(e.CurrentValue);
                e.EntityView.LastEventKind = lastBreedingEventKindNature.Kind;
                e.EntityView.LastEventNature = lastBreedingEventKindNature.Nature;
            } else {
                e.EntityView.LastEventKind = BreedingEventKind.None;
                e.EntityView.LastEventNature = BreedingEventNature.None;
            }

            if (e.EntityView.LastEventKind == BreedingEventKind.None) {
                e.EntityView.LastEventMin = null;
                e.EntityView.LastEventMax = null;
                e.EntityView.LastEventDays = null;
                e.EntityView.SinceEvent = false;
                e.EntityView.FromToEvent = false;
            }
        }

        private static void SinceEventProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterLiveStockListSow, FilterLiveStockListSowView, bool> e) {
            if (e.CurrentValue) {
                e.EntityView.FromToEvent = false;
            }
            else
            {
                e.EntityView.LastEventDays = null;
            }
        }
        private static void FromToEventProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterLiveStockListSow, FilterLiveStockListSowView, bool> e) {
            if (e.CurrentValue) {
                e.EntityView.SinceEvent = false;
            } else {
                e.EntityView.LastEventMin = null;
                e.EntityView.LastEventMax = null;
            }
        }

        private static void OperatorParityProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterLiveStockListSow, FilterLiveStockListSowView, System.Nullable<CompareOperator>> e) {
            e.EntityView.ParityMax = null;
            if (e.CurrentValue == null) {
                e.EntityView.Parity = null;
            }
        }

        #endregion

        private static void FilterLiveStockListSowViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterLiveStockListSow, FilterLiveStockListSowView> e) {
            BusinessResult businessResult = new BusinessResult();

            if (e.EntityView.LastEventMax != default(System.DateTime) && Lanlavik.DateHelper.IsGreaterThan(e.EntityView.LastEventMin, e.EntityView.LastEventMax)) {
                businessResult.AddError(() => e.EntityView.LastEventMax, BusinessErrorKindsCore.EndDateStartDateInvalid,"Core.Breeding.Controls.Errors.EndDateStartDateInvalid");
            }
            
            if (e.EntityView.OperatorParity != null && e.EntityView.Parity == null) {
                businessResult.AddError(() => e.EntityView.Parity, BusinessErrorKindsCore.ParityEmpty, "Core.Breeding.Controls.Errors.ParityEmpty");
            }

            if (e.EntityView.OperatorParity == CompareOperator.Between && e.EntityView.ParityMax == null) {
                businessResult.AddError(() => e.EntityView.ParityMax, BusinessErrorKindsCore.ParityEmpty, "Core.Breeding.Controls.Errors.ParityEmpty");
            }

            if (e.EntityView.OperatorParity == CompareOperator.Between && (e.EntityView.Parity > e.EntityView.ParityMax)) {
                businessResult.AddError(() => e.EntityView.ParityMax, BusinessErrorKindsCore.ParityInvalid, "Core.Breeding.Controls.Errors.ParityInvalid");
            }

            e.EntityView.CheckBusinessResult(businessResult);
        }
    }
}
