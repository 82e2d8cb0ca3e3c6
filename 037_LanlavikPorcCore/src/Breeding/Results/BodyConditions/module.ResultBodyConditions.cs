/*
 * Loads and prepares a body condition analysis for the current farm and filter, and keeps it
 * current when preferences change. OnInitialized loads remarks and farm preferences, hooks the
 * filter, view and report managers, and sets a default filter. LoadData reloads remarks, periods,
 * batches and the analysis, makes a new UI analysis the current item, then recomputes graph data.
 * Per-animal details are fetched separately on a BackgroundWorker in pages of 600. When preference
 * remarks change, data is reloaded and any graph key no longer present in the preferences is reset
 * to the first preference remark.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Data;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.FormatState;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Porc.Core.Common.Reports;
    using Lanlavik.Porc.Core.Common.Views;
    using Lanlavik.Reporting.Data.Behaviors.Request;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows.Data;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Application = System.Windows.Application;
    using DateTimeInterval = Lanlavik.Porc.Core.Common.DateTimeInterval;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Visifire.Charts;

    public partial class ResultBodyConditionModule : POItemModule<UIBodyConditionAnalysis, UIBodyConditionAnalysisView>
    {
        #region Event implementation
        /// <summary>
        /// Starts with empty remarks and preference classes so these properties stay non-null when
        /// the loads below fail or return nothing; errors from both loads are gathered in one
        /// result and reported at the end.
        /// </summary>
        public override void OnInitialized()
        {
            BusinessResult result = new BusinessResult();
            BodyConditionAnalysis = new BodyConditionAnalysis();
            this.Remarks = new List<Remark>();
            PreferenceBodyConditionRemarks = new List<PreferenceBodyConditionRemark>();
            PreferenceBackfatThickness = new PreferenceBodyConditionClass();
            PreferenceMuscleThickness = new PreferenceBodyConditionClass();
            PreferenceWeight = new PreferenceBodyConditionClass();
            PreferenceNote = new PreferenceBodyConditionClass();
            base.OnInitialized();
            BusinessResult<IEnumerable<Remark>> remarkResult = InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).LoadRemarks(RemarkConceptKind.BodyCondition, RemarkSubConceptKind.None);
            result.Merge(remarkResult);
            if (remarkResult.IsSuccess && EnumerableHelper.IsNotNullOrEmpty(remarkResult.Value))
            {
                Remarks = remarkResult.IsSuccess && EnumerableHelper.IsNotNullOrEmpty(remarkResult.Value) ? remarkResult.Value.ToList() : new List<Remark>();
            }
            BusinessResult<PreferenceBodyCondition> prefValue = ServiceProviderHelper<IBodyConditionService>.Instance.LoadPreferenceBodyCondition(CurrentNavigationContext.FarmGroupId, CurrentNavigationContext.FarmId);
            result.Merge(prefValue);

            // Only the non-null parts of the loaded preferences replace the empty defaults
            // assigned above.
            if (prefValue.IsSuccess)
            {
                this.PreferenceBodyConditionRemarks = prefValue.Value.PreferenceBodyConditionRemarks != null ? prefValue.Value.PreferenceBodyConditionRemarks : this.PreferenceBodyConditionRemarks;
                PreferenceBackfatThickness = prefValue.Value.PreferenceBackfatThickness != null ? prefValue.Value.PreferenceBackfatThickness : PreferenceBackfatThickness;
                PreferenceMuscleThickness = prefValue.Value.PreferenceMuscleThickness != null ? prefValue.Value.PreferenceMuscleThickness : PreferenceMuscleThickness;
                PreferenceWeight = prefValue.Value.PreferenceWeight != null ? prefValue.Value.PreferenceWeight : PreferenceWeight;
                PreferenceNote = prefValue.Value.PreferenceNote != null ? prefValue.Value.PreferenceNote : PreferenceNote;

            }
            // Runs after both remarks and preferences are loaded, since the performance cache is
            // built from the two together.
            InstanceFor<BodyConditionPerformanceDataProvider>(BodyConditionPerformanceDataProvider.Description).UpdateCache(this.PreferenceBodyConditionRemarks,Remarks);
            // Routes filter apply, clear and modify events, view values and report commands to
            // this module; the four report commands share one can-execute check.
            FilterModule.ApplyFilters += FilterModule_ApplyFilters;
            FilterModule.ClearFilters += FilterModule_ClearFilters;
            FilterModule.ModifyingFilters += FilterModule_ModifyingFilters;

            ViewManager.GetViewValues = SendFilterToView;
            ViewManager.SetViewValues = GetFilterFromView;
            ViewManager.BeforeApplyFormatState = BeforeApplyFormatState;
            ViewManager.ChangedView += ViewManager_ChangedView;

            ReportManager = InstanceFor<ReportManager>(ReportManager.Description);
            ReportManager.NeedUniqueFieldsData = NeedUniqueFieldsData;
            ReportManager.GetChartDataField = GetChartDataField;
            ReportManager.PrintPreviewCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.PrintWithSettingsCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.QuickPrintCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.ExportToPdfCommandCanExecute = OnReportCommandCanExecute;

            CurrentTabItemProperty.Changed += CurrentTabItemProperty_Changed;

            NavigationContext context = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            _breedingPreferenceContextProperty.Changed += _breedingPreferenceContextProperty_Changed;
            BreedingPreferenceContextChangedProperty.Changed += BreedingPreferenceContextChangedProperty_Changed;
            EntityViewBase<BodyConditionDetail>.IsSelectedProperty.Changed += IsSelectedProperty_Changed;

            // The default filter is limited to the navigation context's production unit when it
            // has one; otherwise it has no production unit restriction.
            DefaultFilterEntity = new BodyConditionFilter();

            if (context.ProductionUnitId.HasValue)
            {
                DefaultFilterEntity.ProductionUnitIds.Add(context.ProductionUnitId.Value);
            }
            FilterModule.SetDefaultFilter(DefaultFilterEntity);

            // Abonnement au changement de préférences d'avis sur la saisie de l'état de chair
            InstanceFor<UINotifier<UINotifierAddedEventArgs<List<UIPreferenceBodyConditionRemark>>>>(UINotifierDescriptions.PreferenceBodyConditionAddedUINotiferDescription).Notified += ChangeBodyConditionRemark_Notified;

            // Reported only after all wiring is done, so a failed load still leaves a usable,
            // subscribed module.
            CheckBusinessResult(result);
        }
        /// <summary>
        /// Ignores the event arguments and rebuilds everything from freshly loaded data.
        /// </summary>
        void ChangeBodyConditionRemark_Notified(object sender, UINotifierAddedEventArgs<List<UIPreferenceBodyConditionRemark>> e)
        {
            ApplyPreferenceBodyConditionRemarkChanged();
        }

        /// <summary>
        /// Reloads the analysis with the current filter, refreshes the performance cache, then
        /// checks each graph selection against the new preferences; the first preference remark is
        /// the fallback for every graph.
        /// </summary>
        private void ApplyPreferenceBodyConditionRemarkChanged()
        {
            LoadData(FilterModule.CurrentEntity);
            InstanceFor<BodyConditionPerformanceDataProvider>(BodyConditionPerformanceDataProvider.Description).Refresh(this.PreferenceBodyConditionRemarks, Remarks);

            bool graphKeyModified = false;
            //On vérifie que les graphiques choisis sont toujours présents dans les présférences, sinon on remplace par le type d'état choisi dans graphique des performances
            PreferenceBodyConditionRemark root = null;
            // With no preference remarks there is no fallback, so every graph key is left as it
            // is.
            if (EnumerableHelper.IsNotNullOrEmpty(PreferenceBodyConditionRemarks))
            {
                root = PreferenceBodyConditionRemarks[0];
            }

            if (root != null)
            {
                // Both kind and event must match the same remark; for example a key of kind A with
                // event E1 is reset when the remarks hold only (A, E2) and (B, E1).
                if (!PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == DistributionGraphKey.BodyConditionKind && item.BodyConditionEvent == DistributionGraphKey.BodyConditionEvent))
                {
                    DistributionGraphKey = new BodyConditionKey() { BodyConditionKind = root.BodyConditionKind, BodyConditionEvent = root.BodyConditionEvent, };
                    graphKeyModified = true;
                }

                if (!PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == ByParityGraphKey.BodyConditionKind && item.BodyConditionEvent == ByParityGraphKey.BodyConditionEvent))
                {
                    ByParityGraphKey = new BodyConditionKey() { BodyConditionKind = root.BodyConditionKind, BodyConditionEvent = root.BodyConditionEvent, };
                    graphKeyModified = true;
                }

                // Read after the Refresh above, so the list reflects the new preferences; when it
                // is empty the performance graph key is not changed.
                List<BodyConditionPerformance> perfs = InstanceFor<BodyConditionPerformanceDataProvider>(BodyConditionPerformanceDataProvider.Description).LoadBodyConditionPerformances();
                if (EnumerableHelper.IsNotNullOrEmpty(perfs) && !perfs.Any(item => item.Key == PerformanceGraphKey))
                {
                    PerformanceGraphKey = perfs[0].Key;
                    graphKeyModified = true;
                }

                // The evolution and summary selections are checked by kind only, since they store
                // no event.
                if (!PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == EvolutionGraphKind))
                {
                    EvolutionGraphKind = root.BodyConditionKind;
                    graphKeyModified = true;
                }

                if (!PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == SummaryBodyConditionKind))
                {
                    SummaryBodyConditionKind = root.BodyConditionKind;
                    graphKeyModified = true;
                }

                //Si l'un des graphiques a changé de type d'état de chair, on recharge les données graphiques
                if (graphKeyModified)
                {
                    // LoadData already computed graph data before the keys were corrected, so it
                    // is computed again only when a key actually changed.
                    ComputeGraphDatas();
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Chargement des données d'analyse de l'état de chair.
        /// </summary>
        /// <param name="filter">Filtre de l'analyse.</param>
        private void LoadData(BodyConditionFilter filter)
        {
            // Reloads remarks, periods and batches, fetches the analysis, and builds a new UI
            // analysis that replaces the current item.
            Wait.ShowWaitStatus();
            BusinessResult result = new BusinessResult();
           
            Common.POContext poContext = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
            // Chargement des Remarques
            BusinessResult<IEnumerable<Remark>> remarkResult = InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).LoadRemarks(RemarkConceptKind.BodyCondition, RemarkSubConceptKind.None);
            result.Merge(remarkResult);
            if (remarkResult.IsSuccess && EnumerableHelper.IsNotNullOrEmpty(remarkResult.Value))
            {
                Remarks = remarkResult.IsSuccess && EnumerableHelper.IsNotNullOrEmpty(remarkResult.Value) ? remarkResult.Value.ToList() : new List<Remark>();
            }

            // Periods are recomputed from the filter before the evolution summary, which uses
            // them.
            Periods = BodyConditionRule.GetPeriods(filter, 12);
            BusinessResult<List<Batch>> batchResult = GetBatches(filter);
            result.Merge(batchResult);
            // Batches start empty so a failed or empty load leaves no batches from an earlier
            // filter.
            Batches = new List<Batch>();
            if (batchResult.IsSuccess && EnumerableHelper.IsNotNullOrEmpty(batchResult.Value))
            {
                Batches = batchResult.Value;
            }

            UIBodyConditionAnalysis uiAnalyse = new UIBodyConditionAnalysis();

            // The service result also carries the preferences, so they are refreshed on every load
            // whether or not the filter is valid.
            BusinessResult<BodyConditionLoaded> valueResult = ServiceProviderHelper<IBodyConditionService>.Instance.LoadBodyConditionAnalysis(UserContext.Current.Specification.Id, poContext.FarmGroupId, poContext.FarmId, filter, DateTime.Today);
            CheckBusinessResult(valueResult);
            // With a valid filter the summaries are built and details are loaded; otherwise only
            // the preferences are taken, and the new UI analysis stays without summaries.
            if (BodyConditionRule.CheckFilter(filter).IsSuccess)
            {
                if (valueResult.IsSuccess && valueResult.Value != null)
                {
                    BodyConditionAnalysis = valueResult.Value.BodyConditionAnalysis;
                    this.PreferenceBodyConditionRemarks = valueResult.Value.PreferenceBodyConditionRemarks;
                    PreferenceBackfatThickness = valueResult.Value.PreferenceBackfatThickness;
                    PreferenceMuscleThickness = valueResult.Value.PreferenceMuscleThickness;
                    PreferenceWeight = valueResult.Value.PreferenceWeight;
                    PreferenceNote = valueResult.Value.PreferenceNote;

                    // Both summaries are limited to rows whose kind equals
                    // SummaryBodyConditionKind.
                    uiAnalyse.AnalysisClassesSummary = FmtAnalyseClassSummary(SummaryBodyConditionKind, PreferenceBodyConditionRemarks, Remarks,
                                                                       valueResult.Value.BodyConditionAnalysis.ClassesSummary.Where(item => item.BodyConditionKey.BodyConditionKind == SummaryBodyConditionKind).ToList());

                    uiAnalyse.AnalysisEvolutionSummary = FmtAnalyseEvolutionSummary(SummaryBodyConditionKind, PreferenceBodyConditionRemarks, Remarks, Periods, Batches,
                                                                             valueResult.Value.BodyConditionAnalysis.EvolutionSummary.Where(item => item.BodyConditionKey.BodyConditionKind == SummaryBodyConditionKind).ToList());
                    
                }


                // Details are marked incomplete before the background load starts.
                IsDetailsCompleted = false;
                LoadDetailsAsync(filter);

            }
            else
            {
                if (valueResult.IsSuccess && valueResult.Value != null)
                {
                    this.PreferenceBodyConditionRemarks = valueResult.Value.PreferenceBodyConditionRemarks;
                    PreferenceBackfatThickness = valueResult.Value.PreferenceBackfatThickness;
                    PreferenceMuscleThickness = valueResult.Value.PreferenceMuscleThickness;
                    PreferenceWeight = valueResult.Value.PreferenceWeight;
                    PreferenceNote = valueResult.Value.PreferenceNote;
                }
            }

            #region AnalysisHeader
            // The new analysis becomes current even when the filter was invalid.
            Manager.MoveCurrentTo(uiAnalyse);
            // Toggled rather than set, so the value differs from its previous one after every
            // load.
            HeaderClassChanged = !HeaderClassChanged;
            HeaderFilterChanged = !HeaderFilterChanged;
            #endregion
            CheckBusinessResult(result);
            #region indicate to Grid class summary that sorting and grouping exists or not
            // Grouping by KindLabel and sorting by Kind are added only when no group exists yet;
            // DeferRefresh applies both changes with a single view refresh.
            if (EnumerableHelper.IsNullOrEmpty(CurrentItem.AnalysisClassesSummary.GroupDescriptions))
            {
                using (CurrentItem.AnalysisClassesSummary.DeferRefresh())
                {
                    CurrentItem.AnalysisClassesSummary.GroupDescriptions.Add(new PropertyGroupDescription("KindLabel"));
                    CurrentItem.AnalysisClassesSummary.SortDescriptions.Add(new SortDescription("Kind", ListSortDirection.Ascending));
                }
            }
            #endregion

             // Graph data is computed after the new item is current and the preferences are
             // updated.
             ComputeGraphDatas();

             RefreshReportingContextualRibbon();

        }

        /// <summary>
        /// Only one detail load runs at a time: the first call creates and starts the worker, and
        /// later calls store the filter in _nextFilter and request cancellation of the running
        /// load.
        /// </summary>
        public void LoadDetailsAsync(BodyConditionFilter filter)
        {

            if (_detailBackgroundWorker == null)
            {
                CreateDetailBackgroundWorker();
                // The filter is deep-copied so later edits to the filter do not change the load in
                // progress; the specification and today's date are read here, on the calling
                // thread.
                _detailBackgroundWorker.RunWorkerAsync(new LoadDetailParameter { SpecificationId = UserContext.Current.Specification.Id, Filter = filter.DeepCopy(), Today = DateTime.Today });
            }
            else
            {
                _nextFilter = filter.DeepCopy();
                _detailBackgroundWorker.CancelAsync();
            }

        }

        /// <summary>
        /// Runs on the worker thread and takes its inputs from LoadDetailParameter; pages are
        /// requested until there is no next key, a call fails or cancellation is requested.
        /// </summary>
        private void LoadDetails(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            BusinessResult<Dictionary<BodyConditionDetailKey, BodyConditionDetail>> result = new BusinessResult<Dictionary<BodyConditionDetailKey, BodyConditionDetail>>();
            result.Value = new Dictionary<BodyConditionDetailKey, BodyConditionDetail>();

            LoadDetailParameter arg = e.Argument as LoadDetailParameter;

            if (arg != null)
            {
                // A null key requests the first page.
                Guid? Id = null;
                do
                {
                    // Cancellation is checked only between pages, so a page already requested
                    // still completes before the loop stops.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        // Each call returns up to 600 details and the key of the next page.
                        PaginatedBusinessResult<Guid?, Dictionary<BodyConditionDetailKey, BodyConditionDetail>> valuePaginatedResult = ServiceProviderHelper<IBodyConditionService>.Instance.LoadBodyConditionDetails(arg.SpecificationId, arg.Filter, arg.Today, Id, 600, false);
                        result.Merge(valuePaginatedResult);
                        if (result.IsSuccess)
                        {
                            foreach (var item in valuePaginatedResult.Value)
                            {
                                // When a detail key appears in more than one page, the first value
                                // received is kept.
                                if (!result.Value.ContainsKey(item.Key))
                                {
                                    result.Value.Add(item.Key, item.Value);
                                }
                            }

                            // A null or empty next key ends the loop after this page.
                            Id = valuePaginatedResult.NextKey;
                        }
                    }
                }
                while (!e.Cancel && result.IsSuccess && !Lanlavik.GuidHelper.IsNullOrEmpty(Id));
            }
            // The result holds every page gathered so far, even when a later call failed or the
            // loop stopped on cancellation.
            e.Result = result;
        }

        /// <summary>
        /// The worker supports cancellation but reports no progress; its work is LoadDetails and
        /// its completion goes to LoadDetailsCompleted.
        /// </summary>
        private void CreateDetailBackgroundWorker()
        {
            _detailBackgroundWorker = new BackgroundWorker();
            _detailBackgroundWorker.WorkerReportsProgress = false;
            _detailBackgroundWorker.WorkerSupportsCancellation = true;
            _detailBackgroundWorker.DoWork += LoadDetails;
            _detailBackgroundWorker.RunWorkerCompleted += LoadDetailsCompleted;
        }
        #endregion
    }
}
