namespace Lanlavik.Porc.Core.Health.Lists
{
    using System.Collections.Generic;

    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.Internal;
    using Lanlavik.Diagnostics;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Fournisseur de gestion des unités sanitaires.
    /// </summary>
    public class HealthUnitDataProvider : BusinessDataProviderBase
    {
        /// <summary>
        /// Méthodes de mise en cache.
        /// </summary>
        private static AsyncFullCacheDescription<int, HealthUnit> _healthUnitCacheDescription = new AsyncFullCacheDescription<int, HealthUnit>(ObjectScope.Application, LoadHealthUnits);

        /// <summary>
        /// Description du fournisseur de données.
        /// </summary>
        public static readonly BusinessDataProviderDescription<HealthUnitDataProvider> Description = new BusinessDataProviderDescription<HealthUnitDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Obtient la mise en cache.
        /// </summary>
        private AsyncFullCache<int, HealthUnit> HealthUnitCache
        {
            get
            {
                // The cache is resolved through the session scope, so every provider instance in a
                // session shares the same health units.
                return InstanceFor<AsyncFullCache<int, HealthUnit>>(_healthUnitCacheDescription);
            }
        }

        /// <summary>
        /// Méthode permettant de précharger le cache des unités Sanitaires.
        /// </summary>
        /// <param name="specificationId">Id de la session.</param>
        public void PreloadAsync(int specificationId)
        {
            Trace.WriteLine("Demande de chargement du cache des unités sanitaire", TraceLevel.Info);
            // The specification id is passed on to LoadHealthUnits, which reads it as its
            // parameter.
            HealthUnitCache.PreloadAsync(specificationId);
        }

        /// <summary>
        /// Méthode permettant de charger les unités sanitaires.
        /// </summary>
        /// <param name="e">Arguments d'appel de la méthode.</param>
        /// <returns>Résultat de l'appel de la méthode.</returns>
        private static BusinessResult<List<HealthUnit>> LoadHealthUnits(AsyncFullCacheCallBackEventArgs e)
        {
            int specificationId; 
            // The parameter must have been given to PreloadAsync as an int; the service call uses
            // whatever value is read out here.
            e.GetParameter(out specificationId);

            return ServiceProviderHelper<IHealthResourceService>.Instance.LoadHealthUnits(specificationId);
        }

        /// <summary>
        /// Méthode permettant de récupérer les unités sanitaires.
        /// </summary>
        /// <returns>Résultat de l'appel de la méthode.</returns>
        public BusinessResult<IEnumerable<HealthUnit>> GetHealthUnits()
        {
            // Values and TryGetByTechnicalKey read from the full cache, so calling them before a
            // preload depends on how the cache fills itself.
            var result = HealthUnitCache.Values;
            return result;
        }

        /// <summary>
        /// Méthode permettant de récupérer une unité sanitaire.
        /// </summary>
        /// <param name="id">Identifiant de l'unité sanitaire.</param>
        /// <returns>Résultat de l'appel de la méthode.</returns>
        public BusinessResult<HealthUnit> GetHealthUnit(int id)
        {
            var result = HealthUnitCache.TryGetByTechnicalKey(id);
            return result;
        }
    }
}
