using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.ResultWorkSheetBreedingWeaning
{
    public class FilterWorkSheetBreedingWeaningView : EntityViewBase<FilterWorkSheetBreedingWeaning>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView> FilterWorkSheetBreedingWeaningViewInstance = new EntityInstanceProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, Guid> ProductionUnitIdProperty = new EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, Guid>("ProductionUnitId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, bool?> IsBatchSelectedProperty = new EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, bool?>("IsBatchSelected");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, Guid> BatchIdsProperty = new EntityListPrimitiveProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, Guid>("BatchIds");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, bool?> IsWeekSelectedProperty = new EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, bool?>("IsWeekSelected");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, string> WeekIdsProperty = new EntityListPrimitiveProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, string>("WeekIds");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, bool?> IsPeriodSelectedProperty = new EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, bool?>("IsPeriodSelected");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, DateTime?> DateFromProperty = new EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, DateTime?>("DateFrom");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, DateTime?> DateToProperty = new EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, DateTime?>("DateTo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, int?> LactationDurationFromProperty = new EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, int?>("LactationDurationFrom");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, Guid>("SowsGroupIds");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, Guid> LocalizationIdsProperty = new EntityListPrimitiveProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, Guid>("LocalizationIds");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, int?> FreeLineNumberProperty = new EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, int?>("FreeLineNumber");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, bool?> ExcludedDelayProperty = new EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, bool?>("ExcludedDelay");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, int?> DelayExceedingToProperty = new EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, int?>("DelayExceedingTo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, string> CountryCodeProperty = new EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, string>("CountryCode");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, DateTime?> TodayProperty = new EntityValueProperty<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, DateTime?>("Today");

        static FilterWorkSheetBreedingWeaningView()
        {
            IsBatchSelectedProperty.Changed += IsBatchSelectedProperty_Changed;
            IsWeekSelectedProperty.Changed += IsWeekSelectedProperty_Changed;
            IsPeriodSelectedProperty.Changed += IsPeriodSelectedProperty_Changed;
            DateFromProperty.Changing += DateFromProperty_Changing;
            ExcludedDelayProperty.Changed += ExcludedDelayProperty_Changed;
            FilterWorkSheetBreedingWeaningViewInstance.Validating += FilterWorkSheetBreedingWeaningViewInstance_Validating;
        }

        public FilterWorkSheetBreedingWeaningView()
        {
            LactationDurationFromProperty.SetInputProperty(POPropertyType.PositiveThreeDigitsIntegerValue);
            FreeLineNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
            DelayExceedingToProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
        }
        static void FilterWorkSheetBreedingWeaningViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView> e)
        {
            e.EntityView.CheckBusinessResult(WorkSheetBreedingWeaningRule.Check(e.EntityView.UpdatingEntity));
        }
        static void IsBatchSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, bool?> e)
        {
            if (e.CurrentValue.GetValueOrDefault())
            {
                e.EntityView.IsWeekSelected = false;
                e.EntityView.WeekIds.Clear();
                e.EntityView.IsPeriodSelected = false;
                e.EntityView.DateFrom = null;
                e.EntityView.DateTo = null;
                e.EntityView.LactationDurationFrom = null;
            }
            else
            {
                e.EntityView.BatchIds.Clear();
            }
        }

        static void IsWeekSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, bool?> e)
        {
            if (e.CurrentValue.GetValueOrDefault())
            {
                e.EntityView.IsBatchSelected = false;
                e.EntityView.BatchIds.Clear();
                e.EntityView.IsPeriodSelected = false;
                e.EntityView.DateFrom = null;
                e.EntityView.DateTo = null;
                e.EntityView.LactationDurationFrom = null;
            }
            else
            {
                e.EntityView.WeekIds.Clear();
            }
        }

        static void IsPeriodSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, bool?> e)
        {
            if (e.CurrentValue.GetValueOrDefault())
            {
                e.EntityView.IsBatchSelected = false;
                e.EntityView.BatchIds.Clear();
                e.EntityView.IsWeekSelected = false;
                e.EntityView.WeekIds.Clear();
                e.EntityView.DateFrom = DateTime.Today;
                e.EntityView.DateTo = DateTime.Today.AddDays(7).AddMilliseconds(-1);
            }
            else
            {
                e.EntityView.DateFrom = null;
                e.EntityView.DateTo = null;
                e.EntityView.LactationDurationFrom = null;
            }
        }

        static void DateFromProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, DateTime?> e)
        {
            e.EntityView.CheckBusinessResult(CheckRule.IsLowerThanToday(e.ProposedValue, DateTime.Today));
        }

        static void ExcludedDelayProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, bool?> e)
        {
            if (e.CurrentValue.GetValueOrDefault())
            {
                e.EntityView.DelayExceedingTo = 0;
            }
            else
            {
                e.EntityView.DelayExceedingTo = null;
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ProductionUnitId
        {
            get {
            return GetValue<Guid>(ProductionUnitIdProperty);
            }
            set {
            SetValue<Guid>(ProductionUnitIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsBatchSelected
        {
            get {
            return GetValue<bool?>(IsBatchSelectedProperty);
            }
            set {
            SetValue<bool?>(IsBatchSelectedProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> BatchIds
        {
            get {
            return GetValue<IList<Guid>>(BatchIdsProperty);
            }
            set {
            SetValue<IList<Guid>>(BatchIdsProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsWeekSelected
        {
            get {
            return GetValue<bool?>(IsWeekSelectedProperty);
            }
            set {
            SetValue<bool?>(IsWeekSelectedProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<string> WeekIds
        {
            get {
            return GetValue<IList<string>>(WeekIdsProperty);
            }
            set {
            SetValue<IList<string>>(WeekIdsProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsPeriodSelected
        {
            get {
            return GetValue<bool?>(IsPeriodSelectedProperty);
            }
            set {
            SetValue<bool?>(IsPeriodSelectedProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? DateFrom
        {
            get {
            return GetValue<DateTime?>(DateFromProperty);
            }
            set {
            SetValue<DateTime?>(DateFromProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? DateTo
        {
            get {
            return GetValue<DateTime?>(DateToProperty);
            }
            set {
            SetValue<DateTime?>(DateToProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? LactationDurationFrom
        {
            get {
            return GetValue<int?>(LactationDurationFromProperty);
            }
            set {
            SetValue<int?>(LactationDurationFromProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> SowsGroupIds
        {
            get {
            return GetValue<IList<Guid>>(SowsGroupIdsProperty);
            }
            set {
            SetValue<IList<Guid>>(SowsGroupIdsProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> LocalizationIds
        {
            get {
            return GetValue<IList<Guid>>(LocalizationIdsProperty);
            }
            set {
            SetValue<IList<Guid>>(LocalizationIdsProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? FreeLineNumber
        {
            get {
            return GetValue<int?>(FreeLineNumberProperty);
            }
            set {
            SetValue<int?>(FreeLineNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ExcludedDelay
        {
            get {
            return GetValue<bool?>(ExcludedDelayProperty);
            }
            set {
            SetValue<bool?>(ExcludedDelayProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? DelayExceedingTo
        {
            get {
            return GetValue<int?>(DelayExceedingToProperty);
            }
            set {
            SetValue<int?>(DelayExceedingToProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string CountryCode
        {
            get {
            return GetValue<string>(CountryCodeProperty);
            }
            set {
            SetValue<string>(CountryCodeProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? Today
        {
            get {
            return GetValue<DateTime?>(TodayProperty);
            }
            set {
            SetValue<DateTime?>(TodayProperty, value);
            }
        }
    }
}
