/*
 * Drives a two-tab breeding results screen: a period tree with up to four comparison columns and a
 * litter tree with eleven parity-class columns, both rebuilt from the filter held by
 * FilterPeriodResultModule. OnInitialized wires the filter events and a ReportManager, loads
 * default filters and runs OnApplyFilters. OnApplyFilters fetches per-column criterion rows from
 * IPeriodResultService into ResultCriterions, works out a reference column, and builds the
 * PeriodResultEntity through CreatePeriodResultEntity, CreateSubItems and LoadLitterResultEntity.
 * ResultCriterions is the shared state that the value, visibility and litter methods all read, so
 * it must be set before any of them run. Expand and collapse commands walk the view trees, and the
 * reporting callbacks flatten the expanded rows into report iterations for whichever tab
 * CurrentTabItem selects.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports.Iterations;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Controls;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Reflection;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    /// <summary>
    /// ResultPeriodResultModule
    /// </summary>
    public class ResultPeriodResultModule: POItemModule<PeriodResultEntity, ResultPeriodResult.PeriodResultEntityView>
    {
        #region Properties

        /// <summary>
        /// Definition de la propriété BreedingPreferenceContextChanged.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<PeriodResultEntity>>.ViewValueProperty<ResultPeriodResultModule, bool> BreedingPreferenceContextChangedProperty = new ViewValueProperty<ResultPeriodResultModule, bool>("BreedingPreferenceContextChanged");

        /// <summary>
        /// Changement du contexte de paramétres de l'élevage
        /// </summary>
        public bool BreedingPreferenceContextChanged
        {
            // Like the other values here, this one is kept in the view's property store through
            // its static descriptor rather than in a backing field, and the descriptor's Changed
            // event is what the static constructor subscribes to.
            get { return GetValue(BreedingPreferenceContextChangedProperty); }
            set { SetValue(BreedingPreferenceContextChangedProperty, value); }
        }

        /// <summary>
        /// Definition de la propriété BreedingPreferenceContext.
        /// </summary>
        private static readonly UIContextValueProperty<ItemOfEntity<PeriodResultEntity>, ResultPeriodResultModule, BreedingPreferenceContext> _breedingPreferenceContextProperty = new UIContextValueProperty<ItemOfEntity<PeriodResultEntity>, ResultPeriodResultModule, BreedingPreferenceContext>("BreedingPreferenceContext");

        /// <summary>
        /// Contexte de paramétres de l'élevage
        /// </summary>
        public BreedingPreferenceContext BreedingPreferenceContext
        {
            get { return GetValue(_breedingPreferenceContextProperty); }
            set
            {
                SetValue(_breedingPreferenceContextProperty, value);
                // The flag is flipped rather than set to true so that every assignment is a real
                // change of value. Two context changes in a row leave it at its starting value but
                // still raise two changes for anything watching it.
                BreedingPreferenceContextChanged = !BreedingPreferenceContextChanged;
            }
        }

        /// <summary>
        /// Nombre de colonnes affichée
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<PeriodResultEntity>>.ViewValueProperty<ResultPeriodResultModule, int> ColumnNumberProperty = new ViewValueProperty<ResultPeriodResultModule, int>("ColumnNumber");

        /// <summary>
        /// Nombre de colonnes affichée
        /// </summary>
        public int ColumnNumber
        {
            // Holds the number of filter columns that are not of kind Without. SetColumnNumber
            // sets it on each apply, and the width, rights and report methods read it.
            get { return GetValue(ColumnNumberProperty); }
            set { SetValue(ColumnNumberProperty, value); }
        }

        /// <summary>
        /// ColumnNumber plus une colonne car l'entête des valeurs est déjà une colonne
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<PeriodResultEntity>>.ViewValueProperty<ResultPeriodResultModule, int> ColumnNumberSpanProperty = new ViewValueProperty<ResultPeriodResultModule, int>("ColumnNumberSpan");

        /// <summary>
        /// ColumnNumber plus une colonne car l'entête des valeurs est déjà une colonne
        /// </summary>
        public int ColumnNumberSpan
        {
            // Always ColumnNumber + 1, because SetColumnNumber sets both together.
            get { return GetValue(ColumnNumberSpanProperty); }
            set { SetValue(ColumnNumberSpanProperty, value); }
        }

        /// <summary>
        /// Propriété ReducePeriodTreeViewCommand de type ViewCommand
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<PeriodResultEntity>>.ViewCommandProperty<ResultPeriodResultModule> ReducePeriodTreeViewCommandProperty = new ViewCommandProperty<ResultPeriodResultModule>("ReducePeriodTreeViewCommand", ReducePeriodTreeViewCommandProperty_Execute);

        /// <summary>
        /// ReducePeriodTreeViewCommand de type ViewCommand
        /// </summary>
        public ViewCommand ReducePeriodTreeViewCommand
        {
            get { return GetValue(ReducePeriodTreeViewCommandProperty); }
        }

        private static void ReducePeriodTreeViewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultPeriodResultModule> e)
        {
            // The generic command arguments are cast to the property variant to reach EntityView,
            // the module instance the command belongs to. The handler has to be static because it
            // is registered on the static descriptor.
            var viewCommandPropertyEventArgs = (ViewCommandPropertyEventArgs<ResultPeriodResultModule>)e;
            if (viewCommandPropertyEventArgs.EntityView.CurrentItem != null)
            {
                // Collapse keeps every top-level title open (true) but closes all rows beneath
                // them (false), so the user still sees the list of sections. Refresh then redraws
                // the tree from the changed flags. When there is no current item, nothing happens.
                viewCommandPropertyEventArgs.EntityView.ChangePeriodTreeViewExpanded(viewCommandPropertyEventArgs.EntityView.CurrentItem.PeriodResults, true, false);
                viewCommandPropertyEventArgs.EntityView.CurrentItem.Refresh();
            }
        }

        /// <summary>
        /// Propriété ExpandPeriodTreeViewCommand de type ViewCommand
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<PeriodResultEntity>>.ViewCommandProperty<ResultPeriodResultModule> ExpandPeriodTreeViewCommandProperty = new ViewCommandProperty<ResultPeriodResultModule>("ExpandPeriodTreeViewCommand", ExpandPeriodTreeViewCommandProperty_Execute);

        /// <summary>
        /// ExpandPeriodTreeViewCommand de type ViewCommand
        /// </summary>
        public ViewCommand ExpandPeriodTreeViewCommand
        {
            get { return GetValue(ExpandPeriodTreeViewCommandProperty); }
        }

        private static void ExpandPeriodTreeViewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultPeriodResultModule> e)
        {
            var viewCommandPropertyEventArgs = (ViewCommandPropertyEventArgs<ResultPeriodResultModule>)e;
            if (viewCommandPropertyEventArgs.EntityView.CurrentItem != null)
            {
                // Expand opens the titles and every nested row at every depth.
                viewCommandPropertyEventArgs.EntityView.ChangePeriodTreeViewExpanded(viewCommandPropertyEventArgs.EntityView.CurrentItem.PeriodResults, true, true);
                viewCommandPropertyEventArgs.EntityView.CurrentItem.Refresh();
            }
        }

        /// <summary>
        /// Sets only the top-level titles to isTitleExpanded and hands each of their rows to
        /// ChangePeriodTreeViewItemExpanded with isItemExpanded, so titles and rows can take
        /// different states. OnApplyFilters also calls it with (true, false) after each load.
        /// </summary>
        private void ChangePeriodTreeViewExpanded(ListView<ResultPeriodResult.PeriodResultTitleView> periodResultTitleViews, bool isTitleExpanded, bool isItemExpanded)
        {
            foreach (var title in periodResultTitleViews)
            {
                title.IsExpanded = isTitleExpanded;
                if (title.Items != null && title.Items.Count > 0)
                {
                    foreach (var item in title.Items)
                    {
                        ChangePeriodTreeViewItemExpanded(item, isItemExpanded);
                    }
                }
            }
        }

        private void ChangePeriodTreeViewItemExpanded(ResultPeriodResult.PeriodResultItemView itemView, bool isExpanded)
        {
            // Depth-first recursion: the row is set first, then each child gets the same flag,
            // down to the leaves. A row without sub items ends the recursion.
            itemView.IsExpanded = isExpanded;
            if (!itemView.SubItems.IsNullOrEmpty() && itemView.SubItems != null && itemView.SubItems.Count > 0)
            {
                foreach (var item in itemView.SubItems)
                {
                    ChangePeriodTreeViewItemExpanded(item, isExpanded);
                }
            }
        }

        /// <summary>
        /// PeriodTreeViewWidth
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<PeriodResultEntity>>.ViewValueProperty<ResultPeriodResultModule, int> PeriodTreeViewWidthProperty = new ViewValueProperty<ResultPeriodResultModule, int>("PeriodTreeViewWidth");

        /// <summary>
        /// PeriodTreeViewWidth
        /// </summary>
        public int PeriodTreeViewWidth
        {
            // Set from CalculatePeriodTreeViewWidth after each successful apply, so it follows
            // ColumnNumber.
            get { return GetValue(PeriodTreeViewWidthProperty); }
            set { SetValue(PeriodTreeViewWidthProperty, value); }
        }

        /// <summary>
        /// CalculatePeriodTreeViewWidth
        /// </summary>
        public int CalculatePeriodTreeViewWidth()
        {
            // on calcul la largueur en fonction du nombre des colonnes affichées
            // 484 sans les colonnes
            return (484 + 18) + (120 * ColumnNumber);
        }

        /// <summary>
        /// Propriété ReduceLitterTreeViewCommand de type ViewCommand
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<PeriodResultEntity>>.ViewCommandProperty<ResultPeriodResultModule> ReduceLitterTreeViewCommandProperty = new ViewCommandProperty<ResultPeriodResultModule>("ReduceLitterTreeViewCommand", ReduceLitterTreeViewCommandProperty_Execute);

        /// <summary>
        /// ReduceLitterTreeViewCommand de type ViewCommand
        /// </summary>
        public ViewCommand ReduceLitterTreeViewCommand
        {
            get { return GetValue(ReduceLitterTreeViewCommandProperty); }
        }

        private static void ReduceLitterTreeViewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultPeriodResultModule> e)
        {
            var viewCommandPropertyEventArgs = (ViewCommandPropertyEventArgs<ResultPeriodResultModule>)e;
            if (viewCommandPropertyEventArgs.EntityView.CurrentItem != null)
            {
                viewCommandPropertyEventArgs.EntityView.ChangeLitterTreeViewExpanded(viewCommandPropertyEventArgs.EntityView.CurrentItem.LitterResults, false);
                viewCommandPropertyEventArgs.EntityView.CurrentItem.Refresh();
            }
        }

        /// <summary>
        /// Propriété ExpandLitterTreeViewCommand de type ViewCommand
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<PeriodResultEntity>>.ViewCommandProperty<ResultPeriodResultModule> ExpandLitterTreeViewCommandProperty = new ViewCommandProperty<ResultPeriodResultModule>("ExpandLitterTreeViewCommand", ExpandLitterTreeViewCommandProperty_Execute);

        /// <summary>
        /// ExpandLitterTreeViewCommand de type ViewCommand
        /// </summary>
        public ViewCommand ExpandLitterTreeViewCommand
        {
            get { return GetValue(ExpandLitterTreeViewCommandProperty); }
        }

        private static void ExpandLitterTreeViewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultPeriodResultModule> e)
        {
            var viewCommandPropertyEventArgs = (ViewCommandPropertyEventArgs<ResultPeriodResultModule>)e;
            if (viewCommandPropertyEventArgs.EntityView.CurrentItem != null)
            {
                viewCommandPropertyEventArgs.EntityView.ChangeLitterTreeViewExpanded(viewCommandPropertyEventArgs.EntityView.CurrentItem.LitterResults, true);
                viewCommandPropertyEventArgs.EntityView.CurrentItem.Refresh();
            }
        }

        /// <summary>
        /// Unlike the period tree, the litter tree uses one flag for all levels, so collapsing also
        /// closes the top-level rows.
        /// </summary>
        private void ChangeLitterTreeViewExpanded(ListView<ResultPeriodResult.LitterResultItemView> periodResultTitleViews, bool isItemExpanded)
        {
            foreach (var title in periodResultTitleViews)
            {
                title.IsExpanded = isItemExpanded;
                if (title.SubItems != null && title.SubItems.Count > 0)
                {
                    foreach (var item in title.SubItems)
                    {
                        ChangeLitterTreeViewItemExpanded(item, isItemExpanded);
                    }
                }
            }
        }

        private void ChangeLitterTreeViewItemExpanded(ResultPeriodResult.LitterResultItemView itemView, bool isExpanded)
        {
            // Same recursive walk as ChangePeriodTreeViewItemExpanded, applied to litter rows.
            itemView.IsExpanded = isExpanded;
            if (!itemView.SubItems.IsNullOrEmpty() && itemView.SubItems != null && itemView.SubItems.Count > 0)
            {
                foreach (var item in itemView.SubItems)
                {
                    ChangeLitterTreeViewItemExpanded(item, isExpanded);
                }
            }
        }

        /// <summary>
        /// ResultCriterions
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé")]
        public Dictionary<int, List<PeriodResultCriterion>> ResultCriterions { get; set; }
        
        /// <summary>
        /// Propriété LitterResultPeriodName
        /// </summary>
        [DependOn("LitterResultPeriodColumnNo")]
        [DependOn("ApplyFilterChanged")]
        public string LitterResultPeriodName
        {
            get
            {
                // The enum's numeric value is used directly as a zero-based index into
                // FilterPeriodResultColumns. LoadLitterResultEntity adds one to the same value to
                // form a ResultCriterions key, which is numbered from 1. The DependOn attributes
                // above tie this text to both the selected column and each ApplyFilterChanged
                // toggle.
                var result = EnumHelper.GetNumericValue(LitterResultPeriodColumnNo).Value;
                var litterResultPeriodName = string.Empty;

                // When the filter has fewer entries than the numeric value, the name stays empty.
                // Otherwise the resource text is formatted with that column's DateFrom and DateTo.
                if (FilterModule.CurrentEntity.FilterPeriodResultColumns.Count >= result)
                {
                    litterResultPeriodName = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.ResultPeriodResultForm.LitterResultPeriodName", 
                        FilterModule.CurrentEntity.FilterPeriodResultColumns[result].DateFrom, 
                        FilterModule.CurrentEntity.FilterPeriodResultColumns[result].DateTo);
                }

                return litterResultPeriodName;
            }
        }

        /// <summary>
        /// Propriété LitterResultPeriodColumnNo
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<PeriodResultEntity>>.ViewValueProperty<ResultPeriodResultModule, PeriodResultColumn> LitterResultPeriodColumnNoProperty = new ViewValueProperty<ResultPeriodResultModule, PeriodResultColumn>("LitterResultPeriodColumnNo");

        /// <summary>
        /// Numero de colonne dont on calcul les portées
        /// </summary>
        public PeriodResultColumn LitterResultPeriodColumnNo
        {
            // Selects which period's rows feed the litter tab. Setting it from the UI rebuilds the
            // litter rows through LitterResultPeriodColumnNoProperty_Changed.
            get { return GetValue(LitterResultPeriodColumnNoProperty); }
            set { SetValue(LitterResultPeriodColumnNoProperty, value); }
        }
        #endregion Properties

        /// <summary>
        /// Constructeur statique de la classe
        /// </summary>
        static ResultPeriodResultModule()
        {
            // Descriptor events are static and shared by every instance, so they are subscribed
            // once here. Each handler finds its own module through the event arguments or the
            // sender.
            _breedingPreferenceContextProperty.Changed += _breedingPreferenceContextProperty_Changed;
            LitterResultPeriodColumnNoProperty.Changed += OnLitterResultPeriodColumnNoProperty_Changed;
            CurrentTabItemProperty.Changed += On_CurrentTabItem_Changed;
            // The lookup that lets the user pick the litter column is prepared by
            // PeriodResultColumnLookup_Initialize, which hides the columns that cannot supply
            // litter rows.
            LookupPeriodResultColumnModule.LookupEvents[LitterResultPeriodColumnNoProperty].Initialize += OnPeriodResultColumnLookup_Initialize;
        }

        // The descriptor events take no lambda, so each handler goes through a static method that
        // calls it on the view that raised the event.
        private static void OnLitterResultPeriodColumnNoProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<PeriodResultEntity>, ResultPeriodResultModule, PeriodResultColumn> e)
        {
            e.EntityView.LitterResultPeriodColumnNoProperty_Changed(sender, e);
        }

        private static void On_CurrentTabItem_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<PeriodResultEntity>, ResultPeriodResultModule, int> e)
        {
            // Tab changes before OnInitialized has created the report manager are ignored.
            if (e.EntityView.ReportManager != null)
            {
                e.EntityView._CurrentTabItem_Changed(sender, e);
            }
        }

        /// <summary>
        /// The sender is taken to be the module itself; the cast throws if any other object raises
        /// the event.
        /// </summary>
        private static void OnPeriodResultColumnLookup_Initialize(object sender, InitializeLookupModuleEventArgs<PeriodResultColumnParam> e)
        {
            ((ResultPeriodResultModule)sender).PeriodResultColumnLookup_Initialize(sender, e);
        }

        private static void _breedingPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<PeriodResultEntity>, ResultPeriodResultModule, BreedingPreferenceContext> e)
        {
            // Any change of the context property is answered by putting the shared default context
            // back through the public setter, which also flips BreedingPreferenceContextChanged.
            e.EntityView.BreedingPreferenceContext = UIContextBase<BreedingPreferenceContext>.DefaultContext;
        }

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public ResultPeriodResultModule()
        {
            // Subscribed per instance. A refresh of the manager replays the filters instead of
            // rebuilding the entity directly.
            Manager.RefreshExecuted += Manager_RefreshExecuted;

            // Propriété initialisée lorsque l'utilisateur change le contexte de l'élevage
            BreedingPreferenceContext = UIContextBase<BreedingPreferenceContext>.DefaultContext;
        }

        /// <summary>
        /// Initialisation de la liste des colonnes proposées pour les portées
        /// </summary>
        private void PeriodResultColumnLookup_Initialize(object sender, InitializeLookupModuleEventArgs<PeriodResultColumnParam> e)
        {
            // Column 1 is left as it is. Columns 2 to 4 are offered only when the filter has that
            // many entries and the entry is a PeriodResult column. For a filter of [PeriodResult,
            // Preferences, PeriodResult] this gives Column2Visible false, Column3Visible true, and
            // Column4Visible false because the count of 3 is below 4.
            e.Params.Column2Visible = FilterModule.CurrentEntity.FilterPeriodResultColumns.Count >= 2 && FilterModule.CurrentEntity.FilterPeriodResultColumns[1].Kind == PeriodResultKind.PeriodResult;
            e.Params.Column3Visible = FilterModule.CurrentEntity.FilterPeriodResultColumns.Count >= 3 && FilterModule.CurrentEntity.FilterPeriodResultColumns[2].Kind == PeriodResultKind.PeriodResult;
            e.Params.Column4Visible = FilterModule.CurrentEntity.FilterPeriodResultColumns.Count >= 4 && FilterModule.CurrentEntity.FilterPeriodResultColumns[3].Kind == PeriodResultKind.PeriodResult;
        }

        private void LitterResultPeriodColumnNoProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<PeriodResultEntity>, ResultPeriodResultModule, PeriodResultColumn> e)
        {
            // Only a change flagged as coming from the UI rebuilds the litter rows here. Changes
            // with any other trigger leave LitterResults as they are.
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.ByUI)
            {
                // An empty ResultCriterions means nothing was loaded. That flag is then passed on
                // as noData, so PeriodIsVisibleColumns marks every PeriodResult column visible and
                // the litter rows are built without values.
                var oneDataIsNotVisible = !ResultCriterions.Any();
                var onePeriodIsVisible = false;

                // The loop stops at the first column whose visibility is true. Null entries, which
                // belong to non-PeriodResult columns, never count.
                foreach (var periodIsVisible in PeriodIsVisibleColumns(FilterModule.CurrentEntity, oneDataIsNotVisible))
                {
                    if (periodIsVisible.HasValue && periodIsVisible.Value)
                    {
                        onePeriodIsVisible = true;
                        break;
                    }
                }

                // onePeriodIsVisible switches on the hiding of litter rows that have no visible
                // value; when no period is visible, every row is kept.
                var litterResultItems = LoadLitterResultEntity(onePeriodIsVisible, oneDataIsNotVisible);

                CurrentItem.SetValueWithoutEdit(ResultPeriodResult.PeriodResultEntityView.LitterResultsProperty, litterResultItems);
            }
        }

        private void Manager_RefreshExecuted(object sender, ExecutedEventArgs e)
        {
            FilterModule.ApplyFiltersCommand.Execute(null); //relance les filtres de la références
        }

        /// <summary>
        /// ApplyFilterChanged
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<PeriodResultEntity>>.ViewValueProperty<ResultPeriodResultModule, bool> ApplyFilterChangedProperty = new ViewValueProperty<ResultPeriodResultModule, bool>("ApplyFilterChanged");

        /// <summary>
        /// Changement du resultat des filtres
        /// </summary>
        public bool ApplyFilterChanged
        {
            get { return GetValue(ApplyFilterChangedProperty); }
            // A toggle like BreedingPreferenceContextChanged: its value carries no meaning, only
            // its changes do. LitterResultPeriodName depends on those changes.
            set { SetValue(ApplyFilterChangedProperty, value); }
        }

        /// <summary>
        /// Propriété FilterModule.
        /// </summary>
        public FilterPeriodResultModule FilterModule
        {
            // Looked up through InstanceFor on each access; nothing in this class caches it.
            get { return InstanceFor<FilterPeriodResultModule>(FilterPeriodResultModule.Description); }
        }

        /// <summary>
        /// Initialise le module
        /// </summary>
        public override void OnInitialized()
        {
            // Filter events are wired before the first load, so later applies, clears and edits of
            // the filter reach this module.
            FilterModule.ApplyFilters += FilterModule_ApplyFilters;
            FilterModule.ClearFilters += FilterModule_ClearFilters;
            FilterModule.ModifyingFilters += FilterModule_ModifyingFilters;

            // Création de l'objet ReportManager pour la gestion des rapports.
            ReportManager = InstanceFor<ReportManager>(ReportManager.Description);

            // The report manager calls back into this module for header fields, gauge images and
            // iteration rows. It also asks the module whether the print, preview and PDF commands
            // may run.
            ReportManager.NeedUniqueFieldsData = NeedUniqueFieldsData;
            ReportManager.NeedOverloadedIterationOccurrenceData = NeedOverloadedIterationOccurrenceData;
            ReportManager.NeedIterationData = NeedIterationData;
            ReportManager.PrintPreviewCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.PrintWithSettingsCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.QuickPrintCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.ExportToPdfCommandCanExecute = OnReportCommandCanExecute;

            // Needs ReportManager, assigned just above. CurrentTabItem has not been set by this
            // code yet, so the report chosen follows its initial value.
            SetCurrentReport();

            // The litter column is reset to the first period before the load, because
            // LoadLitterResultEntity reads it.
            LitterResultPeriodColumnNo = PeriodResultColumn.PeriodColumn1;
            // true asks the service for default filter values for the current production unit and
            // user.
            LoadDefaultFilter(true);
            // noData false loads real values. noMsg true keeps this first load from raising the
            // business error shown when no period has data.
            OnApplyFilters(false, true);

            base.OnInitialized();
        }

        #region Ribbon

        private void FilterModule_ModifyingFilters(object sender, EventArgs e)
        {
            RefreshReportingContextualRibbon();
        }

        private void FilterModule_ApplyFilters(object sender, ApplyFiltersEventArgs<FilterPeriodResult> e)
        {
            OnApplyFilters(false, false);
        }

        private void FilterModule_ClearFilters(object sender, ClearFiltersEventArgs<FilterPeriodResult> e)
        {
            // The clear path shows the wait status before OnClearFilters resets the filter.
            // OnApplyFilters(true, false) then builds the row layout with noData true: the service
            // is skipped and every row counts as visible but carries no values.
            Wait.ShowWaitStatus();
            OnClearFilters();
            OnApplyFilters(true, false);
        }

        ///<summary>
        /// Application du filtre
        ///</summary>
        private void OnApplyFilters(bool noData, bool noMsg)
        {
            Wait.ShowWaitStatus();
            // Runs first because CalculatePeriodTreeViewWidth, the rights properties and the
            // report header read ColumnNumber.
            SetColumnNumber();
            var resultBusiness = new BusinessResult();
            // Seeded with an empty dictionary so that with noData, when the service call is
            // skipped, ResultCriterions still ends up empty rather than null.
            var resultModelPeriodResultPerfomanceResult = new BusinessResult<Dictionary<int, List<PeriodResultCriterion>>> { Value = new Dictionary<int, List<PeriodResultCriterion>>() };
            // Cleared before any load, so methods reading it during this call never see the
            // previous filter's rows.
            ResultCriterions = new Dictionary<int, List<PeriodResultCriterion>>();

            if (!noData)
            {
                // The criterion rows come back keyed by column number starting at 1, as
                // CalculatePeriodResultValue and PeriodIsVisibleColumns read them. A failure is
                // merged into resultBusiness and passed to CheckBusinessResult at the end of this
                // method.
                resultModelPeriodResultPerfomanceResult = ServiceProviderHelper<IPeriodResultService>.Instance.LoadG3TPeriodResults(UserContext.Current.Specification.Id, FilterModule.CurrentEntity, UserContext.Current.Specification.BreedingCalculation, 10, InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext.UserId, DateTime.Today);
                resultBusiness.Merge(resultModelPeriodResultPerfomanceResult);
            }

            int? referenceColumnNo = null;
            var resultEntity = new BusinessResult<PeriodResultEntity>();

            if (resultBusiness.IsSuccess)
            {
                // The result model supplies the row layout: a tree of criterion ids with
                // IsImportant flags, which CreateSubItems fills with values.
                var businessResultModelResult = InstanceFor<ResultModelDataProvider>(ResultModelDataProvider.Description).LoadResultModel(UserContext.Current.Specification.Id, ResultModelKind.BreedingPeriodResult);
                resultBusiness.Merge(businessResultModelResult);

                // Charger le référentiel de performances
                PreferenceTargetAlert preferenceTargetAlert = null;
                // Only the first Preferences column supplies the target alert. The alert stays
                // null when no column is of kind Preferences, and the preference cells then stay
                // empty.
                var firstPeriodResultColumn = FilterModule.CurrentEntity.FilterPeriodResultColumns.FirstOrDefault(item => item.Kind == PeriodResultKind.Preferences);
                // Si au moins une colonne du filtre est de type préférences considérer la première
                if (firstPeriodResultColumn != null)
                {
                    // Reads the first production unit of that column, so such a column is expected
                    // to list at least one.
                    preferenceTargetAlert = BreedingPreferenceContext.GetPreferenceTargetAlert(firstPeriodResultColumn.SowFilterResult.ProductionUnitIds[0]);
                }
                
                // Walks the columns left to right to find the column the differential columns
                // compare against. A Preferences column is remembered as the reference choice. A
                // DifferentialPerRefRes column takes that choice or, lacking one, the column just
                // to its left. A DifferentialPerRefTarg column takes the choice, which may be
                // null. A later column overwrites an earlier result. Example: columns 1
                // PeriodResult, 2 PeriodResult, 3 DifferentialPerRefRes give referenceColumnNo 2;
                // with column 2 of kind Preferences the result is also 2, via the remembered
                // choice.
                int? referenceColumnChoice = null;
                foreach (var item in FilterModule.CurrentEntity.FilterPeriodResultColumns)
                {
                    switch (item.Kind)
                    {
                        case PeriodResultKind.Preferences:
                            referenceColumnChoice = item.ColumnNo;
                            break;
                        case PeriodResultKind.DifferentialPerRefRes:
                            if (referenceColumnChoice != null)
                            {
                                referenceColumnNo = referenceColumnChoice;
                            }
                            // Diff avec colonne de gauche : toujours proposée
                            // si aucune colonne de type référence n'a été saisie, alors celle par défaut est la colonne précédente
                            else
                            {
                                referenceColumnNo = item.ColumnNo - 1;
                            }
                            break;
                        case PeriodResultKind.DifferentialPerRefTarg:
                            referenceColumnNo = referenceColumnChoice;
                            break;
                    }
                }

                // From here on ResultCriterions holds the loaded rows, or the empty dictionary
                // when noData skipped the service.
                ResultCriterions = resultModelPeriodResultPerfomanceResult.Value;

                // Créer l'Entity
                if (resultBusiness.IsSuccess && businessResultModelResult.Value != null)
                {
                    // Reset again so the litter tab of a new result always starts on the first
                    // period. The reset comes before CreatePeriodResultEntity because
                    // LoadLitterResultEntity reads this value.
                    LitterResultPeriodColumnNo = PeriodResultColumn.PeriodColumn1;
                    resultEntity.Value = CreatePeriodResultEntity(businessResultModelResult.Value, preferenceTargetAlert, FilterModule.CurrentEntity, referenceColumnNo, noData, noMsg);
                    CurrentEntity = resultEntity.Value;
                }
            }

            if (resultBusiness.IsSuccess)
            {
                // Toggled so that LitterResultPeriodName, which depends on it, is recomputed for
                // the new filter.
                ApplyFilterChanged = !ApplyFilterChanged;
                // Entries 0 to 3 of FilterPeriodResultColumns are read without a count check, so
                // this step relies on the filter holding at least four column entries.
                CurrentItem.ColumnHeader1 = ResultPeriodResult.PeriodResultEntityView.ColumnHeaderName(FilterModule.CurrentEntity.FilterPeriodResultColumns[0].Kind, FilterModule.CurrentEntity.FilterPeriodResultColumns[0].DateFrom, FilterModule.CurrentEntity.FilterPeriodResultColumns[0].DateTo);
                CurrentItem.ColumnHeader2 = ResultPeriodResult.PeriodResultEntityView.ColumnHeaderName(FilterModule.CurrentEntity.FilterPeriodResultColumns[1].Kind, FilterModule.CurrentEntity.FilterPeriodResultColumns[1].DateFrom, FilterModule.CurrentEntity.FilterPeriodResultColumns[1].DateTo);
                CurrentItem.ColumnHeader3 = ResultPeriodResult.PeriodResultEntityView.ColumnHeaderName(FilterModule.CurrentEntity.FilterPeriodResultColumns[2].Kind, FilterModule.CurrentEntity.FilterPeriodResultColumns[2].DateFrom, FilterModule.CurrentEntity.FilterPeriodResultColumns[2].DateTo);
                CurrentItem.ColumnHeader4 = ResultPeriodResult.PeriodResultEntityView.ColumnHeaderName(FilterModule.CurrentEntity.FilterPeriodResultColumns[3].Kind, FilterModule.CurrentEntity.FilterPeriodResultColumns[3].DateFrom, FilterModule.CurrentEntity.FilterPeriodResultColumns[3].DateTo);
                // No foreground style is set for column 1 here; only columns 2 to 4 get one,
                // chosen by their kind.
                CurrentItem.ColumnHeader2ForegroundStyle = ResultPeriodResult.PeriodResultEntityView.ColumnHeaderForegroundStyle(FilterModule.CurrentEntity.FilterPeriodResultColumns[1].Kind);
                CurrentItem.ColumnHeader3ForegroundStyle = ResultPeriodResult.PeriodResultEntityView.ColumnHeaderForegroundStyle(FilterModule.CurrentEntity.FilterPeriodResultColumns[2].Kind);
                CurrentItem.ColumnHeader4ForegroundStyle = ResultPeriodResult.PeriodResultEntityView.ColumnHeaderForegroundStyle(FilterModule.CurrentEntity.FilterPeriodResultColumns[3].Kind);

                // Column 1 gets the reference styling whenever any reference column exists.
                // Columns 2 and 3 get it only when they are that reference. Column 4 never does:
                // the reference always comes from an earlier column, so referenceColumnNo cannot
                // be 4.
                CurrentItem.ColumnHeader1Style = ResultPeriodResult.PeriodResultEntityView.ColumnHeaderStyle(FilterModule.CurrentEntity.FilterPeriodResultColumns[0].Kind, referenceColumnNo.HasValue);
                CurrentItem.ColumnHeader2Style = ResultPeriodResult.PeriodResultEntityView.ColumnHeaderStyle(FilterModule.CurrentEntity.FilterPeriodResultColumns[1].Kind, referenceColumnNo.HasValue && referenceColumnNo == 2);
                CurrentItem.ColumnHeader3Style = ResultPeriodResult.PeriodResultEntityView.ColumnHeaderStyle(FilterModule.CurrentEntity.FilterPeriodResultColumns[2].Kind, referenceColumnNo.HasValue && referenceColumnNo == 3);
                CurrentItem.ColumnHeader4Style = ResultPeriodResult.PeriodResultEntityView.ColumnHeaderStyle(FilterModule.CurrentEntity.FilterPeriodResultColumns[3].Kind, false);

                // Visibility is recomputed with noData. On the noData layout every PeriodResult
                // column counts as having data, so those columns get no tooltip. Null entries, for
                // columns of other kinds, read as false, so those columns get the without-data
                // tooltip whenever they list production units.
                var periodResultcolumns = PeriodIsVisibleColumns(FilterModule.CurrentEntity, noData);
                CurrentItem.ColumnHeader1ToolTip = GetColumnHeaderToolTip(FilterModule.CurrentEntity.FilterPeriodResultColumns[0].SowFilterResult.ProductionUnitIds, periodResultcolumns[0].GetValueOrDefault());
                CurrentItem.ColumnHeader2ToolTip = GetColumnHeaderToolTip(FilterModule.CurrentEntity.FilterPeriodResultColumns[1].SowFilterResult.ProductionUnitIds, periodResultcolumns[1].GetValueOrDefault());
                CurrentItem.ColumnHeader3ToolTip = GetColumnHeaderToolTip(FilterModule.CurrentEntity.FilterPeriodResultColumns[2].SowFilterResult.ProductionUnitIds, periodResultcolumns[2].GetValueOrDefault());
                CurrentItem.ColumnHeader4ToolTip = GetColumnHeaderToolTip(FilterModule.CurrentEntity.FilterPeriodResultColumns[3].SowFilterResult.ProductionUnitIds, periodResultcolumns[3].GetValueOrDefault());

                // The width grows by 120 per displayed column on top of 484 + 18. With three
                // displayed columns it is 502 + 360 = 862.
                PeriodTreeViewWidth = CalculatePeriodTreeViewWidth();
                
                // After each load, titles are shown open and the rows below them closed, the same
                // state the collapse command gives.
                ChangePeriodTreeViewExpanded(CurrentItem.PeriodResults, true, false);
                CurrentItem.Refresh();
            }

            // Runs on success and failure alike, so the report commands are re-evaluated against
            // the new content. The business result is checked last.
            RefreshReportingContextualRibbon();

            CheckBusinessResult(resultBusiness);
        }

        /// <summary>
        /// Returns null, meaning no tooltip, when the column has data or has no production unit.
        /// Otherwise the text depends on whether one unit or several are selected.
        /// </summary>
        private string GetColumnHeaderToolTip(List<Guid> productionUnitIds , bool hasData)
        {
            string columnHeaderToolTip = null;
            if (!hasData)
            {
                if (productionUnitIds.Count == 1)
                {
                    columnHeaderToolTip = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.Errors.OneProductionWithoutDataToolTip");
                }
                else if (productionUnitIds.Count > 1)
                {
                    columnHeaderToolTip = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.Errors.ManyProductionWithoutDataToolTip");
                }
            }
            return columnHeaderToolTip;
        }

        /// <summary>
        /// Set ColumnNumber and ColumnNumberSpan
        /// </summary>
        private void SetColumnNumber()
        {
            // Counts non-Without columns wherever they sit in the filter. For example,
            // [PeriodResult, Without, Preferences, Without] gives ColumnNumber 2 and
            // ColumnNumberSpan 3, the extra one being the header column.
            ColumnNumber = 0;
            foreach (var filter in FilterModule.CurrentItem.FilterPeriodResultColumns)
            {
                if (filter.Kind != PeriodResultKind.Without)
                {
                    ColumnNumber++;
                }
            }
            ColumnNumberSpan = ColumnNumber + 1;
        }

        /// <summary>
        /// Création de l'entité des résultats de la période
        /// </summary>
        private PeriodResultEntity CreatePeriodResultEntity(ResultModel model, PreferenceTargetAlert preferenceTargetAlert, FilterPeriodResult filter, int? differenceReferenceColumnNo, bool noData, bool noMsg)
        {
            // A fresh entity is built each time; nothing from the previous CurrentEntity is
            // reused.
            var entity = new PeriodResultEntity();

            // Column 1 is always typed as a period result, whatever kind entry 0 of the filter
            // has. Columns 2 and 3 take their filter kind when the filter is long enough, and
            // column 4 only when the filter has exactly four entries.
            entity.ResultKindColumn1 = PeriodResultKind.PeriodResult;

            if (filter.FilterPeriodResultColumns.Count >= 2)
            {
                entity.ResultKindColumn2 = filter.FilterPeriodResultColumns[1].Kind;
            }

            if (filter.FilterPeriodResultColumns.Count >= 3)
            {
                entity.ResultKindColumn3 = filter.FilterPeriodResultColumns[2].Kind;
            }

            if (filter.FilterPeriodResultColumns.Count == 4)
            {
                entity.ResultKindColumn4 = filter.FilterPeriodResultColumns[3].Kind;
            }

            // Becomes true as soon as one column reports visible data. CreateSubItems and
            // LoadLitterResultEntity receive it as onePeriodIsVisible. With noData every
            // PeriodResult column counts as visible, so it is true and no error message follows.
            var oneDataIsNotVisible = false;
            var periodIsVisibleColumns = PeriodIsVisibleColumns(filter, noData);
            foreach (var periodIsVisible in periodIsVisibleColumns)
            {
                if (periodIsVisible.HasValue && periodIsVisible.Value)
                {
                    oneDataIsNotVisible = true;
                    break;
                }
            }

            // Each top-level model item becomes a title whose name is the resource text for the
            // criterion's Name key; its sub items become the rows beneath it.
            foreach (var modelItem in model.Items)
            {
                var criterion = InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(modelItem.ResultId);
                var resultTitle = new PeriodResultTitle();
                resultTitle.Name = Lanlavik.ApplicationResources.Instance.GetString(criterion.Name);

                if (!modelItem.SubItems.IsNullOrEmpty())
                {
                    CreateSubItems(modelItem.SubItems, resultTitle.Items, preferenceTargetAlert, filter, differenceReferenceColumnNo, noData, periodIsVisibleColumns, oneDataIsNotVisible);
                }

                // A title whose rows were all hidden, or that has no sub items in the model, is
                // left out of the tree.
                if (resultTitle.Items.Any())
                {
                    entity.PeriodResults.Add(resultTitle);
                }
            }

            //--Portées
            entity.LitterResults = LoadLitterResultEntity(oneDataIsNotVisible, noData);

            // When no column has visible data, the user gets an error unless noMsg is set, as on
            // the first load. The wording depends on whether any column spans several production
            // units.
            if (!oneDataIsNotVisible && !noMsg)
            {
                if (filter.FilterPeriodResultColumns.Any(item => item.SowFilterResult.ProductionUnitIds.Count > 1))
                {
                    CheckBusinessError(BusinessErrorKindsCore.PeriodResult.ResultError, "Core.Breeding.Results.PeriodResults.Errors.ManyProductionUnitResultError");
                }
                else
                {
                    CheckBusinessError(BusinessErrorKindsCore.PeriodResult.ResultError, "Core.Breeding.Results.PeriodResults.Errors.ResultError");
                }
            }

            return entity;
        }

        /// <summary>
        /// CreateSubItems
        /// </summary>
        private void CreateSubItems(List<ResultModelItem> modelItems, List<PeriodResultItem> resultItems, PreferenceTargetAlert preferenceTargetAlert, FilterPeriodResult filter, int? differenceReferenceColumnNo, bool noData, List<bool?> periodIsVisibleColumns, bool onePeriodIsVisible )
        {
            // Recursive: each model item becomes one row, and its model sub items become its sub
            // rows at the next level, built with the same filter, reference column and visibility
            // inputs.
            foreach (var modelItem in modelItems)
            {
                var criterion = InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(modelItem.ResultId);
                // Starts as noData, so on the noData layout every row counts as visible. Otherwise
                // a row becomes visible only when some column yields a value that passes
                // ShowCriterion.
                var itemIsVisible = noData;
                var resultItem = new PeriodResultItem();

                resultItem.ResultCriterionId = modelItem.ResultId;
                resultItem.IsImportant = modelItem.IsImportant;
                resultItem.ResultKindColumn1 = PeriodResultKind.PeriodResult;

                if (filter.FilterPeriodResultColumns.Count >= 2) 
                {
                    resultItem.ResultKindColumn2 = filter.FilterPeriodResultColumns[1].Kind;
                }

                if (filter.FilterPeriodResultColumns.Count >= 3)
                {
                    resultItem.ResultKindColumn3 = filter.FilterPeriodResultColumns[2].Kind;
                }

                if (filter.FilterPeriodResultColumns.Count == 4)
                {
                    resultItem.ResultKindColumn4 = filter.FilterPeriodResultColumns[3].Kind;
                }

                if (!noData)
                {
                    var format = "{0}";
                    if (criterion != null && !string.IsNullOrEmpty(criterion.Format))
                    {
                        // A criterion format such as N1 turns the pattern into {0:N1}. Without a
                        // format, values go through {0} with the current culture.
                        format = "{0:" + criterion.Format + "}";
                    }

                    // Column 1 is always computed; columns 2 to 4 only when the filter has that
                    // many entries.
                    resultItem.ValueColumn1 = CalculatePeriodResultValue(1, filter, criterion, preferenceTargetAlert, differenceReferenceColumnNo, format, ref itemIsVisible, periodIsVisibleColumns);

                    if (filter.FilterPeriodResultColumns.Count >= 2)
                    {
                        resultItem.ValueColumn2 = CalculatePeriodResultValue(2, filter, criterion, preferenceTargetAlert, differenceReferenceColumnNo, format, ref itemIsVisible, periodIsVisibleColumns);
                    }

                    if (filter.FilterPeriodResultColumns.Count >= 3)
                    {
                        // A DifferentialPerRefTarg column in position 3 or 4 gets a gauge position
                        // instead of a text value. The gauge compares the target alert with the XX
                        // row of column 1 when column 1 has rows, and otherwise with a blank
                        // PeriodResultCriterion. Column 2 has no gauge branch and goes through
                        // CalculatePeriodResultValue, where this kind yields no text.
                        if (filter.FilterPeriodResultColumns[2].Kind == PeriodResultKind.DifferentialPerRefTarg)
                        {
                            var resultCriterion = new PeriodResultCriterion();
                            if (ResultCriterions != null && ResultCriterions.Any() && ResultCriterions.ContainsKey(1) && ResultCriterions[1].Any())
                            {
                                resultCriterion = ResultCriterions[1].First(item => item.Classe == "XX");
                            }

                            resultItem.GaugePositionColumn3 = PeriodResultRule.CalculateDifferenceGauge(resultCriterion, criterion, preferenceTargetAlert);
                        }
                        else
                        {
                            resultItem.ValueColumn3 = CalculatePeriodResultValue(3, filter, criterion, preferenceTargetAlert, differenceReferenceColumnNo, format, ref itemIsVisible, periodIsVisibleColumns);
                        }
                    }

                    if (filter.FilterPeriodResultColumns.Count == 4)
                    {
                        if (filter.FilterPeriodResultColumns[3].Kind == PeriodResultKind.DifferentialPerRefTarg)
                        {
                            var resultCriterion = new PeriodResultCriterion();
                            if (ResultCriterions != null && ResultCriterions.Any() && ResultCriterions.ContainsKey(1) && ResultCriterions[1].Any())
                            {
                                resultCriterion = ResultCriterions[1].First(item => item.Classe == "XX");
                            }

                            resultItem.GaugePositionColumn4 = PeriodResultRule.CalculateDifferenceGauge(resultCriterion, criterion, preferenceTargetAlert);
                        }
                        else
                        {
                            resultItem.ValueColumn4 = CalculatePeriodResultValue(4, filter, criterion, preferenceTargetAlert, differenceReferenceColumnNo, format, ref itemIsVisible, periodIsVisibleColumns);
                        }
                    }
                }

                // Si le résultat n'est pas visible on ne l'affiche pas
                // seulement s'il y a au moins une colonne avec des données visibles
                if ((!onePeriodIsVisible ||  (onePeriodIsVisible && itemIsVisible)))
                {
                    // The row is kept when no column has visible data at all, so an all-empty
                    // result still shows its layout. It is also kept when this row itself has a
                    // visible value.
                    resultItems.Add(resultItem);
                }

                // Sub rows are built whether or not this row was kept. A row left out takes its
                // sub rows with it, since they are attached only to resultItem.
                if (!modelItem.SubItems.IsNullOrEmpty())
                {
                    resultItem.SubItems = new List<PeriodResultItem>();
                    CreateSubItems(modelItem.SubItems, resultItem.SubItems, preferenceTargetAlert, filter, differenceReferenceColumnNo, noData, periodIsVisibleColumns, onePeriodIsVisible);
                }
            }
        }

        /// <summary>
        /// Returns the formatted text for one cell, or null, and may set itemIsVisible to true. It
        /// never sets the flag back to false, so one visible column is enough for the row. The
        /// column kind decides the source: loaded rows, preference targets, or a difference against
        /// the reference column. Any other kind gives null.
        /// </summary>
        private string CalculatePeriodResultValue(int columnNo, FilterPeriodResult filter, ResultCriterion criterion, PreferenceTargetAlert preferenceTargetAlert, int? differenceReferenceColumnNo, string format, ref bool itemIsVisible, List<bool?> periodIsVisibleColumns)
        {
            object valueProperty;
            string valueWithFormat = null;
            object value = null;
            var periodResultCriterion = new PeriodResultCriterion();

            switch (filter.FilterPeriodResultColumns[columnNo - 1].Kind)
            {
                case PeriodResultKind.PeriodResult:
                    // A PeriodResult cell needs its column marked visible (true, not null) and at
                    // least one loaded row for that column number.
                    if (periodIsVisibleColumns[columnNo - 1].GetValueOrDefault(false)
                        && (ResultCriterions.ContainsKey(columnNo) && ResultCriterions[columnNo].Any()))
                    {
                        // The XX row holds the column's values. When there is none, the blank
                        // PeriodResultCriterion created above is read instead.
                        if (ResultCriterions[columnNo].Exists(item => item.Classe == "XX"))
                        {
                            periodResultCriterion = ResultCriterions[columnNo].First(item => item.Classe == "XX");
                        }

                        if (periodResultCriterion != null)
                        {
                            // The criterion's PropertyName names the property to read on the row.
                            // When the property cannot be read, the text stays null.
                            if (PropertyUtils.GetValueProperty(periodResultCriterion, criterion.PropertyName, out valueProperty))
                            {
                                if (valueProperty == null)
                                {
                                    valueWithFormat = null;
                                }
                                else
                                {
                                    valueWithFormat = string.Format(CultureInfo.CurrentCulture, format, valueProperty);
                                }
                            }
                            // Visibility is or-ed in: the row turns visible once this cell has
                            // text and ShowCriterion accepts it.
                            itemIsVisible |= valueWithFormat != null && ShowCriterion(criterion.Id, periodResultCriterion);
                        }
                    }
                    break;
                case PeriodResultKind.Preferences:
                    // A preference cell needs both a target field on the criterion and a loaded
                    // alert. Preference cells never change the row's visibility.
                    if (criterion.TargetPreference != null && preferenceTargetAlert != null)
                    {
                        value = PreferenceAttribute.GetValue(preferenceTargetAlert, criterion.TargetPreference.Value);
                        valueWithFormat = string.Format(CultureInfo.CurrentCulture, format, value);
                    }
                    break;
                case PeriodResultKind.DifferentialPerRefRes:
                    // A difference needs a reference column, column 1 flagged visible, and a
                    // reference column that is either visible or not a PeriodResult column (a null
                    // flag, such as a Preferences column has). A null flag on column 1 gives no
                    // value. Example: reference 2 of kind Preferences has a null flag, so the
                    // difference is computed whenever column 1 has data.
                    if (differenceReferenceColumnNo != null)
                    {
                        if (periodIsVisibleColumns[0].HasValue) // colonne 1
                        {
                            if (periodIsVisibleColumns[0].Value)
                            {
                                if (!periodIsVisibleColumns[differenceReferenceColumnNo.Value - 1].HasValue
                                    || periodIsVisibleColumns[differenceReferenceColumnNo.Value - 1].Value)
                                {
                                    // The calculation itself lies in PeriodResultRule, which
                                    // receives all loaded rows, the filter and the target alert.
                                    // Its result does not affect visibility.
                                    valueWithFormat = PeriodResultRule.CalculateDifferenceValue(ResultCriterions, criterion, filter, preferenceTargetAlert, differenceReferenceColumnNo, format);
                                }
                            }
                        }
                    }
                    break;
            }
            return valueWithFormat;
        }

        /// <summary>
        /// Calcul des litterResults
        /// </summary>
        public List<LitterResultItem> LoadLitterResultEntity(bool onePeriodIsVisible, bool noData)
        {
            // Builds the litter rows for the column chosen by LitterResultPeriodColumnNo, using
            // the parity result model. onePeriodIsVisible switches on the hiding of rows without
            // values; noData builds the rows without values.
            var resultBusiness = new BusinessResult();
            var litterResultItems = new List<LitterResultItem>();
            var litterResultCriterions = new List<PeriodResultCriterion>();

            // Column 1's rows are the fallback and stay in use when the chosen column has no rows.
            if (this.ResultCriterions != null && this.ResultCriterions.Any() && this.ResultCriterions.ContainsKey(1) && this.ResultCriterions[1].Any())
            {
                litterResultCriterions = this.ResultCriterions[1];
            }

            // Example: a numeric value of 1 gives key 2. When ResultCriterions[2] exists and is
            // non-empty, its rows replace the column 1 rows; otherwise column 1 stays.
            var numericCurrentCriteria = EnumHelper.GetNumericValue(this.LitterResultPeriodColumnNo).Value;
            //numero de colonne + 1 pour les criteres de portées
            numericCurrentCriteria = numericCurrentCriteria + 1;

            if (ResultCriterions.ContainsKey(numericCurrentCriteria) && ResultCriterions[numericCurrentCriteria].Any())
            {
                litterResultCriterions = ResultCriterions[numericCurrentCriteria];
            }

            // The parity model gives the litter row layout. On a failed or empty load the method
            // returns an empty list.
            var businessResultModelResult = InstanceFor<ResultModelDataProvider>(ResultModelDataProvider.Description).LoadResultModel(UserContext.Current.Specification.Id, ResultModelKind.BreedingPeriodResultParity);
            resultBusiness.Merge(businessResultModelResult);
            if (resultBusiness.IsSuccess && businessResultModelResult.Value != null)
            {
                foreach (var modelItem in businessResultModelResult.Value.Items)
                {
                    CreateLitterItem(modelItem, litterResultItems, litterResultCriterions, onePeriodIsVisible, noData);
                }
            }
            return litterResultItems;
        }

        /// <summary>
        /// Création d'une ligne de résultat des portées et de ses sous-lignes
        /// </summary>
        private void CreateLitterItem(ResultModelItem modelItem, List<LitterResultItem> litterItems, List<PeriodResultCriterion> litterResultCriterions, bool onePeriodIsVisible, bool noData)
        {
            // Same visibility rule as for period rows: with noData every row is visible; otherwise
            // a row turns visible only once a value passes ShowCriterion.
            var itemIsVisible = noData;

            var litterItem = new LitterResultItem();
            litterItem.ResultCriterionId = modelItem.ResultId;
            litterItem.IsImportant = modelItem.IsImportant;

            // No values are computed when there are no criterion rows, so all eleven columns stay
            // null.
            if (!noData && litterResultCriterions.Any())
            {
                CreateLitterResultItemValues(litterItem, litterResultCriterions, modelItem, ref itemIsVisible);
            }

            // Si le résultat n'est pas visible on ne l'affiche pas et si au moins une colonne de portées la valeur est visible
            if (!onePeriodIsVisible || itemIsVisible)
            {
                // Kept when no period has visible data, or when this row has a visible value.
                litterItems.Add(litterItem);
            }

            // Sub rows are built even for a row that was left out, and are dropped with it.
            if (!modelItem.SubItems.IsNullOrEmpty())
            {
                litterItem.SubItems = new List<LitterResultItem>();
                CreateLitterSubItems(modelItem.SubItems, litterItem.SubItems, litterResultCriterions, onePeriodIsVisible, noData);
            }
        }

        /// <summary>
        /// Création des sous-lignes de résultat des portées
        /// </summary>
        private void CreateLitterSubItems(List<ResultModelItem> modelItems, List<LitterResultItem> litterItems, List<PeriodResultCriterion> litterResultCriterions, bool onePeriodIsVisible, bool noData)
        {
            // Each sub item goes through CreateLitterItem, which calls back here for its own sub
            // items, so the two methods together walk the whole model tree.
            foreach (var modelItem in modelItems)
            {
                CreateLitterItem(modelItem, litterItems, litterResultCriterions, onePeriodIsVisible, noData);
            }
        }

        /// <summary>
        /// Calcul des valeurs des colonnes d'une ligne de résultat des portées
        /// </summary>
        private void CreateLitterResultItemValues(LitterResultItem litterItem, List<PeriodResultCriterion> litterResultCriterions, ResultModelItem modelItem, ref bool itemIsVisible)
        {
            // Loaded once per row and used for all eleven columns.
            var criterion = InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(modelItem.ResultId);

            var format = "{0}";
            if (criterion != null && !string.IsNullOrEmpty(criterion.Format))
            {
                format = "{0:" + criterion.Format + "}";
            }

            // Each Classe value from 00 to 10 maps to one column, ValueColumn1 to ValueColumn11;
            // for example, the row with Classe 03 fills ValueColumn4. The first matching row is
            // used.
            PeriodResultCriterion result = new PeriodResultCriterion();

            if (litterResultCriterions.Exists(item => item.Classe == "00"))
            {
                result = litterResultCriterions.Where(item => item.Classe == "00").ToList()[0];
            }

            // Column 1 starts from a blank PeriodResultCriterion rather than null, so it is
            // computed even when no 00 row exists. The later columns reset result to null and stay
            // empty when their class is missing.
            if (result != null)
            {
                litterItem.ValueColumn1 = CalculateLitterResultValue(criterion, result, format, ref itemIsVisible);
            }

            #region 11 colonnes de critères

            result = null;
            if (litterResultCriterions.Exists(item => item.Classe == "01"))
            {
                result = litterResultCriterions.Where(item => item.Classe == "01").ToList()[0];
            }

            if (result != null)
            {
                litterItem.ValueColumn2 = CalculateLitterResultValue(criterion, result, format, ref itemIsVisible);
            }

            result = null;
            if (litterResultCriterions.Exists(item => item.Classe == "02"))
            {
                result = litterResultCriterions.Where(item => item.Classe == "02").ToList()[0];
            }

            if (result != null)
            {
                litterItem.ValueColumn3 = CalculateLitterResultValue(criterion, result, format, ref itemIsVisible);
            }

            result = null;
            if (litterResultCriterions.Exists(item => item.Classe == "03"))
            {
                result = litterResultCriterions.Where(item => item.Classe == "03").ToList()[0];
            }

            if (result != null)
            {
                litterItem.ValueColumn4 = CalculateLitterResultValue(criterion, result, format, ref itemIsVisible);
            }

            result = null;
            if (litterResultCriterions.Exists(item => item.Classe == "04"))
            {
                result = litterResultCriterions.Where(item => item.Classe == "04").ToList()[0];
            }

            if (result != null)
            {
                litterItem.ValueColumn5 = CalculateLitterResultValue(criterion, result, format, ref itemIsVisible);
            }

            result = null;
            if (litterResultCriterions.Exists(item => item.Classe == "05"))
            {
                result = litterResultCriterions.Where(item => item.Classe == "05").ToList()[0];
            }

            if (result != null)
            {
                litterItem.ValueColumn6 = CalculateLitterResultValue(criterion, result, format, ref itemIsVisible);
            }

            result = null;
            if (litterResultCriterions.Exists(item => item.Classe == "06"))
            {
                result = litterResultCriterions.Where(item => item.Classe == "06").ToList()[0];
            }

            if (result != null)
            {
                litterItem.ValueColumn7 = CalculateLitterResultValue(criterion, result, format, ref itemIsVisible);
            }

            result = null;
            if (litterResultCriterions.Exists(item => item.Classe == "07"))
            {
                result = litterResultCriterions.Where(item => item.Classe == "07").ToList()[0];
            }

            if (result != null)
            {
                litterItem.ValueColumn8 = CalculateLitterResultValue(criterion, result, format, ref itemIsVisible);
            }

            result = null;
            if (litterResultCriterions.Exists(item => item.Classe == "08"))
            {
                result = litterResultCriterions.Where(item => item.Classe == "08").ToList()[0];
            }

            if (result != null)
            {
                litterItem.ValueColumn9 = CalculateLitterResultValue(criterion, result, format, ref itemIsVisible);
            }

            result = null;
            if (litterResultCriterions.Exists(item => item.Classe == "09"))
            {
                result = litterResultCriterions.Where(item => item.Classe == "09").ToList()[0];
            }

            if (result != null)
            {
                litterItem.ValueColumn10 = CalculateLitterResultValue(criterion, result, format, ref itemIsVisible);
            }


            result = null;
            if (litterResultCriterions.Exists(item => item.Classe == "10"))
            {
                result = litterResultCriterions.Where(item => item.Classe == "10").ToList()[0];
            }

            if (result != null)
            {
                litterItem.ValueColumn11 = CalculateLitterResultValue(criterion, result, format, ref itemIsVisible);
            }
            #endregion
        }

        /// <summary>
        /// Calcul de la valeur formatée d'un critère de portées
        /// </summary>
        private string CalculateLitterResultValue(ResultCriterion criterion, PeriodResultCriterion litterResultCriterion, string format, ref bool itemIsVisible)
        {
            object valueProperty;
            string valueWithFormat = null;

            if (litterResultCriterion != null)
            {
                // Same read-and-format steps as the PeriodResult branch of
                // CalculatePeriodResultValue: the criterion's property is read from the row and
                // formatted with the current culture, and the text is null when the value is
                // absent.
                if (PropertyUtils.GetValueProperty(litterResultCriterion, criterion.PropertyName, out valueProperty))
                {
                    if (valueProperty == null)
                    {
                        valueWithFormat = null;
                    }
                    else
                    {
                        valueWithFormat = string.Format(CultureInfo.CurrentCulture, format, valueProperty);
                    }
                }
                // itemIsVisible is only ever set to true here, never back to false.
                itemIsVisible |= valueWithFormat != null && ShowCriterion(criterion.Id, litterResultCriterion);
            }            

            return valueWithFormat;
        }

        /// <summary>
        /// Determine wether would show criterion
        /// </summary>
        private bool ShowCriterion(Result id, PeriodResultCriterion periodResultCriterion)
        {
            // Criteria not listed below are always shown. Listed ones depend on a companion
            // boolean property of the same row, read by ShowCondition: the three rates each use
            // their own flag, AverageWeight and AverageInWeight use AverageNumberWeighedUnits, the
            // other averages use AverageNumberUnits, and the ratios use SowAndBreedingGilt.
            bool result = true; // par defaut Afficher le critere

            if (id == Result.SowingRate)
            {
                result = ShowCondition(periodResultCriterion, Result.AccomplishmentPercentage);
            }
            else if (id == Result.ChargeRate)
            {
                result = ShowCondition(periodResultCriterion, Result.Ichs);
            }
            else if (id == Result.FarrowingRate)
            {
                result = ShowCondition(periodResultCriterion, Result.CompletionPercentage);
            }
            else if (id == Result.AverageWeight)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberWeighedUnits);
            }
            else if (id == Result.AverageInWeight)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberWeighedUnits);
            }
            else if (id == Result.AverageWeightGrowThChange)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberUnits);
            }
            else if (id == Result.AverageStayDurationDays)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberUnits);
            }
            else if (id == Result.AverageAgeOfDaysDeath)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberUnits);
            }
            else if (id == Result.AverageAgeOfDaysDisposals)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberUnits);
            }
            else if (id == Result.AverageAgeOfDaysDiscard)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberUnits);
            }
            else if (id == Result.AverageModifiedAgeOfDaysDeath)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberUnits);
            }
            else if (id == Result.AverageModifiedAgeOfDaysDisposal)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberUnits);
            }
            else if (id == Result.AverageModifiedAgeOfDaysDiscard)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberUnits);
            }
            else if (id == Result.AverageLitterAgeOfDaysDeath)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberUnits);
            }
            else if (id == Result.AverageLitterAgeOfDaysDisposal)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberUnits);
            }
            else if (id == Result.AverageLitterAgeOfDaysDiscard)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberUnits);
            }
            else if (id == Result.AverageGestationAgeDays)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberUnits);
            }
            else if (id == Result.AverageSuckerAgeDays)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberUnits);
            }
            else if (id == Result.AverageNoSuckerAgeDays)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberUnits);
            }
            else if (id == Result.AverageSpringingAgeDays)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberUnits);
            }
            else if (id == Result.AverageModifiedAgeOfSow)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberUnits);
            }
            else if (id == Result.AverageMedfiedAgeOfGilt)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberUnits);
            }
            else if (id == Result.AverageWeaningAgeDays)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberUnits);
            }
            else if (id == Result.AverageWeightGrowThChangeOnPigGroup)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberUnits);
            }
            else if (id == Result.AverageWeightWeaning)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberUnits);
            }
            else if (id == Result.AverageWeightWeaningOnLitters)
            {
                result = ShowCondition(periodResultCriterion, Result.AverageNumberUnits);
            }
            else if (id == Result.RatioLiveNumberNumberTot)
            {
                result = ShowCondition(periodResultCriterion, Result.SowAndBreedingGilt);
            }
            else if (id == Result.RatioLivebornBootyUntilWeaning)
            {
                result = ShowCondition(periodResultCriterion, Result.SowAndBreedingGilt);
            }
            else if (id == Result.RatioBornBootyUntilWeaningLiveborn)
            {
                result = ShowCondition(periodResultCriterion, Result.SowAndBreedingGilt);
            }
            else if (id == Result.RatioLivebornNumberBirthPreviousCurrent)
            {
                result = ShowCondition(periodResultCriterion, Result.SowAndBreedingGilt);
            }
            else if (id == Result.RatioBootyUntilWeaningNumberBirthPreviousCurrent)
            {
                result = ShowCondition(periodResultCriterion, Result.SowAndBreedingGilt);
            }
            else if (id == Result.RatioLivebornNumberBirthCurrentNext)
            {
                result = ShowCondition(periodResultCriterion, Result.SowAndBreedingGilt);
            }
            else if (id == Result.PeriodNumberFemaleLiveBorns)
            {
                // These three depend not on the row but on the shared default preference context:
                // each is shown when any preference input production unit has the matching input
                // flag set. They read DefaultContext, not the module's BreedingPreferenceContext
                // property.
                result = UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputFemaleLiveborn);
            }
            else if (id == Result.PeriodNumberMaleLiveBorns)
            {
                result = UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputMaleLiveborn);
            }
            else if (id == Result.PeriodLiveBornAverageWeight)
            {
                result = UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputLivebornWeight);
            }

            return result;
        }

        /// <summary>
        /// Indique si la condition d'affichage d'un critère est remplie
        /// </summary>
        private bool ShowCondition(PeriodResultCriterion periodResultCriterion, Result resultConditionId)
        {
            object valueProperty;
            // Returns true when the condition criterion is unknown or its property cannot be read,
            // so a missing definition never hides a criterion.
            var result = true;
            ResultCriterion criterionProperty;

            criterionProperty = InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(resultConditionId);

            if (criterionProperty != null)
            {
                if (PropertyUtils.GetValueProperty(periodResultCriterion, criterionProperty.PropertyName, out valueProperty))
                {
                    // A null value reads as false and hides the criterion.
                    result = ((bool?)valueProperty).GetValueOrDefault(false);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns four flags, one per filter position, each true, false or null. Only PeriodResult
        /// columns get a value: true with noData, otherwise whether the Leffectifnv property of the
        /// column's XX row is above zero. Example: positions [PeriodResult with 25, Preferences,
        /// PeriodResult with 0, Without] give [true, null, false, null].
        /// </summary>
        private List<bool?> PeriodIsVisibleColumns(FilterPeriodResult filter, bool noData)
        {
            PeriodResultCriterion periodResultCriterion = new PeriodResultCriterion();
            object valueProperty;
            var periodIsVisibleColumns = new List<bool?>();

            // Fixed at four slots indexed by ColumnNo - 1, so callers may index 0 to 3 whatever
            // the filter length.
            for (var i = 0; i <= 3; i++)
            {
                periodIsVisibleColumns.Add(null);
            }

            // When this criterion has no definition, every flag stays null: no column counts as
            // visible, and cells that need a visible column stay empty.
            var criterionProperty = InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(Result.Leffectifnv);
            if (criterionProperty != null)
            {
                foreach (var filterColumn in filter.FilterPeriodResultColumns)
                {
                    if (filterColumn.Kind == PeriodResultKind.PeriodResult)
                    {
                        if (noData)
                        {
                            periodIsVisibleColumns[filterColumn.ColumnNo - 1] = true;
                        }
                        else
                        {
                            // A column without loaded rows keeps null. A null decimal compares as
                            // false, so a missing value gives false.
                            if (ResultCriterions.ContainsKey(filterColumn.ColumnNo) && ResultCriterions[filterColumn.ColumnNo].Any())
                            {
                                if (PropertyUtils.GetValueProperty(ResultCriterions[filterColumn.ColumnNo].First(item => item.Classe == "XX"), criterionProperty.PropertyName, out valueProperty))
                                {
                                    periodIsVisibleColumns[filterColumn.ColumnNo - 1] = ((decimal?)valueProperty) > 0;
                                }
                            }
                        }
                    }
                }
            }        

            return periodIsVisibleColumns;
        }

        private void OnClearFilters()
        {
            // Toggled so LitterResultPeriodName refreshes. The filter is then reset without
            // service defaults, and the entity is emptied before OnApplyFilters rebuilds the
            // layout.
            ApplyFilterChanged = !ApplyFilterChanged;
            LoadDefaultFilter(false);
            CurrentEntity = new PeriodResultEntity();
        }

        /// <summary>
        /// Chargement des filtres par defaut
        /// </summary>
        private void LoadDefaultFilter(bool isLoadDefaultValue)
        {
            // With isLoadDefaultValue false, this blank FilterPeriodResult is kept as is, apart
            // from the current production unit added below.
            FilterPeriodResult filterPeriodResult = new FilterPeriodResult();
            var filterBusiness = new BusinessResult<FilterPeriodResult> { Value = new FilterPeriodResult() };

            // Taken from the navigation context. The same unit is used for the service request and
            // for the columns below.
            var currentProductionUnit = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId;
            //Les valeurs par défaut des filtres sont chargées depuis le service
            if (isLoadDefaultValue)
            {
                // The service's default values are requested for the current production unit and
                // user. On failure, CheckBusinessResult reports it and the blank filter is kept.
                var productionUnit = new List<Guid> { currentProductionUnit.Value };
                filterBusiness = ServiceProviderHelper<IPeriodResultService>.Instance.LoadDefaultValue(productionUnit, InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext.UserId);
                if (CheckBusinessResult(filterBusiness))
                {
                    filterPeriodResult = filterBusiness.Value;
                }
            }

            //Le site en cours est initialisé
            if (currentProductionUnit != null)
            {
                // The current production unit is added to every column in use, so each period
                // starts filtered on the site being viewed.
                foreach (var item in filterPeriodResult.FilterPeriodResultColumns)
                {
                    if (item.Kind != PeriodResultKind.Without)
                    {
                        item.SowFilterResult.ProductionUnitIds.Add(currentProductionUnit.Value);
                    }
                }
            }
            // The filter is handed to the filter module only after the production unit has been
            // added.
            FilterModule.SetDefaultFilter(filterPeriodResult);
        }

        #endregion Ribbon

        #region Droits

        /// <summary>
        /// Définit le droit applicable sur la 2 colonne de la période
        /// </summary>
        public RightType ColumnValue2RightType
        {
            get
            {
                // A column gets native rights only when it is among the displayed columns and is
                // not a DifferentialPerRefTarg column, which carries a gauge rather than a value.
                // Example: [PeriodResult, PeriodResult, DifferentialPerRefTarg, Without] gives
                // ColumnNumber 3, so column 2 is Native, column 3 is None (gauge) and column 4 is
                // None (3 < 4).
                if (ColumnNumber < 2 || FilterModule.CurrentItem.FilterPeriodResultColumns[1].Kind == PeriodResultKind.DifferentialPerRefTarg)
                {
                    return RightType.None;
                }
                return RightType.Native;
            }
        }

        /// <summary>
        /// Définit le droit applicable sur la 3 colonne de la période
        /// </summary>
        public RightType ColumnValue3RightType
        {
            get
            {
                if (ColumnNumber < 3 || FilterModule.CurrentItem.FilterPeriodResultColumns[2].Kind == PeriodResultKind.DifferentialPerRefTarg)
                {
                    return RightType.None;
                }
                return RightType.Native;
            }
        }

        /// <summary>
        /// Définit le droit applicable sur la 4 colonne de la période
        /// </summary>
        public RightType ColumnValue4RightType
        {
            get
            {
                if (ColumnNumber < 4 || FilterModule.CurrentItem.FilterPeriodResultColumns[3].Kind == PeriodResultKind.DifferentialPerRefTarg)
                {
                    return RightType.None;
                }
                return RightType.Native;
            }
        }

        #endregion

        #region Reporting

        /// <summary>
        /// ReportManager
        /// </summary>
        public ReportManager ReportManager { get; set; }

        /// <summary>
        /// CurrentTabItem
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<PeriodResultEntity>>.ViewValueProperty<ResultPeriodResultModule, int> CurrentTabItemProperty = new ViewValueProperty<ResultPeriodResultModule, int>("CurrentTabItem");

        /// <summary>
        /// CurrentTabItem
        /// </summary>
        public int CurrentTabItem
        {
            get { return GetValue(CurrentTabItemProperty); }
            // Changing it switches the report context and refreshes the ribbon, once the report
            // manager exists.
            set { SetValue(CurrentTabItemProperty, value); }
        }

        /// <summary>
        /// Tab indexes as CurrentTabItem holds them. Any other value selects no report, disables
        /// the report commands and leaves UF_TITLE unset.
        /// </summary>
        private const int TabItemPeriodResult = 0;
        private const int TabItemLitterResult = 1;

        /// <summary>
        /// Reached only once ReportManager exists. The ribbon is refreshed before the report
        /// context is switched to match the tab.
        /// </summary>
        private void _CurrentTabItem_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<PeriodResultEntity>, ResultPeriodResultModule, int> e)
        {
            this.RefreshReportingContextualRibbon();
            SetCurrentReport();
        }

        /// <summary>
        /// Met à jour le rapport courant en fonction du composant affiché.
        /// </summary>
        private void SetCurrentReport()
        {
            // Both tabs use the same form title; only the report functionality id differs.
            switch (CurrentTabItem)
            {
                case TabItemPeriodResult:
                    ReportManager.SetReportContextStatic(ReportFunctionalityId.PeriodResultSummaryTreeview, Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.ResultPeriodResultForm.FormTitle"));
                    break;
                case TabItemLitterResult:
                    ReportManager.SetReportContextStatic(ReportFunctionalityId.PeriodResultByParityTreeview, Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.ResultPeriodResultForm.FormTitle"));
                    break;
            }
        }

        private bool OnReportCommandCanExecute()
        {
            bool reportCommandCanExecute = false;
            if (CurrentItem != null)
            {
                switch (CurrentTabItem)
                {
                    case TabItemPeriodResult:
                        // Report commands run only when the visible tab has at least one row
                        // passing the current filter and the filter is not being edited.
                        reportCommandCanExecute = CurrentItem.PeriodResults.FilteredCount > 0;
                        break;
                    case TabItemLitterResult:
                        reportCommandCanExecute = CurrentItem.LitterResults.FilteredCount > 0;
                        break;
                }
            }

            return reportCommandCanExecute && !FilterModule.CurrentItem.IsModifying;
        }

        /// <summary>
        /// Met à jour le menu contextuel associé au reporting.
        /// </summary>
        private void RefreshReportingContextualRibbon()
        {
            // Does nothing until OnInitialized has assigned the report manager.
            if(ReportManager != null)
            {
                ReportManager.RefreshReportingContextualRibbon();
            }
        }

        #region Events

        /// <summary>
        /// NeedUniqueFieldsData
        /// </summary>
        /// <param name="e"></param>
        protected void NeedUniqueFieldsData(NeedFieldsDataEventArgs e)
        {
            // Fills the report's unique fields by name; fields with other names are left
            // untouched.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            var context = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;

            foreach (var fieldData in e.FieldsData)
            {
                string fieldName = fieldData.Field.Name;
                switch (fieldName)
                {
                    case "UF_FARMNAME":
                        if (context.FarmId != null)
                        {
                            var farmName = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(context, context.FarmId.Value);
                            // Falls back to the farm id in D format, the hyphenated 32-digit form,
                            // when the farm cannot be loaded. With no FarmId the field is left
                            // unset.
                            string farmNameString = farmName.IsSuccess && farmName.Value != null ? farmName.Value.Name : context.FarmId.Value.ToString("D", CultureInfo.CurrentCulture);

                            // ColumnNumber 0 means no column is displayed, so only the farm name
                            // is printed.
                            if (ColumnNumber == 0)
                            {
                                // Cas pas de données ou pas une période filtre
                                fieldData.Value = farmNameString;
                            }
                            else
                            {
                                List<string> productionUnitNumbers = new List<string>();
                                switch (CurrentTabItem)
                                {
                                    case TabItemPeriodResult:
                                        // Period tab: site numbers from all PeriodResult columns,
                                        // each number added once.
                                        foreach (var filter in FilterModule.CurrentItem.FilterPeriodResultColumns)
                                        {
                                            var siteNumber = string.Empty;
                                            if (filter.Kind == PeriodResultKind.PeriodResult)
                                            {
                                                foreach (var productionUnitId in filter.SowFilterResult.ProductionUnitIds)
                                                {
                                                    siteNumber = filter.GetProductionUnitNumber(productionUnitId);
                                                    if (!productionUnitNumbers.Contains(siteNumber))
                                                    {
                                                        productionUnitNumbers.Add(siteNumber);
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    case TabItemLitterResult:
                                        // Litter tab: site numbers of the chosen litter column
                                        // only, repeats included. The enum's numeric value serves
                                        // as a zero-based index, as in LitterResultPeriodName.
                                        var columnNo = EnumHelper.GetNumericValue(LitterResultPeriodColumnNo).Value;
                                        if (FilterModule.CurrentEntity.FilterPeriodResultColumns.Count >= columnNo)
                                        {
                                            var litterFilter = FilterModule.CurrentItem.FilterPeriodResultColumns[columnNo];
                                            if (litterFilter.Kind == PeriodResultKind.PeriodResult)
                                            {
                                                foreach (var productionUnitId in litterFilter.SowFilterResult.ProductionUnitIds)
                                                {
                                                    productionUnitNumbers.Add(litterFilter.GetProductionUnitNumber(productionUnitId));
                                                }
                                            }
                                        }
                                        break;
                                }
                                // ReportRule joins the farm name and the site numbers, using ','
                                // as the separator.
                                fieldData.Value = ReportRule.GetFarmNameAndSiteNumbers(farmNameString, productionUnitNumbers, ",");
                            }
                        }
                        break;
                    case "UF_TITLE":
                        switch (CurrentTabItem)
                        {
                            case TabItemPeriodResult:
                                // The period title depends on the session's export licence; the
                                // litter tab has a single title.
                                if (Lanlavik.Porc.Core.Common.SessionValues.IsExportLicense)
                                {
                                    fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.ResultPeriodResultForm.ReportFormTitleDefault");
                                }
                                else
                                {
                                    fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.ResultPeriodResultForm.ReportFormTitleIFIP");
                                }
                                break;
                            case TabItemLitterResult:
                                fieldData.Value = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.ResultPeriodResultForm.ReportLitterResultTitle");
                                break;
                        }
                        break;
                    case "UF_SHOWTITLE":
                        fieldData.Value = 1;
                        break;
                    // The detail line is set only on the litter tab, where it names the period the
                    // parity columns come from.
                    case "UF_DETAIL_LINE1":
                        if (CurrentTabItem == TabItemLitterResult)
                        {
                            fieldData.Value = LitterResultPeriodName;
                        }
                        break;
                    case "UF_APPNAME":
                        // The footer text is built from the application name and the running
                        // application's Millesime value.
                        fieldData.Value = Lanlavik.ApplicationResources.Instance.GetString("//Application.Main.ReportFooter",
                                                                             Lanlavik.ApplicationResources.Instance.GetString(
                                                                                 "//Application.Main.ApplicationName"),
                                                                             Lanlavik.Progiciel.Windows.Application.Current.Millesime);
                        break;
                }
            }
        }

        /// <summary>
        /// NeedOverloadedIterationOccurrenceData
        /// </summary>
        /// <param name="e"></param>
        protected void NeedOverloadedIterationOccurrenceData(NeedIterationOccurrenceDataEventArgs e)
        {
            // Only the gauge fields of TREEVIEWITEM1 rows are handled here. For columns 3 and 4,
            // the row's value is used as the image key, which GetSubTreeViewPeriodResultItems
            // stores there for DifferentialPerRefTarg columns.
            if ((e.Iteration.Name == "TREEVIEWITEM1"))
            {
                ListDataReader<ReportIterationTreeViewItem1> reader = e.Iteration.CurrentDataRecord as ListDataReader<ReportIterationTreeViewItem1>;
                ReportIterationTreeViewItem1 data = null;
                if (reader != null)
                {
                    data = reader.CurrentItem;
                }
                if (data != null)
                {
                    foreach (var fieldData in e.FieldsData)
                    {
                        switch (fieldData.Field.Name)
                        {
                            case "IT_TREEVIEWITEM1_Column3Gauge":
                                // An empty value skips this field and moves on to the next,
                                // leaving no image.
                                if (string.IsNullOrEmpty(data.Column3Value)) continue;
                                ReportManager.SetImageToField(fieldData as ImageFieldData, data.Column3Value);
                                break;
                            case "IT_TREEVIEWITEM1_Column4Gauge":
                                if (string.IsNullOrEmpty(data.Column4Value)) continue;
                                ReportManager.SetImageToField(fieldData as ImageFieldData, data.Column4Value);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// NeedIterationData
        /// </summary>
        /// <param name="e"></param>
        protected void NeedIterationData(NeedDataEventArgs<Iteration> e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // TREEVIEW1 is the header iteration with a single record; TREEVIEWITEM1 supplies one
            // record per printed tree row.
            if (e.Iteration.Name == "TREEVIEW1")
            {
                // Any tab other than the two known ones leaves this blank header record in place.
                ReportIterationTreeView1 treeView1 = new ReportIterationTreeView1();

                switch (CurrentTabItem)
                {
                    case TabItemPeriodResult:
                        treeView1 = ReportIterationTreeViewPeriodResult();
                        break;
                    case TabItemLitterResult:
                        treeView1 = ReportIterationTreeViewLitterResult();
                        break;
                }

                e.DataSource = new ListDataReader<ReportIterationTreeView1>(new List<ReportIterationTreeView1> { treeView1 });
                // Each report field is bound to the property of the same name without the
                // iteration prefix; for example, IT_TREEVIEW1_Column3Kind reads Column3Kind.
                foreach (Field field in e.Iteration.Fields)
                {
                    switch (field.Name)
                    {
                        case "IT_TREEVIEW1_TitleHeader":
                            field.DataColumnName = "TitleHeader";
                            break;
                        case "IT_TREEVIEW1_Column1Header":
                            field.DataColumnName = "Column1Header";
                            break;
                        case "IT_TREEVIEW1_Column2Header":
                            field.DataColumnName = "Column2Header";
                            break;
                        case "IT_TREEVIEW1_Column3Header":
                            field.DataColumnName = "Column3Header";
                            break;
                        case "IT_TREEVIEW1_Column4Header":
                            field.DataColumnName = "Column4Header";
                            break;
                        case "IT_TREEVIEW1_Column3Kind":
                            field.DataColumnName = "Column3Kind";
                            break;
                        case "IT_TREEVIEW1_Column4Kind":
                            field.DataColumnName = "Column4Kind";
                            break;
                        case "IT_TREEVIEW1_Column5Header":
                            field.DataColumnName = "Column5Header";
                            break;
                        case "IT_TREEVIEW1_Column6Header":
                            field.DataColumnName = "Column6Header";
                            break;
                        case "IT_TREEVIEW1_Column7Header":
                            field.DataColumnName = "Column7Header";
                            break;
                        case "IT_TREEVIEW1_Column8Header":
                            field.DataColumnName = "Column8Header";
                            break;
                        case "IT_TREEVIEW1_Column9Header":
                            field.DataColumnName = "Column9Header";
                            break;
                        case "IT_TREEVIEW1_Column10Header":
                            field.DataColumnName = "Column10Header";
                            break;
                        case "IT_TREEVIEW1_Column11Header":
                            field.DataColumnName = "Column11Header";
                            break;
                        case "IT_TREEVIEW1_Column1Filter":
                            field.DataColumnName = "Column1Filter";
                            break;
                        case "IT_TREEVIEW1_Column2Filter":
                            field.DataColumnName = "Column2Filter";
                            break;
                        case "IT_TREEVIEW1_Column3Filter":
                            field.DataColumnName = "Column3Filter";
                            break;
                        case "IT_TREEVIEW1_Column4Filter":
                            field.DataColumnName = "Column4Filter";
                            break;
                        case "IT_TREEVIEW1_Column2Hidden":
                            field.DataColumnName = "Column2Hidden";
                            break;
                        case "IT_TREEVIEW1_Column3Hidden":
                            field.DataColumnName = "Column3Hidden";
                            break;
                        case "IT_TREEVIEW1_Column4Hidden":
                            field.DataColumnName = "Column4Hidden";
                            break;
                    }
                }
            }
            else if (e.Iteration.Name == "TREEVIEWITEM1")
            {
                // Stays empty for an unknown tab, giving a report with no rows.
                List<ReportIterationTreeViewItem1> records = new List<ReportIterationTreeViewItem1>();
                switch (CurrentTabItem)
                {
                    case TabItemPeriodResult:
                        records = GetPeriodResultTreeviewItems();
                        break;
                    case TabItemLitterResult:
                        records = GetLitterResultTreeviewItems();
                        break;
                }

                e.DataSource = new ListDataReader<ReportIterationTreeViewItem1>(records);

                foreach (Field field in e.Iteration.Fields)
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
                        case "IT_TREEVIEWITEM1_Column4Value":
                            field.DataColumnName = "Column4Value";
                            break;
                        case "IT_TREEVIEWITEM1_Column3Gauge":
                            field.DataColumnName = "Column3Gauge";
                            break;
                        case "IT_TREEVIEWITEM1_Column4Gauge":
                            field.DataColumnName = "Column4Gauge";
                            break;
                        case "IT_TREEVIEWITEM1_Column5Value":
                            field.DataColumnName = "Column5Value";
                            break;
                        case "IT_TREEVIEWITEM1_Column6Value":
                            field.DataColumnName = "Column6Value";
                            break;
                        case "IT_TREEVIEWITEM1_Column7Value":
                            field.DataColumnName = "Column7Value";
                            break;
                        case "IT_TREEVIEWITEM1_Column8Value":
                            field.DataColumnName = "Column8Value";
                            break;
                        case "IT_TREEVIEWITEM1_Column9Value":
                            field.DataColumnName = "Column9Value";
                            break;
                        case "IT_TREEVIEWITEM1_Column10Value":
                            field.DataColumnName = "Column10Value";
                            break;
                        case "IT_TREEVIEWITEM1_Column11Value":
                            field.DataColumnName = "Column11Value";
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the headers already computed by OnApplyFilters onto the report record. Unlike the
        /// litter header, TitleHeader is not set here.
        /// </summary>
        private ReportIterationTreeView1 ReportIterationTreeViewPeriodResult()
        {
            var treeView = new ReportIterationTreeView1();
            treeView.Column1Header = CurrentItem.ColumnHeader1;
            treeView.Column2Header = CurrentItem.ColumnHeader2;
            treeView.Column3Header = CurrentItem.ColumnHeader3;
            treeView.Column4Header = CurrentItem.ColumnHeader4;
            // 1 marks a gauge column for the report, 0 a text column.
            treeView.Column3Kind = FilterModule.CurrentItem.FilterPeriodResultColumns[2].Kind == PeriodResultKind.DifferentialPerRefTarg ? 1 : 0;
            treeView.Column4Kind = FilterModule.CurrentItem.FilterPeriodResultColumns[3].Kind == PeriodResultKind.DifferentialPerRefTarg ? 1 : 0;
            treeView.Column1Filter = string.Empty;
            treeView.Column2Filter = string.Empty;
            treeView.Column3Filter = string.Empty;
            treeView.Column4Filter = string.Empty;

            // Site number lists are printed under the headers only when the navigation context has
            // many breeding production units; otherwise the filter texts stay empty.
            if (FilterModule.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit)
            {
                treeView.Column1Filter = FilterModule.CurrentItem.FilterPeriodResultColumns[0].ProductionUnitIdNumbersList;
                if (ColumnNumber >= 2)
                {
                    treeView.Column2Filter = FilterModule.CurrentItem.FilterPeriodResultColumns[1].ProductionUnitIdNumbersList;
                }

                if (ColumnNumber >= 3)
                {
                    treeView.Column3Filter = FilterModule.CurrentItem.FilterPeriodResultColumns[2].ProductionUnitIdNumbersList;
                }

                if (ColumnNumber == 4)
                {
                    treeView.Column4Filter = FilterModule.CurrentItem.FilterPeriodResultColumns[3].ProductionUnitIdNumbersList;
                }
            }

            // Hidden flags follow ColumnNumber: with ColumnNumber 3, columns 2 and 3 are shown (0)
            // and column 4 is hidden (1).
            treeView.Column2Hidden = ColumnNumber >= 2 ? 0 : 1;
            treeView.Column3Hidden = ColumnNumber >= 3 ? 0 : 1;
            treeView.Column4Hidden = ColumnNumber == 4 ? 0 : 1;
            return treeView;
        }

        /// <summary>
        /// Litter headers are fixed resource texts, one per parity class column, and do not depend
        /// on the filter.
        /// </summary>
        private static ReportIterationTreeView1 ReportIterationTreeViewLitterResult()
        {
            return new ReportIterationTreeView1
            {
                TitleHeader = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.ResultPeriodResultForm.LitterGridTitle"),
                Column1Header = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.ResultPeriodResultForm.Litter0"),
                Column2Header = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.ResultPeriodResultForm.Litter1"),
                Column3Header = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.ResultPeriodResultForm.Litter2"),
                Column4Header = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.ResultPeriodResultForm.Litter3"),
                Column5Header = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.ResultPeriodResultForm.Litter4"),
                Column6Header = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.ResultPeriodResultForm.Litter5"),
                Column7Header = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.ResultPeriodResultForm.Litter6"),
                Column8Header = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.ResultPeriodResultForm.Litter7"),
                Column9Header = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.ResultPeriodResultForm.Litter8"),
                Column10Header = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.ResultPeriodResultForm.Litter9"),
                Column11Header = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.ResultPeriodResultForm.Litter10"),
            };
        }

        /// <summary>
        /// Flattens the period tree depth-first into report rows, entering only rows that are
        /// expanded on screen, so the print matches what the user sees.
        /// </summary>
        private List<ReportIterationTreeViewItem1> GetPeriodResultTreeviewItems()
        {
            var items = new List<ReportIterationTreeViewItem1>();
            var isFirst = true;
            foreach (var title in CurrentItem.PeriodResults)
            {
                var reportItem = new ReportIterationTreeViewItem1();
                reportItem.Level = 0;
                reportItem.Title = title.Name;
                reportItem.IsBold = 1;
                // Only the first title gets IsFirst 1; each sub list marks its own first row
                // separately.
                reportItem.IsFirst = (isFirst ? 1 : 0);
                isFirst = false;
                items.Add(reportItem);

                if (!title.Items.IsNullOrEmpty() && title.IsExpanded) // S'il y a des item de niveau 1 et si le titre est déplié
                {
                    // Sub rows start at level 1 and go one level deeper per recursion.
                    items.AddRange(GetSubTreeViewPeriodResultItems(title.Items, reportItem.Level + 1));
                }
            }
            return items;
        }

        private List<ReportIterationTreeViewItem1> GetLitterResultTreeviewItems()
        {
            var items = new List<ReportIterationTreeViewItem1>();
            // Here isFirst is shared by reference across the whole flattening, so only the very
            // first litter row of the report gets IsFirst 1. In the period tree, by contrast, each
            // sibling group has its own first row.
            var isFirst = true;
            foreach (var title in CurrentItem.LitterResults)
            {
                var reportItem = AddReportIterationTreeViewItem(title, 0, ref isFirst);

                items.Add(reportItem);

                if (!title.SubItems.IsNullOrEmpty() && title.IsExpanded) // S'il y a des item de niveau 1 et si le titre est déplié
                {
                    items.AddRange(GetSubTreeViewLitterResultItems(title.SubItems, reportItem.Level + 1, ref isFirst));
                }
            }
            return items;
        }

        private List<ReportIterationTreeViewItem1> GetSubTreeViewPeriodResultItems(ListView<ResultPeriodResult.PeriodResultItemView> subTreeViewItems, int level)
        {
            var items = new List<ReportIterationTreeViewItem1>();
            // A new flag on each call, so the first row of every sibling group is marked as first.
            var isFirst = true;
            foreach (var item in subTreeViewItems)
            {
                var reportItem = new ReportIterationTreeViewItem1();
                reportItem.Level = level;
                reportItem.Title = item.Name;
                reportItem.IsBold = (item.IsImportant != null && item.IsImportant.Value ? 1 : 0);
                reportItem.IsFirst = (isFirst ? 1 : 0);
                isFirst = false;
                reportItem.Column1Value = item.ValueColumn1;
                reportItem.Column2Value = item.ValueColumn2;
                // A gauge column stores an image key instead of text: the gauge position is
                // converted to a gauge column and then to the report image key. A null position
                // leaves the value null, and the gauge field handler then skips it.
                if (item.ResultKindColumn3 == PeriodResultKind.DifferentialPerRefTarg)
                {
                    if (item.GaugePositionColumn3 != null)
                    {
                        reportItem.Column3Value = ReportRule.GetGaugeImageKey(GaugeControl.ConvertValueToColumn(item.GaugePositionColumn3.Value));
                    }
                }
                else
                {
                    reportItem.Column3Value = item.ValueColumn3;
                }
                if (item.ResultKindColumn4 == PeriodResultKind.DifferentialPerRefTarg)
                {
                    if (item.GaugePositionColumn4 != null)
                    {
                        reportItem.Column4Value = ReportRule.GetGaugeImageKey(GaugeControl.ConvertValueToColumn(item.GaugePositionColumn4.Value));
                    }
                }
                else
                {
                    reportItem.Column4Value = item.ValueColumn4;
                }
                items.Add(reportItem);

                if (!item.SubItems.IsNullOrEmpty() && item.IsExpanded) // S'il y a des item de niveau supérieur à 1
                {
                    items.AddRange(GetSubTreeViewPeriodResultItems(item.SubItems, reportItem.Level + 1));
                }
            }

            return items;
        }

        /// <summary>
        /// Flattens litter sub rows depth-first, entering expanded rows only, and shares the
        /// isFirst flag with the caller.
        /// </summary>
        private List<ReportIterationTreeViewItem1> GetSubTreeViewLitterResultItems(ListView<ResultPeriodResult.LitterResultItemView> subTreeViewItems, int level, ref bool isFirst)
        {
            var items = new List<ReportIterationTreeViewItem1>();
            foreach (var item in subTreeViewItems)
            {
                // The helper already fills every field and clears isFirst. The assignments below
                // repeat the same values, and IsFirst ends at 0 because the flag is already false.
                var reportItem = AddReportIterationTreeViewItem(item, level, ref isFirst);
                reportItem.Level = level;
                reportItem.Title = item.Name;
                reportItem.IsBold = (item.IsImportant != null && item.IsImportant.Value ? 1 : 0);
                reportItem.IsFirst = (isFirst ? 1 : 0);
                isFirst = false;
                reportItem.Column1Value = item.ValueColumn1;
                reportItem.Column2Value = item.ValueColumn2;
                reportItem.Column3Value = item.ValueColumn3;
                reportItem.Column4Value = item.ValueColumn4;
                reportItem.Column5Value = item.ValueColumn5;
                reportItem.Column6Value = item.ValueColumn6;
                reportItem.Column7Value = item.ValueColumn7;
                reportItem.Column8Value = item.ValueColumn8;
                reportItem.Column9Value = item.ValueColumn9;
                reportItem.Column10Value = item.ValueColumn10;
                reportItem.Column11Value = item.ValueColumn11;
                items.Add(reportItem);

                if (!item.SubItems.IsNullOrEmpty() && item.IsExpanded) // S'il y a des item de niveau supérieur à 1
                {
                    items.AddRange(GetSubTreeViewLitterResultItems(item.SubItems, reportItem.Level + 1, ref isFirst));
                }
            }

            return items;
        }

        /// <summary>
        /// Builds one report row from a litter view with all eleven values. It marks the row first
        /// if the shared flag is still set, then clears the flag for later rows.
        /// </summary>
        private static ReportIterationTreeViewItem1 AddReportIterationTreeViewItem(ResultPeriodResult.LitterResultItemView view, int level, ref bool isFirst)
        {
            var reportItem = new ReportIterationTreeViewItem1
            {
                Level = level,
                Title = view.Name,
                IsBold = (view.IsImportant != null && view.IsImportant.Value ? 1 : 0),
                IsFirst = (isFirst ? 1 : 0),
            };

            isFirst = false;

            reportItem.Column1Value = view.ValueColumn1;
            reportItem.Column2Value = view.ValueColumn2;
            reportItem.Column3Value = view.ValueColumn3;
            reportItem.Column4Value = view.ValueColumn4;
            reportItem.Column5Value = view.ValueColumn5;
            reportItem.Column6Value = view.ValueColumn6;
            reportItem.Column7Value = view.ValueColumn7;
            reportItem.Column8Value = view.ValueColumn8;
            reportItem.Column9Value = view.ValueColumn9;
            reportItem.Column10Value = view.ValueColumn10;
            reportItem.Column11Value = view.ValueColumn11;
            return reportItem;
        }

        #endregion Events

        #endregion
    }
}
