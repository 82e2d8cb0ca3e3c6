/*
 * Lets the user pick a farm from the production units in their portfolio and then writes that
 * choice into the global navigation context. Load gathers the portfolio's production units for the
 * user's farm group and fetches each farm not already collected. AfterLoad starts a one-shot
 * background job that fills in last-event dates, then moves the cursor to the farm held in the
 * global context. Two preview filters, one on farms and one on each farm's production units, both
 * read the filter module's current item, and its Apply and Clear events re-run them by refreshing
 * CurrentItems. The OK command resolves a default production unit for the chosen farm and pushes
 * the updated context.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations.Filters;
using Lanlavik.Porc.Core.Company.Navigations.SelectFarm;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using Lanlavik.Diagnostics;
using Lanlavik.Windows.Host;

namespace Lanlavik.Porc.Core.Company.Navigations
{
    /// <summary>
    /// Sélection d'une exploitation.
    /// </summary>
    public class SelectFarmModule : POInputListModule<Farm, SelectFarm.FarmView>
    {
        /// <summary>
        /// The handlers are static and reach the module through e.EntityView, so every instance
        /// shares one registration.
        /// </summary>
        public static readonly ViewCommandProperty<SelectFarmModule> OkCommandProperty = new ViewCommandProperty<SelectFarmModule>("OkCommand", OkCommandProperty_Execute, OkCommandProperty_CanExecute);

        /// <summary>
        /// Permet de connaitre si l'utilisateur a accès au choix des exploitation.
        /// </summary>
        /// <remarks>Si il appartient au domaine Elevage, alors il aura accès au choix des exploitations.</remarks>
        [Browsable(false)]
        public static RightType IsUserDomainRightType
        {
            // The result depends only on the current user's farm group id: a null or empty id
            // gives Undefined, and any other value gives Access.
            get
            {
                // Si l'utilisateur appartient au domaine Elevage (ou non) alors on défini le FarmRight en conséquence.               
                if (GuidHelper.IsNullOrEmpty(UserContext.Current.UserFarmGroupId))
                    return RightType.Undefined;
                else
                    return RightType.Access;
            }
        }


        public SelectFarmModule()
            : base(UIModuleBaseOptions.NotNotifyEditing, UIModuleBaseOptions.ReadOnly)
        {
        }

        public override void OnInitialized()
        {
            base.OnInitialized();

            // Initialisation des events
            CurrentItemsProperty.PreviewFilter += CurrentItemsProperty_PreviewFilter;
            // Refreshing the new farm's units re-runs ProductionUnitsProperty_PreviewFilter, which
            // reads CurrentItems.CurrentItem, so the units are tested against the newly selected
            // farm.
            CurrentItemsProperty.CurrentItemChange += CurrentItemsProperty_CurrentItemChange;
            // This filter dereferences CurrentItems.CurrentItem, so it expects a current farm
            // whenever the unit collection is refreshed.
            FarmView.ProductionUnitsProperty.PreviewFilter += ProductionUnitsProperty_PreviewFilter;

            // Evènements sur les filtres : Clear et Apply
            FilterModule.ClearFilters += FilterModule_ClearFilters;
            // The Apply and Clear handlers do the same thing: they refresh the farm list and then
            // select its first entry.
            FilterModule.ApplyFilters += FilterModule_ApplyFilters;

        }

        /// <summary>
        /// Lors du changement de CurrentITem, on va charger les unités de production associées à l'exploitation courante.
        /// </summary>
        private void CurrentItemsProperty_CurrentItemChange(object sender, Lanlavik.Windows.Data.PropertyDescription.CurrentItemChangeEventArgs<SelectFarm.FarmView> e)
        {
            // The new item is null when the cursor leaves every item, for example when filtering
            // empties the list; there is nothing to refresh then.
            if (e.NewCurrentItem != null)
                e.NewCurrentItem.ProductionUnits.Refresh();
        }

        /// <summary>
        /// <para>Module de gestion des filtres.</para>
        /// </summary>
        public FilterFarmModule FilterModule
        {
            // Both preview filters read this module's CurrentItem as their criteria, so it must be
            // resolvable whenever a refresh runs.
            get { return InstanceFor<FilterFarmModule>(FilterFarmModule.Description); }
        }

        // Events sur les filtres
        private void FilterModule_ApplyFilters(object sender, ApplyFiltersEventArgs<FilterFarm> e)
        {
            // On pend le CurrrentItems
            CurrentItems.Refresh();

            // SI il y a au moins une entité dans la collection alors on positionne le curseur sur la première position.
            if (CurrentItems.Count > 0)
                CurrentItems.MoveCurrentToFirst();
        }
        /// <summary>
        /// The refresh re-runs CurrentItemsProperty_PreviewFilter on every farm. When no farm
        /// passes, the cursor is not moved.
        /// </summary>
        private void FilterModule_ClearFilters(object sender, ClearFiltersEventArgs<FilterFarm> e)
        {
            // On pend le CurrrentItems
            CurrentItems.Refresh();

            // SI il y a au moins une entité dans la collection alors on positionne le curseur sur la première position.
            if (CurrentItems.Count > 0)
                CurrentItems.MoveCurrentToFirst();
        }

        /// <summary>
        /// Méthode de filtre pour la collection ProductionUnitsProperty.
        /// </summary>
        private void ProductionUnitsProperty_PreviewFilter(object sender, Lanlavik.Windows.Data.PropertyDescription.PreviewFilterEventArgs<SelectFarm.ProductionUnitView> e)
        {
            // This is the default answer. If the portfolio load fails or returns no list, the unit
            // is judged only by the site-number test below.
            e.Accept = true;

            // The context carries the current farm and its group, unlike the group-wide context
            // that Load builds.
            POContext _POC = new POContext();
            _POC.FarmGroupId = CurrentItems.CurrentItem.FarmGroupId;
            _POC.FarmId = CurrentItems.CurrentItem.Id;

            // This runs once for each unit being tested, so refreshing a farm with five units
            // queries the portfolio five times.
            BusinessResult<List<ProductionUnit>> portFolioResult = InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).LoadProductionUnitsOfPortFolio(_POC, UserContext.Current.Id, UserContext.Current.Profile.Id);

            // The unit is kept only when its id is in the returned portfolio list.
            if (portFolioResult.IsSuccess && portFolioResult.Value != null)
                e.Accept = portFolioResult.Value.Exists(item => GuidHelper.IsEqual(item.Id, e.EntityView.Id));

            // This test runs only on units that are still accepted. An empty site-number criterion
            // keeps them all; otherwise the unit's site number must contain the criterion.
            if (e.Accept)
                e.Accept = string.IsNullOrEmpty(FilterModule.CurrentItem.SiteNumber) || POStringHelper.Contains(e.EntityView.SiteNumber, FilterModule.CurrentItem.SiteNumber);
        }

        /// <summary>
        /// Méthode de filtre pour la collection principale
        /// </summary>
        private void CurrentItemsProperty_PreviewFilter(object sender, Lanlavik.Windows.Data.PropertyDescription.PreviewFilterEventArgs<SelectFarm.FarmView> e)
        {
            // The farm group is loaded for each farm tested, because only its name can be matched
            // against the group-name criterion.
            BusinessResult<FarmGroup> farmGroupResult = InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).LoadFarmGroup(e.EntityView.FarmGroupId);

            // All the tests are combined with AND, and an empty criterion or an empty activity
            // list lets that test pass. A failed group load rejects the farm even when no group
            // name is given. A farm with no main site is rejected only if a main-site number is
            // given. A null activity is compared as the enum's default value. The site-number test
            // accepts a farm when any one of its units matches.
            e.Accept =
                farmGroupResult.IsSuccess
            && (string.IsNullOrEmpty(FilterModule.CurrentItem.FarmGroupName) || POStringHelper.Contains(farmGroupResult.Value.Name, FilterModule.CurrentItem.FarmGroupName))
            && (string.IsNullOrEmpty(FilterModule.CurrentItem.FarmName) || POStringHelper.Contains(e.EntityView.Name, FilterModule.CurrentItem.FarmName))
            && (string.IsNullOrEmpty(FilterModule.CurrentItem.MainSiteNumber) || (e.EntityView.MainSite != null && POStringHelper.Contains(e.EntityView.MainSite.SiteNumber, FilterModule.CurrentItem.MainSiteNumber)))
            && (FilterModule.CurrentItem.FarmActivities.Count == 0 || FilterModule.CurrentItem.FarmActivities.Contains(e.EntityView.Activity.GetValueOrDefault()))
            && (string.IsNullOrEmpty(FilterModule.CurrentItem.FarmCityName) || POStringHelper.Contains(e.EntityView.Address.CityName, FilterModule.CurrentItem.FarmCityName))
            && (string.IsNullOrEmpty(FilterModule.CurrentItem.FarmPostalCode) || POStringHelper.Contains(e.EntityView.Address.PostalCode, FilterModule.CurrentItem.FarmPostalCode))
            && (string.IsNullOrEmpty(FilterModule.CurrentItem.SiteNumber) || e.EntityView.ProductionUnits.Any(item => POStringHelper.Contains(item.SiteNumber, FilterModule.CurrentItem.SiteNumber)));
        }

        protected override BusinessResult<IList<Farm>> Load()
        {
            // The result collects the status of every call merged into it. The dictionary, keyed
            // by farm id, stops a farm shared by several units from being loaded or listed twice.
            BusinessResult<IList<Farm>> result = new BusinessResult<IList<Farm>>();
            Dictionary<Guid, Farm> dictionary = new Dictionary<Guid, Farm>();

            // The unit and farm ids are cleared and the user's own farm group is set, so the
            // portfolio query is not narrowed to an earlier selection.
            POContext context = CurrentNavigationContext.POContext;
            context.ProductionUnitId = null;
            context.FarmId = null;
            context.FarmGroupId = context.UserFarmGroupId;

            BusinessResult<List<ProductionUnit>> portFolioResult = InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).LoadProductionUnitsOfPortFolio(context, UserContext.Current.Id, UserContext.Current.Profile.Id);
            result.Merge(portFolioResult);

            if (result.IsSuccess)
            {
                foreach (ProductionUnit productionUnit in portFolioResult.Value)
                {
                    // Si l'exploitation n'est pas encore dans le dictionnaire, on va la chercher
                    if (!dictionary.ContainsKey(productionUnit.FarmId))
                    {
                        // Each distinct farm id is loaded once; for example, units on farms A, A
                        // and B lead to two LoadFarm calls.
                        BusinessResult<Farm> farmResult = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(context, productionUnit.FarmId);
                        result.Merge(farmResult);

                        // A farm that loads with a null value is not stored, so a later unit with
                        // the same farm id triggers another load.
                        if (result.IsSuccess && farmResult.Value != null)
                            dictionary.Add(farmResult.Value.Id, farmResult.Value);
                    }

                    // The loop stops at the first failed call, so no further farms are requested.
                    if (!result.IsSuccess)
                        break;
                }
            }

            // On any failure the caller gets an empty list together with the merged errors, rather
            // than a partial list.
            if (!result.IsSuccess)
                dictionary.Clear();

            // The list follows the dictionary's enumeration order, which the Dictionary contract
            // does not tie to insertion order.
            result.Value = dictionary.Values.ToList();
            return result;
        }

        protected override void AfterLoad()
        {
            // With no entities there are no dates to fetch and no farm to select.
            if (CurrentEntities.Count > 0)
            {
                // The ids are gathered from every farm's units, and Distinct drops any id that
                // repeats.
                List<Guid> productionUnitsIds = CurrentItems.SelectMany(item => item.ProductionUnits.Select(productionunit => productionunit.Id)).Distinct().ToList();
                // The worker is created and started only on the first call, so later loads do not
                // fetch the dates again.
                UpdateProductionUnitLastEventDatesAsync(productionUnitsIds);  
              
                // Initialiser le currentitems sur l'entité du contexte si elle existe.
                if (NavigationDataProvider.GlobalNavigationContext.FarmId.HasValue)
                {
                    // This restores the farm held in the global context if it is in the list;
                    // otherwise the cursor stays where the base module put it.
                    FarmView item = CurrentItems.FirstOrDefault(farm => GuidHelper.IsEqual(farm.Id, NavigationDataProvider.GlobalNavigationContext.FarmId.Value));

                    if (item != null)
                        CurrentItems.MoveCurrentTo(item);
                }
            }
        }

        /// <summary>
        /// The command's CanExecute reads the current item, which follows the position named here.
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        public ViewCommand OkCommand
        {
            get { return GetValue(OkCommandProperty); }
        }

        private static void OkCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SelectFarmModule> e)
        {
            // Without a selected farm the command is disabled.
            e.CanExecute = e.EntityView.CurrentItems.CurrentItem != null;
        }
        private static void OkCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SelectFarmModule> e)
        {
            if (e.EntityView.CurrentItems.CurrentItem != null)
            {
                UIManager.CloseAll();
                Guid? productionUnitId = null;

                // The chosen farm and its group are written in, and the unit is cleared so that a
                // unit from the previously selected farm is not carried over.
                NavigationContext context = e.EntityView.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
                context.FarmGroupId = e.EntityView.CurrentItems.CurrentItem.FarmGroupId;
                context.FarmId = e.EntityView.CurrentItems.CurrentItem.Id;
                context.ProductionUnitId = null;

                // 1.Récuperer l'unité de production par défaut de l'utilisateur pour le troupeau de l'exploitation
                BusinessResult result = new BusinessResult();
                // The preference is looked up by the user's specification id, the user's id and
                // the chosen farm.
                BusinessResult<UserPreferenceFarm> preferenceResult = e.EntityView.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadUserPreferenceFarm(UserContext.Current.Specification.Id, UserContext.Current.Id, context.FarmId.Value);
                result.Merge(preferenceResult);

                // Each of the three steps runs only while every earlier call has succeeded. If
                // step 2's portfolio load fails, the preferred id is kept without being checked.
                if (result.IsSuccess && preferenceResult.Value != null)
                    if (preferenceResult.Value.DefaultBreedingProductionUnit.HasValue)
                        productionUnitId = preferenceResult.Value.DefaultBreedingProductionUnit.Value;

                // 2- Vérifier si l'unité de production est toujours dans le trouppeau de l'exploitation
                if (result.IsSuccess && !GuidHelper.IsNullOrEmpty(productionUnitId))
                {
                    // context.POContext now carries the chosen farm, so the returned units are
                    // checked against that farm's portfolio.
                    BusinessResult<List<ProductionUnit>> portFolioResult = e.EntityView.InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).LoadProductionUnitsOfPortFolio(context.POContext, UserContext.Current.Id, UserContext.Current.Profile.Id);
                    result.Merge(portFolioResult);

                    if (result.IsSuccess && portFolioResult.Value != null)
                        if (!portFolioResult.Value.Exists(item => GuidHelper.IsEqual(item.Id, productionUnitId.Value)))
                            productionUnitId = null;
                }

                // 3- Si l'unité de production par défaut n'appartient pas à l'exploitation alors on prend la premiére de la liste du trouppeau qui contient l'activité élevage.
                if (result.IsSuccess && GuidHelper.IsNullOrEmpty(productionUnitId))
                {
                    // The portfolio is loaded again here, even if step 2 already loaded it.
                    BusinessResult<List<ProductionUnit>> portFolioResult = e.EntityView.InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).LoadProductionUnitsOfPortFolio(context.POContext, UserContext.Current.Id, UserContext.Current.Profile.Id);
                    result.Merge(portFolioResult);

                    if (result.IsSuccess && portFolioResult.Value != null)
                    {
                        // Recherche de l'unité de production avec l'activité élevage
                        int nb = 0;
                        ProductionUnit productionUnitBreeding = null;
                        // The loop counts breeding units and stops at the second one. For example,
                        // with units having activities [Breeding], [Other], [Breeding], nb reaches
                        // 2 at the third unit and no unit is chosen.
                        foreach (ProductionUnit item in portFolioResult.Value)
                        {
                            if (item.Activities.Contains(ProductionUnitActivity.Breeding))
                            {
                                nb += 1;
                                if (nb == 1)
                                    productionUnitBreeding = item;
                            }

                            if (nb > 1)
                                break;
                        }

                        // S'il n'y en a qu'une c'est celle-ci qu'on prend.
                        if (nb == 1)
                            productionUnitId = productionUnitBreeding.Id;
                    }
                }

                // The unit id stays null when no valid preference exists and the farm has zero
                // breeding units or more than one.
                context.ProductionUnitId = productionUnitId;
                // AfterLoad reads the FarmId of this global context to restore the selection the
                // next time the list is loaded.
                e.EntityView.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).UpdateGlobalNavigationContext(context);
            }
        }

        public void UpdateProductionUnitLastEventDatesAsync(List<Guid> productionUnitIds)
        {
            // The worker is never reset after it finishes, so every call after the first is
            // ignored.
            if (_statisticsBackgroundWorker == null)
            {
                _statisticsBackgroundWorker = new BackgroundWorker();
                _statisticsBackgroundWorker.WorkerReportsProgress = false;
                _statisticsBackgroundWorker.WorkerSupportsCancellation = false;
                _statisticsBackgroundWorker.DoWork += LoadLastEventDates;
                _statisticsBackgroundWorker.RunWorkerCompleted += this.UpdateLastEvenDatesCompleted;
                _statisticsBackgroundWorker.RunWorkerAsync(productionUnitIds);
            }
        }

        /// <summary>
        /// Charge les dates des derniers évènements des unités de production.
        /// </summary>
        private void LoadLastEventDates(Object sender, DoWorkEventArgs e)
        {
            // The argument is the id list passed to RunWorkerAsync.
            List<Guid> productionUnitIds = (List<Guid>)e.Argument;
            // This runs on a BackgroundWorker thread. An exception thrown here is caught by
            // BackgroundWorker and shows up as e.Error in the completion handler.
            e.Result = ServiceProviderHelper<IProductionUnitService>.Instance.LoadLastEventDates(productionUnitIds);
        }

        /// <summary>
        /// A la fin du chargement des dates des derniers évènements.
        /// </summary>
        private void UpdateLastEvenDatesCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            // Errors are only traced, so the date columns keep the values they already had.
            if (e.Error != null)
            {
                Trace.WriteLine(e.Error.Message, TraceLevel.Error);
            }
            else if (e.Result != null)
            {
                BusinessResult<Dictionary<Guid, ProductionUnitLastEventDates>> results = e.Result as BusinessResult<Dictionary<Guid, ProductionUnitLastEventDates>>;
                if (!results.IsSuccess)
                {
                    Trace.WriteLine("LoadLastEventDates failed.", TraceLevel.Error);
                } 
                else if (results.Value.Any())
                {
                    // Each unit of each farm in CurrentItems is matched against the returned
                    // dictionary by its id.
                    foreach (FarmView item in CurrentItems)
                    {
                        foreach (var productionUnit in item.ProductionUnits)
                        {
                            // Units with no entry in the dictionary keep their current dates.
                            if (results.Value.ContainsKey(productionUnit.Id))
                            {
                                // Both dates are taken from the same entry for this unit.
                                productionUnit.SetValueWithoutEdit(ProductionUnitView.ObservationDateMaxProperty, results.Value[productionUnit.Id].ObservationDateMax);
                                productionUnit.SetValueWithoutEdit(ProductionUnitView.LastWeaningDateProperty, results.Value[productionUnit.Id].LastWeaningDate);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The worker is created on the first call to UpdateProductionUnitLastEventDatesAsync and
        /// is never cleared.
        /// </summary>
        private BackgroundWorker _statisticsBackgroundWorker;
    }
}
