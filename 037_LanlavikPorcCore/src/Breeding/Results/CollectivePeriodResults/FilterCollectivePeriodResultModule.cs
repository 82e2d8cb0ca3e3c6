/*
 * Drives the filter form for collective period results: period navigation commands, a production
 * unit lookup, a sow filter dialog and validation of the filter. Initialize stores the owning
 * module and the observation date bounds, and the bounds go into static fields that the static
 * command handlers read. The First and Previous CanExecute handlers reload Periods from
 * CollectivePeriodResultRule, and the other period handlers and the tooltip read that list. A
 * period id is the kind's data value followed by an index: the Last command targets index 0 and
 * the First command targets Count - 1. Changing the sow filter or clearing the filters recomputes
 * the production units, which both fill the current filter and restrict the lookup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Administration;
using ResultCollectivePeriodResult = Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResult;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows;
using static Lanlavik.Porc.Core.BusinessErrorKindsCore;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    /// <summary>
    /// Filter module editing a UIFilterCollectivePeriodResult through its view. The command
    /// handlers are static and reach the instance through e.EntityView. The change and validation
    /// handlers are attached once in the static constructor and forward to the module that owns the
    /// raising view.
    /// </summary>
    public class FilterCollectivePeriodResultModule : POFilterModule<UIFilterCollectivePeriodResult, ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView>
    {
        /// <summary>
        /// Description of the module.
        /// </summary>
        public static readonly ObjectDescription<FilterCollectivePeriodResultModule> Description = new ObjectDescription<FilterCollectivePeriodResultModule>(ObjectScope.Instance);

        #region Private_fields

        /// <summary>
        /// Owner passed to Initialize; null until then, which also makes ParentHandlersRepository
        /// null.
        /// </summary>
        private IUIModule _moduleOwner;
        /// <summary>
        /// Static, so every instance of this module shares it and the latest Initialize call sets
        /// it for all of them. The First and Previous CanExecute handlers load Periods only when
        /// both bounds have a value.
        /// </summary>
        private static DateTime? _observationDateMin;
        /// <summary>
        /// Upper bound paired with _observationDateMin; both are passed to
        /// LoadCollectivePeriodSelect together with the licence country.
        /// </summary>
        private static DateTime? _observationDateMax;

        // La liste des unités de production compatibles avec le filtre traceurs
        private List<Guid> _compatibleWithSowFilterProductionUnitIds;

        #endregion Private_fields

        #region Public_properties

        /// <summary>
        /// Gets the parent handlers repository.
        /// </summary>
        /// <value>
        /// The parent handlers repository.
        /// </value>
        protected override IHandlersRepository ParentHandlersRepository
        {
            get
            {
                // The as-cast yields null when the owner does not implement IHandlersRepository or
                // Initialize has not been called yet.
                return _moduleOwner as IHandlersRepository;
            }
        }

        /// <summary>
        /// The module given to Initialize (null before the call).
        /// </summary>
        internal IUIModule ModuleOwner
        {
            get
            {
                return _moduleOwner;
            }
        }

        #endregion Public_properties

        #region Public_Methods

        /// <summary>
        /// Initialize the bindings for this form.
        /// Must be call before executing the ShowDialog or ShowContent method.
        /// </summary>
        public void Initialize(ResultCollectivePeriodResultModule module, DateTime? observationDateMin,
            DateTime? observationDateMax)
        {
            // The owner is kept only as IUIModule; ParentHandlersRepository casts it back when
            // needed.
            _moduleOwner = module;
            // Overwrites the static bounds for every instance of the module, not just this one.
            _observationDateMin = observationDateMin;
            _observationDateMax = observationDateMax;
        }

        #endregion

        /// <summary>
        /// Liste des périodes
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<CollectivePeriodResultSelect> Periods { get; set; }
        /// <summary>
        /// Gets the first period command.
        /// </summary>
        /// <value>
        /// The first period command.
        /// </value>
        [DependOn("CurrentItem.SelectPeriodId")]
        [DependOn("IsInitialized")]
        public ViewCommand FirstPeriodCommand
        {
            get { return GetValue(FirstPeriodCommandProperty); }
        }

        /// <summary>
        /// First period Command Property.
        /// </summary>
        public static readonly ViewCommandProperty<FilterCollectivePeriodResultModule> FirstPeriodCommandProperty = new ViewCommandProperty<FilterCollectivePeriodResultModule>(
            "FirstPeriodCommand", FirstPeriodCommandProperty_Execute, FirstPeriodCommandProperty_CanExecute);

        /// <summary>
        /// Reloads Periods on every evaluation, so the list follows the current kind and date
        /// bounds. The Previous, Next and Last execute handlers and the tooltip read the list
        /// refreshed here. When the period option is off, or the kind or either bound is missing,
        /// CanExecute is left as it was.
        /// </summary>
        private static void FirstPeriodCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<FilterCollectivePeriodResultModule> e)
        {
            if (e.EntityView.CurrentItem.IsSelectPeriod.GetValueOrDefault())
            {
                if (e.EntityView.CurrentItem.Kind.HasValue && _observationDateMin.HasValue && _observationDateMax.HasValue)
                {
                    e.EntityView.Periods = CollectivePeriodResultRule.LoadCollectivePeriodSelect(e.EntityView.CurrentItem.Kind.Value, _observationDateMin.GetValueOrDefault(), _observationDateMax.GetValueOrDefault(),
                        ClientContext.Current.InstalledLicence.Country);
                    // The index is parsed from the id after its first character, so the kind's
                    // data value is taken as one character. A null id or a failed parse leaves the
                    // index at 0, because TryParse outputs 0 on failure.
                    var id = 0;
                    if (e.EntityView.CurrentItem.SelectPeriodId != null)
                        Int32.TryParse(e.EntityView.CurrentItem.SelectPeriodId.Substring(1), out id);
                    // Enabled until the index reaches the highest one. Example: with 12 periods,
                    // "K3" gives 3 < 11, enabled, while "K11" gives 11 < 11, disabled. With an
                    // empty list Count - 1 is -1, so the command stays disabled.
                    e.CanExecute = id < e.EntityView.Periods.Count - 1;
                }
            }
        }

        private static void FirstPeriodCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<FilterCollectivePeriodResultModule> e)
        {
            // Opens an edit on the current item before changing it, unless one is already open.
            if (!e.EntityView.CurrentItem.IsEditing) e.EntityView.CurrentItem.BeginEdit();

            // Reloads the list here as well, so Count matches the current kind and bounds before
            // the id is built.
            e.EntityView.Periods = CollectivePeriodResultRule.LoadCollectivePeriodSelect(e.EntityView.CurrentItem.Kind.Value, _observationDateMin.GetValueOrDefault(), _observationDateMax.GetValueOrDefault(),
                ClientContext.Current.InstalledLicence.Country);
            // Builds the id of the highest index: a kind value "K" with 12 periods gives "K11".
            e.EntityView.CurrentItem.SelectPeriodId = e.EntityView.CurrentItem.Kind.GetDataValue() + (e.EntityView.Periods.Count - 1).ToString(CultureInfo.CurrentCulture);
            // Looks the new id up with case-sensitive Equals; when no period matches, the filter
            // dates keep their previous values.
            var item = e.EntityView.Periods.FirstOrDefault(period => period.Id.Equals(e.EntityView.CurrentItem.SelectPeriodId));
            if (item != null)
            {
                // Copies the period's bounds into the filter dates; the SelectPeriodId change
                // handler applies the same mapping.
                e.EntityView.CurrentItem.PeriodDateFrom = item.StartDate;
                e.EntityView.CurrentItem.PeriodDateTo = item.EndDate;
            }
        }

        /// <summary>
        /// Gets the previous page command.
        /// </summary>
        /// <value>
        /// The previous period command.
        /// </value>
        [DependOn("CurrentItem.SelectPeriodId")]
        [DependOn("IsInitialized")]
        public ViewCommand PreviousPeriodCommand
        {
            get { return GetValue(PreviousPeriodCommandProperty); }
        }

        /// <summary>
        /// Previous period Command Property.
        /// </summary>
        public static readonly ViewCommandProperty<FilterCollectivePeriodResultModule> PreviousPeriodCommandProperty = new ViewCommandProperty<FilterCollectivePeriodResultModule>(
            "PreviousPeriodCommand", PreviousPeriodCommandProperty_Execute, PreviousPeriodCommandProperty_CanExecute);

        /// <summary>
        /// Same test as the First command, because Previous also moves toward higher indexes. It
        /// shares the Count - 1 limit and reloads Periods the same way.
        /// </summary>
        private static void PreviousPeriodCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<FilterCollectivePeriodResultModule> e)
        {
            if (e.EntityView.CurrentItem.IsSelectPeriod.GetValueOrDefault())
            {
                if (e.EntityView.CurrentItem.Kind.HasValue && _observationDateMin.HasValue && _observationDateMax.HasValue)
                {
                    e.EntityView.Periods = CollectivePeriodResultRule.LoadCollectivePeriodSelect(e.EntityView.CurrentItem.Kind.Value, _observationDateMin.GetValueOrDefault(), _observationDateMax.GetValueOrDefault(),
                        ClientContext.Current.InstalledLicence.Country);
                    var id = 0;
                    if (e.EntityView.CurrentItem.SelectPeriodId != null)
                        Int32.TryParse(e.EntityView.CurrentItem.SelectPeriodId.Substring(1), out id);
                    e.CanExecute = id < e.EntityView.Periods.Count - 1;
                }
            }
        }

        /// <summary>
        /// Does not reload Periods; it uses the list last set by a First or Previous CanExecute
        /// evaluation.
        /// </summary>
        private static void PreviousPeriodCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<FilterCollectivePeriodResultModule> e)
        {
            // Null or unparsable ids count as index 0, so Previous then goes to index 1.
            var id = 0;
            if (e.EntityView.CurrentItem.SelectPeriodId != null)
                Int32.TryParse(e.EntityView.CurrentItem.SelectPeriodId.Substring(1), out id);

            if (!e.EntityView.CurrentItem.IsEditing) e.EntityView.CurrentItem.BeginEdit();

            // Moves one index up: "K3" becomes "K4".
            e.EntityView.CurrentItem.SelectPeriodId = e.EntityView.CurrentItem.Kind.GetDataValue() + (id + 1).ToString(CultureInfo.CurrentCulture);
            var item = e.EntityView.Periods.FirstOrDefault(period => period.Id.Equals(e.EntityView.CurrentItem.SelectPeriodId));
            if (item != null)
            {
                e.EntityView.CurrentItem.PeriodDateFrom = item.StartDate;
                e.EntityView.CurrentItem.PeriodDateTo = item.EndDate;
            }
        }

        /// <summary>
        /// Gets the next page command.
        /// </summary>
        /// <value>
        /// The next period command.
        /// </value>
        [DependOn("CurrentItem.SelectPeriodId")]
        [DependOn("IsInitialized")]
        public ViewCommand NextPeriodCommand
        {
            get { return GetValue(NextPeriodCommandProperty); }
        }

        /// <summary>
        /// Next period Command Property.
        /// </summary>
        public static readonly ViewCommandProperty<FilterCollectivePeriodResultModule> NextPeriodCommandProperty = new ViewCommandProperty<FilterCollectivePeriodResultModule>(
            "NextPeriodCommand", NextPeriodCommandProperty_Execute, NextPeriodCommandProperty_CanExecute);

        /// <summary>
        /// Next moves toward index 0, so it is enabled while the parsed index is above 0. Unlike
        /// First and Previous, it needs neither the kind nor the date bounds and does not reload
        /// Periods.
        /// </summary>
        private static void NextPeriodCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<FilterCollectivePeriodResultModule> e)
        {
            if (e.EntityView.CurrentItem.IsSelectPeriod.GetValueOrDefault())
            {
                var id = 0;
                if (e.EntityView.CurrentItem.SelectPeriodId != null)
                    Int32.TryParse(e.EntityView.CurrentItem.SelectPeriodId.Substring(1), out id);
                // Example: "K3" gives 3 > 0, enabled; "K0", a null id or an unparsable id gives 0,
                // disabled.
                e.CanExecute = id > 0;
            }
        }

        private static void NextPeriodCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<FilterCollectivePeriodResultModule> e)
        {
            var id = 0;
            if (e.EntityView.CurrentItem.SelectPeriodId != null)
                Int32.TryParse(e.EntityView.CurrentItem.SelectPeriodId.Substring(1), out id);

            if (!e.EntityView.CurrentItem.IsEditing) e.EntityView.CurrentItem.BeginEdit();

            // Moves one index down: "K3" becomes "K2". The period is looked up in the list from
            // the last First or Previous CanExecute evaluation.
            e.EntityView.CurrentItem.SelectPeriodId = e.EntityView.CurrentItem.Kind.GetDataValue() + (id - 1).ToString(CultureInfo.CurrentCulture);
            var item = e.EntityView.Periods.FirstOrDefault(period => period.Id.Equals(e.EntityView.CurrentItem.SelectPeriodId));
            if (item != null)
            {
                e.EntityView.CurrentItem.PeriodDateFrom = item.StartDate;
                e.EntityView.CurrentItem.PeriodDateTo = item.EndDate;
            }
        }

        /// <summary>
        /// Gets the last page command.
        /// </summary>
        /// <value>
        /// The last period command.
        /// </value>
        [DependOn("CurrentItem.SelectPeriodId")]
        public ViewCommand LastPeriodCommand
        {
            // Unlike the other period commands, re-evaluation is declared only on SelectPeriodId
            // and not on IsInitialized.
            get { return GetValue(LastPeriodCommandProperty); }
        }

        /// <summary>
        /// Last period Command Property.
        /// </summary>
        public static readonly ViewCommandProperty<FilterCollectivePeriodResultModule> LastPeriodCommandProperty = new ViewCommandProperty<FilterCollectivePeriodResultModule>(
            "LastPeriodCommand", LastPeriodCommandProperty_Execute, LastPeriodCommandProperty_CanExecute);

        /// <summary>
        /// Same condition as Next, since Last also heads toward index 0 and is pointless once
        /// there.
        /// </summary>
        private static void LastPeriodCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<FilterCollectivePeriodResultModule> e)
        {
            if (e.EntityView.CurrentItem.IsSelectPeriod.GetValueOrDefault())
            {
                var id = 0;
                if (e.EntityView.CurrentItem.SelectPeriodId != null)
                    Int32.TryParse(e.EntityView.CurrentItem.SelectPeriodId.Substring(1), out id);
                e.CanExecute = id > 0;
            }
        }

        private static void LastPeriodCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<FilterCollectivePeriodResultModule> e)
        {
            if (!e.EntityView.CurrentItem.IsEditing) e.EntityView.CurrentItem.BeginEdit();

            // Index 0 is the target of Last, e.g. "K0"; the dates change only if the current
            // Periods list holds that id.
            e.EntityView.CurrentItem.SelectPeriodId = e.EntityView.CurrentItem.Kind.GetDataValue() + "0";
            var item = e.EntityView.Periods.FirstOrDefault(period => period.Id.Equals(e.EntityView.CurrentItem.SelectPeriodId));
            if (item != null)
            {
                e.EntityView.CurrentItem.PeriodDateFrom = item.StartDate;
                e.EntityView.CurrentItem.PeriodDateTo = item.EndDate;
            }
        }

        #region ProductionUnitsCommand

        /// <summary>
        /// Gets the production units command.
        /// </summary>
        /// <value>
        /// The production units command.
        /// </value>
        public ViewCommand ProductionUnitsCommand
        {
            get { return GetValue(ProductionUnitsCommandProperty); }
        }

        /// <summary>
        /// Production units Command Property.
        /// </summary>
        public static readonly ViewCommandProperty<FilterCollectivePeriodResultModule> ProductionUnitsCommandProperty = new ViewCommandProperty<FilterCollectivePeriodResultModule>(
            "ProductionUnitsCommand", ProductionUnitsCommandProperty_Execute);

        /// <summary>
        /// Handles the Execute event of the ProductionUnitsCommandProperty control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ViewCommandExecutedEventArgs{FilterCollectivePeriodResultModule}" /> instance containing the event data.</param>
        private static void ProductionUnitsCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<FilterCollectivePeriodResultModule> e)
        {
            // Opens a multi-select lookup preselected with a copy of the current production unit
            // ids.
            var helper = LookupHelper.CreateHelper(e.EntityView);

            helper.KindId = "CollectivePeriodResultProductionUnitLookup";
            helper.SelectedKeys = e.EntityView.CurrentItem.ProductionUnitIds.ToList();
            helper.IsMultiSelection = true;
            // Subscribes the instance handler so that the lookup receives the
            // sow-filter-compatible ids as AllowedProductionUnitIds when it initializes.
            LookupCollectivePeriodResultProductionUnitModule.LookupEvents[helper].Initialize +=
                e.EntityView.FilterCollectivePeriodResultModule_Initialize;

            // On OK with at least one key, the selection replaces the current ids. An OK with
            // nothing selected, or any other result, keeps them unchanged.
            if (helper.ShowDialog() == DialogResult.Ok && helper.SelectedKeys.Count > 0)
            {
                e.EntityView.CurrentItem.ProductionUnitIds.Clear();
                foreach (Guid item in helper.SelectedKeys)
                    e.EntityView.CurrentItem.ProductionUnitIds.Add(item);
            }
        }

        #endregion

        #region ProductionUnitsLookup

        // Lors de l'initialisation, mettre en paramètre la liste des unités de production compatibles avec le filtre traceurs
        private void FilterCollectivePeriodResultModule_Initialize(object sender, InitializeLookupModuleEventArgs<CollectivePeriodResultProductionUnitParams> e)
        {
            // Null when the sow filter is empty or has not yet been processed; otherwise holds the
            // ids kept by OnSowFilterChanged.
            e.Params.AllowedProductionUnitIds = _compatibleWithSowFilterProductionUnitIds;
        }

        #endregion ProductionUnitsLookup

        #region Sow filter

        /// <summary>
        /// Recomputes the production units after the sow filter changes or the filters are cleared,
        /// then replaces CurrentItem.ProductionUnitIds with the result.
        /// </summary>
        private void OnSowFilterChanged()
        {
            // Reset first, so that an empty sow filter or a failed load leaves the lookup without
            // an allowed list.
            _compatibleWithSowFilterProductionUnitIds = null;

            var unitIds = new List<Guid>();

            // Charger les unités de production liées à Eleveur + Production
            var context = InstanceFor<NavigationDataProvider>().CurrentNavigationContext;
            // Loads the units available for the current navigation context, user and profile.
            var br = InstanceFor<CollectivePeriodResultProductionUnitDataProvider>().LoadCollectivePeriodResultProductionUnits(
                context.POContext, UserContext.Current.Id, UserContext.Current.Profile.Id);

            // When the load fails or returns nothing, unitIds stays empty. The filter then ends
            // with no production unit, which CheckFilterCollectivePeriodResult reports as an
            // error.
            if (CheckBusinessResult(br) && !br.Value.IsNullOrEmpty())
            {
                // Starts from the ProductionInitId of every loaded unit.
                unitIds = br.Value.Select(up => up.ProductionInitId).ToList();

                // Calculer les unités de production compatibles avec le filtre de traceurs
                if (!CurrentItem.SowFilter.IsEmpty())
                {
                    if (!CurrentItem.SowFilter.RepositoryBreedIds.IsNullOrEmpty())
                    {
                        // Lier avec le filtre traceurs pour obtenir la liste des races réelles via les entrées référentiels et ne récupérer que les unités de production liées à des races réelles
                        var brProductionUnits = ServiceProviderHelper<ICollectivePeriodResultService>.Instance.LoadProductionUnitWithBreedLinkedWithRepositoryBreeds(CurrentItem.SowFilter.RepositoryBreedIds);
                        // Keeps the loaded units that the service also returns, in loaded order:
                        // loaded [A, B, C] and returned [C, A, D] give [A, C]. If the service call
                        // fails, the full loaded list is kept.
                        if (CheckBusinessResult(brProductionUnits))
                            unitIds = unitIds.Where(id => brProductionUnits.Value.Contains(id)).ToList();
                    }

                    // Stored only when the sow filter is not empty; when its RepositoryBreedIds is
                    // empty this is the whole loaded list.
                    _compatibleWithSowFilterProductionUnitIds = unitIds;
                }
            }

            // Refills the existing collection in place rather than assigning a new one.
            CurrentItem.ProductionUnitIds.Clear();
            foreach (var unitId in unitIds)
                CurrentItem.ProductionUnitIds.Add(unitId);
        }

        protected override void OnClearFilters()
        {
            // Base clearing runs first, and the production units are then recomputed from the sow
            // filter as it stands after that clearing.
            base.OnClearFilters();

            OnSowFilterChanged();
        }

        #endregion

        #region Sow filter

        /// <summary>
        /// Gets the sow filter command.
        /// </summary>
        /// <value>
        /// The sow filter command.
        /// </value>
        public ViewCommand SowFilterCommand
        {
            get { return GetValue(SowFilterCommandProperty); }
        }

        /// <summary>
        /// Sow filter Command Property.
        /// </summary>
        public static readonly ViewCommandProperty<FilterCollectivePeriodResultModule> SowFilterCommandProperty = new ViewCommandProperty<FilterCollectivePeriodResultModule>(
            "SowFilterCommand", SowFilterCommandProperty_Execute);

        /// <summary>
        /// Opens the sow filter form on the editing copy of the current sow filter; the form hands
        /// its result back through SaveSowFilterResult.
        /// </summary>
        private static void SowFilterCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<FilterCollectivePeriodResultModule> e)
        {
            var param = new SowFilterCollectivePeriodResultParameter();
            param.Context = e.EntityView;
            param.SowFilterResult = e.EntityView.CurrentItem.SowFilter.UpdatingEntity;
            param.SaveHandler = e.EntityView.SaveSowFilterResult;

            SowFilterCollectivePeriodResultFormProxy.Instance.ShowDialog(false, param);
        }

        /// <summary>
        /// Save the sow filter result into the current filter.
        /// </summary>
        /// <param name="sowFilterResult">The sow filter result.</param>
        private void SaveSowFilterResult(SowFilterCollectivePeriodResult sowFilterResult)
        {
            // A null result is rejected before anything is copied into the filter.
            if (sowFilterResult == null)
                throw new ArgumentNullException("sowFilterResult");

            // Copies the dialog's values into the current sow filter, which OnSowFilterChanged
            // then reads.
            CurrentItem.SowFilter.SetValues(sowFilterResult, true);

            // Update the compatible SowFilter production units
            OnSowFilterChanged();
        }

        #endregion Sow filter

        /// <summary>
        /// Gets the type of the filter rights.
        /// A filter collective period is visible if a repository is defined.
        /// </summary>
        /// <value>
        /// The type of the filter rights.
        /// </value>
        public RightType FilterRightType
        {
            get
            {
                //Use of RepositoryDataProvider because apt don't import rules in account.
                var resultLoadRepositories = InstanceFor<RepositoryDataProvider>().LoadRepositories(RepositoryKind.UNKNOWN);
                // The return value is not used; success is tested again in the return expression.
                CheckBusinessResult(resultLoadRepositories);

                //Dans le cas du processus terminé, on veut soit l'onglet soit rien en terme de traçabilité
                return RightTypeHelper.VisibilityToRightType(resultLoadRepositories.IsSuccess &&
                    resultLoadRepositories.Value != null && resultLoadRepositories.Value.Any());
            }
        }

        #region Select Period

        ///<summary>
        /// Gets string of each period
        /// </summary>
        [DependOn("CurrentItem.SelectPeriodId")]
        [DependOn("IsInitialized")]
        public string SelectionPeriodToolTip
        {
            // Returns an empty string when the period option is off, Periods has not been loaded,
            // or no period has the selected id.
            get
            {
                var strToolTip = string.Empty;
                if (CurrentItem.IsSelectPeriod.GetValueOrDefault() && Periods != null)
                {
                    // Matches ids case-insensitively, unlike the period command handlers and the
                    // change handler, which use plain Equals.
                    var item = Periods.FirstOrDefault(period => period.Id.Equals(CurrentItem.SelectPeriodId, StringComparison.InvariantCultureIgnoreCase));
                    if (item != null)
                    {
                        // Formats the resource text with the matched period's start and end date.
                        strToolTip = ApplicationResources.Instance.GetString(
                             "Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.CollectivePeriodResultSelectTooltip",
                             item.StartDate, item.EndDate);
                    }
                }
                return strToolTip;
            }
        }

        /// <summary>
        /// Attaches once for the type the period change and validation handlers to the shared static
        /// property and instance descriptors; each runs on the module of the view that raises it.
        /// </summary>
        static FilterCollectivePeriodResultModule()
        {
            // The property and instance descriptors are static and shared by all views, so the
            // handlers are attached once per type instead of once per module.
            ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView.SelectPeriodIdProperty.Changed += OnSelectPeriodIdProperty_Changed;
            ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView.UIFilterCollectivePeriodResultViewInstance.Validating += OnFilterCollectivePeriodResultViewInstance_Validating;
        }

        /// <summary>
        /// Create a new instance of <see cref="Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.FilterCollectivePeriodResultModule" /> class.
        /// </summary>
        public FilterCollectivePeriodResultModule()
        {
        }

        private static void OnSelectPeriodIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIFilterCollectivePeriodResult, ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView, string> e)
        {
            // Handles the event only when the view's module is of this type; for other modules it
            // does nothing.
            var module = e.EntityView.Module as FilterCollectivePeriodResultModule;
            if (module != null)
            {
                module.SelectPeriodIdProperty_Changed(sender, e);
            }
        }

        private static void OnFilterCollectivePeriodResultViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<UIFilterCollectivePeriodResult, ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView> e)
        {
            // Same dispatch as for the period change: views owned by another kind of module skip
            // this validation.
            var module = e.EntityView.Module as FilterCollectivePeriodResultModule;
            if (module != null)
            {
                module.FilterCollectivePeriodResultViewInstance_Validating(sender, e);
            }
        }

        /// <summary>
        /// Select period id changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs{Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.UIFilterCollectivePeriodResult,Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView,System.String}" /> instance containing the event data.</param>
        private void SelectPeriodIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIFilterCollectivePeriodResult, ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView, string> e)
        {
            // There is nothing to map before a First or Previous CanExecute evaluation has loaded
            // Periods.
            if (Periods == null)
                return;

            // Keeps the period dates in step whenever SelectPeriodId changes, whether through the
            // commands or directly on the view. An unknown id leaves the dates as they were.
            var item = Periods.FirstOrDefault(period => period.Id.Equals(e.CurrentValue));
            if (item != null)
            {
                e.EntityView.PeriodDateFrom = item.StartDate;
                e.EntityView.PeriodDateTo = item.EndDate;
            }
        }

        private void FilterCollectivePeriodResultViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<UIFilterCollectivePeriodResult, ResultCollectivePeriodResult.UIFilterCollectivePeriodResultView> e)
        {
            // Validates the entity being edited with CheckFilterCollectivePeriodResult and reports
            // the collected errors through the view.
            e.EntityView.CheckBusinessResult(CheckFilterCollectivePeriodResult(e.EntityView.UpdatingEntity));
        }
        #endregion Select Period

        /// <summary>
        /// Check validity of UIFilterCollectivePeriodResult
        /// </summary>
        /// <param name="filter">Filter to control</param>
        /// <returns>businessResult with construct message </returns>
        public BusinessResult CheckFilterCollectivePeriodResult(UIFilterCollectivePeriodResult filter)
        {
            // Errors accumulate in this one result, so several rules can fail together.
            var br = new BusinessResult();

            // The first three checks form an else-if chain. With the period option on and an id
            // set, the date checks still run if the date option is also on. With the period option
            // on and no id, the date checks are skipped.
            if (!filter.IsSelectPeriod && !filter.IsSelectDate)// Au moins une case à cocher Historique ou Période doit être cochée
            {
                br.AddError(() => filter.IsSelectDate, CollectivePeriodResult.KindError, "Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.CollectivePeriodResultKindError");
            }
            else if (filter.IsSelectPeriod && filter.SelectPeriodId == null) // Si historique cochée, la période doit être complétée
            {
                br.AddError(() => filter.SelectPeriodId, CollectivePeriodResult.KindPeriodInvalid, "Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.CollectivePeriodResultDateMandatory");
            }
            else if (filter.IsSelectDate)
            {
                // When both dates are present, only their order is checked.
                if (filter.DateFrom.HasValue && filter.DateTo.HasValue)
                {
                    // The error is attached to DateTo when DateHelper reports the start later than
                    // the end.
                    if (DateHelper.IsGreaterThan(filter.DateFrom, filter.DateTo)) // Affichage en rouge quand la date de début est supérieur à la date de fin
                    {
                        br.AddError(() => filter.DateTo, CollectivePeriodResult.DateError, "Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.CollectivePeriodResultDateError");
                    }
                }
                else
                {
                    // Each missing date gets its own error, so two missing dates give two errors
                    // on different properties.
                    if (!filter.DateFrom.HasValue) // Si période cochée, la période doit être complétée
                    {
                        br.AddError(() => filter.DateFrom, CollectivePeriodResult.DateMandatory, "Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.CollectivePeriodResultDateMandatory");
                    }
                    if (!filter.DateTo.HasValue) // Si période cochée, la période doit être complétée
                    {
                        br.AddError(() => filter.DateTo, CollectivePeriodResult.DateMandatory, "Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.CollectivePeriodResultDateMandatory");
                    }
                }
            }

            // Checked whatever the options above: the date option on, no dates and no units yields
            // three errors.
            if (!filter.ProductionUnitIds.Any())
                br.AddError(CollectivePeriodResult.ProductionUnitIdsError, "Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.CollectivePeriodResultProductionUnitIdsError");

            // Returned even without errors; callers decide through CheckBusinessResult.
            return br;
        }
    }
}
