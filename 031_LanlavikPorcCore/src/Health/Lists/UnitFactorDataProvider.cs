using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Core.Health;
using Lanlavik.ServiceModel;
using PorcServiceProvider = Lanlavik.ServiceModel.ServiceProviderHelper<Lanlavik.Porc.Core.Health.Lists.IHealthResourceService>;

namespace Lanlavik.Porc.Core.Health.Lists
{
    /// <summary>
    /// Fournisseur de données des diviseurs.
    /// </summary>
    public class UnitFactorDataProvider : BusinessDataProviderBase
    {
        #region Champs et propriétés

        /// <summary>
        /// Description du cache "Diviseurs"
        /// </summary>
        private static AsyncFullCacheDescription<int, UnitFactor> _UnitFactorCacheDescription = new AsyncFullCacheDescription<int, UnitFactor>(ObjectScope.Application, LoadUnitFactors);

        /// <summary>
        /// Description du fournisseur de données "Diviseurs" ordonné.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Ainsi avec les [], lors de la compilation")]
        public static readonly BusinessDataProviderDescription<UnitFactorDataProvider> Description = new BusinessDataProviderDescription<UnitFactorDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Cache des diviseurs
        /// </summary>
        private AsyncFullCache<int, UnitFactor> UnitFactorCache
        {
            // Resolved from the static description, so all instances in the scope share one
            // divisor cache.
            get { return InstanceFor(_UnitFactorCacheDescription); }
        }

        #endregion

        /// <summary>
        /// Permet de préparer le cache des items pour le centre courant.
        /// </summary>
        public void PreloadAsync(int specificationId)
        {
            // Traces the request only; the load runs in the background.
            Trace.WriteLine("Demande de chargement du cache des diviseurs", TraceLevel.Info);
            // The specification identifier is handed to the cache and comes back to the load
            // callback through its event arguments.
            this.UnitFactorCache.PreloadAsync(specificationId);
        }

        /// <summary>
        /// Appel de la méthode adaptée du webService
        /// </summary>
        /// <param name="e">Paramètres</param>
        /// <returns>qualité de l'exécution & valeur</returns>
        private static BusinessResult<List<UnitFactor>> LoadUnitFactors(AsyncFullCacheCallBackEventArgs e)
        {
            int specificationId;
            // Reads back the identifier passed at preload; the divisors loaded depend on it.
            e.GetParameter(out specificationId);

            return PorcServiceProvider.Instance.LoadUnitFactors(specificationId);
        }

        /// <summary>
        /// Récupère tous les diviseurs
        /// </summary>
        /// <returns>qualité d'exécution & valeur</returns>
        /// <remarks>
        /// Utilise un cache si il est déjà renseigné sinon load puis le cache sera chargé
        /// </remarks>
        public BusinessResult<IEnumerable<UnitFactor>> GetUnitFactors()
        {
            // Reading values loads the cache if it is empty, and may then wait on the service.
            return this.UnitFactorCache.Values;
        }

        /// <summary>
        /// Récupère l'entité associée à un id technique
        /// </summary>
        /// <param name="id">id technique de l'entité à récupérer</param>
        /// <returns>qualité d'exécution & valeur</returns>
        /// <remarks>
        /// Utilise le cache mais ne le fait pas s'il n'a pas déjà été rempli
        /// </remarks>
        public BusinessResult<UnitFactor> GetUnitFactor(int id)
        {
            // Does not trigger a load; before the cache is filled the result carries no divisor.
            return this.UnitFactorCache.TryGetByTechnicalKey(id);
        }
    }
}
