/*
 * Shows a list of sows for the current farm and fills the header fields of the printed version of
 * that list. Load reads sows for the navigation's production unit with a default filter, and
 * OnApplyFilters reloads them with the filter the user chose. Both page through
 * ILiveStockListService into CurrentEntities and keep only complete results. After each load or
 * clear, ApplyFilterChanged is flipped so the column right-type properties that depend on it are
 * evaluated again. Those properties hide optional columns according to the production unit's
 * breeding preferences. NeedUniqueFieldsData turns the filter module's current entity into
 * readable text for the report header.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Controls;
    using Lanlavik.Porc.Core.Breeding.Lists;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.Reports;
    using Lanlavik.Porc.Core.Breeding.Results.LiveStockLists.ResultLiveStockListSow;
    using Lanlavik.Porc.Core.Breeding.SowsGroups;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Localizations;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Common.Reports;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.Reporting.Data.Behaviors.Request;
    using Lanlavik.Resources;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Rights;

    /// <summary>
    /// ResultLiveStockListSow module.
    /// </summary>
    public class ResultLiveStockListSowModule : POLogListModule<LiveStockListSow, ResultLiveStockListSow.LiveStockListSowView, FilterLiveStockListSow, ResultLiveStockListSow.FilterLiveStockListSowView, FilterLiveStockListSowModule>
    {
        /// <summary>
        /// Apply filter changed property.
        /// </summary>
        public static readonly ViewBase<ListOfEntities<LiveStockListSow>>.ViewValueProperty<ResultLiveStockListSowModule, bool> ApplyFilterChangedProperty =
            new ViewBase<ListOfEntities<LiveStockListSow>>.ViewValueProperty<ResultLiveStockListSowModule, bool>("ApplyFilterChanged");

        /// <summary>
        /// Show sow career sheet preview command property.
        /// </summary>
        public static readonly ViewBase<ListOfEntities<LiveStockListSow>>.ViewCommandProperty<ResultLiveStockListSowModule> ShowSowCareerSheetPreviewCommandProperty =
            new ViewBase<ListOfEntities<LiveStockListSow>>.ViewCommandProperty<ResultLiveStockListSowModule>("ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommandProperty_Execute);

        #region Properties

        /// <summary>
        /// Gets filter module.
        /// </summary>
        public override FilterLiveStockListSowModule FilterModule
        {
            get
            {
                // The filter module is resolved through InstanceFor on every access, so the filter
                // entity read by the column rights and the report fields is the one the filter
                // module currently holds.
                return this.InstanceFor<FilterLiveStockListSowModule>(FilterLiveStockListSowModule.Description);
            }
        }

        /// <summary>
        /// Gets or sets ApplyFilterChanged.
        /// </summary>
        public bool ApplyFilterChanged
        {
            // Used only as a change signal: callers flip the value, and the new value itself
            // carries no meaning.
            get { return this.GetValue(ApplyFilterChangedProperty); }
            // Setting through SetValue lets the view raise the change that properties marked
            // DependOn("ApplyFilterChanged") listen to.
            set { this.SetValue(ApplyFilterChangedProperty, value); }
        }

        /// <summary>
        /// Gets AdditionalNo column right type.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType AdditionalNoColumnRightType
        {
            get
            {
                // This rule depends only on farm-level input preferences, not on the filter, so it
                // is re-read only when the preference context changes.
                if (!this.BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo)
                {
                    // Invisible hides the column entirely when additional numbers are not entered
                    // on this farm.
                    return RightType.Invisible;
                }

                // Read shows the column but never allows editing in this result list.
                return RightType.Read;
            }
        }

        /// <summary>
        /// Gets SpecificNo column right type.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType SpecificNoColumnRightType
        {
            get
            {
                // Same farm-level rule as AdditionalNoColumnRightType, applied to the specific
                // number input preference.
                if (!this.BreedingPreferenceContext.PreferenceInputFarm.IsInputSpecificNo)
                {
                    return RightType.Invisible;
                }

                return RightType.Read;
            }
        }

        /// <summary>
        /// Gets Breed column right type.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType BreedColumnRightType
        {
            get
            {
                // With no production unit in the filter there are no unit preferences to consult,
                // so the column is hidden. For example, after a clear the filter may have no unit,
                // and every column gated this way disappears.
                if (GuidHelper.IsNullOrEmpty(this.FilterModule.CurrentItem.ProductionUnitId))
                {
                    return RightType.Invisible;
                }

                // The cast is valid because the check above has already excluded a null or empty
                // id. The preferences are looked up for the filtered production unit, not the
                // navigation one.
                if (!this.BreedingPreferenceContext.GetPreferenceInputProductionUnit((Guid)this.FilterModule.CurrentItem.ProductionUnitId).IsInputBreed)
                {
                    return RightType.Invisible;
                }

                return RightType.Read;
            }
        }

        /// <summary>
        /// Gets Genealogy column right type.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType GenealogyColumnRightType
        {
            get
            {
                // Same two-step rule as the Breed column: first a production unit must be in the
                // filter, then the genealogy input preference must be on.
                if (GuidHelper.IsNullOrEmpty(this.FilterModule.CurrentItem.ProductionUnitId))
                {
                    return RightType.Invisible;
                }

                // The genealogy preference of the filtered production unit decides whether the
                // column is visible.
                if (!this.BreedingPreferenceContext.GetPreferenceInputProductionUnit((Guid)this.FilterModule.CurrentItem.ProductionUnitId).IsInputGenealogy)
                {
                    return RightType.Invisible;
                }

                return RightType.Read;
            }
        }

        /// <summary>
        /// Gets Batch column right type.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType BatchColumnRightType
        {
            get
            {
                // Without a production unit there is no batch management setting to read, so the
                // column is hidden.
                if (GuidHelper.IsNullOrEmpty(this.FilterModule.CurrentItem.ProductionUnitId))
                {
                    return RightType.Invisible;
                }

                // Batch management uses a different preference object from the other columns. Only
                // the NoManagement mode hides the column, and any other mode shows it.
                if (this.BreedingPreferenceContext.GetPreferenceBatchesManagement((Guid)this.FilterModule.CurrentItem.ProductionUnitId).BatchesManagementMode == BatchesManagementMode.NoManagement)
                {
                    return RightType.Invisible;
                }

                return RightType.Read;
            }
        }

        /// <summary>
        /// Gets Gilt column right type.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType GiltColumnRightType
        {
            get
            {
                // Same production unit requirement as the other unit-level columns.
                if (GuidHelper.IsNullOrEmpty(this.FilterModule.CurrentItem.ProductionUnitId))
                {
                    return RightType.Invisible;
                }

                // The gilt column is tied to the heat-managing input preference rather than to a
                // gilt-specific flag.
                if (!this.BreedingPreferenceContext.GetPreferenceInputProductionUnit((Guid)this.FilterModule.CurrentItem.ProductionUnitId).IsInputHeatManaging)
                {
                    return RightType.Invisible;
                }

                return RightType.Read;
            }
        }

        /// <summary>
        /// Gets Farm of birth column right type.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType BirthThirdColumnRightType
        {
            get
            {
                // Same production unit requirement as the other unit-level columns.
                if (GuidHelper.IsNullOrEmpty(this.FilterModule.CurrentItem.ProductionUnitId))
                {
                    return RightType.Invisible;
                }

                // The farm of birth column follows the stock farm of birth input preference.
                if (!this.BreedingPreferenceContext.GetPreferenceInputProductionUnit((Guid)this.FilterModule.CurrentItem.ProductionUnitId).IsInputStockFarmOfBirth)
                {
                    return RightType.Invisible;
                }

                return RightType.Read;
            }
        }

        /// <summary>
        /// Gets Farm of origin column right type.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType OriginThirdColumnRightType
        {
            get
            {
                // Same production unit requirement as the other unit-level columns.
                if (GuidHelper.IsNullOrEmpty(this.FilterModule.CurrentItem.ProductionUnitId))
                {
                    return RightType.Invisible;
                }

                // The farm of origin column follows the stock farm of origin input preference.
                if (!this.BreedingPreferenceContext.GetPreferenceInputProductionUnit((Guid)this.FilterModule.CurrentItem.ProductionUnitId).IsInputStockFarmOfOrigin)
                {
                    return RightType.Invisible;
                }

                return RightType.Read;
            }
        }

        /// <summary>
        /// Gets Localization column right type.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType LocalizationColumnRightType
        {
            get
            {
                // Same production unit requirement as the other unit-level columns.
                if (GuidHelper.IsNullOrEmpty(this.FilterModule.CurrentItem.ProductionUnitId))
                {
                    return RightType.Invisible;
                }

                // The localization column follows the localization input preference of the
                // filtered unit.
                if (!this.BreedingPreferenceContext.GetPreferenceInputProductionUnit((Guid)this.FilterModule.CurrentItem.ProductionUnitId).IsInputLocalization)
                {
                    return RightType.Invisible;
                }

                return RightType.Read;
            }
        }

        /// <summary>
        /// Gets show sow career sheet preview command.
        /// </summary>
        public ViewCommand ShowSowCareerSheetPreviewCommand
        {
            // Its execution is handled by the static
            // ShowSowCareerSheetPreviewCommandProperty_Execute registered with the property.
            get { return this.GetValue(ShowSowCareerSheetPreviewCommandProperty); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initialization method.
        /// </summary>
        public override void OnInitialized()
        {
            // The filter module is initialized with this module before the base initialization
            // runs, so it is already linked when base initialization triggers further steps.
            this.FilterModule.Initialize(this);
            base.OnInitialized();
        }

        /// <summary>
        /// Initialization method.
        /// </summary>
        protected override void Load()
        {
            // The default list is scoped to the production unit chosen in navigation. When none is
            // chosen, Load leaves the list and filter untouched.
            Guid? productionUnitId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId;
            if (productionUnitId != null)
            {
                // The default filter built next covers this production unit and only sows whose
                // presence is InParc.
                Wait.ShowWaitStatus();

                // Aucun réglage dans la table des critères pour FME d'origine on utilise des valeurs par défaut
                FilterLiveStockListSow filter = new FilterLiveStockListSow() { ProductionUnitId = productionUnitId.Value, Presence = SowFilterPresence.InParc };

                // businessResult gathers the outcome of every page through Merge, so one failed
                // page marks the whole load as failed.
                BusinessResult<List<LiveStockListSow>> businessResult = new BusinessResult<List<LiveStockListSow>>();
                PaginatedBusinessResult<Guid?, List<LiveStockListSow>> pagedResult = new PaginatedBusinessResult<Guid?, List<LiveStockListSow>>();
                // A null key asks the service for the first page, and each response supplies the
                // key of the next one.
                Guid? nextKey = null;
                do
                {
                    var serviceProvider = ServiceProviderHelper<ILiveStockListService>.Instance;
                    Guid? farmId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId;
                    // The farm id is read from navigation on each page and unwrapped with Value.
                    // The fixed 2000 argument and today's date are passed unchanged on every call.
                    pagedResult = serviceProvider.LoadLiveStockListSowsPaginated(farmId.Value, filter, nextKey, 2000, DateTime.Today);
                    businessResult.Merge(pagedResult);
                    // Rows are appended only while every page so far has succeeded and the current
                    // page has rows. An empty page adds nothing but still passes on its NextKey.
                    if (businessResult.IsSuccess && !pagedResult.Value.IsNullOrEmpty())
                    {
                        this.CurrentEntities.AddRange(pagedResult.Value);
                        nextKey = pagedResult.NextKey;
                    }

                    // En cas d'erreur on sort de la boucle
                    if (!businessResult.IsSuccess)
                    {
                        // Stops paging on the first failure, so later pages are never requested.
                        break;
                    }

                    // The loop ends when the service returns no next key.
                    nextKey = pagedResult.NextKey;
                }
                while (nextKey != null);

                if (!businessResult.IsSuccess)
                {
                    // On failure, rows from earlier successful pages are dropped, so the list is
                    // either complete or empty, never partial.
                    this.CurrentEntities.Clear();
                }

                if (this.CurrentEntities.Count > 0)
                {
                    // Selects the first row so the current item is set for the career sheet
                    // command.
                    this.CurrentItems.MoveCurrentToFirst();
                }

                // Hands the filter used for this load to the filter module, so it starts from the
                // same criteria as the rows shown.
                this.FilterModule.SetDefaultFilter(filter);
                // Flipping the flag makes the unit-level column rights re-read the filter's
                // production unit now that the filter is set.
                this.ApplyFilterChanged = !this.ApplyFilterChanged;
            }
        }

        /// <summary>
        /// To be called when a clear filters is desired.
        /// </summary>
        protected override void OnClearFilters()
        {
            // Clearing fetches no data. The list is replaced with an empty one, so no sows are
            // shown until filters are applied again.
            Wait.ShowWaitStatus();

            // Clear all sow raw data => no filter
            this.CurrentEntities.LoadFrom(new List<LiveStockListSow>());

            // clear filter
            this.ApplyFilterChanged = !this.ApplyFilterChanged;
        }

        /// <summary>
        /// To be called when a apply filters is desired.
        /// </summary>
        /// <param name="filterEntity">Current FilterLiveStockListSow entity.</param>
        protected override void OnApplyFilters(FilterLiveStockListSow filterEntity)
        {
            // The paging below follows the same rules as Load: pages are merged, paging stops on
            // the first failure, and the list is emptied if any page failed.
            Wait.ShowWaitStatus();

            BusinessResult<List<LiveStockListSow>> businessResult = new BusinessResult<List<LiveStockListSow>>();
            PaginatedBusinessResult<Guid?, List<LiveStockListSow>> pagedResult = new PaginatedBusinessResult<Guid?, List<LiveStockListSow>>();
            Guid? nextKey = null;

            // Old rows are removed and the view refreshed before the first request, so results of
            // the previous filter are never mixed with new ones.
            this.CurrentEntities.Clear();
            this.CurrentItems.Refresh();

            // Pages are requested with the key from the previous response until the service
            // returns no next key.
            do
            {
                var serviceProvider = ServiceProviderHelper<ILiveStockListService>.Instance;
                Guid? farmId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId;
                // The filter entity given by the filter module is sent as-is with every page
                // request.
                pagedResult = serviceProvider.LoadLiveStockListSowsPaginated(farmId.Value, filterEntity, nextKey, 2000, DateTime.Today);
                businessResult.Merge(pagedResult);
                if (businessResult.IsSuccess && !pagedResult.Value.IsNullOrEmpty())
                {
                    this.CurrentEntities.AddRange(pagedResult.Value);
                    // The view is refreshed after each page, so rows appear page by page while
                    // later pages are still loading.
                    this.CurrentItems.Refresh();
                    nextKey = pagedResult.NextKey;
                }

                // En cas d'erreur on sort de la boucle
                if (!businessResult.IsSuccess)
                {
                    // Stops at the first failed page.
                    break;
                }

                nextKey = pagedResult.NextKey;
            }
            while (nextKey != null);

            if (!businessResult.IsSuccess)
            {
                // Any rows already shown from earlier pages are removed when a later page fails.
                this.CurrentEntities.Clear();
            }

            if (this.CurrentEntities.Count > 0)
            {
                // Puts the selection on the first row when at least one sow was loaded.
                this.CurrentItems.MoveCurrentToFirst();
            }
            
            // Flipping the flag makes the column right types re-read the production unit of the
            // filter just applied.
            this.ApplyFilterChanged = !this.ApplyFilterChanged;
        }

        /// <summary>
        /// ShowSowCareerSheetPreviewCommandProperty execute.
        /// </summary>
        /// <param name="sender">Parameter not used.</param>
        /// <param name="e">Parameter not used.</param>
        private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultLiveStockListSowModule> e)
        {
            // The preview runs only when the user's right on the sow life-history card function is
            // Write, and otherwise the command does nothing.
            if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == RightType.Write)
            {
                // A current row is required, because its BreederId identifies the sow whose card
                // is shown.
                if (!e.EntityView.CurrentItems.IsNullOrEmpty() && e.EntityView.CurrentItems.CurrentItem != null)
                {
                    // Requests a preview of the CardSow report for the single selected sow.
                    // CheckBusinessResult on the module surfaces any error from that request.
                    e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.CardSow, new List<Guid>() { e.EntityView.CurrentItems.CurrentItem.BreederId }, null, true));
                }
            }
        }

        /// <summary>
        /// Methode appele lorqu uneedition par programme ou un appercu est demande.
        /// </summary>
        /// <param name="e">Parametre d evenement.</param>
        protected override void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
        {
            if (e == null)
            {
                // The report engine's arguments are required because every field is filled through
                // them.
                throw new ArgumentNullException("e");
            }

            // The farm and production unit ids used for names below come from the navigation
            // context, while the filter criteria come from the filter module.
            POContext context = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;

            // gestion du titre des colonnes
            string separatorBetweenElements = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");
            // Each report field is filled by name. Names not handled by the switch keep whatever
            // value they already had.
            foreach (FieldData fieldData in e.FieldsData)
            {
                string value = fieldData.Field.Name;
                switch (value)
                {
                    case "UF_FARMNAME":
                        // When navigation has no farm, the farm name field is left unset.
                        Guid? farmId = context.FarmId;
                        if (farmId != null)
                        {
                            var businessResult = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(context, (Guid)context.FarmId);
                            // When the farm cannot be loaded, its id in "D" format is printed
                            // instead of its name, so the header is never blank for that reason.
                            string farmName = !businessResult.IsSuccess || businessResult.Value == null ? ((Guid)context.FarmId).ToString("D", CultureInfo.CurrentCulture) : businessResult.Value.Name;
                            // Without a production unit in the filter only the farm name is
                            // printed. Otherwise the farm name is combined with the unit's site
                            // number.
                            if (GuidHelper.IsNullOrEmpty(this.FilterModule.CurrentEntity.ProductionUnitId))
                            {
                                fieldData.Value = farmName;
                            }
                            else
                            {
                                var productionUnitResult = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(context, this.FilterModule.CurrentEntity.ProductionUnitId);
                                // The same fallback applies to the unit: its id in "D" format
                                // replaces the site number when the unit cannot be loaded.
                                string siteNumber = !productionUnitResult.IsSuccess || productionUnitResult.Value == null ? this.FilterModule.CurrentEntity.ProductionUnitId.ToString("D", CultureInfo.CurrentCulture) : productionUnitResult.Value.SiteNumber;
                                fieldData.Value = ReportRule.GetFarmNameAndSiteNumber(farmName, siteNumber);
                            }
                        }

                        break;
                    case "UF_TITLE":
                        // The form title is upper-cased with the current culture.
                        fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.LiveStockLists.ResultLiveStockListSowForm.FormTitle").ToUpper(System.Globalization.CultureInfo.CurrentCulture);
                        break;
                    case "UF_SHOWTITLE":
                        // Setting 1 turns the title display on for the report.
                        fieldData.Value = 1;
                        break;
                    case "UF_DETAIL_LINE1":
                        // The first detail line combines the number of rows left after view
                        // filtering, the presence label of the filter and today's date in short
                        // date format.
                        fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.LiveStockLists.ResultLiveStockListSowForm.ReportStatGroupHeadTitle", this.CurrentItems.FilteredCount, EnumHelper.GetResourceString(this.FilterModule.CurrentEntity.Presence), DateTime.Today.ToString("d", CultureInfo.CurrentCulture));
                        break;
                    case "UF_DETAIL_LINE2":
                        string prefix;
                        // The second detail line lists every active filter criterion. It starts
                        // empty, and each criterion appends one segment.
                        fieldData.Value = string.Empty;
                        if (this.FilterModule.CurrentEntity.OperatorParity != null && this.FilterModule.CurrentEntity.Parity != null)
                        {
                            // Because the value was just set to empty, the parity segment always
                            // uses the first-element format. Later segments use the next-element
                            // format once text exists.
                            prefix = string.IsNullOrEmpty(fieldData.Value as string) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            // The label joins the operator's resource text and the parity value.
                            // For example, operator text X and parity 3 give "X 3".
                            string parityLabel = EnumHelper.GetResourceString(this.FilterModule.CurrentEntity.OperatorParity) + " " + this.FilterModule.CurrentEntity.Parity.ToString();
                            if (this.FilterModule.CurrentEntity.ParityMax != null)
                            {
                                // When a maximum is also set, the label continues with the
                                // localized "and" followed by the maximum, forming a range.
                                parityLabel = parityLabel + " " + ApplicationResources.Instance.GetString("Core.Breeding.Results.LiveStockLists.FilterLiveStockListSowControl.And") + " " + this.FilterModule.CurrentEntity.ParityMax.ToString();
                            }

                            fieldData.Value = string.Concat(fieldData.Value as string, ApplicationResources.Instance.GetString(prefix, ApplicationResources.Instance.GetString("Core.Breeding.Results.LiveStockLists.ResultLiveStockListSowForm.ReportFilterParity"), parityLabel));
                        }

                        // The last event segment is added only when an event kind other than None
                        // is chosen.
                        if (this.FilterModule.CurrentEntity.LastEventKind != BreedingEventKind.None)
                        {
                            prefix = string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            // The event label comes from the data provider for the chosen kind and
                            // nature.
                            fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(prefix, ApplicationResources.Instance.GetString("Core.Breeding.Results.LiveStockLists.FilterLiveStockListSowControl.LastEvent"), this.InstanceFor<BreedingEventKindNatureDataProvider>(BreedingEventKindNatureDataProvider.Description).BreedingEventKindNatureLabel(this.FilterModule.CurrentEntity.LastEventKind, this.FilterModule.CurrentEntity.LastEventNature));
                            fieldData.Value = fieldData.Value + " ";
                            // The date part depends on the bounds that are set: both give a
                            // from-to text, only the minimum gives a from text, only the maximum
                            // gives a to text, and neither adds nothing.
                            if (this.FilterModule.CurrentEntity.LastEventMin != null)
                            {
                                if (this.FilterModule.CurrentEntity.LastEventMax != null)
                                {
                                    fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterFromTo", ((DateTime)this.FilterModule.CurrentEntity.LastEventMin).ToString("d", CultureInfo.CurrentCulture), ((DateTime)this.FilterModule.CurrentEntity.LastEventMax).ToString("d", CultureInfo.CurrentCulture));
                                }
                                else
                                {
                                    fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterFrom", ((DateTime)this.FilterModule.CurrentEntity.LastEventMin).ToString("d", CultureInfo.CurrentCulture));
                                }
                            }
                            else if (this.FilterModule.CurrentEntity.LastEventMax != null)
                            {
                                fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterTo", ((DateTime)this.FilterModule.CurrentEntity.LastEventMax).ToString("d", CultureInfo.CurrentCulture));
                            }
                            else
                            {
                                fieldData.Value = fieldData.Value + string.Empty;
                            }

                            // When SinceEvent is set, the day count in LastEventDays is appended
                            // after the dates.
                            if (this.FilterModule.CurrentItem.SinceEvent)
                            {
                                fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString("Core.Breeding.Results.LiveStockLists.FilterLiveStockListSowControl.ReportFilterSince", this.FilterModule.CurrentEntity.LastEventDays);
                            }
                        }

                        // A batch segment is added when the filter names a batch.
                        if (this.FilterModule.CurrentEntity.BatchId != null)
                        {
                            string labelBatch = string.Empty;
                            // The batch is loaded for the current user context's specification and
                            // the filtered production unit.
                            var batchResult = this.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(Lanlavik.Porc.Core.UserContext.Current.Specification.Id, this.FilterModule.CurrentEntity.ProductionUnitId, (Guid)this.FilterModule.CurrentEntity.BatchId);
                            // If the batch cannot be loaded, labelBatch stays empty and the
                            // segment shows the batch label with no name.
                            if (batchResult.IsSuccess)
                            {
                                labelBatch += batchResult.Value.Name;
                            }

                            prefix = string.IsNullOrEmpty(fieldData.Value as string) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(prefix, ApplicationResources.Instance.GetString("Core.Breeding.Results.LiveStockLists.ResultLiveStockListSowForm.Batch"), labelBatch);
                        }

                        if (!this.FilterModule.CurrentEntity.SowsGroupIds.IsEmpty())
                        {
                            string labelSowsGroups = string.Empty;
                            // Each group id adds the separator followed by the group name, or the
                            // id in "D" format when the group cannot be loaded.
                            foreach (Guid id in this.FilterModule.CurrentEntity.SowsGroupIds)
                            {
                                var sowsGroupResult = this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroup(context.ProductionUnitId ?? Guid.Empty, id);
                                labelSowsGroups += separatorBetweenElements + (sowsGroupResult.IsSuccess && sowsGroupResult.Value != null ? sowsGroupResult.Value.Name : id.ToString("D", CultureInfo.CurrentCulture));
                            }

                            prefix = string.IsNullOrEmpty(fieldData.Value as string) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            // Substring removes the leading separator that the loop put before the
                            // first name. For example, with separator S and groups A and B, the
                            // text "SASB" becomes "ASB".
                            fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(prefix, ApplicationResources.Instance.GetString("Core.Breeding.Results.LiveStockLists.FilterLiveStockListSowControl.Group"), labelSowsGroups.Substring(separatorBetweenElements.Length));
                        }

                        if (!this.FilterModule.CurrentEntity.LocalizationIds.IsEmpty())
                        {
                            string labelLocalizations = string.Empty;
                            // KeysToText builds the joined localization text itself, so no leading
                            // separator needs to be trimmed here.
                            BusinessResult<string> businessResult = this.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).KeysToText(this.FilterModule.CurrentEntity.LocalizationIds, separatorBetweenElements);
                            // A failure is reported through CheckBusinessResult, and the segment
                            // is still added with an empty label.
                            this.CheckBusinessResult(businessResult);
                            if (businessResult.IsSuccess)
                            {
                                labelLocalizations = businessResult.Value;
                            }

                            prefix = string.IsNullOrEmpty(fieldData.Value as string) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(prefix, ApplicationResources.Instance.GetString("Core.Breeding.Results.LiveStockLists.FilterLiveStockListSowControl.Localization"), labelLocalizations);
                        }

                        if (!this.FilterModule.CurrentEntity.BreedIds.IsEmpty())
                        {
                            string labelBreeds = string.Empty;
                            // Breeds are listed by their Code rather than by a name, with the id
                            // in "D" format as the fallback.
                            foreach (Guid id in this.FilterModule.CurrentEntity.BreedIds)
                            {
                                var breedResult = this.InstanceFor<BreedDataProvider>(BreedDataProvider.Description).LoadBreed(id);
                                labelBreeds += separatorBetweenElements + (breedResult.IsSuccess && breedResult.Value != null ? breedResult.Value.Code : id.ToString("D", CultureInfo.CurrentCulture));
                            }

                            prefix = string.IsNullOrEmpty(fieldData.Value as string) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            // The leading separator is trimmed the same way as for sow groups.
                            fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(prefix, ApplicationResources.Instance.GetString("Core.Breeding.Results.LiveStockLists.FilterLiveStockListSowControl.Breed"), labelBreeds.Substring(separatorBetweenElements.Length));
                        }

                        if (!this.FilterModule.CurrentEntity.BirthThirdIds.IsEmpty())
                        {
                            string labelBirthThirds = string.Empty;
                            foreach (var id in this.FilterModule.CurrentEntity.BirthThirdIds)
                            {
                                // Farms of birth are loaded as thirds of the navigation farm,
                                // whose id is cast without a check.
                                var thirdResult = this.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadThird((Guid)context.FarmId, id);
                                labelBirthThirds += separatorBetweenElements + (thirdResult.IsSuccess && thirdResult.Value != null ? thirdResult.Value.Name : id.ToString("D", CultureInfo.CurrentCulture));
                            }

                            prefix = string.IsNullOrEmpty(fieldData.Value as string) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            // The leading separator is trimmed the same way as for sow groups.
                            fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(prefix, ApplicationResources.Instance.GetString("Core.Breeding.Results.LiveStockLists.FilterLiveStockListSowControl.BirthThird"), labelBirthThirds.Substring(separatorBetweenElements.Length));
                        }

                        if (!this.FilterModule.CurrentEntity.OriginThirdIds.IsEmpty())
                        {
                            string labelOriginThirds = string.Empty;
                            foreach (var id in this.FilterModule.CurrentEntity.OriginThirdIds)
                            {
                                // Farms of origin are resolved exactly like farms of birth, with
                                // the name or the id as a fallback.
                                var thirdResult = this.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadThird((Guid)context.FarmId, id);
                                labelOriginThirds += separatorBetweenElements + (thirdResult.IsSuccess && thirdResult.Value != null ? thirdResult.Value.Name : id.ToString("D", CultureInfo.CurrentCulture));
                            }

                            prefix = string.IsNullOrEmpty(fieldData.Value as string) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            // The farm of origin segment is the last one, so the detail line lists
                            // criteria in the order they are checked above.
                            fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(prefix, ApplicationResources.Instance.GetString("Core.Breeding.Results.LiveStockLists.FilterLiveStockListSowControl.OriginThird"), labelOriginThirds.Substring(separatorBetweenElements.Length));
                        }

                        break;
                    case "UF_APPNAME":
                        // The footer combines the application name with the Millesime of the
                        // running application.
                        fieldData.Value = ApplicationResources.Instance.GetString("Application.Main.ReportFooter", ApplicationResources.Instance.GetString("Application.Main.ApplicationName"), Lanlavik.Progiciel.Windows.Application.Current.Millesime);
                        break;
                    // Any other field keeps the value the report already gave it.
                    default:
                        break;
                }
            }
        }
        #endregion
    }
}
