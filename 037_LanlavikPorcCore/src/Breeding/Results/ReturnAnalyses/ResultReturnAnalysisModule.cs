namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysis;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Common.Reports;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;

    /// <summary>
    /// Module of the return analysis: the criteria of the filter's coverings as the service computes them with the
    /// farm group's class preferences, the four charts <see cref="ReturnAnalysisRule"/> draws from them, and the
    /// detail of the coverings.
    /// </summary>
    public class ResultReturnAnalysisModule : POLogItemModule<UIReturnAnalysis, UIReturnAnalysisView, FilterReturnAnalysis, FilterReturnAnalysisView, FilterReturnAnalysisModule>
    {
        /// <summary>
        /// Identifies the IsGrid property (the form shows the grids, not the charts).
        /// </summary>
        public static readonly ViewValueProperty<ResultReturnAnalysisModule, bool> IsGridProperty =
            new ViewValueProperty<ResultReturnAnalysisModule, bool>("IsGrid");

        /// <summary>
        /// Raised when the charts' data have been loaded again.
        /// </summary>
        public event EventHandler RefreshChart;

        /// <summary>
        /// Gets or sets a value indicating whether the form shows the grids (true) or the charts.
        /// </summary>
        public bool IsGrid { get { return GetValue(IsGridProperty); } set { SetValue(IsGridProperty, value); } }

        /// <summary>
        /// Gets the filter's module.
        /// </summary>
        public override FilterReturnAnalysisModule FilterModule
        {
            get { return InstanceFor<FilterReturnAnalysisModule>(FilterReturnAnalysisModule.Description); }
        }

        /// <summary>
        /// The default filter is the navigation's production unit; the service gives it its default dates.
        /// </summary>
        public override void OnInitialized()
        {
            var defaultFilter = new FilterReturnAnalysis();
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
        protected override void OnApplyFilters(FilterReturnAnalysis filterEntity)
        {
            if (FilterModule.CheckBusinessResult(ReturnAnalysisRule.CheckFilter(filterEntity)))
            {
                LoadData(filterEntity);
            }
        }

        /// <summary>
        /// Loads the criteria and the detail of the filter's coverings and draws the charts from the criteria.
        /// </summary>
        private void LoadData(FilterReturnAnalysis filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            Wait.ShowWaitStatus();

            NavigationContext navigationContext = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            Guid farmGroupId = navigationContext.FarmGroupId.GetValueOrDefault();
            Guid farmId = navigationContext.FarmId.GetValueOrDefault();
            var analysis = new UIReturnAnalysis
            {
                CoveringAnalysisResults = new List<CoveringAnalysisResult>(),
                CoveringAnalysisDetails = new List<CoveringAnalysisDetail>(),
                ChartReturnByInterval = new List<ReturnAnalysisGraph>(),
                ChartReturnByWeaningFirstCoveringInterval = new List<ReturnAnalysisGraph>(),
                ChartReturnByParityInterval = new List<ReturnAnalysisGraph>(),
                ChartWeaningFirstCoveringIntervalByParityInterval = new List<ReturnAnalysisGraph>(),
            };

            BusinessResult<ReturnAnalysisLoaded> result = ServiceProviderHelper<IReturnAnalysisService>.Instance.LoadCoveringAnalysisResult(
                UserContext.Current.Specification.Id, farmGroupId, farmId, filter, DateTime.Today);
            if (CheckBusinessResult(result) && result.Value != null)
            {
                ReturnAnalysisLoaded loaded = result.Value;
                PreferenceReturnAnalysis parity = loaded.PreferenceParity;
                PreferenceReturnAnalysis coveringOnCovering = loaded.PreferenceIntervalCoveringOnCovering;
                PreferenceReturnAnalysis weaningFirstCovering = loaded.PreferenceIntervalWeaningFirstCovering;
                analysis.PreferenceParity = parity;
                analysis.PreferenceIntervalCoveringOnCovering = coveringOnCovering;
                analysis.PreferenceIntervalWeaningFirstCovering = weaningFirstCovering;
                analysis.CoveringAnalysisResults = loaded.CoveringAnalysisResults;

                analysis.ChartReturnByInterval = ReturnAnalysisRule.CalculationChartReturnByInterval(loaded.CoveringAnalysisResults,
                    coveringOnCovering.MaxGroup1, coveringOnCovering.MaxGroup2, coveringOnCovering.MaxGroup3, coveringOnCovering.MaxGroup4);
                analysis.ChartReturnByWeaningFirstCoveringInterval = ReturnAnalysisRule.CalculationChartReturnByWeaningFirstCoveringInterval(loaded.CoveringAnalysisResults,
                    weaningFirstCovering.MaxGroup1, weaningFirstCovering.MaxGroup2, weaningFirstCovering.MaxGroup3, weaningFirstCovering.MaxGroup4, weaningFirstCovering.MaxGroup5,
                    weaningFirstCovering.MaxGroup6, weaningFirstCovering.MaxGroup7, weaningFirstCovering.MaxGroup8, weaningFirstCovering.MaxGroup9);
                analysis.ChartReturnByParityInterval = ReturnAnalysisRule.CalculationChartReturnByParityInterval(loaded.Filter.PeriodKind, loaded.CoveringAnalysisResults,
                    parity.MaxGroup1, parity.MaxGroup2.GetValueOrDefault(), parity.MaxGroup3.GetValueOrDefault(), parity.MaxGroup4.GetValueOrDefault(), parity.MaxGroup5.GetValueOrDefault());
                analysis.ChartWeaningFirstCoveringIntervalByParityInterval = ReturnAnalysisRule.CalculationChartWeaningFirstCoveringIntervalByParityInterval(loaded.CoveringAnalysisResults,
                    parity.MaxGroup1, parity.MaxGroup2.GetValueOrDefault(), parity.MaxGroup3.GetValueOrDefault(), parity.MaxGroup4.GetValueOrDefault(), parity.MaxGroup5.GetValueOrDefault());

                // The detail is read in one page: the service splits pages only past nbRecord coverings.
                PaginatedBusinessResult<Guid?, ReturnAnalysisLoaded> detail = ServiceProviderHelper<IReturnAnalysisService>.Instance.LoadCoveringAnalysisDetail(
                    UserContext.Current.Specification.Id, farmId, loaded.Filter, null, int.MaxValue, DateTime.Today);
                if (CheckBusinessResult(detail) && detail.Value != null)
                {
                    analysis.CoveringAnalysisDetails = detail.Value.CoveringAnalysisDetails;
                }
            }

            CurrentEntity = analysis;

            EventHandler handler = RefreshChart;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
