/*
 * Lists the population values offered by an enum lookup. They are the populations named in the
 * lookup parameters, or Sow, Fattener, Piglets and Boar when none are given. The result is a new
 * list, and unlike the protocol lookup, the defaults are not written back into the parameters.
 */
using System.Collections.Generic;
using Lanlavik.Porc.Core.Health.Lists.InputHealthProtocol;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health.Lists
{
    public class LookupHealthProtocolPopulationModule : EnumLookupModule<LookupHealthProtocolPopulationModule, HealthProtocolPopulation, HealthProtocolPopulationParams>
    {
        protected override IEnumerable<HealthProtocolPopulation> LoadValues()
        {
            List<HealthProtocolPopulation> popList = new List<HealthProtocolPopulation>();
            if (Params.Entity.Populations.IsNotNullOrEmpty())
            {
                popList.AddRange(Params.Entity.Populations);
            }
            else
            {
                popList = new List<HealthProtocolPopulation>() { HealthProtocolPopulation.Sow, HealthProtocolPopulation.Fattener, HealthProtocolPopulation.Piglets, HealthProtocolPopulation.Boar };
            }
            return popList;
        }
    }
}
