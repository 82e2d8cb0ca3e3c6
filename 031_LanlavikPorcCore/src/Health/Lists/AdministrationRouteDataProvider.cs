using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Health;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Health.Lists
{
    /// <summary>
    /// Accès aux données de voies d'administration.
    /// </summary>
    public class AdministrationRouteDataProvider : BusinessDataProviderBase
    {
        #region Description du cache
        /// <summary>
        /// Description du cache.
        /// </summary>
        public static readonly BusinessDataProviderDescription<AdministrationRouteDataProvider> Description = new BusinessDataProviderDescription<AdministrationRouteDataProvider>(Lanlavik.ComponentModel.ObjectScope.Application);

        /// <summary>
        /// Description du cache.
        /// </summary>
        private static AsyncFullCacheDescription<String, AdministrationRoute> _administrationRouteCacheDescription = new AsyncFullCacheDescription<String, AdministrationRoute>(Lanlavik.ComponentModel.ObjectScope.Application, LoadAdministrationRoutes);

        /// <summary>
        /// Cache.
        /// </summary>
        private AsyncFullCache<String, AdministrationRoute> AdministrationRouteCache { get { return InstanceFor(_administrationRouteCacheDescription); } }
        #endregion Description du cache

        #region Methodes

        /// <summary>
        /// Demande le chargement des voies d'administration.
        /// </summary>
        public void PreloadAsync()
        {
            Trace.WriteLine("Demande de chargement du cache des voies d'administration", TraceLevel.Info);

            // No parameter is passed because the routes are loaded without any farm.
            AdministrationRouteCache.PreloadAsync();
        }

        /// <summary>
        /// Méthode permettant de renvoyer les données qui seront mise en cache lors du preload.
        /// </summary>
        /// <param name="e">Arguments en entrée.</param>
        private static BusinessResult<List<AdministrationRoute>> LoadAdministrationRoutes(AsyncFullCacheCallBackEventArgs e)
        {
            // The same list of routes is returned whatever the farm.
            return ServiceProviderHelper<IHealthResourceService>.Instance.LoadAdministrationRoutes();
        }

        /// <summary>
        /// Renvoi toutes les voies d'administration de l'exploitation.
        /// </summary>
        /// <returns>Résultat contenant les voies d'administration.</returns>
        public BusinessResult<IEnumerable<AdministrationRoute>> GetAdministrationRoutes()
        {
            return AdministrationRouteCache.Values;
        }

        /// <summary>
        /// Renvoi la voie d'administration correspondant à l'identifiant.
        /// </summary>
        /// <param name="id">Identifiant de la voie d'administration.</param>
        /// <returns>Résultat contenant la voie d'administration.</returns>
        public BusinessResult<AdministrationRoute> GetAdministrationRoute(String id)
        {
            return AdministrationRouteCache.TryGetByTechnicalKey(id);
        }

        /// <summary>
        /// Renvoi la voie d'administration d'import par défaut chargée.
        /// </summary>
        /// <param name="key">Clé de la voie d'administration.</param>        
        /// <returns>Voie d'administration.</returns>
        public BusinessResult<AdministrationRoute> LoadAdministrationRoute(RepositoryConceptEntityKey key)
        {
            BusinessResult<AdministrationRoute> result = new BusinessResult<AdministrationRoute>();
            BusinessResult<IEnumerable<AdministrationRoute>> serviceResult = AdministrationRouteCache.Values;
            result.Merge(serviceResult);

            if (result.IsSuccess)
            {
                // Returns the first route having a repository link with this key that is flagged
                // as the import default; a link with the key but not flagged does not count.
                result.Value = serviceResult.Value.FirstOrDefault(item => item.RepositoryProjectConceptLinks.Links.FirstOrDefault(repo => repo.Key == key && repo.IsImportDefault) != null);
            }

            return result;
        }
        #endregion Methodes
    }
}
