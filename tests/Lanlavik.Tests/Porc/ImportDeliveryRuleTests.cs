using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.ImportDeliveries;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Progiciel.Data.PostalAddress;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class ImportDeliveryRuleTests
    {
        // Every missing mandatory value is an error; the breeder's error kind is the last one found (number, origin site, sex).
        [Fact]
        public void MissingMandatoryValuesBlockTheBreeder()
        {
            var breeder = new ImportDeliveryBreeder { Sex = Sex.Female, DeliveryNo = "D1" };

            var result = ImportDeliveryRule.CheckImportDelivery(breeder, new PreferenceInputFarm(), new List<Country>(), new DateTime(2024, 5, 2));

            Assert.Equal(2, result.Violations.Count);
            Assert.Equal(ImportDeliveryErrorKind.Others, breeder.ErrorKind);
        }

        // An invalid optional value is cleared and the breeder goes on.
        [Fact]
        public void InvalidOptionalValuesAreCleared()
        {
            var breeder = new ImportDeliveryBreeder { AdditionalNo = "FR123", OriginSiteNumber = "123456", Sex = Sex.Male, Weight = -2m, DeliveryNo = new string('9', 21) };

            var result = ImportDeliveryRule.CheckImportDelivery(breeder, new PreferenceInputFarm(), new List<Country>(), new DateTime(2024, 5, 2));

            Assert.True(result.IsSuccess);
            Assert.Null(breeder.Weight);
            Assert.Null(breeder.DeliveryNo);
            Assert.Equal(ImportDeliveryErrorKind.Valid, breeder.ErrorKind);
        }
    }
}
