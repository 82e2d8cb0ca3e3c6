using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCovering
{
    public class FilterWorkSheetBreedingCoveringView : EntityViewBase<FilterWorkSheetBreedingCovering>
    {
        static FilterWorkSheetBreedingCoveringView()
        {
            // Initialisation de la vue des filtres
            IsBatchSelectedProperty.Changed += IsBatchSelectedProperty_Changed;
            IsWeekSelectedProperty.Changed += IsWeekSelectedProperty_Changed;
            IsPeriodSelectedProperty.Changed += IsPeriodSelectedProperty_Changed;
            DateFromProperty.Changing += DateFromProperty_Changing;
            ExcludedDelayProperty.Changed += ExcludedDelayProperty_Changed;

            FilterWorkSheetBreedingCoveringViewInstance.Validating += FilterWorkSheetBreedingCoveringViewInstance_Validating;
        }

        public FilterWorkSheetBreedingCoveringView()
        {
            // Formats
            POValuePropertyDescriptorHelper.SetInputProperty(WeanedSowsFromProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(FreeLineNumberProperty, POPropertyType.PositiveTwoDigitsIntegerValue);

            DelayExceedingToProperty.FormatText = "##0";
            DelayExceedingToProperty.InputFormatText = "##0";
            DelayExceedingToProperty.FixedInteger = true;
            DelayExceedingToProperty.FilterChar = "-";
            DelayExceedingToProperty.FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.IgnoreAfterFirst;
            DelayExceedingToProperty.MinValue = 0;
        }

        private static void FilterWorkSheetBreedingCoveringViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView> e)
        {
            // Contrôle de mise à jour client
            e.EntityView.CheckBusinessResult(WorkSheetBreedingCoveringRule.Check(e.EntityView.UpdatingEntity));
        }

        private static void IsBatchSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, bool?> e)
        {
            if (e.CurrentValue ?? false)
            {
                e.EntityView.IsWeekSelected = false;
                e.EntityView.WeekIds.Clear();

                e.EntityView.IsPeriodSelected = false;
                e.EntityView.DateFrom = null;
                e.EntityView.DateTo = null;
                e.EntityView.WeanedSowsFrom = null;
            }
            else
            {
                e.EntityView.BatchIds.Clear();
            }
        }

        private static void IsWeekSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, bool?> e)
        {
            if (e.CurrentValue ?? false)
            {
                e.EntityView.IsBatchSelected = false;
                e.EntityView.BatchIds.Clear();

                e.EntityView.IsPeriodSelected = false;
                e.EntityView.DateFrom = null;
                e.EntityView.DateTo = null;
                e.EntityView.WeanedSowsFrom = null;
            }
            else
            {
                e.EntityView.WeekIds.Clear();
            }
        }

        private static void IsPeriodSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, bool?> e)
        {
            if (e.CurrentValue ?? false)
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
                e.EntityView.WeanedSowsFrom = null;
            }
        }

        private static void DateFromProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, DateTime?> e)
        {
            // Vérifier que la date saisie est supérieure ou égale à la date du jour
            e.EntityView.CheckBusinessResult(CheckRule.IsLowerThanToday(e.ProposedValue, DateTime.Today));
        }

        private static void ExcludedDelayProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, bool?> e)
        {
            if (e.CurrentValue ?? false)
            {
                e.EntityView.DelayExceedingTo = 0;
            }
            else
            {
                e.EntityView.DelayExceedingTo = null;
            }
        }

        #region Base members

        #region Code généré automatiquement (EntityViewCodeDomGenerator)

        #region Definition des instances des EntityInstances

        //EntityInstance
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView> FilterWorkSheetBreedingCoveringViewInstance = new EntityInstanceProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView>();
        #endregion

        #region Definition des instances des EntityValueProperties

        //EntityValueProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, Guid> ProductionUnitIdProperty = new EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, Guid>("ProductionUnitId");
        //EntityValueProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<bool>> IsBatchSelectedProperty = new EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<bool>>("IsBatchSelected");
        //EntityListPrimitiveProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, Guid> BatchIdsProperty = new EntityListPrimitiveProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, Guid>("BatchIds");
        //EntityValueProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<bool>> IsWeekSelectedProperty = new EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<bool>>("IsWeekSelected");
        //EntityListPrimitiveProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, String> WeekIdsProperty = new EntityListPrimitiveProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, String>("WeekIds");
        //EntityValueProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<bool>> IsPeriodSelectedProperty = new EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<bool>>("IsPeriodSelected");
        //EntityValueProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<System.DateTime>> DateFromProperty = new EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<System.DateTime>>("DateFrom");
        //EntityValueProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<System.DateTime>> DateToProperty = new EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<System.DateTime>>("DateTo");
        //EntityValueProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<int>> WeanedSowsFromProperty = new EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<int>>("WeanedSowsFrom");
        //EntityListPrimitiveProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, Guid>("SowsGroupIds");
        //EntityValueProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<bool>> IsSowsStatusProperty = new EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<bool>>("IsSowsStatus");
        //EntityValueProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<bool>> IsGiltsStatusProperty = new EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<bool>>("IsGiltsStatus");
        //EntityValueProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<bool>> IsCycleGiltsStatusProperty = new EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<bool>>("IsCycleGiltsStatus");
        //EntityValueProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<bool>> IsNoCycleGiltsStatusProperty = new EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<bool>>("IsNoCycleGiltsStatus");
        //EntityValueProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<int>> FreeLineNumberProperty = new EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<int>>("FreeLineNumber");
        //EntityValueProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<bool>> ExcludedDelayProperty = new EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<bool>>("ExcludedDelay");
        //EntityValueProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<int>> DelayExceedingToProperty = new EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<int>>("DelayExceedingTo");
        //EntityValueProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, String> CountryCodeProperty = new EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, String>("CountryCode");
        //EntityValueProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<DateTime>> TodayProperty = new EntityValueProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, System.Nullable<DateTime>>("Today");
        //EntityListPrimitiveProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, Guid> LocalizationIdsProperty = new EntityListPrimitiveProperty<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView, Guid>("LocalizationIds");
        #endregion

        #region ProductionUnitId
        /// <summary>Obtient ou définit le ProductionUnitId</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get { return GetValue<System.Guid>(ProductionUnitIdProperty); }

            set { SetValue(ProductionUnitIdProperty, value); }
        }
        #endregion

        #region IsBatchSelected
        /// <summary>Obtient ou définit le IsBatchSelected</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsBatchSelected
        {
            get { return GetValue<System.Nullable<bool>>(IsBatchSelectedProperty); }

            set { SetValue(IsBatchSelectedProperty, value); }
        }
        #endregion

        #region BatchIds
        /// <summary>Obtient ou définit le BatchIds</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> BatchIds
        {
            get { return GetValue<System.Collections.Generic.IList<System.Guid>>(BatchIdsProperty); }

            set { SetValue(BatchIdsProperty, value); }
        }
        #endregion

        #region IsWeekSelected
        /// <summary>Obtient ou définit le IsWeekSelected</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsWeekSelected
        {
            get { return GetValue<System.Nullable<bool>>(IsWeekSelectedProperty); }

            set { SetValue(IsWeekSelectedProperty, value); }
        }
        #endregion

        #region WeekIds
        /// <summary>Obtient ou définit le WeekIds</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.String> WeekIds
        {
            get { return GetValue<System.Collections.Generic.IList<System.String>>(WeekIdsProperty); }

            set { SetValue(WeekIdsProperty, value); }
        }
        #endregion

        #region IsPeriodSelected
        /// <summary>Obtient ou définit le IsPeriodSelected</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsPeriodSelected
        {
            get { return GetValue<System.Nullable<bool>>(IsPeriodSelectedProperty); }

            set { SetValue(IsPeriodSelectedProperty, value); }
        }
        #endregion

        #region DateFrom
        /// <summary>Obtient ou définit le DateFrom</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> DateFrom
        {
            get { return GetValue<System.Nullable<System.DateTime>>(DateFromProperty); }

            set { SetValue(DateFromProperty, value); }
        }
        #endregion

        #region DateTo
        /// <summary>Obtient ou définit le DateTo</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> DateTo
        {
            get { return GetValue<System.Nullable<System.DateTime>>(DateToProperty); }

            set { SetValue(DateToProperty, value); }
        }
        #endregion

        #region WeanedSowsFrom
        /// <summary>Obtient ou définit le WeanedSowsFrom</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> WeanedSowsFrom
        {
            get { return GetValue<System.Nullable<int>>(WeanedSowsFromProperty); }

            set { SetValue(WeanedSowsFromProperty, value); }
        }
        #endregion

        #region SowsGroupIds
        /// <summary>Obtient ou définit le SowsGroupIds</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> SowsGroupIds
        {
            get { return GetValue<System.Collections.Generic.IList<System.Guid>>(SowsGroupIdsProperty); }

            set { SetValue(SowsGroupIdsProperty, value); }
        }
        #endregion

        #region IsSowsStatus
        /// <summary>Obtient ou définit le IsSowsStatus</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsSowsStatus
        {
            get { return GetValue<System.Nullable<bool>>(IsSowsStatusProperty); }

            set { SetValue(IsSowsStatusProperty, value); }
        }
        #endregion

        #region IsGiltsStatus
        /// <summary>Obtient ou définit le IsGiltsStatus</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsGiltsStatus
        {
            get { return GetValue<System.Nullable<bool>>(IsGiltsStatusProperty); }

            set { SetValue(IsGiltsStatusProperty, value); }
        }
        #endregion

        #region IsCycleGiltsStatus
        /// <summary>Obtient ou définit le IsCycleGiltsStatus</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsCycleGiltsStatus
        {
            get { return GetValue<System.Nullable<bool>>(IsCycleGiltsStatusProperty); }

            set { SetValue(IsCycleGiltsStatusProperty, value); }
        }
        #endregion

        #region IsNoCycleGiltsStatus
        /// <summary>Obtient ou définit le IsNoCycleGiltsStatus</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsNoCycleGiltsStatus
        {
            get { return GetValue<System.Nullable<bool>>(IsNoCycleGiltsStatusProperty); }

            set { SetValue(IsNoCycleGiltsStatusProperty, value); }
        }
        #endregion

        #region FreeLineNumber
        /// <summary>Obtient ou définit le FreeLineNumber</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> FreeLineNumber
        {
            get { return GetValue<System.Nullable<int>>(FreeLineNumberProperty); }

            set { SetValue(FreeLineNumberProperty, value); }
        }
        #endregion

        #region ExcludedDelay
        /// <summary>Obtient ou définit le ExcludedDelay</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> ExcludedDelay
        {
            get { return GetValue<System.Nullable<bool>>(ExcludedDelayProperty); }

            set { SetValue(ExcludedDelayProperty, value); }
        }
        #endregion

        #region DelayExceedingTo
        /// <summary>Obtient ou définit le DelayExceedingTo</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> DelayExceedingTo
        {
            get { return GetValue<System.Nullable<int>>(DelayExceedingToProperty); }

            set { SetValue(DelayExceedingToProperty, value); }
        }
        #endregion

        #region CountryCode
        /// <summary>Obtient ou définit le CountryCode</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String CountryCode
        {
            get { return GetValue<System.String>(CountryCodeProperty); }

            set { SetValue(CountryCodeProperty, value); }
        }
        #endregion

        #region Today
        /// <summary>Obtient ou définit le Today</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> Today
        {
            get { return GetValue<System.Nullable<System.DateTime>>(TodayProperty); }

            set { SetValue(TodayProperty, value); }
        }
        #endregion

        #region LocalizationIds
        /// <summary>Obtient ou définit le LocalizationIds</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> LocalizationIds
        {
            get { return GetValue<System.Collections.Generic.IList<System.Guid>>(LocalizationIdsProperty); }

            set { SetValue(LocalizationIdsProperty, value); }
        }
        #endregion

        #endregion
        #endregion
    }
}
