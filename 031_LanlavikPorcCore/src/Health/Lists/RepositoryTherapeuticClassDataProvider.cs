using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Health;
using Lanlavik.ServiceModel;
using PorcServiceProvider = Lanlavik.ServiceModel.ServiceProviderHelper<Lanlavik.Porc.Core.Health.Lists.IHealthResourceService>;

namespace Lanlavik.Porc.Core.Health.Lists
{
    /// <summary>
    /// Fournisseur de données des classes thérapeutiques pour un centre donné.
    /// </summary>
    public class RepositoryTherapeuticClassDataProvider : BusinessDataProviderBase
    {
        #region Champs et propriétés

        /// <summary>
        /// Description du cache "Classes thérapeutiques"
        /// </summary>
        private static CacheDescription<RepositoryConceptEntityKey, RepositoryTherapeuticClass> _repositoryTherapeuticClassCacheDescription = new CacheDescription<RepositoryConceptEntityKey, RepositoryTherapeuticClass>(ObjectScope.Application);

        /// <summary>
        /// Description du fournisseur de données "Classe thérapeutique" pour le centre.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Ainsi avec les [], lors de la compilation")]
        public static readonly BusinessDataProviderDescription<RepositoryTherapeuticClassDataProvider> Description = new BusinessDataProviderDescription<RepositoryTherapeuticClassDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Cache des classe thérapeutiques.
        /// </summary>
        private Cache<RepositoryConceptEntityKey, RepositoryTherapeuticClass> RepositoryTherapeuticClassCache
        {
            // Resolved from the static description, so instances of the same scope share the cache
            // and its filled state.
            get { return InstanceFor(_repositoryTherapeuticClassCacheDescription); }
        }
        #endregion

        /// <summary>
        /// Chargement en cache de toutes les classe thérapeutiques pour le centre.
        /// </summary>
        /// <returns>Indique la qualité du traitement</returns>
        private BusinessResult LoadAllRepositoryTherapeuticClasses()
        {
            BusinessResult result = new BusinessResult();

            // The service is called only while pending; once filled, the cached classes serve
            // every site.
            if (this.RepositoryTherapeuticClassCache.State == CacheState.Pending)
            {
                // Fetches the classes of all sites in one call; site filtering happens on read.
                BusinessResult<List<RepositoryTherapeuticClass>> dataProviderResult = PorcServiceProvider.Instance.LoadRepositoryTherapeuticClasses();
                result.Merge(dataProviderResult);

                if (result.IsSuccess)
                {
                    this.RepositoryTherapeuticClassCache.Add(dataProviderResult.Value);
                    // Set only after a successful add, so a failure leaves the cache pending and
                    // the next call retries.
                    this.RepositoryTherapeuticClassCache.State = CacheState.Filled;
                }
            }

            return result;
        }

        /// <summary>
        /// Récupération d'une classe thérapeutique.
        /// </summary>
        /// <param name="key">Clé de la classe.</param>
        /// <returns>La classe demandée.</returns>
        public BusinessResult<RepositoryTherapeuticClass> LoadRepositoryTherapeuticClass(RepositoryConceptEntityKey? key)
        {
            BusinessResult<RepositoryTherapeuticClass> result = new BusinessResult<RepositoryTherapeuticClass>();

            RepositoryTherapeuticClass value = null;

            // Runs before the key check so failures are reported even for a null key.
            result.Merge(this.LoadAllRepositoryTherapeuticClasses());

            // A null key or failed load returns a null class without throwing.
            if (result.IsSuccess && key != null)
            {
                value = this.RepositoryTherapeuticClassCache.GetByTechnicalKey(key.Value);
            }

            result.Value = value;

            return result;
        }

        /// <summary>
        /// Récupération de toutes les classe thérapeutiques pour le centre choisi.
        /// </summary>
        /// <param name="repositoryId">Clé du centre.</param>
        /// <returns>Toutes les classe thérapeutiques du centre.</returns>
        public BusinessResult<IEnumerable<RepositoryTherapeuticClass>> LoadRepositoryTherapeuticClasses(Guid repositoryId)
        {
            BusinessResult<IEnumerable<RepositoryTherapeuticClass>> result = new BusinessResult<IEnumerable<RepositoryTherapeuticClass>>();

            // Defaults to an empty list so callers get no null value on failure.
            IEnumerable<RepositoryTherapeuticClass> value = new List<RepositoryTherapeuticClass>();

            result.Merge(this.LoadAllRepositoryTherapeuticClasses());

            if (result.IsSuccess)
            {
                // Lazy filter over the shared cache, evaluated when the caller enumerates it.
                value = this.RepositoryTherapeuticClassCache.Values.Where(item => item.Key.RepositoryId.IsEqual(repositoryId));
            }

            result.Value = value;

            return result;
        }
    }
}
