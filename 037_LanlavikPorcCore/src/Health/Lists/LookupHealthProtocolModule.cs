/*
 * Lookup over health protocols of the current production unit, filtered by the lookup parameters.
 * KeyToEntity fetches one protocol by id, and LoadEntities loads the unit's list and keeps only
 * the protocols that ProtocolInFilter accepts. Both read ProductionUnitId.Value, so a navigation
 * context without a production unit makes the nullable throw InvalidOperationException. Text shown
 * for a row is the protocol name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health.Lists.InputHealthProtocol;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Health.Lists
{
    public class LookupHealthProtocolModule : UICustomLookupModule<LookupHealthProtocolModule, HealthProtocol, HealthProtocolView, Guid, HealthProtocolParams>
    {
        protected override string ViewToText(HealthProtocolView view)
        {
            // A null view throws before the name is read.
            Lanlavik.Requires.NotNull(view, "view");
            return view.Entity.Name;
        }

        protected override HealthProtocol KeyToEntity(Guid key)
        {
            HealthProtocol entity = new HealthProtocol();

            // The protocol is looked up in the scope of the current production unit, not by id
            // alone.
            BusinessResult<HealthProtocol> result =InstanceFor<HealthProtocolDataProvider>(HealthProtocolDataProvider.Description).GetHealthProtocol(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, key);

            CheckBusinessResult(result);
            // On a failed result or a null value, a new empty HealthProtocol is returned rather
            // than null.
            if (result.IsSuccess && result.Value != null)
            {
                entity = result.Value;
            }
            return entity;
        }

        protected override IEnumerable<HealthProtocol> LoadEntities()
        {
            // Params.UpdatingEntity is passed to the provider along with the unit id.
            BusinessResult<List<HealthProtocol>> result = InstanceFor<HealthProtocolDataProvider>(HealthProtocolDataProvider.Description).LoadHealthProtocols(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, Params.UpdatingEntity);

            CheckBusinessResult(result);

            // Collects the protocols that pass the filter; it starts empty, so an empty load or a
            // filter that rejects everything yields an empty list.
            BusinessResult<List<HealthProtocol>> resultList = new BusinessResult<List<HealthProtocol>>();
            resultList.Value = new List<HealthProtocol>();
            CheckBusinessResult(resultList);

            List<HealthProtocolPopulation> popList = new List<HealthProtocolPopulation>();
            // When the caller gave no populations, the four defaults are written into
            // Params.Entity.Populations itself, because ProtocolInFilter reads the populations
            // from the params and would otherwise reject every protocol.
            if (Params.Entity.Populations.IsNotNullOrEmpty())
            {
                popList.AddRange(Params.Entity.Populations);
            }
            else
            {
                popList = new List<HealthProtocolPopulation>() { HealthProtocolPopulation.Sow, HealthProtocolPopulation.Fattener, HealthProtocolPopulation.Piglets, HealthProtocolPopulation.Boar };
                Params.Entity.Populations.AddRange(popList);
            }
            
            foreach (HealthProtocol currentProtocol in result.Value)
            {
                if (ProtocolInFilter(currentProtocol, Params.Entity))
                {
                    resultList.Value.Add(currentProtocol);
                }
            }

            return resultList.Value;
        }

        /// <summary>
        /// All three tests must pass. Example: IsOnlyVisible true and Visible false gives false at
        /// once. With IsVaccine true, IsNotVaccine false, a vaccine protocol for Sow and
        /// populations {Sow, Boar}, the result is true. If IsVaccine and IsNotVaccine are both
        /// false, no protocol passes.
        /// </summary>
        private bool ProtocolInFilter(HealthProtocol protocol, HealthProtocolParams filter)
        {
            if (!filter.IsOnlyVisible || protocol.Visible)
            {
                if ((filter.IsVaccine && protocol.IsVaccine) || (filter.IsNotVaccine && !protocol.IsVaccine))
                {
                    // An empty population list rejects the protocol even when it passed the
                    // visibility and vaccine tests.
                    return filter.Populations.IsNotNullOrEmpty() && filter.Populations.Contains(protocol.Population);
                }
            }

            return false;
        }
    }
}
