namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding.Logs.Coverings;
    using Lanlavik.Porc.Core.Breeding.Logs.Farrowings;
    using Lanlavik.Porc.Core.Breeding.Logs.Weanings;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Common.Reports;
    using Lanlavik.Porc.Core.Common.Results;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Rights;

    /// <summary>
    /// Module of the activity follow-up result: the counters of the production unit's coverings, farrowings, losses
    /// and weanings over the filter's periods (one grid column and one chart point per period), as the service gives
    /// them and the activity follow-up rule works them out. A double click on a period opens the log of its events.
    /// </summary>
    public class ResultActivityFollowUpModule : POItemModule<UIActivityFollowUp, UIActivityFollowUpView>
    {
        /// <summary>
        /// Identifies the IsGrid property (the form shows the grid, not the charts).
        /// </summary>
        public static readonly new ViewBase<ItemOfEntity<UIActivityFollowUp>>.ViewValueProperty<ResultActivityFollowUpModule, bool> IsGridProperty =
           new ViewBase<ItemOfEntity<UIActivityFollowUp>>.ViewValueProperty<ResultActivityFollowUpModule, bool>("IsGrid");

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultActivityFollowUpModule"/> class.
        /// </summary>
        public ResultActivityFollowUpModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            Manager.RefreshExecuted += Manager_RefreshExecuted;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the form shows the grid (true) or the charts.
        /// </summary>
        public bool IsGrid { get { return GetValue(IsGridProperty); } set { SetValue(IsGridProperty, value); } }

        /// <summary>
        /// Gets the filter's module.
        /// </summary>
        public FilterActivityFollowUpModule FilterModule
        {
            get { return InstanceFor<FilterActivityFollowUpModule>(FilterActivityFollowUpModule.Description); }
        }

        /// <summary>
        /// Gets or sets the report manager of the form.
        /// </summary>
        public ReportManager ReportManager { get; set; }

        /// <summary>
        /// The default filter is the navigation's production unit over the grid's twelve period columns, by month; the
        /// service dates them from the last activity entered.
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();

            var navigationContext = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            var defaultFilter = new FilterActivityFollowUp
            {
                ProductionUnitId = navigationContext.ProductionUnitId.Value,
                PeriodDuration = ActivityFollowUpPeriodDuration.Month,
                PeriodNumber = 12,
            };
            FilterModule.SetDefaultFilter(defaultFilter);

            ReportManager = InstanceFor<ReportManager>(ReportManager.Description);

            FilterModule.Initialize(this);
            FilterModule.ApplyFilters += FilterModule_ApplyFilters;
            FilterModule.ClearFilters += FilterModule_ClearFilters;

            LoadData(FilterModule.CurrentEntity);
        }

        private void Manager_RefreshExecuted(object sender, ExecutedEventArgs e)
        {
            LoadData(FilterModule.CurrentItem.UpdatingEntity);
        }

        private void FilterModule_ClearFilters(object sender, ClearFiltersEventArgs<FilterActivityFollowUp> e)
        {
            LoadData(e.FilterEntity);
        }

        private void FilterModule_ApplyFilters(object sender, ApplyFiltersEventArgs<FilterActivityFollowUp> e)
        {
            if (FilterModule.CheckBusinessResult(ActivityFollowUpRule.CheckFilterActivityFollowUp(e.FilterEntity)))
            {
                LoadData(e.FilterEntity);
            }
        }

        /// <summary>
        /// Loads the counters of the filter's periods and builds the grid and the charts from them.
        /// </summary>
        private void LoadData(FilterActivityFollowUp filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            Wait.ShowWaitStatus();

            BusinessResult<ActivityFollowUpLoaded> result = ServiceProviderHelper<IActivityFollowUpService>.Instance.LoadActivityFollowUp(
                UserContext.Current.Specification.Id, filter, false, DateTime.Today);
            CheckBusinessResult(result);

            var activityFollowUp = new UIActivityFollowUp();
            if (result.IsSuccess && result.Value != null)
            {
                FilterActivityFollowUp loadedFilter = result.Value.Filter;
                FilterModule.CurrentItem.SetValueWithoutEdit(FilterActivityFollowUpView.LastActivityDateProperty, loadedFilter.LastActivityDate);

                List<ActivityFollowUpCriterion> criteria = ActivityFollowUpRule.CalculationActivityFollowUpResults(result.Value.ActivityFollowUpSemiElaboratedCriteria);
                ActivityFollowUpCriterion totalAverage = ActivityFollowUpRule.CalculationTotalAverageActivityFollowUpCriterion(result.Value.ActivityFollowUpSemiElaboratedCriteria)
                    ?? new ActivityFollowUpCriterion();
                PreferenceInputProductionUnit preferenceInputProductionUnit = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceInputProductionUnit(loadedFilter.ProductionUnitId);

                activityFollowUp.Filter = loadedFilter;
                activityFollowUp.Intervals = ActivityFollowUpRule.CreateDateTimeIntervals(loadedFilter);
                activityFollowUp.Details = ActivityFollowUpRule.CreateActivityFollowUpGrid(loadedFilter.PeriodNumber, criteria, totalAverage, preferenceInputProductionUnit);

                // The covering chart's average line is the grid's average weaning-to-covering interval, abortions
                // included, as the cockpit draws the same chart.
                ActivityFollowUpDetail averageCovering = activityFollowUp.Details.FirstOrDefault(item => item.CriterionId == Result.IntervalleSevragePositionnementAvecAbortement);
                activityFollowUp.CoveringFollowUpGraph = new List<ActivityFollowUpGraph>();
                activityFollowUp.BirthFollowUpGraph = new List<ActivityFollowUpGraph>();
                activityFollowUp.BirthFollowUpGraphLiveBorn = new List<ActivityFollowUpGraph>();
                activityFollowUp.LossFollowUpGraph = new List<ActivityFollowUpGraph>();
                activityFollowUp.ProductionFollowUpGraph = new List<ActivityFollowUpGraph>();
                activityFollowUp.ProductionFollowUpGraphWeanedBy = new List<ActivityFollowUpGraph>();
                ActivityFollowUpRule.ComputeGraphInformations(criteria, averageCovering == null ? null : averageCovering.Average,
                    loadedFilter.PeriodDuration, ClientContext.Current.InstalledLicence.Country,
                    activityFollowUp.CoveringFollowUpGraph, activityFollowUp.BirthFollowUpGraph, activityFollowUp.BirthFollowUpGraphLiveBorn,
                    activityFollowUp.LossFollowUpGraph, activityFollowUp.ProductionFollowUpGraph, activityFollowUp.ProductionFollowUpGraphWeanedBy);
            }

            CurrentEntity = activityFollowUp;

            using (CurrentItem.Details.DeferRefresh())
            {
                CurrentItem.Details.GroupDescriptions.Add(new System.Windows.Data.PropertyGroupDescription("Kind"));
                CurrentItem.Details.SortDescriptions.Add(new SortDescription("Kind", ListSortDirection.Ascending));
                CurrentItem.Details.SortDescriptions.Add(new SortDescription("SortNumber", ListSortDirection.Ascending));
            }
        }

        /// <summary>
        /// Opens the log of the selected row's events over the clicked column's period (columns 1 to 12; the whole range
        /// for the total and average columns, 13 and 14; column 0 is the criterion's name).
        /// </summary>
        public void ShowResult(int columnIndex)
        {
            if (CurrentItem == null || CurrentItem.Details.CurrentItem == null || columnIndex < 1)
            {
                return;
            }

            ShowLog(CurrentItem.Details.CurrentItem.Sheet, columnIndex);
        }

        /// <summary>
        /// Opens the log behind a chart's point: the coverings (chart 0), the farrowings (chart 1), the weanings with
        /// their losses (chart 2) or the weanings (chart 3), over the point's period.
        /// </summary>
        public void ShowResultGraphCommand(int chart, int intervalNumber)
        {
            if (CurrentItem == null)
            {
                return;
            }

            ActivityFollowUpSheet sheet = chart == 0 ? ActivityFollowUpSheet.LogBreedingCovering
                : chart == 1 ? ActivityFollowUpSheet.LogBreedingFarrowing
                : ActivityFollowUpSheet.LogBreedingWeaning;
            // The chart's points are numbered from 0, the grid's period columns from 1.
            ShowLog(sheet, intervalNumber + 1);
        }

        private void ShowLog(ActivityFollowUpSheet sheet, int intervalNumber)
        {
            // The intervals are padded to the grid's twelve period columns with empty ones (no start date).
            List<DateTimeInterval> intervals = CurrentItem.UpdatingEntity.Intervals
                .Where(item => item.StartDate != DateTime.MinValue).ToList();
            if (intervals.Count == 0 || (intervalNumber <= 12 && intervalNumber > intervals.Count))
            {
                return;
            }

            DateTime dateFrom;
            DateTime dateTo;
            if (intervalNumber <= 12)
            {
                dateFrom = intervals[intervalNumber - 1].StartDate;
                dateTo = intervals[intervalNumber - 1].EndDate;
            }
            else
            {
                dateFrom = intervals.Min(item => item.StartDate);
                dateTo = intervals.Max(item => item.EndDate);
            }

            var productionUnitIds = new List<Guid> { FilterModule.CurrentItem.ProductionUnitId };
            switch (sheet)
            {
                case ActivityFollowUpSheet.LogBreedingCovering:
                    if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ResultLogBreedingCovering").RightType != RightType.Hidden)
                    {
                        UIFormProxy<ResultLogBreedingCoveringFormProxy>.Instance.Show(new FilterLogBreedingCovering { ProductionUnitIds = productionUnitIds, DateFrom = dateFrom, DateTo = dateTo });
                    }
                    break;
                case ActivityFollowUpSheet.LogBreedingFarrowing:
                    if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ResultLogBreedingFarrowing").RightType != RightType.Hidden)
                    {
                        UIFormProxy<ResultLogBreedingFarrowingFormProxy>.Instance.Show(new FilterLogBreedingFarrowing { ProductionUnitIds = productionUnitIds, DateFrom = dateFrom, DateTo = dateTo });
                    }
                    break;
                case ActivityFollowUpSheet.LogBreedingWeaning:
                    if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ResultLogBreedingWeaning").RightType != RightType.Hidden)
                    {
                        UIFormProxy<ResultLogBreedingWeaningFormProxy>.Instance.Show(new FilterLogBreedingWeaning { ProductionUnitIds = productionUnitIds, DateFrom = dateFrom, DateTo = dateTo });
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
