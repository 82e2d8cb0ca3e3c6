/*
 * Caches partnerships and partnership activations so that repeated reads avoid service calls.
 * Partnerships go into a shared application-scoped cache keyed by id: LoadCache asks the
 * partnership service, in one call, for the ids not yet cached, and the public loads then read
 * from that cache. Activations use a separate one-entry cache in instance fields, kept for the
 * last (farmGroupId, farmId) pair that loaded successfully and reloaded when the pair changes.
 */
#region Namespaces

using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;


#endregion

namespace Lanlavik.Porc.Core.Common.Partnerships
{
    public class PartnershipDataProvider : BusinessDataProviderBase
    {
        #region Public methods

        public static readonly BusinessDataProviderDescription<PartnershipDataProvider> Description = new BusinessDataProviderDescription<PartnershipDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Shared by all instances through InstanceFor; entries are only added here and are never
        /// removed or refreshed in this class.
        /// </summary>
        private static CacheDescription<System.Guid, Partnership> _partnershipCacheDescription = new CacheDescription<System.Guid, Partnership>(ObjectScope.Application);

        private Cache<System.Guid, Partnership> PartnershipCache { get { return InstanceFor(_partnershipCacheDescription); } }

        /// <summary>
        /// Last activation list with the pair it was loaded for; the three fields are set together
        /// on success and cleared together before each reload.
        /// </summary>
        private List<PartnershipActivation> _partnershipActivationCache;
        private System.Guid? _partnershipActivationFarmGroupId;
        private System.Guid? _partnershipActivationFarmId;

        #endregion

        #region Private functions

        /// <summary>
        /// Charge le cache des paternership à partir de la liste des ids renseignée
        /// </summary>
        /// <param name="partnershipIds">Id des partenariats</param>
        /// <returns></returns>
        private BusinessResult LoadCache(IEnumerable<System.Guid> partnershipIds)
        {
            var result = new BusinessResult<List<Partnership>>();
            var loadedPartnerships = new HashSet<System.Guid>();

            foreach (var partnershipId in partnershipIds)
            {
                // Only ids missing from the cache are sent, so a fully cached request makes no
                // service call and returns an empty successful result.
                if (!PartnershipCache.ContainsByTechnicalKey(partnershipId))
                {
                    loadedPartnerships.Add(partnershipId);
                }
            }

            if (!loadedPartnerships.IsNullOrEmpty())
            {
                result = ServiceProviderHelper<IPartnershipService>.Instance
                                                                    .LoadPartnerships(loadedPartnerships, PartnershipPart.Default);

                if (result.IsSuccess && !result.Value.IsNullOrEmpty())
                {
                    foreach (var partnership in result.Value)
                    {
                        PartnershipCache.Add(partnership.Id, partnership);
                    }
                }
            }

            return result;
        }

        #endregion

        #region Partnership


        /// <summary>
        /// The partnership comes from the cache after LoadCache; an id the service did not return
        /// gives success with a null Value.
        /// </summary>
        public BusinessResult<Partnership> LoadPartnership(System.Guid partnershipId)

        {
            var result = new BusinessResult<Partnership>();
            result.Merge(LoadCache(new List<System.Guid> { partnershipId }));
            if (result.IsSuccess && PartnershipCache.ContainsByTechnicalKey(partnershipId))
            {
                result.Value = this.PartnershipCache.GetByTechnicalKey(partnershipId);
            }

            return result;
        }

        /// <summary>
        /// Keeps the order of partnershipIds and skips ids not found. The sequence is enumerated
        /// twice, in LoadCache and here, so it must yield the same ids each time.
        /// </summary>
        public BusinessResult<List<Partnership>> LoadPartnerships(IEnumerable<System.Guid> partnershipIds)
        {
            var result = new BusinessResult<List<Partnership>>();
            result.Value = new List<Partnership>();
            result.Merge(this.LoadCache(partnershipIds));
            if (result.IsSuccess)
            {
                foreach (var partnershipId in partnershipIds)
                {
                    if (this.PartnershipCache.ContainsByTechnicalKey(partnershipId))
                    {
                        result.Value.Add(this.PartnershipCache.GetByTechnicalKey(partnershipId));
                    }
                }
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Charge le cache des paternership activation à partir de la liste des ids renseignée
        /// </summary>
        /// <param name="farmGroupId">Id de la structure de regroupement</param>
        /// <param name="farmId">id de la structure</param>
        /// <returns></returns>
        private BusinessResult LoadCache(System.Guid? farmGroupId, System.Guid? farmId)
        {
            var result = new BusinessResult();
            // Reloads when nothing is cached or either id differs from the cached pair; the
            // IsEqual checks treat the two nullable ids as one key.
            if (_partnershipActivationCache == null ||
                !_partnershipActivationFarmGroupId.IsEqual(farmGroupId) ||
                !_partnershipActivationFarmId.IsEqual(farmId))
            {
                // Clearing first means a failed service call leaves no stale list tied to the old
                // pair.
                _partnershipActivationCache = null;
                _partnershipActivationFarmGroupId = null;
                _partnershipActivationFarmId = null;
                var resultServiceCall = ServiceProviderHelper<IPartnershipService>.Instance.LoadPartnershipsActivations(farmGroupId, farmId);
                result.Merge(resultServiceCall);
                if (result.IsSuccess)
                {
                    _partnershipActivationCache = resultServiceCall.Value;
                    _partnershipActivationFarmGroupId = farmGroupId;
                    _partnershipActivationFarmId = farmId;
                }
            }

            return result;
        }

        public BusinessResult<List<PartnershipActivation>> LoadPartnershipActivations(System.Guid? farmGroupId, System.Guid? farmId)
        {
            var result = new BusinessResult<List<PartnershipActivation>>();
            result.Merge(LoadCache(farmGroupId, farmId));
            if (result.IsSuccess)
            {
                // Returns the list object held in the field itself, so every caller for the same
                // pair gets the same instance.
                result.Value = _partnershipActivationCache;
            }

            return result;
        }
    }
}
