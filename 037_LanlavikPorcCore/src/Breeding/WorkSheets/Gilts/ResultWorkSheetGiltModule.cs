/*
 * Builds the gilts work sheet: it loads the current production unit's gilts page by page, adds
 * remark definitions to each gilt, and fills the report header fields from the filter and the
 * displayed rows. The filter travels between the module and the view as a string dictionary. A set
 * of column right properties shows or hides columns based on the breeding input preferences. Two
 * static handlers route preference-context changes and production-unit changes to the module
 * instance involved: the first resets the gilt status filter, the second reloads the list. Loading
 * and new-entity creation both complete the entry and breeder remark collections from the
 * previewed remark definitions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Reporting;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Breeding.WorkSheets.Gilts.ResultWorkSheetGilt;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Gilts
{
    /// <summary>
    /// Module Gilts Work Sheet
    /// </summary>
    public class ResultWorkSheetGiltModule : POWorkSheetModule<WorkSheetGilt, WorkSheetGiltView, FilterWorkSheetGilt, FilterWorkSheetGiltView, NavigationManager, FilterWorkSheetGiltModule>
    {
        /// <summary>
        /// Gets the module of filter.
        /// </summary>
        /// <value>The filter module.</value>
        public override FilterWorkSheetGiltModule FilterModule
        {
            // Resolved through InstanceFor on every access rather than cached in a field, so each
            // caller gets whatever instance InstanceFor returns for the filter module description.
            get { return this.InstanceFor<FilterWorkSheetGiltModule>(FilterWorkSheetGiltModule.Description); }
        }

        /// <summary>
        /// Called when the module is initialized.
        /// </summary>
        public override void OnInitialized()
        {
            // On initialise le filtre par défaut.
            Guid productionUnitId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value;
            // The default filter uses the production unit of the current navigation context,
            // today's date and every gilt status. Calling .Value on the nullable id throws
            // InvalidOperationException when no production unit is selected.
            DefaultFilterEntity = new FilterWorkSheetGilt
            {
                ProductionUnitId = productionUnitId,
                DateFrom = DateTime.Today,
                GiltStatus = GiltStatus.All
            };

            // The default filter is assigned before the base initialization runs.
            base.OnInitialized();
        }

        #region Sending / getting filter into the view

        /// <summary>
        /// Convert the filter object in a Key/value dictionary to send to the view.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <returns>The values collection.</returns>
        protected override Dictionary<String, String> SendFilterToView(FilterWorkSheetGilt filter)
        {
            // A null filter is rejected instead of sending an empty dictionary.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // Only two entries go to the view: the free line number in invariant culture (1500
            // becomes "1500", with no group separator) and the gilt status as its EnumHelper data
            // value. Date, production unit, groups and localizations are not sent.
            return new Dictionary<String, String>
                   {
                       { FilterWorkSheetGiltView.FreeLineNumberProperty.Name, Convert.ToString(filter.FreeLineNumber, CultureInfo.InvariantCulture) },
                       { FilterWorkSheetGiltView.GiltStatusProperty.Name, EnumHelper.GetDataValue(filter.GiltStatus) }
                   };
        }

        /// <summary>
        /// Update the current filter with values from the values dictionary getted from the view.
        /// </summary>
        /// <param name="data">The values collection getted from the view.</param>
        protected override void GetFilterFromView(Dictionary<String, String> data)
        {
            // If there is no data or no default filter, the method does nothing. Values are
            // written into DefaultFilterEntity, not into the filter module's current entity.
            if (data != null && DefaultFilterEntity != null)
            {
                Int32 freeLineNumber;
                // A missing key or unparsable text such as "12a" keeps the previous line number.
                // NumberStyles.Integer allows surrounding whitespace and a sign, so " -3 " parses
                // to -3.
                if (data.ContainsKey(FilterWorkSheetGiltView.FreeLineNumberProperty.Name) && Int32.TryParse(data[FilterWorkSheetGiltView.FreeLineNumberProperty.Name], NumberStyles.Integer, CultureInfo.InvariantCulture, out freeLineNumber))
                {
                    DefaultFilterEntity.FreeLineNumber = freeLineNumber;
                }

                if (data.ContainsKey(FilterWorkSheetGiltView.GiltStatusProperty.Name))
                {
                    // The status is read whenever its key is present; what happens with an unknown
                    // text is left to EnumHelper.GetValueOfEnum.
                    GiltStatus giltStatus = EnumHelper.GetValueOfEnum<GiltStatus>(data[FilterWorkSheetGiltView.GiltStatusProperty.Name]);
                    DefaultFilterEntity.GiltStatus = giltStatus;
                }
            }
        }

        #endregion Sending / getting filter into the view

        #region Load

        /// <summary>
        /// Load all entities in the inherited module
        /// </summary>
        /// <returns>A business result containing the list of entities got</returns>
        protected override BusinessResult<IList<WorkSheetGilt>> Load()
        {
            // The wait status is shown here and is not hidden in this method.
            Wait.ShowWaitStatus();

            // The base result keeps its success state and messages, but its value is replaced by
            // an empty list, so a failed load returns an empty list rather than the base entities.
            BusinessResult<IList<WorkSheetGilt>> loadResult = base.Load();
            loadResult.Value = new List<WorkSheetGilt>();
            // The gilts come from the navigation context's production unit, not from the filter's.
            BusinessResult<List<WorkSheetGilt>> loadGiltsResult = LoadWorkSheetGilts(this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value);
            // Merging makes any failure of the gilt load mark the whole result as failed.
            loadResult.Merge(loadGiltsResult);

            if (loadResult.IsSuccess)
            {
                // The loaded list is used only when the merged result is a success.
                loadResult.Value = loadGiltsResult.Value;
            }

            return loadResult;
        }

        /// <summary>
        /// Asks the service for pages of 1500 gilts, chaining each page's next key into the
        /// following request until no key remains or a call fails, then completes the remark values
        /// of every gilt.
        /// </summary>
        private BusinessResult<List<WorkSheetGilt>> LoadWorkSheetGilts(Guid productionUnitId)
        {
            // Gathers the gilts from all pages.
            List<WorkSheetGilt> giltsResult = new List<WorkSheetGilt>();
            BusinessResult<List<WorkSheetGilt>> result = new BusinessResult<List<WorkSheetGilt>>();
            PaginatedBusinessResult<Guid?, List<WorkSheetGilt>> loadResult =
                new PaginatedBusinessResult<Guid?, List<WorkSheetGilt>>();
            // A null key asks for the first page.
            Guid? beginKey = null;
            do
            {
                loadResult =
                    ServiceProviderHelper<IWorkSheetGiltService>.Instance.LoadWorkSheetGiltPaginated(productionUnitId, beginKey, 1500);
                // Each page result is merged, so one failed page ends the loop and fails the whole
                // load.
                result.Merge(loadResult);
                // A page is added only while every call has succeeded and the page has content.
                // The begin key moves on only in that case.
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(loadResult.Value))
                {
                    giltsResult.AddRange(loadResult.Value);
                    // For example, 3200 gilts served as pages of 1500, 1500 and 200, with a null
                    // key after the last, need three calls.
                    beginKey = loadResult.NextKey;
                }
            }
            while (result.IsSuccess && loadResult.NextKey != null);

            // On failure, gilts gathered from earlier pages are dropped.
            if (!result.IsSuccess)
            {
                giltsResult.Clear();
            }
            else
            {
                // From here the result is the last page's result object, with its value replaced
                // by the list gathered from all pages.
                result = loadResult;
                result.Value = giltsResult;
                // Both start as empty results so they are never null in the completion loop, even
                // if a load is skipped.
                BusinessResult<List<PreviewedRemarkValue>> loadEntryRemarkValues = new BusinessResult<List<PreviewedRemarkValue>>();
                BusinessResult<List<PreviewedRemarkValue>> loadBreederRemarkValues = new BusinessResult<List<PreviewedRemarkValue>>();
                if (result.IsSuccess)
                {
                    // Previewed remark definitions for gilt entry information. The breeder ones
                    // are loaded only if this call succeeds.
                    loadEntryRemarkValues = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.BreedingGilt, RemarkSubConceptKind.GiltEntryInformations);
                    result.Merge(loadEntryRemarkValues);
                }

                if (result.IsSuccess)
                {
                    loadBreederRemarkValues = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Breeder5, RemarkSubConceptKind.BreederBreedingGilt5);
                    result.Merge(loadBreederRemarkValues);
                }

                // Gilts are completed only if both remark loads succeeded. Otherwise the failed
                // result is returned with the gilt list unchanged.
                if (result.IsSuccess)
                {
                    foreach (WorkSheetGilt workSheetGilt in giltsResult)
                    {
                        // Each gilt gets the filter's start date. .Value throws if the filter has
                        // no DateFrom.
                        workSheetGilt.FilterDate = FilterModule.CurrentEntity.DateFrom.Value;
                        // Completes the gilt's own remark values with the previewed definitions
                        // loaded above, one call for entry remarks and one for breeder remarks.
                        RemarkValuesView.CompleteRemarkValues(workSheetGilt.EntryRemarkValues, loadEntryRemarkValues.Value);
                        RemarkValuesView.CompleteRemarkValues(workSheetGilt.BreederRemarkValues, loadBreederRemarkValues.Value);
                    }
                }
            }

            // On success this carries every gilt; on failure, the merged failure state.
            return result;
        }

        #endregion Load

        #region Batch

        /// <summary>
        /// Gets the additional number column right type.
        /// </summary>
        /// <value>The additional number column right type.</value>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType AdditionalNumberColumnRightType
        {
            get
            {
                // Basic shows the column and None hides it. The additional number column depends
                // only on the farm input preference IsInputAdditionalNo, so it is declared
                // dependent only on the preference context change.
                return this.BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo ? RightType.Basic : RightType.None;
            }
        }

        #endregion Batch

        /// <summary>
        /// Gets the breed column right type.
        /// </summary>
        /// <value>The breed column right type.</value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType BreedColumnRightType
        {
            get
            {
                // This and the other input-preference columns return None whenever the production
                // unit preference is null, and Basic only when its matching input flag is set.
                return this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputBreed ? RightType.Basic : RightType.None;
            }
        }

        #region Third

        /// <summary>
        /// Gets the birth third column right type.
        /// </summary>
        /// <value>The birth third column right type.</value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType BirthThirdColumnRightType
        {
            // Birth third column follows IsInputStockFarmOfBirth.
            get { return this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputStockFarmOfBirth ? RightType.Basic : RightType.None; }
        }

        /// <summary>
        /// Gets the origin third column right type.
        /// </summary>
        /// <value>The origin third column right type.</value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType OriginThirdColumnRightType
        {
            // Origin third column follows IsInputStockFarmOfOrigin.
            get { return this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputStockFarmOfOrigin ? RightType.Basic : RightType.None; }
        }

        #endregion Third

        /// <summary>
        /// Gets the batch column right type.
        /// </summary>
        /// <value>The batch column right type.</value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType BatchColumnRightType
        {
            // Unlike the other columns, this one reads the filter's production unit. It is hidden
            // when that id is null or empty, or when the unit's batch management mode is None;
            // otherwise it is shown.
            get { return GuidHelper.IsNullOrEmpty(this.FilterModule.CurrentItem.ProductionUnitId) || this.BreedingPreferenceContext.GetPreferenceBatchesManagement(this.FilterModule.CurrentItem.ProductionUnitId).BatchesManagementMode == BatchesManagementMode.None ? RightType.None : RightType.Basic; }
        }

        /// <summary>
        /// Gets the moment column right type.
        /// </summary>
        /// <value>The moment column right type.</value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType MomentColumnRightType
        {
            // Moment column follows IsInputCoveringMoment.
            get { return this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputCoveringMoment ? RightType.Basic : RightType.None; }
        }

        /// <summary>
        /// Gets the sows group column right type.
        /// </summary>
        /// <value>The sows group column right type.</value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType SowsGroupColumnRightType
        {
            // Sows group column follows IsInputSowGroup.
            get { return this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputSowGroup ? RightType.Basic : RightType.None; }
        }

        /// <summary>
        /// Gets the localization column right type.
        /// </summary>
        /// <value>The localization column right type.</value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType LocalizationColumnRightType
        {
            // Localization column follows IsInputLocalization.
            get { return this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputLocalization ? RightType.Basic : RightType.None; }
        }

        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            // Looked up again on each access for the navigation context's production unit. .Value
            // throws when no production unit is selected.
            get { return this.BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultWorkSheetGiltModule"/> class.
        /// </summary>
        public ResultWorkSheetGiltModule()
            : this(new UIModuleOption[] { UIModuleBaseOptions.NotNotifyEditing })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultWorkSheetGiltModule"/> class.
        /// </summary>
        /// <param name="options">The display options.</param>
        public ResultWorkSheetGiltModule(UIModuleOption[] options)
            : base(options)
        {
            // Data is shown from the start. A production unit change sets this to false and
            // clearing the filters sets it back to true.
            this.ShowData = true;

            // The same predicate is applied when the report counts the displayed gilts.
            this.FilterPredicate = WorkSheetGiltRule.Filtered;

            // The context change flipped by the base constructor is not handled; later ones are.
            this._isBreedingPreferenceContextChangedHandled = true;
        }

        /// <summary>
        /// Attaches the handlers once for the type to the static events; each runs on the module
        /// whose preference context changed, or on the module the filter module was initialized
        /// for, so production unit changes reload its list.
        /// </summary>
        static ResultWorkSheetGiltModule()
        {
            // The static constructor runs once per type, so each handler is attached once and must
            // find the target module from the event arguments.
            BreedingPreferenceContextChangedProperty.Changed += OnBreedingPreferenceContextChangedProperty_Changed;
            FilterWorkSheetGiltModule.ProductionUnitChangedProperty.Changed += OnProductionUnitChangedProperty_Changed;
        }

        /// <summary>
        /// Starts false, so preference-context changes raised while the base constructor runs are
        /// ignored by the static handler.
        /// </summary>
        private bool _isBreedingPreferenceContextChangedHandled;

        private static void OnBreedingPreferenceContextChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<WorkSheetGilt>, POWorkSheetModule<WorkSheetGilt, WorkSheetGiltView, FilterWorkSheetGilt, FilterWorkSheetGiltView, NavigationManager, FilterWorkSheetGiltModule>, Boolean> e)
        {
            // Events for other module types, and for this module before its constructor finishes,
            // are ignored.
            var module = e.EntityView as ResultWorkSheetGiltModule;
            if (module != null && module._isBreedingPreferenceContextChangedHandled)
            {
                module.BreedingPreferenceContextChangedProperty_Changed(sender, e);
            }
        }

        private void BreedingPreferenceContextChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<WorkSheetGilt>, POWorkSheetModule<WorkSheetGilt, WorkSheetGiltView, FilterWorkSheetGilt, FilterWorkSheetGiltView, NavigationManager, FilterWorkSheetGiltModule>, Boolean> e)
        {
            #region reinit Gilt status if HeatManaging is not checked

            // With heat management off the status filter has no use, so any status other than All
            // is reset to All. BeginEdit is called before the assignment and no EndEdit follows
            // here.
            if (this.PreferenceInputProductionUnit.IsInputHeatManaging == false && this.FilterModule.CurrentItem.GiltStatus != GiltStatus.All)
            {
                this.FilterModule.CurrentItem.BeginEdit();
                this.FilterModule.CurrentItem.GiltStatus = GiltStatus.All;
            }

            #endregion reinit Gilt status if HeatManaging is not checked
        }

        private static void OnProductionUnitChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<FilterWorkSheetGilt>, POFilterBreedingNavigationModule<FilterWorkSheetGilt, FilterWorkSheetGiltView, NavigationManager>, Boolean> e)
        {
            // The event is raised on the filter module; the module it was initialized for reacts.
            var module = e.EntityView.ModuleOwner as ResultWorkSheetGiltModule;
            // Production unit changes from filter modules owned by other module types are ignored.
            if (module != null)
            {
                module.ProductionUnitChangedProperty_Changed(sender, e);
            }
        }

        private void ProductionUnitChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<FilterWorkSheetGilt>, POFilterBreedingNavigationModule<FilterWorkSheetGilt, FilterWorkSheetGiltView, NavigationManager>, Boolean> e)
        {
            // Data display is turned off before the default load is run through the manager, so
            // the list is reloaded for the new production unit.
            this.ShowData = false;
            this.Manager.LoadExecutedDefault(this);
        }

        protected override void OnApplyFilters(FilterWorkSheetGilt filterEntity)
        {
            // Set the filter date on each gilt
            foreach (WorkSheetGilt workSheetGilt in this.CurrentEntities)
            {
                // Every current gilt is updated from the filter module's current entity, the same
                // source the load uses.
                workSheetGilt.FilterDate = this.FilterModule.CurrentEntity.DateFrom.Value;
            }
        }

        protected override void OnClearFilters()
        {
            // Clearing the filters shows the data again after a production unit change has hidden
            // it.
            this.ShowData = true;
        }

        #region CreateEmptyEntity

        protected override WorkSheetGilt CreateEmptyEntity()
        {
            // A new gilt is completed with both sets of remark definitions, loaded again on each
            // creation. A failed load simply leaves that collection uncompleted instead of failing
            // creation.
            WorkSheetGilt workSheetGilt = base.CreateEmptyEntity();

            // Load entry remark values to complete.
            BusinessResult<List<PreviewedRemarkValue>> loadEntryRemarkValues = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.BreedingGilt, RemarkSubConceptKind.GiltEntryInformations);
            if (loadEntryRemarkValues.IsSuccess)
            {
                RemarkValuesView.CompleteRemarkValues(workSheetGilt.EntryRemarkValues, loadEntryRemarkValues.Value);
            }

            // Load breeder remark values to complete.
            BusinessResult<List<PreviewedRemarkValue>> loadBreederRmarkValues = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Breeder5, RemarkSubConceptKind.BreederBreedingGilt5);
            if (loadBreederRmarkValues.IsSuccess)
            {
                RemarkValuesView.CompleteRemarkValues(workSheetGilt.BreederRemarkValues, loadBreederRmarkValues.Value);
            }

            return workSheetGilt;
        }

        #endregion CreateEmptyEntity

        #region Preview

        /// <summary>
        /// Gets the show SOW career sheet preview command.
        /// </summary>
        /// <value>The show SOW career sheet preview command.</value>
        public ViewCommand ShowSowCareerSheetPreviewCommand
        {
            // The command instance is stored in the ShowSowCareerSheetPreviewCommandProperty
            // value.
            get { return this.GetValue(ShowSowCareerSheetPreviewCommandProperty); }
        }

        /// <summary>
        /// The show career sheet preview command property.
        /// </summary>
        public static readonly ViewCommandProperty<ResultWorkSheetGiltModule> ShowSowCareerSheetPreviewCommandProperty =
            new ViewCommandProperty<ResultWorkSheetGiltModule>("ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommandProperty_Execute);

        /// <summary>
        /// The show SOW career sheet preview command property execute.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The ViewCommandExecutedEventArgs{ResultWorkSheetGiltModule}.</param>
        private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultWorkSheetGiltModule> e)
        {
            // The preview opens only when the life history sow card ribbon function has Full
            // rights and an item is selected. The selected gilt's sow id is then previewed alone,
            // and any failure is reported through CheckBusinessResult.
            if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == RightType.Full &&
                EnumerableHelper.IsNullOrEmpty(e.EntityView.CurrentItems) == false && e.EntityView.CurrentItems.CurrentItem != null)
            {
                // Pré visualise la fiche SOW sélectionnée.
                e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.SowCareerSheet, new List<Guid> { e.EntityView.CurrentItems.CurrentItem.SowId }));
            }
        }

        /// <summary>
        /// Fills report header fields by name. Names that match no case are left untouched.
        /// </summary>
        protected override void NeedUniqueFieldsData(Reporting.Data.Behaviors.Request.NeedUniqueFieldsDataEventArgs e)
        {
            // Null event arguments are rejected before any field is read.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Récupère le contexte de navigation
            POContext context = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;

            // One separator serves both the sows group codes and the localization names.
            String filterSeparator = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");

            foreach (Reporting.Data.Behaviors.Request.FieldData fieldData in e.FieldsData)
            {
                String fieldDataName = fieldData.Field.Name;
                switch (fieldDataName)
                {
                    case "UF_FARMNAME":
                        // With no farm in the context, the farm name field is left unchanged.
                        if (context.FarmId.HasValue == false)
                        {
                            break;
                        }

                        POContext functionalContext = context;

                        BusinessResult<Farm> farmResult = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(functionalContext, context.FarmId.Value);
                        // Falls back to the farm id in "D" Guid form when the farm cannot be
                        // loaded.
                        String farmName = farmResult.IsSuccess && farmResult.Value != null ? farmResult.Value.Name : context.FarmId.Value.ToString("D", CultureInfo.CurrentCulture);

                        String siteNumber = "";
                        // With no production unit in the filter, only the farm name is printed.
                        // Otherwise it is combined with the unit's site number, or with the unit
                        // id if the unit cannot be loaded.
                        if (GuidHelper.IsNullOrEmpty(FilterModule.CurrentEntity.ProductionUnitId))
                        {
                            fieldData.Value = farmName;
                        }
                        else
                        {
                            BusinessResult<ProductionUnit> productionUnit = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(functionalContext, this.FilterModule.CurrentEntity.ProductionUnitId);

                            siteNumber = (!productionUnit.IsSuccess || productionUnit.Value == null) ? this.FilterModule.CurrentEntity.ProductionUnitId.ToString("D", CultureInfo.CurrentCulture) : productionUnit.Value.SiteNumber;

                            fieldData.Value = ReportRule.GetFarmNameAndSiteNumber(farmName, siteNumber);
                        }

                        break;
                    case "UF_TITLE":
                        // The title resource is formatted with the current view's name and
                        // upper-cased in the current culture.
                        fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Common.ReportTitle", this.ViewManager.CurrentView.Name).ToUpper(CultureInfo.CurrentCulture);
                        break;
                    case "UF_SHOWTITLE":
                        // Always 1, so the title is shown on every report.
                        fieldData.Value = 1;
                        break;
                    case "UF_DETAIL_LINE1":
                        // The start date in the short date pattern of the current culture, or an
                        // empty line when the filter has no start date.
                        fieldData.Value = this.FilterModule.CurrentEntity.DateFrom.HasValue ? ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodAt", this.FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture)) : String.Empty;
                        break;
                    case "UF_DETAIL_LINE2":
                        // Starts empty so the later parts can be appended and the first/next list
                        // element choice can test for emptiness.
                        fieldData.Value = String.Empty;

                        #region Nombre de truies de l'affichage

                        // Counts displayed rows that have a sow id, pass the filter predicate and
                        // have a Cycled status computed from entry and last event parity. Rows are
                        // counted, not distinct sows. EntryParity.Value throws when it is null.
                        Int32 stockGiltCycledCount =
                            this.CurrentItems.Cast<WorkSheetGiltView>().Where(gilt => GuidHelper.IsNullOrEmpty(gilt.SowId) == false && WorkSheetGiltRule.Filtered(
                            gilt.Entity,
                            this.FilterModule.CurrentEntity) && SowRule.GetGiltStatus(gilt.EntryParity.Value,
                                gilt.LastEventParity,
                                false) == GiltStatus.Cycled)
                                .Select(gilt => gilt.SowId).ToList()
                                .Count();

                        // Same count for rows whose computed status is NotCycled.
                        Int32 stockGiltNotCycledCount =
                            this.CurrentItems.Cast<WorkSheetGiltView>().Where(
                                gilt =>
                                GuidHelper.IsNullOrEmpty(gilt.SowId) == false && WorkSheetGiltRule.Filtered(
                                gilt.Entity,
                                this.FilterModule.CurrentEntity) && SowRule.GetGiltStatus(gilt.EntryParity.Value,
                                    gilt.LastEventParity,
                                    false) == GiltStatus.NotCycled)
                                    .Select(gilt => gilt.SowId)
                                    .ToList()
                                    .Count();

                        // Rows whose computed status is neither Cycled nor NotCycled are not
                        // included in the total.
                        Int32 stockCount = stockGiltCycledCount + stockGiltNotCycledCount;

                        // With heat management the text follows the status filter. For example, 5
                        // cycled and 3 not cycled under All give ReportStatAllGilts with 8, 5 and
                        // 3.
                        if (this.PreferenceInputProductionUnit.IsInputHeatManaging)
                        {
                            switch (this.FilterModule.CurrentEntity.GiltStatus)
                            {
                                case GiltStatus.Cycled:
                                    fieldData.Value += ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Gilts.ResultWorkSheetGiltForm.ReportStatCycledGilts", stockGiltCycledCount);
                                    break;
                                case GiltStatus.NotCycled:
                                    fieldData.Value += ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Gilts.ResultWorkSheetGiltForm.ReportStatNotCycledGilts", stockGiltNotCycledCount);
                                    break;
                                default:
                                    fieldData.Value += ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Gilts.ResultWorkSheetGiltForm.ReportStatAllGilts", stockCount, stockGiltCycledCount, stockGiltNotCycledCount);
                                    break;
                            }
                        }
                        else
                        {
                            // Without heat management only the total is printed. The field is
                            // still empty here, so assigning matches appending.
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Gilts.ResultWorkSheetGiltForm.ReportStatGiltsNone", stockCount);
                        }

                        #endregion Nombre de truies de l'affichage

                        String filterElementKey;
                        // The emptiness check reads CurrentItem, while the loop reads
                        // CurrentEntity.
                        if (EnumerableHelper.IsEmpty(this.FilterModule.CurrentItem.SowsGroupIds) == false)
                        {
                            String sowGroupCodes = String.Empty;
                            foreach (Guid sowsGroupId in this.FilterModule.CurrentEntity.SowsGroupIds)
                            {
                                BusinessResult<SowsGroup> sowsGroup = this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroup(this.FilterModule.CurrentEntity.ProductionUnitId, sowsGroupId);
                                // Each code is prefixed with the separator, using the group id
                                // when the group cannot be loaded. With ", " and codes A and B
                                // this builds ", A, B", which the Substring below turns into "A,
                                // B".
                                sowGroupCodes += filterSeparator + (sowsGroup.IsSuccess && sowsGroup.Value != null ? sowsGroup.Value.Code : sowsGroupId.ToString("D", CultureInfo.CurrentCulture));
                            }

                            // The first-element format is used when nothing has been written yet;
                            // otherwise the next-element format is used.
                            filterElementKey = String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value += ApplicationResources.Instance.GetString(filterElementKey, ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Gilts.FilterWorkSheetGiltControl.Group"), sowGroupCodes.Substring(filterSeparator.Length));
                        }

                        // Without localizations, continue moves to the next field, skipping the
                        // localization part.
                        if (EnumerableHelper.IsNullOrEmpty(this.FilterModule.CurrentEntity.LocalizationIds))
                        {
                            continue;
                        }

                        String localizationsName = String.Empty;

                        // The localization ids are turned into one text joined by the separator. A
                        // failure is reported through CheckBusinessResult and leaves the name
                        // empty.
                        BusinessResult<String> localizationsResult = this.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).KeysToText(this.FilterModule.CurrentEntity.LocalizationIds, filterSeparator);
                        this.CheckBusinessResult(localizationsResult);
                        if (localizationsResult.IsSuccess)
                        {
                            localizationsName = localizationsResult.Value;
                        }

                        filterElementKey = String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                        fieldData.Value += ApplicationResources.Instance.GetString(filterElementKey, ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Gilts.FilterWorkSheetGiltControl.Localization"), localizationsName);

                        break;
                    case "UF_APPNAME":
                        // The footer combines the application name with the running application's
                        // Millesime.
                        fieldData.Value = ApplicationResources.Instance.GetString("//Application.Main.ReportFooter", ApplicationResources.Instance.GetString("//Application.Main.ApplicationName"), Application.Current.Millesime);
                        break;
                }
            }
        }

        #endregion Preview
    }
}
