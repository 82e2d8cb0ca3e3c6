using System;
using Lanlavik.Porc.Core.Breeding.NavigationManagers;
using Lanlavik.Porc.Core.Company;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    public class BreedingNavigationManagerTests
    {
        private sealed class CoveringInputNavigation : CoveringNavigationManager
        {
            public void Initialize(ProductionUnitParams productionUnitParams)
            {
                OnLookupProductionUnitInitialize(productionUnitParams);
            }
        }

        // The covering input's navigation offers the active breeding units of the portfolio that have a site number
        // and take coverings; the unit lookup cannot be set up without its parameters.
        [Fact]
        public void CoveringInputLookupKeepsTheActiveBreedingUnitsThatTakeCoverings()
        {
            var navigation = new CoveringInputNavigation();
            var productionUnitParams = new ProductionUnitParams();

            navigation.Initialize(productionUnitParams);

            Assert.Equal(ProductionUnitActivity.FarrowToFeederUnit, productionUnitParams.Activity);
            Assert.True(productionUnitParams.OnlyActive && productionUnitParams.OnlyInPortFolio && productionUnitParams.OnlySiteNumber);
            Assert.True(productionUnitParams.OnlyInputCovering);
            Assert.False(productionUnitParams.OnlyBatchManagement);
            Assert.Throws<ArgumentNullException>(() => navigation.Initialize(null));
        }
    }
}
