/*
 * Drives a results screen that groups breeding activity criteria by localization, with up to
 * twelve localization columns in a grid. On initialization it fetches a default filter for the
 * navigation's production unit, wires filter-module events and report-manager callbacks, then
 * loads data once. Applying filters, clearing them and a manager refresh each end in LoadData.
 * LoadData calls the follow-up service, derives criteria and a total average, builds the grid with
 * grouping localization ids ordered by full path code, then flips DataChanged so the dependent
 * header and column-visibility properties re-evaluate. ShowResult opens a covering, farrowing or
 * weaning log form for the localizations behind a clicked column, and NeedUniqueFieldsData fills
 * report header fields from the current filter.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps
{
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Breeding.Logs.Coverings;
    using Lanlavik.Porc.Core.Breeding.Logs.Farrowings;
    using Lanlavik.Porc.Core.Breeding.Logs.Weanings;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps;
    using Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps.ResultLocalizationFollowUp;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Localizations;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Common.Reports;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Reporting.Data.Behaviors.Request;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Rights;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Module suivi de résultats par entité(de type localisations).
    /// </summary>
    public class ResultLocalizationFollowUpModule
        : POItemModule<UILocalizationFollowUp, UILocalizationFollowUpView>
    {
        /// <summary>
        /// Export vers Excel.
        /// </summary>
        public static readonly ViewCommandProperty<ResultLocalizationFollowUpModule> SaveToExcelCommandProperty
            = new ViewCommandProperty<ResultLocalizationFollowUpModule>(
                    "SaveToExcelCommand",
                    SaveToExcelCommandProperty_Execute,
                    SaveToExcelCommandProperty_CanExecute
                    );

        /// <summary>
        /// Gets the <see cref="SaveToExcelCommandProperty"/>'s value for this object.
        /// </summary>
        public ViewCommand SaveToExcelCommand
        {
            get { return GetValue(SaveToExcelCommandProperty); }
        }

        /// <summary>
        /// The handler receives the module instance through e.EntityView and defers to the virtual
        /// OnSaveToExcelCanExecute, so a derived module can change when export is offered without
        /// touching the static property.
        /// </summary>
        private static void SaveToExcelCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ResultLocalizationFollowUpModule> e)
        {
            e.CanExecute = e.EntityView.OnSaveToExcelCanExecute();
        }

        /// <summary>
        /// The export itself runs on the shared form proxy singleton and does not use the module
        /// instance from the event args; whether it may run is decided only by the CanExecute
        /// handler above.
        /// </summary>
        private static void SaveToExcelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultLocalizationFollowUpModule> e)
        {
            // Do the job
            UIFormProxy<ResultLocalizationFollowUpFormProxy>.Instance.SaveToExcelExecute();
        }

        /// <summary>
        /// Evaluates <see cref="SaveToExcelCommandProperty"/> availability .
        /// </summary>
        /// <returns>True if the command <see cref="SaveToExcelCommandProperty"/> can be executed, else false.</returns>
        public virtual bool OnSaveToExcelCanExecute()
        {
            // Export is offered only when a result item exists and its grid Details collection
            // holds at least one row. Before the first load, or after a failed load that leaves an
            // empty UILocalizationFollowUp, the command is disabled.
            return CurrentItem != null && !CurrentItem.UpdatingEntity.Details.IsNullOrEmpty();
        }

        /// <summary>
        /// DataContext Brrding de type valeur.
        /// </summary>
        public static readonly ViewValueProperty<ResultLocalizationFollowUpModule, bool> BreedingPreferenceContextChangedProperty
            = new ViewValueProperty<ResultLocalizationFollowUpModule, bool>("BreedingPreferenceContextChanged");

        /// <summary>
        /// Define if BreedingPreferenceContext has changed
        /// </summary>
        public bool BreedingPreferenceContextChanged
        {
            get { return GetValue(BreedingPreferenceContextChangedProperty); }
            set { this.SetValue(BreedingPreferenceContextChangedProperty, value); }
        }

        /// <summary>
        /// Context-bound storage for the module's breeding preference context; its Changed event is
        /// subscribed once, in the static constructor, rather than per instance.
        /// </summary>
        private static UIContextValueProperty<ItemOfEntity<UILocalizationFollowUp>, ResultLocalizationFollowUpModule, BreedingPreferenceContext> _breedingPreferenceContextProperty
            = new UIContextValueProperty<ItemOfEntity<UILocalizationFollowUp>, ResultLocalizationFollowUpModule, BreedingPreferenceContext>(
                "BreedingPreferenceContext");

        /// <summary>
        /// Gets or sets BreedingPreferenceContext DataContext
        /// </summary>
        public BreedingPreferenceContext BreedingPreferenceContext
        {
            get { return GetValue(_breedingPreferenceContextProperty); }
            set
            {
                this.SetValue(_breedingPreferenceContextProperty, value);
                // The flag is inverted rather than set to true, so every assignment produces a
                // different value and the properties declared
                // DependOn("BreedingPreferenceContextChanged") are notified. For example the first
                // set moves it from false to true and the next from true to false; only the change
                // matters, not the value.
                BreedingPreferenceContextChanged = !BreedingPreferenceContextChanged;
            }
        }

        /// <summary>
        /// A static constructor runs once for the type, so one handler serves every module
        /// instance; the affected instance is reached through e.EntityView in the handler.
        /// </summary>
        static ResultLocalizationFollowUpModule()
        {
            _breedingPreferenceContextProperty.Changed += _breedingPreferenceContextProperty_Changed;
        }

        private static void _breedingPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UILocalizationFollowUp>, ResultLocalizationFollowUpModule, BreedingPreferenceContext> e)
        {
            // Whenever the context property reports a change, the instance's context is reassigned
            // to the shared default context through the public setter, which also inverts
            // BreedingPreferenceContextChanged and so refreshes PreferenceInputProductionUnit.
            e.EntityView.BreedingPreferenceContext = UIContextBase<BreedingPreferenceContext>.DefaultContext;
        }

        /// <summary>
        /// Unité de production modifiée de type valeur.
        /// </summary>
        public static readonly ViewValueProperty<ResultLocalizationFollowUpModule, bool> ProductionUnitChangedProperty
            = new ViewValueProperty<ResultLocalizationFollowUpModule, bool>("ProductionUnitChanged");

        /// <summary>
        /// Define if production unit has changed
        /// </summary>
        public bool ProductionUnitChanged
        {
            get { return GetValue(ProductionUnitChangedProperty); }
            set { this.SetValue(ProductionUnitChangedProperty, value); }
        }

        /// <summary>
        /// Gets PreferenceInputProductionUnit
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get
            {
                // The preference dictionary is keyed by production unit id, taken from the filter
                // module's current item, so FilterModule.CurrentItem must exist whenever this is
                // read.
                if (BreedingPreferenceContext.BreedingPreference.PreferenceInputProductionUnits.ContainsKey(FilterModule.CurrentItem.ProductionUnitId))
                {
                    return BreedingPreferenceContext.BreedingPreference.PreferenceInputProductionUnits[FilterModule.CurrentItem.ProductionUnitId];
                }
                else
                {
                    // A missing key yields a fresh default instance instead of null, so LoadData
                    // always hands a non-null preference to the grid builder.
                    return new PreferenceInputProductionUnit();
                }
            }
        }

        /// <summary>
        /// Initializes a new ResultLocalizationFollowUpModule instance.
        /// </summary>
        public ResultLocalizationFollowUpModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // A global refresh from the manager reloads the grid from the filter item's current
            // values and then runs the filter module's apply command.
            Manager.RefreshExecuted += Manager_RefreshExecuted;
            // Going through the setter both stores the default context and inverts the change
            // flag, so dependent properties start from a known context before any view binds.
            this.BreedingPreferenceContext = UIContextBase<BreedingPreferenceContext>.DefaultContext;
        }

        /// <summary>
        /// Prepares the view to be used.
        /// </summary>
        public override void OnInitialized()
        {
            // Base initialization runs first; everything below resolves shared providers and
            // modules through InstanceFor.
            base.OnInitialized();

            // ProductionUnitId is read with .Value, so initialization throws
            // InvalidOperationException if the navigation context has no production unit.
            NavigationContext currentContext = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;

            // A blank filter is assigned before the service call so DefaultFilterEntity is never
            // null, even when LoadDefaultFilter gets a failed result and leaves it unchanged.
            DefaultFilterEntity = new FilterLocalizationFollowUp();
            // On success this replaces the blank filter with the service's defaults for that
            // production unit and today's date.
            LoadDefaultFilter(currentContext.ProductionUnitId.Value);

            // Paramétrage du Module de filtre
            FilterModule.SetDefaultFilter(DefaultFilterEntity);
            // The default filter is registered before Initialize, and the three filter event
            // handlers are attached only after it.
            FilterModule.Initialize(this);
            // Apply validates the filter and then loads; clear loads directly; the modifying
            // handler is empty, so editing filter fields alone never reloads the grid.
            FilterModule.ApplyFilters += FilterModule_ApplyFilters;
            FilterModule.ClearFilters += FilterModule_ClearFilters;
            FilterModule.ModifyingFilters += FilterModule_ModifyingFilters;

            // Réinitialise le gestionnaire de contenu de l'éditeur d'état associé au module
            ReportManager = InstanceFor<ReportManager>(ReportManager.Description);
            // The report manager calls NeedUniqueFieldsData when it needs dynamic field values
            // such as the title, farm name and the filter summary lines.
            ReportManager.NeedUniqueFieldsData = new Action<NeedUniqueFieldsDataEventArgs>(NeedUniqueFieldsData);
            // Preview, print with settings, quick print and PDF export all share one predicate, so
            // they are enabled and disabled together.
            ReportManager.PrintPreviewCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.PrintWithSettingsCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.QuickPrintCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.ExportToPdfCommandCanExecute = OnReportCommandCanExecute;

            // Changing the production unit in the filter view triggers a fresh fetch of default
            // dates, kind and localizations for the new unit; the grid itself is not reloaded
            // here.
            FilterLocalizationFollowUpView.ProductionUnitIdProperty.Changed += ProductionUnitIdProperty_Changed;
            // The first load uses the filter module's current entity; LoadData throws
            // ArgumentNullException if that entity is null.
            LoadData(FilterModule.CurrentEntity);
        }

        private void ProductionUnitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterLocalizationFollowUp, FilterLocalizationFollowUpView, Guid> e)
        {
            // The same service call as LoadDefaultFilter, but with the newly selected production
            // unit id from e.CurrentValue and today's date.
            BusinessResult<FilterLocalizationFollowUp> result = ServiceProviderHelper<ILocalizationFollowUpService>.Instance.LoadDefaultValue(
                UserContext.Current.Specification.Id,
                e.CurrentValue,
                DateTime.Today);

            // A failed result is reported through CheckBusinessResult and the block below is
            // skipped, so the filter keeps its previous dates, kind and localizations.
            CheckBusinessResult(result);

            if (result.IsSuccess)
            {
                this.DefaultFilterEntity = result.Value;
                // An edit is opened on the filter item before the four fields are copied, so these
                // values go in as an edit, unlike LoadData, which writes filter values with
                // SetValueWithoutEdit.
                FilterModule.CurrentItem.BeginEdit();
                FilterModule.CurrentItem.DateFrom = result.Value.DateFrom;
                FilterModule.CurrentItem.DateTo = result.Value.DateTo;
                FilterModule.CurrentItem.Kind = result.Value.Kind;
                FilterModule.CurrentItem.LocalizationIds = result.Value.LocalizationIds;
            }
        }

        /// <summary>
        /// Runs only during initialization, before the filter module is set up, and writes into
        /// DefaultFilterEntity instead of the live filter item.
        /// </summary>
        private void LoadDefaultFilter(Guid productionUnitId)
        {
            BusinessResult<FilterLocalizationFollowUp> result = ServiceProviderHelper<ILocalizationFollowUpService>.Instance.LoadDefaultValue(
                UserContext.Current.Specification.Id,
                productionUnitId,
                DateTime.Today);

            CheckBusinessResult(result);

            // On failure DefaultFilterEntity keeps the blank filter created in OnInitialized.
            if (result.IsSuccess)
            {
                this.DefaultFilterEntity = result.Value;
                DefaultFilterEntity.DateFrom = result.Value.DateFrom;
                DefaultFilterEntity.DateTo = result.Value.DateTo;
                DefaultFilterEntity.Kind = result.Value.Kind;
                DefaultFilterEntity.LocalizationIds = result.Value.LocalizationIds;
            }
        }

        /// <summary>
        /// Gets or sets the value of default filters for the module.
        /// </summary>
        protected FilterLocalizationFollowUp DefaultFilterEntity
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the filter's module.
        /// </summary>
        public FilterLocalizationFollowUpModule FilterModule
        {
            // The filter module is looked up through InstanceFor on every access rather than kept
            // in a field, so every use in this class goes through this lookup.
            get { return InstanceFor<FilterLocalizationFollowUpModule>(FilterLocalizationFollowUpModule.Description); }
        }

        /// <summary>
        /// Attached but empty: filter edits in progress cause no reload; reloads happen only on
        /// apply, clear or a manager refresh.
        /// </summary>
        private void FilterModule_ModifyingFilters(object sender, EventArgs e) { }

        private void Manager_RefreshExecuted(object sender, ExecutedEventArgs e)
        {
            // Loads with the filter item's UpdatingEntity, the values currently in the filter
            // form, and then executes the apply command so the filter module goes through its own
            // apply path.
            LoadData(FilterModule.CurrentItem.UpdatingEntity);
            FilterModule.ApplyFiltersCommand.Execute(null);
        }

        private void FilterModule_ClearFilters(object sender, ClearFiltersEventArgs<FilterLocalizationFollowUp> e)
        {
            // Clearing loads straight away with the cleared filter and does not run
            // LocalizationFollowUpRule validation first, unlike apply.
            LoadData(e.FilterEntity);
        }

        private void FilterModule_ApplyFilters(object sender, ApplyFiltersEventArgs<FilterLocalizationFollowUp> e)
        {
            // The validation result is reported through the filter module; only a passing check
            // reloads, so an invalid filter leaves the grid showing the previous result.
            if (FilterModule.CheckBusinessResult(LocalizationFollowUpRule.CheckFilterLocalizationFollowUp(e.FilterEntity)))
            {
                LoadData(e.FilterEntity);
            }
        }

        #region Variables Métier

        /// <summary>
        /// Data var de type valeur.
        /// </summary>
        public static readonly ViewValueProperty<ResultLocalizationFollowUpModule, bool> DataChangedProperty
            = new ViewValueProperty<ResultLocalizationFollowUpModule, bool>("DataChanged");

        /// <summary>
        /// Define if data has changed
        /// </summary>
        public bool DataChanged
        {
            // Toggled once at the end of each LoadData; the twelve header getters and eleven
            // period right getters depend on it, so each toggle re-evaluates all of them against
            // the new grouping ids.
            get { return GetValue(DataChangedProperty); }
            set { this.SetValue(DataChangedProperty, value); }
        }

        /// <summary>
        /// Gets LocalizationNameHeader1
        /// </summary>
        [DependOn("DataChanged")]
        public string LocalizationNameHeader1
        {
            get
            {
                // Header N shows the full path code of the grouping localization at index N-1, and
                // an empty string when there are N-1 or fewer ids. With three grouping ids,
                // headers 1 to 3 show codes and headers 4 to 12 are empty.
                if (CurrentItem == null || CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count <= 0)
                {
                    return string.Empty;
                }

                // A failed code lookup returns null here, not an empty string.
                return LocalizationFullPathCode(CurrentItem.UpdatingEntity.GroupingLocalizationIds[0]);
            }
        }

        /// <summary>
        /// Gets LocalizationNameHeader2
        /// </summary>
        [DependOn("DataChanged")]
        public string LocalizationNameHeader2
        {
            get
            {
                // Index 1 is read only when at least two grouping ids exist, so this header is
                // empty for zero or one id.
                if (CurrentItem == null || CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count <= 1)
                {
                    return string.Empty;
                }

                return LocalizationFullPathCode(CurrentItem.UpdatingEntity.GroupingLocalizationIds[1]);
            }
        }

        /// <summary>
        /// Gets LocalizationNameHeader3
        /// </summary>
        [DependOn("DataChanged")]
        public string LocalizationNameHeader3
        {
            get
            {
                if (CurrentItem == null || CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count <= 2)
                {
                    return string.Empty;
                }

                return LocalizationFullPathCode(CurrentItem.UpdatingEntity.GroupingLocalizationIds[2]);
            }
        }

        /// <summary>
        /// Gets LocalizationNameHeader4
        /// </summary>
        [DependOn("DataChanged")]
        public string LocalizationNameHeader4
        {
            get
            {
                if (CurrentItem == null || CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count <= 3)
                {
                    return string.Empty;
                }

                return LocalizationFullPathCode(CurrentItem.UpdatingEntity.GroupingLocalizationIds[3]);
            }
        }

        /// <summary>
        /// Gets LocalizationNameHeader5
        /// </summary>
        [DependOn("DataChanged")]
        public string LocalizationNameHeader5
        {
            get
            {
                if (CurrentItem == null || CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count <= 4)
                {
                    return string.Empty;
                }

                return LocalizationFullPathCode(CurrentItem.UpdatingEntity.GroupingLocalizationIds[4]);
            }
        }

        /// <summary>
        /// Gets LocalizationNameHeader6
        /// </summary>
        [DependOn("DataChanged")]
        public string LocalizationNameHeader6
        {
            get
            {
                if (CurrentItem == null || CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count <= 5)
                {
                    return string.Empty;
                }

                return LocalizationFullPathCode(CurrentItem.UpdatingEntity.GroupingLocalizationIds[5]);
            }
        }

        /// <summary>
        /// Gets LocalizationNameHeader7
        /// </summary>
        [DependOn("DataChanged")]
        public string LocalizationNameHeader7
        {
            get
            {
                if (CurrentItem == null || CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count <= 6)
                {
                    return string.Empty;
                }

                return LocalizationFullPathCode(CurrentItem.UpdatingEntity.GroupingLocalizationIds[6]);
            }
        }

        /// <summary>
        /// Gets LocalizationNameHeader8
        /// </summary>
        [DependOn("DataChanged")]
        public string LocalizationNameHeader8
        {
            get
            {
                if (CurrentItem == null || CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count <= 7)
                {
                    return string.Empty;
                }

                return LocalizationFullPathCode(CurrentItem.UpdatingEntity.GroupingLocalizationIds[7]);
            }
        }

        /// <summary>
        /// Gets LocalizationNameHeader9
        /// </summary>
        [DependOn("DataChanged")]
        public string LocalizationNameHeader9
        {
            get
            {
                if (CurrentItem == null || CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count <= 8)
                {
                    return string.Empty;
                }

                return LocalizationFullPathCode(CurrentItem.UpdatingEntity.GroupingLocalizationIds[8]);
            }
        }

        /// <summary>
        /// Gets LocalizationNameHeader10
        /// </summary>
        [DependOn("DataChanged")]
        public string LocalizationNameHeader10
        {
            get
            {
                if (CurrentItem == null || CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count <= 9)
                {
                    return string.Empty;
                }

                return LocalizationFullPathCode(CurrentItem.UpdatingEntity.GroupingLocalizationIds[9]);
            }
        }

        /// <summary>
        /// Gets LocalizationNameHeader11
        /// </summary>
        [DependOn("DataChanged")]
        public string LocalizationNameHeader11
        {
            get
            {
                if (CurrentItem == null || CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count <= 10)
                {
                    return string.Empty;
                }

                return LocalizationFullPathCode(CurrentItem.UpdatingEntity.GroupingLocalizationIds[10]);
            }
        }

        /// <summary>
        /// Gets LocalizationNameHeader12
        /// </summary>
        [DependOn("DataChanged")]
        public string LocalizationNameHeader12
        {
            get
            {
                // Index 11 is the last column shown; ShowResult accepts column indexes up to 12
                // for the same reason, and any grouping ids beyond the twelfth get no header.
                if (CurrentItem == null || CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count <= 11)
                {
                    return string.Empty;
                }

                return LocalizationFullPathCode(CurrentItem.UpdatingEntity.GroupingLocalizationIds[11]);
            }
        }

        /// <summary>
        /// Used both for the column headers and as the sort key for grouping ids and grid criteria
        /// in LoadData, so header order and column order follow the same codes.
        /// </summary>
        private string LocalizationFullPathCode(Guid localizationId)
        {
            var code = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(localizationId);

            // On a failed lookup the error is reported and null is returned; as a sort key, null
            // orders before every non-null string under the default comparer.
            if (!CheckBusinessResult(code))
            {
                return null;
            }

            return code.Value;
        }

        /// <summary>
        /// Gets RightType
        /// </summary>
        [DependOn("DataChanged")]
        public RightType Period2RightType
        {
            get
            {
                // Period N is read-only and visible only when at least N grouping ids exist,
                // otherwise hidden. With three ids, Period2 and Period3 are ReadOnly and Period4
                // to Period12 are Hidden; no Period1 property exists here.
                if (CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count < 2)
                {
                    // These getters read CurrentItem directly; LoadData assigns CurrentEntity on
                    // both its success and failure paths before toggling DataChanged.
                    return RightType.Hidden;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Gets RightType
        /// </summary>
        [DependOn("DataChanged")]
        public RightType Period3RightType
        {
            get
            {
                if (CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count < 3)
                {
                    return RightType.Hidden;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Gets RightType
        /// </summary>
        [DependOn("DataChanged")]
        public RightType Period4RightType
        {
            get
            {
                if (CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count < 4)
                {
                    return RightType.Hidden;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Gets RightType
        /// </summary>
        [DependOn("DataChanged")]
        public RightType Period5RightType
        {
            get
            {
                if (CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count < 5)
                {
                    return RightType.Hidden;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Gets RightType
        /// </summary>
        [DependOn("DataChanged")]
        public RightType Period6RightType
        {
            get
            {
                if (CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count < 6)
                {
                    return RightType.Hidden;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Gets RightType
        /// </summary>
        [DependOn("DataChanged")]
        public RightType Period7RightType
        {
            get
            {
                if (CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count < 7)
                {
                    return RightType.Hidden;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Gets RightType
        /// </summary>
        [DependOn("DataChanged")]
        public RightType Period8RightType
        {
            get
            {
                if (CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count < 8)
                {
                    return RightType.Hidden;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Gets RightType
        /// </summary>
        [DependOn("DataChanged")]
        public RightType Period9RightType
        {
            get
            {
                if (CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count < 9)
                {
                    return RightType.Hidden;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Gets RightType
        /// </summary>
        [DependOn("DataChanged")]
        public RightType Period10RightType
        {
            get
            {
                if (CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count < 10)
                {
                    return RightType.Hidden;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Gets RightType
        /// </summary>
        [DependOn("DataChanged")]
        public RightType Period11RightType
        {
            get
            {
                if (CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count < 11)
                {
                    return RightType.Hidden;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Gets RightType
        /// </summary>
        [DependOn("DataChanged")]
        public RightType Period12RightType
        {
            get
            {
                // Twelve grouping ids are needed to show the last column, matching the twelve
                // headers above.
                if (CurrentItem.UpdatingEntity.GroupingLocalizationIds.Count < 12)
                {
                    return RightType.Hidden;
                }

                return RightType.ReadOnly;
            }
        }

        #endregion Variables Métier

        /// <summary>
        /// Load entities.
        /// </summary>
        /// <param name="filter">Filter</param>
        private void LoadData(FilterLocalizationFollowUp filter)
        {
            // A null filter is rejected before any wait status is shown or any service is called.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            Wait.ShowWaitStatus();

            // The production unit sent to the service comes from the navigation POContext, not
            // from the filter entity; .Value throws if the navigation has none.
            POContext poContext = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;

            // The service receives the user's specification id, the production unit, the filter
            // and today's date, and returns both the semi-elaborated criteria and the filter it
            // actually used.
            BusinessResult<LocalizationFollowUpLoaded> result = ServiceProviderHelper<ILocalizationFollowUpService>.Instance.LoadLocalizationFollowUp(
                UserContext.Current.Specification.Id,
                poContext.ProductionUnitId.Value,
                filter,
                DateTime.Today);

            // A failed call and a successful call with a null value both take the else branch,
            // which installs an empty result entity.
            if (result.IsSuccess && result.Value != null)
            {
                // Criteria and the total average are both derived from the same semi-elaborated
                // criteria list returned by the service.
                List<ActivityFollowUpCriterion> criteria = ActivityFollowUpRule.CalculationActivityFollowUpResults(
                    result.Value.LocalizationFollowUpSemiElaboratedCriteria);

                ActivityFollowUpCriterion activityFollowUpCriterionTotalAverage
                    = ActivityFollowUpRule.CalculationTotalAverageActivityFollowUpCriterion(result.Value.LocalizationFollowUpSemiElaboratedCriteria);

                // A null total average is replaced by a default ActivityFollowUpCriterion so the
                // grid builder always receives an object.
                if (ReferenceEquals(activityFollowUpCriterionTotalAverage, null))
                {
                    activityFollowUpCriterionTotalAverage = new ActivityFollowUpCriterion();
                }

                // Before any result has been shown, all four filter fields are back-filled from
                // the filter the service returned, without opening an edit. On later loads only
                // Kind is synced, and only when it differs from the filter's current Kind.
                if (ReferenceEquals(CurrentEntity, null))
                {
                    FilterModule.CurrentItem.SetValueWithoutEdit(FilterLocalizationFollowUpView.KindProperty, result.Value.Filter.Kind);
                    FilterModule.CurrentItem.SetValueWithoutEdit(FilterLocalizationFollowUpView.LocalizationIdsProperty, result.Value.Filter.LocalizationIds);
                    FilterModule.CurrentItem.SetValueWithoutEdit(FilterLocalizationFollowUpView.DateFromProperty, result.Value.Filter.DateFrom);
                    FilterModule.CurrentItem.SetValueWithoutEdit(FilterLocalizationFollowUpView.DateToProperty, result.Value.Filter.DateTo);
                }
                else
                {
                    if (FilterModule.CurrentEntity.Kind != result.Value.Filter.Kind)
                        FilterModule.CurrentItem.SetValueWithoutEdit(FilterLocalizationFollowUpView.KindProperty, result.Value.Filter.Kind);
                }

                // The localization groups are kept on the filter entity because ShowResult needs
                // them later to expand a clicked column into the localizations it covers.
                FilterModule.CurrentEntity.LocalizationGroups = result.Value.Filter.LocalizationGroups;

                // Column order is derived here: the distinct grouping ids among the criteria,
                // skipping criteria without one, ordered by full path code. For criteria grouped
                // under B, A, B and none, with A's code sorting first, the list is [A, B]; column
                // k then stands for GroupingLocalizationIds[k-1].
                var resultUpdatingEntity = new UILocalizationFollowUp
                {
                    GroupingLocalizationIds = result.Value.LocalizationFollowUpSemiElaboratedCriteria
                                .Where(item => item.GroupingLocalizationId.HasValue)
                                .Select(item => item.GroupingLocalizationId.Value)
                                .Distinct()
                                .OrderBy(item => LocalizationFullPathCode(item))
                                .ToList()
                };

                // The grid receives the column count and only the criteria that carry a grouping
                // id, ordered by the same path codes as the grouping list, so each criterion lines
                // up with its column; criteria without a grouping id are left out of the grid.
                resultUpdatingEntity.Details = ActivityFollowUpRule.CreateActivityFollowUpGrid(
                                resultUpdatingEntity.GroupingLocalizationIds.Count,
                                criteria.Where(item => item.GroupingLocalizationId.HasValue)
                                    .OrderBy(item => LocalizationFullPathCode(item.GroupingLocalizationId.Value))
                                    .ToList(),
                                    activityFollowUpCriterionTotalAverage,
                                    PreferenceInputProductionUnit,
                                    true);

                // Replacing CurrentEntity means the Details view configured below belongs to the
                // newly built item.
                CurrentEntity = resultUpdatingEntity;
            }
            else
            {
                CurrentEntity = new UILocalizationFollowUp();
            }

            // DeferRefresh batches the grouping and sorting changes so the collection view
            // refreshes once, when the using block ends. Rows are grouped by KindLabel and sorted
            // by Kind, then SortNumber.
            using (CurrentItem.Details.DeferRefresh())
            {
                // Definition des regles de groupement d'item
                CurrentItem.Details.GroupDescriptions.Add(new System.Windows.Data.PropertyGroupDescription("KindLabel"));

                // Definition des regles de tri d'item
                CurrentItem.Details.SortDescriptions.Add(new SortDescription("Kind", ListSortDirection.Ascending));
                CurrentItem.Details.SortDescriptions.Add(new SortDescription("SortNumber", ListSortDirection.Ascending));
            }

            // The toggle comes last, after CurrentEntity and its grid are in place, so headers and
            // period rights re-evaluate against the new grouping ids.
            DataChanged = !DataChanged;
        }

        /// <summary>
        /// Prepares and shows form for item.
        /// </summary>
        /// <param name="columnIndex">Index of the selected column.</param>
        public void ShowResult(int columnIndex)
        {
            // Nothing happens unless a result item exists and the filter has at least one of
            // DateFrom or DateTo; a single open-ended bound is passed on as is.
            if (CurrentItem != null && (FilterModule.CurrentItem.DateFrom != null || FilterModule.CurrentItem.DateTo != null))
            {
                DateTime? dateFrom = FilterModule.CurrentItem.DateFrom;
                DateTime? dateTo = FilterModule.CurrentItem.DateTo;

                // attention la colonne zero correspond à la colonne kind
                if (columnIndex > 0 && columnIndex < 13)
                {
                    // The filter's production unit is preferred, with the navigation's production
                    // unit used only when the filter has none.
                    Guid? defaultProductionUnitId = FilterModule.CurrentItem.ProductionUnitId;
                    // The clicked column maps to grouping id columnIndex-1, so column 3 reads
                    // GroupingLocalizationIds[2]; the index must not exceed the number of grouping
                    // ids, and columns beyond it are hidden by the PeriodNRightType properties.
                    List<Guid> localizationIds = LocalizationFollowUpRule.GetListLocalizationGrouped(FilterModule.CurrentEntity.LocalizationGroups, CurrentItem.UpdatingEntity.GroupingLocalizationIds[columnIndex - 1]);

                    List<Localization> localizations = new List<Localization>();

                    // Each localization is loaded individually; failed loads are reported and
                    // skipped, so the resulting list can be shorter than the expanded id list.
                    foreach (Guid localizationId in localizationIds)
                    {
                        var result = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(localizationId);

                        CheckBusinessResult(result);

                        if (result.IsSuccess)
                        {
                            localizations.Add(result.Value);
                        }
                    }

                    // The ids are reordered by BuildingLocationType descending, then by Code
                    // ascending, and only the ids are kept for the log filter.
                    localizationIds = localizations.OrderByDescending(loc => loc.BuildingLocationType).ThenBy(loc => loc.Code).Select(loc => loc.Id).ToList();

                    if (!defaultProductionUnitId.HasValue)
                        defaultProductionUnitId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId;

                    // If neither the filter nor the navigation supplies a production unit, no form
                    // is opened.
                    if (defaultProductionUnitId.HasValue)
                    {
                        Wait.ShowWaitStatus();

                        // The Sheet of the selected grid row chooses which log form opens; each
                        // case first checks the matching ribbon function right and does nothing
                        // when it is Hidden.
                        switch (CurrentItem.Details.CurrentItem.Sheet)
                        {
                            case ActivityFollowUpSheet.Covering:
                                if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ResultLogBreedingCovering").RightType == RightType.Hidden) { break; }

                                ShowResultLogBreedingCoveringForm(defaultProductionUnitId, dateFrom, dateTo, localizationIds);

                                break;
                            case ActivityFollowUpSheet.Farrowing:
                                if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ResultLogBreedingFarrowing").RightType == RightType.Hidden) { break; }

                                ShowResultLogBreedingFarrowingForm(defaultProductionUnitId, dateFrom, dateTo, localizationIds);

                                break;
                            case ActivityFollowUpSheet.Weaning:
                                if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ResultLogBreedingWeaning").RightType != RightType.Hidden)
                                {
                                    List<BreedingWeaningKind> breedingWeaningKinds = new List<BreedingWeaningKind>();

                                    // Criterion id 299 narrows the weaning log to complete
                                    // weanings and 300 to partial ones; any other criterion leaves
                                    // the list empty and it is passed on empty.
                                    if ((int)CurrentItem.Details.CurrentItem.CriterionId == 299)
                                    {
                                        breedingWeaningKinds.Add(BreedingWeaningKind.CompleteWeaning);
                                    }
                                    else if ((int)CurrentItem.Details.CurrentItem.CriterionId == 300)
                                    {
                                        breedingWeaningKinds.Add(BreedingWeaningKind.Partial);
                                    }

                                    ShowResultLogBreedingWeaningForm(defaultProductionUnitId, dateFrom, dateTo, breedingWeaningKinds, localizationIds);
                                }
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
        }

        #region Opération de la barre d'outils

        /// <summary>
        /// Builds a covering log filter for a single production unit, the date range and the
        /// expanded localizations, then shows the covering form through its proxy singleton.
        /// defaultProductionUnitId.Value throws if it is null; ShowResult calls this only after a
        /// HasValue check.
        /// </summary>
        private static void ShowResultLogBreedingCoveringForm(
                Guid? defaultProductionUnitId,
                DateTime? dateFrom,
                DateTime? dateTo,
                List<Guid> LocalizationIds)
        {
            var filter = new FilterLogBreedingCovering()
            {
                ProductionUnitIds = new List<Guid>() { defaultProductionUnitId.Value },
                DateFrom = dateFrom,
                DateTo = dateTo,
            };

            // Localizations are appended to the list held by the new filter object rather than
            // assigned as a new list.
            filter.LocalizationIds.AddRange(LocalizationIds);

            UIFormProxy<ResultLogBreedingCoveringFormProxy>.Instance.Show(filter);
        }

        /// <summary>
        /// Same construction as the covering case, with a farrowing log filter and form.
        /// </summary>
        private static void ShowResultLogBreedingFarrowingForm(
                Guid? defaultProductionUnitId,
                DateTime? dateFrom,
                DateTime? dateTo,
                List<Guid> LocalizationIds)
        {
            var filter = new FilterLogBreedingFarrowing()
            {
                ProductionUnitIds = new List<Guid>() { defaultProductionUnitId.Value },
                DateFrom = dateFrom,
                DateTo = dateTo,
            };

            filter.LocalizationIds.AddRange(LocalizationIds);

            UIFormProxy<ResultLogBreedingFarrowingFormProxy>.Instance.Show(filter);
        }

        /// <summary>
        /// Same construction again for the weaning log, adding the weaning kinds chosen from the
        /// criterion id; an empty kinds list is passed as given.
        /// </summary>
        private static void ShowResultLogBreedingWeaningForm(
                Guid? defaultProductionUnitId,
                DateTime? dateFrom,
                DateTime? dateTo,
                List<BreedingWeaningKind> weaningKinds,
                List<Guid> LocalizationIds)
        {
            var filter = new FilterLogBreedingWeaning()
            {
                ProductionUnitIds = new List<Guid>() { defaultProductionUnitId.Value },
                DateFrom = dateFrom,
                DateTo = dateTo,
                WeaningKinds = weaningKinds
            };

            filter.LocalizationIds.AddRange(LocalizationIds);

            UIFormProxy<ResultLogBreedingWeaningFormProxy>.Instance.Show(filter);
        }

        #endregion Opération de la barre d'outils

        #region Impression

        /// <summary>
        /// Gets the report manager.
        /// </summary>
        public ReportManager ReportManager
        {
            // Assigned in OnInitialized; before that it is null, which
            // RefreshReportingContextualRibbon checks for.
            get;
            set;
        }

        private bool OnReportCommandCanExecute()
        {
            // Returns false while the filter item reports IsModifying, which disables preview,
            // print with settings, quick print and PDF export together.
            return !FilterModule.CurrentItem.IsModifying;
        }

        /// <summary>
        /// Refreshes the ribbon contextual tabs relative to reporting.
        /// </summary>
        public void RefreshReportingContextualRibbon()
        {
            // Save-to-Excel availability is refreshed even when no report manager has been set
            // yet.
            SaveToExcelCommand.Refresh();
            if (ReportManager != null)
            {
                ReportManager.RefreshReportingContextualRibbon();
            }
        }

        /// <summary>
        /// Replaces the value of field's context when dynamics sources are requested for filling report fields.
        /// </summary>
        /// <param name="e">Requested fields data.</param>
        protected void NeedUniqueFieldsData(NeedFieldsDataEventArgs e)
        {
            // A null argument is rejected before any provider is resolved.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // The POContext supplies the farm id and is passed to both farm provider loads below.
            POContext poContext = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;

            // This separator is used only by KeysToText when it joins localization names for
            // UF_DETAIL_LINE2.
            string SeparatorBetweenValues = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");

            foreach (FieldData fieldData in e.FieldsData)
            {
                // Fields are matched by name; any name not listed keeps whatever value it already
                // had.
                switch (fieldData.Field.Name)
                {
                    case "UF_FARMNAME":

                        if (poContext.FarmId == null)
                        {
                            // With no farm id in the navigation context, continue moves on to the
                            // next field and leaves UF_FARMNAME unset.
                            continue;
                        }

                        Farm farm;
                        {
                            var result = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(poContext, poContext.FarmId.Value);

                            if (!result.IsSuccess || result.Value == null)
                            {
                                farm = null;
                            }
                            else
                            {
                                farm = result.Value;
                            }
                        }

                        // If the farm load fails or returns null, the farm id formatted as a
                        // hyphenated GUID string is used in place of the name.
                        string farmName = farm == null ? poContext.FarmId.Value.ToString("D", CultureInfo.CurrentCulture) : farm.Name;

                        List<string> siteNumbers = new List<string>();

                        ProductionUnit productionUnit;
                        {
                            // The production unit comes from the filter entity, not the navigation
                            // context, and contributes exactly one entry to siteNumbers.
                            var result = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(
                                poContext,
                                FilterModule.CurrentEntity.ProductionUnitId);

                            if (!result.IsSuccess || result.Value == null)
                            {
                                productionUnit = null;
                            }
                            else
                            {
                                productionUnit = result.Value;
                            }
                        }

                        // A failed load puts the production unit id as a hyphenated GUID string in
                        // place of the site number.
                        siteNumbers.Add(productionUnit == null ? FilterModule.CurrentEntity.ProductionUnitId.ToString("D", CultureInfo.CurrentCulture) : productionUnit.SiteNumber);

                        // Farm name and site numbers are combined by ReportRule with a comma
                        // separating the site numbers.
                        fieldData.Value = ReportRule.GetFarmNameAndSiteNumbers(farmName, siteNumbers, ",");

                        break;
                    case "UF_TITLE":

                        // The form title resource is upper-cased with the current culture's casing
                        // rules.
                        fieldData.Value = ApplicationResources.Instance.GetString(
                            "Core.Breeding.Results.LocalizationFollowUps.ResultLocalizationFollowUpForm.FormTitle").ToUpper(CultureInfo.CurrentCulture);

                        break;
                    case "UF_SHOWTITLE":

                        // Set to 1 on every call, so the title is shown whenever this field is
                        // requested.
                        fieldData.Value = 1;

                        break;
                    case "UF_DETAIL_LINE1":

                        // One of three period resources is chosen by which dates are set: both
                        // give FilterPeriodFromTo, only DateFrom gives FilterPeriodFrom, only
                        // DateTo gives FilterPeriodTo, and neither gives an empty string. Dates
                        // use the current culture's short date format "d".
                        if (FilterModule.CurrentEntity.DateFrom != null
                            && FilterModule.CurrentEntity.DateTo != null)
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodFromTo",
                                FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture),
                                FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture));
                        }
                        else if (FilterModule.CurrentEntity.DateFrom != null)
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodFrom",
                                FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture));
                        }
                        else
                        {
                            if (FilterModule.CurrentEntity.DateTo != null)
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodTo",
                                    FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture));
                            }
                            else
                            {
                                fieldData.Value = string.Empty;
                            }
                        }

                        break;
                    case "UF_DETAIL_LINE2":

                        fieldData.Value = string.Empty;

                        string strSeparator;

                        if (!FilterModule.CurrentEntity.LocalizationIds.IsNullOrEmpty())
                        {
                            string localizations = string.Empty;
                            var resultLocalizations = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).KeysToText(FilterModule.CurrentEntity.LocalizationIds, SeparatorBetweenValues);

                            // A failed KeysToText is reported, but the localization segment is
                            // still appended, with empty text for the names.
                            CheckBusinessResult(resultLocalizations);

                            if (resultLocalizations.IsSuccess)
                            {
                                localizations = resultLocalizations.Value;
                            }

                            strSeparator = string.IsNullOrEmpty((string)fieldData.Value)
                                    ? "Core.Breeding.Logs.Common.FilterListFirstElement"
                                    : "Core.Breeding.Logs.Common.FilterListNextElement";

                            fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(
                                strSeparator,
                                ApplicationResources.Instance.GetString(
                                    "Core.Breeding.Results.LocalizationFollowUps.FilterLocalizationFollowUpControl.Localization"),
                                localizations);
                        }

                        string strKind = string.Empty;

                        // The grouping kind is shown through its enum resource string and is
                        // always appended, whatever the localization segment did.
                        strKind = EnumHelper.GetResourceString(FilterModule.CurrentEntity.Kind);

                        strSeparator = string.IsNullOrEmpty((string)fieldData.Value)
                                ? "Core.Breeding.Logs.Common.FilterListFirstElement"
                                : "Core.Breeding.Logs.Common.FilterListNextElement";

                        fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(
                            strSeparator,
                            ApplicationResources.Instance.GetString(
                                "Core.Breeding.Results.LocalizationFollowUps.FilterLocalizationFollowUpControl.Grouping"),
                            strKind);

                        break;
                    case "UF_APPNAME":

                        // The footer resource is formatted with the application name and the
                        // Millesime value of the running application.
                        fieldData.Value = ApplicationResources.Instance.GetString(
                            "Application.Main.ReportFooter",
                            ApplicationResources.Instance.GetString("Application.Main.ApplicationName"),
                            Lanlavik.Progiciel.Windows.Application.Current.Millesime);

                        break;
                }
            }
        }

        #endregion Impression
    }
}
