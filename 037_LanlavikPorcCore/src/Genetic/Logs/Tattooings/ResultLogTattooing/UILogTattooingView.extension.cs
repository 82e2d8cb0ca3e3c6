/*
 * Hooks the production-unit lookup for the ProductionUnitId property so that each time that lookup
 * initializes, its parameters get OnlySiteNumber set to true.
 */
using Lanlavik.Porc.Core.Company;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings.ResultLogTattooing
{
    public partial class UILogTattooingView : Lanlavik.Windows.Data.EntityViewBase<UILogTattooing>
    {
        static UILogTattooingView()
        {
            // Static field initializers run before this body, so ProductionUnitIdProperty already
            // exists as the key, and the handler is attached only once per type load.
            UILookupModuleBase<LookupProductionUnitModule, ProductionUnit, Lanlavik.Windows.Data.EntityViewBase<ProductionUnit>, System.Guid, ProductionUnitParams, Lanlavik.Windows.Data.EntityViewBase<ProductionUnitParams>>.LookupEvents[ProductionUnitIdProperty].Initialize += ProductionUnitId_Initialize;
        }

        private static void ProductionUnitId_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<ProductionUnitParams> e)
        {
            e.Params.OnlySiteNumber = true;
        }
    }
}
