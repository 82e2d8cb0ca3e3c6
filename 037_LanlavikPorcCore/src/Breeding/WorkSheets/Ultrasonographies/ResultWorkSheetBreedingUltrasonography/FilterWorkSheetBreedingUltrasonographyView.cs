using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Ultrasonographies.ResultWorkSheetBreedingUltrasonography
{
    public class FilterWorkSheetBreedingUltrasonographyView : EntityViewBase<FilterWorkSheetBreedingUltrasonography>
	{
		static FilterWorkSheetBreedingUltrasonographyView()
		{
			IsBatchSelectedProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, bool?>>(IsBatchSelectedProperty_Changed);
			IsWeekSelectedProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, bool?>>(IsWeekSelectedProperty_Changed);
			IsPeriodSelectedProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, bool?>>(IsPeriodSelectedProperty_Changed);
			DateFromProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, System.DateTime?>>(DateFromProperty_Changing);
			ExcludedDelayProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, bool?>>(ExcludedDelayProperty_Changed);
			FilterWorkSheetBreedingUltrasonographyViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView>>(FilterWorkSheetBreedingUltrasonographyViewInstance_Validating);
		}

		public FilterWorkSheetBreedingUltrasonographyView()
		{
			POValuePropertyDescriptorHelper.SetInputProperty(CoveringFarrowingValueMinProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
			POValuePropertyDescriptorHelper.SetInputProperty(CoveringFarrowingValueMaxProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
			POValuePropertyDescriptorHelper.SetInputProperty(FreeLineNumberProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
			POValuePropertyDescriptorHelper.SetInputProperty(DelayExceedingToProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
		}

		static void FilterWorkSheetBreedingUltrasonographyViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView> e)
		{
			e.EntityView.CheckBusinessResult(WorkSheetBreedingUltrasonographyRule.Check(e.EntityView.UpdatingEntity));
		}

		private static void IsBatchSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, bool?> e)
		{
			if (e.CurrentValue.GetValueOrDefault())
			{
				e.EntityView.IsWeekSelected = false;
                e.EntityView.WeekIds.Clear();
                e.EntityView.IsPeriodSelected = false;
                e.EntityView.DateFrom = null;
                e.EntityView.DateTo = null;
                e.EntityView.CoveringFarrowingValueMin = null;
                e.EntityView.CoveringFarrowingValueMax = null;
            }
			else
				e.EntityView.BatchIds.Clear();
		}

        private static void IsWeekSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, bool?> e)
        {
            if (e.CurrentValue.GetValueOrDefault())
            {
                e.EntityView.IsBatchSelected = false;
                e.EntityView.BatchIds.Clear();
                e.EntityView.IsPeriodSelected = false;
                e.EntityView.DateFrom = null;
                e.EntityView.DateTo = null;
                e.EntityView.CoveringFarrowingValueMin = null;
                e.EntityView.CoveringFarrowingValueMax = null;
            }
            else
                e.EntityView.WeekIds.Clear();
        }

        private static void IsPeriodSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, bool?> e)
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
                e.EntityView.CoveringFarrowingValueMin = null;
                e.EntityView.CoveringFarrowingValueMax = null;
            }
        }

        private static void DateFromProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, DateTime?> e)
        {
            e.EntityView.CheckBusinessResult(CheckRule.IsLowerThanToday(e.ProposedValue, DateTime.Today));
        }

        private static void ExcludedDelayProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, bool?> e)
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
            get { return GetValue<Guid>(ProductionUnitIdProperty); }
            set { SetValue<Guid>(ProductionUnitIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsBatchSelected
        {
            get { return GetValue<bool?>(IsBatchSelectedProperty); }
            set { SetValue<bool?>(IsBatchSelectedProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> BatchIds
        {
            get { return GetValue<IList<Guid>>(BatchIdsProperty); }
            set { SetValue<IList<Guid>>(BatchIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsWeekSelected
        {
            get { return GetValue<bool?>(IsWeekSelectedProperty); }
            set { SetValue<bool?>(IsWeekSelectedProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<string> WeekIds
        {
            get { return GetValue<IList<string>>(WeekIdsProperty); }
            set { SetValue<IList<string>>(WeekIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsPeriodSelected
        {
            get { return GetValue<bool?>(IsPeriodSelectedProperty); }
            set { SetValue<bool?>(IsPeriodSelectedProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? DateFrom
        {
            get { return GetValue<DateTime?>(DateFromProperty); }
            set { SetValue<DateTime?>(DateFromProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? DateTo
        {
            get { return GetValue<DateTime?>(DateToProperty); }
            set { SetValue<DateTime?>(DateToProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? CoveringFarrowingValueMin
        {
            get { return GetValue<int?>(CoveringFarrowingValueMinProperty); }
            set { SetValue<int?>(CoveringFarrowingValueMinProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? CoveringFarrowingValueMax
        {
            get { return GetValue<int?>(CoveringFarrowingValueMaxProperty); }
            set { SetValue<int?>(CoveringFarrowingValueMaxProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> SowsGroupIds
        {
            get { return GetValue<IList<Guid>>(SowsGroupIdsProperty); }
            set { SetValue<IList<Guid>>(SowsGroupIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsNoUltrasonography
        {
            get { return GetValue<bool?>(IsNoUltrasonographyProperty); }
            set { SetValue<bool?>(IsNoUltrasonographyProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsUltrasonographyDoubtful
        {
            get { return GetValue<bool?>(IsUltrasonographyDoubtfulProperty); }
            set { SetValue<bool?>(IsUltrasonographyDoubtfulProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? FreeLineNumber
        {
            get { return GetValue<int?>(FreeLineNumberProperty); }
            set { SetValue<int?>(FreeLineNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ExcludedDelay
        {
            get { return GetValue<bool?>(ExcludedDelayProperty); }
            set { SetValue<bool?>(ExcludedDelayProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? DelayExceedingTo
        {
            get { return GetValue<int?>(DelayExceedingToProperty); }
            set { SetValue<int?>(DelayExceedingToProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string CountryCode
        {
            get { return GetValue<string>(CountryCodeProperty); }
            set { SetValue<string>(CountryCodeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? Today
        {
            get { return GetValue<DateTime?>(TodayProperty); }
            set { SetValue<DateTime?>(TodayProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> LocalizationIds
        {
            get { return GetValue<IList<Guid>>(LocalizationIdsProperty); }
            set { SetValue<IList<Guid>>(LocalizationIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView> FilterWorkSheetBreedingUltrasonographyViewInstance = new EntityInstanceProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, Guid> ProductionUnitIdProperty = new EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, Guid>("ProductionUnitId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, bool?> IsBatchSelectedProperty = new EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, bool?>("IsBatchSelected");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, Guid> BatchIdsProperty = new EntityListPrimitiveProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, Guid>("BatchIds");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, bool?> IsWeekSelectedProperty = new EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, bool?>("IsWeekSelected");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, string> WeekIdsProperty = new EntityListPrimitiveProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, string>("WeekIds");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, bool?> IsPeriodSelectedProperty = new EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, bool?>("IsPeriodSelected");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, DateTime?> DateFromProperty = new EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, DateTime?>("DateFrom");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, DateTime?> DateToProperty = new EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, DateTime?>("DateTo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, int?> CoveringFarrowingValueMinProperty = new EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, int?>("CoveringFarrowingValueMin");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, int?> CoveringFarrowingValueMaxProperty = new EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, int?>("CoveringFarrowingValueMax");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, Guid>("SowsGroupIds");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, bool?> IsNoUltrasonographyProperty = new EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, bool?>("IsNoUltrasonography");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, bool?> IsUltrasonographyDoubtfulProperty = new EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, bool?>("IsUltrasonographyDoubtful");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, int?> FreeLineNumberProperty = new EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, int?>("FreeLineNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, bool?> ExcludedDelayProperty = new EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, bool?>("ExcludedDelay");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, int?> DelayExceedingToProperty = new EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, int?>("DelayExceedingTo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, string> CountryCodeProperty = new EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, string>("CountryCode");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, DateTime?> TodayProperty = new EntityValueProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, DateTime?>("Today");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, Guid> LocalizationIdsProperty = new EntityListPrimitiveProperty<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, Guid>("LocalizationIds");
	}
}
