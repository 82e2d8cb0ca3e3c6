#region Using

using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Collections.Generic;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding.WorkSheets;

#endregion Using

namespace Lanlavik.Porc.Core.Breeding.Reports.Lookups
{
    /// <summary>
    /// Describes the <see cref="FilterBreedingReportSowToCover"/> view.
    /// </summary>
    public class FilterBreedingReportSowToCoverView : EntityViewBase<FilterBreedingReportSowToCover>
    {
        /// <summary>
        /// See <see cref="FilterBreedingReportSowToCoverView"/> view.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView> FilterBreedingReportSowToCoverViewInstance = new EntityInstanceProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView>();

        /// <summary>
        /// Production unit id.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Guid> ProductionUnitIdProperty = new EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Guid>("ProductionUnitId");

        /// <summary>
        /// Is the filter by batch date active.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<bool>> IsBatchSelectedProperty = new EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<bool>>("IsBatchSelected");

        /// <summary>
        /// Batch Ids.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Guid> BatchIdsProperty = new EntityListPrimitiveProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Guid>("BatchIds");

        /// <summary>
        /// Is the filter by week active.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<bool>> IsWeekSelectedProperty = new EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<bool>>("IsWeekSelected");

        /// <summary>
        /// Week Ids.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.String> WeekIdsProperty = new EntityListPrimitiveProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.String>("WeekIds");

        /// <summary>
        /// Is the filter by period active.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<bool>> IsPeriodSelectedProperty = new EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<bool>>("IsPeriodSelected");

        /// <summary>
        /// Date From (Default value : Today).
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<System.DateTime>> DateFromProperty = new EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<System.DateTime>>("DateFrom");

        /// <summary>
        /// Date To (Default value : Date From + 7 days).
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<System.DateTime>> DateToProperty = new EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<System.DateTime>>("DateTo");

        /// <summary>
        /// Sows group criterion id.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Guid>("SowsGroupIds");

        /// <summary>
        /// Weaned sows from.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<System.Int32>> WeanedSowsFromProperty = new EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<System.Int32>>("WeanedSowsFrom");

        /// <summary>
        /// Sows status criterion.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<bool>> IsSowsStatusProperty = new EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<bool>>("IsSowsStatus");

        /// <summary>
        /// Gilts status criterion.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<bool>> IsGiltsStatusProperty = new EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<bool>>("IsGiltsStatus");

        /// <summary>
        /// Cycle group gilts criterion.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<bool>> IsCycleGiltsStatusProperty = new EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<bool>>("IsCycleGiltsStatus");

        /// <summary>
        /// No cycle group gilts criterion.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<bool>> IsNoCycleGiltsStatusProperty = new EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<bool>>("IsNoCycleGiltsStatus");

        /// <summary>
        /// Excluded delay criterion. If value equals false we ignore delay else we keep it.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<bool>> ExcludedDelayProperty = new EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<bool>>("ExcludedDelay");

        /// <summary>
        /// Delay.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<System.Int32>> DelayExceedingToProperty = new EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<System.Int32>>("DelayExceedingTo");

        /// <summary>
        /// Country code.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.String> CountryCodeProperty = new EntityValueProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.String>("CountryCode");

        /// <summary>
        /// LocalizationIds.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Guid> LocalizationIdsProperty = new EntityListPrimitiveProperty<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Guid>("LocalizationIds");

        #region Constructors

        static FilterBreedingReportSowToCoverView()
        {
            UILookupModuleBase<LookupSowsGroupModule, SowsGroup, EntityViewBase<SowsGroup>, Guid, SowsGroupParams, EntityViewBase<SowsGroupParams>>.LookupEvents[SowsGroupIdsProperty].Initialize += SowsGroupLookup_Initialize;

            UILookupModuleBase<LookupWorkSheetBatchModule, WorkSheetBatch, EntityViewBase<WorkSheetBatch>, Guid, WorkSheetBatchParams, EntityViewBase<WorkSheetBatchParams>>.LookupEvents[BatchIdsProperty].Initialize += WorkSheetBatchLookup_Initialize;

            UILookupModuleBase<LookupWorkSheetWeekModule, WorkSheetWeek, EntityViewBase<WorkSheetWeek>, string, WorkSheetWeekParams, EntityViewBase<WorkSheetWeekParams>>.LookupEvents[WeekIdsProperty].Initialize += WorkSheetWeekLookup_Initialize;

            IsBatchSelectedProperty.Changed += IsBatchSelectedProperty_Changed;

            IsWeekSelectedProperty.Changed += IsWeekSelectedProperty_Changed;

            IsPeriodSelectedProperty.Changed += IsPeriodSelectedProperty_Changed;

            DateFromProperty.Changing += DateFromProperty_Changing;

            ExcludedDelayProperty.Changed += ExcludedDelayProperty_Changed;

            FilterBreedingReportSowToCoverViewInstance.Validating += FilterBreedingReportSowToCoverViewInstance_Validating;
        }

        static void SowsGroupLookup_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            e.Params.IsActive = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterBreedingReportSowToCoverView"/> class
        /// </summary>
        public FilterBreedingReportSowToCoverView()
        {
            WeanedSowsFromProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);

            DelayExceedingToProperty.FormatText = "##0";
            DelayExceedingToProperty.InputFormatText = "##0";
            DelayExceedingToProperty.FixedInteger = true;
            DelayExceedingToProperty.FilterChar = "-";
            DelayExceedingToProperty.FilterCharMode = Windows.Controls.FilterCharMode.SignsIncluded;
            DelayExceedingToProperty.MinValue = 0;
        }

        #endregion Constructors

        #region Lookups

        static void WorkSheetBatchLookup_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<WorkSheetBatchParams> e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            var view = (FilterBreedingReportSowToCoverView)sender;

            var preferenceAverageValue = BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(view.UpdatingEntity.ProductionUnitId);
            var preferenceBatchesManagement = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(view.UpdatingEntity.ProductionUnitId);

            var batchSchedule = view.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchSchedule(UserContext.Current.Specification.Id, view.UpdatingEntity.ProductionUnitId);
            var sows = view.Module.InstanceFor<BreedingReportSowToCoverDataProvider>(BreedingReportSowToCoverDataProvider.Description).LoadSowsToCover();
            if (sows.Any())
            {
                foreach (var breedingReportSowToCover in sows)
                {
                    var defaultBatch = BatchRule.GetDefaultBatch(
                                                                new BatchBreedingEventParams()
                                                                    {
                                                                        CoveringDate = breedingReportSowToCover.ExpectedDate,
                                                                        Kind = BreedingEventKind.Weaning,
                                                                        Nature = BreedingEventNature.Standard
                                                                    }, batchSchedule.Value);
                    breedingReportSowToCover.ExpectedBatchId = defaultBatch.IsSuccess ? defaultBatch.Value : default(Nullable<Guid>);

                    if (!Lanlavik.GuidHelper.IsNullOrEmpty(breedingReportSowToCover.ExpectedBatchId))
                    {
                        var batch = view.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, view.UpdatingEntity.ProductionUnitId, breedingReportSowToCover.ExpectedBatchId.Value);
                        if (batch.IsSuccess && batch.Value != null)
                        {
                            breedingReportSowToCover.ExpectedBatchName = batch.Value.Name;

                            breedingReportSowToCover.ExpectedBatchDate =
                                BatchRule.GetCoveringDate(
                                    BatchRule.ConvertBatchesManagementMode(preferenceBatchesManagement.BatchesManagementMode),
                                    preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(),
                                    preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(),
                                    batch.Value.EventDate);
                        }
                    }
                }

                List<IWorkSheetBatch> items = new List<IWorkSheetBatch>();
                items.AddRange(BreedingReportSowToCoverRule.SowsInFilterForList(sows, view.UpdatingEntity, DateTime.Today));

                e.Params.WorkSheetBatches = WorkSheetRule.InitLookupWorkSheetBatch(items).ToList();
                e.Params.ProductionUnitId = view.UpdatingEntity.ProductionUnitId;
            }
        }

        static void WorkSheetWeekLookup_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<WorkSheetWeekParams> e)
        {
            var view = (FilterBreedingReportSowToCoverView)sender;
            var sows = view.Module.InstanceFor<BreedingReportSowToCoverDataProvider>(BreedingReportSowToCoverDataProvider.Description).LoadSowsToCover();
            if (sows.Any())
            {
                List<IWorkSheetWeek> items = new List<IWorkSheetWeek>();
                items.AddRange(BreedingReportSowToCoverRule.SowsInFilterForList(sows, view.UpdatingEntity, DateTime.Today));

                e.Params.WorkSheetWeeks = WorkSheetRule.InitLookupWorkSheetWeek(items, ClientContext.Current.InstalledLicence.Country).ToList();
                e.Params.ProductionUnitId = view.UpdatingEntity.ProductionUnitId;
            }
        }
        #endregion Lookups

        #region Validation

        static void FilterBreedingReportSowToCoverViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView> e)
        {
            e.EntityView.CheckBusinessResult(BreedingReportSowToCoverRule.Check(e.EntityView.UpdatingEntity));
        }
        #endregion Validation

        #region Events

        static void IsBatchSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<System.Boolean>> e)
        {
            if (e.CurrentValue.GetValueOrDefault())
            {
                e.EntityView.IsWeekSelected = false;
                e.EntityView.WeekIds.Clear();
                e.EntityView.IsPeriodSelected = false;
                e.EntityView.DateFrom = default(Nullable<DateTime>);
                e.EntityView.DateTo = default(Nullable<DateTime>);
                e.EntityView.WeanedSowsFrom = default(Nullable<Int32>);
            }
            else
            {
                e.EntityView.BatchIds.Clear();
            }
        }

        static void IsWeekSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<System.Boolean>> e)
        {
            if (e.CurrentValue.GetValueOrDefault())
            {
                e.EntityView.IsBatchSelected = false;
                e.EntityView.BatchIds.Clear();
                e.EntityView.IsPeriodSelected = false;
                e.EntityView.DateFrom = default(Nullable<DateTime>);
                e.EntityView.DateTo = default(Nullable<DateTime>);
                e.EntityView.WeanedSowsFrom = default(Nullable<Int32>);
            }
            else
            {
                e.EntityView.WeekIds.Clear();
            }
        }

        static void IsPeriodSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<System.Boolean>> e)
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
                e.EntityView.DateFrom = default(Nullable<DateTime>);
                e.EntityView.DateTo = default(Nullable<DateTime>);
                e.EntityView.WeanedSowsFrom = default(Nullable<Int32>);
            }
        }

        static void DateFromProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, DateTime?> e)
        {
            e.EntityView.CheckBusinessResult(CheckRule.IsLowerThanToday(e.ProposedValue, DateTime.Today));
        }

        static void ExcludedDelayProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterBreedingReportSowToCover, FilterBreedingReportSowToCoverView, System.Nullable<System.Boolean>> e)
        {
            if (e.CurrentValue.GetValueOrDefault())
            {
                e.EntityView.DelayExceedingTo = 0;
            }
            else
            {
                e.EntityView.DelayExceedingTo = default(Nullable<int>);
            }
        }

        #endregion Events

        #region Accessors

        /// <summary>
        /// ProductionUnitId.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get
            {
                return GetValue(ProductionUnitIdProperty);
            }
            set
            {
                SetValue(ProductionUnitIdProperty, value);
            }
        }

        /// <summary>
        /// IsBatchSelected.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsBatchSelected
        {
            get
            {
                return GetValue(IsBatchSelectedProperty);
            }
            set
            {
                SetValue(IsBatchSelectedProperty, value);
            }
        }

        /// <summary>
        /// BatchIds.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<System.Guid> BatchIds
        {
            get
            {
                return GetValue(BatchIdsProperty);
            }
            set
            {
                SetValue(BatchIdsProperty, value);
            }
        }

        /// <summary>
        /// IsWeekSelected.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsWeekSelected
        {
            get
            {
                return GetValue(IsWeekSelectedProperty);
            }
            set
            {
                SetValue(IsWeekSelectedProperty, value);
            }
        }

        /// <summary>
        /// Week Ids.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<System.String> WeekIds
        {
            get
            {
                return GetValue(WeekIdsProperty);
            }
            set
            {
                SetValue(WeekIdsProperty, value);
            }
        }

        /// <summary>
        /// IsPeriodSelected.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsPeriodSelected
        {
            get
            {
                return GetValue(IsPeriodSelectedProperty);
            }
            set
            {
                SetValue(IsPeriodSelectedProperty, value);
            }
        }

        /// <summary>
        /// Date From (Default value : Today).
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> DateFrom
        {
            get
            {
                return GetValue(DateFromProperty);
            }
            set
            {
                SetValue(DateFromProperty, value);
            }
        }

        /// <summary>
        /// Date To  (Default value : Date From + 7 days).
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> DateTo
        {
            get
            {
                return GetValue(DateToProperty);
            }
            set
            {
                SetValue(DateToProperty, value);
            }
        }

        /// <summary>
        /// Sows group criterion id.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<System.Guid> SowsGroupIds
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

        /// <summary>
        /// Weaned sows from.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> WeanedSowsFrom
        {
            get
            {
                return GetValue(WeanedSowsFromProperty);
            }
            set
            {
                SetValue(WeanedSowsFromProperty, value);
            }
        }

        /// <summary>
        /// Sows status criterion.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsSowsStatus
        {
            get
            {
                return GetValue(IsSowsStatusProperty);
            }
            set
            {
                SetValue(IsSowsStatusProperty, value);
            }
        }

        /// <summary>
        /// Gilts status criterion.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsGiltsStatus
        {
            get
            {
                return GetValue(IsGiltsStatusProperty);
            }
            set
            {
                SetValue(IsGiltsStatusProperty, value);
            }
        }

        /// <summary>
        /// Cycle group gilts criterion.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsCycleGiltsStatus
        {
            get
            {
                return GetValue(IsCycleGiltsStatusProperty);
            }
            set
            {
                SetValue(IsCycleGiltsStatusProperty, value);
            }
        }

        /// <summary>
        /// No cycle group gilts criterion.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsNoCycleGiltsStatus
        {
            get
            {
                return GetValue(IsNoCycleGiltsStatusProperty);
            }
            set
            {
                SetValue(IsNoCycleGiltsStatusProperty, value);
            }
        }

        /// <summary>
        /// Excluded delay criterion. If value equals false we ignore delay else we keep it.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> ExcludedDelay
        {
            get
            {
                return GetValue(ExcludedDelayProperty);
            }
            set
            {
                SetValue(ExcludedDelayProperty, value);
            }
        }

        /// <summary>
        /// Delay.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> DelayExceedingTo
        {
            get
            {
                return GetValue(DelayExceedingToProperty);
            }
            set
            {
                SetValue(DelayExceedingToProperty, value);
            }
        }

        /// <summary>
        /// CountryCode.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String CountryCode
        {
            get
            {
                return GetValue(CountryCodeProperty);
            }
            set
            {
                SetValue(CountryCodeProperty, value);
            }
        }

        /// <summary>
        /// Localization Ids.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<System.Guid> LocalizationIds
        {
            get
            {
                return GetValue(LocalizationIdsProperty);
            }
            set
            {
                SetValue(LocalizationIdsProperty, value);
            }
        }

        #endregion Accessors
    }
}
