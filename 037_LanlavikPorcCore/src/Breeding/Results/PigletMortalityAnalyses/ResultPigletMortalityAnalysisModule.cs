using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
    /// <summary>
    /// Module of the piglet mortality analysis: the analysis of the filter's deaths by cause as the service computes
    /// it and the log of the deaths, with the totals of <see cref="PigletMortalityAnalysisRule"/>; the change, age and
    /// parity charts show the causes chosen on the causes' pie (all causes when none is chosen).
    /// </summary>
    public class ResultPigletMortalityAnalysisModule : POItemModule<UIPigletMortalityAnalysis, UIPigletMortalityAnalysisView>
    {
        /// <summary>
        /// Identifies the IsGrid property (the form shows the grids, not the charts).
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UIPigletMortalityAnalysis>>.ViewValueProperty<ResultPigletMortalityAnalysisModule, bool> IsGridProperty =
            new ViewBase<ItemOfEntity<UIPigletMortalityAnalysis>>.ViewValueProperty<ResultPigletMortalityAnalysisModule, bool>("IsGrid");

        /// <summary>
        /// Raised when the charts' data have changed.
        /// </summary>
        public event EventHandler RefreshChart;

        /// <summary>
        /// Gets or sets a value indicating whether the form shows the grids (true) or the charts.
        /// </summary>
        public bool IsGrid { get { return GetValue(IsGridProperty); } set { SetValue(IsGridProperty, value); } }

        /// <summary>
        /// Gets the filter's module.
        /// </summary>
        public FilterPigletMortalityAnalysisModule FilterModule
        {
            get { return InstanceFor<FilterPigletMortalityAnalysisModule>(FilterPigletMortalityAnalysisModule.Description); }
        }

        /// <summary>
        /// Gets or sets the report manager of the form.
        /// </summary>
        public ReportManager ReportManager { get; set; }

        /// <summary>
        /// The default filter is the navigation's production unit over the last year; the analysis is loaded once the
        /// filter is complete (its event and increment chosen).
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();

            ReportManager = InstanceFor<ReportManager>(ReportManager.Description);

            Guid? productionUnitId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId;
            var defaultFilter = new FilterPigletMortalityAnalysis
            {
                ProductionUnitId = productionUnitId.GetValueOrDefault(),
                IsPeriodSelected = true,
                FirstDate = DateTime.Today.AddYears(-1),
                LastDate = DateTime.Today,
            };
            FilterModule.SetDefaultFilter(defaultFilter);

            FilterModule.Initialize(this);
            FilterModule.ApplyFilters += FilterModule_ApplyFilters;
            FilterModule.ClearFilters += FilterModule_ClearFilters;

            if (productionUnitId.HasValue && PigletMortalityAnalysisRule.CheckFilterPigletMortalityAnalysis(FilterModule.CurrentEntity).IsSuccess)
            {
                LoadData(FilterModule.CurrentEntity);
            }
        }

        private void FilterModule_ApplyFilters(object sender, ApplyFiltersEventArgs<FilterPigletMortalityAnalysis> e)
        {
            if (FilterModule.CheckBusinessResult(PigletMortalityAnalysisRule.CheckFilterPigletMortalityAnalysis(e.FilterEntity)))
            {
                LoadData(e.FilterEntity);
            }
        }

        private void FilterModule_ClearFilters(object sender, ClearFiltersEventArgs<FilterPigletMortalityAnalysis> e)
        {
            CurrentEntity = new UIPigletMortalityAnalysis();
        }

        /// <summary>
        /// Loads the analysis and the deaths of the filter, then the totals and the charts of the chosen causes.
        /// </summary>
        private void LoadData(FilterPigletMortalityAnalysis filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            Wait.ShowWaitStatus();

            NavigationContext navigationContext = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            Guid farmGroupId = navigationContext.FarmGroupId.GetValueOrDefault();
            Guid farmId = navigationContext.FarmId.GetValueOrDefault();
            var analysis = new UIPigletMortalityAnalysis
            {
                PigletMortalityAnalysisAnimals = new List<PigletMortalityAnalysisAnimal>(),
                PigletMortalityIds = new List<Guid>(),
            };

            BusinessResult<PigletMortalityAnalysis> result = ServiceProviderHelper<IPigletMortalityAnalysisService>.Instance.LoadPigletMortalityAnalyses(
                UserContext.Current.Specification.Id, farmGroupId, farmId, filter);
            if (CheckBusinessResult(result) && result.Value != null)
            {
                analysis.PigletMortalityAnalysis = result.Value;

                // The log is read in one page: the service splits pages only past nbMax deaths.
                PaginatedBusinessResult<Guid?, List<PigletMortalityAnalysisAnimal>> animals = ServiceProviderHelper<IPigletMortalityAnalysisService>.Instance.LoadPigletMortalityAnalysisAnimals(
                    farmGroupId, farmId, filter, null, int.MaxValue);
                if (CheckBusinessResult(animals) && animals.Value != null)
                {
                    analysis.PigletMortalityAnalysisAnimals = animals.Value;
                }
                FilterCharts(analysis);
            }

            ShowAnalysis(analysis);
        }

        /// <summary>
        /// Shows the analysis with the totals of its results and of its deaths, and redraws the charts.
        /// </summary>
        private void ShowAnalysis(UIPigletMortalityAnalysis analysis)
        {
            CurrentEntity = null;
            CurrentEntity = analysis;
            if (analysis.PigletMortalityAnalysis != null)
            {
                int? animalNumber;
                decimal? animalAgeAverage;
                decimal? animalWeightAverage;
                PigletMortalityAnalysisRule.ComputePigletMortalityAnalysisAnimals(analysis.PigletMortalityAnalysisAnimals, out animalNumber, out animalAgeAverage, out animalWeightAverage);
                CurrentItem.AnimalNumber = animalNumber;
                CurrentItem.AnimalAgeAverage = animalAgeAverage;
                CurrentItem.AnimalWeightAverage = animalWeightAverage;
                CurrentItem.DataTotal = PigletMortalityAnalysisRule.ComputeDataTotalRate(PigletMortalityAnalysisRule.ComputeDataTotal(analysis.PigletMortalityAnalysis.PigletMortalityAnalysisResults));
            }
            OnRefreshChart();
        }

        /// <summary>
        /// The change, age and parity charts of the chosen causes; the change's reference line is the production
        /// unit's career mortality target on live born.
        /// </summary>
        private void FilterCharts(UIPigletMortalityAnalysis analysis)
        {
            PigletMortalityAnalysis loaded = analysis.PigletMortalityAnalysis;
            List<Guid> ids = analysis.PigletMortalityIds;
            PreferenceTargetAlert target = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceTargetAlert(loaded.Filter.ProductionUnitId);
            analysis.PigletMortalityChange = PigletMortalityAnalysisRule.FilterPigletMortalityChange(ids, loaded.PigletMortalityChange, loaded.PigletMortalityChangeLiveborn);
            analysis.PigletMortalityChangePreference = PigletMortalityAnalysisRule.FilterPigletMortalityChangePreference(ids, loaded.PigletMortalityAnalysisResults.Count,
                analysis.PigletMortalityChange, target == null ? null : target.CareerMortalityRateOnLivebornTarget);
            analysis.PigletMortalityAgeDistribution = PigletMortalityAnalysisRule.FilterPigletMortalityGoupDistribution(ids, loaded.PigletMortalityAgeDistribution);
            analysis.PigletMortalityParityDistribution = PigletMortalityAnalysisRule.FilterPigletMortalityGoupDistribution(ids, loaded.PigletMortalityParityDistribution);
        }

        private void OnRefreshChart()
        {
            EventHandler handler = RefreshChart;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Adds the cause clicked on the causes' pie to the chosen causes, or takes it out, and shows the charts of
        /// the chosen causes.
        /// </summary>
        public void PieDataSeriesMouseLeftButtonUp(PigletMortalityAnalysisDetailView detail)
        {
            UIPigletMortalityAnalysis analysis = CurrentEntity;
            if (detail == null || !detail.PigletMortalityId.HasValue || analysis == null || analysis.PigletMortalityAnalysis == null)
            {
                return;
            }
            List<Guid> ids = CurrentItem.PigletMortalityIds.ToList();
            if (!ids.Remove(detail.PigletMortalityId.Value))
            {
                ids.Add(detail.PigletMortalityId.Value);
            }
            analysis.PigletMortalityIds = ids;
            FilterCharts(analysis);
            ShowAnalysis(analysis);
        }
    }
}
