/*
 * Builds one boar lookup from the farm provider's entry and the BoarAILookupDataProvider entry for
 * the same boar. LoadBoar queries the farm provider first and queries the second provider only if
 * that succeeds. The farm data is used as the base, and BoarAIRule converts it or combines it with
 * the second lookup. UpdateIsUseStatistics passes the same flag to both providers.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    public class BoarLookupDataProvider : BusinessDataProviderBase
    {
        public static readonly BusinessDataProviderDescription<BoarLookupDataProvider> Description = new BusinessDataProviderDescription<BoarLookupDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Load a boar by his identifier
        /// </summary>
        /// <param name="productionUnitId">Identifier of the production unit</param>
        /// <param name="boarId">Technical key of the boar</param>
        /// <returns>BusinessResult with common information of the boar</returns>        
        public BusinessResult<BoarLookup> LoadBoar(Guid productionUnitId, Guid boarId)
        {
            var returnResult = new BusinessResult<BoarLookup>();
            var boarFarmLookupResult = this.InstanceFor<BoarFarmLookupDataProvider>(BoarFarmLookupDataProvider.Description).LoadBoar(productionUnitId, boarId);
            returnResult.Merge(boarFarmLookupResult);
            // A failed farm load stops here, so the second provider is never asked.
            if (returnResult.IsSuccess)
            {
                var boarAILookupResult = this.InstanceFor<BoarAILookupDataProvider>(BoarAILookupDataProvider.Description).LoadBoar(boarId);
                returnResult.Merge(boarAILookupResult);
                if (returnResult.IsSuccess)
                {
                    // The farm value is null when the boar is not in its cache; if neither
                    // provider returns a value, the result succeeds with a null Value.
                    if (boarFarmLookupResult.Value != null)
                    {
                        returnResult.Value = BoarAIRule.ConvertBoarFarmLookupToBoarLookup(boarFarmLookupResult.Value);
                    }
                    if (boarAILookupResult.Value != null)
                    {
                        // Without farm data, the lookup is built from the second provider alone.
                        if (returnResult.Value == null)
                        {
                            returnResult.Value = BoarAIRule.ConvertBoarAILookupToBoarLookup(boarAILookupResult.Value);
                        }
                        else
                        {
                            BoarAIRule.CompleteBoarLookup(returnResult.Value, boarAILookupResult.Value);
                        }
                    }
                }
            }

            return returnResult;
        }

        public void UpdateIsUseStatistics(List<Guid> boarIds, bool isUse)
        {
            // The farm provider throws ArgumentNullException for a null list before the second
            // provider is called.
            this.InstanceFor<BoarFarmLookupDataProvider>(BoarFarmLookupDataProvider.Description).UpdateIsUseStatistics(boarIds, isUse);
            this.InstanceFor<BoarAILookupDataProvider>(BoarAILookupDataProvider.Description).UpdateIsUseStatistics(boarIds, isUse);
        }
    }
}
