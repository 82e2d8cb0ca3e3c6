using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Breeding.NavigationManagers
{
    /// <summary>
    /// Manager du NavigationContext qui filtre les ProductionUnit sur : 
    /// - OnlyInputCovering
    /// </summary>
    public class CoveringNavigationManager : NavigationManager
    {
        /// <summary>
        /// Restricts the production unit lookup to input-covering units.
        /// </summary>
        protected override void OnLookupProductionUnitInitialize(ProductionUnitParams productionUnitParams)
        {
            // on ne veut QUE des ProductionUnit de type 'Couvrailles'
            base.OnLookupProductionUnitInitialize(productionUnitParams);
            // Set after the base call so the base initialization cannot clear or overwrite this
            // restriction.
            productionUnitParams.OnlyInputCovering = true;
        }
    }
}
