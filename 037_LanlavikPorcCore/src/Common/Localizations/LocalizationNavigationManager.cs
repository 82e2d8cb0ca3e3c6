/*
 * Navigation manager for localizations: after the base prepares the production-unit lookup
 * parameters, it always sets OnlyInputLocalization to true on them.
 */
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    /// <summary>
    /// Représente la classe de navigation des localisations
    /// </summary>
    public class LocalizationNavigationManager : NavigationManager
    {
        /// <inheritDoc/>
        protected override void OnLookupProductionUnitInitialize(ProductionUnitParams productionUnitParams)
        {
            base.OnLookupProductionUnitInitialize(productionUnitParams);
            productionUnitParams.OnlyInputLocalization = true;
        }
    }
}
