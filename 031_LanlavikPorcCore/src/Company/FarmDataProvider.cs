#region Usings
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Administration.Delegations;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.ServiceModel;
#endregion

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Fournisseur de données des <see cref="Farm"/>
    /// </summary>
    public class FarmDataProvider : BusinessDataProviderBase // NOSONAR
    {

        /// <summary>
        /// Description du <see cref="FarmDataProvider"/>
        /// </summary>
        public static readonly BusinessDataProviderDescription<FarmDataProvider> Description = new BusinessDataProviderDescription<FarmDataProvider>(ObjectScope.Application);

        private static CacheDescription<Guid, Farm> _farmCacheDescription // NOSONAR
            = new CacheDescription<Guid, Farm>(ObjectScope.Application);

        private static CacheDescription<Guid, ProductionUnit> _productionUnitCacheDescription // NOSONAR
           = new CacheDescription<Guid, ProductionUnit>(ObjectScope.Application);

        // de type BackgroundWorker
        private BackgroundWorker _statisticsBackgroundWorker;

        #region Properties

        /// <summary>
        /// Retourne et modifie le cache des élevages.
        /// </summary>
        private Cache<Guid, Farm> FarmCache
        {
            get { return InstanceFor<Cache<Guid, Farm>>(_farmCacheDescription); }
        }

        /// <summary>
        /// Retourne et modifie le cache des unités de production.
        /// </summary>
        private Cache<Guid, ProductionUnit> ProductionUnitCache
        {
            get { return InstanceFor<Cache<Guid, ProductionUnit>>(_productionUnitCacheDescription); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Charge le cache
        /// </summary>
        /// <param name="context">le contexte de Porc</param>
        private BusinessResult LoadCache(POContext context)
        {
            var result = new BusinessResult();
            // The cache is filled only from the Clear state. Once it is Loaded or Initializing,
            // every later call returns the existing contents, whatever context is passed.
            if (FarmCache.State == CacheState.Clear)
            {
                //On clear les caches
                FarmCache.Clear();
                ProductionUnitCache.Clear();
                // Both caches move together because the unit cache is filled only from the farms'
                // ProductionUnits and is never loaded on its own.
                FarmCache.State = CacheState.Initializing;
                ProductionUnitCache.State = CacheState.Initializing;
                // on recharge tous les objets sans restriction
                POContext unrestrictedContext = CloneableManager.DeepCopy(context);
                // The whole scope of the user's farm group is loaded once per session. Farm and
                // unit restrictions are then applied in memory from the caller's context.
                unrestrictedContext.FarmGroupId = unrestrictedContext.UserFarmGroupId;
                unrestrictedContext.FarmId = null;
                unrestrictedContext.ProductionUnitId = null;
                //On met a jour le cache
                BusinessResult<List<Farm>> loadFarmsResult = ServiceProviderHelper<IFarmService>.Instance.LoadFarms(unrestrictedContext);
                result.Merge(loadFarmsResult);
                if (result.IsSuccess)
                {
                    foreach (Farm farm in loadFarmsResult.Value)
                    {
                        FarmCache.Add(farm.Id, farm);
                        foreach (ProductionUnit productionUnit in farm.ProductionUnits)
                        {
                            ProductionUnitCache.Add(productionUnit.Id, productionUnit);
                        }
                    }

                    // Both caches are marked Loaded only after every farm and its units were
                    // added. If the load fails they go back to Clear, so a later call reloads.
                    FarmCache.State = CacheState.Loaded;
                    ProductionUnitCache.State = CacheState.Loaded;
                }
                else
                {
                    FarmCache.State = CacheState.Clear;
                    ProductionUnitCache.State = CacheState.Clear;
                }
            }

            return result;
        }

        /// <summary>
        /// Charge un élevage pour lui id
        /// </summary>
        /// <param name="context">le context Porc</param>
        /// <param name="id">l'id de l'élevage</param>
        /// <returns>le résultat du chargement</returns>
        public BusinessResult<Farm> LoadFarm(POContext context, Guid id)
        {
            BusinessResult<Farm> result = new BusinessResult<Farm>();
            Farm farmLoaded = null;
            result.Merge(LoadCache(context));
            if (result.IsSuccess)
            {
                // An unknown id is not an error: the result stays successful and Value is null.
                FarmCache.TryGetByTechnicalKey(id, out farmLoaded);
            }

            result.Value = farmLoaded;
            return result;
        }

        /// <summary>
        /// Charge les élevages filtrés par les critères donnés en paramètre
        /// </summary>
        /// <param name="context">le context Porc</param>
        /// <returns>le résultat du chargement</returns>
        public BusinessResult<IList<Farm>> LoadFarms(POContext context)
        {
            BusinessResult<IList<Farm>> result = new BusinessResult<IList<Farm>>();
            var farms = new List<Farm>();
            result.Merge(LoadCache(context));
            if (result.IsSuccess)
            {
                // Copied to a list so the filters below work on a snapshot rather than on the
                // cache's live values.
                farms = FarmCache.Values.ToList();
                // filtrage sur les groupes d'élevages
                if (!GuidHelper.IsNullOrEmpty(context.FarmGroupId))
                {
                    farms = farms.Where(farm => GuidHelper.IsEqual(farm.FarmGroupId, context.FarmGroupId)).ToList();
                }

                if (!GuidHelper.IsNullOrEmpty(context.FarmId))
                {
                    farms = farms.Where(farm => GuidHelper.IsEqual(farm.Id, context.FarmId)).ToList();
                }
            }

            result.Value = farms;

            return result;
        }

        /// <summary>
        /// Ajoute un élevage
        /// </summary>
        /// <param name="farm">L'élevage à ajouter</param>
        /// <returns>Le résultat de l'ajout</returns>
        public BusinessResult AddFarm(Farm farm)
        {
            BusinessResult result = ServiceProviderHelper<IFarmService>.Instance.AddFarm(farm);
            if (result.IsSuccess)
            {
                //On met à jour le Cache
                FarmCache.Add(farm.Id, farm);
                // Clear du Porfolio
                InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).Clear();
            }

            return result;
        }

        /// <summary>
        /// Met à jour un élevage
        /// </summary>
        /// <param name="farm">L'élevage à mettre à jour</param>
        /// <returns>Le résultat de la mise à jour</returns>       
        public BusinessResult UpdateFarm(Farm farm)
        {
            if (farm == null)
            {
                throw new ArgumentNullException("farm");
            }

            BusinessResult result = ServiceProviderHelper<IFarmService>.Instance.UpdateFarm(farm);
            if (result.IsSuccess)
            {
                //On met à jour le Cache
                FarmCache.RemoveByTechnicalKey(farm.Id);
                FarmCache.Add(farm.Id, farm);
                // Clear du Porfolio
                InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).Clear();
            }

            return result;
        }

        /// <summary>
        /// Supprime les élevages donnés en paramètre.
        /// </summary>
        /// <param name="ids">Les identifiants des élevages à supprimer</param>
        /// <returns>Les identifiants des élevages n'ayant pas pu être supprimés</returns>
        public BusinessResult<List<Guid>> DeleteFarms(List<Guid> ids)
        {
            if (ids == null)
            {
                throw new ArgumentNullException("ids");
            }

            // The deleted farms' units are removed from the unit cache as well.
            BusinessResult<List<Guid>> result = ServiceProviderHelper<IFarmService>.Instance.DeleteFarms(ids, true); //NOSONAR

            if (result.IsSuccess)
            {
                //On met à jour le Cache
                // De manière séquentielle on supprime les élevages non supprimés
                foreach (Guid identifiant in ids)
                {
                    // The service returns the ids it could not delete. A null list means all were
                    // deleted. For example, ids {A, B, C} with Value {B} removes A and C from the
                    // cache.
                    if (result.Value == null || !result.Value.Contains(identifiant))
                    {
                        FarmCache.RemoveByTechnicalKey(identifiant);
                        foreach (ProductionUnit productionUnit in ProductionUnitCache.Values.Where(item => GuidHelper.IsEqual(item.FarmId, identifiant)).ToList())
                        {
                            ProductionUnitCache.RemoveByTechnicalKey(productionUnit.Id);
                        }
                    }
                }

                // Clear du Porfolio
                InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).Clear();
            }

            return result;
        }

        /// <summary>
        /// Nettoie les caches
        /// </summary>
        public void Clear()
        {
            // Only the contents are cleared. Whether State goes back to Clear, and so whether the
            // next load refetches, depends on Cache.Clear.
            FarmCache.Clear();
            ProductionUnitCache.Clear();
        }

        #region ProductionUnits

        /// <summary>
        /// Charge une unité de production pour un id donné.
        /// </summary>
        /// <param name="context">le context Porc</param>
        /// <param name="id">l'id de l'unité de production</param>
        /// <returns>le resultat du chargement</returns>
        public BusinessResult<ProductionUnit> LoadProductionUnit(POContext context, Guid id)
        {
            BusinessResult<ProductionUnit> result = new BusinessResult<ProductionUnit>();
            ProductionUnit productionUnitLoaded = null;
            result.Merge(LoadCache(context));
            if (result.IsSuccess)
            {
                ProductionUnitCache.TryGetByTechnicalKey(id, out productionUnitLoaded);
            }

            result.Value = productionUnitLoaded;
            return result;
        }

        /// <summary>
        /// Charge les unités de production filtrées par les critères donnés en paramètres
        /// </summary>
        /// <param name="context">le context Porc</param>
        /// <returns>le résultat du chargement</returns>
        public BusinessResult<List<ProductionUnit>> LoadProductionUnits(POContext context)
        {
            BusinessResult<List<ProductionUnit>> result = new BusinessResult<List<ProductionUnit>>();
            IEnumerable<ProductionUnit> productionUnits = new List<ProductionUnit>();
            result.Merge(LoadCache(context));
            if (result.IsSuccess)
            {
                productionUnits = ProductionUnitCache.Values;
                // FarmId takes priority over FarmGroupId, and the group filter is skipped when a
                // farm is given. The result is a lazy query until ToList below.
                if (!GuidHelper.IsNullOrEmpty(context.FarmId))
                {
                    productionUnits = productionUnits.Where(productionUnit => GuidHelper.IsEqual(productionUnit.FarmId, context.FarmId));
                }
                else if (!GuidHelper.IsNullOrEmpty(context.FarmGroupId))
                {
                    var farms = FarmCache.Values.Where(farm => GuidHelper.IsEqual(farm.FarmGroupId, context.FarmGroupId));
                    // Units are matched to the group through their farm, because a unit carries
                    // only FarmId. The farm query is re-run for each unit.
                    productionUnits = productionUnits.Where(productionUnit => farms.Any(farm => GuidHelper.IsEqual(farm.Id, productionUnit.FarmId)));
                }
            }

            result.Value = productionUnits.ToList();
            return result;
        }

        /// <summary>
        /// Charge les unités de production actives sans délégations de saisie
        /// </summary>
        /// <param name="context">le context Porc</param>
        /// <returns>le résultat du chargement</returns>
        public BusinessResult<List<ProductionUnit>> LoadActiveProductionUnitsWithoutInputDelegation(POContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            var result = new BusinessResult<List<ProductionUnit>>();
            var productionUnitsWithoutDelegation = new List<ProductionUnit>();
            BusinessResult<List<ProductionUnit>> brProductionUnits = LoadProductionUnits(context);
            result.Merge(brProductionUnits);
            if (result.IsSuccess)
            {
                // A unit is excluded only when a delegation exists for it with Input false.
                // Delegations with Input true keep the unit in the list.
                if (!context.FarmGroupId.HasValue)
                {
                    // Delegations are loaded only when no farm group is selected, because groups
                    // have no delegations.
                    BusinessResult<List<DelegationItem>> brDelegationItems = ServiceProviderHelper<IDelegationService>.Instance.LoadPortFolioDelegation(null);
                    result.Merge(brDelegationItems);
                    if (result.IsSuccess)
                    {
                        productionUnitsWithoutDelegation = brProductionUnits.Value.Where(productionUnit => !brDelegationItems.Value.Exists(item => GuidHelper.IsEqual(item.ProductionUnitId, productionUnit.Id) && !item.Input) && productionUnit.IsActive).ToList();
                    }
                }
                else  // il n'y a pas de délégations pour les groupements
                {
                    productionUnitsWithoutDelegation = brProductionUnits.Value.Where(productionUnit => productionUnit.IsActive).ToList();
                }
            }

            result.Value = productionUnitsWithoutDelegation;
            return result;
        }

        /// <summary>
        /// Charge les unités de production d'un élevage à partir du cache.
        /// </summary>
        /// <param name="farmId">l'id de l'élevage</param>
        public BusinessResult<List<ProductionUnit>> LoadProductionUnitsFromCache(Guid farmId)
        {
            // This reads the cache as it is and never loads it. It returns an empty list if the
            // cache has not been loaded yet.
            return new BusinessResult<List<ProductionUnit>> { Value = ProductionUnitCache.Values.Where(productionUnit => GuidHelper.IsEqual(productionUnit.FarmId, farmId)).ToList() };
        }

        /// <summary>
        /// Ajoute une unité de production
        /// </summary>
        /// <param name="productionUnit">l'unité de production à ajouter</param>
        /// <returns>Le résultat de l'ajout</returns>
        public BusinessResult AddProductionUnit(ProductionUnit productionUnit)
        {
            if (productionUnit == null)
            {
                throw new ArgumentNullException("productionUnit");
            }

            BusinessResult result = ServiceProviderHelper<IProductionUnitService>.Instance.AddProductionUnit(productionUnit);

            if (result.IsSuccess)
            {
                // Mise à jour du Cache des ProductionUnit
                ProductionUnitCache.Add(productionUnit.Id, productionUnit);

                // Mise à jour du Cache des élevages
                if (FarmCache.ContainsByTechnicalKey(productionUnit.FarmId))
                {
                    Farm farm = FarmCache.GetByTechnicalKey(productionUnit.FarmId);
                    // The unit is attached to the cached farm so the farm's own unit list stays
                    // consistent with the unit cache.
                    farm.ProductionUnits.Add(productionUnit);
                    // An active unit makes an inactive farm active. An inactive unit leaves the
                    // farm's state unchanged.
                    if (!farm.IsActive && productionUnit.IsActive)
                    {
                        farm.IsActive = true;
                    }
                }

                // Clear du Porfolio
                InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).Clear();

                //Préchargement des localisations
                InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).PreloadAsync(productionUnit.FarmId);
            }

            return result;
        }

        /// <summary>
        /// Met à jour une unité de production
        /// </summary>
        /// <param name="specificationId">l'identifiant de spécification cochée</param>
        /// <param name="productionUnit">l'unité de production à mettre à jour</param>
        /// <returns>Le résultat de la mise à jour</returns>
        public BusinessResult UpdateProductionUnit(int specificationId, ProductionUnit productionUnit)
        {
            if (productionUnit == null)
            {
                throw new ArgumentNullException("productionUnit");
            }

            BusinessResult result = ServiceProviderHelper<IProductionUnitService>.Instance.UpdateProductionUnit(specificationId, productionUnit);

            if (result.IsSuccess)
            {
                // Mise à jour du Cache des ProductionUnit
                ProductionUnitCache.RemoveByTechnicalKey(productionUnit.Id);
                ProductionUnitCache.Add(productionUnit.Id, productionUnit);

                // Mise à jour du Cache des élevages
                if (FarmCache.ContainsByTechnicalKey(productionUnit.FarmId))
                {
                    Farm farmLoaded = FarmCache.GetByTechnicalKey(productionUnit.FarmId);
                    // The farm's activity is recomputed from its own ProductionUnits list, which
                    // may not contain the new instance that was just cached.
                    farmLoaded.IsActive = farmLoaded.ProductionUnits.Any(item => item.IsActive);
                }

                // Clear du Porfolio
                InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).Clear();
            }

            return result;
        }

        /// <summary>
        /// Supprime les unités de production donnés en paramètre.
        /// </summary>
        /// <param name="specificationId">l'identifiant de spécification cochée</param>
        /// <param name="ids">Les identifiants des unités de production à supprimer</param>
        /// <returns>Les identifiants des unités de production n'ayant pas pu être supprimées</returns>
        public BusinessResult<List<Guid>> DeleteProductionUnits(int specificationId, List<Guid> ids)
        {
            if (ids == null)
            {
                throw new ArgumentNullException("ids");
            }
            var result = ServiceProviderHelper<IProductionUnitService>.Instance.DeleteProductionUnits(specificationId, ids);

            if (result.IsSuccess)
            {
                // De manière séquentielle on supprime les unités de production non supprimées
                foreach (Guid identifiant in ids)
                {
                    //On met à jour le Cache
                    if (result.Value == null || !result.Value.Contains(identifiant))
                    {
                        // Ids that are not in the cache are skipped. The server deletion has
                        // already happened.
                        if (ProductionUnitCache.ContainsByTechnicalKey(identifiant))
                        {
                            ProductionUnit productionUnit = ProductionUnitCache.GetByTechnicalKey(identifiant);
                            // The unit is detached from its farm before it leaves the cache, while
                            // its FarmId can still be read. The farm is active only if one of its
                            // remaining units is active.
                            if (FarmCache.ContainsByTechnicalKey(productionUnit.FarmId))
                            {
                                Farm farm = FarmCache.GetByTechnicalKey(productionUnit.FarmId);
                                farm.ProductionUnits.RemoveAll(item => GuidHelper.IsEqual(item.Id, productionUnit.Id));
                                farm.IsActive = farm.ProductionUnits.Any(item => item.IsActive);
                            }

                            ProductionUnitCache.RemoveByTechnicalKey(identifiant);
                        }
                    }
                }

                // Clear du Porfolio
                InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).Clear();

                //Reset du cache de localisation
                InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).Clear();
            }

            return result;
        }

        /// <summary>
        /// Lance une mise à jour des dates des derniers évènements par unité de production de manière asyncrone 
        /// </summary>
        /// <param name="productionUnitIds">identifiants des unités de production</param>
        public void UpdateProductionUnitLastEventDatesAsync(List<Guid> productionUnitIds)
        {
            // Only one worker runs at a time. Calls made while it runs do nothing.
            if (_statisticsBackgroundWorker == null)
            {
                _statisticsBackgroundWorker = new BackgroundWorker
                {
                    WorkerReportsProgress = false,
                    WorkerSupportsCancellation = false,
                };
                _statisticsBackgroundWorker.DoWork += LoadLastEventDates;
                _statisticsBackgroundWorker.RunWorkerCompleted += UpdateLastEventDatesCompleted;
                _statisticsBackgroundWorker.RunWorkerAsync(productionUnitIds);
            }
        }

        /// <summary>
        /// chargement des dates du dernier evenement d'un ensemble de production dans un workerThread
        /// </summary>
        /// <param name="sender">le sender</param>
        /// <param name="e">les argument de la methode</param>
        private void LoadLastEventDates(object sender, DoWorkEventArgs e)
        {
            List<Guid> productionUnitIds = (List<Guid>)e.Argument;
            // This runs on a worker thread. The result is applied to the cache in the completed
            // handler.
            e.Result = ServiceProviderHelper<IProductionUnitService>.Instance.LoadLastEventDates(productionUnitIds);
        }

        /// <summary>
        /// Mets a jour les dates du dernier evenement d'un ensemble de production quand le travail en background a ete fait
        /// </summary>
        /// <param name="sender">le sender</param>
        /// <param name="e">les argument de la methode</param>
        private void UpdateLastEventDatesCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Nothing is applied if DoWork threw or returned no result. Only
            // units still present in the cache are updated.
            _statisticsBackgroundWorker = null;
            var result = e.Error == null ? e.Result as BusinessResult<Dictionary<Guid, ProductionUnitLastEventDates>> : null;
            if (result != null && result.IsSuccess && result.Value.Any())
            {
                foreach (Guid productionUnitId in result.Value.Keys)
                {
                    if (ProductionUnitCache.ContainsByTechnicalKey(productionUnitId))
                    {
                        ProductionUnit productionUnit = ProductionUnitCache.GetByTechnicalKey(productionUnitId);
                        productionUnit.ObservationDateMax = result.Value[productionUnitId].ObservationDateMax;
                        productionUnit.LastWeaningDate = result.Value[productionUnitId].LastWeaningDate;
                    }
                }
            }
        }

        #endregion

        #endregion
    }
}
