using Lanlavik.Porc.Common.Administration;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Progiciel.Data.Licence;
using Xunit;

namespace Lanlavik.Tests.PorcServer
{
    public class LicenseModuleCodeTests
    {
        // The server's later modules (cockpit, technical results, mobility) open only with their own code, as the
        // preference and cockpit services ask it: a licence granting an older module of the same rank opens none.
        [Theory]
        [InlineData(LicenseModule.Cockpit, LicenseModule.ReproductionAssociationGroupe)]
        [InlineData(LicenseModule.Technique, LicenseModule.Breeding)]
        [InlineData(LicenseModule.Mobility, LicenseModule.Catalog)]
        public void AModuleOpensOnlyWithItsOwnCode(LicenseModule asked, LicenseModule granted)
        {
            var licence = new InstalledLicenceBase { Country = "FR" };
            licence.Modules.Add(new Module { Code = granted.ToString() });
            Assert.False(LicenseHelper.HasLicenseModule(licence, asked));

            licence.Modules.Add(new Module { Code = asked.ToString() });
            Assert.True(LicenseHelper.HasLicenseModule(licence, asked));
        }
    }
}
