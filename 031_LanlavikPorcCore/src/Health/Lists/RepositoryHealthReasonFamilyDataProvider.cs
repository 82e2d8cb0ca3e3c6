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
    /// Fournisseur de données des familles de motifs sanitaires pour un centre donné.
    /// </summary>
    public class RepositoryHealthReasonFamilyDataProvider : BusinessDataProviderBase
    {
        #region Champs et propriétés

        /// <summary>
        /// Description du cache "Familles de motifs sanitaires"
        /// </summary>
        private static CacheDescription<RepositoryConceptEntityKey, RepositoryHealthReasonFamily> _repositoryHealthReasonFamilyCacheDescription = new CacheDescription<RepositoryConceptEntityKey, RepositoryHealthReasonFamily>(ObjectScope.Application);

        /// <summary>
        /// Description du fournisseur de données "Familles de motif sanitaire" ordonné.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Ainsi avec les [], lors de la compilation")]
        public static readonly BusinessDataProviderDescription<RepositoryHealthReasonFamilyDataProvider> Description = new BusinessDataProviderDescription<RepositoryHealthReasonFamilyDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Cache des familles de motifs sanitaires
        /// </summary>
        private Cache<RepositoryConceptEntityKey, RepositoryHealthReasonFamily> RepositoryHealthReasonFamilyCache
        {
            // Resolved from the static description, so instances of the same scope share the cache
            // and its filled state.
            get { return InstanceFor(_repositoryHealthReasonFamilyCacheDescription); }
        }
        #endregion

        /// <summary>
        /// Chargement en cache de toutes les familles de motifs sanitaires pour le centre.
        /// </summary>
        /// <returns>Indique la qualité du traitement</returns>
        private BusinessResult LoadAllRepositoryHealthReasonFamilies()
        {
            BusinessResult result = new BusinessResult();

            // Loads only while the cache is pending; after a successful fill no other call reaches
            // the service.
            if (this.RepositoryHealthReasonFamilyCache.State == CacheState.Pending)
            {
                // The service returns the families of every site at once; filtering by site
                // happens when reading.
                BusinessResult<List<RepositoryHealthReasonFamily>> dataProviderResult = PorcServiceProvider.Instance.LoadRepositoryHealthReasonFamilies();
                result.Merge(dataProviderResult);

                if (result.IsSuccess)
                {
                    // The cache is marked filled only after a success, so a failed load is tried
                    // again on the next call.
                    this.RepositoryHealthReasonFamilyCache.Add(dataProviderResult.Value);
                    this.RepositoryHealthReasonFamilyCache.State = CacheState.Filled;
                }
            }

            return result;
        }

        /// <summary>
        /// Récupération d'une famille de motif sanitaire.
        /// </summary>
        /// <param name="key">Clé de la famille.</param>
        /// <returns>La famille demandée.</returns>
        public BusinessResult<RepositoryHealthReasonFamily> LoadRepositoryHealthReasonFamily(RepositoryConceptEntityKey? key)
        {
            BusinessResult<RepositoryHealthReasonFamily> result = new BusinessResult<RepositoryHealthReasonFamily>();

            RepositoryHealthReasonFamily value = null;

            // Loading runs even when the key is null, so a null key still reports any service
            // failure.
            result.Merge(this.LoadAllRepositoryHealthReasonFamilies());

            // A null key or a failed load gives a null value rather than an exception.
            if (result.IsSuccess && key != null)
            {
                value = this.RepositoryHealthReasonFamilyCache.GetByTechnicalKey(key.Value);
            }

            result.Value = value;

            return result;
        }

        /// <summary>
        /// Récupération de toutes les familles de motifs sanitaires pour le centre choisi.
        /// </summary>
        /// <param name="repositoryId">Clé du centre.</param>
        /// <returns>Toutes les familles de motifs sanitaires du centre.</returns>
        public BusinessResult<IEnumerable<RepositoryHealthReasonFamily>> LoadRepositoryHealthReasonFamilies(Guid repositoryId)
        {
            BusinessResult<IEnumerable<RepositoryHealthReasonFamily>> result = new BusinessResult<IEnumerable<RepositoryHealthReasonFamily>>();

            // Starts from an empty list so a failed load returns an empty list instead of null.
            IEnumerable<RepositoryHealthReasonFamily> value = new List<RepositoryHealthReasonFamily>();

            result.Merge(this.LoadAllRepositoryHealthReasonFamilies());

            if (result.IsSuccess)
            {
                // The filter is lazy and reads the shared cache each time it is enumerated.
                value = this.RepositoryHealthReasonFamilyCache.Values.Where(item => item.Key.RepositoryId.IsEqual(repositoryId));
            }

            result.Value = value;

            return result;
        }
    }
}
