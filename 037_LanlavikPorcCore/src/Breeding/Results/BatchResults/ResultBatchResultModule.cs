/*
 * Loads and shows the results of one sow batch or one period: it fills a summary tree of titles
 * and items, each with a real value, a target and a difference, and a list of per-sow litter rows
 * with running totals. OnInitialized wires the filter module, the report manager and the
 * property-change handlers, then calls Load. After that, filter apply, clear and refresh events
 * lead either to ApplyFilter and LoadBatchResult or to an empty entity with one blank row. The
 * flags ApplyFilterChanged and BreedingPreferenceContextChanged are flipped rather than set, and
 * the flip signals properties marked with DependOn. DifferenceKind, DifferenceKindGauge and
 * DifferenceKindValue are kept in step and pushed into every summary item. The report callbacks
 * flatten the expanded tree and fill report fields from the filter and navigation context.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding.Reports.Iterations;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Controls;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Reflection;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Resources;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Porc.Core.Breeding.Results.BatchResults.ResultBatchResult;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults
{
    /// <summary>
    /// Module pour saisir la fiche Batches suite des résultats de reproduction.
    /// </summary>
    public class ResultBatchResultModule : POItemModule<BatchResultEntity, BatchResultEntityView>
    {

        //--------------------------------------------------
        // Commande pour afficher l'édition du suivi individuel truies
        // par batch truies sélectionné
        //--------------------------------------------------
        /// <summary>
        /// Définit la commande <see cref="ShowSowCareerSheetPreviewCommand"/>.
        /// </summary>
        public static readonly ViewCommandProperty<ResultBatchResultModule> ShowSowCareerSheetPreviewCommandProperty
            = new ViewCommandProperty<ResultBatchResultModule>("ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommandProperty_Execute, ShowSowCareerSheetPreviewCommandProperty_CanExecute);

        /// <summary>
        /// Retourne la commande d'affichage de l'édition du suivi individuel truies.
        /// </summary>
        [DependOn("ApplyFilterChanged")]
        [DependOn("CurrentTabItem")]
        [DependOn("CurrentItem.SowBatchResults[AnyItems].IsSelected")]
        public ViewCommand ShowSowCareerSheetPreviewCommand
        {
            // The DependOn attributes tie this command to three things: the toggled
            // ApplyFilterChanged flag, the current tab, and the IsSelected flag of any sow row.
            // Those are the inputs its CanExecute rule reads.
            get { return GetValue(ShowSowCareerSheetPreviewCommandProperty); }
        }

        /// <summary>
        /// Décrit l'action à effectuer lorsqu'on veut déterminer si la commande peut s'éxécuter.
        /// </summary>
        /// <param name="sender">Initiateur de l'action.</param>
        /// <param name="e">Argument permettant de gérer l'action.</param>
        private static void ShowSowCareerSheetPreviewCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ResultBatchResultModule> e)
        {
            // Enabled only when all four conditions hold. The user has Write on the function named
            // by that key, the litter-detail tab (index 1) is shown, an entity is loaded, and at
            // least one selected row carries a RegisterNo. Read access alone, or the summary tab,
            // keeps the command disabled.
            e.CanExecute = FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == RightType.Write
                && e.EntityView.CurrentTabItem == TabItemLitterDetail
                && e.EntityView.CurrentItem != null
                && e.EntityView.CurrentItem.SowBatchResults.SelectedItems.Any(item => !item.BatchCriterion.RegisterNo.IsNullOrEmpty());
        }

        /// <summary>
        /// Décrit l'action à effectuer lorsqu'on veut exécuter la commande.
        /// </summary>
        /// <param name="sender">Initiateur de l'action.</param>
        /// <param name="e">Argument permettant de gérer l'action.</param>
        private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultBatchResultModule> e)
        {
            // Execute re-checks the right, the tab and the current item itself instead of relying
            // on CanExecute. It also requires a non-empty sow list with at least one selected row.
            if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == RightType.Write
                && e.EntityView.CurrentTabItem == TabItemLitterDetail
                && e.EntityView.CurrentItem != null
                && !e.EntityView.CurrentItem.SowBatchResults.IsNullOrEmpty()
                && e.EntityView.CurrentItem.SowBatchResults.SelectedItems.Any())
            {
                // Selected rows are kept only when their criterion Sex has a value, and their
                // SowId is collected. For example, three selected rows, one of them without Sex,
                // give a list of two ids; repeated sows are not removed.
                var sowIds = e.EntityView.CurrentItem.SowBatchResults.SelectedItems
                    .Where(item => item.BatchCriterion.Sex.HasValue)
                    .Select(item => item.SowId).ToList();

                // When no id is left, nothing is shown. Otherwise the IndividualSowCard report
                // preview opens for those sows, and any failure in the returned business result is
                // reported through CheckBusinessResult.
                if (!sowIds.IsNullOrEmpty())
                    e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.IndividualSowCard, sowIds, null, true, false, null));
            }
        }

        #region Commande SaveToExcelCommand
        /// <summary>
        /// Définit la commande <see cref="SaveToExcelCommand"/>.
        /// </summary>
        public static readonly ViewCommandProperty<ResultBatchResultModule> SaveToExcelCommandProperty
        = new ViewCommandProperty<ResultBatchResultModule>("SaveToExcelCommand", SaveToExcelCommandProperty_Execute, SaveToExcelCommandProperty_CanExecute);

        /// <summary>
        /// Retourne la commande d'export vers Excel.
        /// </summary>
        public ViewCommand SaveToExcelCommand
        {
            // This command has no DependOn attribute. Its enabled state is refreshed explicitly by
            // RefreshReportingContextualRibbon, which runs after loads, filter changes, tab
            // changes and changes to the filtered sow list.
            get { return GetValue(SaveToExcelCommandProperty); }
        }

        /// <summary>
        /// Décrit l'action à effectuer lorsqu'on veut déterminer si la commande peut s'éxécuter.
        /// </summary>
        /// <param name="sender">Initiateur de l'action.</param>
        /// <param name="e">Argument permettant de gérer l'action.</param>
        private static void SaveToExcelCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ResultBatchResultModule> e)
        {
            // Delegates to the virtual OnSaveToExcelCanExecute, so a derived module can change the
            // rule without redefining the command property.
            e.CanExecute = e.EntityView.OnSaveToExcelCanExecute();
        }


        /// <summary>
        /// Décrit l'action à effectuer lorsqu'on veut exécuter la commande.
        /// </summary>
        /// <param name="sender">Initiateur de l'action.</param>
        /// <param name="e">Argument permettant de gérer l'action.</param>
        private static void SaveToExcelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultBatchResultModule> e)
        {
            // The export itself is done by the ResultBatchResultFormProxy instance reached through
            // UIFormProxy; this handler passes it no arguments.
            UIFormProxy<ResultBatchResultFormProxy>.Instance.SaveToExcelExecute();
        }

        /// <summary>
        /// Teste si la commande SaveToExcelCommand peut être exécutée
        /// </summary>
        /// <returns>vrai si l'onglet du détail est affiché et s'il possède des lignes.</returns>
        public virtual bool OnSaveToExcelCanExecute()
        {
            // Requires a loaded entity on the litter-detail tab with at least one row left after
            // list filtering, and the first row must have a SowId. The blank row built by Load and
            // FilterModule_ClearFilters never has a SowId assigned there.
            return CurrentItem != null
                && CurrentTabItem == TabItemLitterDetail
                && CurrentItem.SowBatchResults.FilteredCount > 0
                && !CurrentItem.SowBatchResults[0].SowId.IsNullOrEmpty();
        }

        #endregion

        //--------------------------------------------------
        // Commande pour marquer les truies pour réforme
        //--------------------------------------------------
        /// <summary>
        /// Définit la commande <see cref="SowsToCullCommand"/>.
        /// </summary>
        public static readonly ViewCommandProperty<ResultBatchResultModule> SowsToCullCommandProperty
            = new ViewCommandProperty<ResultBatchResultModule>("SowsToCullCommand", SowsToCullCommandProperty_Execute, SowsToCullCommandProperty_CanExecute);

        /// <summary>
        /// Retourne la commande pour marquer les truies pour réforme.
        /// </summary>
        [DependOn("ApplyFilterChanged")]
        [DependOn("CurrentTabItem")]
        [DependOn("CurrentItem.SowBatchResults[AnyItems].IsSelected")]
        public ViewCommand SowsToCullCommand
        {
            // Besides the DependOn attributes, IsSelectedProperty_Changed refreshes this command
            // directly whenever a SowBatchResult's IsSelected flag changes.
            get { return GetValue(SowsToCullCommandProperty); }
        }

        /// <summary>
        /// Décrit l'action à effectuer lorsqu'on veut déterminer si la commande peut s'éxécuter.
        /// </summary>
        /// <param name="sender">Initiateur de l'action.</param>
        /// <param name="e">Argument permettant de gérer l'action.</param>
        private static void SowsToCullCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ResultBatchResultModule> e)
        {
            // Unlike the preview command, there is no function-right check here. The command is
            // enabled when an entity is loaded, a selected row has a RegisterNo, and the
            // litter-detail tab is shown.
            e.CanExecute = e.EntityView.CurrentItem != null
                && e.EntityView.CurrentItem.SowBatchResults.SelectedItems.Any(item => !item.BatchCriterion.RegisterNo.IsNullOrEmpty())
                && e.EntityView.CurrentTabItem == TabItemLitterDetail;
        }

        /// <summary>
        /// Relies on CanExecute having confirmed a current item, because CurrentItem is
        /// dereferenced here without a null test.
        /// </summary>
        private static void SowsToCullCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultBatchResultModule> e)
        {
            // Only selected rows with a RegisterNo are acted on. Selected rows without one are
            // left out of both the confirmation message and the cull list.
            var items = e.EntityView.CurrentItem.SowBatchResults.SelectedItems.Where(item => !string.IsNullOrEmpty(item.BatchCriterion.RegisterNo)).ToList();
            if (!items.IsNullOrEmpty())
            {
                string message = string.Empty;
                // With exactly one row, the singular message is built from that row's RegisterNo.
                // With two or more rows, the plural message is built from the row count, for
                // example 3.
                if (items.Count == 1)
                {
                    message = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchResults.ResultBatchResultForm.SowToCullConfirmMessage", items[0].BatchCriterion.RegisterNo);
                }
                else
                {
                    message = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchResults.ResultBatchResultForm.SowsToCullConfirmMessage", items.Count);
                }
                // Nothing is sent unless the user answers OK to the confirmation; any other answer
                // leaves the sows unchanged.
                if (DialogBox.Confirm(message) == System.Windows.MessageBoxResult.OK)
                {
                    // Distinct removes repeated sows, but the count shown in the message was taken
                    // from rows. For example, rows for sows A, A and B give a message count of 3
                    // and ids [A, B].
                    var lstSowIds = items.Select(item => item.SowId).Distinct().ToList();
                    // SetToCull is called with true for the collected ids. The result is checked,
                    // and the sow list is refreshed whether or not the service reported an error.
                    BusinessResult result = ServiceProviderHelper<IBreederService>.Instance.SetToCull(lstSowIds, true);
                    e.EntityView.CheckBusinessResult(result);
                    e.EntityView.CurrentItem.SowBatchResults.Refresh();
                }
            }
        }

        #region UIContext
        /// <summary>
        /// Décrit la propriété BreedingPreferenceContext.
        /// </summary>
        private static readonly UIContextValueProperty<ItemOfEntity<BatchResultEntity>, ResultBatchResultModule, BreedingPreferenceContext> _breedingPreferenceContextProperty
        = new UIContextValueProperty<ItemOfEntity<BatchResultEntity>, ResultBatchResultModule, BreedingPreferenceContext>("BreedingPreferenceContext");

        /// <summary>
        /// Définit l'événement lié au changement de valeur de la propriété BreedingPreferenceContext.
        /// </summary>
        public static readonly ViewValueProperty<ResultBatchResultModule, bool> BreedingPreferenceContextChangedProperty
            = new ViewValueProperty<ResultBatchResultModule, bool>("BreedingPreferenceContextChanged");

        /// <summary>
        /// Décrit l'action à effectuer lorsque la valeur de la propriété BreedingPreferenceContextProperty est modifiée
        /// </summary>
        /// <param name="sender">Initiateur de l'action.</param>
        /// <param name="e">Argument permettant de gérer l'action.</param>
        private static void _breedingPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<BatchResultEntity>, ResultBatchResultModule, BreedingPreferenceContext> e)
        {
            // Any change of the context value is answered by assigning
            // BreedingPreferenceContext.DefaultContext through the instance setter. That setter
            // also flips BreedingPreferenceContextChanged, which rebuilds the summary titles
            // through BreedingPreferenceContextChangedProperty_Changed.
            e.EntityView.BreedingPreferenceContext = BreedingPreferenceContext.DefaultContext;
        }

        /// <summary>
        /// Décrit l'action à effectuer lorsque la valeur de la propriété BreedingPreferenceContextChanged est modifiée
        /// </summary>
        /// <param name="sender">Initiateur de l'action.</param>
        /// <param name="e">Argument permettant de gérer l'action.</param>
        private static void BreedingPreferenceContextChangedProperty_Changed(object sender,
                                                                             UpdatablePropertyChangedEventArgs
                                                                                 <ItemOfEntity<BatchResultEntity>,
                                                                                 ResultBatchResultModule,
                                                                                 bool> e)
        {
            // Runs each time the toggle flips, and the BreedingPreferenceContext setter flips it
            // on every assignment. Only the change matters here, never the boolean value itself.
            ResultBatchResultModule resultBatchResultModule = e.EntityView;
            if (resultBatchResultModule != null && resultBatchResultModule.CurrentEntity != null)
            {
                // Rebuilds the whole title tree from the entity's BatchCriterion, because item
                // visibility, targets and prorating all read the preferences. The old
                // SummaryBatchResults list is replaced, not updated.
                resultBatchResultModule.CurrentEntity.SummaryBatchResults =
                    resultBatchResultModule.CreateSummaryBatchResultTitles(
                        resultBatchResultModule.CurrentEntity.BatchCriterion);
                resultBatchResultModule.CurrentItem.SummaryBatchResults.Refresh();
                // Resets expansion to titles open and all nested items closed, the same default
                // used after every load.
                resultBatchResultModule.ChangeTreeViewExpanded(resultBatchResultModule.CurrentItem.SummaryBatchResults,
                                                               true,
                                                               false);
            }
        }

        /// <summary>
        /// Retourne ou définit la valeur de BreedingPreferenceContextChanged
        /// </summary>
        public bool BreedingPreferenceContextChanged
        {
            get { return GetValue(BreedingPreferenceContextChangedProperty); }
            set { SetValue(BreedingPreferenceContextChangedProperty, value); }
        }

        /// <summary>
        /// Retourne ou définit la valeur de BreedingPreferenceContext
        /// </summary>
        public BreedingPreferenceContext BreedingPreferenceContext
        {
            get { return GetValue(_breedingPreferenceContextProperty); }
            set
            {
                SetValue(_breedingPreferenceContextProperty, value);
                // The flag is flipped rather than set to true, so every assignment, even of an
                // equal context, changes its value and reaches the DependOn properties and the
                // Changed handler.
                BreedingPreferenceContextChanged = !BreedingPreferenceContextChanged;
            }
        }

        /// <summary> Retourne les préférences de l'UP sélectionnée dans le filtre </summary>
        public PreferenceInputProductionUnit PreferenceInput { get { return
            BreedingPreferenceContext.GetPreferenceInputProductionUnit(FilterModule.CurrentEntity.ProductionUnitId); } }

        #endregion

        #region Tooltips
        /// <summary>Retourne le module du filtre</summary>
        public FilterBatchResultModule FilterModule { get { return InstanceFor<FilterBatchResultModule>(FilterBatchResultModule.Description); } }

        /// <summary>Définit la propriété <see cref="ApplyFilterChanged"/>.</summary>
        public static readonly ViewValueProperty<ResultBatchResultModule, bool> ApplyFilterChangedProperty = new ViewValueProperty<ResultBatchResultModule, bool>("ApplyFilterChanged");

        /// <summary>Indicateur basculé à chaque application du filtre</summary>
        public bool ApplyFilterChanged
        {
            // Flipped, never set to a fixed value, by LoadBatchResult and
            // FilterModule_ClearFilters. Properties and commands that name it in DependOn take the
            // flip as the signal that the filter result changed; for example, false becomes true
            // after the first load.
            get { return GetValue(ApplyFilterChangedProperty); }
            set { SetValue(ApplyFilterChangedProperty, value); }
        }
        #endregion


        #region Commandes ExpandTreeViewCommand et ReduceTreeViewCommand

        /// <summary>
        /// No CanExecute delegate is passed, so this module never disables the expand command. Its
        /// execute does nothing when no entity is loaded.
        /// </summary>
        public static readonly ViewCommandProperty<ResultBatchResultModule> ExpandTreeViewCommandProperty
            = new ViewCommandProperty<ResultBatchResultModule>("ExpandTreeViewCommand", ExpandTreeViewCommandProperty_Execute);

        /// <summary>
        /// Retourne ou définit la commande étendre la vue pour l'arborescence.
        /// </summary>
        public ViewCommand ExpandTreeViewCommand
        {
            get { return GetValue(ExpandTreeViewCommandProperty); }
        }

        private static void ExpandTreeViewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultBatchResultModule> e)
        {
            if (e.EntityView.CurrentItem != null)
            {
                // Expands the titles and every nested item at all depths, then refreshes the
                // current item so the view reads the new flags.
                e.EntityView.ChangeTreeViewExpanded(e.EntityView.CurrentItem.SummaryBatchResults, true, true);
                e.EntityView.CurrentItem.Refresh();
            }
        }

        public static readonly ViewCommandProperty<ResultBatchResultModule> ReduceTreeViewCommandProperty
            = new ViewCommandProperty<ResultBatchResultModule>("ReduceTreeViewCommand", ReduceTreeViewCommandProperty_Execute);

        /// <summary>
        /// Décrit l'action à effectuer lorsqu'on veut rétrécir une vue pour l'arborescence.
        /// </summary>
        public ViewCommand ReduceTreeViewCommand
        {
            get { return GetValue(ReduceTreeViewCommandProperty); }
        }

        private static void ReduceTreeViewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultBatchResultModule> e)
        {
            if(e.EntityView.CurrentItem != null)
            {
                // Collapses only below the title level: titles stay expanded (true) while every
                // item and sub-item is closed, which matches the state after loading.
                e.EntityView.ChangeTreeViewExpanded(e.EntityView.CurrentItem.SummaryBatchResults, true, false);
                e.EntityView.CurrentItem.Refresh();
            }
        }

        /// <summary>
        /// Sets each title's IsExpanded, then recursively sets its items to the second flag. For
        /// example, (true, false) leaves titles open and every item closed. Titles with null or
        /// empty Items only get their own flag.
        /// </summary>
        private void ChangeTreeViewExpanded(ListView<SummaryBatchResultTitleView> summaryBatchResultTitleViews, bool isTitleExpanded, bool isItemExpanded)
        {
            foreach (SummaryBatchResultTitleView title in summaryBatchResultTitleViews)
            {
                title.IsExpanded = isTitleExpanded;
                if (title.Items != null && title.Items.Count > 0)
                {
                    foreach (SummaryBatchResultItemView item in title.Items)
                    {
                        ChangeTreeViewItemExpanded(item, isItemExpanded);
                    }
                }
            }
        }

        /// <summary>
        /// Recursion depth follows the SubItems nesting built by CreateSubItems; a leaf item with
        /// no SubItems only takes the flag.
        /// </summary>
        private void ChangeTreeViewItemExpanded(SummaryBatchResultItemView itemView, bool isExpanded)
        {
            itemView.IsExpanded = isExpanded;
            if (itemView.SubItems.IsNullOrEmpty() == false && itemView.SubItems != null && itemView.SubItems.Count > 0)
            {
                foreach (SummaryBatchResultItemView subItem in itemView.SubItems)
                {
                    ChangeTreeViewItemExpanded(subItem, isExpanded);
                }
            }
        }
        #endregion

        #region StaticConstructor
        /// <summary>
        /// Hooks the context property's Changed event once for the type. The handler is static and
        /// acts on e.EntityView, the module whose value changed.
        /// </summary>
        static ResultBatchResultModule()
        {
            _breedingPreferenceContextProperty.Changed += _breedingPreferenceContextProperty_Changed;
        }

        /// <summary>
        /// The parameterless constructor forwards an empty option array to the main constructor.
        /// </summary>
        public ResultBatchResultModule()
            : this(new UIModuleOption[0])
        {
        }

        public ResultBatchResultModule(UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
            // Subscribes on each construction to the static property descriptors. The two
            // DifferenceKind handlers keep DifferenceKindGauge and DifferenceKindValue opposite,
            // and the manager's refresh request re-runs the filter.
            DifferenceKindGaugeProperty.Changed += DifferenceKindGaugeProperty_Changed;
            DifferenceKindValueProperty.Changed += DifferenceKindValueProperty_Changed;
            Manager.RefreshExecuted += Manager_RefreshExecuted;
        }
        #endregion

        #region Initialize
        public override void OnInitialized()
        {
            // DifferenceKind already holds Percentage during base initialisation. The later
            // DifferenceKindGauge = true goes through its setter, sets Percentage again, and
            // through the Changed handler sets DifferenceKindValue to false.
            DifferenceKind = BatchResultKind.Percentage;
            base.OnInitialized();

            DifferenceKindGauge = true;

            // Persistence delegates for the view manager: SendDataToView supplies the values to
            // store, and ReadDataFromView restores them.
            ViewManager.GetViewValues = SendDataToView;
            ViewManager.SetViewValues = ReadDataFromView;

            // On affecte le filtre
            FilterModule.Initialize(this);
            //...Et on s'abonne à l'événement de la demande de rafraichissement du batch de résultat
            FilterModule.ClearFilters += FilterModule_ClearFilters;
            // The filter events drive every later reload. Apply runs ApplyFilter, clear builds an
            // empty entity, and modifying only re-evaluates the report commands.
            FilterModule.ApplyFilters += FilterModule_ApplyFilters;
            FilterModule.ModifyingFilters += FilterModule_ModifyingFilters;
            
            //on met a jour le contexte quand la liste des preferences change
            BreedingPreferenceContextChangedProperty.Changed += BreedingPreferenceContextChangedProperty_Changed;
            
            // The ReportManager receives this module's callbacks for unique fields, iterations and
            // per-occurrence data. All four report commands share OnReportCommandCanExecute, so
            // they are enabled and disabled together.
            ReportManager = InstanceFor<ReportManager>(ReportManager.Description);
            ReportManager.NeedUniqueFieldsData = NeedUniqueFieldsData;
            ReportManager.NeedIterationData = NeedIterationData;
            ReportManager.NeedOverloadedIterationOccurrenceData = NeedOverloadedIterationOccurrenceData;
            ReportManager.PrintPreviewCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.PrintWithSettingsCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.QuickPrintCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.ExportToPdfCommandCanExecute = OnReportCommandCanExecute;

            // The preview, export and report commands all read CurrentTabItem, so
            // CurrentTabItemProperty_Changed re-evaluates them on each tab switch.
            CurrentTabItemProperty.Changed += CurrentTabItemProperty_Changed;

            // Each BatchResultEntityView that is initialised gets its SowBatchResults
            // filtered-collection event wired, so the totals follow the list filter. A change of
            // IsSelected on a SowBatchResult refreshes the cull command.
            BatchResultEntityView.BatchResultEntityViewInstance.Initialized += BatchResultEntityViewInstance_Initialized;
            EntityViewBase<SowBatchResult>.IsSelectedProperty.Changed += IsSelectedProperty_Changed;

            // Load runs last, after every handler and the ReportManager are in place, because it
            // applies the filter and assigns CurrentEntity, and both raise the events wired above.
            Load();
        }

        void IsSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowBatchResult, EntityViewBase<SowBatchResult>, bool> e)
        {
            // Re-evaluates SowsToCullCommand whenever a SowBatchResult row's selection changes.
            SowsToCullCommand.Refresh();
        }

        void BatchResultEntityViewInstance_Initialized(object sender,
                                                       EntityInstancePropertyInitializedEventArgs
                                                           <BatchResultEntity, BatchResultEntityView> e)
        {
            // Hooks the filtered-collection event of the sow list on the newly initialised entity
            // view. The totals are recomputed from that event.
            e.EntityView.SowBatchResults.FilteredCollectionChanged += SowBatchResults_FilteredCollectionChanged;
        }

        void SowBatchResults_FilteredCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Totals are summed over the rows that pass the list filter, not over all loaded rows,
            // and are recomputed on every change. For example, LivebornNumber 12 and 10 with
            // StillbornNumber 1 and 0 give TotalBornSum 23, LivebornSum 22 and StillbornSum 1.
            var filteredItems = CurrentItem.SowBatchResults.GetFilteredCollection();
            var stat = new BatchResultStatistic();
            // TotalBornSum adds live and stillborn counts per row before summing. Mummified and
            // dead counts go only into their own totals.
            stat.TotalBornSum = filteredItems.Sum(item => item.BatchCriterion.LivebornNumber + item.BatchCriterion.StillbornNumber);
            stat.LivebornSum = filteredItems.Sum(item => item.BatchCriterion.LivebornNumber);
            stat.MaleLivebornSum = filteredItems.Sum(item => item.BatchCriterion.MaleLivebornNumber);
            stat.FemaleLivebornSum = filteredItems.Sum(item => item.BatchCriterion.FemaleLivebornNumber);
            stat.StillbornSum = filteredItems.Sum(item => item.BatchCriterion.StillbornNumber);
            stat.MummifiedSum = filteredItems.Sum(item => item.BatchCriterion.MummifiedNumber);
            stat.DeadSum = filteredItems.Sum(item => item.BatchCriterion.DeadNumber);
            stat.KeptSum = filteredItems.Sum(item => item.BatchCriterion.KeptNumber);
            stat.LivebornWeightSum = filteredItems.Sum(item => item.BatchCriterion.LivebornTotalWeight);
            stat.WeanedBySum = filteredItems.Sum(item => item.BatchCriterion.WeanedByNumber);
            stat.WeanedByWeightSum = filteredItems.Sum(item => item.BatchCriterion.WeanedTotalWeight);
            // Pushes the totals into the bound properties, then re-evaluates the export and report
            // commands, whose rules read FilteredCount.
            RefreshStatistics(stat);
            RefreshReportingContextualRibbon();
        }

        void CurrentTabItemProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<BatchResultEntity>, ResultBatchResultModule, int> e)
        {
            ShowSowCareerSheetPreviewCommand.Refresh();
            RefreshReportingContextualRibbon();
        }
        #endregion

        #region ReceiveData
        // Méthode permettant d'envoyer des données au programme maître pour les sauvegarder
        private Dictionary<string, string> SendDataToView()
        {
            // Stores DifferenceKind under the key "DifferenceKind" as the enum's numeric value
            // written with the invariant culture, so ReadDataFromView parses it back the same way
            // on any locale.
            return new Dictionary<string, string>
{
                       {
                           "DifferenceKind",
                           Convert.ToString(EnumHelper.GetNumericValue(DifferenceKind), CultureInfo.InvariantCulture)
                           },
};
        }

        // Méthodes permettant de récupérer les données envoyées par le programme maître
        private void ReadDataFromView(Dictionary<string, string> data)
        {
            // Percentage is the result whenever the key is absent, the text is not an integer, or
            // the conversion throws before assignment.
            DifferenceKind = BatchResultKind.Percentage;

            if (data.ContainsKey("DifferenceKind"))
            {
                try
                {
                    int enumValue;
                    // When the text parses, DifferenceKind is set from the number and
                    // DifferenceKindGauge is set true only for Percentage. The gauge setter then
                    // writes DifferenceKind again from that flag, so any stored kind other than
                    // Percentage ends up as Total.
                    if (int.TryParse(data["DifferenceKind"], NumberStyles.Integer, CultureInfo.InvariantCulture, out enumValue))
                    {
                        DifferenceKind = EnumHelper.GetValueOfEnum<BatchResultKind>(enumValue);
                        DifferenceKindGauge = DifferenceKind == BatchResultKind.Percentage;
                    }
                }
                catch (Exception)
                {
                    // An exception during conversion is turned into the DifferenceKindInvalid
                    // business error instead of propagating. An exception from GetValueOfEnum
                    // leaves DifferenceKind at Percentage.
                    CheckBusinessError(BusinessErrorKindsCore.BatchResult.DifferenceKindInvalid, "Core.Breeding.Results.BatchResults.Errors.DifferenceKindInvalid");
                }
            }
            
        }
        #endregion

        #region DifferenceKind
        /// <summary>
        /// Description du champ DifferenceKindValue
        /// </summary>
        public static readonly ViewValueProperty<ResultBatchResultModule, bool> DifferenceKindValueProperty
         = new ViewValueProperty<ResultBatchResultModule, bool>("DifferenceKindValue");

        /// <summary>
        /// Description du champ DifferenceKindGauge
        /// </summary>
        public static readonly ViewValueProperty<ResultBatchResultModule, bool> DifferenceKindGaugeProperty
         = new ViewValueProperty<ResultBatchResultModule, bool>("DifferenceKindGauge");

        /// <summary>
        /// Keeps the two flags opposite: a new gauge value sets DifferenceKindValue to its
        /// negation, and that setter maps it to the same DifferenceKind the gauge setter chose. The
        /// display is refreshed only when an item is loaded and has at least one summary title.
        /// </summary>
        private static void DifferenceKindGaugeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<BatchResultEntity>, ResultBatchResultModule, bool> e)
        {
            e.EntityView.DifferenceKindValue = !e.CurrentValue;

            if (e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.SummaryBatchResults.Any())
            {
                e.EntityView.RefreshDifferenceDisplay();
            }
        }

        private static void DifferenceKindValueProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<BatchResultEntity>, ResultBatchResultModule, bool> e)
        {
            // Mirror of the gauge handler.
            e.EntityView.DifferenceKindGauge = !e.CurrentValue;

            if (e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.SummaryBatchResults.Any())
            {
                e.EntityView.RefreshDifferenceDisplay();
            }
        }

        /// <summary>
        /// Copies the current DifferenceKind into every item of the entity's summary lists,
        /// recursively, then refreshes the item view. Difference texts and gauge positions are not
        /// recomputed; only how they are shown changes.
        /// </summary>
        private void RefreshDifferenceDisplay()
        {
            if (CurrentItem.SummaryBatchResults.Any())
            {
                SetDifferenceResultKindTitle(CurrentEntity.SummaryBatchResults);
                CurrentItem.Refresh();
            }
        }

        #endregion

        #region Informations
        /// <summary>
        /// Lit la valeur de la propriété "Informations"
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public string BatchInformation
        {
            get
            {
                // The batch management mode is read for the production unit chosen in the filter.
                // The DependOn attributes re-evaluate this text when the context or the filter
                // flag toggles.
                BatchesManagementMode batchesManagementMode
                    = BreedingPreferenceContext.GetPreferenceBatchesManagement(FilterModule.CurrentItem.ProductionUnitId).BatchesManagementMode;

                // Period mode with both dates gives the period text. Period mode with a missing
                // date falls through to the batch branch, which applies only if a BatchId is set.
                if (batchesManagementMode == BatchesManagementMode.Period && FilterModule.CurrentItem.StartDate != null
                    && FilterModule.CurrentItem.EndDate != null)
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchResults.ResultBatchResultForm.InformationPeriod",
                                                                   FilterModule.CurrentItem.StartDate,
                                                                   FilterModule.CurrentItem.EndDate);
                }
                if(FilterModule.CurrentItem.BatchId != null)
                {
                    // Each evaluation reloads the batch through BatchDataProvider. On success the
                    // text carries the batch name, the localised label of the converted management
                    // mode and the batch event date; on failure it falls through to an empty
                    // string.
                    BusinessResult<Batch> batchResult = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, FilterModule.CurrentItem.ProductionUnitId, FilterModule.CurrentItem.BatchId.Value);
                    if(batchResult.IsSuccess)
                    {                       
                        return ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchResults.ResultBatchResultForm.InformationBatch",
                                                                   batchResult.Value.Name, EnumHelper.GetResourceString(BatchRule.ConvertBatchesManagementMode(batchesManagementMode)), batchResult.Value.EventDate);
                    }
                }
                // Empty when neither branch applies, for example in batch mode with no batch
                // selected.
                return string.Empty;               
            }
        }

        /// <summary>
        /// Lit la valeur de la propriété "ReportFormInformations"
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public string ReportFormBatchInformation
        {
            get
            {
                // Follows the same selection rules as BatchInformation, with report-specific
                // resource keys. The batch variant passes no batch name; reports get the name
                // through UF_TITLE in NeedUniqueFieldsData.
                BatchesManagementMode batchesManagementMode
                    = BreedingPreferenceContext.GetPreferenceBatchesManagement(FilterModule.CurrentItem.ProductionUnitId).BatchesManagementMode;

                if (batchesManagementMode == BatchesManagementMode.Period && FilterModule.CurrentItem.StartDate != null
                    && FilterModule.CurrentItem.EndDate != null)
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchResults.ResultBatchResultForm.ReportFormInformationPeriod",
                                                                   FilterModule.CurrentItem.StartDate,
                                                                   FilterModule.CurrentItem.EndDate);
                }
                if(FilterModule.CurrentItem.BatchId != null)
                {
                    BusinessResult<Batch> batchResult = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, FilterModule.CurrentItem.ProductionUnitId, FilterModule.CurrentItem.BatchId.Value);
                    if(batchResult.IsSuccess)
                    {                       
                        return ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchResults.ResultBatchResultForm.ReportFormInformationBatch",
                                                                   EnumHelper.GetResourceString(BatchRule.ConvertBatchesManagementMode(batchesManagementMode)), batchResult.Value.EventDate);
                    }
                }
                return string.Empty;               
            }
        }

        /// <summary>
        /// retourne ou défini la valeur d'affichage des composants DifferenceKindValue
        /// </summary>
        public bool DifferenceKindValue
        {
            get { return GetValue(DifferenceKindValueProperty); }
            set {
                    // true selects Total and false selects Percentage, the reverse of
                    // DifferenceKindGauge's mapping. Either setter alone therefore leaves
                    // DifferenceKind consistent with the pair.
                    SetValue(DifferenceKindValueProperty, value);
                    DifferenceKind = value ? BatchResultKind.Total : BatchResultKind.Percentage;
                }
        }

        /// <summary>
        /// retourne ou défini la valeur d'affichage des composants DifferenceKindGauge
        /// </summary>
        public bool DifferenceKindGauge
        {
            get { return GetValue(DifferenceKindGaugeProperty); }
            set {
                    SetValue(DifferenceKindGaugeProperty, value);
                    DifferenceKind = value ? BatchResultKind.Percentage : BatchResultKind.Total;
                }
        }

        /// <summary>
        /// retourne ou défini la valeur de DifferenceKind
        /// </summary>
        public BatchResultKind DifferenceKind { get; set; }

        /// <summary>
        /// retourne le droit d'acces'
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType AdditionalNoColumnRightType
        {
            get
            {
                // Reads a farm-level preference, not a per-unit one. The additional-number column
                // is readable only when input of that number is enabled, and denied otherwise.
                return (BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo ? RightType.Read : RightType.Deny);
            }
        }

        /// <summary>
        /// retourne le droit d'acces'
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType BreedColumnRightType
        {
            get
            {
                // With no production unit in the filter, the column is denied without reading the
                // preferences. Otherwise Read or Deny follows that unit's IsInputBreed.
                if (FilterModule.CurrentItem.ProductionUnitId.IsNullOrEmpty())
                    return RightType.Deny;
                return (BreedingPreferenceContext.GetPreferenceInputProductionUnit(FilterModule.CurrentItem.ProductionUnitId).IsInputBreed ? RightType.Read : RightType.Deny);
            }
        }

        /// <summary>
        /// retourne le droit d'acces'
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType CoveringMomentColumnRightType
        {
            get
            {
                // Same rule as BreedColumnRightType, driven by the unit's IsInputCoveringMoment.
                if (FilterModule.CurrentItem.ProductionUnitId.IsNullOrEmpty())
                    return RightType.Deny;
                return (BreedingPreferenceContext.GetPreferenceInputProductionUnit(FilterModule.CurrentItem.ProductionUnitId).IsInputCoveringMoment ? RightType.Read : RightType.Deny);
            }
        }

        /// <summary>
        /// retourne le droit d'acces'
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public bool PreferenceMaleLiveborn
        {
            get
            {
                // These Preference flags return false when no production unit is chosen, and
                // otherwise the unit's input preference of the same name. Unlike the column rights
                // above, they are plain booleans.
                if (FilterModule.CurrentItem.ProductionUnitId.IsNullOrEmpty())
                    return false;
                return BreedingPreferenceContext.GetPreferenceInputProductionUnit(FilterModule.CurrentItem.ProductionUnitId).IsInputMaleLiveborn;
            }
        }

        /// <summary>
        /// retourne le droit d'acces'
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public bool PreferenceFemaleLiveborn
        {
            get
            {
                if (FilterModule.CurrentItem.ProductionUnitId.IsNullOrEmpty())
                    return false;
                return BreedingPreferenceContext.GetPreferenceInputProductionUnit(FilterModule.CurrentItem.ProductionUnitId).IsInputFemaleLiveborn;
            }
        }

        /// <summary>
        /// retourne le droit d'acces'
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public bool PreferenceLivebornWeight
        {
            get
            {
                if (FilterModule.CurrentItem.ProductionUnitId.IsNullOrEmpty())
                    return false;
                return BreedingPreferenceContext.GetPreferenceInputProductionUnit(FilterModule.CurrentItem.ProductionUnitId).IsInputLivebornWeight;
            }
        }

        /// <summary>
        /// retourne le droit d'acces'
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public bool PreferenceKept
        {
            get
            {
                if (FilterModule.CurrentItem.ProductionUnitId.IsNullOrEmpty())
                    return false;
                return BreedingPreferenceContext.GetPreferenceInputProductionUnit(FilterModule.CurrentItem.ProductionUnitId).IsInputKept;
            }
        }

        /// <summary>
        /// retourne le droit d'acces'
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public bool PreferenceMummified
        {
            get
            {
                if (FilterModule.CurrentItem.ProductionUnitId.IsNullOrEmpty())
                    return false;
                return BreedingPreferenceContext.GetPreferenceInputProductionUnit(FilterModule.CurrentItem.ProductionUnitId).IsInputMummified;
            }
        }

        /// <summary>Indique si le domaine du serveur est sur le pays localisé.</summary>
        public static bool DomainCountryFR
        {
            get
            {
                // False when there is no ServiceContext. Otherwise true only when the installed
                // licence's country maps to CountryCode.France.
                return ServiceContext.Current == null ? false : POCountryHelper.GetCountryCode(ServiceContext.Current.InstalledLicence.Country) == CountryCode.France;
            }
        }
        #endregion


        #region Load

        /// <summary>
        /// Exécute le chargement des résultats.
        /// </summary>
        protected void Load()
        {
            // Load uses the navigation context's production unit, not the filter's. With no unit
            // selected, nothing is loaded and no entity is created.
            var navigationContext = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            Guid? productionUnitId = navigationContext.ProductionUnitId;
            if (productionUnitId != null)
            {
                Wait.ShowWaitStatus();

                // Instanciation du retour du chargement des résultats et récupération des résultats
                var batchResultLoaded = new BusinessResult<SowBatchResultLoaded>();
                // This empty SowBatchResultLoaded is never filled from the service. It only
                // supplies the criterion for the summary titles of the empty entity built below.
                batchResultLoaded.Value = new SowBatchResultLoaded();

                // On met à jour les paramètres du filtre
                FilterBatchResult filterEntity = new FilterBatchResult()
                {
                    ProductionUnitId = productionUnitId.Value
                };

                // On détermine la date du dernier batch terminé
                BusinessResult<Guid?> lastBatchResult = new BusinessResult<Guid?>();
                // Outside Period mode, the default filter points at the last ended batch, and a
                // failed lookup leaves BatchId null. Period mode never sets dates here.
                if (BreedingPreferenceContext.GetPreferenceBatchesManagement(productionUnitId.Value).BatchesManagementMode != BatchesManagementMode.Period)
                {                    
                    lastBatchResult = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).GetLastBatchEnded(UserContext.Current.Specification.Id, productionUnitId.Value);
                    if (lastBatchResult.IsSuccess)
                    {
                        filterEntity.BatchId = lastBatchResult.Value;
                    }  
                }
                // On met a jour le filtre
                FilterModule.SetDefaultFilter(filterEntity);

                // On applique le filtre (seulement s'il n'y a pas d'erreur)
                ApplyFilter(filterEntity);


                // S'il n'y a pas de résultat, on le crée pour pouvoir afficher les colonnes
                if(!filterEntity.BatchId.HasValue && !filterEntity.StartDate.HasValue 
                    && !filterEntity.EndDate.HasValue)
                {
                    // Reached when the filter carries no batch and no dates, for example always in
                    // Period mode at start, or when no batch has ended. One blank SowBatchResult
                    // row and titles from an empty criterion let the grid and the tree show their
                    // columns.
                    BatchResultEntity lastBatchResultEntity = new BatchResultEntity();
                    lastBatchResultEntity.SummaryBatchResults = new List<SummaryBatchResultTitle>();

                    // On modifie le paramètre de visibilité pour afficher les colonnes
                    lastBatchResultEntity.SowBatchResults = new List<SowBatchResult> { new SowBatchResult { BatchCriterion = new SowBatchCriterion() } };
                    lastBatchResultEntity.SummaryBatchResults = CreateSummaryBatchResultTitles(batchResultLoaded.Value.BatchCriterion);

                    // Assigning CurrentEntity is what gives CurrentItem its new view, so the
                    // expansion reset must come after it.
                    CurrentEntity = lastBatchResultEntity;
                    ChangeTreeViewExpanded(CurrentItem.SummaryBatchResults, true, false);
                }
            }
        }

        /// <summary>
        /// charge, Crée, et initialise les résultats à partir de la requête au programme serveur.
        /// </summary>
        /// <param name="batchResultLoaded">Résultats contenu dans un unique object sous forme de tableau de casillier 
        /// avec des paramètres de  visibilité.</param>
        private void LoadBatchResult(SowBatchResultLoaded batchResultLoaded)
        {
            // Builds a new entity from the service result instead of changing the current one. The
            // summary tree is then derived from the loaded BatchCriterion.
            var batchResultEntity = new BatchResultEntity();

            batchResultEntity.SowBatchResults = batchResultLoaded.SowBatches;
            batchResultEntity.BatchCriterion = batchResultLoaded.BatchCriterion;

            // Flipping ApplyFilterChanged tells BatchInformation, the column rights and the
            // preview and cull commands that a new filter result arrived.
            ApplyFilterChanged = !ApplyFilterChanged;

            // Renseignement du cache de verrat
            InstanceFor<BoarResultDataProvider>(BoarResultDataProvider.Description).UpdateCache(batchResultLoaded.Boars);

            // Titles are built after the boar cache update and before the entity is assigned, so
            // the tree is complete when the view first sees it.
            batchResultEntity.SummaryBatchResults = CreateSummaryBatchResultTitles(batchResultEntity.BatchCriterion);

            // On affecte les résultats de la requete à la vue
            CurrentEntity = batchResultEntity;
            // The expansion reset, the refresh and the ribbon update need CurrentItem, which only
            // reflects the new entity after the assignment above.
            ChangeTreeViewExpanded(CurrentItem.SummaryBatchResults, true, false);
            
            CurrentItem.Refresh();
            RefreshReportingContextualRibbon();
        }

        #endregion Load

        #region Event

        /// <summary>
        /// Evénement lorsqu'on demande un rafraichissement de la fiche de résultat.
        /// </summary>
        /// <param name="sender">Initiateur de l'action.</param>
        /// <param name="e">Argument permettant de gérer l'action.</param>
        void Manager_RefreshExecuted(object sender, ExecutedEventArgs e)
        {
            // A refresh request does not reload directly; it executes the filter module's
            // ApplyFiltersCommand with a null parameter.
            FilterModule.ApplyFiltersCommand.Execute(null);
        }

        /// <summary>
        /// Evénement lorsqu'on effectue une modification d'un filtre.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Argument permettant de gérer l'action.</param>
        void FilterModule_ModifyingFilters(object sender, EventArgs e)
        {
            // OnReportCommandCanExecute disables report commands while the filter is being
            // modified, so the ribbon is re-evaluated on each modification.
            RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// Evénement sur l'effacement du filtre.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Argument permettant de gérer l'action.</param>
        private void FilterModule_ClearFilters(object sender, ClearFiltersEventArgs<FilterBatchResult> e)
        {
            // On met a jour les batchs de résultats truies
            Wait.ShowWaitStatus();
            // Clearing calls no service. An empty entity with one blank row replaces the results,
            // the totals become null, and the flag flip makes dependent properties re-read the
            // cleared filter.
            var batchResultEntity = new BatchResultEntity();

            // On modifie le paramètre de visibilité pour afficher les colonnes
            batchResultEntity.SowBatchResults = new List<SowBatchResult> { new SowBatchResult { BatchCriterion = new SowBatchCriterion() } };
            // The titles are built from this new entity's BatchCriterion, which has not been
            // assigned here.
            batchResultEntity.SummaryBatchResults = CreateSummaryBatchResultTitles(batchResultEntity.BatchCriterion);
            
            CurrentEntity = batchResultEntity;
            ChangeTreeViewExpanded(CurrentItem.SummaryBatchResults, true, false);
            ApplyFilterChanged = !ApplyFilterChanged;
            // A new BatchResultStatistic has every total null, so every total shown becomes empty.
            RefreshStatistics(new BatchResultStatistic());
            RefreshReportingContextualRibbon();
        }
        
        /// <summary>
        /// Evénement sur la demande d'application du filtre choisit.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Argument permettant de gérer l'action.</param>
        void FilterModule_ApplyFilters(object sender, ApplyFiltersEventArgs<FilterBatchResult> e)
        {
            Wait.ShowWaitStatus();
            ApplyFilter(e.FilterEntity);
        }

        /// <summary>
        /// applique le filtre spécifié
        /// </summary>
        /// <param name="filterEntity">nouveau filtre</param>
        public void ApplyFilter(FilterBatchResult filterEntity)
        {
            if(filterEntity == null)
            {
                // Precondition: a filter entity is required; null throws ArgumentNullException.
                throw new ArgumentNullException("filterEntity");
            }
            // The mode decides which service call is made. The farm comes from the navigation
            // context, and its FarmId must have a value because .Value is read unconditionally.
            BatchesManagementMode batchesManagementMode = BreedingPreferenceContext.GetPreferenceBatchesManagement(filterEntity.ProductionUnitId).BatchesManagementMode;
            BusinessResult<SowBatchResultLoaded> batchResult = new BusinessResult<SowBatchResultLoaded>();  
            Guid farmId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value;
            // Period mode needs both StartDate and EndDate; with one missing, no call is made even
            // if a BatchId is set. The other modes use only BatchId. Both calls pass
            // DateTime.Today.
            if (batchesManagementMode == BatchesManagementMode.Period)
            {
                if (filterEntity.StartDate != null && filterEntity.EndDate != null)
                {
                    batchResult = ServiceProviderHelper<IBatchResultService>.Instance.LoadBatchResultPeriod(UserContext.Current.Specification.Id, 
                        filterEntity.ProductionUnitId, farmId, filterEntity.StartDate.Value, filterEntity.EndDate.Value, DateTime.Today);
                }
            }
            else if(filterEntity.BatchId != null)
            {
                batchResult = ServiceProviderHelper<IBatchResultService>.Instance.LoadBatchResultBatch(UserContext.Current.Specification.Id, filterEntity.ProductionUnitId, farmId, 
                                filterEntity.BatchId.Value, DateTime.Today);
            }  

            // The view is replaced only when the filter holds some selection and
            // CheckBusinessResult accepts the result. A filter with nothing set leaves the current
            // entity untouched.
            if((filterEntity.StartDate != null || filterEntity.EndDate != null || filterEntity.BatchId != null)
                && CheckBusinessResult(batchResult)) 
            {
                LoadBatchResult(batchResult.Value);
            }
        }

        /// <summary>
        /// construit la totalité des titres des items des resultats
        /// </summary>
        /// <param name="batchCriterion">element où chercher les valeurs </param>
        /// <returns>Contient la totalité des resultats, et des informations sur quel coté les positionné</returns>
        private List<SummaryBatchResultTitle> CreateSummaryBatchResultTitles(BatchResultCriterion batchCriterion)
        {
            // The result model of kind BreedingBatchResult defines the structure, and each
            // top-level model item can become one title.
            var summaryBatchResultTitles = new List<SummaryBatchResultTitle>();

            BusinessResult<ResultModel> modelResult = InstanceFor<ResultModelDataProvider>(ResultModelDataProvider.Description).LoadResultModel(UserContext.Current.Specification.Id, ResultModelKind.BreedingBatchResult);
            // A failed model load is reported to the user here, and no title is built.
            CheckBusinessResult(modelResult);
            if (!modelResult.IsSuccess)
                return summaryBatchResultTitles;

            PreferenceTargetAlert preferenceTargetAlert = null;
            // Target alerts are read only when the result model loaded.
            if (modelResult.IsSuccess)            
                preferenceTargetAlert = BreedingPreferenceContext.GetPreferenceTargetAlert(FilterModule.CurrentItem.ProductionUnitId);
                

            // For each top-level item, the title name comes from its criterion's resource key. The
            // covering, farrowing and weaning titles also take their date from the batch
            // criterion; other titles get no date, and a null batch criterion gives no date to any
            // title.
            foreach (var item in modelResult.Value.Items)
            {
                var resultCriterion = InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(item.ResultId);
                var summaryBatchResult = new SummaryBatchResultTitle()
                {
                    Items = new List<SummaryBatchResultItem>()
                };
                // If the criterion cannot be loaded, the title stays nameless but its sub-items
                // are still built.
                if(resultCriterion != null) 
                {
                    summaryBatchResult.Name = ApplicationResources.Instance.GetString(resultCriterion.Name);
                    if(batchCriterion != null)
                    {
                        switch(resultCriterion.Id)
                        {
                            case Result.BatchCoveringTitle:
                                summaryBatchResult.Date = batchCriterion.CoveringDate;
                                break;
                            case Result.BatchFarrowingTitle:
                                summaryBatchResult.Date = batchCriterion.FarrowingDate;
                                break;
                            case Result.BatchWeaningTitle:
                                summaryBatchResult.Date = batchCriterion.LastWeaningDate;
                                break;
                        }
                    };
                }
                
                // Sub-items are built recursively into summaryBatchResult.Items, and only visible
                // ones are added.
                if (!item.SubItems.IsNullOrEmpty())
                {
                    CreateSubItems(item.SubItems, summaryBatchResult.Items, preferenceTargetAlert, batchCriterion);
                }

                // A title is kept only if at least one direct item is visible, so a section whose
                // items are all hidden by preferences disappears.
                if(summaryBatchResult.Items.Any())
                    summaryBatchResultTitles.Add(summaryBatchResult);
            }
            return summaryBatchResultTitles;
        }

        /// <summary>
        /// Création du tableau d'items correspondant à la maquette
        /// </summary>
        /// <param name="modelItems"></param>
        /// <param name="items"></param>
        /// <param name="preferenceTargetAlert"></param>
        private void CreateSubItems(List<ResultModelItem> modelItems, List<SummaryBatchResultItem> items, PreferenceTargetAlert preferenceTargetAlert, BatchResultCriterion batchCriterion)
        {
            // Each model item yields at most one SummaryBatchResultItem in items. Its visibility
            // flag starts false and only CalculateBatchResultValue sets it, so an item whose
            // criterion cannot be loaded is never shown.
            foreach (var modelItem in modelItems)
            {
                var itemisVisible = false;
                SummaryBatchResultItem summaryBatchResultItem = new SummaryBatchResultItem();
                ResultCriterion resultCriterion = InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(modelItem.ResultId);
                if(resultCriterion != null)
                {                 
                    summaryBatchResultItem.ResultCriterionId = modelItem.ResultId;
                    summaryBatchResultItem.IsImportant = modelItem.IsImportant;
                    summaryBatchResultItem.DifferenceResultKind = DifferenceKind;
                    // The format comes from criterion.Format. For example, "N1" gives "{0:N1}", so
                    // 10.26 shows as 10.3 under an English culture; an empty format gives plain
                    // "{0}".
                    string format = "{0}";
                    if (resultCriterion != null && !string.IsNullOrEmpty(resultCriterion.Format))
                    {
                        format = "{0:" + resultCriterion.Format + "}";
                    }
                    summaryBatchResultItem.Value = CalculateBatchResultValue(resultCriterion, format, batchCriterion, ref itemisVisible);
                    // Target, difference and gauge are filled only when the criterion names a
                    // target preference and an alert set was loaded. The raw target is read from
                    // preferenceTargetAlert through that preference.
                    if (resultCriterion.TargetPreference != null && preferenceTargetAlert != null)
                    {
                        object preferenceValue = null;
                        preferenceValue = PreferenceAttribute.GetValue(preferenceTargetAlert, resultCriterion.TargetPreference.Value);
                        // In Period mode with both filter dates, the target is rescaled by
                        // BatchResultRule.ProrataPreferenceValue using the alert's BatchPeriod and
                        // the filter's start and end dates.
                        if(BreedingPreferenceContext.GetPreferenceBatchesManagement(FilterModule.CurrentItem.ProductionUnitId).BatchesManagementMode == BatchesManagementMode.Period
                            && FilterModule.CurrentItem.StartDate != null && FilterModule.CurrentItem.EndDate != null)
                        {
                            preferenceValue = BatchResultRule.ProrataPreferenceValue(resultCriterion.TargetPreference.Value, preferenceValue, preferenceTargetAlert.BatchPeriod, FilterModule.CurrentItem.StartDate.Value, FilterModule.CurrentItem.EndDate.Value);
                        }
                        
                        // A null target formats to an empty string, which skips the difference and
                        // the gauge. A target of 10.5 with "{0:N1}" gives "10.5" and enables both.
                        summaryBatchResultItem.Target = string.Format(CultureInfo.CurrentCulture, format, preferenceValue);
                        if (string.IsNullOrEmpty(summaryBatchResultItem.Target) == false)
                        {
                            summaryBatchResultItem.DifferenceValue = CalculateDifferenceString(batchCriterion, resultCriterion, preferenceValue, format);
                            summaryBatchResultItem.GaugePosition = CalculateDifferenceGauge(batchCriterion, resultCriterion, preferenceValue);
                        }
                    }
                }
                // Hidden items are not added. The SubItems built below hang off the discarded
                // item, so visible descendants of a hidden item are not shown either.
                if (itemisVisible)
                {
                    items.Add(summaryBatchResultItem);
                }

                // Recursion gives the item tree the same depth as the model, passing the same
                // alert set and batch criterion down.
                if (!modelItem.SubItems.IsNullOrEmpty())
                {
                    summaryBatchResultItem.SubItems = new List<SummaryBatchResultItem>();
                    CreateSubItems(modelItem.SubItems, summaryBatchResultItem.SubItems, preferenceTargetAlert, batchCriterion);
                }
                
            }
        }

        /// <summary>
        /// renvoi la valeur du batch sur un besoin données 
        /// </summary>
        /// <param name="criterion">besoin</param>
        /// <param name="format">Format d'affichage de la valeur.</param>
        /// <param name="batchCriterion">element dans lequel trouver le résultat</param>
        /// <param name="itemIsVisible">Indique si les items sont visiblent</param>
        /// <returns>string représentant la valeur du besoin </returns>
        private string CalculateBatchResultValue(ResultCriterion criterion, string format, BatchResultCriterion batchCriterion, ref bool itemIsVisible)
        {
            //Calcul de la valeur
            object value;
            string resultValue = null;
            // Reads the property named by criterion.PropertyName from the batch criterion, and a
            // null value gives null text. The visibility flag is OR-ed, so once it is true for an
            // item it stays true.
            if (PropertyUtils.GetValueProperty(batchCriterion, criterion.PropertyName, out value))
            {
                resultValue = value == null ? null : string.Format(CultureInfo.CurrentCulture, format, value);
            }

            // Mise a jour de l'indicateur de visibilité
            itemIsVisible |= ShowCriterion(criterion.Id, value, batchCriterion);
            return resultValue;
        }

        /// <summary>
        /// renvoi la position de la gauge sur un besoin données 
        /// </summary>
        /// <param name="batchCriterion"></param>
        /// <param name="criterion"></param>
        /// <param name="targetValue"></param>
        /// <returns>décimal représentant la valeur du besoin </returns>
        public static decimal? CalculateDifferenceGauge(BatchResultCriterion batchCriterion, ResultCriterion criterion, object targetValue)
        {
            // Returns null unless the criterion has both a target preference and a standard
            // deviation and the difference can be computed.
            decimal? resultValue = null;
            if (criterion != null)
            {
                if (criterion.TargetPreference != null)
                {
                    decimal? standardDeviation = criterion.StandardDeviation;
                    if (standardDeviation != null)
                    {
                        object value = null;
                        object currentValue = null;
                        if (batchCriterion != null && PropertyUtils.GetValueProperty(batchCriterion, criterion.PropertyName, out value))
                        {
                            currentValue = value;
                        }

                        // The gauge position is the difference measured in standard deviations,
                        // with its sign set by StandardDeviationDirection (default 1). For
                        // example, real 12, target 10.5 and deviation 0.5 give 3, and direction -1
                        // gives -3.
                        resultValue = ComputeDifferenceValue(currentValue, targetValue);
                        if (resultValue != null)
                        {
                            standardDeviation = resultValue / criterion.StandardDeviation;
                            var direction = criterion.StandardDeviationDirection ?? 1;
                            resultValue = standardDeviation * direction;
                        }
                    }
                }
            }
            return resultValue;
        }

        /// <summary>
        /// renvoi la valeur du batch sur un besoin données 
        /// </summary>
        /// <param name="batchCriterion">element dans lequel trouver le résultat</param>
        /// <param name="criterion">besoin précis</param>
        /// <param name="targetValue">nouvelle valeur</param>
        /// <param name="format">Format d'affichage de la valeur.</param>
        /// <returns>string représentant la valeur du besoin </returns>
        public static string CalculateDifferenceString(BatchResultCriterion batchCriterion, ResultCriterion criterion, object targetValue, string format)
        {
            if(criterion == null)
            {
                // Throws for a null criterion; the batch criterion is passed to
                // PropertyUtils.GetValueProperty as given.
                throw new ArgumentNullException("criterion");
            }

            string resultValue = null;
            object value = null;
            object currentValue = null;
            // The current value is the criterion property read from the batch. If the lookup fails
            // it stays null, and ComputeDifferenceValue then yields null.
            if (PropertyUtils.GetValueProperty(batchCriterion, criterion.PropertyName, out value))
            {
                currentValue = value;
            }

            // A criterion without a target preference gives a null difference even when a value
            // exists.
            if(criterion.TargetPreference != null)
            {
                resultValue = DifferenceString(currentValue, targetValue, format);
            }
            return resultValue;
        }

        /// <summary>
        /// renvoi la différence litteral entre la valeur et la cible
        /// </summary>
        /// <param name="currentValue">valeur actuelle</param>
        /// <param name="targetValue">valeur de la cible</param>
        /// <param name="format">Format d'affichage de la valeur.</param>
        /// <returns>string représentant la différence entre la valeur et la cible</returns>
        private static string DifferenceString(object currentValue, object targetValue, string format)
        {
            // Forwards with coefficient 1, so the result is real minus target, unchanged.
            return DifferenceString(currentValue, targetValue, format, 1);
        }

        /// <summary>
        /// renvoi la différence litteral entre la valeur et la cible
        /// </summary>
        /// <param name="currentValue">valeur actuelle</param>
        /// <param name="targetValue">valeur de la cible</param>
        /// <param name="format">Format d'affichage de la valeur.</param>
        /// <param name="coef">coefficient multiplicateur de la différence (utilisé pour faire l'inverse)</param>
        /// <returns>string représentant la différence entre la valeur et la cible</returns>
        private static string DifferenceString(object currentValue, object targetValue, string format, int coef)

        {
            string resultValue = null;
            // coef multiplies the difference before formatting. For example, coef -1 turns real 12
            // and target 10.5 into -1.5. The result is null when the two values cannot be
            // subtracted.
            decimal? diffValue = ComputeDifferenceValue(currentValue, targetValue);

            if (diffValue != null)
            {
                resultValue = string.Format(CultureInfo.CurrentCulture, format, diffValue.Value * coef);
            }
            return resultValue;

        }

        /// <summary>
        /// Subtracts the target from the current value for decimal and int operands in any mix,
        /// returning a decimal. A null operand or any other type gives null. For example, int 12
        /// and decimal 10.5 give 1.5, while a boxed double gives null because it is neither
        /// decimal? nor int?.
        /// </summary>
        private static decimal? ComputeDifferenceValue(object currentValue, object targetValue)
        {
            decimal? diffValue = null;

            decimal? currentDecimal = currentValue as decimal?;
            decimal? targetDecimal = targetValue as decimal?;

            if (currentDecimal != null && targetDecimal != null)
            {
                diffValue = currentDecimal - targetDecimal;
            }
            else
            {
                int? currentInt = currentValue as int?;
                int? targetInt = targetValue as int?;
                if (currentInt != null && targetInt != null)
                {
                    // Two ints are subtracted as ints before conversion; for example 12 - 10 gives
                    // 2.
                    diffValue = (decimal)(currentInt - targetInt);
                }
                else if (currentInt != null && targetDecimal != null)
                {
                    diffValue = (decimal)currentInt - targetDecimal;
                }
                else if (currentDecimal != null && targetInt != null)
                {
                    diffValue = currentDecimal - (decimal)targetInt;
                }
            }
            return diffValue;
        }

        /// <summary>
        /// Decides visibility per result id from the filter's production-unit preferences, and ids
        /// not listed are visible. For example, BatchKeptNumber with IsInputKept false is still
        /// shown when the batch has a value such as 3, while BatchMaleLivebornNumber follows its
        /// preference alone.
        /// </summary>
        private bool ShowCriterion(Result id, object criterionValue, BatchResultCriterion batchCriterion)
        {
            var preferenceInput = BreedingPreferenceContext.GetPreferenceInputProductionUnit(FilterModule.CurrentEntity.ProductionUnitId);
            bool visible = true;
            if (id == Result.BatchMaleLivebornNumber)
            {
                visible = preferenceInput.IsInputMaleLiveborn;
            }
            else if (id == Result.BatchFemaleLivebornNumber)
            {
                visible = preferenceInput.IsInputFemaleLiveborn;
            }
            else if (id == Result.BatchKeptNumber)
            {
                visible = preferenceInput.IsInputKept || criterionValue != null;
            }
            else if (id == Result.BatchMummifiedByParity)
            {
                visible = preferenceInput.IsInputMummified || criterionValue != null;
            }
            else if (id == Result.BatchMummifiedNumber)
            {
                visible = preferenceInput.IsInputMummified || criterionValue != null;
            }
            else if (id == Result.BatchKeptByParity)
            {
                visible = preferenceInput.IsInputKept || criterionValue != null;
            }
            //Par défaut Boiterie en visible dans la maquette.
            else if (id == Result.BatchLivebornWeightAverageValue)
            {
                visible = preferenceInput.IsInputLivebornWeight;
            }
            else if (id == Result.WeaningKept)
            {
                // These ids ignore preferences and are shown only when the batch supplies a value.
                visible = criterionValue != null;
            }
            else if (id == Result.AverageMumificationDay)
            {
                visible = criterionValue != null;
            }
            else if (id == Result.TotalMumificationDay)
            {
                visible = criterionValue != null;
            }
            else if (id == Result.TotalMummiesDay)
            {
                visible = criterionValue != null;
            }
            else if (id == Result.AdoptiveWeaningKept)
            {
                visible = criterionValue != null;
            }
            else if (id == Result.AdoptiveAverageWeaningAge)
            {
                // Visibility here depends not on the criterion's own value but on whether the
                // batch has either adoptive or artificial weaned counts; a null batch criterion
                // hides it.
                visible = batchCriterion != null && (batchCriterion.AdoptiveWeaningWeanedByNumber != null || batchCriterion.ArtificialWeaningWeanedByNumber != null);
            }
            else if (id == Result.AverageMummiesDay)
            {
                visible = criterionValue != null;
            }
            return visible;
        }

        /// <summary>
        /// Set si la comparaison est en pourcentage ou en valeur
        /// </summary>
        private void SetDifferenceResultKindTitle(List<SummaryBatchResultTitle> titles)
        {
            // Titles without items are skipped, and each title's items are updated recursively.
            foreach (SummaryBatchResultTitle title in titles)
            {
                if (title.Items.Any())
                {
                    SetDifferenceResultKindItem(title.Items);
                }
            }
        }
        /// <summary>
        ///  Set si la comparaison est en pourcentage ou en valeur
        /// </summary>
        private void SetDifferenceResultKindItem(List<SummaryBatchResultItem> items)
        {
            // Sets the current DifferenceKind on every item at every depth; values, targets and
            // differences are left as they were.
            foreach (SummaryBatchResultItem item in items)
            {
                item.DifferenceResultKind = DifferenceKind;

                if (item.SubItems != null && item.SubItems.Any())
                {
                    SetDifferenceResultKindItem(item.SubItems);
                }
            }
        }
        #endregion

        #region Statistics
        /// <summary>
        /// Informations supplémentaire sur les cumuls des batch résultats
        /// </summary>
        private class BatchResultStatistic
        {
            /// <summary>
            /// Retourne ou définit le nombre total d'être vivant et mort né
            /// </summary>
            public int? TotalBornSum { get; set; }

            /// <summary>
            /// Retourne ou définit le nombre total des vivants
            /// </summary>
            public int? LivebornSum { get; set; }

            /// <summary>
            /// Retourne ou définit le nombre de males vivants
            /// </summary>
            public int? MaleLivebornSum { get; set; }

            /// <summary>
            /// Retourne ou définit le nombre de females vivantes
            /// </summary>
            public int? FemaleLivebornSum { get; set; }

            /// <summary>
            /// Retourne ou définit le nombre de morts né
            /// </summary>
            public int? StillbornSum { get; set; }

            /// <summary>
            /// Retourne ou définit le nombre de mortes
            /// </summary>
            public int? MummifiedSum { get; set; }

            /// <summary>
            /// Retourne ou définit le nombre d'être vivant et mort
            /// </summary>
            public int? DeadSum { get; set; }

            /// <summary>
            /// Retourne ou définit le nombre de garder
            /// </summary>
            public int? KeptSum { get; set; }

            /// <summary>
            /// Retourne ou définit le poid total des être vivant
            /// </summary>
            public decimal? LivebornWeightSum { get; set; }

            /// <summary>
            /// Retourne ou définit le nombre de sevré
            /// </summary>
            public decimal? WeanedBySum { get; set; }

            /// <summary>
            /// Retourne ou définit le poid total sevré
            /// </summary>
            public decimal? WeanedByWeightSum { get; set; }
        }
        #endregion

        #region Totals
        /// <summary>
        /// Retourne ou définit le nombre total des nés
        /// </summary>
        public int? TotalBornSum
        {
            // These totals are written only by RefreshStatistics, with sums from
            // SowBatchResults_FilteredCollectionChanged or with nulls from
            // FilterModule_ClearFilters.
            get { return GetValue(TotalBornSumProperty); }
            set { SetValue(TotalBornSumProperty, value); }
        }
        /// <summary>
        /// Définit la commande <see cref="TotalBornSumProperty"/>.
        /// </summary>
        public static readonly ViewValueProperty<ResultBatchResultModule, int?> TotalBornSumProperty = new ViewValueProperty<ResultBatchResultModule, int?>("TotalBornSum");

        /// <summary>
        /// Retourne ou définit le nombre total des vivants
        /// </summary>
        public int? LivebornSum
        {
            get { return GetValue(LivebornSumProperty); }
            set { SetValue(LivebornSumProperty, value); }
        }
        /// <summary>
        /// Définit la commande <see cref="LivebornSumProperty"/>.
        /// </summary>
        public static readonly ViewValueProperty<ResultBatchResultModule, int?> LivebornSumProperty = new ViewValueProperty<ResultBatchResultModule, int?>("LivebornSum");

        /// <summary>
        /// Retourne ou définit le nombre total des males
        /// </summary>
        public int? MaleLivebornSum
        {
            get { return GetValue(MaleLivebornSumProperty); }
            set { SetValue(MaleLivebornSumProperty, value); }
        }
        /// <summary>
        /// Définit la commande <see cref="MaleLivebornSumProperty"/>.
        /// </summary>
        public static readonly ViewValueProperty<ResultBatchResultModule, int?> MaleLivebornSumProperty = new ViewValueProperty<ResultBatchResultModule, int?>("MaleLivebornSum");

        /// <summary>
        /// Retourne ou définit le nombre total des femelles
        /// </summary>
        public int? FemaleLivebornSum
        {
            get { return GetValue(FemaleLivebornSumProperty); }
            set { SetValue(FemaleLivebornSumProperty, value); }
        }
        /// <summary>
        /// Définit la commande <see cref="FemaleLivebornSumProperty"/>.
        /// </summary>
        public static readonly ViewValueProperty<ResultBatchResultModule, int?> FemaleLivebornSumProperty = new ViewValueProperty<ResultBatchResultModule, int?>("FemaleLivebornSum");

        /// <summary>
        /// Retourne ou définit le nombre total des morts nés
        /// </summary>
        public int? StillbornSum
        {
            get { return GetValue(StillbornSumProperty); }
            set { SetValue(StillbornSumProperty, value); }
        }
        /// <summary>
        /// Définit la commande <see cref="StillbornSumProperty"/>.
        /// </summary>
        public static readonly ViewValueProperty<ResultBatchResultModule, int?> StillbornSumProperty = new ViewValueProperty<ResultBatchResultModule, int?>("StillbornSum");

        /// <summary>
        /// Retourne ou définit le nombre total des momies
        /// </summary>
        public int? MummifiedSum
        {
            get { return GetValue(MummifiedSumProperty); }
            set { SetValue(MummifiedSumProperty, value); }
        }
        /// <summary>
        /// Définit la commande <see cref="MummifiedSumProperty"/>.
        /// </summary>
        public static readonly ViewValueProperty<ResultBatchResultModule, int?> MummifiedSumProperty = new ViewValueProperty<ResultBatchResultModule, int?>("MummifiedSum");

        /// <summary>
        /// Retourne ou définit le nombre total des morts
        /// </summary>
        public int? DeadSum
        {
            get { return GetValue(DeadSumProperty); }
            set { SetValue(DeadSumProperty, value); }
        }
        /// <summary>
        /// Définit la commande <see cref="DeadSumProperty"/>.
        /// </summary>
        public static readonly ViewValueProperty<ResultBatchResultModule, int?> DeadSumProperty = new ViewValueProperty<ResultBatchResultModule, int?>("DeadSum");

        /// <summary>
        /// Retourne ou définit le nombre total des conservés
        /// </summary>
        public int? KeptSum
        {
            get { return GetValue(KeptSumProperty); }
            set { SetValue(KeptSumProperty, value); }
        }
        /// <summary>
        /// Définit la commande <see cref="KeptSumProperty"/>.
        /// </summary>
        public static readonly ViewValueProperty<ResultBatchResultModule, int?> KeptSumProperty = new ViewValueProperty<ResultBatchResultModule, int?>("KeptSum");

        /// <summary>
        /// Retourne ou définit le poids moyen des vivants
        /// </summary>
        public decimal? LivebornWeightSum
        {
            get { return GetValue(LivebornWeightSumProperty); }
            set { SetValue(LivebornWeightSumProperty, value); }
        }
        /// <summary>
        /// Définit la commande <see cref="LivebornWeightSumProperty"/>.
        /// </summary>
        public static readonly ViewValueProperty<ResultBatchResultModule, decimal?> LivebornWeightSumProperty = new ViewValueProperty<ResultBatchResultModule, decimal?>("LivebornWeightSum");

        /// <summary>
        /// Retourne ou définit le nombre total des sevrés
        /// </summary>
        public decimal? WeanedBySum
        {
            get { return GetValue(WeanedBySumProperty); }
            set { SetValue(WeanedBySumProperty, value); }
        }
        /// <summary>
        /// Définit la commande <see cref="WeanedBySumProperty"/>.
        /// </summary>
        public static readonly ViewValueProperty<ResultBatchResultModule, decimal?> WeanedBySumProperty = new ViewValueProperty<ResultBatchResultModule, decimal?>("WeanedBySum");

        /// <summary>
        /// Retourne ou définit le poids moyen sevré
        /// </summary>
        public decimal? WeanedByWeightSum
        {
            get { return GetValue(WeanedByWeightSumProperty); }
            set { SetValue(WeanedByWeightSumProperty, value); }
        }
        /// <summary>
        /// Définit la commande <see cref="WeanedByWeightSumProperty"/>.
        /// </summary>
        public static readonly ViewValueProperty<ResultBatchResultModule, decimal?> WeanedByWeightSumProperty = new ViewValueProperty<ResultBatchResultModule, decimal?>("WeanedByWeightSum");


        /// <summary>
        /// Copies every total from the BatchResultStatistic holder into its bound property in one
        /// pass.
        /// </summary>
        private void RefreshStatistics(BatchResultStatistic stat)
        {
            TotalBornSum = stat.TotalBornSum;
            LivebornSum = stat.LivebornSum;
            MaleLivebornSum = stat.MaleLivebornSum;
            FemaleLivebornSum = stat.FemaleLivebornSum;
            StillbornSum = stat.StillbornSum;
            MummifiedSum = stat.MummifiedSum;
            DeadSum = stat.DeadSum;
            KeptSum = stat.KeptSum;
            LivebornWeightSum = stat.LivebornWeightSum;
            WeanedBySum = stat.WeanedBySum;
            WeanedByWeightSum = stat.WeanedByWeightSum; 
        }
        #endregion

        #region Controls

        #region Constants
        /// <summary>
        /// Tab indexes compared with CurrentTabItem: 0 is the summary tree and 1 the litter-detail
        /// rows. The commands, the report rules and the report titles all branch on them.
        /// </summary>
        private const int TabItemBatchSummary = 0;
        private const int TabItemLitterDetail = 1;
        #endregion

        /// <summary>
        /// Retourne ou définit le gestionnaire des états
        /// </summary>
        public ReportManager ReportManager { get; set; }

        #region CurrentTabItem
        /// <summary>
        /// OnInitialized subscribes CurrentTabItemProperty_Changed to this property, so a tab
        /// switch re-evaluates the tab-dependent commands.
        /// </summary>
        public static readonly ViewValueProperty<ResultBatchResultModule, int> CurrentTabItemProperty
            = new ViewValueProperty<ResultBatchResultModule, int>("CurrentTabItem");

        /// <summary>
        /// Retourne ou définit l'onglet courant
        /// </summary>
        public int CurrentTabItem
        {
            get
            {
                return this.GetValue(CurrentTabItemProperty);
            }
            set
            {
                this.SetValue(CurrentTabItemProperty, value);
            }
        }
        #endregion
        #endregion

        #region Implémentation des états

        // Méthode déclarée pour être surchargée afin de déterminer
        // si le bouton du ruban permettant de lancer les commandes de report est actif
        private bool OnReportCommandCanExecute()
        {
            // Report commands follow the tab. The summary tab needs a first title with a non-empty
            // NameDate, and the detail tab needs a first sow row with a SowId; any other tab value
            // keeps them off, as does a filter being modified. For example, the detail tab showing
            // only the blank row gives false.
            bool value = false;
            if(CurrentItem != null)
            {
                switch(CurrentTabItem)
                {
                    case TabItemBatchSummary:
                        value = (CurrentItem.SummaryBatchResults.FilteredCount > 0 && !string.IsNullOrEmpty(CurrentItem.SummaryBatchResults[0].NameDate));
                        break;

                    case TabItemLitterDetail:
                        value = (CurrentItem.SowBatchResults.FilteredCount > 0 && !CurrentItem.SowBatchResults[0].SowId.IsNullOrEmpty());
                        break;
                }
            }
            return value && !FilterModule.CurrentItem.IsModifying;
        }

        private void RefreshReportingContextualRibbon()
        {
            // The export command is always refreshed. ReportManager is null until OnInitialized
            // assigns it, hence the test before refreshing the report ribbon.
            SaveToExcelCommand.Refresh();
            if(ReportManager != null)
            {
                ReportManager.RefreshReportingContextualRibbon();
            }
        }

        private void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
        {
            // Fills report fields by name from the navigation and filter state; field names not
            // handled here keep their values.
            POContext poContext = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;

            foreach(FieldData fieldData in e.FieldsData)
            {
                string fieldName = fieldData.Field.Name;
                switch(fieldName)
                {
                    case "UF_FARMNAME":
                        string farmName;
                        if(poContext.FarmId == null)
                        {
                            // Without a farm in the navigation context, this field is skipped and
                            // keeps its current value.
                            continue;
                        }
                        Guid farmId = poContext.FarmId.Value;
                        BusinessResult<Farm> farmResult = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(poContext, farmId);
                        // A failed or empty farm load falls back to the farm id in "D" format, 32
                        // hex digits in hyphenated groups.
                        if(farmResult.IsSuccess == false || farmResult.Value == null)
                        {
                            farmName = farmId.ToString("D", CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            farmName = farmResult.Value.Name;
                        }

                        string sitenumber = "";
                        // Without a production unit, the field is the farm name alone. With one,
                        // ReportRule.GetFarmNameAndSiteNumber combines the name with the unit's
                        // site number, or with the unit id when the unit cannot be loaded.
                        if(FilterModule.CurrentEntity.ProductionUnitId.IsNullOrEmpty())
                        {
                            fieldData.Value = farmName;
                        }
                        else
                        {
                            BusinessResult<ProductionUnit> productionUnitResult = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(poContext, FilterModule.CurrentEntity.ProductionUnitId);
                            if(productionUnitResult.IsSuccess == false || productionUnitResult.Value == null)
                            {
                                sitenumber = FilterModule.CurrentEntity.ProductionUnitId.ToString("D", CultureInfo.CurrentCulture);
                            }
                            else
                            {
                                sitenumber = productionUnitResult.Value.SiteNumber;
                            }
                            fieldData.Value = ReportRule.GetFarmNameAndSiteNumber(farmName, sitenumber);
                        }
                        break;

                    case "UF_TITLE":
                        string batchName = string.Empty;
                        // With a batch in the filter, the title includes the batch name, which is
                        // empty if loading fails; without one, a generic title is used. Either way
                        // the detail tab picks the detail key and any other tab the summary key,
                        // and the text is upper-cased in the current culture.
                        if(FilterModule.CurrentEntity.BatchId != null)
                        {
                            BusinessResult<Batch> lastBatchResult = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, FilterModule.CurrentEntity.ProductionUnitId, FilterModule.CurrentEntity.BatchId.Value);
                            if(lastBatchResult.IsSuccess)
                            {
                                batchName = lastBatchResult.Value.Name;
                            }
                            if(CurrentTabItem == TabItemLitterDetail)
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchResults.ResultBatchResultForm.ReportFormTitleBatchDetail", batchName).ToUpper(CultureInfo.CurrentCulture);
                            }
                            else
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchResults.ResultBatchResultForm.ReportFormTitleBatchSummary", batchName).ToUpper(CultureInfo.CurrentCulture);
                            }
                        }
                        else
                        {
                            if(CurrentTabItem == TabItemLitterDetail)
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchResults.ResultBatchResultForm.ReportFormTitleDetail").ToUpper(CultureInfo.CurrentCulture);
                            }
                            else
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchResults.ResultBatchResultForm.ReportFormTitleSummary").ToUpper(CultureInfo.CurrentCulture);
                            }
                        }
                        break;

                    case "UF_SHOWTITLE" :
                        // UF_SHOWTITLE is set to 1 on every report.
                        fieldData.Value = 1;
                        break;

                    case "UF_DETAIL_LINE1":
                        // The first detail line reuses ReportFormBatchInformation, so it follows
                        // the same period-or-batch rules.
                        fieldData.Value = ReportFormBatchInformation;
                        break;

                    case "UF_DETAIL_LINE2":
                        if(CurrentTabItem == TabItemLitterDetail)
                        {
                            // On the detail tab, the row count after list filtering is appended to
                            // any existing value of the field; on other tabs the field is left as
                            // it is.
                            fieldData.Value += ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterListFirstElement",ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchResults.ResultBatchResultForm.ReportFormTotalLitterNumber"), CurrentItem.SowBatchResults.FilteredCount);
                        }
                        break;

                    case "UF_APPNAME":
                        // The footer is built from the application-name resource and
                        // Application.Current.Millesime.
                        fieldData.Value = ApplicationResources.Instance.GetString("//Application.Main.ReportFooter", ApplicationResources.Instance.GetString("//Application.Main.ApplicationName"), Application.Current.Millesime);
                        break;
                }
            }
        }

        // Méthode permettant de fournir à l'état une itération construite en C#
        private void NeedIterationData(NeedIterationDataEventArgs e)
        {
            // Itération du TreeView (casillier)
            if (e.Iteration.Name == "TREEVIEW1")
            {
                // TREEVIEW1 gets a single row with the three localised headers. Column3Kind is
                // gauge-only when DifferenceKindGauge is true and image-only otherwise.
                ReportIterationTreeView1 iterationTreeView = new ReportIterationTreeView1();
                iterationTreeView.Column1Header = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchResults.ResultBatchResultForm.Real");
                iterationTreeView.Column2Header = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchResults.ResultBatchResultForm.Target");
                iterationTreeView.Column3Header = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchResults.ResultBatchResultForm.Difference");
                iterationTreeView.Column3Kind = DifferenceKindGauge ? (int)ReportImageAndGaugeKind.GaugeOnly : (int)ReportImageAndGaugeKind.ImageOnly;

                e.DataSource = new ListDataReader<ReportIterationTreeView1>(new List<ReportIterationTreeView1> { iterationTreeView });
                // Each field of the iteration is mapped by name to the matching
                // ReportIterationTreeView1 property; other field names stay unmapped.
                foreach (var field in e.Iteration.Fields)
                {
                    switch (field.Name)
                    {
                        case "IT_TREEVIEW1_Column1Header":
                            field.DataColumnName = "Column1Header";
                            break;
                        case "IT_TREEVIEW1_Column2Header":
                            field.DataColumnName = "Column2Header";
                            break;
                        case "IT_TREEVIEW1_Column3Header":
                            field.DataColumnName = "Column3Header";
                            break;
                        case "IT_TREEVIEW1_Column3Kind":
                            field.DataColumnName = "Column3Kind";
                            break;
                    }
                }
            }
            // Itérations des items du TreeView (casillier)
            else if (e.Iteration.Name == "TREEVIEWITEM1")
            {
                // TREEVIEWITEM1 flattens the tree in display order: each title is a bold level-0
                // row, and its items follow only if the title is expanded. For example, title A
                // expanded with two items and title B collapsed give the rows A(0), item(1),
                // item(1), B(0).
                List<ReportIterationTreeViewItem1> lstIterationTreeView = new List<ReportIterationTreeViewItem1>();
                bool isFirst = true;
                foreach(SummaryBatchResultTitleView title in CurrentItem.SummaryBatchResults)
                {
                    ReportIterationTreeViewItem1 iterationTreeViewItemTitle = new ReportIterationTreeViewItem1();
                    iterationTreeViewItemTitle.Level = 0;
                    iterationTreeViewItemTitle.Title = title.NameDate;
                    iterationTreeViewItemTitle.IsBold = (int)ReportIsBoldKind.Bold;
                    // IsFirst is Yes only for the first title; GetSubTreeViewItems starts it again
                    // for each group of siblings.
                    iterationTreeViewItemTitle.IsFirst = (isFirst ? (int)ReportBoolKind.Yes : (int)ReportBoolKind.No);
                    isFirst = false;

                    lstIterationTreeView.Add(iterationTreeViewItemTitle);
                    if (!title.Items.IsNullOrEmpty() && title.IsExpanded)
                    {
                        lstIterationTreeView.AddRange(GetSubTreeViewItems(title.Items, iterationTreeViewItemTitle.Level + 1));
                    }
                }
                e.DataSource = new ListDataReader<ReportIterationTreeViewItem1>(lstIterationTreeView);
                foreach (var field in e.Iteration.Fields)
                {
                    switch (field.Name)
                    {
                        case "IT_TREEVIEWITEM1_Level":
                            field.DataColumnName = "Level";
                            break;
                        case "IT_TREEVIEWITEM1_Title":
                            field.DataColumnName = "Title";
                            break;
                        case "IT_TREEVIEWITEM1_IsFirst":
                            field.DataColumnName = "IsFirst";
                            break;
                        case "IT_TREEVIEWITEM1_IsBold":
                            field.DataColumnName = "IsBold";
                            break;
                        case "IT_TREEVIEWITEM1_Column1Value":
                            field.DataColumnName = "Column1Value";
                            break;
                        case "IT_TREEVIEWITEM1_Column2Value":
                            field.DataColumnName = "Column2Value";
                            break;
                        case "IT_TREEVIEWITEM1_Column3Value":
                            field.DataColumnName = "Column3Value";
                            break;
                        case "IT_TREEVIEWITEM1_Column3Gauge":
                            field.DataColumnName = "Column3Gauge";
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the rows for one sibling list at the given level and recurses into expanded items
        /// with level + 1, so the report shows what is open on screen.
        /// </summary>
        private List<ReportIterationTreeViewItem1> GetSubTreeViewItems(ListView<SummaryBatchResultItemView> subTreeViewItems, int level)
        {
            List<ReportIterationTreeViewItem1> lstIterationTreeView = new List<ReportIterationTreeViewItem1>();
            bool isFirst = true;
            foreach(SummaryBatchResultItemView item in subTreeViewItems)
            {
                ReportIterationTreeViewItem1 iterationTreeViewItemTitle = new ReportIterationTreeViewItem1();
                iterationTreeViewItemTitle.Level = level;
                iterationTreeViewItemTitle.Title = item.Name;
                // A row is bold only when IsImportant is true; null counts as not important.
                iterationTreeViewItemTitle.IsBold = (item.IsImportant ?? false) ? (int)ReportIsBoldKind.Bold : (int)ReportIsBoldKind.NoBold;
                iterationTreeViewItemTitle.IsFirst = (isFirst ? (int)ReportBoolKind.Yes : (int)ReportBoolKind.No);
                isFirst = false;

                iterationTreeViewItemTitle.Column1Value = item.Value;
                iterationTreeViewItemTitle.Column2Value = item.Target;
                iterationTreeViewItemTitle.Column3Value = string.Empty;
                // In gauge mode, Column3Value holds an image key derived from the gauge position,
                // or stays empty when there is no position. In value mode it holds the formatted
                // difference text.
                if (DifferenceKindGauge)
                {
                    if (item.GaugePosition != null)
                    {
                        iterationTreeViewItemTitle.Column3Value = ReportRule.GetGaugeImageKey(GaugeControl.ConvertValueToColumn(item.GaugePosition.Value));
                    }
                }
                else
                {
                    iterationTreeViewItemTitle.Column3Value = item.DifferenceValue;
                }
                lstIterationTreeView.Add(iterationTreeViewItemTitle);

                if (!item.SubItems.IsNullOrEmpty() && item.IsExpanded)
                {
                    lstIterationTreeView.AddRange(GetSubTreeViewItems(item.SubItems, iterationTreeViewItemTitle.Level + 1));
                }
            }
            return lstIterationTreeView;
        }

        // Méthode permettant de fournir des données spécifiques pour une occurrence particulière d'une itération 
        protected void NeedOverloadedIterationOccurrenceData(NeedIterationOccurrenceDataEventArgs e)
        {
            if (e.Iteration.Name == "TREEVIEWITEM1")
            {
                // For each TREEVIEWITEM1 occurrence, the current row is read from the data reader;
                // a record of another type gives null and nothing is set.
                ListDataReader<ReportIterationTreeViewItem1> currentDataRecord = e.Iteration.CurrentDataRecord as ListDataReader<ReportIterationTreeViewItem1>;

                ReportIterationTreeViewItem1 iterationTreeViewItemTitle = null;
                if(currentDataRecord != null)
                {
                    iterationTreeViewItemTitle = currentDataRecord.CurrentItem; 
                }
                if (iterationTreeViewItemTitle != null)
                {
                    foreach (var fieldData in e.FieldsData)
                    {
                        string fieldName = fieldData.Field.Name;
                        switch (fieldName)
                        {
                            case "IT_TREEVIEWITEM1_Column3Gauge":
                                // The gauge field gets the image named by Column3Value when that
                                // value is not empty; other fields are left to the column mapping
                                // set in NeedIterationData.
                                if(!string.IsNullOrEmpty(iterationTreeViewItemTitle.Column3Value))
                                {
                                    ReportManager.SetImageToField(fieldData as ImageFieldData, iterationTreeViewItemTitle.Column3Value);
                                }
                                break;
                        }
                    }
                }
            }
        }
        #endregion Implémentation des états
    }
}
