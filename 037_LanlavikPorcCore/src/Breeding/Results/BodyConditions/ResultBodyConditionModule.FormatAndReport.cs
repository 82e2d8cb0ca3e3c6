/*
 * Part of the body-condition result module. It picks number formats for body-condition criteria,
 * rebuilds the class and evolution summaries when the selected body-condition kind changes, and
 * keeps commands and the reporting ribbon in step with selection and tab changes. When the kind
 * changes, the analysis summaries are filtered to that kind and formatted with the module's
 * remarks and preferences. They are then written to the current item without starting an edit.
 * Whether a report is possible depends on the active tab: tab 0 needs positive summary averages,
 * and other tabs need filtered details.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Contextual module for body conditions manage
    /// </summary>
    public partial class ResultBodyConditionModule : POItemModule<UIBodyConditionAnalysis, UIBodyConditionAnalysisView>
    {
        #region Methods

        /// <summary>
        /// Gets the display format of a body condition criterion
        /// </summary>
        private string GetBodyConditionFormat(BodyConditionCriterion bodyConditionCriterion)
        {
            // This default is kept when the criterion matches no case, or when the loaded
            // criterion or its AverageFormat is null.
            string format = "####0";
            var criterionDataProvider = InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description);
            ResultCriterion resultCriterion = null;
            // Several criteria share one stored result. C0 to C3 all read
            // BodyConditionClassWeightGain, and P2Breeding and P4Breeding both read
            // BodyConditionMinP3. For example, C2 returns the class weight gain's AverageFormat,
            // or "####0" if that is null.
            switch (bodyConditionCriterion)
            {
                case BodyConditionCriterion.Total:
                    resultCriterion = criterionDataProvider.LoadCriterion(Common.Results.Result.BodyConditionTotalAverageCull);
                    format = resultCriterion?.AverageFormat ?? format;
                    break;
                case BodyConditionCriterion.P2Replacement:
                    resultCriterion = criterionDataProvider.LoadCriterion(Common.Results.Result.BodyConditionMinP2NoCull);
                    format = resultCriterion?.AverageFormat ?? format;
                    break;
                case BodyConditionCriterion.P2Culled:
                    resultCriterion = criterionDataProvider.LoadCriterion(Common.Results.Result.BodyConditionMinP2Culled);
                    format = resultCriterion?.AverageFormat ?? format;
                    break;
                case BodyConditionCriterion.BackReplacement:
                    resultCriterion = criterionDataProvider.LoadCriterion(Common.Results.Result.BodyConditionBackFatThickNoCull);
                    format = resultCriterion?.AverageFormat ?? format;
                    break;
                case BodyConditionCriterion.BackCulled:
                    resultCriterion = criterionDataProvider.LoadCriterion(Common.Results.Result.BodyConditionBackFatThickCull);
                    format = resultCriterion?.AverageFormat ?? format;
                    break;
                case BodyConditionCriterion.P3Culled:
                    resultCriterion = criterionDataProvider.LoadCriterion(Common.Results.Result.BodyConditionMinP3Culled);
                    format = resultCriterion?.AverageFormat ?? format;
                    break;
                case BodyConditionCriterion.C0:
                case BodyConditionCriterion.C1:
                case BodyConditionCriterion.C2:
                case BodyConditionCriterion.C3:
                    resultCriterion = criterionDataProvider.LoadCriterion(Common.Results.Result.BodyConditionClassWeightGain);
                    format = resultCriterion?.AverageFormat ?? format;
                    break;
                case BodyConditionCriterion.P2Breeding:
                case BodyConditionCriterion.P4Breeding:
                    resultCriterion = criterionDataProvider.LoadCriterion(Common.Results.Result.BodyConditionMinP3);
                    format = resultCriterion?.AverageFormat ?? format;
                    break;
            }
            return format;
        }

        /// <summary>
        /// Détections des changements de BodyConditionKind
        /// </summary>
        private void SummaryBodyConditionKindProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UIBodyConditionAnalysis>, ResultBodyConditionModule, BodyConditionKind> e)
        {
            // With no current item there is nothing to write the summaries into, so the change is
            // ignored.
            if (CurrentItem == null) return;
            // Only class summary rows whose key kind equals the event's new value are kept before
            // formatting, so the view shows a single kind at a time.
            CurrentItem.SetValueWithoutEdit(UIBodyConditionAnalysisView.AnalysisClassesSummaryProperty,
                FmtAnalyseClassSummary(SummaryBodyConditionKind, PreferenceBodyConditionRemarks, Remarks,
                    BodyConditionAnalysis.ClassesSummary.Where(item => item.BodyConditionKey.BodyConditionKind == e.CurrentValue).ToList()));
            // Grouping by KindLabel and sorting by Kind are added only while the view has no group
            // descriptions. Repeated kind changes therefore don't stack duplicate group and sort
            // entries.
            if (CurrentItem.AnalysisClassesSummary.GroupDescriptions.IsNullOrEmpty())
            {
                // DeferRefresh holds back the view's refresh until both descriptions are in place,
                // so the view refreshes once instead of once per addition.
                using (CurrentItem.AnalysisClassesSummary.DeferRefresh())
                {
                    CurrentItem.AnalysisClassesSummary.GroupDescriptions.Add(new PropertyGroupDescription("KindLabel"));
                    CurrentItem.AnalysisClassesSummary.SortDescriptions.Add(new SortDescription("Kind", ListSortDirection.Ascending));
                }
            }
            // The refresh re-applies grouping and sorting to the newly assigned class summary.
            CurrentItem.AnalysisClassesSummary.Refresh();
            // The evolution summary is filtered on the same kind. It is formatted with the
            // module's Periods and Batches as well as the remarks.
            CurrentItem.SetValueWithoutEdit(UIBodyConditionAnalysisView.AnalysisEvolutionSummaryProperty,
                FmtAnalyseEvolutionSummary(SummaryBodyConditionKind, PreferenceBodyConditionRemarks, Remarks, Periods, Batches,
                    BodyConditionAnalysis.EvolutionSummary.Where(item => item.BodyConditionKey.BodyConditionKind == e.CurrentValue).ToList()));
            CurrentItem.AnalysisEvolutionSummary.Refresh();
        }

        private void IsSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BodyConditionDetail, EntityViewBase<BodyConditionDetail>, bool> e)
        {
            // The static event was subscribed in OnInitialized; a closed module releases it here.
            if (!IsAlive)
            {
                EntityViewBase<BodyConditionDetail>.IsSelectedProperty.Changed -= IsSelectedProperty_Changed;
                return;
            }

            // A selection change on any detail can change whether the cull and group-assign
            // commands may run, so both re-evaluate.
            SowsToCullCommand.Refresh();
            SowsGroupAssignToCommand.Refresh();
        }

        private void CurrentTabItemProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UIBodyConditionAnalysis>, ResultBodyConditionModule, int> e)
        {
            // The active tab decides what can be reported or exported, so the ribbon and export
            // command re-evaluate on every tab switch.
            RefreshReportingContextualRibbon();
        }

        private void RefreshReportingContextualRibbon()
        {
            // The Excel command refreshes even when no ReportManager is assigned.
            SaveToExcelCommand.Refresh();
            if (ReportManager == null) return;
            ReportManager.RefreshReportingContextualRibbon();
        }

        #region Report

        /// <summary>
        /// May be null. RefreshReportingContextualRibbon then skips the ribbon refresh.
        /// </summary>
        public ReportManager ReportManager { get; set; }

        /// <summary>
        /// Executes the report command can execute.
        /// </summary>
        /// <returns></returns>
        private bool OnReportCommandCanExecute()
        {
            // Tab 0 is reportable only while the filter is not being modified and both summaries
            // have a positive total. For example, class averages of 0 and 0 sum to 0, so the
            // result is false even when the evolution averages are positive.
            if (CurrentTabItem == 0)
                return !FilterModule.CurrentItem.IsModifying &&
                       CurrentItem != null && CurrentItem.AnalysisClassesSummary != null && (CurrentItem.AnalysisClassesSummary.Select(item => item.BodyConditionAverage)).Sum() > 0 &&
                       CurrentItem.AnalysisEvolutionSummary.Select(item => item.Average).Sum() > 0;
            // Every tab other than 0 depends on the details grid. At least one row must pass the
            // current filter, and the filter must not be in edit.
            return !FilterModule.CurrentItem.IsModifying && CurrentItem != null && CurrentItem.Details != null && CurrentItem.Details.FilteredCount > 0;
        }

        #endregion Report
        #endregion
    }
}
