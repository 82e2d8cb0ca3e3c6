using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
    /// <summary>
    /// Data provider des truies sur lesquelles effectuer une (ou plusieurs) sorties.
    /// </summary>
    public class OutputBreederDataProvider : BusinessDataProviderBase
    {
        #region Champs

        /// <summary>
        /// This is the production unit the cache belongs to. Adding or loading for another unit
        /// empties the cache first.
        /// </summary>
        private Guid _productionUnit = Guid.Empty;

        /// <summary>
        /// Description du data provider.
        /// </summary>
        public static readonly BusinessDataProviderDescription<OutputBreederDataProvider> Description = new BusinessDataProviderDescription<OutputBreederDataProvider>(ObjectScope.Application);

        private static CacheDescription<Guid, OutputBreeder> _breederCacheDescription = new CacheDescription<Guid, OutputBreeder>(ObjectScope.Application);

        #endregion

        #region Propriétés

        /// <summary>
        /// Cache de reproducteurs sur lesquels effectuer une (ou plusieurs) sorties.
        /// </summary>
        private Cache<Guid, OutputBreeder> BreederCache
        {
            get
            {
                return InstanceFor(_breederCacheDescription);
            }
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Charge la liste des reproducteurs lors d'une sélection.
        /// </summary>
        /// <param name="text">Text saisi par l'utilisateur</param>
        /// <param name="nb">nb de reproducteurs à retourner</param>
        /// <param name="productionUnitId">Unité de production</param>
        /// <returns>Liste des reproducteurs</returns>
        public BusinessResult<List<OutputBreeder>> LoadBreeders(Guid productionUnitId, string text, int nb)
        {
            // Search results from different production units are never mixed. Within one unit,
            // results from earlier searches are kept and new ones are added.
            if (!GuidHelper.IsEqual(productionUnitId, _productionUnit))
            {
                BreederCache.Clear();
            }

            // On récupère les animaux depuis le serveur
            var result = ServiceProviderHelper<IBreedingOutputService>.Instance.LoadBreeders(productionUnitId, text, nb);

            if (result.IsSuccess)
            {
                // On met à jour le cache
                foreach (var breeder in result.Value)
                {
                    // AddToCache throws ArgumentNullException if the service returns a null
                    // breeder in the list.
                    AddToCache(productionUnitId, breeder);
                }
                _productionUnit = productionUnitId;
            }
            return result;
        }

        /// <summary>
        /// Chargement le reproducteur désiré.
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="breederId">Id du reproducteur</param>
        /// <returns>Reproducteur lourd</returns>
        public OutputBreeder LoadBreeder(Guid productionUnitId, Guid breederId)
        {
            OutputBreeder breeder = null;

            // The service is called only on a cache miss. The result of that call is ignored, so a
            // failure or an unknown id returns null.
            if (BreederCache.ContainsByTechnicalKey(breederId))
            {
                breeder = BreederCache.GetByTechnicalKey(breederId);
            }
            else
            {
                var ids = new List<Guid> { breederId };
                LoadBreeders(productionUnitId, ids);

                if (BreederCache.ContainsByTechnicalKey(breederId))
                {
                    breeder = BreederCache.GetByTechnicalKey(breederId);
                }
            }
            return breeder;
        }

        /// <summary>
        /// Charge le reproducteur depuis le cache.
        /// </summary>
        /// <param name="breederId">Reproducteur id</param>
        /// <returns>Reproducteur lourd</returns>
        public OutputBreeder LoadBreeder(Guid breederId)
        {
            // This overload never calls the service. It returns null when the id is not cached,
            // whatever the unit.
            OutputBreeder breeder = null;

            if (BreederCache.ContainsByTechnicalKey(breederId))
            {
                breeder = BreederCache.GetByTechnicalKey(breederId);
            }

            return breeder;
        }

        /// <summary>
        /// Ajout du reproducteur dans le cache.
        /// </summary>
        /// <param name="productionUnitId">PU Id</param>
        /// <param name="breeder">Breeder.</param>
        public void AddToCache(Guid productionUnitId, OutputBreeder breeder)
        {
            // Here a null breeder throws, while WeaningSowDataProvider.AddToCache silently ignores
            // a null sow.
            if (breeder == null)
            {
                throw new ArgumentNullException("breeder");
            }

            // Vider le cache si l'unité de production n'est pas celle déjà chargée
            if (!GuidHelper.IsEqual(productionUnitId, _productionUnit))
            {
                BreederCache.Clear();
            }

            // An existing entry is removed before adding, so a newer copy of the same breeder
            // replaces the cached one.
            if (BreederCache.ContainsByTechnicalKey(breeder.Id))
            {
                BreederCache.RemoveByTechnicalKey(breeder.Id);
            }
            BreederCache.Add(breeder.Id, breeder);
            // The unit is recorded on every add, so after this call the cache always belongs to
            // productionUnitId.
            _productionUnit = productionUnitId;
        }

        /// <summary>
        /// Charge les reproducteurs à partir de leurs ids.
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="ids">Ids des reproducteurs</param>
        /// <returns>Liste des truies</returns>
        public BusinessResult<List<OutputBreeder>> LoadBreeders(Guid productionUnitId, List<Guid> ids)
        {
            // No null check is made on ids or result.Value. A successful result is assumed to hold
            // a list.
            var result = ServiceProviderHelper<IBreedingOutputService>.Instance.LoadBreeders(productionUnitId, ids);
            if (result.IsSuccess)
            {
                // On met à jour le cache
                foreach (var breeder in result.Value)
                {
                    AddToCache(productionUnitId, breeder);
                }
                _productionUnit = productionUnitId;
            }
            return result;
        }

        /// <summary>
        /// Vide le cache
        /// </summary>
        public void Clear()
        {
            BreederCache.Clear();
        }
        #endregion
    }
}
