namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.Reports;
    using Lanlavik.Porc.Core.Breeding.SowsGroups;
    using Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition;
    using Lanlavik.Porc.Core.Common.Reports;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Rights;
    using Lanlavik.Porc.Core.Common.Modules;

    /// <summary>
    /// The module's members that its other parts, its form and its views read: the preferences loaded with the
    /// analysis, the view values of part 11, its commands and the detail loader's state.
    /// </summary>
    public partial class ResultBodyConditionModule : POItemModule<UIBodyConditionAnalysis, UIBodyConditionAnalysisView>
    {
        #region Detail loader

        /// <summary>
        /// Filter waiting for the running detail load to finish (see LoadDetailsAsync).
        /// </summary>
        private BodyConditionFilter _nextFilter;

        /// <summary>
        /// Worker loading the details of the current filter; null when no load runs.
        /// </summary>
        private BackgroundWorker _detailBackgroundWorker;

        #endregion

        #region Preferences

        /// <summary>
        /// Gets or sets the body condition remarks of the preference (kind and event of each column).
        /// </summary>
        public List<PreferenceBodyConditionRemark> PreferenceBodyConditionRemarks { get; set; }

        /// <summary>
        /// Gets or sets the back fat thickness classes.
        /// </summary>
        public PreferenceBodyConditionClass PreferenceBackfatThickness { get; set; }

        /// <summary>
        /// Gets or sets the muscle thickness classes.
        /// </summary>
        public PreferenceBodyConditionClass PreferenceMuscleThickness { get; set; }

        /// <summary>
        /// Gets or sets the weight classes.
        /// </summary>
        public PreferenceBodyConditionClass PreferenceWeight { get; set; }

        /// <summary>
        /// Gets or sets the note classes.
        /// </summary>
        public PreferenceBodyConditionClass PreferenceNote { get; set; }

        /// <summary>
        /// Gets the navigation context of the user.
        /// </summary>
        private NavigationContext CurrentNavigationContext
        {
            get { return InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext; }
        }

        /// <summary>
        /// Gets or sets the breeding preferences context.
        /// </summary>
        public BreedingPreferenceContext BreedingPreferenceContext
        {
            get { return GetValue(_breedingPreferenceContextProperty); }
            set { SetValue(_breedingPreferenceContextProperty, value); }
        }

        private void _breedingPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UIBodyConditionAnalysis>, ResultBodyConditionModule, BreedingPreferenceContext> e)
        {
            BreedingPreferenceContextChanged = !BreedingPreferenceContextChanged;
        }

        private void BreedingPreferenceContextChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UIBodyConditionAnalysis>, ResultBodyConditionModule, bool> e)
        {
            // The preferences read by the analysis may have changed: the analysis is loaded again.
            ApplyFilters(FilterModule.CurrentEntity);
        }

        #endregion

        #region View values

        /// <summary>
        /// Flipped each time the breeding preferences context changes.
        /// </summary>
        public bool BreedingPreferenceContextChanged
        {
            get { return GetValue(BreedingPreferenceContextChangedProperty); }
            set { SetValue(BreedingPreferenceContextChangedProperty, value); }
        }

        /// <summary>
        /// Gets or sets the selected tab: 0 the analysis, 1 the details.
        /// </summary>
        public int CurrentTabItem
        {
            get { return GetValue(CurrentTabItemProperty); }
            set { SetValue(CurrentTabItemProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the form shows its grids (else its charts).
        /// </summary>
        public bool IsGrid
        {
            get { return GetValue(IsGridProperty); }
            set { SetValue(IsGridProperty, value); }
        }

        /// <summary>
        /// Flipped each time a detail load completes.
        /// </summary>
        public bool IsDetailsCompleted
        {
            get { return GetValue(IsDetailsCompletedProperty); }
            set { SetValue(IsDetailsCompletedProperty, value); }
        }

        /// <summary>
        /// Gets or sets the chart shown.
        /// </summary>
        public string Chart
        {
            get { return GetValue(ChartProperty); }
            set { SetValue(ChartProperty, value); }
        }

        /// <summary>
        /// Raised when the charts must lay out their axes again for new data.
        /// </summary>
        public event EventHandler RefreshChart;

        private void OnRefreshChart()
        {
            EventHandler handler = RefreshChart;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Grid double clicks

        /// <summary>
        /// Opens the details of a cell of the class summary grid: column 0 is the criterion, then a number and a
        /// percentage column for each class.
        /// </summary>
        internal void ShowBodyConditionAnalysisClassResult(int displayIndex, BodyConditionKey bodyConditionKey)
        {
            if (displayIndex > 0 && displayIndex <= 20)
            {
                string id = ((displayIndex + 1) / 2).ToString("00", CultureInfo.InvariantCulture);
                ShowResultBodyConditionDetailCommand(bodyConditionKey.BodyConditionCriterion.HasValue ? 11 : 10, bodyConditionKey, id);
            }
        }

        /// <summary>
        /// Opens the details of a cell of the evolution grid: column 0 is the criterion, then one column for each
        /// month (or batch) of the analysis.
        /// </summary>
        internal void ShowBodyConditionAnalysisEvolutionResult(int displayIndex, BodyConditionKey bodyConditionKey)
        {
            string id = null;
            if (Periods.IsNotNullOrEmpty() && displayIndex > 0 && displayIndex <= Periods.Count)
            {
                id = Periods[displayIndex - 1].StartDate.ToString("yyMM", CultureInfo.InvariantCulture);
            }
            else if (Batches.IsNotNullOrEmpty() && displayIndex > 0 && displayIndex <= Batches.Count)
            {
                id = Batches[displayIndex - 1].EventDate.ToString("yyMMdd", CultureInfo.InvariantCulture);
            }

            if (id != null)
            {
                ShowResultBodyConditionDetailCommand(12, bodyConditionKey, id);
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Gets the command opening the body condition class preferences.
        /// </summary>
        public ViewCommand ClassPreferencesCommand
        {
            get { return GetValue(ClassPreferencesCommandProperty); }
        }

        private static void ClassPreferencesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultBodyConditionModule> e)
        {
            if (UIFormProxy<InputPreferenceBodyConditionClassFormProxy>.Instance.ShowDialog(false) == DialogResult.OK)
            {
                e.EntityView.ApplyFilters(e.EntityView.FilterModule.CurrentEntity);
            }
        }

        /// <summary>
        /// Gets the command marking the selected sows to cull.
        /// </summary>
        public ViewCommand SowsToCullCommand
        {
            get { return GetValue(SowsToCullCommandProperty); }
        }

        private static void SowsToCullCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ResultBodyConditionModule> e)
        {
            e.CanExecute = e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.Details != null && e.EntityView.CurrentItem.Details.SelectedItems.Any();
        }

        private static void SowsToCullCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultBodyConditionModule> e)
        {
            List<Guid> sowIds = e.EntityView.SelectedSowIds();
            if (sowIds.Any() && DialogBox.Confirm(ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.SowsToCullConfirmMessage", sowIds.Count)) == MessageBoxResult.OK)
            {
                BusinessResult result = ServiceProviderHelper<IBreederService>.Instance.SetToCull(sowIds, true);
                e.EntityView.CheckBusinessResult(result);
                if (result.IsSuccess)
                {
                    e.EntityView.ApplyFilters(e.EntityView.FilterModule.CurrentEntity);
                }
            }
        }

        /// <summary>
        /// Gets the command assigning the selected sows to a sows group.
        /// </summary>
        public ViewCommand SowsGroupAssignToCommand
        {
            get { return GetValue(SowsGroupAssignToCommandProperty); }
        }

        private static void SowsGroupAssignToCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ResultBodyConditionModule> e)
        {
            e.CanExecute = e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.Details != null && e.EntityView.CurrentItem.Details.SelectedItems.Any();
        }

        private static void SowsGroupAssignToCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultBodyConditionModule> e)
        {
            List<Guid> sowIds = e.EntityView.SelectedSowIds();
            if (sowIds.Any())
            {
                SowsGroupSowParameter parameter = new SowsGroupSowParameter
                {
                    Context = e.EntityView,
                    SowIds = sowIds,
                    ProductionUnitId = e.EntityView.CurrentItem.Details.SelectedItems[0].ProductionUnitId
                };
                if (UIFormProxy<InputSowsGroupAssignToFormProxy>.Instance.ShowDialog(false, parameter) == DialogResult.OK)
                {
                    e.EntityView.ApplyFilters(e.EntityView.FilterModule.CurrentEntity);
                }
            }
        }

        /// <summary>
        /// Gets the command showing the life history sow card of the selected sows.
        /// </summary>
        public ViewCommand ShowSowCareerSheetPreviewCommand
        {
            get { return GetValue(ShowSowCareerSheetPreviewCommandProperty); }
        }

        private static void ShowSowCareerSheetPreviewCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ResultBodyConditionModule> e)
        {
            e.CanExecute = FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == RightType.Action
                && e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.Details != null && e.EntityView.CurrentItem.Details.SelectedItems.Any();
        }

        private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultBodyConditionModule> e)
        {
            List<Guid> sowIds = e.EntityView.SelectedSowIds();
            if (sowIds.Any())
            {
                e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.LifeHistorySowCard, sowIds, null, true, false, null));
            }
        }

        /// <summary>
        /// Gets the command pasting the grids of the form in Excel.
        /// </summary>
        public ViewCommand SaveToExcelCommand
        {
            get { return GetValue(SaveToExcelCommandProperty); }
        }

        private static void SaveToExcelCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ResultBodyConditionModule> e)
        {
            e.CanExecute = e.EntityView.IsGrid && e.EntityView.CurrentItem != null;
        }

        private static void SaveToExcelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultBodyConditionModule> e)
        {
            UIFormProxy<ResultBodyConditionFormProxy>.Instance.SaveToExcelExecute();
        }

        /// <summary>
        /// Gets the breeders of the selected detail rows, once each.
        /// </summary>
        private List<Guid> SelectedSowIds()
        {
            if (CurrentItem == null || CurrentItem.Details == null)
            {
                return new List<Guid>();
            }

            return CurrentItem.Details.SelectedItems.Select(item => item.BodyConditionDetailKey.BreederId).Distinct().ToList();
        }

        #endregion
    }
}
