using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Breeding.NavigationManagers
{
    /// <summary>
    /// Manager du NavigationContext qui filtre les ProductionUnit sur : 
    /// - OnlyBatchManagement
    /// </summary>
    public class BatchNavigationManager : NavigationManager
    {
        /// <summary>
        /// Restricts the production unit lookup to units configured for batch management.
        /// </summary>
        protected override void OnLookupProductionUnitInitialize(ProductionUnitParams productionUnitParams)
        {
            // on ne veut QUE des ProductionUnit paramétrées en gestion des lots
            base.OnLookupProductionUnitInitialize(productionUnitParams);
            // Set after the base call so the base initialization cannot clear or overwrite this
            // restriction.
            productionUnitParams.OnlyBatchManagement = true;
        }
    }
}
