using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    /// <summary>
    /// Module of the sow fertility analysis: the counters of the filter's periods (or batches) as the service gives
    /// them, turned into the grid of criteria and the four charts by <see cref="FertilityAnalysisRule"/>, and the
    /// detail of the coverings.
    /// </summary>
    public class ResultSowFertilityAnalysisModule : POLogItemModule<UISowFertilityAnalysis, UISowFertilityAnalysisView, FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, FilterSowFertilityAnalysisModule>
    {
        /// <summary>
        /// Identifies the IsGrid property (the form shows the grid, not the charts).
        /// </summary>
        public static readonly ViewValueProperty<ResultSowFertilityAnalysisModule, bool> IsGridProperty =
            new ViewValueProperty<ResultSowFertilityAnalysisModule, bool>("IsGrid");

        /// <summary>
        /// Raised when the charts' data have been computed again.
        /// </summary>
        public event EventHandler RefreshChart;

        /// <summary>
        /// Gets or sets a value indicating whether the form shows the grid (true) or the charts.
        /// </summary>
        public bool IsGrid { get { return GetValue(IsGridProperty); } set { SetValue(IsGridProperty, value); } }

        /// <summary>
        /// Gets the filter's module.
        /// </summary>
        public override FilterSowFertilityAnalysisModule FilterModule
        {
            get { return InstanceFor<FilterSowFertilityAnalysisModule>(FilterSowFertilityAnalysisModule.Description); }
        }

        /// <summary>
        /// The default filter is the navigation's production unit over the grid's twelve period columns, by month; the
        /// service ends them at the last activity entered.
        /// </summary>
        public override void OnInitialized()
        {
            var defaultFilter = new FilterSowFertilityAnalysis
            {
                IsPeriodSelected = true,
                PeriodNumber = 12,
                PeriodDuration = FertilityAnalysisPeriodDuration.Months,
            };
            Guid? productionUnitId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId;
            if (productionUnitId.HasValue)
            {
                defaultFilter.ProductionUnitIds.Add(productionUnitId.Value);
            }
            FilterModule.SetDefaultFilter(defaultFilter);

            base.OnInitialized();
        }

        /// <summary>
        /// Loads the default filter's analysis when the navigation gives a production unit.
        /// </summary>
        protected override void Load()
        {
            if (FilterModule.CurrentEntity != null && FilterModule.CurrentEntity.ProductionUnitIds.Count > 0)
            {
                LoadData(FilterModule.CurrentEntity);
            }
        }

        /// <inheritdoc />
        protected override void OnApplyFilters(FilterSowFertilityAnalysis filterEntity)
        {
            if (FilterModule.CheckBusinessResult(FertilityAnalysisRule.CheckSowFilter(filterEntity)))
            {
                LoadData(filterEntity);
            }
        }

        /// <summary>
        /// Loads the synthesis and the coverings of the filter and builds the grid from them: one column per period
        /// (the service's real counters), the total and average from its synthesis counters.
        /// </summary>
        private void LoadData(FilterSowFertilityAnalysis filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            Wait.ShowWaitStatus();

            Guid farmId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.GetValueOrDefault();
            var analysis = new UISowFertilityAnalysis
            {
                Filter = filter,
                Intervals = new List<DateTimeInterval>(),
                Batches = new List<Batch>(),
                Details = new List<FertilityAnalysisDetail>(),
                Coverings = new List<FertilityAnalysisCovering>(),
                FertilityRateEvolutionChart = new List<FertilityAnalysisChart>(),
                NotFertilizingCoveringNextEventChart = new List<FertilityAnalysisChart>(),
                CoveringNumberEvolutionChart = new List<FertilityAnalysisChart>(),
                CoveringPerformancesChart = new List<FertilityAnalysisChart>(),
            };

            BusinessResult<SowFertilityAnalysisLoaded> result = ServiceProviderHelper<IFertilityAnalysisService>.Instance.LoadSowFertilityAnalysis(
                UserContext.Current.Specification.Id, farmId, filter, DateTime.Today);
            if (CheckBusinessResult(result) && result.Value != null)
            {
                FilterSowFertilityAnalysis loadedFilter = result.Value.Filter ?? filter;
                List<FertilityAnalysisSemiElaboratedCriterion> criteria = result.Value.FertilityAnalysisSemiElaboratedCriteria;
                List<FertilityAnalysisElaboratedCriterion> periods = FertilityAnalysisRule.CalculationFertilityAnalysisCriteria(
                    criteria.Where(item => item.CriteriaCountersKind == FertilityAnalysisCriteriaCountersKind.Reel).OrderBy(item => item.CoveringStartDate).ToList());
                FertilityAnalysisElaboratedCriterion total = FertilityAnalysisRule.CalculationFertilityAnalysisCriteria(
                    criteria.Where(item => item.CriteriaCountersKind == FertilityAnalysisCriteriaCountersKind.Synthese).ToList()).FirstOrDefault()
                    ?? new FertilityAnalysisElaboratedCriterion();
                Guid productionUnitId = loadedFilter.ProductionUnitIds.FirstOrDefault();
                PreferenceInputProductionUnit preference = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceInputProductionUnit(productionUnitId);

                analysis.Filter = loadedFilter;
                if (loadedFilter.IsPeriodSelected && loadedFilter.PeriodEndDate.HasValue)
                {
                    analysis.Intervals = FertilityAnalysisRule.CreateDateTimeIntervals(loadedFilter.PeriodEndDate.Value, loadedFilter.PeriodNumber.GetValueOrDefault(),
                        loadedFilter.PeriodDuration.GetValueOrDefault(), loadedFilter.CustomizedPeriodDuration);
                }
                analysis.Details = FertilityAnalysisRule.CreateFertilityAnalysisGrid(periods, total, preference);

                PaginatedBusinessResult<Guid?, SowFertilityAnalysisLoaded> coverings = ServiceProviderHelper<IFertilityAnalysisService>.Instance.LoadSowFertilityAnalysisCoverings(
                    UserContext.Current.Specification.Id, farmId, loadedFilter, DateTime.Today, int.MaxValue, null);
                if (CheckBusinessResult(coverings) && coverings.Value != null)
                {
                    analysis.Coverings = coverings.Value.Coverings;
                }
            }

            CurrentEntity = analysis;
            if (!IsGrid)
            {
                ComputeGraphDatas();
            }
        }

        /// <summary>
        /// Computes the four charts from the grid's rows and the lowest value of each chart's axis, then asks the
        /// form to redraw them.
        /// </summary>
        public void ComputeGraphDatas()
        {
            UISowFertilityAnalysis analysis = CurrentEntity;
            if (analysis == null || analysis.Details == null)
            {
                return;
            }

            FilterSowFertilityAnalysis filter = analysis.Filter;
            FertilityAnalysisRule.ComputeChartDatas(analysis.Details, filter.IsPeriodSelected, analysis.Batches, filter.PeriodDuration.GetValueOrDefault(), analysis.Intervals,
                ClientContext.Current.InstalledLicence.Country, analysis.FertilityRateEvolutionChart, analysis.NotFertilizingCoveringNextEventChart,
                analysis.CoveringNumberEvolutionChart, analysis.CoveringPerformancesChart);

            // The views of the charts' lists are rebuilt from the refilled lists.
            CurrentEntity = null;
            CurrentEntity = analysis;
            CurrentItem.FertilityRateEvolutionChartYAxisMin = FertilityAnalysisRule.GetRoundToLowerTenAxisMin(analysis.FertilityRateEvolutionChart);
            CurrentItem.NotFertilizingCoveringNextEventChartYAxisMin = FertilityAnalysisRule.GetRoundToLowerTenAxisMin(analysis.NotFertilizingCoveringNextEventChart);
            CurrentItem.CoveringNumberEvolutionChartYAxisMin = FertilityAnalysisRule.GetRoundToLowerTenAxisMin(analysis.CoveringNumberEvolutionChart);
            CurrentItem.CoveringPerformancesChartYAxisMin = FertilityAnalysisRule.GetRoundToLowerTenAxisMin(analysis.CoveringPerformancesChart);

            EventHandler handler = RefreshChart;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
