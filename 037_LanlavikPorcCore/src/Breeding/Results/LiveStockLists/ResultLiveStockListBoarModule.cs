/*
 * Shows the list of boars for the current farm in a filtered grid and supplies the values for its
 * printed report. Load fetches the boars present in the navigation context's production unit, and
 * OnApplyFilters fetches them again for a filter the user has edited. Both page through the
 * live-stock service until no next key is returned, and both empty the list if any page fails.
 * Each load, apply or clear flips ApplyFilterChanged, which several column-right properties name
 * in their DependOn attributes alongside BreedingPreferenceContextChanged. NeedUniqueFieldsData
 * builds the report header from the navigation context and from the filter module's current
 * entity.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
    #region Using directives.
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding.Results.LiveStockLists.ResultLiveStockListBoar;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Common.Reports;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Reporting.Data.Behaviors.Request;
    using Lanlavik.Rights;
    using Lanlavik.Windows.Data;
    #endregion

    /// <summary>Module pour les résultats de l'état des verrats.</summary>
    public class ResultLiveStockListBoarModule : POLogListModule<LiveStockListBoar, LiveStockListBoarView, FilterLiveStockListBoar, FilterLiveStockListBoarView, FilterLiveStockListBoarModule>
    {
        #region Public properties.
        /// <summary>Filtre.</summary>
        public override FilterLiveStockListBoarModule FilterModule
        {
            // Resolves the companion filter module through InstanceFor by its Description, so the
            // filter used by Load, OnApplyFilters, the column rights and the report always comes
            // through this getter.
            get { return this.InstanceFor<FilterLiveStockListBoarModule>(FilterLiveStockListBoarModule.Description); }
        }

        /// <summary>Initialise le module de filtre avant l'initialisation du module.</summary>
        public override void OnInitialized()
        {
            // The filter module is initialized with this module before the base initialization
            // runs, so it is already tied to this module during base.OnInitialized.
            this.FilterModule.Initialize(this);
            base.OnInitialized();
        }

        /// <summary>Valeur inversée chaque fois que la liste est chargée ou que le filtre est appliqué ou effacé.</summary>
        public Boolean ApplyFilterChanged
        {
            // Stored through the registered ApplyFilterChangedProperty; only its changes matter,
            // not whether it is true or false.
            get { return this.GetValue<Boolean>(ApplyFilterChangedProperty); }
            set { this.SetValue<Boolean>(ApplyFilterChangedProperty, value); }
        }
        #endregion

        #region Load
        /// <summary>Charge les verrats de l'unité de production courante.</summary>
        protected override void Load()
        {
            // Without a production unit in the navigation context, Load does nothing: no service
            // call, no filter default and no toggle of ApplyFilterChanged.
            Guid? productionUnitId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId;
            if (productionUnitId.HasValue)
            {
                Lanlavik.Wait.ShowWaitStatus();
                // The default filter is limited to the current production unit and to boars
                // present; the same object is later handed to the filter module as its default.
                var filterEntity = new FilterLiveStockListBoar
                    {
                        ProductionUnitId = productionUnitId.Value,
                        // On filtre sur les verrats présents par défaut.
                        Presence = BoarPresence.BoarsPresent
                    };
                // Gathers the outcome of every page through Merge, so one failed page is enough to
                // mark the whole load as failed.
                var businessResult = new BusinessResult<List<LiveStockListSow>>();
                var paginatedBusinessResult = new PaginatedBusinessResult<Guid?, List<LiveStockListBoar>>();
                // A null key asks for the first page; each later call passes the NextKey returned
                // by the previous one.
                Guid? nextKey = null;
                do
                {
                    var service = Lanlavik.ServiceModel.ServiceProviderHelper<ILiveStockListService>.Instance;
                    // FarmId is read with .Value, so a navigation context without a farm throws
                    // InvalidOperationException here; the filter, the key, 2000 and today's date
                    // are passed on every call.
                    paginatedBusinessResult = service.LoadLiveStockListBoarsPaginated(this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value, filterEntity, nextKey, 2000, DateTime.Today);
                    // Merging happens before the success test below, so the check sees this page's
                    // status as well as the earlier ones.
                    businessResult.Merge(paginatedBusinessResult);
                    if (businessResult.IsSuccess && !EnumerableHelper.IsNullOrEmpty(paginatedBusinessResult.Value))
                    {
                        // Rows are appended and the key advances only when the merged result is
                        // still a success and the page holds at least one row.
                        this.CurrentEntities.AddRange(paginatedBusinessResult.Value);
                        nextKey = paginatedBusinessResult.NextKey;
                    }

                    // A failed page stops the loop at once, without reading its NextKey.
                    if (!businessResult.IsSuccess)
                    {
                        break;
                    }
                }
                while (paginatedBusinessResult.NextKey.HasValue);

                // On failure, rows already added from earlier pages are removed, so the grid shows
                // nothing rather than a partial list.
                if (!businessResult.IsSuccess)
                {
                    this.CurrentEntities.Clear();
                }

                // The first row is made current only when there is one, so an empty list is left
                // without a current item.
                if (this.CurrentEntities.Count > 0)
                {
                    this.CurrentItems.MoveCurrentToFirst();
                }

                // Gives the filter module the filter that produced this list, so the filter shown
                // matches the rows on screen.
                this.FilterModule.SetDefaultFilter(filterEntity);
                // Flipping the flag changes its value whatever it was, which the column-right
                // properties that declare DependOn("ApplyFilterChanged") listen for.
                this.ApplyFilterChanged = !this.ApplyFilterChanged;
            }
        }
        #endregion

        #region Filter
        /// <summary>Méthode appelée quand l'utilisateur clique sur le bouton Effacer filtres.</summary>
        protected override void OnClearFilters()
        {
            Lanlavik.Wait.ShowWaitStatus();
            // Clearing the filters only empties the grid; nothing is reloaded from the service
            // until filters are applied again.
            this.CurrentEntities.LoadFrom(new List<LiveStockListBoar>());
            // Flipped here as well, so the column-right properties that depend on this flag are
            // notified after a clear.
            this.ApplyFilterChanged = !this.ApplyFilterChanged;
        }

        /// <summary>Méthode appelée quand l'utilisateur clique sur le bouton Appliquer filtres.</summary>
        /// <param name="filterEntity">Filtre métier.</param>
        protected override void OnApplyFilters(FilterLiveStockListBoar filterEntity)
        {
            // Follows the same paging, merge and failure rules as Load, but with the filter the
            // user submitted.
            Lanlavik.Wait.ShowWaitStatus();
            BusinessResult<List<LiveStockListBoar>> businessResult = new BusinessResult<List<LiveStockListBoar>>();
            var paginatedBusinessResult = new PaginatedBusinessResult<Guid?, List<LiveStockListBoar>>();
            Guid? nextKey = null;
            // The list is emptied and the view refreshed before the first call, so old rows do not
            // stay visible while the first page is fetched.
            this.CurrentEntities.Clear();
            this.CurrentItems.Refresh();
            do
            {
                var service = Lanlavik.ServiceModel.ServiceProviderHelper<ILiveStockListService>.Instance;
                // The filter entity comes from the caller unchanged; FarmId.Value throws if the
                // navigation context has no farm.
                paginatedBusinessResult = service.LoadLiveStockListBoarsPaginated(this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value, filterEntity, nextKey, 2000, DateTime.Today);
                businessResult.Merge(paginatedBusinessResult);
                if (businessResult.IsSuccess && !EnumerableHelper.IsNullOrEmpty(paginatedBusinessResult.Value))
                {
                    this.CurrentEntities.AddRange(paginatedBusinessResult.Value);
                    // The view is refreshed after each page, so rows appear as the pages arrive
                    // rather than only at the end.
                    this.CurrentItems.Refresh();
                    nextKey = paginatedBusinessResult.NextKey;
                }

                if (!businessResult.IsSuccess)
                {
                    break;
                }
            }
            while (paginatedBusinessResult.NextKey.HasValue);

            // A failure on any page leaves the grid empty, even if earlier pages had already been
            // shown by the refresh above.
            if (!businessResult.IsSuccess)
            {
                this.CurrentEntities.Clear();
            }

            if (this.CurrentEntities.Count > 0)
            {
                 this.CurrentItems.MoveCurrentToFirst();
            }

            // Notifies the column rights once the new rows are in place, whether the load
            // succeeded or not.
            this.ApplyFilterChanged = !this.ApplyFilterChanged;
        }
        #endregion

        #region Colonnes
        /// <summary>Retourne le type de droit d'affichage pour la colonne no addition.</summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType AdditionalNoColumnRightType
        {
            // Depends only on the farm-level input preference, so unlike the columns below it does
            // not change with the filtered production unit.
            get { return this.BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo ? RightType.ReadWrite : RightType.Undefined; }
        }

        /// <summary>Retourne le type de droit d'affichage pour la colonne no séquentiel.</summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType SpecificNoColumnRightType
        {
            // Same farm-level rule as the additional number column: ReadWrite when the preference
            // is on, Undefined otherwise.
            get { return this.BreedingPreferenceContext.PreferenceInputFarm.IsInputSpecificNo ? RightType.ReadWrite : RightType.Undefined; }
        }

        /// <summary>Retourne le type de droit d'affichage pour la colonne race.</summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType BreedColumnRightType
        {
            get
            {
                // With no production unit in the filter's current item the column is Undefined;
                // otherwise that unit's IsInputBreed preference chooses ReadWrite or Undefined.
                return this.FilterModule.CurrentItem.ProductionUnitId.IsNullOrEmpty()
                    ? RightType.Undefined
                    : this.BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.FilterModule.CurrentItem.ProductionUnitId).IsInputBreed
                        ? RightType.ReadWrite
                        : RightType.Undefined;
            }
        }

        /// <summary>Retourne le type de droit d'affichage pour la colonne ascendance.</summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType GenealogyColumnRightType
        {
            get
            {
                // Same rule as the breed column, using the production unit's IsInputGenealogy
                // preference.
                return this.FilterModule.CurrentItem.ProductionUnitId.IsNullOrEmpty()
                    ? RightType.Undefined
                    : this.BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.FilterModule.CurrentItem.ProductionUnitId).IsInputGenealogy
                        ? RightType.ReadWrite
                        : RightType.Undefined;
            }
        }
        /// <summary>Retourne le type de droit d'affichage pour la colonne exploitation de naissance.</summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType BirthThirdColumnRightType
        {
            get
            {
                // Same rule as the breed column, using the production unit's
                // IsInputStockFarmOfBirth preference.
                return this.FilterModule.CurrentItem.ProductionUnitId.IsNullOrEmpty()
                    ? RightType.Undefined
                    : this.BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.FilterModule.CurrentItem.ProductionUnitId).IsInputStockFarmOfBirth
                        ? RightType.ReadWrite
                        : RightType.Undefined;
            }
        }
        /// <summary>Retourne le type de droit d'affichage pour la colonne de provenance tiers.</summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType OriginThirdColumnRightType
        {
            get
            {
                // Same rule as the breed column, using the production unit's
                // IsInputStockFarmOfOrigin preference.
                return this.FilterModule.CurrentItem.ProductionUnitId.IsNullOrEmpty()
                    ? RightType.Undefined
                    : this.BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.FilterModule.CurrentItem.ProductionUnitId).IsInputStockFarmOfOrigin
                        ? RightType.ReadWrite
                        : RightType.Undefined;
            }
        }
        /// <summary>Retourne le type de droit d'affichage pour la colonne de localisation.</summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType LocalizationColumnRightType
        {
            get
            {
                // This follows the same rule as the breed column, using the production unit's
                // IsInputLocalization preference.
                return this.FilterModule.CurrentItem.ProductionUnitId.IsNullOrEmpty()
                    ? RightType.Undefined
                    : this.BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.FilterModule.CurrentItem.ProductionUnitId).IsInputLocalization
                        ? RightType.ReadWrite
                        : RightType.Undefined;
            }
        }
        #endregion

        #region Report
        /// <summary>Complète les données propres à cette fenêtre pour l'édition.</summary>
        protected override void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
        {
            // Fills each report field by its name; fields whose names match no case below keep
            // whatever value they already had.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            POContext poContext = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
            var ResManager = ApplicationResources.Instance;
            // Used to join several breed or third names in the detail line; each joined string has
            // one leading separator, which is cut off afterwards.
            var separator = ResManager.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");
            foreach (FieldData fieldData in e.FieldsData)
            {
                switch (fieldData.Field.Name)
                {
                    case "UF_FARMNAME":
                        // Le nom de l'exploitation (ou son identifiant si non trouvée), avec le numéro de site si une unité de production est filtrée.
                        var farmId = poContext.FarmId;
                        // When the navigation context has no farm, UF_FARMNAME is left unset.
                        if (farmId.HasValue)
                        {
                            var farm = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(poContext, farmId.Value);
                            // If the farm cannot be loaded, its Guid is printed in "D" format,
                            // such as 32 hex digits with hyphens, in place of the name.
                            String farmName = farm.IsSuccess && farm.Value != null ? farm.Value.Name : farmId.Value.ToString("D", CultureInfo.CurrentCulture);
                            // With no production unit in the filter the field holds the farm name
                            // alone; otherwise ReportRule combines it with the unit's site number.
                            if (FilterModule.CurrentEntity.ProductionUnitId.IsNullOrEmpty())
                            {
                                fieldData.Value = farmName;
                            }
                            else
                            {
                                var productionUnit = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(poContext, FilterModule.CurrentEntity.ProductionUnitId);
                                // As with the farm, the unit's Guid is printed when its record
                                // cannot be loaded.
                                String siteNumber = productionUnit.IsSuccess && productionUnit.Value != null ? productionUnit.Value.SiteNumber : FilterModule.CurrentEntity.ProductionUnitId.ToString("D", CultureInfo.CurrentCulture);
                                fieldData.Value = ReportRule.GetFarmNameAndSiteNumber(farmName, siteNumber);
                            }
                        }

                        break;
                    case "UF_TITLE":
                        // Le titre.
                        fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.LiveStockLists.ResultLiveStockListBoarForm.FormTitle").ToUpper(CultureInfo.CurrentCulture);
                        break;
                    case "UF_SHOWTITLE":
                        fieldData.Value = 1;
                        break;
                    case "UF_DETAIL_LINE1":
                        // Combines the number of rows that pass the view's filter with today's
                        // date in the current culture's short date format.
                        fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.LiveStockLists.ResultLiveStockListBoarForm.ReportStatGroupHeadTitle", this.CurrentItems.FilteredCount, DateTime.Today.ToString("d", CultureInfo.CurrentCulture));
                        break;
                    case "UF_DETAIL_LINE2":
                        // Le détail du filtre (seconde ligne du champ UF_DETAIL).
                        fieldData.Value = String.Empty;
                        // Type de verrat.
                        fieldData.Value = fieldData.Value +
                            ResManager.GetString(
                                String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement",
                                ResManager.GetString("Core.Breeding.Results.LiveStockLists.FilterLiveStockListBoarControl.BoarKind"),
                                BoarRule.GetLiveStockListBoarKindLabel(FilterModule.CurrentEntity.Kind));
                        // Présence.
                        fieldData.Value = fieldData.Value +
                            ResManager.GetString(
                                String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement",
                                ResManager.GetString("Core.Breeding.Results.LiveStockLists.FilterLiveStockListBoarControl.Boars"),
                                EnumHelper.GetResourceString(FilterModule.CurrentEntity.Presence));
                        // Breeds are listed only when the filter holds at least one; an empty
                        // selection adds nothing to the line.
                        if (!EnumerableHelper.IsEmpty(FilterModule.CurrentEntity.BreedIds))
                        {
                            string breedCodes = String.Empty;
                            foreach (Guid breedId in FilterModule.CurrentEntity.BreedIds)
                            {
                                var breed = this.InstanceFor<Lanlavik.Porc.Core.Breeding.Lists.BreedDataProvider>(Lanlavik.Porc.Core.Breeding.Lists.BreedDataProvider.Description).LoadBreed(breedId);
                                // Each breed is printed by its code, or by its Guid if it cannot
                                // be loaded, always after a separator.
                                breedCodes += separator + (breed.IsSuccess && breed.Value != null ? breed.Value.Code : breedId.ToString("D", CultureInfo.CurrentCulture));
                            }

                            // Substring drops the leading separator: with breeds A and B the built
                            // string is separator, A, separator, B, and A, separator, B is what is
                            // printed.
                            fieldData.Value = fieldData.Value +
                                ResManager.GetString(
                                    string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement",
                                    ResManager.GetString("Core.Breeding.Results.LiveStockLists.FilterLiveStockListSowControl.Breed"),
                                    breedCodes.Substring(separator.Length));
                        }

                        if (!EnumerableHelper.IsEmpty(FilterModule.CurrentEntity.BirthThirdIds))
                        {
                            string birthThirdCodes = String.Empty;
                            foreach (Guid birthThirdId in FilterModule.CurrentEntity.BirthThirdIds)
                            {
                                // Birth thirds are looked up in the navigation context's farm and
                                // printed by name, or by Guid when they cannot be loaded.
                                var birthThird = this.InstanceFor<Lanlavik.Porc.Core.Thirds.ThirdDataProvider>(Lanlavik.Porc.Core.Thirds.ThirdDataProvider.Description).LoadThird(poContext.FarmId.Value, birthThirdId);
                                birthThirdCodes += separator + (birthThird.IsSuccess && birthThird.Value != null ? birthThird.Value.Name : birthThirdId.ToString("D", CultureInfo.CurrentCulture));
                            }

                            // Same first-or-next format choice and leading-separator removal as
                            // for breeds.
                            fieldData.Value = fieldData.Value +
                                ResManager.GetString(
                                    string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement",
                                    ResManager.GetString("Core.Breeding.Results.LiveStockLists.FilterLiveStockListSowControl.BirthThird"),
                                    birthThirdCodes.Substring(separator.Length));
                        }

                        if (!EnumerableHelper.IsEmpty(FilterModule.CurrentEntity.OriginThirdIds))
                        {
                            string originThirdCodes = String.Empty;
                            foreach (Guid originThirdId in FilterModule.CurrentEntity.OriginThirdIds)
                            {
                                // Origin thirds follow the same lookup and fallback as birth
                                // thirds.
                                var originThird = this.InstanceFor<Lanlavik.Porc.Core.Thirds.ThirdDataProvider>(Lanlavik.Porc.Core.Thirds.ThirdDataProvider.Description).LoadThird(poContext.FarmId.Value, originThirdId);
                                originThirdCodes += separator + (originThird.IsSuccess && originThird.Value != null ? originThird.Value.Name : originThirdId.ToString("D", CultureInfo.CurrentCulture));
                            }

                            // Added last, so origin thirds always come after breeds and birth
                            // thirds when those are present.
                            fieldData.Value = fieldData.Value +
                                ResManager.GetString(
                                    string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement",
                                    ResManager.GetString("Core.Breeding.Results.LiveStockLists.FilterLiveStockListSowControl.OriginThird"),
                                    originThirdCodes.Substring(separator.Length));
                        }

                        break;
                    // Le nom de l'application.
                    case "UF_APPNAME":
                        // The footer resource is formatted with the application name and the
                        // running application's Millesime value.
                        fieldData.Value = ApplicationResources.Instance.GetString("Application.Main.ReportFooter", ApplicationResources.Instance.GetString("Application.Main.ApplicationName"), Lanlavik.Progiciel.Windows.Application.Current.Millesime);
                        break;
                }
            }
        }
        #endregion

        #region Fields
        /// <summary>Propriété de la variable d'instance <see cref="ApplyFilterChanged"/>.</summary>
        public static readonly ViewValueProperty<ResultLiveStockListBoarModule, Boolean> ApplyFilterChangedProperty = new ViewValueProperty<ResultLiveStockListBoarModule, Boolean>("ApplyFilterChanged");
        #endregion
    }
}
