using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.ServiceModel;


namespace Lanlavik.Porc.Core.Genetic.Lists
{
    /// <summary>
    /// Fournisseur de données des croisements du dépot.
    /// </summary>
    public class RepositoryCrossBreedDataProvider : QueryBusinessDataProviderBase<RepositoryCrossBreedDataProvider,
                                                        RepositoryConceptEntityKey, RepositoryCrossBreed, RepositoryCrossBreedParams>
    {
        /// <summary>
        /// Constructeur de classe.
        /// </summary>
        static RepositoryCrossBreedDataProvider()
        {
            // The query cache is set up once per type in the static constructor, before any
            // instance uses Description.
            Description.QueryCacheDescription = new QueryCacheDescription<RepositoryConceptEntityKey, RepositoryCrossBreed, RepositoryCrossBreedParams>(ObjectScope.Application);
            Description.QueryCacheDescription.AreEqualsEvent += QueryCacheDescription_AreEqualsEvent;
        }

        /// <summary>
        /// Méthode appelée lors d'une de vérification d'égalité de la QueryA avec QueryB
        /// </summary>
        /// <param name="publicQuery"></param>
        /// <param name="cachedQuery"></param>
        /// <returns></returns>
        private static bool QueryCacheDescription_AreEqualsEvent(RepositoryCrossBreedParams publicQuery, RepositoryCrossBreedParams cachedQuery)
        {
            // Two queries are treated as the same cached query only when the repository, the farm
            // and every filter list match.
            return GuidHelper.IsEqual(publicQuery.RepositoryId, cachedQuery.RepositoryId) &&
                   Equals(publicQuery.FarmId, cachedQuery.FarmId) &&
                    ListHelper.Compare(publicQuery.ChildRepositoryBreedIds, cachedQuery.ChildRepositoryBreedIds) &&
                   ListHelper.Compare(publicQuery.FatherRepositoryBreedIds, cachedQuery.FatherRepositoryBreedIds) &&
                   ListHelper.Compare(publicQuery.MotherRepositoryBreedIds, cachedQuery.MotherRepositoryBreedIds) &&
                   ListHelper.Compare(publicQuery.ElementsToShow, cachedQuery.ElementsToShow) &&
                   ListHelper.Compare(publicQuery.ElementsToHide, cachedQuery.ElementsToHide);
        }

        /// <summary>
        /// Méthode utilisée pour créer une requête "optimisée" du cache à partir d'une requête publique.
        /// Si la requête retournée est la même que la requête publique, seul l'appel de cette méthode suffit, l'appel de ConvertPublicQueryResult n'est pas fait car on renvoie directement la requête publique.
        /// </summary>
        protected override RepositoryCrossBreedParams ConvertToCachedQuery(RepositoryCrossBreedParams publicQuery)
        {
            if (publicQuery == null)
            {
                throw new ArgumentNullException("publicQuery");
            }
            // Only repository and farm are sent to the server; all list filters are applied
            // client-side in ConvertToPublicResult, so one server load serves every filter
            // combination.
            return new RepositoryCrossBreedParams { RepositoryId = publicQuery.RepositoryId, FarmId = publicQuery.FarmId };
        }

        /// <summary>
        /// Méthode de conversion du résultat retourné par la méthode Service pour fournir le résultat de la requête publique.
        /// </summary>
        protected override IEnumerable<RepositoryCrossBreed> ConvertToPublicResult(RepositoryCrossBreedParams publicQuery, IEnumerable<RepositoryCrossBreed> cachedResult)
        {
            // An empty filter list means no restriction on that criterion; a non-empty one must
            // contain the item's value. ElementsToHide excludes whatever it contains. The lists
            // are read without null checks, so they must be non-null.
            return cachedResult.Where(item => (publicQuery.ElementsToShow.Count == 0 || publicQuery.ElementsToShow.Contains(item.Key))
                    && (publicQuery.ElementsToHide.Count == 0 || !publicQuery.ElementsToHide.Contains(item.Key))
                    && (publicQuery.ChildRepositoryBreedIds.Count == 0 || publicQuery.ChildRepositoryBreedIds.Contains(item.ChildRepositoryBreedId))
                    && (publicQuery.FatherRepositoryBreedIds.Count == 0 || publicQuery.FatherRepositoryBreedIds.Contains(item.FatherRepositoryBreedId))
                    && (publicQuery.MotherRepositoryBreedIds.Count == 0 || publicQuery.MotherRepositoryBreedIds.Contains(item.MotherRepositoryBreedId)));
            
        }

        /// <summary>
        /// Méthode de chargement de QueryEntities à partir du serveur.
        /// </summary>
        /// <param name="query">Ensemble des filtres à utiliser pour charger les entités.</param>
        /// <returns>Résultat du chargement.</returns>
        protected override BusinessResult<IEnumerable<RepositoryCrossBreed>> LoadEntities(RepositoryCrossBreedParams query)
        {
            if (query == null)
            {
                throw new ArgumentNullException("query");
            }

            var result = new BusinessResult<IEnumerable<RepositoryCrossBreed>>();

            var resultLoadServices = ServiceProviderHelper<ICrossBreedService>.Instance.LoadRepositoryCrossBreeds(query.RepositoryId, query.FarmId);

            result.Merge(resultLoadServices);
            // The value is copied even when the call failed, so callers must check IsSuccess.
            result.Value = resultLoadServices.Value;

            return result;
        }


        /// <summary>
        /// Récupération de l'objet identifié par la clé renseignée. 
        /// 1- Si l'objet est présent dans le cache, on le retourne
        /// 2- Sinon on fait une requête vers le serveur pour minimiser le nb d'objets transités
        /// </summary>
        /// <param name="key">Clé de l'objet à récupérer.</param>
        /// <param name="farmId">La ferme courante.</param>
        /// <returns>L'objet du cache.</returns>
        public BusinessResult<RepositoryCrossBreed> LoadEntity(RepositoryConceptEntityKey key, Guid? farmId)
        {
            var result = new BusinessResult<RepositoryCrossBreed>();

            // The cache is tried first; a hit returns without contacting the server.
            result.Value = KeyToEntity(key);

            if (result.Value == null)
            {
                var loadParams = new RepositoryCrossBreedParams { RepositoryId = key.RepositoryId, FarmId =  farmId};

                var resultFullLoad = new BusinessResult();

                // A miss loads the whole repository for the farm into the query cache, and the key
                // is then looked up again; a key still absent yields null with the load messages
                // merged in.
                base.GetEntities(loadParams, out resultFullLoad);
                result.Merge(resultFullLoad);

                result.Value = KeyToEntity(key);
            }

            return result;
        }
    }
}
