using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
    /// <summary>
    /// Module of the gestation flow: the weeks of gestation of the filter's covering groups (periods or batches) as
    /// the service gives them, with their total, average and target rows (<see cref="GestationFlowRule"/>), the exits
    /// of each kind by week of gestation and the exits charts. A double click opens the sows behind a cell or a
    /// chart's point.
    /// </summary>
    public class ResultGestationFlowModule : POItemModule<UIGestationFlow, UIGestationFlowView>
    {
        /// <summary>
        /// Identifies the IsGrid property (the form shows the grids, not the charts).
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UIGestationFlow>>.ViewValueProperty<ResultGestationFlowModule, bool> IsGridProperty =
            new ViewBase<ItemOfEntity<UIGestationFlow>>.ViewValueProperty<ResultGestationFlowModule, bool>("IsGrid");

        /// <summary>
        /// The kinds of exit of the exits grid, in its rows' order (a week's counter each).
        /// </summary>
        private static readonly BatchExitKind[] ExitKinds =
        {
            BatchExitKind.CoveringOnCovering, BatchExitKind.Heat, BatchExitKind.EmptyUltrasonographie, BatchExitKind.Abortion,
            BatchExitKind.EmptyReformedFemale, BatchExitKind.ReformedOtherFemale, BatchExitKind.DeadFemale, BatchExitKind.EuthanizedFemale,
        };

        /// <summary>
        /// The weeks of gestation of the grids (columns GestationWeek1 to GestationWeek17).
        /// </summary>
        private const int WeekNumber = 17;

        /// <summary>
        /// Index of the gestation grid's first week column (after the group, coverings, target gap and gilts).
        /// </summary>
        private const int FirstWeekColumn = 4;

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
        public FilterGestationFlowModule FilterModule
        {
            get { return InstanceFor<FilterGestationFlowModule>(FilterGestationFlowModule.Description); }
        }

        /// <summary>
        /// Gets or sets the report manager of the form.
        /// </summary>
        public ReportManager ReportManager { get; set; }

        /// <summary>
        /// The default filter is the navigation's production unit, its covering groups set by the service for the
        /// unit's batch management.
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();

            ReportManager = InstanceFor<ReportManager>(ReportManager.Description);

            Guid? productionUnitId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId;
            if (productionUnitId.HasValue)
            {
                BusinessResult<FilterGestationFlow> defaultFilter = ServiceProviderHelper<IGestationFlowService>.Instance.InitFilter(UserContext.Current.Specification.Id,
                    UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(productionUnitId.Value), new FilterGestationFlow { ProductionUnitId = productionUnitId.Value });
                if (CheckBusinessResult(defaultFilter))
                {
                    FilterModule.SetDefaultFilter(defaultFilter.Value);
                }
            }

            FilterModule.Initialize(this);
            FilterModule.ApplyFilters += FilterModule_ApplyFilters;
            FilterModule.ClearFilters += FilterModule_ClearFilters;

            if (productionUnitId.HasValue)
            {
                LoadData(FilterModule.CurrentEntity);
            }
        }

        private void FilterModule_ApplyFilters(object sender, ApplyFiltersEventArgs<FilterGestationFlow> e)
        {
            LoadData(e.FilterEntity);
        }

        private void FilterModule_ClearFilters(object sender, ClearFiltersEventArgs<FilterGestationFlow> e)
        {
            LoadData(e.FilterEntity);
        }

        /// <summary>
        /// Loads the flow of the filter's covering groups and builds the rows and charts from it.
        /// </summary>
        private void LoadData(FilterGestationFlow filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            Wait.ShowWaitStatus();

            var flow = new UIGestationFlow
            {
                GestationFlowExits = new List<UIGestationFlowExit>(),
                GestationFlowExitGraphs = new List<UIGestationFlowExitGraph>(),
                BatchExitIds = new List<BatchExitKind>(),
                GestationFlowExitGroupGraphs = new List<UIGestationFlowExitGroupGraph>(),
                GestationFlowExitWeekGraphs = new List<UIGestationFlowExitWeekGraph>(),
                GestationFlowExitParityGraphs = new List<GestationFlowExitParityGraph>(),
            };

            BusinessResult<GestationFlow> result = ServiceProviderHelper<IGestationFlowService>.Instance.LoadGestationFlow(UserContext.Current.Specification.Id, filter, DateTime.Today);
            if (CheckBusinessResult(result) && result.Value != null)
            {
                GestationFlow gestationFlow = result.Value;
                flow.GestationFlow = gestationFlow;
                flow.Total = GestationFlowRule.CalculationGestationFlowSumResults(gestationFlow.Results);
                flow.Average = GestationFlowRule.CalculationGestationFlowAverageResults(gestationFlow.Results);
                flow.Target = GestationFlowRule.CalculationGestationFlowTargetResults(UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceTargetAlert(filter.ProductionUnitId));
                flow.GestationFlowExitParityGraphs = gestationFlow.GestationExitParities;

                int exitTotal = 0;
                foreach (BatchExitKind kind in ExitKinds)
                {
                    var exit = new UIGestationFlowExit { BatchExitKindId = kind };
                    for (int week = 1; week <= WeekNumber; week++)
                    {
                        typeof(UIGestationFlowExit).GetProperty("NumberWeek" + week.ToString(CultureInfo.InvariantCulture)).SetValue(exit, GetExitNumber(gestationFlow.Results, kind, week), null);
                    }
                    flow.GestationFlowExits.Add(exit);
                    exitTotal += GetExitNumber(gestationFlow.Results, kind, null).GetValueOrDefault();
                }
                foreach (BatchExitKind kind in ExitKinds)
                {
                    int exitNumber = GetExitNumber(gestationFlow.Results, kind, null).GetValueOrDefault();
                    flow.GestationFlowExitGraphs.Add(new UIGestationFlowExitGraph
                    {
                        Id = (int)kind,
                        BatchExitKindId = kind,
                        GestationExitLabel = EnumHelper.GetResourceString(kind),
                        ExitNumber = exitNumber,
                        ExitRateName = GetRateName(exitNumber, exitTotal),
                    });
                }
                ComputeGroupGraphs(flow);
            }

            CurrentEntity = flow;
            OnRefreshChart();
        }

        /// <summary>
        /// The exits of one kind over the groups, in one week of gestation (all weeks when null); null when none of
        /// the groups' weeks has the counter.
        /// </summary>
        private static int? GetExitNumber(IEnumerable<GestationFlowDetail> details, BatchExitKind kind, int? week)
        {
            int? total = null;
            foreach (GestationFlowDetailWeek detailWeek in details.SelectMany(item => item.GestationFlowWeeks).Where(item => !week.HasValue || item.WeekOrder == week.Value))
            {
                int? number = GetExitNumber(detailWeek, kind);
                if (number.HasValue)
                {
                    total = total.GetValueOrDefault() + number.Value;
                }
            }
            return total;
        }

        private static int? GetExitNumber(GestationFlowDetailWeek week, BatchExitKind kind)
        {
            switch (kind)
            {
                case BatchExitKind.CoveringOnCovering:
                    return week.CoveringOnCoveringNumber;
                case BatchExitKind.Heat:
                    return week.HeatNumber;
                case BatchExitKind.EmptyUltrasonographie:
                    return week.EmptyUltrasonographyNumber;
                case BatchExitKind.Abortion:
                    return week.AbortionNumber;
                case BatchExitKind.EmptyReformedFemale:
                    return week.EmptyReformedFemaleNumber;
                case BatchExitKind.ReformedOtherFemale:
                    return week.ReformedOtherFemaleNumber;
                case BatchExitKind.DeadFemale:
                    return week.DeadFemaleNumber;
                case BatchExitKind.EuthanizedFemale:
                    return week.EuthanizedFemaleNumber;
                default:
                    return null;
            }
        }

        private static string GetRateName(int number, int total)
        {
            return total == 0 ? null : ((decimal)number * 100 / total).ToString("0.0", CultureInfo.CurrentCulture) + " %";
        }

        /// <summary>
        /// The exits of each covering group, of the kinds chosen on the exits chart (all kinds when none is chosen),
        /// as a rate of the group's coverings.
        /// </summary>
        private static void ComputeGroupGraphs(UIGestationFlow flow)
        {
            flow.GestationFlowExitGroupGraphs = new List<UIGestationFlowExitGroupGraph>();
            if (flow.GestationFlow == null)
            {
                return;
            }
            IEnumerable<BatchExitKind> kinds = flow.BatchExitIds.Count > 0 ? (IEnumerable<BatchExitKind>)flow.BatchExitIds : ExitKinds;
            int displayIndex = 0;
            foreach (GestationFlowDetail detail in flow.GestationFlow.Results)
            {
                int? exitNumber = null;
                foreach (BatchExitKind kind in kinds)
                {
                    int? number = GetExitNumber(new[] { detail }, kind, null);
                    if (number.HasValue)
                    {
                        exitNumber = exitNumber.GetValueOrDefault() + number.Value;
                    }
                }
                flow.GestationFlowExitGroupGraphs.Add(new UIGestationFlowExitGroupGraph
                {
                    DisplayIndex = displayIndex++,
                    GroupId = detail.GroupId.GetValueOrDefault(),
                    GroupName = detail.GroupNameGraph ?? detail.GroupName,
                    ExitNumber = exitNumber,
                    ExitRateName = GetRateName(exitNumber.GetValueOrDefault(), detail.CoveringNumber),
                });
            }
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
        /// Adds the kind clicked on the exits chart to the kinds the groups' chart shows, or takes it out.
        /// </summary>
        public void BatchExitKindRefreshCommand(BatchExitKind batchExitKind)
        {
            UIGestationFlow flow = CurrentEntity;
            if (flow == null)
            {
                return;
            }
            if (!flow.BatchExitIds.Remove(batchExitKind))
            {
                flow.BatchExitIds.Add(batchExitKind);
            }
            ComputeGroupGraphs(flow);
            CurrentEntity = null;
            CurrentEntity = flow;
            OnRefreshChart();
        }

        /// <summary>
        /// Opens the pregnant sows of the selected group: those in the clicked week of gestation, or all of them.
        /// </summary>
        public void ShowResult(int columnIndex)
        {
            if (CurrentItem == null || CurrentItem.GestationFlow == null || CurrentItem.GestationFlow.Results.CurrentItem == null)
            {
                return;
            }
            GestationFlowDetail group = CurrentItem.GestationFlow.Results.CurrentItem.UpdatingEntity;
            int week = columnIndex - FirstWeekColumn + 1;
            ShowSows(group, week >= 1 && week <= WeekNumber ? week : (int?)null, null, true);
        }

        /// <summary>
        /// Opens the sows that left with the selected exits row's kind: in the clicked week of gestation, or in all.
        /// </summary>
        public void ShowResultExit(int columnIndex)
        {
            if (CurrentItem == null || CurrentItem.GestationFlowExits.CurrentItem == null || columnIndex < 1)
            {
                return;
            }
            BatchExitKind kind = CurrentItem.GestationFlowExits.CurrentItem.BatchExitKindId;
            ShowSows(null, columnIndex <= WeekNumber ? columnIndex : (int?)null, new List<BatchExitKind> { kind }, false);
        }

        /// <summary>
        /// Opens the sows behind a chart's point: the exits of a group (chart 1, the point's index) or of a week of
        /// gestation (chart 2, the week), of the kinds chosen on the exits chart.
        /// </summary>
        public void ShowResultGraphCommand(int chart, int value)
        {
            UIGestationFlow flow = CurrentEntity;
            if (flow == null || flow.GestationFlow == null)
            {
                return;
            }
            List<BatchExitKind> kinds = flow.BatchExitIds.Count > 0 ? flow.BatchExitIds.ToList() : ExitKinds.ToList();
            if (chart == 1)
            {
                if (value >= 0 && value < flow.GestationFlow.Results.Count)
                {
                    ShowSows(flow.GestationFlow.Results[value], null, kinds, false);
                }
            }
            else if (chart == 2)
            {
                ShowSows(null, value, kinds, false);
            }
        }

        /// <summary>
        /// Loads the sows of the flow's filter and opens those of the group (all groups when null) and week (all
        /// weeks when null): the pregnant ones, or those that left with one of the kinds.
        /// </summary>
        private void ShowSows(GestationFlowDetail group, int? week, List<BatchExitKind> kinds, bool pregnancySows)
        {
            FilterGestationFlow filter = CurrentEntity.GestationFlow.Filter ?? FilterModule.CurrentEntity;
            PaginatedBusinessResult<Guid?, List<GestationFlowSow>> result = ServiceProviderHelper<IGestationFlowService>.Instance.LoadGestationFlowSows(
                UserContext.Current.Specification.Id, filter, int.MaxValue, null, DateTime.Today);
            if (!CheckBusinessResult(result) || result.Value == null)
            {
                return;
            }

            List<GestationFlowSow> sows = result.Value
                .Where(sow => (group == null || sow.GroupId == group.GroupId.GetValueOrDefault()) && (!week.HasValue || sow.WeekOrder == week.Value))
                .ToList();
            PreferenceInputProductionUnit preference = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceInputProductionUnit(filter.ProductionUnitId);
            var gestationFlowSow = new UIGestationFlowSow
            {
                ProductionUnitId = filter.ProductionUnitId,
                IsInputAdditionalNo = UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IsInputAdditionalNo,
                IsInputBreed = preference.IsInputBreed,
                IsInputSowGroup = preference.IsInputSowGroup,
                CoveringStartDate = group == null ? null : group.CoveringStartDate,
                CoveringEndDate = group == null ? null : group.CoveringEndDate,
                BatchName = group == null || !group.BatchId.HasValue ? null : group.GroupName,
                WeekOrder = week,
                BatchExitKinds = kinds ?? new List<BatchExitKind>(),
                ShowPregnancySows = pregnancySows,
                PregnancySows = pregnancySows ? sows.Where(sow => sow.BatchExitKind == null).ToList() : new List<GestationFlowSow>(),
                GestationExitSows = pregnancySows ? new List<GestationFlowSow>() : sows.Where(sow => sow.BatchExitKind.HasValue && kinds.Contains(sow.BatchExitKind.Value)).ToList(),
            };
            UIFormProxy<ResultGestationFlowSowFormProxy>.Instance.Show(gestationFlowSow);
        }
    }
}
