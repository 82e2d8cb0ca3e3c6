/*
 * Loads breeder persistence records into `CurrentEntities` from a paginated service, in pages of
 * 3000, and feeds the list's report. On `Load` it uses the navigation context's production unit
 * and today's date as the default filter. On `OnApplyFilters` it uses the filter module's entity.
 * Both paths end by flipping `ApplyFilterChanged`, which makes the `[DependOn]` column right types
 * re-evaluate against `FilterModule.CurrentItem.ProductionUnitId`. Setting
 * `PreferenceHealthContext` flips `PreferenceHealthContextChanged` in the same way.
 * `NeedUniqueFieldsData` builds report header texts from the filter module's current entity, and a
 * command opens a sow career sheet preview for the selected female.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Controls;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Health.Preferences;
using Lanlavik.Porc.Core.Health.Results.BreederPersistences.ResultBreederPersistence;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lanlavik.Porc.Core.Health.Results.BreederPersistences
{
    
    /// <summary>
    /// Represents the module of the result breeder persistence.
    /// </summary>
    public class ResultBreederPersistenceModule : POLogListModule<BreederPersistence, BreederPersistenceView, FilterBreederPersistence, FilterBreederPersistenceView, FilterBreederPersistenceModule>
    {
        
        #region Private fields
        #region Properties
        /// <summary>
        /// Identifies the <see cref="ResultBreederPersistenceModule.ApplyFilterChanged"/> property.
        /// </summary>
        public static readonly ViewValueProperty<ResultBreederPersistenceModule, bool> ApplyFilterChangedProperty = new ViewValueProperty<ResultBreederPersistenceModule, bool>("ApplyFilterChanged");
        
        /// <summary>
        /// Identifies the <see cref="ResultBreederPersistenceModule.PreferenceHealthContext"/> property.
        /// </summary>
        private static UIContextValueProperty<ListOfEntities<BreederPersistence>, ResultBreederPersistenceModule, PreferenceHealthContext> _preferenceHealthContextProperty
            = new UIContextValueProperty<ListOfEntities<BreederPersistence>, ResultBreederPersistenceModule, PreferenceHealthContext>("PreferenceHealthContext");
        
		/// <summary>
		/// Identifies the <see cref="ResultBreederPersistenceModule.PreferenceHealthContextChanged"/> property.
		/// </summary>
		public static readonly ViewValueProperty<ResultBreederPersistenceModule, bool> PreferenceHealthContextChangedProperty = new ViewValueProperty<ResultBreederPersistenceModule, bool>("PreferenceHealthContextChanged");
        #endregion
        
        #region Commands
        /// <summary>
		/// Identifies the ShowSowCareerSheetPreviewCommand command.
		/// </summary>
		public static readonly ViewCommandProperty<ResultBreederPersistenceModule> ShowSowCareerSheetPreviewCommandProperty = new ViewCommandProperty<ResultBreederPersistenceModule>(
			"ShowSowCareerSheetPreviewCommand", // Command's name.
			ShowSowCareerSheetPreviewCommandProperty_Execute);
		#endregion
        #endregion
        
        #region Properties
        /// <summary>
        /// Gets the filter breeder persistence module.
        /// </summary>
        /// <value>The filter breeder persistence module.</value>
        public override FilterBreederPersistenceModule FilterModule
        {
            // Resolved through `InstanceFor` on each access. Every production-unit-dependent
            // getter below reads `CurrentItem.ProductionUnitId` through this property.
            get { return InstanceFor<FilterBreederPersistenceModule>(FilterBreederPersistenceModule.Description); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the applied filter has changed.
        /// </summary>
        /// <value><c>true</c> if the apply filter has changed, <c>false</c> otherwise.</value>
        public bool ApplyFilterChanged
        {
            // Used as a toggle whose value carries no meaning. Only its change matters, because it
            // triggers the properties marked `[DependOn("ApplyFilterChanged")]` to be recomputed
            // after a load, apply or clear.
            get { return GetValue(ApplyFilterChangedProperty); }
            set { SetValue(ApplyFilterChangedProperty, value); }
        }
        
        /// <summary>
        /// Gets or sets the preferences.
        /// </summary>
        /// <value>The preferences.</value>
        public PreferenceHealthContext PreferenceHealthContext
        {
            // Returns the health preferences that `PreferenceHealthProductionUnit` queries per
            // production unit.
            get { return GetValue(_preferenceHealthContextProperty); }
            set
            {
                // The context is stored before the flag is flipped, so dependent getters see the
                // new context when they re-evaluate.
                SetValue(_preferenceHealthContextProperty, value);
                // Flipping rather than setting `true` guarantees a value change on every
                // assignment, so dependents refresh even on consecutive sets.
                PreferenceHealthContextChanged = !PreferenceHealthContextChanged;
            }
        }
        
        /// <summary>
        /// Gets or sets the preference health context changed.
        /// </summary>
        /// <value>
        /// The preference health context changed.
        /// </value>
        public bool PreferenceHealthContextChanged
        {
            // Toggle flag like `ApplyFilterChanged`. It is flipped only by the
            // `PreferenceHealthContext` setter in this class.
            get { return GetValue(PreferenceHealthContextChangedProperty); }
            set { SetValue(PreferenceHealthContextChangedProperty, value); }
        }
        
        /// <summary>
        /// Gets the preference health production unit.
        /// </summary>
        /// <value>The preference health production unit.</value>
        [DependOn("PreferenceHealthContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public PreferenceHealthProductionUnit PreferenceHealthProductionUnit
        {
            get
            {
                // Looks up preferences for the production unit of the filter module's current
                // item. A null lookup result is replaced by a fresh default instance, so callers
                // such as `ChineWithdrawalPeriodColumnRightType` can read its flags without a null
                // check.
                PreferenceHealthProductionUnit preferenceProductionUnit = PreferenceHealthContext.GetPreferenceHealthProductionUnit(FilterModule.CurrentItem.ProductionUnitId);
                return preferenceProductionUnit ?? new PreferenceHealthProductionUnit();
            }
        }
        
        /// <summary>
        /// Gets the rights type of the optional column <b>"Robe additional number"</b>.
        /// </summary>
        /// <value>An Lanlavik.Rights.RightType.</value>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType AdditionalNoColumnRightType
        {
            get
            {
                // Shows the column read-only when the farm's input preference enables the
                // additional number, and hides it (`None`) otherwise. It depends only on breeding
                // preferences, not on the filter.
                return !BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo ? RightType.None : RightType.Read;
            }
        }
        
        /// <summary>
        /// Gets the rights type of the optional column <b>"Batch"</b>.
        /// </summary>
        /// <value>An Lanlavik.Rights.RightType.</value>
        /// <remarks>Method called when the persistence production unit changes.</remarks>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType BatchColumnRightType
        {
            get
            {
                // With no production unit selected (null or empty id) the column is hidden before
                // any preference lookup is attempted.
                if (GuidHelper.IsNullOrEmpty(FilterModule.CurrentItem.ProductionUnitId) == true)
                {
                    return RightType.None;
                }
                
                // Read access unless the unit's batches management mode is `None`. For example, a
                // unit with any other mode shows the batch column.
                return BreedingPreferenceContext.GetPreferenceBatchesManagement(FilterModule.CurrentItem.ProductionUnitId).BatchesManagementMode == BatchesManagementMode.None ? RightType.None : RightType.Read;
            }
        }
        
        /// <summary>
        /// Gets the rights type of the optional column <b>"Localization"</b>.
        /// </summary>
        /// <value>An Lanlavik.Rights.RightType.</value>
        /// <remarks>Method called when the persistence production unit changes.</remarks>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType LocalizationColumnRightType
        {
            get
            {
                // Same pattern as the batch column: an empty production unit hides the column,
                // then the unit's input preference decides between `None` and `Read`.
                if (GuidHelper.IsNullOrEmpty(FilterModule.CurrentItem.ProductionUnitId) == true)
                {
                    return RightType.None;
                }
                else if (!BreedingPreferenceContext.GetPreferenceInputProductionUnit(FilterModule.CurrentItem.ProductionUnitId).IsInputLocalization)
                {
                    return RightType.None;
                }
                else
                {
                    return RightType.Read;
                }
            }
        }

        /// <summary>
        /// Gets the rights type of the optional column <b>"Sow's Group"</b>.
        /// </summary>
        /// <value>An Lanlavik.Rights.RightType.</value>
        /// <remarks>Method called when the persistence production unit changes.</remarks>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType SowsGroupColumnRightType
        {
            get
            {
                // An empty production unit hides the column. Otherwise the unit's
                // `IsInputSowGroup` input preference decides between `None` and `Read`.
                if (GuidHelper.IsNullOrEmpty(FilterModule.CurrentItem.ProductionUnitId) == true)
                {
                    return RightType.None;
                }
                else if (!BreedingPreferenceContext.GetPreferenceInputProductionUnit(FilterModule.CurrentItem.ProductionUnitId).IsInputSowGroup)
                {
                    return RightType.None;
                }
                else
                {
                    return RightType.Read;
                }
            }
        }

        /// <summary>
        /// Gets the rights type of the optional column <b>"Chine withdrawal period"</b>.
        /// </summary>
        /// <value>An Lanlavik.Rights.RightType.</value>
        /// <remarks>Method called when the health preferences change.</remarks>
        [DependOn("PreferenceHealthContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType ChineWithdrawalPeriodColumnRightType
        {
            get
            {
                // `PreferenceHealthProductionUnit` never returns null, so this getter is safe to
                // evaluate even when no preference exists for the unit. A default instance decides
                // visibility in that case.
                return !PreferenceHealthProductionUnit.IsInputChineWithdrawalPeriod ? RightType.None : RightType.Read;
            }
        }
		
		/// <summary>
		/// Gets the implementation of the ShowSowCareerSheetPreviewCommand property.
		/// </summary>
		public ViewCommand ShowSowCareerSheetPreviewCommand
		{
			// Exposes the command registered in `ShowSowCareerSheetPreviewCommandProperty`, which
			// binds to `ShowSowCareerSheetPreviewCommandProperty_Execute`.
			get { return GetValue(ShowSowCareerSheetPreviewCommandProperty); }
		}
        #endregion
        
        #region Commands event handlers
        /// <summary>
		/// Implementation of the ShowSowCareerSheetPreviewCommand.
		/// </summary>
		private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultBreederPersistenceModule> e)
        {
            // All four conditions must hold, evaluated in order with short-circuiting: the report
            // function must have `Write` rights, the current items must be non-empty, a current
            // item must be selected, and that breeder must be female. For example, selecting a
            // male does nothing, with no message.
            if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == RightType.Write && 
                !EnumerableHelper.IsNullOrEmpty(e.EntityView.CurrentItems) && 
                e.EntityView.CurrentItems.CurrentItem != null &&
                e.EntityView.CurrentItems.CurrentItem.Sex == Sex.Female)
            {
                // Previews the sowing card report for the single selected breeder. The business
                // result is passed to `CheckBusinessResult` so any failure is reported by the
                // view.
                e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.SowingCard, new List<Guid> { e.EntityView.CurrentItems.CurrentItem.BreederId }));
            }
        }
        #endregion
        
        #region Public methods
        /// <summary>
        /// Called when the module has been initialized.
        /// </summary>
        public override void OnInitialized()
        {
            // Initializes the filter module against this module before the base initialization
            // runs. Keep this order when adding steps.
            FilterModule.Initialize(this);
            
            base.OnInitialized();
        }
                
        /// <summary>
        /// Provides subclasses with the opportunity to define the way data are loaded in the module.
        /// </summary>
        protected override void Load()
        {
            // The default load is driven by the navigation context. When it has no production
            // unit, nothing is loaded, no wait status is shown and the filter's default is not
            // set.
            Guid? productionUnitId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId;
            
            if (productionUnitId != null)
            {
                // Wait.
                Wait.ShowWaitStatus();

                // Default filter.
                var filter = new FilterBreederPersistence
                { 
                    ProductionUnitId = (Guid)productionUnitId,
                    ResultDate = DateTime.Today
                }; // Day's entities.

                // Load (paginated) the entities.
                var businessResult = new BusinessResult<List<BreederPersistence>>();
                // Placeholder replaced on the first iteration. The loop condition reads its
                // `NextKey` after each call.
                var paginatedBusinessResult = new PaginatedBusinessResult<Guid?, List<BreederPersistence>>();
                // A null key requests the first page. Each successful non-empty page advances it
                // to the page's `NextKey`.
                Guid? keyNextPage = null;
                
                do
                {
                    // Requests up to 3000 rows per call and passes today's date as the last
                    // argument, the same as in `OnApplyFilters`.
                    paginatedBusinessResult = ServiceProviderHelper<IBreederPersistenceService>.Instance.LoadBreederPersistencePaginated(filter, keyNextPage, 3000, DateTime.Today);
                    // `Merge` accumulates every page's outcome into `businessResult`, so a failure
                    // on any page makes `IsSuccess` false for the whole load.
                    businessResult.Merge(paginatedBusinessResult);
                    
                    // Rows are appended and the key advanced only for a successful, non-empty
                    // page.
                    if (businessResult.IsSuccess && !paginatedBusinessResult.Value.IsNullOrEmpty())
                    {
                        CurrentEntities.AddRange(paginatedBusinessResult.Value);
                        keyNextPage = paginatedBusinessResult.NextKey;
                    }
                    
                    // Stops paging at the first failure instead of waiting for a null `NextKey`.
                    if (!businessResult.IsSuccess)
                    {
                        break;
                    }
                }
                while (paginatedBusinessResult.NextKey != null);
                
                // Clear the entities if an error has been detected.
                if (!businessResult.IsSuccess)
                {
                    // Discards pages already appended, so after an error the list is empty rather
                    // than partial.
                    CurrentEntities.Clear();
                }
                
                // Select the first item if it exists.
                if (CurrentEntities.Count > 0)
                {
                    // Selects the first row so the current item, which the preview command needs,
                    // is set right after loading.
                    CurrentItems.MoveCurrentToFirst();
                }

                // Set filter UIContext.
                FilterModule.SetDefaultFilter(filter);
                // The default filter is pushed to the filter module first. The toggle then makes
                // the column right types re-read the new `ProductionUnitId`.
                ApplyFilterChanged = !ApplyFilterChanged;
            }
        }
        
        /// <summary>
        /// Provides subclasses with the opportunity to clear the filters informations when "Clear filters" action is executed.
        /// </summary>
        protected override void OnClearFilters()
        {
            // Wait.
            Wait.ShowWaitStatus();
            
            // Replaces the list with an empty one, so clearing filters leaves no rows until
            // filters are applied again. The toggle that follows refreshes the dependent column
            // rights.
            CurrentEntities.LoadFrom(new List<BreederPersistence>());
            ApplyFilterChanged = !ApplyFilterChanged;
        }
        
        /// <summary>
        /// Provides subclasses with the opportunity to apply the filters informations when "Apply filters" action is executed.
        /// </summary>
        /// <param name="filterEntity">The filter entity.</param>
        protected override void OnApplyFilters(FilterBreederPersistence filterEntity)
        {
            // Wait.
            Wait.ShowWaitStatus();
            
            // Filter.
            var businessResult = new BusinessResult<List<BreederPersistence>>();
            // Placeholder replaced by the first service call. Paging then follows the same rules
            // as in `Load`.
            var paginatedBusinessResult = new PaginatedBusinessResult<Guid?, List<BreederPersistence>>();
            // A null key requests the first page of the filtered result.
            Guid? keyNextPage = null;
            
            // Empties the list and refreshes the view before the first request, so the old rows
            // disappear while loading.
            CurrentEntities.Clear();
            CurrentItems.Refresh();

            do
            {
                // Uses the filter entity supplied by the apply action, with the same page size of
                // 3000 and today's date as in `Load`.
                paginatedBusinessResult = ServiceProviderHelper<IBreederPersistenceService>.Instance.LoadBreederPersistencePaginated(filterEntity, keyNextPage, 3000, DateTime.Today);
                // Any failing page makes the merged result fail and ends the loop below.
                businessResult.Merge(paginatedBusinessResult);

                // As in `Load`, rows are appended only for a successful, non-empty page.
                if (businessResult.IsSuccess && !paginatedBusinessResult.Value.IsNullOrEmpty())
                {
                    CurrentEntities.AddRange(paginatedBusinessResult.Value);
                    // Unlike `Load`, the item view is refreshed after every page, so rows appear
                    // page by page during a long load.
                    CurrentItems.Refresh();
                    
                    // Advances to the next page. The loop stops once a page returns a null
                    // `NextKey`. For example, three calls are made when the first two pages return
                    // a key and the third returns null.
                    keyNextPage = paginatedBusinessResult.NextKey;
                }

                if (!businessResult.IsSuccess)
                {
                    // Leaves the loop on the first failure. The clear below then removes any pages
                    // already added.
                    break;
                }
            }
            while (paginatedBusinessResult.NextKey != null);

            // Clear the entities if an error has been detected.
            if (!businessResult.IsSuccess)
            {
                // An error anywhere discards every page, so the grid never shows a partial
                // filtered result.
                CurrentEntities.Clear();
            }

            // Select the first item if it exists.
            if (CurrentEntities.Count > 0)
            {
                // Moves to the first row so the preview command has a current item.
                CurrentItems.MoveCurrentToFirst();
            }
            
            // Flipping the toggle makes the batch, localization, sows group and withdrawal period
            // columns recompute for the newly filtered production unit.
            ApplyFilterChanged = !ApplyFilterChanged;
        }

        /// <summary>
        /// Construct the report data source.
        /// </summary>
        /// <param name="e">Measurements logged extended list data source.</param>
        protected override void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
        {
            // The argument is dereferenced in the loop below, so a null argument is rejected up
            // front.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            
            // Explode and affect the fields.
            POContext context = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
            // This separator joins the sows group codes and the localization texts below. Its
            // length is also used to strip the leading separator from the joined group codes.
            string joinValuesSeparator = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues"); // " ET "
            foreach (FieldData field in e.FieldsData)
            {
                // Each report field is filled by its name. Fields with other names keep whatever
                // value they had.
                switch (field.Field.Name)
                {
                    // Farm's name.
                    case "UF_FARMNAME":
                        // When the navigation context has no farm, `UF_FARMNAME` is left
                        // untouched.
                        if (context.FarmId != null)
                        {
                            BusinessResult<Farm> businessFarm = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(context, (Guid)context.FarmId);
                            // Falls back to the farm GUID in "D" format (hyphenated digits) when
                            // loading fails or returns no farm.
                            string farmName = !businessFarm.IsSuccess || businessFarm.Value == null ? ((Guid)context.FarmId).ToString("D", CultureInfo.CurrentCulture) : businessFarm.Value.Name;
                            
                            // Farm 's name + Production unit 's name. 
                            if (FilterModule.CurrentEntity.ProductionUnitId.IsNullOrEmpty())
                            {
                                // With no production unit in the filter, the field shows only the
                                // farm name.
                                field.Value = farmName;
                            }
                            else
                            {
                                BusinessResult<ProductionUnit> businessProductionUnit = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(context, FilterModule.CurrentEntity.ProductionUnitId);
                                // The unit's site number is used, falling back to the unit id as a
                                // "D"-formatted GUID when loading fails.
                                string productionUnitName = !businessProductionUnit.IsSuccess || businessProductionUnit.Value == null ? FilterModule.CurrentEntity.ProductionUnitId.ToString("D", CultureInfo.CurrentCulture) : businessProductionUnit.Value.SiteNumber;

                                // Combines the farm name and site number through the shared report
                                // rule, so the format matches other reports.
                                field.Value = ReportRule.GetFarmNameAndSiteNumber(farmName, productionUnitName);
                            }
                        }
                        break;
                    // Title.
                    case "UF_TITLE":
                        // The form title is upper-cased with the current culture.
                        field.Value = ApplicationResources.Instance.GetString("Core.Health.Results.BreederPersistences.ResultBreederPersistenceForm.FormTitle").ToUpper(CultureInfo.CurrentCulture); // RECAPITULATIF DES TRUIES
                        break;
                    // Show title ?
                    case "UF_SHOWTITLE":
                        // The report reads this flag as an integer, where 1 shows the title.
                        field.Value = 1; // int 1 is true.
                        break;
                    // Details line 1.
                    case "UF_DETAIL_LINE1":
                        // Fills the format's two placeholders with the filtered row count and the
                        // short date of `ResultDate`. `ResultDate` must have a value here, because
                        // `Nullable.Value` throws otherwise.
                        field.Value = ApplicationResources.Instance.GetString("Core.Health.Results.BreederPersistences.ResultBreederPersistenceForm.ReportStatGroupHeadTitle", // Fiche n° {0} au {1}
                            this.CurrentItems.FilteredCount, 
                            this.FilterModule.CurrentEntity.ResultDate.Value.ToString("d", CultureInfo.CurrentCulture));
                        break;
                    // Details line 2.
                    case "UF_DETAIL_LINE2":
                        {
                            // Filter's informations.
                            field.Value = string.Empty;
                            
                            #region Parity
                            // Each section below appends one clause. The first clause written uses
                            // the first-element format and later ones use the next-element format,
                            // decided by whether `field.Value` is still empty. The parity clause
                            // is added only when both the operator and the parity are set.
                            if (FilterModule.CurrentEntity.OperatorParity != null && FilterModule.CurrentEntity.Parity != null)
                            {
                                string separatorLine = string.IsNullOrEmpty((string)field.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                                string textEntry = EnumHelper.GetResourceString(FilterModule.CurrentEntity.OperatorParity) + " " + 
                                    FilterModule.CurrentEntity.Parity;
                                
                                if (FilterModule.CurrentEntity.ParityMax != null)
                                {
                                    // Adds the upper bound as a range. For example, operator text
                                    // "=", parity 2 and `ParityMax` 5 give "= 2 <And text> 5".
                                    textEntry = textEntry + " " + 
                                        ApplicationResources.Instance.GetString("Core.Health.Results.BreederPersistences.FilterBreederPersistenceControl.And") + /* " à " */ " " +
                                        FilterModule.CurrentEntity.ParityMax;
                                }
                                
                                // The list-element format takes the label as `{0}` and the value
                                // text as `{1}`.
                                field.Value = (string)field.Value + ApplicationResources.Instance.GetString( // {0} {1}
                                    separatorLine,
                                    ApplicationResources.Instance.GetString("Core.Health.Results.BreederPersistences.ResultBreederPersistenceForm.ReportFilterParity"),
                                    textEntry);
                            }
                            #endregion

                            #region Last event
                            // The last event clause is skipped when no event kind is selected.
                            if (FilterModule.CurrentEntity.LastEventKind != BreedingEventKind.None)
                            {
                                string separatorLine = string.IsNullOrEmpty((string)field.Value) ?
                                        "Core.Breeding.Logs.Common.FilterListFirstElement" : // "Filtre"
                                        "Core.Breeding.Logs.Common.FilterListNextElement"; // " ET "
                                field.Value = (string)field.Value + ApplicationResources.Instance.GetString( // {0} {1}
                                    separatorLine,
                                    ApplicationResources.Instance.GetString("Core.Health.Results.BreederPersistences.FilterBreederPersistenceControl.LastEvent"), // Dernier evenement
                                    InstanceFor<BreedingEventKindNatureDataProvider>(BreedingEventKindNatureDataProvider.Description).BreedingEventKindNatureLabel(FilterModule.CurrentEntity.LastEventKind, FilterModule.CurrentEntity.LastEventNature)); // {du...}-{kind}-{nature}

                                // Separates the event label from the date part appended next.
                                field.Value = (string)field.Value + " ";

                                // Exactly one date form is chosen: both bounds give "from … to",
                                // only the minimum gives "from", only the maximum gives "to", and
                                // neither adds nothing.
                                if (FilterModule.CurrentEntity.LastEventMin != null && FilterModule.CurrentEntity.LastEventMax != null)
                                {
                                    field.Value = (string)field.Value + ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterFromTo", // Du {0} au {1}
                                        FilterModule.CurrentEntity.LastEventMin.Value.ToString("d", CultureInfo.CurrentCulture), // Du
                                        FilterModule.CurrentEntity.LastEventMax.Value.ToString("d", CultureInfo.CurrentCulture)); // au
                                }
                                else if (FilterModule.CurrentEntity.LastEventMin != null)
                                {
                                    field.Value = (string)field.Value + ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterFrom", // Du {0}
                                        FilterModule.CurrentEntity.LastEventMin.Value.ToString("d", CultureInfo.CurrentCulture)); // Du
                                }
                                else if (FilterModule.CurrentEntity.LastEventMax != null)
                                {
                                    field.Value = (string)field.Value + ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterTo", // Au {0}
                                        FilterModule.CurrentEntity.LastEventMax.Value.ToString("d", CultureInfo.CurrentCulture)); // Au
                                }
                                else
                                {
                                    // Neither bound set: the value is left as is.
                                    field.Value = (string)field.Value + string.Empty;
                                }

                                // Reads `SinceEvent` from the filter module's `CurrentItem` and
                                // compares it with `true`, so null or false adds no day count.
                                if (FilterModule.CurrentItem.SinceEvent == true)
                                {
                                    field.Value = (string)field.Value + ApplicationResources.Instance.GetString("Core.Health.Results.BreederPersistences.FilterBreederPersistenceControl.ReportFilterSince", // Depuis {0} jours
                                        FilterModule.CurrentEntity.LastEventDays);
                                }
                            }
                            #endregion

                            #region Batch
                            if (FilterModule.CurrentEntity.BatchId != null)
                            {
                                // Stays empty when the batch cannot be loaded. The batch clause is
                                // still appended, with an empty value.
                                string labels = string.Empty;
                                
                                // Loads the batch using the current user's specification id and
                                // the filter's production unit.
                                BusinessResult<Batch> businessBatch = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, FilterModule.CurrentEntity.ProductionUnitId, (Guid)FilterModule.CurrentEntity.BatchId);
                                if (businessBatch.IsSuccess)
                                {
                                    labels += businessBatch.Value.Name;
                                }

                                string separatorLine = string.IsNullOrEmpty((string)field.Value) ?
                                        "Core.Breeding.Logs.Common.FilterListFirstElement" : // "Filtre"
                                        "Core.Breeding.Logs.Common.FilterListNextElement"; // " ET "
                                field.Value = (string)field.Value + ApplicationResources.Instance.GetString( // {0} {1}
                                    separatorLine,
                                    ApplicationResources.Instance.GetString("Core.Health.Results.BreederPersistences.ResultBreederPersistenceForm.BatchShort"),
                                    labels);
                            }
                            #endregion

                            #region Sows group
                            // Group codes are joined in filter order. Each code is preceded by the
                            // separator, and the leading one is removed when the clause is
                            // written.
                            if (!FilterModule.CurrentEntity.SowsGroupIds.IsEmpty())
                            {
                                string labels = string.Empty;
                                foreach (var sowGroupEntityKey in FilterModule.CurrentEntity.SowsGroupIds)
                                {
                                    // Each group is loaded with the navigation context's
                                    // production unit, which is `Guid.Empty` when null, not the
                                    // filter's unit.
                                    BusinessResult<SowsGroup> businessSowsGroup = InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroup(context.ProductionUnitId.GetValueOrDefault(), sowGroupEntityKey);
                                    // Falls back to the group GUID in "D" format when loading
                                    // fails or returns nothing.
                                    labels += joinValuesSeparator + (businessSowsGroup.IsSuccess && businessSowsGroup.Value != null ? businessSowsGroup.Value.Code : sowGroupEntityKey.ToString("D", CultureInfo.CurrentCulture));
                                }
                                
                                string separatorLine = string.IsNullOrEmpty((string)field.Value) ?
                                        "Core.Breeding.Logs.Common.FilterListFirstElement" : // "Filtre"
                                        "Core.Breeding.Logs.Common.FilterListNextElement"; // " ET "
                                field.Value = (string)field.Value + ApplicationResources.Instance.GetString( // {0} {1}
                                    separatorLine,
                                    ApplicationResources.Instance.GetString("Core.Health.Results.BreederPersistences.FilterBreederPersistenceControl.Group"), // "Groupes"
                                    labels.Substring(joinValuesSeparator.Length));
                            }
                            #endregion

                            #region Localization
                            if (!FilterModule.CurrentEntity.LocalizationIds.IsEmpty())
                            {
                                string labels = string.Empty;
                                // The provider joins the localization texts with the same
                                // separator.
                                BusinessResult<string> businessLabel = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).KeysToText(FilterModule.CurrentEntity.LocalizationIds, joinValuesSeparator);
                                // Reports a failed lookup to the user. The clause is still written
                                // with an empty value.
                                CheckBusinessResult(businessLabel);
                                if (businessLabel.IsSuccess)
                                {
                                    labels = businessLabel.Value;
                                }

                                string separatorLine = string.IsNullOrEmpty((string)field.Value) ?
                                        "Core.Breeding.Logs.Common.FilterListFirstElement" : // "Filtre"
                                        "Core.Breeding.Logs.Common.FilterListNextElement"; // " ET "
                                field.Value = (string)field.Value + ApplicationResources.Instance.GetString( // {0} {1}
                                    separatorLine,
                                    ApplicationResources.Instance.GetString("Core.Health.Results.BreederPersistences.FilterBreederPersistenceControl.Localization"), // "Localisation"
                                    labels);
                            }
                            #endregion

                            #region To cull
                            if (FilterModule.CurrentEntity.ToCull != null)
                            {
                                // The nullable `ToCull` is shown as the localized YES or NO. The
                                // clause is skipped when it is null.
                                string status = EnumHelper.GetResourceString<YesNo>(
                                    (bool)FilterModule.CurrentEntity.ToCull ? YesNo.YES : YesNo.NO);

                                string separatorLine = string.IsNullOrEmpty((string)field.Value) ?
                                        "Core.Breeding.Logs.Common.FilterListFirstElement" : // "Filtre"
                                        "Core.Breeding.Logs.Common.FilterListNextElement"; // " ET "
                                field.Value = (string)field.Value + ApplicationResources.Instance.GetString( // {0} {1}
                                    separatorLine,
                                    ApplicationResources.Instance.GetString("Core.Health.Results.BreederPersistences.FilterBreederPersistenceControl.ToCull"), // A reformer
                                    status);
                            }
                            #endregion
                        }
                        break;
                    // Footer.
                    case "UF_APPNAME":
                        // The footer formats the application name with the running application's
                        // `Millesime`.
                        field.Value = ApplicationResources.Instance.GetString("Application.Main.ReportFooter",
                            ApplicationResources.Instance.GetString("Application.Main.ApplicationName"),
                            Application.Current.Millesime);
                        break;
                }
            }
        }
        #endregion
    }
}
