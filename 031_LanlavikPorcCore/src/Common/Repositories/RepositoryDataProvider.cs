/*
 * Serves repository editors and repositories from two full caches, each filled by a static loader
 * callback that calls IRepositoryService. The editor loader takes no input, while the repository
 * loader reads a farm-group and farm pair that PreloadRepositoriesAsync passes to the cache, so
 * that call decides which farm's repositories the cache holds. Lookups merge the cache's result
 * into a new BusinessResult and only read or filter values when that result reports success.
 * Requests for a specific production unit skip the repository cache and call the service directly,
 * because the cache holds the farm-level selection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;


namespace Lanlavik.Porc.Core.Common.Repositories
{
    /// <summary>
    /// Gère les referentiels
    /// </summary>
    public class RepositoryDataProvider : BusinessDataProviderBase
    {
        #region Fields

        public static readonly BusinessDataProviderDescription<RepositoryDataProvider> Description = new BusinessDataProviderDescription<RepositoryDataProvider>(
            ObjectScope.Application);

        /// <summary>
        /// Editor cache keyed by the integer editor id, with LoadRepositoryEditors as the callback
        /// that supplies its whole content.
        /// </summary>
        private static AsyncFullCacheDescription<int, RepositoryEditor> _repositoryEditorCacheDescription = new AsyncFullCacheDescription<int, RepositoryEditor>(
            ObjectScope.Application, LoadRepositoryEditors);

        /// <summary>
        /// Repository cache keyed by Guid, with LoadRepositories as its loader callback; the
        /// content depends on the farm selection given at preload.
        /// </summary>
        private static AsyncFullCacheDescription<Guid, Repository> _repositoryCacheDescription = new AsyncFullCacheDescription<Guid, Repository>(
            ObjectScope.Application, LoadRepositories);

        #endregion

        #region Properties

        /// <summary>
        /// Cache des editeurs de referentiels
        /// </summary>
        private AsyncFullCache<int, RepositoryEditor> RepositoryEditorCache
        {
            // The description is cast to the typed interface so that InstanceFor returns the
            // matching cache, which is then cast back to the concrete cache type.
            get { return (AsyncFullCache<int, RepositoryEditor>)InstanceFor((IObjectDescription<AsyncFullCache<int, RepositoryEditor>>)_repositoryEditorCacheDescription); }
        }

        /// <summary>
        /// Charge les repositories
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private static BusinessResult<List<RepositoryEditor>> LoadRepositoryEditors(Lanlavik.Data.AsyncFullCacheCallBackEventArgs e)
        {
            // Editors are loaded as one full list without any farm selection, so the event
            // arguments take no part in the call.
            return ServiceProviderHelper<IRepositoryService>.Instance.LoadRepositoryEditors();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Charge un RepositoryEditor par son nom
        /// </summary>
        /// <param name="name">Nom de l'editeur</param>
        /// <returns>L'editeur</returns>
        public BusinessResult<RepositoryEditor> LoadRepositoryEditor(string name)
        {
            BusinessResult<RepositoryEditor> result = new BusinessResult<RepositoryEditor>();
            // Reads every cached editor and merges its status, so a failed cache load makes this
            // result fail as well.
            BusinessResult<IEnumerable<RepositoryEditor>> resultList = RepositoryEditorCache.Values;
            result.Merge(resultList);

            if (result.IsSuccess)
            {
                // The first editor whose name matches under POStringHelper.AreEqual is returned;
                // if no name matches, Value stays null while the result still reports success.
                result.Value = resultList.Value.FirstOrDefault(item => POStringHelper.AreEqual(item.Name, name));
            }

            return result;
        }

        /// <summary>
        /// Charge un RepositoryEditor par son identifiant
        /// </summary>
        /// <param name="id">L'editeur</param>
        public BusinessResult<RepositoryEditor> LoadRepositoryEditor(int id)
        {
            // Goes straight to the cache by integer key, so the cache's own result, success or
            // failure, is returned unchanged.
            return RepositoryEditorCache.GetByTechnicalKey(id);
        }

        /// <summary>
        /// Charge la liste des editeurs de referentiels
        /// </summary>
        /// <returns>L'editeur</returns>
        public BusinessResult<List<RepositoryEditor>> LoadRepositoryEditors()
        {
            BusinessResult<List<RepositoryEditor>> result = new BusinessResult<List<RepositoryEditor>>();
            BusinessResult<IEnumerable<RepositoryEditor>> resultList = RepositoryEditorCache.Values;
            result.Merge(resultList);

            if (result.IsSuccess)
            {
                // ToList builds a new list, so callers can add or remove entries without changing
                // the cached set; the editor objects themselves are shared.
                result.Value = resultList.Value.ToList();
            }

            return result;
        }

        /// <summary>
        /// Preload de la liste des editeurs de referentiels
        /// </summary>
        public void PreLoadRepositoryEditors()
        {
            // Only starts the load and does not wait for it; later reads of
            // RepositoryEditorCache.Values go through the cache.
            RepositoryEditorCache.PreloadAsync();
        }

        #endregion


        #region Properties

        /// <summary>
        /// Cache des referentiels
        /// </summary>
        private AsyncFullCache<Guid, Repository> RepositoryCache
        {
            get { return (AsyncFullCache<Guid, Repository>)InstanceFor((IObjectDescription<AsyncFullCache<Guid, Repository>>)_repositoryCacheDescription); }
        }

        /// <summary>
        /// Charge les repositories
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private static BusinessResult<List<Repository>> LoadRepositories(Lanlavik.Data.AsyncFullCacheCallBackEventArgs e)
        {
            Tuple<Guid?, Guid?> farmSelection;
            // The tuple read here is the one PreloadRepositoriesAsync passes: Item1 is the farm
            // group and Item2 is the farm.
            e.GetParameter(out farmSelection);
            // A null production unit asks the service for the repositories of the farm selection
            // as a whole.
            return ServiceProviderHelper<IRepositoryService>.Instance.LoadRepositories(farmSelection.Item1, farmSelection.Item2, null);
        }

        #endregion

        #region Methods

        /// <summary>
        /// PreloadAsync
        /// </summary>
        /// <param name="farmGroupId">Identifiant du GE</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        public void PreloadRepositoriesAsync(Guid? farmGroupId, Guid? farmId)
        {
            Lanlavik.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Demande de chargement du cache des référentiel - GE : {0} - E : {1}", 
                farmGroupId, farmId), Lanlavik.Diagnostics.TraceLevel.Verbose);
            // The cache is cleared before the preload so that it is refilled for the new farm
            // selection instead of keeping entries loaded for a previous one.
            RepositoryCache.Clear();
            RepositoryCache.PreloadAsync(Tuple.Create(farmGroupId, farmId));
        }





        /// <summary>
        /// Charge une liste des repositories par editeur
        /// </summary>
        /// <param name="repositoryEditorId">Identifiant de l'editeur de référentiel</param>
        /// <returns>Liste des referentiels</returns>
        public BusinessResult<List<Repository>> LoadRepositories(int repositoryEditorId)
        {
            // Value starts as an empty list and is replaced only when the cache read succeeds.
            BusinessResult<List<Repository>> result = new BusinessResult<List<Repository>>{ Value = new List<Repository>() };
            BusinessResult<IEnumerable<Repository>> resultList = RepositoryCache.Values;
            result.Merge(resultList);

            if (result.IsSuccess)
            {
                // Keeps only repositories of the given editor; for example, with editor id 3, only
                // items whose EditorId is 3 remain.
                result.Value = RepositoryCache.Values.Value.Where(item => item.EditorId == repositoryEditorId).ToList();
            }

            return result;
        }


        /// <summary>
        /// Charge une liste des repositories par nature
        /// </summary>
        /// <param name="kind">Type de repository</param>
        /// <param name="farmGroupId">Identifiant du GE</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production</param>
        /// <returns></returns>
        public BusinessResult<List<Repository>> LoadRepositories(RepositoryKind kind, Guid? farmGroupId = null, Guid? farmId = null, Guid? productionUnitId = null)
        {
            BusinessResult<List<Repository>> businessResult = new BusinessResult<List<Repository>>{ Value = new List<Repository>() };
            IEnumerable<Repository> productionUnitRepositories = new List<Repository>();


            // With a production unit, the list comes from a direct service call for that unit,
            // because the cache only holds the farm-level selection.
            if (!productionUnitId.IsNullOrEmpty())
            {
                BusinessResult<List<Repository>> productionUnitBusinessResult = ServiceProviderHelper<IRepositoryService>.Instance.LoadRepositories(farmGroupId, farmId, productionUnitId);
                businessResult.Merge(productionUnitBusinessResult);

                if (businessResult.IsSuccess)
                {
                    productionUnitRepositories = productionUnitBusinessResult.Value;
                }
            }
            else
            {
                // Without a production unit, the cached farm-level repositories are used.
                BusinessResult<IEnumerable<Repository>> repositoryBusinessResult = RepositoryCache.Values;
                businessResult.Merge(repositoryBusinessResult);

                if (businessResult.IsSuccess)
                {
                    productionUnitRepositories = repositoryBusinessResult.Value;
                }
            }

            if (businessResult.IsSuccess)
            {
                // One kind filter serves both branches; for example, a production unit and a kind
                // return only that unit's service results of that kind.
                businessResult.Value = productionUnitRepositories.Where(item => item.Kind == kind).ToList();
            }

            return businessResult;
        }

        /// <summary>
        /// Charge un referentiel
        /// </summary>
        /// <param name="repositoryId">Identifiant du referentiel</param>
        /// <returns>Un seul referentiel, celui attendu si trouvé, sinon une nouveau referentiel vide </returns>
        public BusinessResult<Repository> LoadRepository(Guid repositoryId)
        {
            // Presence is checked first so that an unknown id returns a new empty Repository
            // instead of a cache lookup error.
            BusinessResult<bool> loaded = RepositoryCache.ContainsByTechnicalKey(repositoryId);

            if (loaded.IsSuccess && loaded.Value)
            {
                return RepositoryCache.GetByTechnicalKey(repositoryId);
            }

            // This branch also runs when the presence check itself fails, and that failure is not
            // carried into the returned result.
            return  new BusinessResult<Repository>{ Value = new Repository() };
        }

        /// <summary>
        /// Efface le cache
        /// </summary>
        public void Clear()
        {
            // Only the repository cache is cleared; the editor cache keeps its content.
            RepositoryCache.Clear();
        }

        #endregion
    }

}
