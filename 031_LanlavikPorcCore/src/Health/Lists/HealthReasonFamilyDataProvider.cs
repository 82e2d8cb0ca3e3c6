using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Health;
using PorcServiceProvider = Lanlavik.ServiceModel.ServiceProviderHelper<Lanlavik.Porc.Core.Health.Lists.IHealthResourceService>;

namespace Lanlavik.Porc.Core.Health.Lists
{
    /// <summary>
    /// Fournisseur de données des familles de motifs sanitaires.
    /// </summary>
    public class HealthReasonFamilyDataProvider : BusinessDataProviderBase
    {
        #region Champs et propriétés

        /// <summary>
        /// Description du cache "Familles de motifs sanitaires"
        /// </summary>
        private static AsyncFullCacheDescription<string, HealthReasonFamily> _HealthReasonFamilyCacheDescription = new AsyncFullCacheDescription<string, HealthReasonFamily>(ObjectScope.Application, LoadHealthReasonFamilies);

        /// <summary>
        /// Description du fournisseur de données "Familles de motif sanitaire" ordonné.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Ainsi avec les [], lors de la compilation")]
        public static readonly BusinessDataProviderDescription<HealthReasonFamilyDataProvider> Description = new BusinessDataProviderDescription<HealthReasonFamilyDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Cache des familles de motifs sanitaires
        /// </summary>
        private AsyncFullCache<string, HealthReasonFamily> HealthReasonFamilyCache
        {
            // The cache instance is resolved through the static description, so every provider
            // instance of the same scope shares one cache of families.
            get { return InstanceFor(_HealthReasonFamilyCacheDescription); }
        }

        #endregion

        /// <summary>
        /// Permet de préparer le cache des items pour le centre courant.
        /// </summary>
        public void PreloadAsync()
        {
            // Only the request is traced here; the load itself runs in the background and its
            // outcome is not logged by this method.
            Trace.WriteLine("Demande de chargement du cache des familles de motifs", TraceLevel.Info);
            // Starts filling the cache ahead of use, so a later call to the values property can
            // find it ready instead of waiting on the service.
            this.HealthReasonFamilyCache.PreloadAsync();
        }

        /// <summary>
        /// Appel de la méthode adaptée du web service.
        /// </summary>
        /// <param name="e">Paramètres</param>
        /// <returns>qualité de l'exécution & valeur</returns>
        private static BusinessResult<List<HealthReasonFamily>> LoadHealthReasonFamilies(AsyncFullCacheCallBackEventArgs e)
        {
            // Callback handed to the cache description; the event arguments carry no parameter for
            // this list, so the service returns every family in one call.
            return PorcServiceProvider.Instance.LoadHealthReasonFamilies();
        }

        /// <summary>
        /// Récupère toutes les familles de motifs
        /// </summary>
        /// <returns>qualité d'exécution & valeur</returns>
        /// <remarks>
        /// Utilise un cache si il est déjà renseigné sinon load puis le cache sera chargé
        /// </remarks>
        public BusinessResult<IEnumerable<HealthReasonFamily>> GetHealthReasonFamilies()
        {
            // Reading the values fills the cache on first use, so this call can block on the
            // service and return its failure in the result.
            return this.HealthReasonFamilyCache.Values;
        }

        /// <summary>
        /// Récupère l'entité associée à un id technique
        /// </summary>
        /// <param name="id">id technique de l'entité à récupérer</param>
        /// <returns>qualité d'exécution & valeur</returns>
        /// <remarks>
        /// Utilise le cache mais ne le fait pas s'il n'a pas déjà été rempli
        /// </remarks>
        public BusinessResult<HealthReasonFamily> GetHealthReasonFamily(string id)
        {
            // Looks up by technical key without triggering a load; before the cache is filled the
            // result carries no family even when the id exists.
            return this.HealthReasonFamilyCache.TryGetByTechnicalKey(id);
        }

        /// <summary>
        /// Charge la famille par défaut pour cette élément sur ce centre.
        /// </summary>
        /// <param name="key">Clé de l'élément.</param>
        /// <returns>Famille par défaut</returns>
        public BusinessResult<HealthReasonFamily> LoadHealthReasonFamily(RepositoryConceptEntityKey key)
        {
            BusinessResult<HealthReasonFamily> result = new BusinessResult<HealthReasonFamily>();

            // Goes through the full value list, loading it if needed, because the default family
            // is found by its links and not by its technical key.
            BusinessResult<IEnumerable<HealthReasonFamily>> dataProviderResult = this.HealthReasonFamilyCache.Values;

            result.Merge(dataProviderResult);

            // On failure the value stays null, so callers must check success before reading it.
            if (result.IsSuccess)
            {
                // Returns the first family holding an import-default link with this key; when
                // several qualify the order of the cache decides, and when none does the value is
                // null.
                result.Value = dataProviderResult.Value.FirstOrDefault(item =>
                {
                    return item.RepositoryProjectConceptLinks.Links.FirstOrDefault(repo => repo.Key == key && repo.IsImportDefault) != null;
                });
            }

            return result;
        }
    }
}
