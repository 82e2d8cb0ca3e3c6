namespace Lanlavik.Porc.Core.Health.Lists
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.Internal;
    using Lanlavik.Diagnostics;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Fournisseur de gestion des produits vétérinaires.
    /// </summary>
    public class VeterinaryProductDataProvider : BusinessDataProviderBase
    {
        /// <summary>
        /// Description du fournisseur de données.
        /// </summary>
        public static readonly BusinessDataProviderDescription<VeterinaryProductDataProvider> Description = new BusinessDataProviderDescription<VeterinaryProductDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Méthodes de mise en cache des produits.
        /// </summary>
        private static AsyncFullCacheDescription<Guid, VeterinaryProduct> _veterinaryProductCacheDescription = new AsyncFullCacheDescription<Guid, VeterinaryProduct>(ObjectScope.Application, LoadVeterinaryProducts);

        /// <summary>
        /// Obtient la mise en cache.
        /// </summary>
        private AsyncFullCache<Guid, VeterinaryProduct> VeterinaryProductCache
        {
            get
            {
                // The products are cached per session and keyed by product Guid.
                return InstanceFor<AsyncFullCache<Guid, VeterinaryProduct>>(_veterinaryProductCacheDescription);
            }
        }

        /// <summary>
        /// Méthode permettant de charger les produits vétérinaires.
        /// </summary>
        /// <param name="e">Arguments d'appel de la méthode.</param>
        /// <returns>Résultat de l'appel de la méthode.</returns>
        private static BusinessResult<List<VeterinaryProduct>> LoadVeterinaryProducts(AsyncFullCacheCallBackEventArgs e)
        {
            Guid farmId;
            // The farm id given to PreloadAsync comes back here as the load parameter, so the
            // cache holds only that farm's products.
            e.GetParameter(out farmId);

            return ServiceProviderHelper<IVeterinaryProductService>.Instance.LoadVeterinaryProducts(farmId);
        }

        /// <summary>
        /// Méthode permettant de précharger le cache des produits vétérinaires.
        /// </summary>
        /// <param name="farmId">Id de la ferme.</param>
        public void PreloadAsync(Guid farmId)
        {
            Trace.WriteLine(
                String.Format(CultureInfo.CurrentCulture, "Demande de chargement du cache des produits vétérinaires - {0}", farmId),
                TraceLevel.Info);

            VeterinaryProductCache.PreloadAsync(farmId);
        }

        /// <summary>
        /// Charge les produits vétérinaires.
        /// </summary>
        /// <returns>Résultat de l'appel de la méthode.</returns>
        public BusinessResult<IEnumerable<VeterinaryProduct>> LoadVeterinaryProducts()
        {
            var result = VeterinaryProductCache.Values;
            return result;
        }

        /// <summary>
        /// Méthode permettant de charger un produit vétérinaire associé à son identifiant.
        /// </summary>
        /// <param name="id">Id du produit vétérinaire.</param>
        /// <returns>Résultat de l'appel de la méthode.</returns>
        public BusinessResult<VeterinaryProduct> LoadVeterinaryProduct(Guid id)
        {
            var result = VeterinaryProductCache.TryGetByTechnicalKey(id);
            return result;
        }

        /// <summary>
        /// Méthode permettant de supprimer des produits vétérinaires du cache.
        /// </summary>
        public void Clear()
        {
            Trace.WriteLine("Reset du cache des produits vétérinaires", TraceLevel.Info);
            // After Clear, the next read depends on the cache loading itself again, because no
            // farm id is given here.
            VeterinaryProductCache.Clear();
        }

        /// <summary>
        /// Méthode permettant d'ajouter un produit vétérinaire au cache.
        /// </summary>
        /// <param name="veterinaryProduct">Produit vétérinaire.</param>
        public void AddToCache(VeterinaryProduct veterinaryProduct)
        {
            if (veterinaryProduct == null)
            {
                throw new ArgumentNullException("veterinaryProduct");
            }

            // Cache.Add runs with the product's own Id, so that key and Id stay the same.
            VeterinaryProductCache.Add(veterinaryProduct.Id, veterinaryProduct);
        }

        /// <summary>
        /// Méthode permettant d'ajouter un produit vétérinaire au référentiel de la ferme.
        /// </summary>
        /// <param name="farmId">Id de la ferme.</param>
        /// <param name="specificationId">Id de la session.</param>
        /// <param name="veterinaryProductId">Id de produit vétérinaire.</param>
        /// <param name="repositoryVeterinaryProductKey">Clé du produit vétérinaire.</param>
        /// <param name="isLinkLocked">Produit vétérinaire lié.</param>
        /// <returns>Résultat de l'appel de la méthode.</returns>
        public BusinessResult<Guid> AddVeterinaryProductFromRepository(Guid farmId, int specificationId, Guid veterinaryProductId, RepositoryConceptEntityKey repositoryVeterinaryProductKey, bool isLinkLocked)
        {
            var result = new BusinessResult<Guid>();
            var serviceResult = ServiceProviderHelper<IVeterinaryProductService>.Instance.AddVeterinaryProductFromRepository(farmId, specificationId, veterinaryProductId, repositoryVeterinaryProductKey, isLinkLocked);
            result.Merge(serviceResult);

            // The cache is updated only on success and a non-null value, so failed adds leave it
            // unchanged; Value stays Guid.Empty in that case.
            if (result.IsSuccess && serviceResult.Value != null)
            {
                result.Value = serviceResult.Value.Id;
                // The created product is put in the cache right away, so later lookups by Id find
                // it without reloading the farm.
                VeterinaryProductCache.Add(serviceResult.Value.Id, serviceResult.Value);
            }

            return result;
        }
    }
}
