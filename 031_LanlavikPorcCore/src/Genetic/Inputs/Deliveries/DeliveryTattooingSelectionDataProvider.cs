/*
 * Keeps an in-memory cache of delivery tattooings keyed by Id and answers selection queries from
 * it. Initialize must run first. It empties the cache, pulls the selectable tattooings from the
 * delivery service page by page, then adds the caller's own tattooings on top. The
 * LoadTattooingSelection overloads and LoadTattooed only read that cache and never call the
 * service, so they find nothing until Initialize has filled it.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
    public class DeliveryTattooingSelectionDataProvider : BusinessDataProviderBase
    {
        #region Public Fields

        public static readonly BusinessDataProviderDescription<DeliveryTattooingSelectionDataProvider>
            Description =
                new BusinessDataProviderDescription<DeliveryTattooingSelectionDataProvider>(
                    Lanlavik.ComponentModel.ObjectScope.Application);
        #endregion

        #region Private Fields
        /// <summary>
        /// The cache is not held in a field; TattooingSelectionCache resolves it from this static
        /// description through InstanceFor on each access.
        /// </summary>
        private static CacheDescription<System.Guid, DeliveryTattooing> _tattooingSelectionCacheDescription =
            new CacheDescription<System.Guid, DeliveryTattooing>(Lanlavik.ComponentModel.ObjectScope.Application);
        #endregion

        #region Private Properties

        private Cache<System.Guid, DeliveryTattooing> TattooingSelectionCache
        {
            get { return InstanceFor(_tattooingSelectionCacheDescription); }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Retourne la liste des tatouages
        /// </summary>
        /// <param name="specificationId">Identifiant de spécification</param>
        /// <param name="productionUnitId">Identifiant d'unité de production</param>
        /// <param name="filter">Filtre</param>
        /// <returns>Liste de tatouage</returns>
        public List<DeliveryTattooing> LoadTattooingSelection(int specificationId,
            System.Guid productionUnitId, TattooingSelectionParams filter)
        {
            // Returns every cached tattooing that DeliveryRule.MatchFilter accepts for the filter;
            // an empty cache yields an empty list.
            return TattooingSelectionCache.Values.Where(tat => DeliveryRule.MatchFilter(tat, filter)).ToList();
        }

        /// <summary>
        /// Retourne la liste des tatouages
        /// </summary>
        /// <param name="specificationId">Identifiant de spécification</param>
        /// <param name="productionUnitId">Identifiant d'unité de production</param>
        /// <param name="deliveryDate">Date de la livraison</param>
        /// <param name="deliveryTattooingIds">Identifiant des tatouages de la livraison</param>
        /// <returns>Liste de tatouage</returns>
        public List<DeliveryTattooing> LoadTattooingSelection(int specificationId,
            System.Guid productionUnitId, System.DateTime deliveryDate, List<System.Guid> deliveryTattooingIds)
        {
            // Builds a filter from the date and the delivery's tattooing ids, then delegates to
            // the filter overload, so both overloads select the same way.
            TattooingSelectionParams filter = new TattooingSelectionParams();
            filter.DeliveryDate = deliveryDate;
            filter.DeliveryTattooingIds.AddRange(deliveryTattooingIds);

            return LoadTattooingSelection(specificationId, productionUnitId, filter);
        }

        private void AddToCache(DeliveryTattooing tattooed)
        {
            if (tattooed == null) throw new System.ArgumentNullException("tattooed");

            // Removing before adding makes a later tattooing with the same Id replace the earlier
            // one, so in Initialize the caller's list wins over a service page.
            if (TattooingSelectionCache.ContainsByTechnicalKey(tattooed.Id))
            {
                TattooingSelectionCache.RemoveByTechnicalKey(tattooed.Id);
            }
            TattooingSelectionCache.Add(tattooed.Id, tattooed);
        }

        public DeliveryTattooing LoadTattooed(System.Guid tattooedId)
        {
            DeliveryTattooing result = null;

            // Cache-only lookup: an Id that Initialize did not load gives null, not a service
            // call.
            if (TattooingSelectionCache.ContainsByTechnicalKey(tattooedId))
            {
                result = TattooingSelectionCache.GetByTechnicalKey(tattooedId);
            }
            return result;
        }

        public BusinessResult Initialize(int specificationId,
            System.Guid productionUnitId, System.DateTime deliveryDate, List<DeliveryTattooing> deliveryTattooings)
        {
            var result = new BusinessResult();

            TattooingSelectionCache.Clear();
            System.Nullable<System.Guid> key = null;
            do
            {
                // The first request passes a null key; each successful page of up to 5000 rows
                // supplies NextKey, which starts the next request.
                var page = ServiceProviderHelper<IDeliveryService>.Instance.LoadDeliveryTattooingSelectables(specificationId,
                    productionUnitId, deliveryDate, key, 5000);
                result.Merge(page);
                // Only a successful page moves the key and fills the cache; the loop ends once the
                // merged result stops being successful or a page returns no NextKey.
                if (page.IsSuccess)
                {
                    key = page.NextKey;
                    foreach (var tattoned in page.Value)
                    {
                        AddToCache(tattoned);
                    }
                }
            } while (result.IsSuccess && key.HasValue);

            // Added after the service pages so these entries override selectables with the same
            // Id; the list must not be null.
            foreach (var dTattooing in deliveryTattooings)
            {
                AddToCache(dTattooing);
            }

            return result;
        }
        #endregion
    }
}
