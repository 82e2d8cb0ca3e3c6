using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Common.Initialization;
using Lanlavik.Porc.Core.Company;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class InitializationRuleTests
    {
        // The wizard's production unit step (InputLicenseInitializationModule) refuses a unit whose site number does not
        // suit the licence's country, as it refuses one without a name; a well-formed French number passes.
        [Theory]
        [InlineData("FR35A12", true)]
        [InlineData("FR99A12", false)]
        [InlineData("FR35", false)]
        public void ProductionUnitSiteNumberIsChecked(string siteNumber, bool valid)
        {
            var unit = new ProductionUnit
            {
                Name = "Unit",
                SiteId = Guid.NewGuid(),
                SiteNumber = siteNumber,
                ProductionUnitType = ProductionUnitType.Property,
                Activities = new List<ProductionUnitActivity> { ProductionUnitActivity.FarrowToFeederUnit },
            };

            Assert.Equal(valid, InitializationRule.CheckProductionUnit(unit, "FR").IsSuccess);
        }
    }
}
