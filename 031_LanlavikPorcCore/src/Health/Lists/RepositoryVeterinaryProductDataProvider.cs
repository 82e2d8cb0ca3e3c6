namespace Lanlavik.Porc.Core.Health.Lists
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.ServiceModel;


    /// <summary>
    /// Fournisseur de données.
    /// </summary>
    public class RepositoryVeterinaryProductDataProvider : QueryBusinessDataProviderBase<RepositoryVeterinaryProductDataProvider, RepositoryConceptEntityKey, RepositoryVeterinaryProduct, RepositoryVeterinaryProductParams>
    {
        /// <summary>
        /// Initializes static members of the <see cref="RepositoryVeterinaryProductDataProvider"/> class.
        /// </summary>
        static RepositoryVeterinaryProductDataProvider()
        {
            // Cache entries are kept per session, so each user session keeps its own copy of the
            // loaded reference products.
            Description.QueryCacheDescription = new QueryCacheDescription<RepositoryConceptEntityKey, RepositoryVeterinaryProduct, RepositoryVeterinaryProductParams>(ObjectScope.Application);
            // This comparer decides whether a public query reuses a cached one; each parameter the
            // filter reads should also be compared here.
            Description.QueryCacheDescription.AreEqualsEvent += QueryCacheDescription_AreEqualsEvent;
        }

        /// <summary>
        /// Méthode permettant de comparer deux requêtes.
        /// </summary>
        /// <param name="publicQuery">Requête non mise en cache.</param>
        /// <param name="cachedQuery">Requête mise en cache.</param>
        /// <returns>Renvoi vrai si les deux requêtes sont égales.</returns>
        private static bool QueryCacheDescription_AreEqualsEvent(RepositoryVeterinaryProductParams publicQuery, RepositoryVeterinaryProductParams cachedQuery)
        {
            // Null withdrawal periods count as equal to 0, so a query with no period matches one
            // with period 0. TherapeuticClassIds is compared with ==, so two separate list
            // instances never match here.
            return
                publicQuery.RepositoryId.Equals(cachedQuery.RepositoryId) &&
                publicQuery.Availability == cachedQuery.Availability &&
                Equals(publicQuery.Name, cachedQuery.Name) && 
                Equals(publicQuery.ProjectTherapeuticClassId, cachedQuery.ProjectTherapeuticClassId) && 
                publicQuery.WithdrawalPeriod.GetValueOrDefault() == cachedQuery.WithdrawalPeriod.GetValueOrDefault() &&
                publicQuery.ChineWithdrawalPeriod.GetValueOrDefault() == cachedQuery.ChineWithdrawalPeriod.GetValueOrDefault() &&
                publicQuery.TherapeuticClassIds == cachedQuery.TherapeuticClassIds &&
                ListHelper.Compare(publicQuery.ElementsToShow, cachedQuery.ElementsToShow) &&
                ListHelper.Compare(publicQuery.ElementsToHide, cachedQuery.ElementsToHide);
        }

        /// <summary>
        /// Méthode permettant de charger les produits vétérinaires associés au référentiel.
        /// </summary>
        /// <param name="query">Paramètres de la requête.</param>
        /// <returns>Résultat contenant la liste des entités.</returns>
        protected override BusinessResult<IEnumerable<RepositoryVeterinaryProduct>> LoadEntities(RepositoryVeterinaryProductParams query)
        {
            if (query == null)
            {
                throw new ArgumentNullException("query");
            }

            var result = new BusinessResult<IEnumerable<RepositoryVeterinaryProduct>>();

            // Only RepositoryId reaches the service; every other parameter is applied on the
            // client in ConvertToPublicResult.
            var serviceResult = ServiceProviderHelper<IVeterinaryProductService>.Instance.LoadRepositoryVeterinaryProducts(query.RepositoryId);
            result.Merge(serviceResult);
            result.Value = serviceResult.Value;

            return result;
        }

        /// <summary>
        /// Méthode permettant de charger un produit vétérinaire associé au référentiel.
        /// </summary>
        /// <param name="key">Clé du produit vétérinaire.</param>
        /// <returns>Résultat contenant la liste des entités.</returns>
        public BusinessResult<RepositoryVeterinaryProduct> LoadEntity(RepositoryConceptEntityKey key)
        {
            var result = new BusinessResult<RepositoryVeterinaryProduct>();

            result.Value = KeyToEntity(key);
            if (result.Value == null)
            {
                // On a cache miss, the whole repository holding the key is loaded once, and then
                // the key is looked up again.
                var param = new RepositoryVeterinaryProductParams() { RepositoryId = key.RepositoryId };
                BusinessResult businessResult;
                GetEntities(param, out businessResult);
                result.Merge(businessResult);

                // This may still be null if the repository has no product with this key; errors
                // come only through the merged result.
                result.Value = KeyToEntity(key);
            }

            return result;
        }

        /// <summary>
        /// Convertit les paramètres de la requête publique en paramètres de la requête en cache.
        /// </summary>
        /// <param name="publicQuery">Requête non mise en cache.</param>
        /// <returns>Requête mise en cache.</returns>
        protected override RepositoryVeterinaryProductParams ConvertToCachedQuery(RepositoryVeterinaryProductParams publicQuery)
        {
            if (publicQuery == null)
            {
                throw new ArgumentNullException("publicQuery");
            }

            // The cached query keeps only RepositoryId, so all filters of one repository share a
            // single service load.
            var cachedQuery = new RepositoryVeterinaryProductParams { RepositoryId = publicQuery.RepositoryId };

            return cachedQuery;
        }

        /// <summary>
        /// Convertit les résultats de la requête en cache en résultat pour la requête publique.
        /// </summary>
        /// <param name="publicQuery">Requête non mise en cache.</param>
        /// <param name="cachedResult">Résultat de la requête
        /// en cache.</param>
        /// <returns>Résultat de la requête non mise en cache.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Suffisamment lisible")]
        protected override IEnumerable<RepositoryVeterinaryProduct> ConvertToPublicResult(RepositoryVeterinaryProductParams publicQuery, IEnumerable<RepositoryVeterinaryProduct> cachedResult)
        {
            // Every condition must hold: an empty Name, a null period or an empty id list turns
            // that condition off. ElementsToShow is a whitelist only when it is not empty, and
            // ElementsToHide always removes items.
            IEnumerable<RepositoryVeterinaryProduct> products = cachedResult.Where(item =>
                {
                    // Available keeps every product. Unavailable keeps products with no end date
                    // or an end date after today. ObsoleteForOneYear keeps products with an end
                    // date on or before today.
                    if ((String.IsNullOrEmpty(publicQuery.Name) || POStringHelper.Contains(item.Name, publicQuery.Name))
                        && (!publicQuery.WithdrawalPeriod.HasValue || item.WithdrawalPeriod == publicQuery.WithdrawalPeriod)
                        && (!publicQuery.ChineWithdrawalPeriod.HasValue || item.ChineWithdrawalPeriod == publicQuery.ChineWithdrawalPeriod)
                        && (publicQuery.TherapeuticClassIds.Count == 0 || publicQuery.TherapeuticClassIds.Contains(item.TherapeuticClassId))
                        && (publicQuery.Availability == Availability.Available || (publicQuery.Availability == Availability.Unavailable && (!item.EndUseDate.HasValue || item.EndUseDate.IsGreaterThan(DateTime.Today))) || (publicQuery.Availability == Availability.ObsoleteForOneYear && item.EndUseDate.IsLessThanOrEqualTo(DateTime.Today)))
                        && (publicQuery.ElementsToShow.Count == 0 || publicQuery.ElementsToShow.Contains(item.Key)) 
                        && (publicQuery.ElementsToHide.Count == 0 || !publicQuery.ElementsToHide.Contains(item.Key)))
                    {
                        return true;
                    }

                    return false;
                });

            // This second pass runs only when a project therapeutic class is given, and it narrows
            // the first filter further.
            if (!publicQuery.ProjectTherapeuticClassId.IsNullOrEmpty())
            {
                var therapeuticClass = InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass(publicQuery.ProjectTherapeuticClassId);

                // Cas des produits lié à la classe vaccin
                if (therapeuticClass.IsSuccess && therapeuticClass.Value != null && therapeuticClass.Value.IsVaccine)
                {
                    // For a vaccine class, products must carry exactly that project class id.
                    products = products.Where(item => item.ProjectTherapeuticClassId.Equals(publicQuery.ProjectTherapeuticClassId));
                }
                else if (therapeuticClass.IsSuccess && therapeuticClass.Value != null && !therapeuticClass.Value.IsVaccine)
                {
                    // Cas des produits lié aux classes thérapeutiques non vaccin
                    // On filtre sur ceux qui ne sont pas vaccin
                    var newList = new List<RepositoryVeterinaryProduct>();

                    // For a non-vaccine class, each product's own class is looked up, and products
                    // whose class is a vaccine or cannot be resolved are dropped. If the class
                    // lookup fails or returns null, no class filter is applied at all.
                    foreach (var product in products)
                    {
                        var productTherapeuticClass = InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).LoadTherapeuticClass(product.TherapeuticClassId);
                        if (productTherapeuticClass.IsSuccess && productTherapeuticClass.Value != null && !productTherapeuticClass.Value.IsVaccine)
                        {
                            newList.Add(product);
                        }
                    }

                    products = newList;
                }
            }

            return products;
        }

        /// <summary>
        /// Non utilisé
        /// </summary>
        /// <remarks>
        /// Vérifie si les produits vétérinaires et sont liées à des instruction d'utilisation
        /// </remarks>
        /// <param name="repositoryIds">Liste des ids de référenciel</param>
        /// <returns>Booléen</returns>
        public bool HasRepositoryInstructionLink(List<Guid> repositoryIds)
        {
            if (repositoryIds == null)
            {
                throw new ArgumentNullException("repositoryIds");
            }

            bool foundInstructionLink = false;

            // Repositories are loaded only when nothing is cached yet; a repository that is
            // already cached is not reloaded.
            if (EnumerableHelper.IsNullOrEmpty(GetEntities()))
            {
                foreach (Guid repositoryId in repositoryIds)
                {
                    GetEntities(new RepositoryVeterinaryProductParams() { RepositoryId = repositoryId, Utilization = Utilization.All });
                }
            }

            IEnumerable<RepositoryVeterinaryProduct> allVeterinaryProducts = GetEntities();
            if (!EnumerableHelper.IsNullOrEmpty(allVeterinaryProducts))
            {
                // This is true as soon as one cached product has a non-empty InstructionLink.
                foundInstructionLink = allVeterinaryProducts.FirstOrDefault(item => !EnumerableHelper.IsNullOrEmpty(item.InstructionLink)) != null;
            }

            return foundInstructionLink;                
        }
    }
}
