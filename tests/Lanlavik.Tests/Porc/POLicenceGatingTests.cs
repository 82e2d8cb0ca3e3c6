/*
 * Tests the licence helper on licences built from a list of module codes, in France. One test
 * checks whether a single module is granted. The other checks which delegation functional sets a
 * single module opens.
 */
using Lanlavik.Porc.Common.Administration;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Administration.Delegations;
using Lanlavik.Progiciel.Data.Licence;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class POLicenceGatingTests
    {
        // A licence as the licence reader fills it: only the module codes it grants.
        private static InstalledLicenceBase Licence(params LicenseModule[] modules)
        {
            var licence = new InstalledLicenceBase { Country = "FR" };
            foreach (LicenseModule module in modules)
            {
                // Each granted module is stored under its enum name as the code.
                licence.Modules.Add(new Module { Code = module.ToString() });
            }
            return licence;
        }

        // As the breeding services ask it before a module's work: refused without the module in the licence.
        [Fact]
        public void ModuleRefusedWithoutItInTheLicence()
        {
            // A licence holding only Preference does not grant Reproduction; adding Reproduction
            // grants it.
            Assert.False(LicenseHelper.HasLicenseModule(Licence(LicenseModule.Preference), LicenseModule.Reproduction));
            Assert.True(LicenseHelper.HasLicenseModule(Licence(LicenseModule.Preference, LicenseModule.Reproduction), LicenseModule.Reproduction));
        }

        /// <summary>
        /// Breeding is opened by Catalog but not by Genetic, Economic is opened by
        /// GlobalAccounting, and Growth is not opened by Breeding.
        /// </summary>
        [Theory]
        [InlineData(DelegationFunctionalSet.Breeding, LicenseModule.Catalog, true)]
        [InlineData(DelegationFunctionalSet.Breeding, LicenseModule.Genetic, false)]
        [InlineData(DelegationFunctionalSet.Economic, LicenseModule.GlobalAccounting, true)]
        [InlineData(DelegationFunctionalSet.Growth, LicenseModule.Breeding, false)]
        public void DelegationSetOpenedByTheLicenceModules(DelegationFunctionalSet set, LicenseModule module, bool expected)
        {
            // The licence holds only the one module of the case.
            Assert.Equal(expected, LicenseHelper.HasLicenseDelegationFunctionalSet(Licence(module), set));
        }
    }
}
