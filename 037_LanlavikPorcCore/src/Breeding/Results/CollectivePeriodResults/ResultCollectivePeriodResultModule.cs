/*
 * Builds the collective period results screen for a group of production units. It reads the
 * filter, which is either a chosen reporting period or a free date range. It pages semi-elaborated
 * criteria from the service for that span and for the equally long span just before it, then turns
 * them into per-unit results, a total average and three charts (two distributions and one change
 * graph). Static handlers, attached once for the type, route filter and criterion events to the
 * owning module instance. The criterion handlers act only after OnInitialized has set
 * _handlesResultEvents. LoadData fills PeriodResultSemiElaboratedCriterions and
 * DefaultCriterionIds, and the selection and criterion handlers later recompute the charts from
 * them without calling the service again.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    using System;
    using Lanlavik.Porc.Common.Input;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;

    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Data.FormatState;
    using Lanlavik.Diagnostics;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Common.Reports;
    using Lanlavik.Porc.Core.Common.Results;
    using Lanlavik.Porc.Core.Common.Specifications;
    using Lanlavik.Porc.Core.Common.Views;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Reflection;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Host;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Lookups;
    using Visifire.Charts;

    /// <summary> Module de transaction pour l'élément de module PeriodResult. </summary>
    /// <remarks>
    /// Module de transaction (Transaction Module) : Il doit être en charge de la gestion de l'ensemble de données
    /// associé à la transaction dans laquelle il est impliqué. Il propose un ensemble de fonctionnalités pour
    /// manipuler la transaction, telles que le chargement, la validation, etc...
    /// </remarks>
    public class ResultCollectivePeriodResultModule : POItemModule<UICollectivePeriodResult, ResultCollectivePeriodResult.UICollectivePeriodResultView>
    {
        #region Fields

        /// <summary>Propriété parrainée pour la propriété IsGrid.</summary>
        public static readonly ViewValueProperty<ResultCollectivePeriodResultModule, bool> IsGridProperty = new ViewValueProperty<ResultCollectivePeriodResultModule, bool>("IsGrid");

        /// <summary>Propriété parrainée pour la propriété SaveToExcel.</summary>
        public static readonly ViewCommandProperty<ResultCollectivePeriodResultModule> SaveToExcelCommandProperty = new ViewCommandProperty<ResultCollectivePeriodResultModule>("SaveToExcelCommand", SaveToExcelCommandProperty_Execute, SaveToExcelCommandProperty_CanExecute);

        /// <summary>Propriété parrainée pour la propriété SumErrorMessage.</summary>
        public static readonly ViewValueProperty<ResultCollectivePeriodResultModule, string> SumErrorMessageProperty = new ViewValueProperty<ResultCollectivePeriodResultModule, string>("SumErrorMessage");

        /// <summary>Propriété parrainée pour la propriété UpdateDates.</summary>
        public static readonly ViewValueProperty<ResultCollectivePeriodResultModule, bool> UpdateDatesProperty = new ViewValueProperty<ResultCollectivePeriodResultModule, bool>("UpdateDates");

        /// <summary>Propriété parrainée pour la propriété LimitMin.</summary>
        public static readonly ViewValueProperty<ResultCollectivePeriodResultModule, int?> LimitMinProperty = new ViewValueProperty<ResultCollectivePeriodResultModule, int?>("LimitMin");

        /// <summary>Propriété parrainée pour la propriété LimitMax.</summary>
        public static readonly ViewValueProperty<ResultCollectivePeriodResultModule, int?> LimitMaxProperty = new ViewValueProperty<ResultCollectivePeriodResultModule, int?>("LimitMax");

        /// <summary>Propriété parrainée pour la propriété ProductionUnitCommand.</summary>
        public static readonly ViewCommandProperty<ResultCollectivePeriodResultModule> ProductionUnitCommandProperty = new ViewCommandProperty<ResultCollectivePeriodResultModule>("ProductionUnitCommand", ProductionUnitCommandProperty_Execute, ProductionUnitCommandProperty_CanExecute);

        /// <summary>Indique si les valeurs par défaut ont déjà été chargées.</summary>
        private bool _LoadDefaultValue;

        /// <summary>Gestionnaire des vues.</summary>
        private IViewManager _viewManager;

        /// <summary>Indique si les gestionnaires des critères des graphiques et des résultats agissent (après l'initialisation du filtre).</summary>
        private bool _handlesResultEvents;
        #endregion

        #region Constructors

        /// <summary>Attache une seule fois pour le type les gestionnaires des événements statiques ; chacun s'exécute sur le module de la vue concernée.</summary>
        static ResultCollectivePeriodResultModule()
        {
            // Init Period/Date
            ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView.KindProperty.Changed += OnKindProperty_Changed;

            // Init Select Period
            ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView.IsSelectPeriodProperty.Changed += OnIsSelectPeriodProperty_Changed;
            // Period mode and date mode are toggled by separate properties, so each has its own
            // handler that restores that mode's default values when it is switched on.
            ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView.IsSelectDateProperty.Changed += OnIsSelectDateProperty_Changed;

            // Initialisation des listes de choix.
            LookupCollectivePeriodResultSelectModule.LookupEvents[ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView.SelectPeriodIdProperty].Initialize += OnLookupCollectivePeriodResultSelectModule_Initialize;

            // The three chart criterion lists share one static initializer, so every one of them
            // is narrowed the same way, by the current specification only.
            LookupCollectivePeriodResultCriterionModule.LookupEvents[ResultCollectivePeriodResult.UICollectivePeriodResultView.ChangeGraph1CriterionIdProperty].Initialize += LookupCollectivePeriodResultCriterionModule_Initialize;
            LookupCollectivePeriodResultCriterionModule.LookupEvents[ResultCollectivePeriodResult.UICollectivePeriodResultView.DistributionGraph1CriterionIdProperty].Initialize += LookupCollectivePeriodResultCriterionModule_Initialize;
            LookupCollectivePeriodResultCriterionModule.LookupEvents[ResultCollectivePeriodResult.UICollectivePeriodResultView.DistributionGraph2CriterionIdProperty].Initialize += LookupCollectivePeriodResultCriterionModule_Initialize;

            // Critères des graphiques et résultats : actifs seulement après OnInitialized.
            ResultCollectivePeriodResult.UICollectivePeriodResultView.DistributionGraph1CriterionIdProperty.Changed += OnDistributionGraph1CriterionIdProperty_Changed;
            ResultCollectivePeriodResult.UICollectivePeriodResultView.DistributionGraph2CriterionIdProperty.Changed += OnDistributionGraph2CriterionIdProperty_Changed;
            ResultCollectivePeriodResult.UICollectivePeriodResultView.ChangeGraph1CriterionIdProperty.Changed += OnChangeGraph1CriterionIdProperty_Changed;
            // Initialized is raised for each result criterion view instance, and the handler
            // stamps that instance with the period of the current filter.
            ResultCollectivePeriodResult.PeriodResultCriterionView.PeriodResultCriterionViewInstance.Initialized += OnPeriodResultCriterionViewInstance_Initialized;
        }

        /// <summary>Crée un module pour le formulaire ResultCollectivePeriodResult.</summary>
        public ResultCollectivePeriodResultModule()
            : base()
        {
            // Recharger la liste automatiquement.
            Manager.RefreshExecuted += (sender, e) =>
            {
                // A refresh first reloads with the filter entity as it stands and then runs the
                // filter command, so the grid is rebuilt even when the filter has not changed.
                LoadData();

                // Appliquer les filtres.
                FilterModule.ApplyFiltersCommand.Execute(null);
            };
        }

        /// <summary>
        /// The filter view is owned by the filter module, and this module is that filter module's
        /// owner. A view whose module is not a FilterCollectivePeriodResultModule, or whose owner
        /// is another module type, yields null, and the event is dropped.
        /// </summary>
        private static void OnKindProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIFilterCollectivePeriodResult, ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView, CollectivePeriodResultKind?> e)
        {
            // La vue du filtre appartient au module du filtre ; son propriétaire (donné à FilterModule.Initialize) est ce module.
            var filterModule = e.EntityView.Module as FilterCollectivePeriodResultModule;
            // The owner cast resolves the instance that shares this filter; without it, the static
            // handler would have no module whose state it could change.
            var module = filterModule == null ? null : filterModule.ModuleOwner as ResultCollectivePeriodResultModule;
            if (module != null)
            {
                module.KindProperty_Changed(sender, e);
            }
        }

        /// <summary>
        /// Same routing as for the kind: the period-mode flag of the filter view is forwarded to
        /// the owning module's instance handler.
        /// </summary>
        private static void OnIsSelectPeriodProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIFilterCollectivePeriodResult, ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView, bool?> e)
        {
            // La vue du filtre appartient au module du filtre ; son propriétaire (donné à FilterModule.Initialize) est ce module.
            var filterModule = e.EntityView.Module as FilterCollectivePeriodResultModule;
            var module = filterModule == null ? null : filterModule.ModuleOwner as ResultCollectivePeriodResultModule;
            if (module != null)
            {
                module.IsSelectPeriodProperty_Changed(sender, e);
            }
        }

        /// <summary>
        /// Same routing for the date-mode flag, forwarded only when the owner chain resolves to
        /// this module type.
        /// </summary>
        private static void OnIsSelectDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIFilterCollectivePeriodResult, ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView, bool?> e)
        {
            // La vue du filtre appartient au module du filtre ; son propriétaire (donné à FilterModule.Initialize) est ce module.
            var filterModule = e.EntityView.Module as FilterCollectivePeriodResultModule;
            var module = filterModule == null ? null : filterModule.ModuleOwner as ResultCollectivePeriodResultModule;
            if (module != null)
            {
                module.IsSelectDateProperty_Changed(sender, e);
            }
        }

        /// <summary>
        /// The lookup is raised with the filter view as sender, so the owner is reached through
        /// view, filter module and owner, and a null at any step drops the call.
        /// </summary>
        private static void OnLookupCollectivePeriodResultSelectModule_Initialize(object sender, InitializeLookupModuleEventArgs<CollectivePeriodResultSelectParams> e)
        {
            // La liste de choix est levée avec pour émetteur la vue du filtre à laquelle elle est liée.
            var view = sender as ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView;
            var filterModule = view == null ? null : view.Module as FilterCollectivePeriodResultModule;
            var module = filterModule == null ? null : filterModule.ModuleOwner as ResultCollectivePeriodResultModule;
            if (module != null)
            {
                module.LookupCollectivePeriodResultSelectModule_Initialize(sender, e);
            }
        }

        /// <summary>
        /// The result-side handlers are gated by _handlesResultEvents, which becomes true only at
        /// the end of OnInitialized. Criterion ids set while the filter and views are being
        /// initialised therefore do not trigger chart recomputation against data that is not loaded
        /// yet.
        /// </summary>
        private static void OnDistributionGraph1CriterionIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UICollectivePeriodResult, ResultCollectivePeriodResult.UICollectivePeriodResultView, Lanlavik.Porc.Core.Common.Results.Result> e)
        {
            // The result view belongs directly to this module, so no owner hop is needed here,
            // unlike the filter handlers.
            var module = e.EntityView.Module as ResultCollectivePeriodResultModule;
            if (module != null && module._handlesResultEvents)
            {
                module.DistributionGraph1CriterionIdProperty_Changed(sender, e);
            }
        }

        private static void OnDistributionGraph2CriterionIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UICollectivePeriodResult, ResultCollectivePeriodResult.UICollectivePeriodResultView, Lanlavik.Porc.Core.Common.Results.Result> e)
        {
            // Same gate as for the first distribution graph: the instance handler runs only once
            // initialisation has finished.
            var module = e.EntityView.Module as ResultCollectivePeriodResultModule;
            if (module != null && module._handlesResultEvents)
            {
                module.DistributionGraph2CriterionIdProperty_Changed(sender, e);
            }
        }

        private static void OnChangeGraph1CriterionIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UICollectivePeriodResult, ResultCollectivePeriodResult.UICollectivePeriodResultView, Lanlavik.Porc.Core.Common.Results.Result> e)
        {
            // Same gate for the change graph criterion.
            var module = e.EntityView.Module as ResultCollectivePeriodResultModule;
            if (module != null && module._handlesResultEvents)
            {
                module.ChangeGraph1CriterionIdProperty_Changed(sender, e);
            }
        }

        private static void OnPeriodResultCriterionViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<PeriodResultCriterion, ResultCollectivePeriodResult.PeriodResultCriterionView> e)
        {
            // Gated like the criterion handlers, so result criterion views built during
            // initialisation keep their default period.
            var module = e.EntityView.Module as ResultCollectivePeriodResultModule;
            if (module != null && module._handlesResultEvents)
            {
                module.PeriodResultCriterionViewInstance_Initialized(sender, e);
            }
        }
        #endregion

        #region Properties

        /// <summary>Indique si l'affichage courant est la grille.</summary>
        /// <value>True si l'affichage courant est la grille.</value>
        public bool IsGrid
        {
            // IsGrid feeds SaveToExcelCommand through its DependOn attribute, so changing the
            // display mode re-evaluates whether the Excel export is available.
            get { return this.GetValue(IsGridProperty); }
            set { this.SetValue(IsGridProperty, value); }
        }

        /// <summary>Initialisation 'ObjetLookup' des colonnes du grid.</summary>
        /// <param name="sender">L'objet qui appelle la méthode.</param>
        /// <param name="e">Représente les arguments d'Evénement du module pour le multi-formulaire.</param>
        private static void LookupCollectivePeriodResultCriterionModule_Initialize(object sender, InitializeLookupModuleEventArgs<CollectivePeriodResultResultCriterionParams> e)
        {
            // Only the IFIP specification narrows the criterion lists: its own id is passed. Any
            // other specification passes null, which leaves the list unfiltered by specification.
            e.Params.SpecificationId = UserContext.Current.Specification.Id == Specification.IFIP ? UserContext.Current.Specification.Id : (int?)null;
        }

        /// <summary>Initialisation 'ObjetLookup' de la selection de la periode.</summary>
        /// <param name="sender">L'objet qui appelle la méthode.</param>
        /// <param name="e">Représente les arguments d'Evénement du module pour le multi-formulaire.</param>
        private void LookupCollectivePeriodResultSelectModule_Initialize(object sender, InitializeLookupModuleEventArgs<CollectivePeriodResultSelectParams> e)
        {
            // The period list can only be built when both observation bounds are known. When the
            // farm group load failed or no farm group is selected, the lookup keeps its default
            // parameters.
            if (ObservationDateMin.HasValue && ObservationDateMax.HasValue)
            {
                // Kind must have a value here. The periods are computed from the current kind, the
                // observation bounds and the country of the installed licence, the same inputs
                // InitSelectPeriod uses.
                e.Params.Periods = CollectivePeriodResultRule.LoadCollectivePeriodSelect(this.FilterModule.CurrentItem.Kind.Value, ObservationDateMin.Value, ObservationDateMax.Value, ClientContext.Current.InstalledLicence.Country);
            }
        }

        /// <summary>Obtient la valeur "SaveToExcel" de la ViewValueProperty.</summary>
        /// <values>la valeur "SaveToExcel".</values>
        [DependOn("IsGrid")]
        public ViewCommand SaveToExcelCommand
        {
            // DependOn on IsGrid makes the command re-query its CanExecute whenever the display
            // switches between grid and charts.
            get { return this.GetValue(SaveToExcelCommandProperty); }
        }

        /// <summary>Définie un indicateur de savoir si le paramètre de la commande peut être exécuté.</summary>
        /// <param name="sender">La source d'où provient l'évènement.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        private static void SaveToExcelCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ResultCollectivePeriodResultModule> e)
        {
            // The static callback delegates to the virtual instance method so a derived module can
            // change the rule.
            e.CanExecute = e.EntityView.OnSaveToExcelCanExecute();
        }

        /// <summary>Exécute la commande du paramètre du menu 'SaveToExcelCommandProperty'.</summary>
        /// <param name="sender">La source d'où provient l'évènement.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        private static void SaveToExcelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultCollectivePeriodResultModule> e)
        {
            // The export itself is performed by the form proxy singleton, which holds the grid
            // being exported.
            UIFormProxy<ResultCollectivePeriodResultFormProxy>.Instance.SaveToExcelExecute();
        }

        /// <summary>Détermine si la zone de la grille est exportable dans Excel.</summary>
        /// <returns>True si la zone de Grille est exportable dans Excel, False sinon.</returns>
        public virtual bool OnSaveToExcelCanExecute()
        {
            if (this.CurrentItem != null)
            {
                // Export needs the grid display and at least one result row. A null or empty
                // Results list gives false, as does a missing current item below.
                return this.IsGrid && !this.CurrentItem.UpdatingEntity.Results.IsNullOrEmpty();
            }

            return false;
        }

        /// <summary>On veut que la période soit par défaut pendant lorsque celle-ci a été initialisée.</summary>
        /// <param name="sender">L'objet qui appelle la méthode.</param>
        /// <param name="e">Représente les arguments d'Evénement du module pour le multi-formulaire.</param>
        private void KindProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIFilterCollectivePeriodResult, ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView, CollectivePeriodResultKind?> e)
        {
            // A new period kind changes the list of selectable periods, so the selected period is
            // recomputed from the filter entity being edited.
            this.InitSelectPeriod(FilterModule.CurrentItem.UpdatingEntity);
        }

        /// <summary>Réinitialise le type de période lorsque la sélection par période est choisie.</summary>
        /// <param name="sender">L'objet qui appelle la méthode.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        private void IsSelectPeriodProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIFilterCollectivePeriodResult, ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView, bool?> e)
        {
            // Only switching the flag on acts: false or null leaves the filter as it is. The kind
            // is reset to the default before the period is re-chosen, so the selection starts from
            // the default kind's periods.
            if (e.CurrentValue.GetValueOrDefault())
            {
                FilterModule.CurrentItem.Kind = this.DefaultFilterEntity.Kind;
                this.InitSelectPeriod(FilterModule.CurrentItem.UpdatingEntity);
            }
        }

        /// <summary>Réinitialise les dates lorsque la sélection par date est choisie.</summary>
        /// <param name="sender">L'objet qui appelle la méthode.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        private void IsSelectDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIFilterCollectivePeriodResult, ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView, bool?> e)
        {
            // Switching to date mode restores the default date range, which may have come from the
            // user's saved defaults in GetFilterFromView.
            if (e.CurrentValue.GetValueOrDefault())
            {
                FilterModule.CurrentItem.DateFrom = this.DefaultFilterEntity.DateFrom;
                FilterModule.CurrentItem.DateTo = this.DefaultFilterEntity.DateTo;
            }
        }

        /// <summary>Gestionnaire d'événement pour la modification des filtres.</summary>
        /// <param name="sender">L'objet qui appelle la méthode.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        private void FilterModule_ModifyingFilters(object sender, EventArgs e)
        {
            // While the filter is being modified, OnReportCommandCanExecute returns false, so the
            // ribbon is refreshed to disable print and export commands as soon as editing starts.
            this.RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// Message d'alerte en cas de non respect des sommes.
        /// </summary>
        /// <value>Le message lié à la somme non respecté.</value>
        public string SumErrorMessage
        {
            // Set by LoadData when the total average cannot be computed, and cleared to null when
            // it can.
            get { return this.GetValue(SumErrorMessageProperty); }
            set { this.SetValue(SumErrorMessageProperty, value); }
        }

        /// <summary>
        /// Indique si les propriétés doivent mettre à jour les libellés des dates.
        /// </summary>
        public bool UpdateDates
        {
            // The value itself carries no meaning. LoadData flips it after each load so that every
            // property with DependOn("UpdateDates") raises a change and the period labels are
            // re-read.
            get { return this.GetValue(UpdateDatesProperty); }
            set { this.SetValue(UpdateDatesProperty, value); }
        }

        /// <summary>Obtient la valeur "Results Comment" de la ViewValueProperty.</summary>
        public static string ResultsComment
        {
            // A non-zero BreedingCalculation selects the export comment and zero selects the IFIP
            // comment, the same choice made for UF_DETAIL_LINE2 in the report.
            get { return UserContext.Current.Specification.BreedingCalculation != 0 ? ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.ResultsCommentExport") : ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.ResultsCommentIFIP"); }
        }

        /// <summary>Protection sur les libellés N-1.</summary>
        [DependOn("UpdateDates")]
        public string PreviousYearLabel
        {
            get
            {
                // Stays empty when there is no filter item or when neither mode yields both dates,
                // so the label disappears rather than showing a partial range.
                string previousYearLabel = string.Empty;

                if (FilterModule.CurrentItem != null)
                {
                    DateTime? previousStartDate = null;
                    DateTime? previousEndDate = null;

                    bool isSelectPeriod = FilterModule.CurrentItem.IsSelectPeriod.GetValueOrDefault();

                    // Period mode is used only when the period list is loaded; otherwise the code
                    // falls back to the free dates, which may be empty in period mode and then
                    // give no label.
                    if (isSelectPeriod && !this.FilterModule.Periods.IsNullOrEmpty())
                    {
                        // The previous start comes from the period list for the selected id. The
                        // previous end is the day before the current period starts, so
                        // PeriodDateFrom must be set in period mode.
                        previousStartDate = CollectivePeriodResultRule.GetPreviousStartDate(this.FilterModule.Periods, this.FilterModule.CurrentItem.SelectPeriodId);
                        previousEndDate = FilterModule.CurrentItem.PeriodDateFrom.Value.AddDays(-1);
                    }
                    else if (FilterModule.CurrentItem.DateFrom.HasValue)
                    {
                        // The previous range has the same length and ends the day before. For a
                        // range from day 11 to day 20, Days is 9, plus 1 gives 10, so the previous
                        // range runs from day 1 to day 10. DateTo must be set whenever DateFrom
                        // is.
                        previousStartDate = FilterModule.CurrentItem.DateFrom.Value.AddDays(-(FilterModule.CurrentItem.DateTo.Value.Subtract(FilterModule.CurrentItem.DateFrom.Value).Days + 1));
                        previousEndDate = FilterModule.CurrentItem.DateFrom.Value.AddDays(-1);
                    }

                    if (previousStartDate.HasValue && previousEndDate.HasValue)
                    {
                        // Both dates go to the same resource pattern used for the current label,
                        // so the N and N-1 captions read alike.
                        previousYearLabel = ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.PeriodLabel", previousStartDate, previousEndDate);
                    }
                }

                return previousYearLabel;
            }
        }

        /// <summary>Protection sur les libellés N.</summary>
        [DependOn("UpdateDates")]
        public string CurrentYearLabel
        {
            get
            {
                string currentYearLabel = string.Empty;

                if (FilterModule.CurrentItem != null)
                {
                    // In period mode the selected period's bounds are used as they are. In date
                    // mode a label appears only when both dates are filled.
                    if (FilterModule.CurrentItem.IsSelectPeriod.GetValueOrDefault())
                    {
                        currentYearLabel = ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.PeriodLabel", FilterModule.CurrentItem.PeriodDateFrom, FilterModule.CurrentItem.PeriodDateTo);
                    }
                    else if (FilterModule.CurrentItem.DateFrom.HasValue)
                    {
                        if (FilterModule.CurrentItem.DateTo.HasValue)
                        {
                            currentYearLabel = ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.PeriodLabel", FilterModule.CurrentItem.DateFrom, FilterModule.CurrentItem.DateTo);
                        }
                    }
                }

                return currentYearLabel;
            }
        }

        /// <summary>
        /// Indique la valeur de point minimal sur l'axe des ordonnées.
        /// </summary>
        /// <value>La valeur de point minimal sur l'axe des ordonnées.</value>
        public int? LimitMin
        {
            // Written by CalculeChangeGraph for the change graph's value axis and reset to null
            // when it is not below LimitMax.
            get { return this.GetValue(LimitMinProperty); }
            set { this.SetValue(LimitMinProperty, value); }
        }

        /// <summary>
        /// Indique la valeur de point maximal sur l'axe des ordonnées.
        /// </summary>
        /// <value>La valeur de point maximal sur l'axe des ordonnées.</value>
        public int? LimitMax
        {
            get { return this.GetValue(LimitMaxProperty); }
            set { this.SetValue(LimitMaxProperty, value); }
        }

        /// <summary>Obtient la valeur "FRCriterionRightType" de la ViewValueProperty.</summary>
        /// <values>la valeur "FRCriterionRightType".</values>
        public static RightType FRCriterionRightType
        {
            // Any non-zero BreedingCalculation makes the criterion writable; zero leaves it
            // read-only.
            get { return UserContext.Current.Specification.BreedingCalculation != 0 ? RightType.Write : RightType.Read; }
        }

        /// <summary>Obtient la valeur "ExportCriterionRightType" de la ViewValueProperty.</summary>
        /// <values>la valeur "ExportCriterionRightType".</values>
        public static RightType ExportCriterionRightType
        {
            // Unlike FRCriterionRightType, this compares against the IFIP calculation kind: every
            // other kind is writable and IFIP is read-only.
            get { return UserContext.Current.Specification.BreedingCalculation != BreedingCalculationKind.IFIP ? RightType.Write : RightType.Read; }
        }

        /// <summary>Obtient la valeur "FarmGroupNameRightType" de la ViewValueProperty.</summary>
        /// <values>la valeur "FarmGroupNameRightType".</values>
        public RightType FarmGroupNameRightType
        {
            // The farm group name column is hidden when the navigation context has no farm group
            // id.
            get { return !this.CurrentNavigationContext.POContext.FarmGroupId.IsNullOrEmpty() ? RightType.Write : RightType.Hide; }
        }

        /// <summary>Obtient la valeur "FilterModule" de la ViewValueProperty.</summary>
        /// <values>La valeur "FilterModule".</values>
        public FilterCollectivePeriodResultModule FilterModule
        {
            get
            {
                // Resolved through InstanceFor on each access, so every member of this module
                // reads the same filter module instance.
                return this.InstanceFor<FilterCollectivePeriodResultModule>(FilterCollectivePeriodResultModule.Description);
            }
        }
        #endregion

        #region Methods
        #region Initialize

        /// <summary>Gestionnaire des vues du module.</summary>
        public override IViewManager ViewManager
        {
            get
            {
                // Created lazily on first access and then reused, with saving, shared views and
                // per-user views enabled.
                if (this._viewManager == null)
                {
                    this._viewManager = new ListViewManager(this) { AllowSave = true, ManageCommonView = true, ManageUserView = true };
                }

                return this._viewManager;
            }
        }

        /// <summary>Exécution après l'initialisation du module.</summary>
        public override void OnInitialized()
        {
            // The base initialisation runs first so that the navigation context, the current item
            // and InstanceFor are available to the steps below.
            base.OnInitialized();

            // Critères par défaut des graphiques.
            this.DefaultCriterionIds = new List<Result>() { 62.GetValueOfEnum<Result>(), 39.GetValueOfEnum<Result>(), 62.GetValueOfEnum<Result>() };

            // Chargement des dates d'observation.
            if (CurrentNavigationContext.FarmGroupId.HasValue)
            {
                // The service returns one observation interval per production unit, keyed by the
                // unit id. The keys later become the default list of units in the filter.
                var observationDatesResult = ServiceProviderHelper<ICollectivePeriodResultService>.Instance.LoadObservationDates(CurrentNavigationContext.FarmGroupId, CurrentNavigationContext.POContext.UserId, CurrentNavigationContext.POContext.ProfileId);
                // Both bounds default to today, which is what remains when the call fails or
                // returns no intervals.
                ObservationDateMin = DateTime.Today;
                ObservationDateMax = DateTime.Today;
                if (this.CheckBusinessResult(observationDatesResult) && !observationDatesResult.Value.IsNullOrEmpty())
                {
                    // Seeding with the extreme values lets the first interval replace both bounds.
                    // With intervals A to B and C to D, the minimum becomes the earlier of A and C
                    // and the maximum the later of B and D, compared on the date part only.
                    ObservationDateMin = DateTime.MaxValue;
                    ObservationDateMax = DateTime.MinValue;
                    foreach (DateTimeInterval interval in observationDatesResult.Value.Values)
                    {
                        ObservationDateMin = DateHelper.IsGreaterThan(ObservationDateMin, interval.StartDate, DateComparisonType.Date) ? interval.StartDate : ObservationDateMin;
                        ObservationDateMax = DateHelper.IsLessThan(ObservationDateMax, interval.EndDate, DateComparisonType.Date) ? interval.EndDate : ObservationDateMax;
                    }

                    // The dictionary is kept only on success; after a failure it is left as it
                    // was, and the code below uses IsNullOrEmpty so a null value is handled.
                    this.ObservationDates = observationDatesResult.Value;
                }
            }
            else
            {
                // Without a farm group no unit is preselected and the observation bounds are not
                // assigned here. Date mode becomes the default, so InitSelectPeriod does not read
                // those bounds.
                this.ObservationDates = new Dictionary<Guid, DateTimeInterval>();
            }

            // Initialisation de l'entité contenant les valeurs par défaut des Périodes.
            this.DefaultFilterEntity = new UIFilterCollectivePeriodResult()
            {
                IsSelectPeriod = CurrentNavigationContext.FarmGroupId.HasValue,
                IsSelectDate = !CurrentNavigationContext.FarmGroupId.HasValue,
                Kind = CollectivePeriodResultKind.UpTo365DaysOld,
                ProductionUnitIds = ObservationDates.IsNullOrEmpty() ? new List<Guid>() : this.ObservationDates.Keys.ToList(),
            };

            // Init filtre SowFilter
            FilterModule.SetDefaultFilter(this.DefaultFilterEntity);

            #region Gestion du ViewManager
            // When a view is saved, SendFilterToView supplies the values stored with it. When a
            // view is applied, GetFilterFromView reads them back; it also loads the user's filter
            // defaults once.
            this.ViewManager.GetViewValues = this.SendFilterToView;
            this.ViewManager.SetViewValues = this.GetFilterFromView;
            // Each time another view becomes current, its printer orientation is passed on to the
            // report manager.
            this.ViewManager.ChangedView += (s, v) =>
            {
                if (v != null)
                {
                    this.ReportManager.SetPrinterOrientation(v.PrinterOrientation);
                }
            };

            // Surcharge de la fonction quand la vue est choisi.
            this.ViewManager.BeforeApplyFormatState = formatState =>
            {
                // Whatever display mode a saved view recorded, applying it switches the form to
                // the grid. Other format states in the view are returned unchanged.
                UIFormFormatState uiFormatState = formatState.FormatStates.FirstOrDefault(item => item.GetType() == typeof(UIFormFormatState)) as UIFormFormatState;
                if (uiFormatState != null)
                {
                    uiFormatState.CurrentDisplayDataMode = PODisplayDataModesAvailables.Grid.Id;
                }

                return formatState;
            };
            #endregion

            // The report manager must exist before its hooks are set below and before any handler
            // calls RefreshReportingContextualRibbon with it.
            this.ReportManager = this.InstanceFor<ReportManager>(ReportManager.Description);

            // Report fields are filled by NeedUniqueFieldsData. Chart image fields are produced by
            // GetChartDataField once NeedUniqueFieldsData has marked them as tile data.
            this.ReportManager.NeedUniqueFieldsData = this.NeedUniqueFieldsData;
            this.ReportManager.GetChartDataField = this.GetChartDataField;

            // All four print and export commands share one predicate, so they are enabled or
            // disabled together.
            this.ReportManager.PrintPreviewCommandCanExecute = this.OnReportCommandCanExecute;
            this.ReportManager.PrintWithSettingsCommandCanExecute = this.OnReportCommandCanExecute;
            this.ReportManager.QuickPrintCommandCanExecute = this.OnReportCommandCanExecute;
            this.ReportManager.ExportToPdfCommandCanExecute = this.OnReportCommandCanExecute;

            // Initialise le filtre.
            FilterModule.Initialize(this, ObservationDateMin, this.ObservationDateMax);

            // Handlers are attached (or let act) after FilterModule.Initialize, so events raised
            // during initialisation do not reach them.
            FilterModule.ApplyFilters += this.FilterModule_ApplyFilters;
            FilterModule.ClearFilters += this.FilterModule_ClearFilters;
            FilterModule.ModifyingFilters += new EventHandler<EventArgs>(this.FilterModule_ModifyingFilters);
            // Set last, after the filter handlers are attached, so criterion and view
            // initialisation events raised earlier do not start recomputation.
            this._handlesResultEvents = true;
        }

        /// <summary>Renseigne la période d'un résultat à son initialisation.</summary>
        /// <param name="sender">L'objet qui appelle la méthode.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        private void PeriodResultCriterionViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<PeriodResultCriterion, ResultCollectivePeriodResult.PeriodResultCriterionView> e)
        {
            // Date mode takes the filter's free dates; otherwise the selected period's bounds are
            // used. A missing date becomes default(DateTime) rather than null.
            if (FilterModule.CurrentItem.IsSelectDate.GetValueOrDefault())
            {
                e.EntityView.Period = new DateTimeInterval() { StartDate = FilterModule.CurrentItem.DateFrom.GetValueOrDefault(), EndDate = FilterModule.CurrentItem.DateTo.GetValueOrDefault() };
            }
            else
            {
                e.EntityView.Period = new DateTimeInterval() { StartDate = FilterModule.CurrentItem.PeriodDateFrom.GetValueOrDefault(), EndDate = FilterModule.CurrentItem.PeriodDateTo.GetValueOrDefault() };
            }
        }

        /// <summary>Initialise la période sélectionnée du filtre.</summary>
        /// <param name="filter">Le filtre courant.</param>
        public void InitSelectPeriod(UIFilterCollectivePeriodResult filter)
        {
            CollectivePeriodResultSelect selectedPeriod = null;
            // Acts only for a period-mode filter with an installed licence. Kind and both
            // observation bounds must then have values, since Value is read on each of them.
            if (filter != null && filter.IsSelectPeriod && ClientContext.Current.InstalledLicence != null)
            {
                List<CollectivePeriodResultSelect> periods = CollectivePeriodResultRule.LoadCollectivePeriodSelect(filter.Kind.Value, ObservationDateMin.Value, ObservationDateMax.Value, ClientContext.Current.InstalledLicence.Country);
                if (UserContext.Current.Specification.Id == Specification.IFIP)
                {
                    // For IFIP, the chosen period is the one with the latest start among periods
                    // ending on or before the last observation date, that is, the most recent
                    // period that has fully elapsed.
                    selectedPeriod = periods.Where(item => DateHelper.IsLessThanOrEqualTo(item.EndDate, ObservationDateMax.Value, DateComparisonType.Date)).OrderByDescending(item => item.StartDate).FirstOrDefault();
                }
                else
                {
                    // For other specifications, the first period in list order that contains the
                    // last observation date is chosen, compared on the date part. When no period
                    // contains it, nothing changes.
                    selectedPeriod = periods.FirstOrDefault(item => DateHelper.IsLessThanOrEqualTo(item.StartDate, ObservationDateMax.Value, DateComparisonType.Date) && DateHelper.IsGreaterThanOrEqualTo(item.EndDate, ObservationDateMax.Value, DateComparisonType.Date));
                }

                if (selectedPeriod != null)
                {
                    // The filter is written only when the selected id is empty or different, which
                    // avoids an edit cycle that would change nothing.
                    if (string.IsNullOrEmpty(FilterModule.CurrentItem.SelectPeriodId) || !FilterModule.CurrentItem.SelectPeriodId.Equals(selectedPeriod.Id))
                    {
                        // The chosen period is always written to FilterModule.CurrentItem,
                        // whatever entity was passed in. If the item is already being edited, the
                        // caller's edit is left open; otherwise this method opens and closes its
                        // own edit around the three writes.
                        bool isModifying = FilterModule.CurrentItem.IsModifying;
                        if (!isModifying)
                        {
                            FilterModule.CurrentItem.BeginEdit();
                        }

                        FilterModule.CurrentItem.SelectPeriodId = selectedPeriod.Id;
                        FilterModule.CurrentItem.PeriodDateFrom = selectedPeriod.StartDate;
                        FilterModule.CurrentItem.PeriodDateTo = selectedPeriod.EndDate;

                        if (!isModifying)
                        {
                            FilterModule.CurrentItem.EndEdit();
                        }
                    }
                }
            }
        }
        #endregion

        #region LoadData

        #region Filter Apply & Clear

        /// <summary>Gestionnaire d'événement pour FilterModule per l'effacement du filtre</summary>
        /// <param name="sender">L'objet qui appelle la méthode.</param>
        /// <param name="e">Argument d'Evénements pour l'effacement d'un formulaire.</param>
        private void FilterModule_ClearFilters(object sender, ClearFiltersEventArgs<UIFilterCollectivePeriodResult> e)
        {
            // Clearing reloads without the business check that applying uses, since the cleared
            // filter comes from the default entity.
            LoadData();
        }

        /// <summary>Gestionnaire d'événement pour FilterModule per l'application du filtre</summary>
        /// <param name="sender">L'objet qui appelle la méthode.</param>
        /// <param name="e">Argument d'Evénements per l'application des filtres.</param>
        private void FilterModule_ApplyFilters(object sender, ApplyFiltersEventArgs<UIFilterCollectivePeriodResult> e)
        {
            // Data is reloaded only when the filter check succeeds; otherwise CheckBusinessResult
            // reports the problem and the current results stay on screen.
            if (FilterModule.CheckBusinessResult(FilterModule.CheckFilterCollectivePeriodResult(e.FilterEntity)))
            {
                LoadData();
            }
        }
        #endregion

        /// <summary>
        /// Entité contenant les valeurs par défaut des Périodes.
        /// </summary>
        protected UIFilterCollectivePeriodResult DefaultFilterEntity { get; set; }

        /// <summary>
        /// Liste des 3 valeurs par défaut des ids des résultats.
        /// </summary>
        protected List<Result> DefaultCriterionIds { get; set; }

        #region GetData()

        /// <summary>Méthode pour envoyer des filtres à la vue.</summary>
        /// <returns> La liste des filtres qui sera envoyé à la vue.</returns>
        private Dictionary<string, string> SendFilterToView()
        {
            #region Sauvegarde valeur par défaut
            // Enregistrement des valeurs par défaut.
            FilterCollectivePeriodResultDefaultValue filterCollectivePeriodResultDefaultValue = new FilterCollectivePeriodResultDefaultValue()
            {
                IsSelectPeriod = FilterModule.CurrentItem.IsSelectPeriod.GetValueOrDefault(),
                Kind = FilterModule.CurrentItem.Kind,
                DateFrom = FilterModule.CurrentItem.DateFrom,
                DateTo = FilterModule.CurrentItem.DateTo,
            };

            // Sauvegarde des valeurs par défaut.
            ServiceProviderHelper<ICollectivePeriodResultService>.Instance.SaveDefaultValue(filterCollectivePeriodResultDefaultValue, UserContext.Current.Id);
            #endregion

            // Before building the dictionary, the mode, kind and dates of the filter are saved as
            // the user's defaults. Values are numeric criterion ids in invariant culture so that
            // GetFilterFromView can parse them with int.TryParse. No current item gives an empty
            // dictionary.
            Dictionary<string, string> result = new Dictionary<string, string>();

            if (this.CurrentItem != null)
            {
                result.Add(ResultCollectivePeriodResult.UICollectivePeriodResultView.DistributionGraph1CriterionIdProperty.Name, Convert.ToString(this.CurrentItem.DistributionGraph1CriterionId.GetNumericValue(), CultureInfo.InvariantCulture));
                result.Add(ResultCollectivePeriodResult.UICollectivePeriodResultView.DistributionGraph2CriterionIdProperty.Name, Convert.ToString(this.CurrentItem.DistributionGraph2CriterionId.GetNumericValue(), CultureInfo.InvariantCulture));
                result.Add(ResultCollectivePeriodResult.UICollectivePeriodResultView.ChangeGraph1CriterionIdProperty.Name, Convert.ToString(this.CurrentItem.ChangeGraph1CriterionId.GetNumericValue(), CultureInfo.InvariantCulture));
            }

            return result;
        }

        /// <summary>Méthode pour récupérer les filtres de la vue.</summary>
        /// <param name="data"> éléments de la vue.</param>
        private void GetFilterFromView(Dictionary<string, string> data)
        {
            // Saved defaults are loaded on the first view application only. The flag is set
            // afterwards even when the load fails, so the service is not asked again.
            if (!this._LoadDefaultValue)
            {
                var result = ServiceProviderHelper<ICollectivePeriodResultService>.Instance.LoadDefaultValue(UserContext.Current.Id, this.CurrentNavigationContext.FarmGroupId);
                if (result.IsSuccess && result.Value != null)
                {
                    // Period mode is restored only when a farm group is selected, because periods
                    // need observation dates, which exist only for a farm group.
                    this.DefaultFilterEntity.IsSelectPeriod = this.CurrentNavigationContext.FarmGroupId.HasValue ? result.Value.IsSelectPeriod : false;
                    // Without a farm group, date mode is forced on. With one, date mode is the
                    // opposite of the restored period mode, so exactly one mode is active.
                    this.DefaultFilterEntity.IsSelectDate = !this.CurrentNavigationContext.FarmGroupId.HasValue ? true : !this.DefaultFilterEntity.IsSelectPeriod;
                    if (result.Value.Kind != null)
                    {
                        this.DefaultFilterEntity.Kind = result.Value.Kind;
                    }

                    // The period fields are cleared before InitSelectPeriod chooses a period for
                    // the restored kind, so no stale selection is kept.
                    this.DefaultFilterEntity.SelectPeriodId = string.Empty;
                    this.DefaultFilterEntity.PeriodDateFrom = DateTime.MinValue;
                    this.DefaultFilterEntity.PeriodDateTo = DateTime.MinValue;
                    this.DefaultFilterEntity.DateFrom = result.Value.DateFrom;
                    this.DefaultFilterEntity.DateTo = result.Value.DateTo;
                    // The restored values are pushed into the filter item without opening an edit
                    // on it.
                    FilterModule.CurrentItem.SetValueWithoutEdit(ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView.IsSelectPeriodProperty, this.DefaultFilterEntity.IsSelectPeriod);
                    FilterModule.CurrentItem.SetValueWithoutEdit(ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView.IsSelectDateProperty, !this.DefaultFilterEntity.IsSelectPeriod);
                    FilterModule.CurrentItem.SetValueWithoutEdit(ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView.KindProperty, this.DefaultFilterEntity.Kind);
                    FilterModule.CurrentItem.SetValueWithoutEdit(ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView.DateFromProperty, this.DefaultFilterEntity.DateFrom);
                    FilterModule.CurrentItem.SetValueWithoutEdit(ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView.DateToProperty, this.DefaultFilterEntity.DateTo);
                    // InitSelectPeriod reads the mode and kind from the default entity but writes
                    // the chosen period to FilterModule.CurrentItem. The next three lines copy
                    // that choice back so the default entity holds it as well.
                    this.InitSelectPeriod(this.DefaultFilterEntity);
                    this.DefaultFilterEntity.SelectPeriodId = FilterModule.CurrentItem.SelectPeriodId;
                    this.DefaultFilterEntity.PeriodDateFrom = FilterModule.CurrentItem.PeriodDateFrom;
                    this.DefaultFilterEntity.PeriodDateTo = FilterModule.CurrentItem.PeriodDateTo;

                    // The data is reloaded with the restored filter. This runs only when saved
                    // defaults were found.
                    this.LoadData();
                }

                this._LoadDefaultValue = true;
            }

            // Each criterion id is taken from the view only when present and numeric. A missing or
            // unparsable entry keeps the current default for that chart.
            int criterionId;
            if (data.ContainsKey(ResultCollectivePeriodResult.UICollectivePeriodResultView.DistributionGraph1CriterionIdProperty.Name) &&
                int.TryParse(data[ResultCollectivePeriodResult.UICollectivePeriodResultView.DistributionGraph1CriterionIdProperty.Name], out criterionId))
            {
                this.DefaultCriterionIds[0] = criterionId.GetValueOfEnum<Result>();
            }

            if (data.ContainsKey(ResultCollectivePeriodResult.UICollectivePeriodResultView.DistributionGraph2CriterionIdProperty.Name) &&
                int.TryParse(data[ResultCollectivePeriodResult.UICollectivePeriodResultView.DistributionGraph2CriterionIdProperty.Name], out criterionId))
            {
                this.DefaultCriterionIds[1] = criterionId.GetValueOfEnum<Result>();
            }

            if (data.ContainsKey(ResultCollectivePeriodResult.UICollectivePeriodResultView.ChangeGraph1CriterionIdProperty.Name) &&
                int.TryParse(data[ResultCollectivePeriodResult.UICollectivePeriodResultView.ChangeGraph1CriterionIdProperty.Name], out criterionId))
            {
                this.DefaultCriterionIds[2] = criterionId.GetValueOfEnum<Result>();
            }

            // The three chart criteria are applied to the current entity through view properties
            // whose Changed events are routed to the criterion handlers, which then rebuild the
            // matching graph.
            this.CurrentItem.DistributionGraph1CriterionId = this.DefaultCriterionIds[0];
            this.CurrentItem.DistributionGraph2CriterionId = this.DefaultCriterionIds[1];
            this.CurrentItem.ChangeGraph1CriterionId = this.DefaultCriterionIds[2];
        }

        /// <summary> Résultats semi-élaborés pour les calculs par période.</summary>
        public Dictionary<DateTime, List<PeriodResultSemiElaboratedCriterion>> PeriodResultSemiElaboratedCriterions { get; set; }

        /// <summary> Context de navigation courant.</summary>
        public NavigationContext CurrentNavigationContext
        {
            get
            {
                // Read through the navigation data provider on each access, so a navigation change
                // is seen immediately.
                return this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }

        /// <summary>Date d'observation minimum</summary>
        public static DateTime? ObservationDateMin { get; set; }

        /// <summary>Date d'observation Maximum</summary>
        public DateTime? ObservationDateMax { get; set; }

        /// <summary>Dates d'observations</summary>
        public Dictionary<Guid, DateTimeInterval> ObservationDates { get; set; }

        /// <summary>Charge les données.</summary>
        private void LoadData()
        {
            // The wait status is shown before the unit cache is rebuilt and the service is paged.
            Wait.ShowWaitStatus();
            // Every service result is merged into this one. Its success also decides whether
            // paging continues.
            var businessResult = new BusinessResult();
            // The entity starts empty, so an early exit or a filter lacking dates still leaves the
            // screen with an empty result list.
            var viewResults = new UICollectivePeriodResult() { Results = new List<PeriodResultCriterion>() };
            Guid? paginationKey = null;

            try
            {
                #region Initialisation des fréquences
                // The production unit cache is cleared and reloaded on each load, so the lookups
                // further down see the current units.
                this.InstanceFor<CollectivePeriodResultProductionUnitDataProvider>(CollectivePeriodResultProductionUnitDataProvider.Description).Clear();
                businessResult.Merge(this.InstanceFor<CollectivePeriodResultProductionUnitDataProvider>(CollectivePeriodResultProductionUnitDataProvider.Description).LoadCollectivePeriodResultProductionUnits(this.CurrentNavigationContext.POContext, UserContext.Current.Id, UserContext.Current.Profile.Id));
                #endregion

                // The service filter carries the sow filter, the N range, and the start of the
                // preceding N-1 range.
                FilterCollectivePeriodResult filterPeriodResult = new FilterCollectivePeriodResult();
                filterPeriodResult.SowFilter = this.FilterModule.CurrentItem.UpdatingEntity.SowFilter;
                if (this.FilterModule.CurrentItem.UpdatingEntity.IsSelectPeriod)
                {
                    filterPeriodResult.StartDate = this.FilterModule.CurrentItem.UpdatingEntity.PeriodDateFrom;
                    filterPeriodResult.EndDate = this.FilterModule.CurrentItem.UpdatingEntity.PeriodDateTo;
                    // In period mode the N-1 start comes from the loaded period list for the
                    // selected period id.
                    filterPeriodResult.StartDateN1 = CollectivePeriodResultRule.GetPreviousStartDate(this.FilterModule.Periods, this.FilterModule.CurrentItem.UpdatingEntity.SelectPeriodId);
                }
                else
                {
                    filterPeriodResult.StartDate = FilterModule.CurrentItem.UpdatingEntity.DateFrom;
                    filterPeriodResult.EndDate = FilterModule.CurrentItem.UpdatingEntity.DateTo;
                    if (filterPeriodResult.StartDate.HasValue && filterPeriodResult.EndDate.HasValue)
                    {
                        // In date mode N-1 has the same length and ends the day before. For days
                        // 11 to 20, Days is 9, plus 1 gives 10, so N-1 starts on day 1.
                        filterPeriodResult.StartDateN1 = filterPeriodResult.StartDate.Value.AddDays(-(filterPeriodResult.EndDate.Value.Subtract(filterPeriodResult.StartDate.Value).Days + 1));
                    }
                }

                // The service is called only with both dates and at least one production unit.
                // Otherwise the empty entity is shown and the graphs are not rebuilt.
                if (filterPeriodResult.StartDate.HasValue && filterPeriodResult.EndDate.HasValue &&
                    !this.FilterModule.CurrentItem.UpdatingEntity.ProductionUnitIds.IsNullOrEmpty())
                {
                    // A unit is sent with its last observation date only when that date is on or
                    // after the period start. A unit whose observation ended before the period is
                    // left out of the request.
                    foreach (Guid productionUnitId in this.FilterModule.CurrentItem.UpdatingEntity.ProductionUnitIds)
                    {
                        if (!this.ObservationDates.IsNullOrEmpty() &&
                            this.ObservationDates.ContainsKey(productionUnitId))
                        {
                            if (DateHelper.IsGreaterThanOrEqualTo(this.ObservationDates[productionUnitId].EndDate, filterPeriodResult.StartDate, DateComparisonType.Date))
                            {
                                filterPeriodResult.ObservationDates.Add(productionUnitId, this.ObservationDates[productionUnitId].EndDate);
                            }
                        }
                        else
                        {
                            // Units without an entry in ObservationDates are looked up in the
                            // cache loaded above; a unit that is not found is skipped.
                            var productionUnit = this.InstanceFor<CollectivePeriodResultProductionUnitDataProvider>(CollectivePeriodResultProductionUnitDataProvider.Description).LoadCollectivePeriodResultProductionUnit(productionUnitId);
                            if (productionUnit != null && DateHelper.IsGreaterThanOrEqualTo(productionUnit.ObservationDateMax, filterPeriodResult.StartDate, DateComparisonType.Date))
                            {
                                filterPeriodResult.ObservationDates.Add(productionUnitId, productionUnit.ObservationDateMax);
                            }
                        }
                    }

                    // The cache is rebuilt for this load, keyed by the N start and, when present,
                    // the N-1 start. The selection and criterion handlers look up the same keys
                    // later.
                    var paginationResult = new PaginatedBusinessResult<Guid?, LoadedCollectivePeriodResult>();
                    PeriodResultSemiElaboratedCriterions = new Dictionary<DateTime, List<PeriodResultSemiElaboratedCriterion>>();
                    PeriodResultSemiElaboratedCriterions.Add(filterPeriodResult.StartDate.Value, new List<PeriodResultSemiElaboratedCriterion>());

                    if (filterPeriodResult.StartDateN1.HasValue)
                    {
                        PeriodResultSemiElaboratedCriterions.Add(filterPeriodResult.StartDateN1.Value, new List<PeriodResultSemiElaboratedCriterion>());
                    }

                    // Results come in pages of 150. Each call passes the key returned by the
                    // previous one, and the loop stops on the first failure or when no next key is
                    // returned.
                    do
                    {
                        paginationResult = ServiceProviderHelper<ICollectivePeriodResultService>.Instance.LoadCollectivePeriodResults(UserContext.Current.Specification.Id, filterPeriodResult, UserContext.Current.Specification.BreedingCalculation, 150, paginationKey, DateTime.Today);
                        paginationKey = paginationResult.NextKey;
                        businessResult.Merge(paginationResult);

                        // Details are keyed by period start date, so both the N key and, when
                        // used, the N-1 key must be present in every successful page.
                        if (paginationResult.IsSuccess && paginationResult.Value != null && !paginationResult.Value.Details.IsNullOrEmpty())
                        {
                            // With a sow filter, only units having at least one present sow day in
                            // N are kept. The same units are then kept in N-1, so both periods
                            // compare the same set.
                            if (!FilterModule.CurrentItem.SowFilter.IsEmpty())
                            {
                                List<Guid> productionUnitWithResultIds = paginationResult.Value.Details[filterPeriodResult.StartDate.Value].Where(res => res.DaysPresentSowNumber.GetValueOrDefault() > 0).Select(res => res.ProductionUnitId.GetValueOrDefault()).ToList();
                                paginationResult.Value.Details[filterPeriodResult.StartDate.Value].RemoveAll(res => !productionUnitWithResultIds.Contains(res.ProductionUnitId.GetValueOrDefault()));
                                if (filterPeriodResult.StartDateN1.HasValue)
                                {
                                    paginationResult.Value.Details[filterPeriodResult.StartDateN1.Value].RemoveAll(res => !productionUnitWithResultIds.Contains(res.ProductionUnitId.GetValueOrDefault()));
                                }
                            }

                            // Each page is turned into displayable results at once, while the
                            // semi-elaborated rows are kept so averages and graphs can be
                            // recomputed later without the service.
                            viewResults.Results.AddRange(PeriodResultCriterionRule.CalculationG3TPeriodResults(paginationResult.Value.Details[filterPeriodResult.StartDate.Value], UserContext.Current.Specification));
                            PeriodResultSemiElaboratedCriterions[filterPeriodResult.StartDate.Value].AddRange(paginationResult.Value.Details[filterPeriodResult.StartDate.Value]);

                            if (filterPeriodResult.StartDateN1.HasValue)
                            {
                                PeriodResultSemiElaboratedCriterions[filterPeriodResult.StartDateN1.Value].AddRange(paginationResult.Value.Details[filterPeriodResult.StartDateN1.Value]);
                            }
                        }
                    }
                    while (businessResult.IsSuccess && paginationResult.NextKey.HasValue);

                    // With a sow filter, the filter's unit list is narrowed to the units that
                    // returned results, so the placeholder step below does not add the units that
                    // were filtered out.
                    if (!FilterModule.CurrentItem.SowFilter.IsEmpty())
                    {
                        List<Guid> productionUnitIds = viewResults.Results.Select(res => res.ProductionUnitId.GetValueOrDefault()).ToList();
                        FilterModule.CurrentItem.SetValueWithoutEdit<ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView, Guid, PrimitiveView<Guid>, IList<Guid>>(ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView.ProductionUnitIdsProperty, productionUnitIds);
                    }

                    // Initialisation des résultats vides.
                    bool withAverage = true;
                    // Each unit of the filter without a result gets an empty row, and the total
                    // average is then skipped. For 5 units with 4 results, one placeholder is
                    // added, withAverage is false and the sum error message is shown.
                    foreach (Guid productionUnitId in this.FilterModule.CurrentItem.UpdatingEntity.ProductionUnitIds)
                    {
                        if (viewResults.Results.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnitId)) == null)
                        {
                            withAverage = false;
                            viewResults.Results.Add(new PeriodResultCriterion() { ProductionUnitId = productionUnitId });
                        }
                    }

                    if (!viewResults.Results.IsNullOrEmpty())
                    {
                        List<PeriodResultCriterion> totalAverageN = new List<PeriodResultCriterion>();
                        if (withAverage)
                        {
                            // The semi-elaborated rows of N are summed into one set and converted;
                            // the first converted element is the total average.
                            totalAverageN = PeriodResultCriterionRule.CalculationG3TPeriodResults(PeriodResultCriterionRule.CalculationOfSumSemiElaboratedG3TCriteria(this.PeriodResultSemiElaboratedCriterions[filterPeriodResult.StartDate.Value]), UserContext.Current.Specification);
                        }

                        // Without an average, an empty criterion stands in so the graphs and the
                        // grid still have an object to read.
                        viewResults.TotalAverage = totalAverageN.IsNullOrEmpty() ? new PeriodResultCriterion() : totalAverageN[0];

                        if (totalAverageN.IsNullOrEmpty())
                        {
                            this.SumErrorMessage = ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.SumErrorMessage");
                        }
                        else
                        {
                            this.SumErrorMessage = null;
                        }
                    }

                    POContext poContext = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
                    // The distribution graphs use the remembered criteria, which GetFilterFromView
                    // or the criterion handlers may have replaced.
                    viewResults.DistributionGraph1.AddRange(CalculateDistributionGraph(poContext, this.DefaultCriterionIds[0], viewResults.Results, viewResults.TotalAverage));
                    viewResults.DistributionGraph2.AddRange(CalculateDistributionGraph(poContext, this.DefaultCriterionIds[1], viewResults.Results, viewResults.TotalAverage));

                    if (filterPeriodResult.StartDateN1.HasValue)
                    {
                        // The N-1 results are limited to the filter's units. Each semi-elaborated
                        // row must carry a ProductionUnitId, since Value is read on it.
                        List<PeriodResultCriterion> periodElaboredN1 = PeriodResultCriterionRule.CalculationG3TPeriodResults(this.PeriodResultSemiElaboratedCriterions[filterPeriodResult.StartDateN1.Value].Where(item => this.FilterModule.CurrentItem.UpdatingEntity.ProductionUnitIds.Contains(item.ProductionUnitId.Value)).ToList(), UserContext.Current.Specification);
                        viewResults.ChangeGraph1.AddRange(this.CalculeChangeGraph(poContext, this.DefaultCriterionIds[2], this.FilterModule.CurrentItem.UpdatingEntity.ProductionUnitIds, viewResults.Results, periodElaboredN1, viewResults.TotalAverage));
                    }
                    else
                    {
                        // With no N-1 range, an empty list is passed, so the change graph plots N
                        // values only.
                        viewResults.ChangeGraph1.AddRange(this.CalculeChangeGraph(poContext, this.DefaultCriterionIds[2], this.FilterModule.CurrentItem.UpdatingEntity.ProductionUnitIds, viewResults.Results, new List<PeriodResultCriterion>(), viewResults.TotalAverage));
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure replaces partial results with an empty entity, writes the exception
                // to the trace and tells the user the computation could not be launched.
                viewResults = new UICollectivePeriodResult() { Results = new List<PeriodResultCriterion>() };
                Trace.Write(e, TraceLevel.None);
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.ErrorWhenLaunched"), MessageBoxButton.OK);
            }

            // The entity is replaced on every path, so the grid never keeps results from an older
            // filter.
            this.CurrentEntity = viewResults;

            // The criterion ids are set again on the new entity, since it was created without
            // them.
            this.CurrentItem.DistributionGraph1CriterionId = this.DefaultCriterionIds[0];
            this.CurrentItem.DistributionGraph2CriterionId = this.DefaultCriterionIds[1];
            this.CurrentItem.ChangeGraph1CriterionId = this.DefaultCriterionIds[2];
            // Flipping the flag refreshes every label that depends on UpdateDates.
            this.UpdateDates = !this.UpdateDates;

            // On veut que le rapport se rechargent lorsque les items ne sont plus du tout les mêmes.
            this.CurrentItem.Results.FilteredCollectionChanged += Results_FilteredCollectionChanged;
            // The ribbon is refreshed because the row count and filtered count decide whether
            // print and export are available.
            this.RefreshReportingContextualRibbon();
        }

        /// <summary>Mise à jour des données par rapport à la collection des résultats.</summary>
        /// <param name="sender">L'objet qui appelle la méthode.</param>
        /// <param name="e">Arguments d'Evénements pour NotifyCollectionChangedEventArgs.</param>
        /// <remarks>On veut que le rapport se rechargent lorsque les items ne sont plus du tout les mêmes. Synchroniser les graphiques avec les résultats</remarks>
        private void Results_FilteredCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // The same key LoadData used for N: the period start in period mode, otherwise the
            // free start date.
            DateTime? currentDate = this.FilterModule.CurrentItem.UpdatingEntity.IsSelectPeriod ? this.FilterModule.CurrentItem.UpdatingEntity.PeriodDateFrom : this.FilterModule.CurrentItem.UpdatingEntity.DateFrom;

            if (currentDate.HasValue)
            {
                DateTime? previousDate = null;

                if (this.FilterModule.CurrentItem.UpdatingEntity.IsSelectPeriod)
                {
                    previousDate = CollectivePeriodResultRule.GetPreviousStartDate(this.FilterModule.Periods, this.FilterModule.CurrentItem.UpdatingEntity.SelectPeriodId);
                }
                else
                {
                    // Same N-1 formula as LoadData, so the computed date matches the key stored
                    // there. In date mode both dates must be set.
                    previousDate = this.FilterModule.CurrentItem.UpdatingEntity.DateFrom.Value.AddDays(-(this.FilterModule.CurrentItem.UpdatingEntity.DateTo.Value.Subtract(this.FilterModule.CurrentItem.UpdatingEntity.DateFrom.Value).Days + 1));
                }

                // Only the rows still visible after grid filtering are kept, so averages and
                // graphs follow what the user sees.
                List<Guid> productionUnitIds = this.CurrentItem.Results.GetFilteredCollection().Select(item => item.ProductionUnit.ProductionInitId).ToList();
                // Recomputation needs both the N key and the N-1 key in the cache. When no N-1
                // range was loaded, the graphs keep their previous contents.
                if (!this.PeriodResultSemiElaboratedCriterions.IsNullOrEmpty() && currentDate.HasValue &&
                    previousDate.HasValue && this.PeriodResultSemiElaboratedCriterions.ContainsKey(currentDate.Value) &&
                    this.PeriodResultSemiElaboratedCriterions.ContainsKey(previousDate.Value))
                {
                    var withAverage = true;
                    // If any visible unit has no semi-elaborated data in N, the average is not
                    // computed and stays an empty criterion.
                    foreach (Guid productionUnitId in productionUnitIds)
                    {
                        if (!this.PeriodResultSemiElaboratedCriterions[currentDate.Value].Exists(item => item.ProductionUnitId.IsEqual(productionUnitId)))
                        {
                            withAverage = false;
                        }
                    }

                    // An empty criterion is the fallback when the average cannot be computed, when
                    // the cache for N is empty, or when no row is visible.
                    PeriodResultCriterion totalAverageN = new PeriodResultCriterion();
                    if (withAverage && !this.PeriodResultSemiElaboratedCriterions[currentDate.Value].IsNullOrEmpty() && !productionUnitIds.IsNullOrEmpty())
                    {
                        var totalAverageNList = PeriodResultCriterionRule.CalculationG3TPeriodResults(PeriodResultCriterionRule.CalculationOfSumSemiElaboratedG3TCriteria(this.PeriodResultSemiElaboratedCriterions[currentDate.Value].Where(item => productionUnitIds.Contains(item.ProductionUnitId.Value)).ToList()), UserContext.Current.Specification);
                        if (!totalAverageNList.IsNullOrEmpty())
                        {
                            totalAverageN = totalAverageNList[0];
                        }
                    }

                    // The average is replaced only when the entity already holds one, without
                    // starting an edit.
                    if (this.CurrentItem != null && this.CurrentItem.TotalAverage != null)
                    {
                        this.CurrentItem.SetValueWithoutEdit(ResultCollectivePeriodResult.UICollectivePeriodResultView.TotalAverageProperty, totalAverageN);
                    }

                    // The results of N for the visible units are computed once and shared by both
                    // distribution graphs below.
                    List<PeriodResultCriterion> periodElaboredN = PeriodResultCriterionRule.CalculationG3TPeriodResults(this.PeriodResultSemiElaboratedCriterions[currentDate.Value].Where(item => productionUnitIds.Contains(item.ProductionUnitId.Value)).ToList(), UserContext.Current.Specification);
                    POContext poContext = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
                    this.CurrentItem.SetValueWithoutEdit(ResultCollectivePeriodResult.UICollectivePeriodResultView.DistributionGraph1Property, CalculateDistributionGraph(poContext, this.CurrentItem.DistributionGraph1CriterionId, periodElaboredN, totalAverageN));
                    this.CurrentItem.SetValueWithoutEdit(ResultCollectivePeriodResult.UICollectivePeriodResultView.DistributionGraph2Property, CalculateDistributionGraph(poContext, this.CurrentItem.DistributionGraph2CriterionId, periodElaboredN, totalAverageN));
                    // The change graph pairs each visible unit's N value with its N-1 value for
                    // the selected criterion.
                    List<PeriodResultCriterion> periodElaboredN1 = PeriodResultCriterionRule.CalculationG3TPeriodResults(this.PeriodResultSemiElaboratedCriterions[previousDate.Value].Where(item => productionUnitIds.Contains(item.ProductionUnitId.Value)).ToList(), UserContext.Current.Specification);
                    this.CurrentItem.SetValueWithoutEdit(ResultCollectivePeriodResult.UICollectivePeriodResultView.ChangeGraph1Property, CalculeChangeGraph(poContext, this.CurrentItem.ChangeGraph1CriterionId, productionUnitIds, periodElaboredN, periodElaboredN1, totalAverageN));
                }
            }
        }

        /// <summary> Gestionnaire d'événement pour les DistributionGraph1CriterionIdProperty  Changed.</summary>
        /// <param name="sender">L'objet qui appelle la méthode.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        private void DistributionGraph1CriterionIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UICollectivePeriodResult, ResultCollectivePeriodResult.UICollectivePeriodResultView, Lanlavik.Porc.Core.Common.Results.Result> e)
        {
            // The choice is remembered so the next LoadData and the next saved view use it, even
            // when nothing is loaded yet.
            this.DefaultCriterionIds[0] = e.CurrentValue;

            // Recalcule du graphique pour les résultats.
            if (this.CurrentItem != null && !this.PeriodResultSemiElaboratedCriterions.IsNullOrEmpty() && this.CurrentItem.TotalAverage != null)
            {
                // The period key is derived as in LoadData, and it must be present in the cache,
                // since the indexer below reads it.
                DateTime? currentDate = this.FilterModule.CurrentItem.UpdatingEntity.IsSelectPeriod ? this.FilterModule.CurrentItem.UpdatingEntity.PeriodDateFrom : this.FilterModule.CurrentItem.UpdatingEntity.DateFrom;
                List<Guid> productionUnitIds = this.CurrentItem.Results.GetFilteredCollection().Select(item => item.ProductionUnitId.Value).ToList();
                List<PeriodResultCriterion> pro = PeriodResultCriterionRule.CalculationG3TPeriodResults(this.PeriodResultSemiElaboratedCriterions[currentDate.Value].Where(item => productionUnitIds.Contains(item.ProductionUnitId.Value)).ToList(), UserContext.Current.Specification);
                POContext poContext = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
                // The existing total average is reused rather than recomputed; only the first
                // distribution graph is rebuilt.
                this.CurrentItem.SetValueWithoutEdit(ResultCollectivePeriodResult.UICollectivePeriodResultView.DistributionGraph1Property, CalculateDistributionGraph(poContext, e.CurrentValue, pro, this.CurrentItem.TotalAverage.UpdatingEntity));
            }
        }

        /// <summary> Gestionnaire d'événement pour les DistributionGraph2CriterionIdProperty  Changed.</summary>
        /// <param name="sender">L'objet qui appelle la méthode.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        private void DistributionGraph2CriterionIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UICollectivePeriodResult, ResultCollectivePeriodResult.UICollectivePeriodResultView, Lanlavik.Porc.Core.Common.Results.Result> e)
        {
            // Same flow as the first distribution handler, applied to the second graph and the
            // second remembered criterion.
            this.DefaultCriterionIds[1] = e.CurrentValue;
            if (this.CurrentItem != null && !this.PeriodResultSemiElaboratedCriterions.IsNullOrEmpty() && this.CurrentItem.TotalAverage != null)
            {
                DateTime? currentDate = this.FilterModule.CurrentItem.UpdatingEntity.IsSelectPeriod ? this.FilterModule.CurrentItem.UpdatingEntity.PeriodDateFrom : this.FilterModule.CurrentItem.UpdatingEntity.DateFrom;
                List<Guid> productionUnitIds = this.CurrentItem.Results.GetFilteredCollection().Select(item => item.ProductionUnitId.Value).ToList();
                List<PeriodResultCriterion> periodElaboredN = PeriodResultCriterionRule.CalculationG3TPeriodResults(this.PeriodResultSemiElaboratedCriterions[currentDate.Value].Where(item => productionUnitIds.Contains(item.ProductionUnitId.Value)).ToList(), UserContext.Current.Specification);
                POContext poContext = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
                this.CurrentItem.SetValueWithoutEdit(ResultCollectivePeriodResult.UICollectivePeriodResultView.DistributionGraph2Property, CalculateDistributionGraph(poContext, e.CurrentValue, periodElaboredN, this.CurrentItem.TotalAverage.UpdatingEntity));
            }
        }

        /// <summary> Gestionnaire d'événement pour les ChangeGraph1CriterionIdProperty Changed.</summary>
        /// <param name="sender">L'objet qui appelle la méthode.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        private void ChangeGraph1CriterionIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UICollectivePeriodResult, ResultCollectivePeriodResult.UICollectivePeriodResultView, Lanlavik.Porc.Core.Common.Results.Result> e)
        {
            // The change graph criterion is remembered first; the graph is rebuilt only when
            // results and an average are loaded.
            this.DefaultCriterionIds[2] = e.CurrentValue;
            if (this.CurrentItem != null && !this.PeriodResultSemiElaboratedCriterions.IsNullOrEmpty() && this.CurrentItem.TotalAverage != null)
            {
                DateTime? currentDate = this.FilterModule.CurrentItem.UpdatingEntity.IsSelectPeriod ? this.FilterModule.CurrentItem.UpdatingEntity.PeriodDateFrom : this.FilterModule.CurrentItem.UpdatingEntity.DateFrom;
                List<Guid> productionUnitIds = this.CurrentItem.Results.GetFilteredCollection().Select(item => item.ProductionUnitId.Value).ToList();
                List<PeriodResultCriterion> periodElaboredN = PeriodResultCriterionRule.CalculationG3TPeriodResults(this.PeriodResultSemiElaboratedCriterions[currentDate.Value].Where(item => productionUnitIds.Contains(item.ProductionUnitId.Value)).ToList(), UserContext.Current.Specification);
                DateTime? previousDate = null;

                if (this.FilterModule.CurrentItem.UpdatingEntity.IsSelectPeriod)
                {
                    previousDate = CollectivePeriodResultRule.GetPreviousStartDate(this.FilterModule.Periods, this.FilterModule.CurrentItem.UpdatingEntity.SelectPeriodId);
                }
                else
                {
                    // Same N-1 formula as LoadData. In date mode it always yields a date, so the
                    // first branch below is taken and the key must exist in the cache.
                    previousDate = this.FilterModule.CurrentItem.UpdatingEntity.DateFrom.Value.AddDays(-(this.FilterModule.CurrentItem.UpdatingEntity.DateTo.Value.Subtract(this.FilterModule.CurrentItem.UpdatingEntity.DateFrom.Value).Days + 1));
                }

                POContext poContext = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
                if (previousDate.HasValue)
                {
                    List<PeriodResultCriterion> periodElaboredN1 = PeriodResultCriterionRule.CalculationG3TPeriodResults(this.PeriodResultSemiElaboratedCriterions[previousDate.Value].Where(item => productionUnitIds.Contains(item.ProductionUnitId.Value)).ToList(), UserContext.Current.Specification);
                    this.CurrentItem.SetValueWithoutEdit(ResultCollectivePeriodResult.UICollectivePeriodResultView.ChangeGraph1Property, CalculeChangeGraph(poContext, e.CurrentValue, productionUnitIds, periodElaboredN, periodElaboredN1, this.CurrentItem.TotalAverage.UpdatingEntity));
                }
                else
                {
                    // Without an N-1 date, an empty list is passed, so only N values are plotted.
                    this.CurrentItem.SetValueWithoutEdit(ResultCollectivePeriodResult.UICollectivePeriodResultView.ChangeGraph1Property, CalculeChangeGraph(poContext, e.CurrentValue, productionUnitIds, periodElaboredN, new List<PeriodResultCriterion>(), this.CurrentItem.TotalAverage.UpdatingEntity));
                }
            }
        }

        /// <summary>Calcule des éléments pour les graphiques de changement.</summary>
        /// <param name="poContext">Context Global de Navigation.</param>
        /// <param name="criterionId">Critère Identifiant.</param>
        /// <param name="productionUnitIds">Ids des exploitations.</param>
        /// <param name="periodElaboredN">Période élaborés N.</param>
        /// <param name="periodElaboredN1">Période élaborés N-1.</param>
        /// <param name="totalAverageN">Total moyen de N.</param>
        /// <returns>La liste des résultats.</returns>
        private List<UICollectivePeriodChangeGraph> CalculeChangeGraph(POContext poContext, Result criterionId, List<Guid> productionUnitIds, List<PeriodResultCriterion> periodElaboredN, List<PeriodResultCriterion> periodElaboredN1, PeriodResultCriterion totalAverageN)
        {
            // Returns an empty list when no unit id is given or when both result lists are empty.
            // The axis limits are then left as they were, apart from the check at the end.
            List<UICollectivePeriodChangeGraph> result = new List<UICollectivePeriodChangeGraph>();

            if (!productionUnitIds.IsNullOrEmpty())
            {
                if (!periodElaboredN.IsNullOrEmpty() || !periodElaboredN1.IsNullOrEmpty())
                {
                    // The criterion definition gives the property to read, the display format, the
                    // nature and the deviation direction used for the axis.
                    ResultCriterion resultCriterion = this.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(criterionId);
                    UICollectivePeriodChangeGraph changeGraph = null;

                    // Calcule moyenne N
                    object value = null;
                    decimal? avarageN = null;
                    // The average is read by reflection through the criterion's property name; a
                    // missing property or a null value leaves it unset.
                    if (PropertyUtils.GetValueProperty(totalAverageN, resultCriterion.PropertyName, out value) && value != null)
                    {
                        avarageN = Convert.ToDecimal(value);
                    }

                    foreach (Guid productionUnitId in productionUnitIds)
                    {
                        // Units whose details cannot be loaded are skipped, so they never appear
                        // in the graph.
                        var productionUnit = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(poContext, productionUnitId);
                        if (productionUnit.IsSuccess && productionUnit.Value != null)
                        {
                            changeGraph = new UICollectivePeriodChangeGraph()
                            {
                                SiteNo = productionUnit.Value.SiteNumber,
                                ProductionUnitName = productionUnit.Value.Name,
                                AverageN = avarageN,
                            };
                        }
                        else
                        {
                            continue;
                        }

                        // Units that cannot be loaded are skipped above, so changeGraph is the
                        // current unit's object here.
                        if (PropertyUtils.GetValueProperty(periodElaboredN.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnitId)), resultCriterion.PropertyName, out value) && value != null)
                        {
                            changeGraph.ValueN = Convert.ToDecimal(value);
                        }

                        if (PropertyUtils.GetValueProperty(periodElaboredN1.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnitId)), resultCriterion.PropertyName, out value) && value != null)
                        {
                            changeGraph.ValueN1 = Convert.ToDecimal(value);
                        }

                        // A unit with neither an N value nor an N-1 value adds no bar.
                        if (!changeGraph.ValueN.HasValue && !changeGraph.ValueN1.HasValue)
                        {
                            continue;
                        }

                        result.Add(changeGraph);
                    }

                    // A Min or Max over no values is null and becomes 0, so with only N values
                    // present the N-1 minimum and maximum count as 0.
                    decimal valueNMin = result.Where(item => item.ValueN.HasValue).Select(item => item.ValueN).Min().GetValueOrDefault();
                    decimal valueNAfterMin = result.Where(item => item.ValueN1.HasValue).Select(item => item.ValueN1).Min().GetValueOrDefault();
                    decimal valueNMax = result.Where(item => item.ValueN.HasValue).Select(item => item.ValueN).Max().GetValueOrDefault();
                    decimal valueNAfterMax = result.Where(item => item.ValueN1.HasValue).Select(item => item.ValueN1).Max().GetValueOrDefault();

                    // By default, the lower limit is the smaller minimum rounded down and made
                    // even, and the upper limit is the larger maximum rounded up and made even.
                    // For a minimum of 7.3 and a maximum of 12.2, the limits are 6 and 14.
                    if (!resultCriterion.StandardDeviationDirection.HasValue || resultCriterion.Nature != ResultNature.Time)
                    {
                        this.LimitMin = (int)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Down, (valueNMin > valueNAfterMin) ? valueNAfterMin : valueNMin, 0);
                        this.LimitMin = !(this.LimitMin % 2).Equals(0) ? this.LimitMin - 1 : this.LimitMin;
                        this.LimitMax = (int)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, (valueNMax < valueNAfterMax) ? valueNAfterMax : valueNMax, 0);
                        this.LimitMax = !(this.LimitMax % 2).Equals(0) ? this.LimitMax + 1 : this.LimitMax;
                    }
                    else
                    {
                        // For a time criterion with a deviation direction, a negative direction
                        // gives 0 up to the maximum rounded up to a multiple of ten, so 43 gives
                        // 50. A positive direction gives the minimum rounded down to a multiple of
                        // ten, up to 100. A zero direction leaves the limits unchanged.
                        if (resultCriterion.StandardDeviationDirection < 0)
                        {
                            this.LimitMin = 0;
                            this.LimitMax = (int)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, ((valueNMax < valueNAfterMax) ? valueNAfterMax : valueNMax) / 10, 0) * 10;
                        }
                        else if (resultCriterion.StandardDeviationDirection > 0)
                        {
                            this.LimitMin = (int)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Down, ((valueNMin > valueNAfterMin) ? valueNAfterMin : valueNMin) / 10, 0) * 10;
                            this.LimitMax = 100;
                        }
                    }

                    // Bars are ordered by N value, then by N-1 value, both descending, then by
                    // site number. GroupId numbers them from 1 in that order.
                    result = result.OrderByDescending(item => item.ValueN).ThenByDescending(item => item.ValueN1).ThenBy(item => item.SiteNo).ToList();
                    int i = 1;
                    foreach (var graph in result)
                    {
                        graph.GroupId = i++;

                        // Each value is rounded to display precision by formatting it with the
                        // criterion format and parsing it back in the current culture. With a
                        // format such as 0.0, 12.345 becomes 12.3.
                        graph.ValueN = graph.ValueN == null ? graph.ValueN : decimal.Parse(graph.ValueN.Value.ToString(resultCriterion.Format), CultureInfo.CurrentCulture);
                        graph.ValueN1 = graph.ValueN1 == null ? graph.ValueN1 : decimal.Parse(graph.ValueN1.Value.ToString(resultCriterion.Format), CultureInfo.CurrentCulture);
                        // The tooltips show the already rounded values, formatted the same way; a
                        // missing value shows as an empty string.
                        graph.ChangeGraphToolTipTextN = ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.ChangeGraphToolTipText", graph.SiteNo, graph.ProductionUnitName, graph.ValueN == null ? string.Empty : graph.ValueN.Value.ToString(resultCriterion.Format));
                        graph.ChangeGraphToolTipTextN1 = ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.ChangeGraphToolTipText", graph.SiteNo, graph.ProductionUnitName, graph.ValueN1 == null ? string.Empty : graph.ValueN1.Value.ToString(resultCriterion.Format));
                        graph.ChangeGraphToolTipTextAverage = ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.ChangeGraphToolTipTextAverage", graph.AverageN == null ? string.Empty : graph.AverageN.Value.ToString(resultCriterion.Format));
                    }
                }
            }

            // Limits that do not form a range are cleared, for example when every value is 4 or
            // when no value at all left both limits at 0. A null limit makes the comparison false,
            // so the limits are kept.
            if (this.LimitMin >= this.LimitMax)
            {
                this.LimitMin = null;
                this.LimitMax = null;
            }

            return result;
        }

        /// <summary>Calcule des éléments pour les graphiques de Distribution.</summary>
        /// <param name="poContext">Context Global de Navigation.</param>
        /// <param name="criterionId">Critère Identifiant.</param>
        /// <param name="periodElabored">Liste des données de la période.</param>
        /// <param name="totalAverage">Total moyen.</param>
        /// <returns>La liste des résultats.</returns>
        private List<UICollectivePeriodDistributionGraph> CalculateDistributionGraph(POContext poContext, Result criterionId, List<PeriodResultCriterion> periodElabored, PeriodResultCriterion totalAverage)
        {
            // Returns an empty list when there are no results or when no unit has a value for the
            // criterion.
            List<UICollectivePeriodDistributionGraph> calculatedResult = new List<UICollectivePeriodDistributionGraph>();

            if (!periodElabored.IsNullOrEmpty())
            {
                var resultPeriodCriterion = this.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(criterionId);
                Dictionary<Guid, decimal> dicresultPeriodCriterion = new Dictionary<Guid, decimal>();
                decimal? value = null;
                object propertyValue = null;

                foreach (PeriodResultCriterion item in periodElabored)
                {
                    value = null;
                    // Each unit's value is read by reflection; units whose property is missing or
                    // null are left out of the distribution.
                    if (PropertyUtils.GetValueProperty(item, resultPeriodCriterion.PropertyName, out propertyValue) && propertyValue != null)
                    {
                        value = Convert.ToDecimal(propertyValue);
                    }

                    if (value != null)
                    {
                        // Each production unit may appear only once in periodElabored, because Add
                        // rejects a duplicate key.
                        dicresultPeriodCriterion.Add(item.ProductionUnitId.Value, value.Value);
                    }
                }

                if (!dicresultPeriodCriterion.IsNullOrEmpty())
                {
                    // If the average has no value for the criterion, value stays null and the
                    // intervals come from the min and max below.
                    value = null;
                    if (PropertyUtils.GetValueProperty(totalAverage, resultPeriodCriterion.PropertyName, out propertyValue) && propertyValue != null)
                    {
                        value = Convert.ToDecimal(propertyValue);
                    }

                    List<decimal> intervals = new List<decimal>();

                    // With a standard deviation and an average value, the bounds come from that
                    // deviation around the average; otherwise they are spread between the lowest
                    // and highest unit values.
                    if (resultPeriodCriterion.StandardDeviation != null && value != null)
                    {
                        intervals = CollectivePeriodResultRule.GetIntervalsWithStandardDeviation(resultPeriodCriterion.StandardDeviation.Value, value.Value);
                    }
                    else
                    {
                        intervals = CollectivePeriodResultRule.GetIntervalsWithMinMax(dicresultPeriodCriterion.Values.Min(), dicresultPeriodCriterion.Values.Max());
                    }

                    UICollectivePeriodDistributionGraph uiCollectivePeriodDistributionGraph = new UICollectivePeriodDistributionGraph();
                    // The first bucket is open below. For bounds 10, 20 and 30, the buckets are
                    // below 10, 10 to 20, 20 to 30, and, after the loop, 30 or more.
                    decimal previousValue = Decimal.MinValue;

                    foreach (decimal interval in intervals)
                    {
                        uiCollectivePeriodDistributionGraph = new UICollectivePeriodDistributionGraph()
                        {
                            StartGroup = previousValue,
                            EndGroup = interval,
                        };

                        if (previousValue == Decimal.MinValue)
                        {
                            // The first bucket is named by its upper bound, and the middle buckets
                            // by their lower bound only.
                            uiCollectivePeriodDistributionGraph.GroupName = "< " + uiCollectivePeriodDistributionGraph.EndGroup.ToString(CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            uiCollectivePeriodDistributionGraph.GroupName = uiCollectivePeriodDistributionGraph.StartGroup.ToString(CultureInfo.CurrentCulture);
                        }

                        calculatedResult.Add(uiCollectivePeriodDistributionGraph);
                        previousValue = interval;
                    }

                    calculatedResult.Add(new UICollectivePeriodDistributionGraph()
                    {
                        StartGroup = previousValue,
                        EndGroup = Decimal.MaxValue,
                        GroupName = ">= " + previousValue.ToString(CultureInfo.CurrentCulture),
                    });

                    foreach (KeyValuePair<Guid, decimal> dicCriterion in dicresultPeriodCriterion)
                    {
                        // Buckets are half-open, start inclusive and end exclusive, so a value of
                        // exactly 20 is counted in the 20 to 30 bucket.
                        uiCollectivePeriodDistributionGraph = calculatedResult.FirstOrDefault(item => dicCriterion.Value >= item.StartGroup && dicCriterion.Value < item.EndGroup);
                        if (uiCollectivePeriodDistributionGraph != null)
                        {
                            // The unit is counted even when its details fail to load; only the
                            // site number list depends on that load.
                            ++uiCollectivePeriodDistributionGraph.ProductionUnitNumber;

                            var productionUnitResult = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(poContext, dicCriterion.Key);
                            if (productionUnitResult.IsSuccess && productionUnitResult.Value != null)
                            {
                                // Site numbers are listed up to ten, separated by a semicolon and
                                // a line break. After the tenth, a single ellipsis is appended and
                                // later units are counted but not listed.
                                if (uiCollectivePeriodDistributionGraph.SiteNos.IsEmpty())
                                {
                                    uiCollectivePeriodDistributionGraph.SiteNos = productionUnitResult.Value.SiteNumber;
                                }
                                else if (uiCollectivePeriodDistributionGraph.SiteNos.Split(';').Count() < 10)
                                {
                                    uiCollectivePeriodDistributionGraph.SiteNos += ";\r\n" + productionUnitResult.Value.SiteNumber;
                                }
                                else if (uiCollectivePeriodDistributionGraph.SiteNos.Split(';').Count() == 10 && !uiCollectivePeriodDistributionGraph.SiteNos.EndsWith("..."))
                                {
                                    uiCollectivePeriodDistributionGraph.SiteNos += "\r\n" + "...";
                                }
                            }
                        }
                    }

                    if (dicresultPeriodCriterion.Count() > 0)
                    {
                        foreach (var item in calculatedResult)
                        {
                            // The share is the bucket count over the number of units with a value,
                            // times 100, rounded to a whole percent. For 1 of 3 units it shows
                            // 33%.
                            item.ProductionUnitRate = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, Convert.ToDecimal(item.ProductionUnitNumber) / Convert.ToDecimal(dicresultPeriodCriterion.Count()) * 100, 0).ToString(CultureInfo.CurrentCulture) + "%";
                            string group = string.Empty;
                            // The tooltip range text uses the same open-ended forms as the bucket
                            // names, plus start-end for the middle buckets.
                            if (item.StartGroup == Decimal.MinValue)
                            {
                                group = "< " + item.EndGroup;
                            }
                            else if (item.EndGroup == Decimal.MaxValue)
                            {
                                group = ">= " + item.StartGroup;
                            }
                            else
                            {
                                group = item.StartGroup + "-" + item.EndGroup;
                            }

                            item.DistributionGraphToolTipText = ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.DistributionGraphToolTipText", group, item.ProductionUnitNumber, item.SiteNos);
                        }
                    }
                }
            }

            return calculatedResult;
        }
        #endregion Data

        #endregion

        #region Reporting
        /// <summary>
        /// Manager de rapport.
        /// </summary>
        public ReportManager ReportManager { get; set; }

        /// <summary>
        /// Permet de savoir si le command d'aperçu avant impression est disponible.
        /// </summary>
        private bool OnReportCommandCanExecute()
        {
            // The print and export commands need a filter that is not being edited and at least
            // one visible result row.
            return !FilterModule.CurrentItem.IsModifying && this.CurrentItem != null && this.CurrentItem.Results != null && this.CurrentItem.Results.FilteredCount > 0;
        }

        /// <summary>Rafraîchit le recapRibbon.</summary>
        public void RefreshReportingContextualRibbon()
        {
            // The Excel command is refreshed even before the report manager exists, which is null
            // until OnInitialized sets it.
            this.SaveToExcelCommand.Refresh();
            if (this.ReportManager != null)
            {
                this.ReportManager.RefreshReportingContextualRibbon();
            }
        }

        /// <summary>Gestionnaire d'événement pour le passé o,n a besoin des saisies unique.</summary>
        /// <param name="e">Argument d'Evénements pour NeedUniqueFieldsData.</param>
        protected void NeedUniqueFieldsData(Lanlavik.Reporting.Data.Behaviors.Request.NeedUniqueFieldsDataEventArgs e)
        {
            // Each known field is filled from the current state and the loop moves on. Chart
            // fields are marked as tile data so the report requests their images through
            // GetChartDataField.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            POContext poContext = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;

            foreach (var field in e.FieldsData)
            {
                switch (field.Field.Name)
                {
                    case "UF_FARMNAME":
                        if (poContext.FarmGroupId.HasValue)
                        {
                            var result = this.InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).LoadFarmGroup(poContext.FarmGroupId.Value);
                            // When the farm group cannot be loaded, the field is left unset after
                            // the error is reported.
                            if (!this.CheckBusinessResult(result))
                            {
                                continue;
                            }

                            // A successful call with no value falls back to the farm group id
                            // formatted with hyphens.
                            string name = result.IsSuccess && result.Value != null ? result.Value.Name : poContext.FarmGroupId.Value.ToString("D", CultureInfo.CurrentCulture);
                            field.Value = name;
                        }
                        else
                        {
                            // Without a farm group, the authenticated user's domain name is
                            // printed instead.
                            field.Value = ClientContext.Current.AuthenticatedUser.Domain.Name;
                        }

                        continue;
                    case "UF_TITLE":
                        // The title embeds the current view's name and is uppercased in the
                        // current culture.
                        field.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.ReportTitle", ViewManager.CurrentView.Name).ToUpper(CultureInfo.CurrentCulture);
                        continue;
                    case "UF_SHOWTITLE":
                        field.Value = 1;
                        continue;
                    case "UF_DETAIL_LINE1":
                        // Period mode prints the kind, the period name and its dates. The matching
                        // period must exist in the recomputed list, since Name is read on it. If
                        // date mode is also on, the date block below overwrites this value.
                        if (this.FilterModule.CurrentEntity.IsSelectPeriod)
                        {
                            CollectivePeriodResultSelect currentPeriod = CollectivePeriodResultRule.LoadCollectivePeriodSelect(this.FilterModule.CurrentEntity.Kind.Value, ObservationDateMin.Value, ObservationDateMax.Value, ClientContext.Current.InstalledLicence.Country).FirstOrDefault(item => item.Id.Equals(FilterModule.CurrentEntity.SelectPeriodId));
                            field.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.SelectPeriod", this.FilterModule.CurrentEntity.Kind.GetResourceString(), currentPeriod.Name, this.FilterModule.CurrentEntity.PeriodDateFrom.Value.ToString("d", CultureInfo.CurrentCulture), this.FilterModule.CurrentEntity.PeriodDateTo.Value.ToString("d", CultureInfo.CurrentCulture));
                        }

                        if (this.FilterModule.CurrentEntity.IsSelectDate)
                        {
                            field.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.SelectDate", this.FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture), this.FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture));
                        }

                        continue;
                    case "UF_DETAIL_LINE2":
                        // Same choice as ResultsComment: zero prints the IFIP comment and any
                        // other value prints the export comment.
                        field.Value = UserContext.Current.Specification.BreedingCalculation == 0 ? ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.ResultsCommentIFIP") : ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.ResultsCommentExport");
                        continue;
                    case "UF_DETAIL_LINE3":
                        // The count printed is that of the rows visible after grid filtering.
                        field.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.ReportStat", this.CurrentItem.Results.FilteredCount);
                        continue;
                    case "UF_APPNAME":
                        field.Value = ApplicationResources.Instance.GetString("//Application.Main.ReportFooter", ApplicationResources.Instance.GetString("//Application.Main.ApplicationName"), Progiciel.Windows.Application.Current.Millesime);
                        continue;
                    case "UF_DETAIL_CHART1":
                        field.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.TitleDistributionChart", this.CurrentItem.DistributionGraph1CriterionName);
                        continue;
                    case "UF_DETAIL_CHART2":
                        field.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.TitleDistributionChart", this.CurrentItem.DistributionGraph2CriterionName);
                        continue;
                    case "UF_DETAIL_CHART3":
                        field.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.TitleCahngeChart", this.CurrentItem.ChangeGraph1CriterionName);
                        continue;

                    case "UF_CHART1":
                    case "UF_CHART2":
                    case "UF_CHART3":
                        // Only image fields are switched to tile data; other field kinds with
                        // these names are left untouched.
                        if (field is Lanlavik.Reporting.Data.Behaviors.Request.ImageFieldData)
                        {
                            (field as Lanlavik.Reporting.Data.Behaviors.Request.ImageFieldData).Source = Lanlavik.Reporting.Data.Behaviors.Request.ImageFieldDataSource.TilesData;
                        }

                        break;
                }
            }
        }

        /// <summary>Gestionnaire d'événement pour les Chart sont récupérés dans le ViewColorTiles.</summary>
        /// <param name="e">Evénement déclencheur de la tâche de récupération des données graphiques.</param>
        /// <returns>Le chart à imprimer.</returns>
        protected Chart GetChartDataField(Lanlavik.Reporting.Data.Behaviors.NeedTileDataFieldEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // A new control is built for each chart request and bound to the current entity, so
            // the printed chart reflects the current graphs. An unknown field name returns null.
            Chart chart = null;
            switch (e.ImageField.Name)
            {
                case "UF_CHART1":
                    var control = new GraphDistribution1Control();
                    control.DataContext = this.CurrentItem;

                    chart = control.xGraphDistribution1;
                    break;
                case "UF_CHART2":
                    var control2 = new GraphDistribution2Control();
                    control2.DataContext = this.CurrentItem;

                    chart = control2.xGraphDistribution2;
                    break;
                case "UF_CHART3":
                    var control3 = new GraphChangeControl();
                    control3.DataContext = this.CurrentItem;

                    chart = control3.xGraphChange;
                    break;
            }

            return chart;
        }
        #endregion Reporting

        #region Production Unit
        /// <summary> Voir l'exploitation.</summary>
        [DependOn("CurrentItem.Results.CurrentPosition")]
        public ViewCommand ProductionUnitCommand
        {
            // DependOn on the current grid position re-evaluates the command whenever the selected
            // row changes.
            get { return this.GetValue(ProductionUnitCommandProperty); }
        }

        /// <summary>Définie un indicateur de savoir si le paramètre de la commande peut être exécuté.</summary>
        /// <param name="sender">La source d'où provient l'évènement.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        private static void ProductionUnitCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ResultCollectivePeriodResultModule> e)
        {
            // Active units are loaded on each evaluation. When the list is available, the command
            // is enabled only if the selected row's unit is in it.
            if (e.EntityView.CurrentItem.Results.CurrentItem != null)
            {
                var informations = e.EntityView.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadActiveProductionUnitsWithoutInputDelegation(e.EntityView.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext);
                if (informations.IsSuccess && !informations.Value.IsNullOrEmpty())
                {
                    e.CanExecute = informations.Value.FirstOrDefault(item => item.Id.IsEqual(e.EntityView.CurrentItem.Results.CurrentItem.ProductionUnitId)) != null;
                    return;
                }

                // When the list cannot be loaded or is empty, the command is enabled whenever a
                // row is selected.
                e.CanExecute = e.EntityView.CurrentItem.Results.CurrentItem != null;
                return;
            }

            e.CanExecute = false;
        }

        /// <summary>Exécute la commande du paramètre du menu 'ProductionUnitCommandProperty'.</summary>
        /// <param name="sender">La source d'où provient l'évènement.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        private static void ProductionUnitCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultCollectivePeriodResultModule> e)
        {
            if (e.EntityView.CurrentItem.Results.CurrentItem != null)
            {
                // All open windows are closed before the global navigation switches to the
                // selected row's farm group, farm and production unit.
                UIManager.CloseAll();
                NavigationContext navigation = e.EntityView.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
                navigation.FarmGroupId = e.EntityView.CurrentItem.Results.CurrentItem.ProductionUnit.FarmGroupId;
                navigation.FarmId = e.EntityView.CurrentItem.Results.CurrentItem.ProductionUnit.FarmId;
                navigation.ProductionUnitId = e.EntityView.CurrentItem.Results.CurrentItem.ProductionUnitId;
                e.EntityView.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).UpdateGlobalNavigationContext(navigation);
            }
        }
        #endregion Production Unit
        #endregion
    }
}
