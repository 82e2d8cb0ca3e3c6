/*
 * Loads breeder or piglet treatment statistics for a production unit from IHealthAnalysisService
 * and turns them into five chart data sets: treatment kinds, therapeutic classes, health reason
 * families, health reasons and monthly treatments. It also opens a filtered treatment log when a
 * chart point is clicked. A load (LoadData or LoadHealthAnalysis) stores the raw analyses in four
 * private collections, and SetGraphValues then rebuilds every graph list on CurrentItem from them,
 * so the collections must be filled before any graph is rebuilt. Two pairs of flags choose breeder
 * versus piglet data and treatment versus breeder counts, and their Changed handlers keep each
 * pair exclusive. Selecting a family or reason narrows the reason and monthly graphs, with a state
 * flag that stops nested change handling. The filter module's current entity supplies the dates,
 * production unit and visible treatment kinds, and report manager callbacks fill report fields and
 * charts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using Visifire.Charts;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Progiciel;
using Lanlavik.Rights;
using Lanlavik.Porc;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Health.Logs;
using Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments;
using Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments;
using Lanlavik.Porc.Core.Health.Results.HealthAnalyses.ResultHealthTreatment;
using Lanlavik.Reporting.Data.Behaviors;
using Lanlavik.Reporting.Data.Behaviors.Request;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses
{
    /// <summary>
    /// This class represent the result health analysis module.
    /// </summary>
    public class ResultHealthAnalysisModule : POItemModule<UIHealthAnalysis, UIHealthAnalysisView>
    {
        /// <summary>
        /// The BreedingPreferenceContextChangedProperty dependency property.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UIHealthAnalysis>>.ViewValueProperty<ResultHealthAnalysisModule,bool> BreedingPreferenceContextChangedProperty =
		    new ViewValueProperty<ResultHealthAnalysisModule,bool>("BreedingPreferenceContextChanged");

        /// <summary>
        /// The BreedingPreferenceContextProperty UIContextValueProperty.
        /// </summary>
        private static UIContextValueProperty<ItemOfEntity<UIHealthAnalysis>,ResultHealthAnalysisModule,BreedingPreferenceContext> _breedingPreferenceContextProperty =
		    new UIContextValueProperty<ItemOfEntity<UIHealthAnalysis>,ResultHealthAnalysisModule,BreedingPreferenceContext>("BreedingPreferenceContext");

        /// <summary>
        /// Gets or sets a value indicating whether the breeding preference context changed.
        /// </summary>
        public bool BreedingPreferenceContextChanged
        {
            get
            {
                return this.GetValue(BreedingPreferenceContextChangedProperty);
            }
            set
            {
                this.SetValue(BreedingPreferenceContextChangedProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the breeding preference context.
        /// </summary>
        public BreedingPreferenceContext BreedingPreferenceContext
        {
            get
            {
                return this.GetValue(_breedingPreferenceContextProperty);
            }
            set
            {
                this.SetValue(_breedingPreferenceContextProperty, value);
                // Each assignment flips BreedingPreferenceContextChanged, even when the same
                // context is assigned again. Anything bound to that flag therefore sees one change
                // per assignment, and the flag's true or false value carries no meaning of its
                // own.
                this.BreedingPreferenceContextChanged = !BreedingPreferenceContextChanged;
            }
        }

        #region Navigation

        /// <summary>
        /// Gets the filter module.
        /// </summary>
        public FilterHealthAnalysisModule FilterModule
        {
            // Looked up through InstanceFor on every access. OnInitialized initializes it and
            // attaches the ApplyFilters and ClearFilters handlers through this property. Every
            // load, graph builder and log filter later reads its CurrentEntity or CurrentItem for
            // dates, production unit and visible treatment kinds.
            get { return this.InstanceFor<FilterHealthAnalysisModule>(FilterHealthAnalysisModule.Description); }
        }

        #region Navigation Properties

        #region IsTreatmentNumberSelected Property

        /// <summary>
        /// ModuleProperty IsTreatmentNumberSelected.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UIHealthAnalysis>>.ViewValueProperty<ResultHealthAnalysisModule, bool> IsTreatmentNumberSelectedProperty =
            new ViewValueProperty<ResultHealthAnalysisModule, bool>("IsTreatmentNumberSelected");

        /// <summary>
        /// Gets or sets a value indicating wether the treatment number is selected or not.
        /// </summary>
        public bool IsTreatmentNumberSelected
        {
            // Chooses the count shown for breeder analyses: true uses TreatmentNumber and false
            // uses TreatmentBreederNumber in every Set* graph builder. Its Changed handler forces
            // IsBreederNumberSelected to the opposite value, so the two flags behave as one
            // exclusive pair.
            get { return this.GetValue(IsTreatmentNumberSelectedProperty); }
            set { this.SetValue(IsTreatmentNumberSelectedProperty, value); }
        }
        #endregion

        #region IsBreederNumberSelected Property

        /// <summary>
        /// ModuleProperty IsBreederNumberSelected.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UIHealthAnalysis>>.ViewValueProperty<ResultHealthAnalysisModule, bool> IsBreederNumberSelectedProperty =
            new ViewValueProperty<ResultHealthAnalysisModule, bool>("IsBreederNumberSelected");

        /// <summary>
        /// Gets or sets a value indicating wether the breeder number is selected or not.
        /// </summary>
        public bool IsBreederNumberSelected
        {
            // Mirror of IsTreatmentNumberSelected. Only its change to true is handled; that clears
            // IsTreatmentNumberSelected and rebuilds the graphs with breeder counts.
            get { return this.GetValue(IsBreederNumberSelectedProperty); }
            set { this.SetValue(IsBreederNumberSelectedProperty, value); }
        }
        #endregion

        #region IsBreederHealthAnalysisSelected Property

        /// <summary>
        /// ModuleProperty IsBreederHealthAnalysisSelected.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UIHealthAnalysis>>.ViewValueProperty<ResultHealthAnalysisModule, bool> IsBreederHealthAnalysisSelectedProperty =
            new ViewValueProperty<ResultHealthAnalysisModule, bool>("IsBreederHealthAnalysisSelected");

        /// <summary>
        /// Gets or sets a value indicating wether the breeder health analysis is selected or not.
        /// </summary>
        public bool IsBreederHealthAnalysisSelected
        {
            // Selects the service call a load makes: LoadBreederHealthAnalysis when true,
            // LoadPigletHealthAnalysis when false. In the graph builders it also decides between
            // breeder counts and TreatmentPigletNumber. The constructor sets it to true, so a new
            // module starts in breeder mode.
            get { return this.GetValue(IsBreederHealthAnalysisSelectedProperty); }
            set { this.SetValue(IsBreederHealthAnalysisSelectedProperty, value); }
        }
        #endregion

        #region IsPigletHealthAnalysisSelected Property

        /// <summary>
        /// ModuleProperty IsPigletHealthAnalysisSelected.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UIHealthAnalysis>>.ViewValueProperty<ResultHealthAnalysisModule, bool> IsPigletHealthAnalysisSelectedProperty =
            new ViewValueProperty<ResultHealthAnalysisModule, bool>("IsPigletHealthAnalysisSelected");

        /// <summary>
        /// Gets or sets a value indicating wether the piglet health analysis is selected or not.
        /// </summary>
        public bool IsPigletHealthAnalysisSelected
        {
            // Setting this to true clears the breeder flag, puts the count pair back on treatment
            // counts and reloads. Setting it to false does nothing by itself, so the breeder flag
            // is not turned back on automatically.
            get { return this.GetValue(IsPigletHealthAnalysisSelectedProperty); }
            set { this.SetValue(IsPigletHealthAnalysisSelectedProperty, value); }
        }
        #endregion

        #endregion
        #endregion

        /// <summary>
        /// The CurrentHealthReasonFamilyId(string) dependency property.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UIHealthAnalysis>>.ViewValueProperty<ResultHealthAnalysisModule, string>
            CurrentHealthReasonFamilyIdProperty =
            new ViewValueProperty<ResultHealthAnalysisModule, string>("CurrentHealthReasonFamilyId");

        /// <summary>
        /// The CurrentHealthReasonId(Guid?) dependency property.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UIHealthAnalysis>>.ViewValueProperty<ResultHealthAnalysisModule, Guid?>
            CurrentHealthReasonIdProperty =
            new ViewValueProperty<ResultHealthAnalysisModule, Guid?>("CurrentHealthReasonId");

        /// <summary>
        /// The EmptyHealthReasonCurrentNumber(int?) dependency property.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UIHealthAnalysis>>.ViewValueProperty<ResultHealthAnalysisModule, int?>
            EmptyHealthReasonCurrentNumberProperty =
            new ViewValueProperty<ResultHealthAnalysisModule, int?>("EmptyHealthReasonCurrentNumber");

        /// <summary>
        /// The EmptyHealthReasonPreviousNumber(int?) dependency property.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UIHealthAnalysis>>.ViewValueProperty<ResultHealthAnalysisModule, int?>
            EmptyHealthReasonPreviousNumberProperty =
            new ViewValueProperty<ResultHealthAnalysisModule, int?>("EmptyHealthReasonPreviousNumber");

        /// <summary>
        /// Gets or sets the current health reason family id.
        /// </summary>
        public string CurrentHealthReasonFamilyId
        {
            // The family clicked on the family chart, or null when nothing is selected. It narrows
            // the health reason graph and the monthly treatment graph.
            // Constants.NullHealthReasonFamilyId is also used here for reasons without a family
            // (see SetTreatmentAnalyses); the title and the log filters treat it specially.
            get { return this.GetValue(CurrentHealthReasonFamilyIdProperty); }
            set { this.SetValue(CurrentHealthReasonFamilyIdProperty, value); }
        }

        /// <summary>
        /// Gets or sets the current health reason id.
        /// </summary>
        public Guid? CurrentHealthReasonId
        {
            // The health reason clicked on the reason chart, or null. Together with the family, it
            // forms the TreatmentAnalysisKey that SetTreatmentAnalyses looks up.
            get { return this.GetValue(CurrentHealthReasonIdProperty); }
            set { this.SetValue(CurrentHealthReasonIdProperty, value); }
        }

        /// <summary>
        /// Gets or sets the number of treatments without health reason in the current period.
        /// </summary>
        public int? EmptyHealthReasonCurrentNumber
        {
            // Sum, for the current period, of the chosen count over rows whose reason is
            // Constants.EmptyHealthReasonId. SetHealthReasonAnalyses resets it to 0 and adds to it
            // on every rebuild; those rows are never drawn as chart points.
            get { return this.GetValue(EmptyHealthReasonCurrentNumberProperty); }
            set { this.SetValue(EmptyHealthReasonCurrentNumberProperty, value); }
        }

        /// <summary>
        /// Gets or sets the number of treatments without health reason in the previous period.
        /// </summary>
        public int? EmptyHealthReasonPreviousNumber
        {
            // The same sum as EmptyHealthReasonCurrentNumber, but over rows whose start date
            // differs from the filter's DateFrom.
            get { return this.GetValue(EmptyHealthReasonPreviousNumberProperty); }
            set { this.SetValue(EmptyHealthReasonPreviousNumberProperty, value); }
        }

        /// <summary>
        /// State for the treatment states that makes the click on the graph inactive.
        /// </summary>
        static readonly State _TreatmentAnalysisLoadedState = new State("PreLoad");

        #region Lists
        /// <summary>
        /// HealthListTherapeuticClassAnalysis
        /// </summary>
        private List<TherapeuticClassAnalysis> _therapeuticClassAnalyses { get; set; }

        /// <summary>
        /// HealthListHealthReasonFamilyAnalysis
        /// </summary>
        private List<HealthReasonFamilyAnalysis> _healthReasonFamilyAnalyses { get; set; }

        /// <summary>
        /// HealthListHealthReasonAnalysis
        /// </summary>
        private Dictionary<string, List<HealthReasonAnalysis>> _healthReasonAnalyses { get; set; }

        /// <summary>
        /// HealthListTreatmentAnalysis
        /// </summary>
        private Dictionary<TreatmentAnalysisKey, List<TreatmentAnalysis>> _treatmentAnalyses { get; set; }
        #endregion

        /// <summary>
        /// Set the health reason family id of the current item.
        /// </summary>
        /// <param name="xValue">Index of the health reason family in the graph</param>
        public void SetHealthReasonFamily(int xValue)
        {
            // A chart click reports the point's XValue, which is the index given to it when the
            // family graph was built. An index with no matching point leaves the selection
            // unchanged. Assigning the id raises the family Changed handler, which rebuilds the
            // dependent graphs.
            var item = CurrentItem.HealthReasonFamiliesGraph.FirstOrDefault(p => p.XValue == xValue);
            if (item != null)
            {
                CurrentHealthReasonFamilyId = item.HealthReasonFamilyId;
            }
        }

        /// <summary>
        /// Set the health reason id of the current item
        /// </summary>
        /// <param name="xValue">Index of the health reason in the graph</param>
        public void SetHealthReasonId(int xValue)
        {
            // The same lookup on the reason graph. SetHealthReasonAnalyses renumbers XValue after
            // sorting by counts, so the index only means something for the reason graph currently
            // on CurrentItem.
            var item = CurrentItem.HealthReasonsGraph.FirstOrDefault(p => p.XValue == xValue);
            if (item != null)
            {
                CurrentHealthReasonId = item.HealthReasonId;
            }
        }

        #region ClearSelectionCommand

        /// <summary>
        /// ModuleCommand: ClearSelectionCommand.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UIHealthAnalysis>>.ViewCommandProperty<ResultHealthAnalysisModule> ClearSelectionCommandProperty =
            new ViewCommandProperty<ResultHealthAnalysisModule>(
                    "ClearSelectionCommand",
		            ClearSelectionCommandProperty_Execute);

        /// <summary>
        /// Gets a command that executes when Update CurrentHealthReasonFamilyId and CurrentHealthReasonId to null.
        /// </summary>
        public ViewCommand ClearSelectionCommand
        {
            get
            {
                return this.GetValue(ClearSelectionCommandProperty);
            }
        }

        /// <summary>
        /// Handles the ClearSelectionCommandExecute event on the <c>e.EntityView</c>.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs"/> instance containing the element.</param>
        private static void ClearSelectionCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultHealthAnalysisModule> e)
        {
            // When the family handler runs, it already clears the reason under the guard state and
            // rebuilds the graphs. The explicit reason reset on the next line also covers a reason
            // that was selected without any family.
            e.EntityView.CurrentHealthReasonFamilyId = null;
            e.EntityView.CurrentHealthReasonId = null;
        }

        #endregion

        /// <summary>
        /// Static constructor.
        /// </summary>
        static ResultHealthAnalysisModule()
        {
            // Attached once for the whole type in the static constructor. The handler reaches the
            // affected module through e.EntityView.
            _breedingPreferenceContextProperty.Changed += _breedingPreferenceContextProperty_Changed;
        }

        /// <summary>
        /// Breeding preference context property changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="UpdatablePropertyChangedEventArgs<ItemOfEntity<UIHealthAnalysis>, ResultHealthAnalysisModule, BreedingPreferenceContext>"/> instance containing the event data.</param>
        private static void _breedingPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UIHealthAnalysis>, ResultHealthAnalysisModule, BreedingPreferenceContext> e)
        {
            // Whenever the context property changes on a module, that module's context is set to
            // UIContextBase<BreedingPreferenceContext>.DefaultContext. Through the setter, this
            // also flips BreedingPreferenceContextChanged.
            e.EntityView.BreedingPreferenceContext = (BreedingPreferenceContext)UIContextBase<BreedingPreferenceContext>.DefaultContext;
        }

        /// <summary>
        /// Called when this instance is initialized.
        /// </summary>
        public override void OnInitialized()
        {
           base.OnInitialized();
           // Read before the filter module is set up. Its ProductionUnitId is dereferenced with
           // .Value below, so it must have a value, or InvalidOperationException is thrown.
           NavigationContext currentNavigation = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
           // The filter module is initialized with this module before its events are subscribed
           // and before DefaultFilterEntity exists.
           FilterModule.Initialize(this);
           
           // Applying filters and clearing filters both end in LoadHealthAnalysis with the event's
           // filter entity, which also resets the family and reason selection.
           FilterModule.ApplyFilters += FilterModule_ApplyFilters;
           FilterModule.ClearFilters += FilterModule_ClearFilters;

           // DefaultFilterEntity starts with only the navigation's production unit. LoadData later
           // fills its dates from the service result and hands it to the filter module as the
           // default filter.
           DefaultFilterEntity = new FilterHealthAnalysis();
           DefaultFilterEntity.ProductionUnitId = currentNavigation.ProductionUnitId.Value;

           // View value persistence: SendFilterToView writes the visible treatment kinds and the
           // count mode out as strings. GetFilterFromView reads them back and then starts a data
           // load.
           this.ViewManager.GetViewValues = this.SendFilterToView;
           this.ViewManager.SetViewValues = this.GetFilterFromView;

           // All four report commands share one CanExecute rule, OnReportCommandCanExecute.
           // NeedUniqueFieldsData supplies the report's text fields and GetChartDataField supplies
           // its chart images.
           this.ReportManager = this.InstanceFor<ReportManager>(ReportManager.Description);
           this.ReportManager.NeedUniqueFieldsData = NeedUniqueFieldsData;
           this.ReportManager.GetChartDataField = GetChartDataField;
           this.ReportManager.PrintPreviewCommandCanExecute = OnReportCommandCanExecute;
           this.ReportManager.PrintWithSettingsCommandCanExecute = OnReportCommandCanExecute;
           this.ReportManager.QuickPrintCommandCanExecute = OnReportCommandCanExecute;
           this.ReportManager.ExportToPdfCommandCanExecute = OnReportCommandCanExecute;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultHealthAnalysisModule"/> class.
        /// </summary>
        public ResultHealthAnalysisModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // Assigned first so the context property holds the default context; through the setter
            // this also flips BreedingPreferenceContextChanged once.
            this.BreedingPreferenceContext = UIContextBase<BreedingPreferenceContext>.DefaultContext;

            // A manager refresh reloads with the filter module's edited entity and then reapplies
            // the filters.
            this.Manager.RefreshExecuted += Manager_RefreshExecuted;
            // The initial mode is breeder data with treatment counts. These assignments run before
            // this instance's Changed handlers are attached below, so they do not start a load or
            // a graph rebuild.
            IsBreederHealthAnalysisSelected = true;
            IsTreatmentNumberSelected = true;

            // register for property changed
            IsBreederHealthAnalysisSelectedProperty.Changed += IsBreederHealthAnalysisSelectedProperty_Changed;
            // Handlers for the two flag pairs and for the family and reason selection. Each flag
            // handler ignores any change that is not an internal set to true.
            IsPigletHealthAnalysisSelectedProperty.Changed += IsPigletHealthAnalysisSelectedProperty_Changed;
            IsTreatmentNumberSelectedProperty.Changed += IsTreatmentNumberSelectedProperty_Changed;
            IsBreederNumberSelectedProperty.Changed += IsBreederNumberSelectedProperty_Changed;
            CurrentHealthReasonFamilyIdProperty.Changed += CurrentHealthReasonFamilyProperty_Changed;
            CurrentHealthReasonIdProperty.Changed += CurrentHealthReasonIdProperty_Changed;
        }

        /// <summary>
        /// IsBreederHealthAnalysisSelectedProperty value changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="UpdatablePropertyChangedEventArgs<ItemOfEntity<UIHealthAnalysis>, ResultHealthAnalysisModule, bool>"/> instance containing the event data.</param>
        private void IsBreederHealthAnalysisSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UIHealthAnalysis>, ResultHealthAnalysisModule, bool> e)
        {
            // Only an InternalSet to true is acted on. The false assignment made by the opposite
            // flag's handler returns here, which keeps the pair from calling each other back and
            // forth.
            if (e.PropertyChangeTrigger != PropertyChangeTrigger.InternalSet || !e.CurrentValue)
            {
                return;
            }

            // Clearing the piglet flag returns early in its own handler, because the new value is
            // false.
            e.EntityView.IsPigletHealthAnalysisSelected = false;

            // Nothing is reloaded until the filter module has an entity. LoadHealthAnalysis then
            // fetches breeder data, because the breeder flag is already true at this point.
            if (e.EntityView.FilterModule.CurrentEntity != null)
            {
                LoadHealthAnalysis(e.EntityView.FilterModule.CurrentEntity);
            }
        }

        /// <summary>
        /// IsPigletHealthAnalysisSelectedProperty value changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="UpdatablePropertyChangedEventArgs<ItemOfEntity<UIHealthAnalysis>, ResultHealthAnalysisModule, bool>"/> instance containing the event data.</param>
        private void IsPigletHealthAnalysisSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UIHealthAnalysis>, ResultHealthAnalysisModule, bool> e)
        {
            // Same guard as the breeder handler: only an internal set to true goes on.
            if (e.PropertyChangeTrigger != PropertyChangeTrigger.InternalSet || !e.CurrentValue)
            {
                return;
            }

            // Switching to piglet data clears breeder mode and puts the count pair back on
            // treatment counts before reloading. Piglet mode always shows TreatmentPigletNumber in
            // the graph builders, so the breeder-count choice does not apply there.
            e.EntityView.IsBreederHealthAnalysisSelected = false;
            e.EntityView.IsTreatmentNumberSelected = true;
            e.EntityView.IsBreederNumberSelected = false;
            if (e.EntityView.FilterModule.CurrentEntity != null)
            {
                LoadHealthAnalysis(e.EntityView.FilterModule.CurrentEntity);
            }
        }


        /// <summary>
        /// IsTreatmentNumberSelectedProperty value changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="UpdatablePropertyChangedEventArgs<ItemOfEntity<UIHealthAnalysis>, ResultHealthAnalysisModule, bool>"/> instance containing the event data.</param>
        private void IsTreatmentNumberSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UIHealthAnalysis>, ResultHealthAnalysisModule, bool> e)
        {
            // Only an internal set to true is handled; the false set made by the opposite handler
            // stops here.
            if (e.PropertyChangeTrigger != PropertyChangeTrigger.InternalSet || !e.CurrentValue)
            {
                return;
            }

            // The negation of true, so this clears the breeder-count flag; its own handler returns
            // early because the value is false.
            e.EntityView.IsBreederNumberSelected = !e.CurrentValue;
            // Every Set* builder picks the count when it runs, so all four graphs are rebuilt from
            // the stored analyses without calling the service again.
            this.SetGraphValues();
            // The treatment kind graphs are not rebuilt, so the new mode is pushed onto each of
            // their items instead.
            SetTreatmentNumberSelectedOnViews(e.CurrentValue);
        }

        /// <summary>
        /// IsBreederNumberSelectedProperty value changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="UpdatablePropertyChangedEventArgs<ItemOfEntity<UIHealthAnalysis>, ResultHealthAnalysisModule, bool>"/> instance containing the event data.</param>
        private void IsBreederNumberSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UIHealthAnalysis>, ResultHealthAnalysisModule, bool> e)
        {
            if (e.PropertyChangeTrigger != PropertyChangeTrigger.InternalSet || !e.CurrentValue)
            {
                return;
            }

            // Clears the treatment-count flag so the pair stays exclusive; that handler returns
            // early on false.
            e.EntityView.IsTreatmentNumberSelected = !e.CurrentValue;
            this.SetGraphValues();
            // Passes false: breeder counts are now shown, so the treatment kind items are told
            // that treatment counts are not selected.
            SetTreatmentNumberSelectedOnViews(!e.CurrentValue);
        }


        /// <summary>
        /// CurrentHealthReasonFamilyId(string property) value has changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="E:CurrentHealthReasonFamilyIdProperty.Changed" /> event instance containing the event data.</param>
        private void CurrentHealthReasonFamilyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UIHealthAnalysis>, ResultHealthAnalysisModule, string> e)
        {
            // Skipped when no analysis is loaded. It is also skipped while a load or this handler
            // clears selections under _TreatmentAnalysisLoadedState, so a reset does not trigger
            // rebuilds against stale data.
            if (CurrentItem == null || States.IsActive(_TreatmentAnalysisLoadedState))
            {
                return;
            }

            // The reason is cleared inside the guard state, which stops
            // CurrentHealthReasonIdProperty_Changed from rebuilding the monthly graph with the old
            // family. The rebuild follows once the state is excluded again.
            e.EntityView.States.Include(_TreatmentAnalysisLoadedState);
            CurrentHealthReasonId = null;
            e.EntityView.States.Exclude(_TreatmentAnalysisLoadedState);
            // The reason graph is narrowed to the new family's list, or to all families when the
            // family is null. The monthly graph is then rebuilt with the new family and the
            // cleared reason.
            SetHealthReasonAnalyses();
            this.SetTreatmentAnalyses();            

            // Inverts Selected on every family point and then on every reason point, not only on
            // the clicked one.
            foreach (var item in this.CurrentItem.HealthReasonFamiliesGraph)
            {
                item.Selected = !item.Selected;
            }

            foreach (var item in this.CurrentItem.HealthReasonsGraph)
            {
                item.Selected = !item.Selected;
            }
        }

        /// <summary>
        /// CurrentHealthReasonIdProperty value has changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="E:CurrentHealthReasonIdProperty.Changed" /> event instance containing the event data.</param>
        private void CurrentHealthReasonIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UIHealthAnalysis>, ResultHealthAnalysisModule, Guid?> e)
        {
            // Same guard as the family handler: no item, or a reset in progress, means nothing to
            // do.
            if (CurrentItem == null || States.IsActive(_TreatmentAnalysisLoadedState))
            {
                return;
            }

            // A reason change only affects the monthly treatment graph. The family and reason
            // graphs keep their data; only Selected is inverted on each reason point.
            this.SetTreatmentAnalyses();

            foreach (var item in this.CurrentItem.HealthReasonsGraph)
            {
                item.Selected = !item.Selected;
            }
        }

        /// <summary>
        /// Handles the RefreshExecuted event on the Manager.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.ExecutedEventArgs"/> instance containing the event data.</param>
        void Manager_RefreshExecuted(object sender, ExecutedEventArgs e)
        {
            // Reloads with the filter module's UpdatingEntity, the entity being edited, and then
            // runs ApplyFiltersCommand. LoadData throws ArgumentNullException if that entity is
            // null.
            this.LoadData(this.FilterModule.CurrentItem.UpdatingEntity);
            this.FilterModule.ApplyFiltersCommand.Execute(null);
        }

        /// <summary>
        /// Set the treatment number selected on views.
        /// </summary>
        /// <param name="isTreatmentNumberSelected">Is the treatment number selected.</param>
        private void SetTreatmentNumberSelectedOnViews(bool isTreatmentNumberSelected)
        {
            // Only the two treatment kind lists receive the flag. Their items come straight from
            // the service in ConvertToUIHealthAnalysis and are not rebuilt when the mode changes,
            // so the mode has to be set on each item.
            foreach (var item in this.CurrentItem.TreatmentKindsPreviousPeriodGraph)
            {
                item.IsTreatmentNumberSelected = isTreatmentNumberSelected;
            }
            foreach (var item in this.CurrentItem.TreatmentKindsSelectedPeriodGraph)
            {
                item.IsTreatmentNumberSelected = isTreatmentNumberSelected;
            }
        }

        /// <summary>
        /// Set the breeder health analysis selected on views.
        /// </summary>
        /// <param name="isBreederHealthAnalysisSelected">Is the breeder health analysis selected.</param>
        private void SetBreederHealthAnalysisSelectedOnViews(bool isBreederHealthAnalysisSelected)
        {
            // Works like SetTreatmentNumberSelectedOnViews, but for the breeder/piglet flag. It is
            // called after every load, because ConvertToUIHealthAnalysis creates fresh lists.
            foreach (var item in this.CurrentItem.TreatmentKindsPreviousPeriodGraph)
            {
                item.IsBreederHealthAnalysisSelected = isBreederHealthAnalysisSelected;
            }
            foreach (var item in this.CurrentItem.TreatmentKindsSelectedPeriodGraph)
            {
                item.IsBreederHealthAnalysisSelected = isBreederHealthAnalysisSelected;
            }
        }

        #region FilterModule
        /// <summary>
        /// Builds the ViewBase ViewValues from filterEntity
        /// </summary>
        /// <returns>A dictionary corresponding to the ViewValues</returns>
        private Dictionary<string, string> SendFilterToView()
        {
            // The keys are the view property names and the values are invariant-culture strings (a
            // bool gives True or False). GetFilterFromView parses that format back with
            // bool.TryParse. This reads FilterModule.CurrentItem.UpdatingEntity, so the filter
            // module must already be set up.
            return new Dictionary<string, string>()
                           {
                               {
                                   FilterHealthAnalysisView.IsVaccineVisibleProperty.Name,
                                   Convert.ToString(this.FilterModule.CurrentItem.UpdatingEntity.IsVaccineVisible, CultureInfo.InvariantCulture)
                                   },
                               {
                                   FilterHealthAnalysisView.IsPreventiveVisibleProperty.Name,
                                   Convert.ToString(this.FilterModule.CurrentItem.UpdatingEntity.IsPreventiveVisible, CultureInfo.InvariantCulture)
                                   },
                               {
                                   FilterHealthAnalysisView.IsCurativeVisibleProperty.Name,
                                   Convert.ToString(this.FilterModule.CurrentItem.UpdatingEntity.IsCurativeVisible, CultureInfo.InvariantCulture)
                                   },
                               {
                                   IsTreatmentNumberSelectedProperty.Name,
                                   Convert.ToString(this.IsTreatmentNumberSelected, CultureInfo.InvariantCulture)
                               }
                           };
        }

        /// <summary>
        /// Apply ViewValues to the filterEntity
        /// </summary>
        /// <param name="data">The dictionary corresponding to the ViewValues</param>
        private void GetFilterFromView(Dictionary<string, string> data)
        {
            // Without a default filter nothing is restored. LoadData is still called below, and it
            // throws ArgumentNullException on the null filter.
            if (DefaultFilterEntity != null)
            {
                // Each value is applied only when its key exists and its text parses as a bool;
                // otherwise the entity keeps its current value.
                bool isVaccineVisible;
                if (data.ContainsKey(FilterHealthAnalysisView.IsVaccineVisibleProperty.Name) &&
                    bool.TryParse(data[FilterHealthAnalysisView.IsVaccineVisibleProperty.Name], out isVaccineVisible))
                {
                    DefaultFilterEntity.IsVaccineVisible = isVaccineVisible;
                }

                bool isPreventiveVisible;
                if (data.ContainsKey(FilterHealthAnalysisView.IsPreventiveVisibleProperty.Name) &&
                    bool.TryParse(data[FilterHealthAnalysisView.IsPreventiveVisibleProperty.Name], out isPreventiveVisible))
                {
                    DefaultFilterEntity.IsPreventiveVisible = isPreventiveVisible;
                }                
                
                bool isCurativeVisible;
                if (data.ContainsKey(FilterHealthAnalysisView.IsCurativeVisibleProperty.Name) &&
                    bool.TryParse(data[FilterHealthAnalysisView.IsCurativeVisibleProperty.Name], out isCurativeVisible))
                {
                    DefaultFilterEntity.IsCurativeVisible = isCurativeVisible;
                }

                // The count mode is stored as a single flag. Both members of the pair are assigned
                // here so they stay opposite even if no change handler runs.
                bool isTreatmentNumberSelected;
                if (data.ContainsKey(IsTreatmentNumberSelectedProperty.Name) &&
                    bool.TryParse(data[IsTreatmentNumberSelectedProperty.Name], out isTreatmentNumberSelected))
                {
                    IsTreatmentNumberSelected = isTreatmentNumberSelected;
                    IsBreederNumberSelected = !isTreatmentNumberSelected;
                }
            }

            // Restoring view values always ends in a full load with the default filter.
            LoadData(DefaultFilterEntity);
        }

        /// <summary>
        /// Loads the data.
        /// </summary>
        /// <param name="filter">The filter.</param>
        private void LoadData(FilterHealthAnalysis filter)
        {
            // Unlike LoadHealthAnalysis, this path writes the result's dates back into the filter
            // module and the default filter. It also keeps the current family and reason
            // selection.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            Wait.ShowWaitStatus();

            // execute business
            BusinessResult<HealthAnalysisLoaded> result = new BusinessResult<HealthAnalysisLoaded>();
            // Starts from an empty value, but the branch below always replaces result with the
            // service's own result.
            result.Value = new HealthAnalysisLoaded();
            if (IsBreederHealthAnalysisSelected)
            {
                // The mode flag, read at call time, decides whether breeder or piglet statistics
                // are fetched.
                result = ServiceProviderHelper<IHealthAnalysisService>.Instance.LoadBreederHealthAnalysis(filter);
            }
            else
            {
                result = ServiceProviderHelper<IHealthAnalysisService>.Instance.LoadPigletHealthAnalysis(filter);
            }

            // Failures are reported through the module, and the outcome is still tested with
            // IsSuccess below.
            this.CheckBusinessResult(result);

            // Data is kept only when the call succeeded and returned at least one treatment kind
            // row; with none, every graph is built from empty collections. This branch reads
            // result.Value.HealthAnalysis without a null test, so a successful result is expected
            // to carry a value.
            if (result.IsSuccess && result.Value.HealthAnalysis.TreatmentKindAnalyses.Any())
            {
                // The dates of the filter returned by the service are written to the filter module
                // without marking it edited. They are then copied into DefaultFilterEntity, which
                // becomes the filter module's default filter.
                FilterModule.CurrentItem.SetValueWithoutEdit(FilterHealthAnalysisView.DateFromProperty, result.Value.Filter.DateFrom);
                FilterModule.CurrentItem.SetValueWithoutEdit(FilterHealthAnalysisView.DateToProperty, result.Value.Filter.DateTo);

                // set the default filter 
                DefaultFilterEntity.DateFrom = FilterModule.CurrentItem.DateFrom;
                DefaultFilterEntity.DateTo = FilterModule.CurrentItem.DateTo;
                FilterModule.SetDefaultFilter(DefaultFilterEntity);

                // CurrentItem is replaced before the raw collections are stored and the graphs
                // rebuilt, because the Set* methods write their lists onto CurrentItem.
                Manager.MoveCurrentTo(ConvertToUIHealthAnalysis(result.Value.HealthAnalysis));
                _healthReasonFamilyAnalyses = result.Value.HealthAnalysis.HealthReasonFamilyAnalyses;
                _therapeuticClassAnalyses = result.Value.HealthAnalysis.TherapeuticClassAnalyses;
                _healthReasonAnalyses = result.Value.HealthAnalysis.HealthReasonAnalyses;
                _treatmentAnalyses = result.Value.HealthAnalysis.TreatmentAnalyses;
            }
            else
            {
                // set the default filter 
                FilterModule.SetDefaultFilter(DefaultFilterEntity);

                // An empty UIHealthAnalysis and empty collections let the graph builders run
                // unchanged; they simply produce empty lists.
                Manager.MoveCurrentTo(new UIHealthAnalysis());
                _healthReasonFamilyAnalyses = new List<HealthReasonFamilyAnalysis>();
                _therapeuticClassAnalyses = new List<TherapeuticClassAnalysis>();
                _healthReasonAnalyses = new Dictionary<string, List<HealthReasonAnalysis>>();
                _treatmentAnalyses = new Dictionary<TreatmentAnalysisKey, List<TreatmentAnalysis>>();
            }

            // Rebuilds the four derived graphs and pushes both flags onto the treatment kind
            // items. It then refreshes the report ribbon so the report commands evaluate
            // OnReportCommandCanExecute again.
            this.SetGraphValues();
            SetTreatmentNumberSelectedOnViews(this.IsTreatmentNumberSelected);
            SetBreederHealthAnalysisSelectedOnViews(IsBreederHealthAnalysisSelected);
            this.RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// Loads the treatment.
        /// </summary>
        /// <param name="filter">The filter.</param>
        private void LoadHealthAnalysis(FilterHealthAnalysis filter)
        {
            // Used when filters are applied or cleared and when switching between breeder and
            // piglet data.
            Wait.ShowWaitStatus();

            // Clearing the family and reason would normally run their change handlers and rebuild
            // graphs from the old data. With the state included, both handlers return immediately.
            this.States.Include(_TreatmentAnalysisLoadedState);
            CurrentHealthReasonFamilyId = null;
            CurrentHealthReasonId = null;
            this.States.Exclude(_TreatmentAnalysisLoadedState);

            // execute business
            BusinessResult<HealthAnalysisLoaded> result = new BusinessResult<HealthAnalysisLoaded>();
            if (IsBreederHealthAnalysisSelected)
            {
                result = ServiceProviderHelper<IHealthAnalysisService>.Instance.LoadBreederHealthAnalysis(filter);
            }
            else
            {
                result = ServiceProviderHelper<IHealthAnalysisService>.Instance.LoadPigletHealthAnalysis(filter);
            }

            // Unlike LoadData, a null Value is tolerated here and leads to the empty branch, and
            // no dates are copied back into the filter module.
            this.CheckBusinessResult(result);

            if (result.IsSuccess && result.Value != null && result.Value.HealthAnalysis.TreatmentKindAnalyses.Any())
            {
                Manager.MoveCurrentTo(ConvertToUIHealthAnalysis(result.Value.HealthAnalysis));

                _healthReasonFamilyAnalyses = result.Value.HealthAnalysis.HealthReasonFamilyAnalyses;
                _therapeuticClassAnalyses = result.Value.HealthAnalysis.TherapeuticClassAnalyses;
                _healthReasonAnalyses = result.Value.HealthAnalysis.HealthReasonAnalyses;
                _treatmentAnalyses = result.Value.HealthAnalysis.TreatmentAnalyses;
            }
            else
            {
                Manager.MoveCurrentTo(new UIHealthAnalysis());
                _healthReasonFamilyAnalyses = new List<HealthReasonFamilyAnalysis>();
                _therapeuticClassAnalyses = new List<TherapeuticClassAnalysis>();
                _healthReasonAnalyses = new Dictionary<string, List<HealthReasonAnalysis>>();
                _treatmentAnalyses = new Dictionary<TreatmentAnalysisKey, List<TreatmentAnalysis>>();
            }
            this.SetGraphValues();
            SetTreatmentNumberSelectedOnViews(this.IsTreatmentNumberSelected);
            SetBreederHealthAnalysisSelectedOnViews(IsBreederHealthAnalysisSelected);
            // CurrentItem is refreshed after the graphs are rebuilt and before the ribbon update.
            this.CurrentItem.Refresh();
            this.RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// Converts the entities to UIHealthAnalysis.
        /// </summary>
        /// <param name="entity">The Health Analysis entity.</param>
        /// <returns>The UIHealthAnalysis.</returns>
        private UIHealthAnalysis ConvertToUIHealthAnalysis(HealthAnalysis entity)
        {
            // A null analysis is rejected before any list is built.
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            UIHealthAnalysis result = new UIHealthAnalysis();
            
            // split treatment kind analyses based on the selected period
            if (FilterModule.CurrentEntity.DateFrom.HasValue)
            {
                // Rows whose TreatmentStartDate equals the filter's DateFrom belong to the
                // selected period; every other row goes to the previous period. For example, rows
                // starting on D, D and E, with DateFrom D, give two selected-period rows and one
                // previous-period row. Without a DateFrom, both lists are empty.
                result.TreatmentKindsSelectedPeriodGraph = entity.TreatmentKindAnalyses.
                    Where(item => DateTime.Compare(item.TreatmentStartDate, FilterModule.CurrentEntity.DateFrom.Value) == 0).
                    ToList();
                result.TreatmentKindsPreviousPeriodGraph = entity.TreatmentKindAnalyses.
                    Where(item => DateTime.Compare(item.TreatmentStartDate, FilterModule.CurrentEntity.DateFrom.Value) != 0).
                    ToList();
            }
            else
            {
                result.TreatmentKindsSelectedPeriodGraph = new List<TreatmentKindAnalysis>();
                result.TreatmentKindsPreviousPeriodGraph = new List<TreatmentKindAnalysis>();
            }

            // The other four graph lists start empty here and are filled later by SetGraphValues
            // from the stored collections.
            result.TherapeuticClassesGraph = new List<UITherapeuticClassGraph>();
            result.HealthReasonFamiliesGraph = new List<UIHealthReasonFamilyGraph>();
            result.HealthReasonsGraph = new List<UIHealthReasonGraph>();
            result.TreatmentAnalysesGraph = new List<UITreatmentAnalysisGraph>();

            return result;
        }

        /// <summary>
        /// Set the values of the graphs
        /// </summary>
        private void SetGraphValues()
        {
            // Each builder reads only its own stored collection, the two flags, the current
            // selection and the filter's DateFrom, and overwrites its own list on CurrentItem.
            SetTherapeuticClassAnalyses();

            SetHealthReasonFamilies();

            SetHealthReasonAnalyses();

            SetTreatmentAnalyses();
        }

        /// <summary>
        /// Set the therapeutic class analyses
        /// </summary>
        private void SetTherapeuticClassAnalyses()
        {
            // first : order the entity list by therapeutic class
            _therapeuticClassAnalyses = _therapeuticClassAnalyses.OrderBy(item => item.TherapeuticClassId).ToList();

            // then : fill the list for the graph
            int index = 0;
            // The rows are sorted by TherapeuticClassId first, so equal ids are next to each
            // other. ids maps each class to the index it got when first seen, and that index
            // becomes its XValue: 0 for the smallest id, 1 for the next, and so on.
            UITherapeuticClassGraph therapeuticClassGraph = new UITherapeuticClassGraph();
            Dictionary<string, int> ids = new Dictionary<string, int>();
            List<UITherapeuticClassGraph> result = new List<UITherapeuticClassGraph>();
            
            foreach (TherapeuticClassAnalysis therapeuticClassAnalysis in _therapeuticClassAnalyses)
            {
                // A class seen for the first time gets a new point. A repeat, such as the same
                // class in the other period, reuses the point already in result.
                if (!ids.ContainsKey(therapeuticClassAnalysis.TherapeuticClassId))
                {
                    therapeuticClassGraph = new UITherapeuticClassGraph();

                    ids.Add(therapeuticClassAnalysis.TherapeuticClassId, index++);
                    therapeuticClassGraph.TherapeuticClassId = therapeuticClassAnalysis.TherapeuticClassId;
                    therapeuticClassGraph.XValue = ids[therapeuticClassAnalysis.TherapeuticClassId];
                    result.Add(therapeuticClassGraph);
                }
                else
                {
                    therapeuticClassGraph = result.FirstOrDefault(item => item.TherapeuticClassId == therapeuticClassAnalysis.TherapeuticClassId);
                }

                // A row starting on the filter's DateFrom fills CurrentTreatmentsNumber; any other
                // row fills PreviousTreatmentsNumber. For example, rows A current 4, A previous 6
                // and B current 2 give A at XValue 0 with 4 and 6, and B at XValue 1 with current
                // 2 and no previous value assigned. A later row for the same class and period
                // replaces the earlier value. DateFrom must have a value whenever there are rows.
                if (therapeuticClassGraph != null)
                {
                    if (DateTime.Compare(therapeuticClassAnalysis.TreatmentStartDate, FilterModule.CurrentEntity.DateFrom.Value) == 0)
                    {
                        therapeuticClassGraph.CurrentTreatmentsNumber = IsBreederHealthAnalysisSelected ?
                                                                       (IsTreatmentNumberSelected ? therapeuticClassAnalysis.TreatmentNumber : therapeuticClassAnalysis.TreatmentBreederNumber)
                                                                     : therapeuticClassAnalysis.TreatmentPigletNumber;
                    }
                    else
                    {
                        therapeuticClassGraph.PreviousTreatmentsNumber = IsBreederHealthAnalysisSelected ?
                                                                        (IsTreatmentNumberSelected ? therapeuticClassAnalysis.TreatmentNumber : therapeuticClassAnalysis.TreatmentBreederNumber)
                                                                      : therapeuticClassAnalysis.TreatmentPigletNumber;
                    }
                } 
            }

            this.CurrentItem.SetValueWithoutEdit(UIHealthAnalysisView.TherapeuticClassesGraphProperty, result);
        }

        /// <summary>
        /// Set the health reason family analyses
        /// </summary>
        private void SetHealthReasonFamilies()
        {
            // first : order the entity list by health reason family
            _healthReasonFamilyAnalyses = _healthReasonFamilyAnalyses.OrderBy(item => item.HealthReasonFamilyId).ToList();

            // then : fill the list for the graph
            int index = 0;
            // Same grouping as the therapeutic class graph, keyed by HealthReasonFamilyId. The
            // sorted ids get XValue 0, 1, 2 in order, and SetHealthReasonFamily and
            // ShowResultHealthReasonFamily map a clicked XValue back to its family through this
            // numbering.
            UIHealthReasonFamilyGraph healthReasonFamilyGraph = new UIHealthReasonFamilyGraph();
            Dictionary<string, int> ids = new Dictionary<string, int>();
            List<UIHealthReasonFamilyGraph> result = new List<UIHealthReasonFamilyGraph>();

            foreach (HealthReasonFamilyAnalysis healthReasonFamilyAnalysis in _healthReasonFamilyAnalyses)
            {
                if (!ids.ContainsKey(healthReasonFamilyAnalysis.HealthReasonFamilyId))
                {
                    healthReasonFamilyGraph = new UIHealthReasonFamilyGraph();

                    ids.Add(healthReasonFamilyAnalysis.HealthReasonFamilyId, index++);
                    healthReasonFamilyGraph.HealthReasonFamilyId = healthReasonFamilyAnalysis.HealthReasonFamilyId;
                    healthReasonFamilyGraph.XValue = ids[healthReasonFamilyAnalysis.HealthReasonFamilyId];
                    result.Add(healthReasonFamilyGraph);
                }
                else
                {
                    healthReasonFamilyGraph = result.FirstOrDefault(item => item.HealthReasonFamilyId == healthReasonFamilyAnalysis.HealthReasonFamilyId);
                }

                if (healthReasonFamilyGraph != null)
                {
                    // The period split and count choice follow the therapeutic class builder:
                    // breeder mode takes TreatmentNumber or TreatmentBreederNumber, and piglet
                    // mode takes TreatmentPigletNumber.
                    if (DateTime.Compare(healthReasonFamilyAnalysis.TreatmentStartDate, FilterModule.CurrentEntity.DateFrom.Value) == 0)
                    {
                        healthReasonFamilyGraph.CurrentTreatmentsNumber = IsBreederHealthAnalysisSelected ?
                                                                         (IsTreatmentNumberSelected ? healthReasonFamilyAnalysis.TreatmentNumber : healthReasonFamilyAnalysis.TreatmentBreederNumber)
                                                                       : healthReasonFamilyAnalysis.TreatmentPigletNumber;
                    }
                    else
                    {
                        healthReasonFamilyGraph.PreviousTreatmentsNumber = IsBreederHealthAnalysisSelected ?
                                                                          (IsTreatmentNumberSelected ? healthReasonFamilyAnalysis.TreatmentNumber : healthReasonFamilyAnalysis.TreatmentBreederNumber)
                                                                        : healthReasonFamilyAnalysis.TreatmentPigletNumber;
                    }
                }
            }

            this.CurrentItem.SetValueWithoutEdit(UIHealthAnalysisView.HealthReasonFamiliesGraphProperty, result);
        }

        /// <summary>
        /// Set the health reason analyses
        /// </summary>
        private void SetHealthReasonAnalyses()
        {
            int index = 0;
            List<UIHealthReasonGraph> result = new List<UIHealthReasonGraph>();
            List<HealthReasonAnalysis> healthReasonAnalyses = new List<HealthReasonAnalysis>();
            HashSet<Guid> ids = new HashSet<Guid>();

            // first : get health reason analyses
            if (!string.IsNullOrEmpty(CurrentHealthReasonFamilyId) && _healthReasonAnalyses.ContainsKey(CurrentHealthReasonFamilyId))
            {
                // With a selected family that has data, only that family's rows are used.
                // Otherwise (no family, or a family id with no entry), rows from all families are
                // taken, current-period rows first and previous-period rows after, so every
                // reason's point is created while the current rows are read.
                healthReasonAnalyses.AddRange(_healthReasonAnalyses[CurrentHealthReasonFamilyId].ToList());
            }
            else
            {
                healthReasonAnalyses.AddRange(_healthReasonAnalyses.Values.
                    SelectMany(items => items.Where(item => DateHelper.IsEqualTo(item.TreatmentStartDate, FilterModule.CurrentEntity.DateFrom.Value))).
                    ToList());
                healthReasonAnalyses.AddRange(_healthReasonAnalyses.Values.
                    SelectMany(items => items.Where(item => !DateHelper.IsEqualTo(item.TreatmentStartDate, FilterModule.CurrentEntity.DateFrom.Value))).
                    ToList());
            }

            // Both counters restart at 0 on every rebuild and are then summed with +=, whereas
            // graph points are assigned.
            EmptyHealthReasonCurrentNumber = 0;
            EmptyHealthReasonPreviousNumber = 0;
            // then : fill the list for the graph
            foreach (HealthReasonAnalysis healthReasonAnalysis in healthReasonAnalyses)
            {
                // Rows for Constants.EmptyHealthReasonId, which are treatments without a reason,
                // go into the two Empty counters and never appear as chart points.
                if (GuidHelper.IsEqual(healthReasonAnalysis.HealthReasonId, Constants.EmptyHealthReasonId))
                {
                    if (DateTime.Compare(healthReasonAnalysis.TreatmentStartDate, FilterModule.CurrentEntity.DateFrom.Value) == 0)
                    {
                        EmptyHealthReasonCurrentNumber += IsBreederHealthAnalysisSelected ?
                                                         (IsTreatmentNumberSelected ? healthReasonAnalysis.TreatmentNumber : healthReasonAnalysis.TreatmentBreederNumber)
                                                       : healthReasonAnalysis.TreatmentPigletNumber;
                    }
                    else
                    {
                        EmptyHealthReasonPreviousNumber += IsBreederHealthAnalysisSelected ?
                                                          (IsTreatmentNumberSelected ? healthReasonAnalysis.TreatmentNumber : healthReasonAnalysis.TreatmentBreederNumber)
                                                        : healthReasonAnalysis.TreatmentPigletNumber;
                    }
                }
                else
                {
                    UIHealthReasonGraph healthReasonGraph;

                    // init graph
                    if (ids.Contains(healthReasonAnalysis.HealthReasonId))
                    {
                        // An id already in ids has a point in result, found here with
                        // GuidHelper.IsEqual.
                        healthReasonGraph = result.Find(item => GuidHelper.IsEqual(item.HealthReasonId, healthReasonAnalysis.HealthReasonId));
                    }
                    else
                    {
                        healthReasonGraph = new UIHealthReasonGraph();

                        ids.Add(healthReasonAnalysis.HealthReasonId);
                        // A new point starts with only its id; its XValue is set after sorting.
                        healthReasonGraph = new UIHealthReasonGraph { HealthReasonId = healthReasonAnalysis.HealthReasonId };
                        result.Add(healthReasonGraph);
                    }

                    if (healthReasonGraph != null)
                    {
                        // The current or previous slot is chosen by comparing the row's start date
                        // with DateFrom, in the same way as in the other builders.
                        if (DateTime.Compare(healthReasonAnalysis.TreatmentStartDate, FilterModule.CurrentEntity.DateFrom.Value) == 0)
                        {
                            healthReasonGraph.CurrentTreatmentsNumber = IsBreederHealthAnalysisSelected ?
                                                               (IsTreatmentNumberSelected ? healthReasonAnalysis.TreatmentNumber : healthReasonAnalysis.TreatmentBreederNumber)
                                                             : healthReasonAnalysis.TreatmentPigletNumber;
                        }
                        else
                        {
                            healthReasonGraph.PreviousTreatmentsNumber = IsBreederHealthAnalysisSelected ?
                                                                (IsTreatmentNumberSelected ? healthReasonAnalysis.TreatmentNumber : healthReasonAnalysis.TreatmentBreederNumber)
                                                              : healthReasonAnalysis.TreatmentPigletNumber;
                        }
                    }
                }
            }
            
            // update result
            result = result.OrderByDescending(item => item.CurrentTreatmentsNumber).ThenByDescending(item => item.PreviousTreatmentsNumber).ToList();
            // After sorting by current count and then previous count, both descending, XValue is
            // renumbered from 0. For example, R1 with 5 current and 2 previous, R2 with 5 and 7,
            // and R3 with 8 and 0 end as R3 at 0, R2 at 1 and R1 at 2.
            index = 0;
            foreach (var item in result)
            {
                item.XValue = index++;
            }
            this.CurrentItem.SetValueWithoutEdit(UIHealthAnalysisView.HealthReasonsGraphProperty, result);
        }

        /// <summary>
        /// Set the treatment analyses
        /// </summary>
        private void SetTreatmentAnalyses()
        {
            // The monthly series is keyed by family and reason. When only a reason is selected,
            // its family is loaded so the key carries one, and a reason without a family maps to
            // Constants.NullHealthReasonFamilyId. If that load fails, the family stays null.
            var healthReasonFamilyId = CurrentHealthReasonFamilyId;
            if (CurrentHealthReasonId.HasValue && string.IsNullOrEmpty(CurrentHealthReasonFamilyId))
            {
                BusinessResult<HealthReason> healthReason = InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).LoadHealthReason(CurrentHealthReasonId.Value);
                this.CheckBusinessResult(healthReason);
                if (healthReason.IsSuccess && healthReason.Value != null)
                {
                    healthReasonFamilyId = string.IsNullOrEmpty(healthReason.Value.HealthReasonFamilyId) ?
                                            Constants.NullHealthReasonFamilyId : healthReason.Value.HealthReasonFamilyId;
                }
            }

            List<UITreatmentAnalysisGraph> treatments = new List<UITreatmentAnalysisGraph>();
            // Without a DateFrom, no key can be built and the graph is set to an empty list.
            if (FilterModule.CurrentEntity.DateFrom.HasValue)
            {
                // current
                UITreatmentAnalysisGraph value;
                // The current-period key uses the filter's production unit and DateFrom. Each row
                // found under it becomes one point holding CurrentTreatmentsNumber for its
                // TreatmentMonth. A missing key, such as a selection with no treatments, adds
                // nothing.
                TreatmentAnalysisKey key = new TreatmentAnalysisKey { ProductionUnitId = FilterModule.CurrentEntity.ProductionUnitId, HealthReasonFamilyId = healthReasonFamilyId, HealthReasonId = CurrentHealthReasonId, TreatmentStartDate = FilterModule.CurrentEntity.DateFrom.Value };
                if (_treatmentAnalyses.ContainsKey(key))
                {
                    List<TreatmentAnalysis> tempTreatments = new List<TreatmentAnalysis>();
                    tempTreatments.AddRange(_treatmentAnalyses[key].ToList());
                    foreach (TreatmentAnalysis item in tempTreatments)
                    {
                        value = new UITreatmentAnalysisGraph();
                        value.TreatmentMonth = item.TreatmentMonth;
                        value.CurrentTreatmentsNumber = IsBreederHealthAnalysisSelected ?
                                                        (IsTreatmentNumberSelected ? item.TreatmentNumber : item.TreatmentBreederNumber)
                                                      : item.TreatmentPigletNumber;
                        treatments.Add(value);
                    }
                }

                // Previous
                key = new TreatmentAnalysisKey { ProductionUnitId = FilterModule.CurrentEntity.ProductionUnitId, HealthReasonFamilyId = healthReasonFamilyId, HealthReasonId = CurrentHealthReasonId, TreatmentStartDate = PODateHelper.GetDatePreviousMonths(FilterModule.CurrentEntity.DateFrom.Value, -12) };
                // Previous-period rows use the same key with the start date shifted by
                // PODateHelper.GetDatePreviousMonths(DateFrom, -12). The same shift is used for
                // the previous-period log filter and the report label.
                if (_treatmentAnalyses.ContainsKey(key))
                {
                    List<TreatmentAnalysis> tempTreatments = new List<TreatmentAnalysis>();
                    tempTreatments.AddRange(_treatmentAnalyses[key].ToList());
                    foreach (TreatmentAnalysis treatment in tempTreatments)
                    {
                        // Months are matched on the part after the first four characters, the
                        // year. A previous-period month is therefore paired with the
                        // current-period point of the same month number and fills its
                        // PreviousTreatmentsNumber.
                        value = treatments.Find(item => item.TreatmentMonth.Substring(4) == treatment.TreatmentMonth.Substring(4));
                        if (value != null)
                        {
                            value.PreviousTreatmentsNumber = IsBreederHealthAnalysisSelected ?
                                                             (IsTreatmentNumberSelected ? treatment.TreatmentNumber : treatment.TreatmentBreederNumber)
                                                           : treatment.TreatmentPigletNumber;
                        }
                        else
                        {
                            // A previous month with no current partner gets its own point. Its
                            // year is parsed from the first four characters and raised by one, and
                            // the next two characters are kept, so the point sits on the current
                            // period's timeline with only a previous count. If the year does not
                            // parse, the row is dropped.
                            int year = 0;
                            if (int.TryParse(treatment.TreatmentMonth.Substring(0, 4), out year))
                            {
                                year++;
                                string currentMonth = year.ToString(CultureInfo.InvariantCulture) + treatment.TreatmentMonth.Substring(4, 2);
                                value = new UITreatmentAnalysisGraph();
                                value.TreatmentMonth = currentMonth;
                                value.PreviousTreatmentsNumber = IsBreederHealthAnalysisSelected ?
                                                                 (IsTreatmentNumberSelected ? treatment.TreatmentNumber : treatment.TreatmentBreederNumber)
                                                               : treatment.TreatmentPigletNumber;
                                treatments.Add(value);
                            }
                        }
                    }
                }

                // re-order the list
                treatments = treatments.OrderBy(item => item.TreatmentMonth).ToList();
                // The month strings start with the four-digit year followed by the two-digit
                // month, so sorting them orders the points by time. XValue then numbers them from
                // 0, and ShowResultTreatmentAnalysis parses a clicked point's month back into a
                // date range.
                int index = 0;
                foreach (var item in treatments)
                {
                    item.XValue = index++;
                }
            }

            // Stored even when empty; an empty list also disables the report commands through
            // OnReportCommandCanExecute.
            this.CurrentItem.SetValueWithoutEdit(UIHealthAnalysisView.TreatmentAnalysesGraphProperty, treatments);
        }
        #endregion

        #region FilterModule

        /// <summary>
        /// Gets or sets the default filter entity.
        /// </summary>
        private FilterHealthAnalysis DefaultFilterEntity { get; set; }

        /// <summary>
        /// Handles the ApplyFilters event on the FilterModule.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Porc.Core.Common.Modules.ApplyFiltersEventArgs<FilterHealthAnalysis>"/> instance containing the event data.</param>
        void FilterModule_ApplyFilters(object sender, ApplyFiltersEventArgs<FilterHealthAnalysis> e)
        {
            // Applying filters reloads with the filter module's entity and clears any family or
            // reason selection; a null entity is ignored.
            if (e.FilterEntity != null)
            {
                this.LoadHealthAnalysis(e.FilterEntity);
            }
        }
        
        /// <summary>
        /// Handles the ClearFilters event on the FilterModule.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Porc.Core.Common.Modules.ClearFiltersEventArgs<FilterHealthAnalysis>"/> instance containing the event data.</param>
        void FilterModule_ClearFilters(object sender, ClearFiltersEventArgs<FilterHealthAnalysis> e)
        {
            // Clearing filters follows the same path as applying them, using the entity supplied
            // by the clear event.
            if (e.FilterEntity != null)
            {
                this.LoadHealthAnalysis(e.FilterEntity);
            }
        }      


        #endregion

        #region +UIProperties

        #region BreederHealthAnalysisSelected
        [DependOn("IsBreederHealthAnalysisSelected")]
        public RightType IsBreederHealthAnalysisSelectedRightType
        {
            get
            {
                // Display while breeder data is shown, Undefined otherwise; the property is
                // declared dependent on IsBreederHealthAnalysisSelected.
                return this.IsBreederHealthAnalysisSelected ? RightType.Display : RightType.Undefined;
            }
        } 
        #endregion

        #region TreatmentNumber
        [DependOn("IsTreatmentNumberSelected")]
        public RightType TreatmentNumberRightType
        {
            get
            {
                // Editable while treatment counts are selected, Undefined otherwise;
                // TreatmentBreederNumberRightType below returns the opposite.
                return this.IsTreatmentNumberSelected ? RightType.Editable : RightType.Undefined;
            }
        }
        #endregion

        #region TreatmentBreederNumber
        [DependOn("IsTreatmentNumberSelected")]
        public RightType TreatmentBreederNumberRightType
        {
            get
            {
                // The opposite of TreatmentNumberRightType: Editable only when breeder counts are
                // selected.
                return this.IsTreatmentNumberSelected ? RightType.Undefined : RightType.Editable;
            }
        }  
        #endregion

        #region BreederNumberSelected
        [DependOn("IsBreederHealthAnalysisSelected")]
        public RightType IsBreederNumberSelectedRightType
        {
            get
            {
                // Depends on the breeder/piglet flag, not on IsBreederNumberSelected, so in piglet
                // mode it is always Undefined.
                return this.IsBreederHealthAnalysisSelected ? RightType.Display : RightType.Undefined;
            }
        }
        #endregion

        #region TreatmentAnalysisGraphTitle
        [DependOn("CurrentHealthReasonId")]
        [DependOn("CurrentHealthReasonFamilyId")]
        public string TreatmentAnalysisGraphTitle
        {
            get
            {
                // A selected reason takes priority over the family. Each evaluation calls a data
                // provider, so every read of this property loads a health reason or family.
                string result = string.Empty;
                if (CurrentHealthReasonId.HasValue)
                {
                    BusinessResult<HealthReason> healthReason = InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).LoadHealthReason(CurrentHealthReasonId.Value);
                    this.CheckBusinessResult(healthReason);
                    // If loading the reason fails, the title stays empty instead of falling back
                    // to the generic Evolution text.
                    if (healthReason.IsSuccess)
                    {
                        result = ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.EvolutionOfElement", healthReason.Value.Name);
                    }
                }
                else if (!string.IsNullOrEmpty(CurrentHealthReasonFamilyId))
                {
                    // The no-family marker has no record to load, so its title uses a fixed
                    // resource text.
                    if (this.CurrentHealthReasonFamilyId == Constants.NullHealthReasonFamilyId)
                    {
                        result = ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.EvolutionOfElement", ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.NullHealthReasonFamily"));
                    }
                    else
                    {
                        BusinessResult<HealthReasonFamily> healthReasonFamily = InstanceFor<HealthReasonFamilyDataProvider>(HealthReasonFamilyDataProvider.Description).GetHealthReasonFamily(CurrentHealthReasonFamilyId);
                        // Here the return value of CheckBusinessResult decides between the family
                        // name and the generic Evolution text.
                        if (CheckBusinessResult(healthReasonFamily))
                        {
                            result = ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.EvolutionOfElement", healthReasonFamily.Value.Name);
                        }
                        else
                        {
                            result = ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.Evolution");
                        }
                    }
                }
                else
                {
                    result = ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.Evolution");
                }
                return result;
            }
        }
        #endregion

        #region Axes Y Title
        [DependOn("IsTreatmentNumberSelected")]
        [DependOn("IsBreederHealthAnalysisSelected")]
        public string AxesYTitle
        {
            get
            {              
                string result = string.Empty;
                // The axis title follows only the count flag, although it is also declared
                // dependent on the breeder flag.
                if (IsTreatmentNumberSelected)
                {
                    result = ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.TreatmentsNumber");
                }
                else
                {
                    result = ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.BreedersNumber");
                }
                return result;
            }
        }
        #endregion

        #region TreatmentsNumberPeriodToolTip
        [DependOn("IsTreatmentNumberSelected")]
        public string TreatmentsNumberPeriodToolTip
        {
            get
            {
                string result = string.Empty;
                // The period tooltip switches between the treatment-count and breeder-count
                // wording.
                if (IsTreatmentNumberSelected)
                {
                    result = ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.TreatmentsNumberPeriodToolTip");
                }
                else
                {
                    result = ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.TreatmentsBreederNumberPeriodToolTip");
                }
                return result;
            }
        }
        #endregion

        #region TreatmentsNumberMonthToolTip
        [DependOn("IsTreatmentNumberSelected")]
        public string TreatmentsNumberMonthToolTip
        {
            get
            {
                string result = string.Empty;
                // The same switch as the period tooltip, using the monthly resource texts.
                if (IsTreatmentNumberSelected)
                {
                    result = ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.TreatmentsNumberMonthToolTip");
                }
                else
                {
                    result = ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.TreatmentsBreederNumberMonthToolTip");
                }
                return result;
            }
        }
        #endregion

        #region TreatmentsNumber
        [DependOn("IsBreederHealthAnalysisSelected")]
        public string TreatmentsNumber
        {
            // Breeder mode uses the treatments label and piglet mode uses the piglet treatments
            // label.
            get { return IsBreederHealthAnalysisSelected ? ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.TreatmentsNumber") : ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.PigletsTreatments"); }
        }
        #endregion        
        #endregion

        #region GraphClickEvents

        /// <summary>
        /// Set the filter to show the associated log of a selected treatment kind on the graph.
        /// </summary>
        /// <param name="isCurrentPeriodSelected">Is the current period selected.</param>
        /// <param name="treatmentKind">The selected treatment kind.</param>
        public void ShowResultTreatmentKind(bool isCurrentPeriodSelected, TreatmentKind? treatmentKind)
        {
            // A treatment kind click filters the log by kind and period only. The other criteria
            // stay empty, and inside the form helpers the dates fall back to the analysis filter's
            // range.
            DateTime? dateFrom = null;
            DateTime? dateTo = null;
            string therapeuticClassId = string.Empty;
            string healthReasonFamily = null;
            Guid? healthReasonId = null;
            if (IsBreederHealthAnalysisSelected)
            {
                ShowResultLogBreederHealthTreatmentForm(isCurrentPeriodSelected, treatmentKind, therapeuticClassId, healthReasonFamily, healthReasonId, dateFrom, dateTo);
            }
            else
            {
                ShowResultLogPigletHealthTreatmentForm(isCurrentPeriodSelected, treatmentKind, therapeuticClassId, healthReasonFamily, healthReasonId, dateFrom, dateTo);
            }
        }

        /// <summary>
        /// Set the filter to show the associated log of a selected therapeutic class on the graph.
        /// </summary>
        /// <param name="isCurrentPeriodSelected">Is the current period selected.</param>
        /// <param name="therapeuticClassGraphId">Id of the selected therapeutic class.</param>
        public void ShowResultTherapeuticClass(bool isCurrentPeriodSelected, int? therapeuticClassGraphId)
        {
            DateTime? dateFrom = null;
            DateTime? dateTo = null;
            TreatmentKind? treatmentKind = null;
            string therapeuticClassId = string.Empty;

            string healthReasonFamily = null;
            Guid? healthReasonId = null;
            // The clicked XValue is mapped back to its class through the current graph; an unknown
            // index opens nothing.
            var therapeuticClassGraph = this.CurrentItem.TherapeuticClassesGraph.FirstOrDefault(item => item.XValue == therapeuticClassGraphId);
            if (therapeuticClassGraph != null)
            {
                therapeuticClassId = therapeuticClassGraph.TherapeuticClassId;
                if (IsBreederHealthAnalysisSelected)
                {
                    ShowResultLogBreederHealthTreatmentForm(isCurrentPeriodSelected, treatmentKind, therapeuticClassId, healthReasonFamily, healthReasonId, dateFrom, dateTo);
                }
                else
                {
                    ShowResultLogPigletHealthTreatmentForm(isCurrentPeriodSelected, treatmentKind, therapeuticClassId, healthReasonFamily, healthReasonId, dateFrom, dateTo);
                }
            }            
        }

        /// <summary>
        /// Set the filter to show the associated log of a selected health reason family on the graph.
        /// </summary>
        /// <param name="isCurrentPeriodSelected">Is the current period selected.</param>
        /// <param name="healthReasonFamilyGraphId">Id of the selected health reason family.</param>
        public void ShowResultHealthReasonFamily(bool isCurrentPeriodSelected, int? healthReasonFamilyGraphId)
        {
            DateTime? dateFrom = null;
            DateTime? dateTo = null;
            TreatmentKind? treatmentKind = null;
            string therapeuticClassId = string.Empty;

            string healthReasonFamily = null;
            Guid? healthReasonId = null;

            // The same index lookup on the family graph. The family id, which may be the no-family
            // marker, becomes the log's family criterion.
            var healthReasonFamilyGraph = this.CurrentItem.HealthReasonFamiliesGraph.FirstOrDefault(item => item.XValue == healthReasonFamilyGraphId);
            if (healthReasonFamilyGraph != null)
            {
                healthReasonFamily = healthReasonFamilyGraph.HealthReasonFamilyId;                
                if (IsBreederHealthAnalysisSelected)
                {
                    ShowResultLogBreederHealthTreatmentForm(isCurrentPeriodSelected, treatmentKind, therapeuticClassId, healthReasonFamily, healthReasonId, dateFrom, dateTo);
                }
                else
                {
                    ShowResultLogPigletHealthTreatmentForm(isCurrentPeriodSelected, treatmentKind, therapeuticClassId, healthReasonFamily, healthReasonId, dateFrom, dateTo);
                }
            }
        }

        /// <summary>
        /// Set the filter to show the associated log of a selected health reason on the graph.
        /// </summary>
        /// <param name="isCurrentPeriodSelected">Is the current period selected.</param>
        /// <param name="healthReasonGraphId">Id of the selected health reason.</param>
        public void ShowResultHealthReason(bool isCurrentPeriodSelected, int? healthReasonGraphId)
        {
            DateTime? dateFrom = null;
            DateTime? dateTo = null;
            TreatmentKind? treatmentKind = null;
            string therapeuticClassId = string.Empty;

            string healthReasonFamily = null;
            Guid? healthReasonId = null;
            // The same index lookup on the reason graph, whose XValue follows the count-sorted
            // order.
            var healthReasonGraph = this.CurrentItem.HealthReasonsGraph.FirstOrDefault(item => item.XValue == healthReasonGraphId);
            if (healthReasonGraph != null)
            {
                healthReasonId = healthReasonGraph.HealthReasonId;
                if (IsBreederHealthAnalysisSelected)
                {
                    ShowResultLogBreederHealthTreatmentForm(isCurrentPeriodSelected, treatmentKind, therapeuticClassId, healthReasonFamily, healthReasonId, dateFrom, dateTo);
                }
                else
                {
                    ShowResultLogPigletHealthTreatmentForm(isCurrentPeriodSelected, treatmentKind, therapeuticClassId, healthReasonFamily, healthReasonId, dateFrom, dateTo);
                }
            }
        }

        /// <summary>
        /// Set the filter to show the associated log of a selected treatment analysis on the graph.
        /// </summary>
        /// <param name="isCurrentPeriodSelected">Is the current period selected.</param>
        /// <param name="treatmentAnalysisGraphId">Id of the selected treatment analysis.</param>
        public void ShowResultTreatmentAnalysis(bool isCurrentPeriodSelected, int? treatmentAnalysisGraphId)
        {
            TreatmentKind? treatmentKind = null;
            string therapeuticClassId = string.Empty;
            string healthReasonFamily = null;
            Guid? healthReasonId = null;
            string title = string.Empty;

            // TreatmentMonth is read as a year (first four characters) and a month (next two), and
            // the log opens on that whole month, from day 1 to PODateHelper.GetLastDayOfMonth.
            // When isCurrentPeriodSelected is false, the form helpers apply the previous-period
            // shift to this range.
            var treatmentAnalysisGraph = this.CurrentItem.TreatmentAnalysesGraph.FirstOrDefault(item => item.XValue == treatmentAnalysisGraphId);
            if (treatmentAnalysisGraph != null)
            {
                title = treatmentAnalysisGraph.TreatmentMonth;
                DateTime dateFrom = new DateTime(int.Parse(title.Substring(0, 4), CultureInfo.InvariantCulture), int.Parse(title.Substring(4, 2), CultureInfo.InvariantCulture), 1);
                DateTime dateTo = PODateHelper.GetLastDayOfMonth(dateFrom);
                // The current family and reason also narrow the log, except that
                // Constants.EmptyHealthReasonId is never passed as a reason filter.
                healthReasonFamily = this.CurrentHealthReasonFamilyId;
                if (!GuidHelper.IsEqual(CurrentHealthReasonId, Constants.EmptyHealthReasonId))
                {
                    healthReasonId = CurrentHealthReasonId;
                }
                if (IsBreederHealthAnalysisSelected)
                {
                    ShowResultLogBreederHealthTreatmentForm(isCurrentPeriodSelected, treatmentKind, therapeuticClassId, healthReasonFamily, healthReasonId, dateFrom, dateTo);
                }
                else
                {
                    ShowResultLogPigletHealthTreatmentForm(isCurrentPeriodSelected, treatmentKind, therapeuticClassId, healthReasonFamily, healthReasonId, dateFrom, dateTo);
                }
            }               
        }

        /// <summary>
        /// Show the result log breeder health treatment form.
        /// </summary>
        /// <param name="isCurrentPeriodSelected">Is the period of the health analysis the current one</param>
        /// <param name="treatmentKind">The treatment kind filter value.</param>
        /// <param name="therapeuticClassId">The therapeutic class filter value.</param>
        /// <param name="healthReasonFamily">The health reason family filter value.</param>
        /// <param name="HealthReasonId">The health reason filter value.</param>
        /// <param name="dateFrom">The DateFrom filter value.</param>
        /// <param name="dateTo">The DateTo filter value.</param>
        private void ShowResultLogBreederHealthTreatmentForm(bool isCurrentPeriodSelected, TreatmentKind? treatmentKind, string therapeuticClassId, string healthReasonFamily, Guid? HealthReasonId, DateTime? dateFrom, DateTime? dateTo)
        {
            // Builds the breeder log filter. The production unit comes from the analysis filter,
            // and the dates come from the arguments or else from the analysis filter's DateFrom
            // and DateTo, which must then have values.
            FilterLogBreederHealthTreatment filter = new FilterLogBreederHealthTreatment();
            filter.ProductionUnitId = FilterModule.CurrentEntity.ProductionUnitId;
            dateFrom = dateFrom.HasValue ? dateFrom : FilterModule.CurrentEntity.DateFrom.Value;
            dateTo = dateTo.HasValue ? dateTo : FilterModule.CurrentEntity.DateTo.Value;
            // For the previous period, PODateHelper.GetDatePreviousMonths with -12 is applied to
            // both ends; this is the same shift used to fetch the previous-period data.
            if (isCurrentPeriodSelected)
            {                
                filter.DateFrom = dateFrom;
                filter.DateTo = dateTo;
            }
            else
            {               
                filter.DateFrom = PODateHelper.GetDatePreviousMonths(dateFrom.Value, -12); ;
                filter.DateTo = PODateHelper.GetDatePreviousMonths(dateTo.Value, -12);
            }
            // An explicit kind is used on its own. Otherwise, kinds are listed only when at least
            // one of the three is hidden; with all three visible, no kind is added and the log is
            // not restricted by kind.
            if (treatmentKind.HasValue)
            {
                filter.TreatmentKinds.Add(treatmentKind.Value);
            }
            else if (!this.FilterModule.CurrentEntity.IsVaccineVisible || !this.FilterModule.CurrentEntity.IsPreventiveVisible || !this.FilterModule.CurrentEntity.IsCurativeVisible)
            {
                if (FilterModule.CurrentEntity.IsVaccineVisible)
                {
                    filter.TreatmentKinds.Add(TreatmentKind.Vaccination);
                }
                if (FilterModule.CurrentEntity.IsPreventiveVisible)
                {
                    filter.TreatmentKinds.Add(TreatmentKind.Preventive);
                }
                if (FilterModule.CurrentEntity.IsCurativeVisible)
                {
                    filter.TreatmentKinds.Add(TreatmentKind.Curative);
                }
            }
            // Callers pass string.Empty when no class was clicked, so no class criterion is added.
            if (!therapeuticClassId.IsNullOrEmpty())
            {
                filter.TherapeuticClasseIds.Add(therapeuticClassId);
            }
            if (!string.IsNullOrEmpty(healthReasonFamily))
            {
                // The no-family marker becomes OnlyWithoutHealthReasonFamily instead of an entry
                // in HealthReasonFamilyIds.
                if (healthReasonFamily == Constants.NullHealthReasonFamilyId)
                {
                    filter.OnlyWithoutHealthReasonFamily = true;
                }
                else
                {
                    filter.HealthReasonFamilyIds.Add(healthReasonFamily);
                }
            }
            if (HealthReasonId.HasValue)
            {
                filter.HealthReasonIds.Add(HealthReasonId.Value);
            }
            
            UIFormProxy<ResultLogBreederHealthTreatmentFormProxy>.Instance.Show(filter);
        }

        /// <summary>
        /// Show the result log piglet health treatment form.
        /// </summary>
        /// <param name="isCurrentPeriodSelected">Is the period of the health analysis the current one</param>
        /// <param name="treatmentKind">The treatment kind filter value.</param>
        /// <param name="therapeuticClassId">The therapeutic class filter value.</param>
        /// <param name="healthReasonFamily">The health reason family filter value.</param>
        /// <param name="healthReasonId">The health reason filter value.</param>
        /// <param name="dateFrom">The DateFrom filter value.</param>
        /// <param name="dateTo">The DateTo filter value.</param>
        private void ShowResultLogPigletHealthTreatmentForm(bool isCurrentPeriodSelected, TreatmentKind? treatmentKind, string therapeuticClassId, string healthReasonFamily, Guid? healthReasonId, DateTime? dateFrom, DateTime? dateTo)
        {
            // Follows the same rules as the breeder version, but builds a
            // FilterLogPigletHealthTreatment and opens the piglet treatment log form.
            FilterLogPigletHealthTreatment filter = new FilterLogPigletHealthTreatment();
            filter.ProductionUnitId = this.FilterModule.CurrentEntity.ProductionUnitId;
            dateFrom = dateFrom.HasValue ? dateFrom : this.FilterModule.CurrentEntity.DateFrom.Value;
            dateTo = dateTo.HasValue ? dateTo : this.FilterModule.CurrentEntity.DateTo.Value;
            if (isCurrentPeriodSelected)
            {                
                filter.DateFrom = dateFrom;
                filter.DateTo = dateTo;
            }
            else
            {
                filter.DateFrom = PODateHelper.GetDatePreviousMonths(dateFrom.Value, -12); ;
                filter.DateTo = PODateHelper.GetDatePreviousMonths(dateTo.Value, -12);
            }
            // The same kind rule as the breeder log: an explicit kind alone, or the visible kinds
            // only when not all three are visible.
            if (treatmentKind.HasValue)
            {
                filter.TreatmentKinds.Add(treatmentKind.Value);
            }
            else if (!FilterModule.CurrentEntity.IsVaccineVisible || !FilterModule.CurrentEntity.IsPreventiveVisible || !FilterModule.CurrentEntity.IsCurativeVisible)
            {
                if (FilterModule.CurrentEntity.IsVaccineVisible)
                {
                    filter.TreatmentKinds.Add(TreatmentKind.Vaccination);
                }
                if (FilterModule.CurrentEntity.IsPreventiveVisible)
                {
                    filter.TreatmentKinds.Add(TreatmentKind.Preventive);
                }
                if (FilterModule.CurrentEntity.IsCurativeVisible)
                {
                    filter.TreatmentKinds.Add(TreatmentKind.Curative);
                }
            }
            if (!therapeuticClassId.IsNullOrEmpty())
            {
                filter.TherapeuticClasseIds.Add(therapeuticClassId);
            }
            if (!string.IsNullOrEmpty(healthReasonFamily))
            {
                // As in the breeder log, the no-family marker turns into
                // OnlyWithoutHealthReasonFamily.
                if (healthReasonFamily == Constants.NullHealthReasonFamilyId)
                {
                    filter.OnlyWithoutHealthReasonFamily = true;
                }
                else
                {
                    filter.HealthReasonFamilyIds.Add(healthReasonFamily);
                }
            }
            if (healthReasonId.HasValue)
            {
                filter.HealthReasonIds.Add(healthReasonId.Value);
            }
            
            UIFormProxy<ResultLogPigletHealthTreatmentFormProxy>.Instance.Show(filter);
        }
        #endregion

        #region Report
        #region Properties
        /// <summary>
        /// Gets the report manager.
        /// </summary>
        public ReportManager ReportManager { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Determines whether this instance can execute any of the report actions.
        /// </summary>
        private bool OnReportCommandCanExecute()
        {
            // Reports are allowed only when the filter is not being modified and the monthly
            // treatment graph has at least one point. An analysis with no monthly data therefore
            // disables preview, printing and PDF export.
            return !FilterModule.CurrentItem.IsModifying 
                && CurrentItem != null && CurrentItem != null && CurrentItem.TreatmentAnalysesGraph.Any();
        }

        /// <summary>
        /// Refreshes the reporting contextual ribbon.
        /// </summary>
        private void RefreshReportingContextualRibbon()
        {
            // Called after every load; if no report manager has been set, nothing happens.
            if (this.ReportManager != null )
            {
                this.ReportManager.RefreshReportingContextualRibbon();
            }
        }

        /// <summary>
        /// This method should return a list of all the dynamic fields data which need to be computed.
        /// </summary>
        /// <param name="e">The EventArgs to fill with the fields data.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        protected void NeedUniqueFieldsData (NeedFieldsDataEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Get the current navigation context.
            POContext currentContext = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
            // The separator is read once and used to join the visible treatment kinds for
            // UF_DETAIL_LINE1.
            string listSeperator = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");
            // Each requested field is filled according to its name; fields with unknown names are
            // left untouched.
            foreach (FieldData fieldData in e.FieldsData)
            {
                string name = fieldData.Field.Name;
                switch (name)
                {
                    case "UF_APPNAME":
                        // The footer combines the application name with the running application's
                        // Millesime value.
                        fieldData.Value = ApplicationResources.Instance.GetString("Application.Main.ReportFooter", ApplicationResources.Instance.GetString("Application.Main.ApplicationName"), Lanlavik.Progiciel.Windows.Application.Current.Millesime);
                        break;

                    case "UF_FARMNAME":
                        // Check that a farm is selected.
                        if (currentContext.FarmId == null)
                        {
                            // Without a selected farm, the field is left unset.
                            break;
                        }

                        // Get the farm name.
                        BusinessResult<Farm> resultBusinessFarm = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(currentContext, (Guid)currentContext.FarmId);
                        CheckBusinessResult(resultBusinessFarm);
                        // If loading the farm fails, the farm's Guid in D format is used as the
                        // name.
                        string farmName = resultBusinessFarm.IsSuccess && resultBusinessFarm.Value != null ? resultBusinessFarm.Value.Name : ((Guid)currentContext.FarmId).ToString("D", CultureInfo.CurrentCulture);

                        // Get all the site numbers.
                        List<string> listSiteNumbers = new List<string>();
                        BusinessResult<ProductionUnit> resultBusinessProductionUnit = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(currentContext, FilterModule.CurrentEntity.ProductionUnitId);
                        CheckBusinessResult(resultBusinessProductionUnit);
                        // Only the analysis filter's production unit is listed. If it cannot be
                        // loaded, its id is used in place of the site number.
                        listSiteNumbers.Add(resultBusinessProductionUnit.IsSuccess && resultBusinessProductionUnit.Value != null ? resultBusinessProductionUnit.Value.SiteNumber : FilterModule.CurrentEntity.ProductionUnitId.ToString("D", CultureInfo.CurrentCulture));

                        // Set the value of the field.
                        fieldData.Value = ReportRule.GetFarmNameAndSiteNumbers(farmName, listSiteNumbers, ",");
                        break;
                    
                    case "UF_TITLE":
                        if (this.IsBreederHealthAnalysisSelected)
                        {
                            // The title follows the breeder/piglet flag and is upper-cased with
                            // the current culture.
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.ReportBreederHealthAnalysis").ToUpper(CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.ReportPigletHealthAnalysis").ToUpper(CultureInfo.CurrentCulture);
                        }
                        break;

                    case "UF_SHOWTITLE":
                        fieldData.Value = 1;
                        break;

                    case "UF_DETAIL_LINE1":
                        // Each visible kind's resource string is added with the separator in
                        // front, and Substring then cuts off the first separator. With separator S
                        // and Vaccination and Curative visible, the text grows to S, Vaccination,
                        // S, Curative and ends as Vaccination, S, Curative.
                        string treatmentKind = string.Empty;
                        if (FilterModule.CurrentEntity.IsVaccineVisible)
                        {
                            treatmentKind += listSeperator + EnumHelper.GetResourceString(TreatmentKind.Vaccination);
                        }
                        if (FilterModule.CurrentEntity.IsPreventiveVisible)
                        {
                            treatmentKind += listSeperator+ EnumHelper.GetResourceString(TreatmentKind.Preventive);
                        }
                        if (FilterModule.CurrentEntity.IsCurativeVisible)
                        {
                            treatmentKind += listSeperator + EnumHelper.GetResourceString(TreatmentKind.Curative);
                        }
                        fieldData.Value = ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.TreatmentKindsForReport", treatmentKind.Substring(listSeperator.Length));
                        break;

                    case "UF_LABEL_TreatmentsNumber":
                        // The column label follows the count flag, matching the values the graphs
                        // hold.
                        if (this.IsTreatmentNumberSelected)
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.ReportTreatmentNumber");
                        }
                        else
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.ReportBreederNumber");
                        }
                        break;

                    case "UF_LABEL_CurrentPeriodFromTo":
                        // Left unset when either date is missing.
                        if (FilterModule.CurrentEntity.DateFrom == null || FilterModule.CurrentEntity.DateTo == null)
                        {
                            break;
                        }
                        fieldData.Value = ApplicationResources.Instance.GetString(
                           "Core.Breeding.Logs.Common.ReportFilterPeriodFromTo",
                           FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture),
                           FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture));
                        break;

                    case "UF_LABEL_PreviousPeriodFromTo":
                        if (FilterModule.CurrentEntity.DateFrom == null || FilterModule.CurrentEntity.DateTo == null)
                        {
                            break;
                        }
                        // The previous-period label uses the same -12 month shift as the
                        // previous-period data and the log filters.
                        DateTime dateFrom = PODateHelper.GetDatePreviousMonths(FilterModule.CurrentEntity.DateFrom.Value, -12);
                        DateTime dateTo = PODateHelper.GetDatePreviousMonths(FilterModule.CurrentEntity.DateTo.Value, -12);
                        fieldData.Value = ApplicationResources.Instance.GetString(
                           "Core.Breeding.Logs.Common.ReportFilterPeriodFromTo",
                           dateFrom.ToString("d", CultureInfo.CurrentCulture),
                           dateTo.ToString("d", CultureInfo.CurrentCulture));
                        break;

                    case "UF_CHART1":
                    case "UF_CHART2":
                    case "UF_CHART3":
                    case "UF_CHART4":
                    case "UF_CHART5":
                        // Fields that are not ImageFieldData are left as they are.
                        ImageFieldData image = fieldData as ImageFieldData;
                        if (image is ImageFieldData)
                        {
                            (image as ImageFieldData).Source = ImageFieldDataSource.Control; // We will use the dynamic NeedTileDataFieldHandler
                        }
                        break;

                    case "UF_SUBTITLE1":
                        // The section subtitles are fixed resource texts, upper-cased with the
                        // current culture.
                        fieldData.Value = ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.TreatmentKinds").ToUpper(CultureInfo.CurrentCulture);
                        break;
                    case "UF_SUBTITLE2":
                        fieldData.Value = ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.ProductsUsed").ToUpper(CultureInfo.CurrentCulture);
                        break;
                    case "UF_SUBTITLE3":
                        fieldData.Value = ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.AnalysisOfDiseases").ToUpper(CultureInfo.CurrentCulture);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Called when a tile image field data needs to be filled.
        /// </summary>
        /// <param name="e">The event data.</param>
        /// <returns> The handled Chart control.</returns>
        protected Chart GetChartDataField(NeedTileDataFieldEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            GraphTreatmentKindsControl graphTreatmentKindsControl;
            GraphTherapeuticClassesControl graphTherapeuticClassesControl;
            GraphHealthReasonFamiliesControl graphHealthReasonFamiliesControl;
            GraphHealthReasonsControl graphHealthReasonsControl;
            GraphTreatmentAnalysisControl graphTreatmentAnalysisControl;

            // Each chart field gets a new graph control whose DataContext is the current analysis,
            // and the Visifire Chart inside it is returned. Because the controls are created on
            // every call, they show the graph lists as they are at that moment; an unknown field
            // name returns null.
            Chart result = null;
            switch (e.ImageField.Name)
            {
                case "UF_CHART1":
                    graphTreatmentKindsControl = new GraphTreatmentKindsControl();
                    graphTreatmentKindsControl.DataContext = this.CurrentItem;
                    result = graphTreatmentKindsControl.xGraphTreatmentKinds;
                    break;

                case "UF_CHART2":
                    graphTherapeuticClassesControl = new GraphTherapeuticClassesControl();
                    graphTherapeuticClassesControl.DataContext = this.CurrentItem;
                    result = graphTherapeuticClassesControl.xGraphTherapeuticClasses;
                    break;

                case "UF_CHART3":
                    graphHealthReasonFamiliesControl = new GraphHealthReasonFamiliesControl();
                    graphHealthReasonFamiliesControl.DataContext = this.CurrentItem;
                    result = graphHealthReasonFamiliesControl.xGraphHealthReasonFamilies;
                    break;

                case "UF_CHART4":
                    graphHealthReasonsControl = new GraphHealthReasonsControl();
                    graphHealthReasonsControl.DataContext = this.CurrentItem;
                    result = graphHealthReasonsControl.xGraphHealthReasons;
                    break;

                case "UF_CHART5":
                    graphTreatmentAnalysisControl = new GraphTreatmentAnalysisControl();
                    graphTreatmentAnalysisControl.DataContext = this.CurrentItem;
                    result = graphTreatmentAnalysisControl.xGraphTreatmentAnalysis;
                    break;

                default:
                    break;
            }

            return result;
        }

        #endregion
        #endregion
    }
}
