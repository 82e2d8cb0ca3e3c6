/*
 * Checks that, once the location provider description is registered as at startup, the provider a
 * screen gets filters this test's postal address service's cities and regions. The test service,
 * registered through PorcServices for each test instance, answers every country with the same
 * three cities and one department, with city ids built from the country code. The constructor
 * registers the provider, clears the city cache so cities loaded by earlier tests are not reused,
 * and then resolves the provider through the internal description. The tests then read cities by
 * postal code, the location kinds per country, and regions, including one created on the client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.Progiciel.PostalAddress;
using Lanlavik.Progiciel.Windows.Controls.PostalAddress;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    /// <summary>The PO location provider as the postal address lookups get it, once registered as at startup.</summary>
    [Collection(PorcServicesCollection.Name)]
    public class LocationDataProviderTests : IDisposable
    {
        /// <summary>The server's cities and departments of one country.</summary>
        public class PostalAddressService : IPostalAddressService
        {
            public BusinessResult<List<City>> LoadCitiesPaginated(string country, string firstCityId, out string nextCityId)
            {
                // The out id is always set to null, and the three cities are the whole answer
                // whatever first id is asked for.
                nextCityId = null;
                // Ids are built from the country, so each country's cities get ids of their own;
                // two of the three postal codes start with 35, which the postal code test relies
                // on.
                return new BusinessResult<List<City>> { Value = new List<City> { new City { Id = country + "1", Name = "Rennes", PostalCode = "35000" }, new City { Id = country + "2", Name = "Brest", PostalCode = "29200" }, new City { Id = country + "3", Name = "Vitré", PostalCode = "35500" } } };
            }

            public BusinessResult<List<RegionLevel2>> LoadRegionsLevel2(string countryCodeISO)
            {
                return new BusinessResult<List<RegionLevel2>> { Value = new List<RegionLevel2> { new RegionLevel2 { Code = "35", Name = "Ille-et-Vilaine", CountryCodeIso = countryCodeISO } } };
            }

            /// <summary>
            /// The tests use only the two loads above; every other member throws, so a call the
            /// tests do not expect fails them.
            /// </summary>
            public BusinessResult<List<Country>> LoadCountries() { throw new NotSupportedException(); }

            public BusinessResult<Country> LoadCountry(string countryCodeIso) { throw new NotSupportedException(); }

            public BusinessResult<RegionLevel2> LoadRegionLevel2(string countryId, string regionLevel2Code) { throw new NotSupportedException(); }

            public BusinessResult<City> LoadCity(string cityId) { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Empty subclass of BusinessDataProviderBase, used only to resolve providers through
        /// InstanceFor as a screen does.
        /// </summary>
        private sealed class Screen : BusinessDataProviderBase
        {
        }

        /// <summary>
        /// Registers the test service for this test instance; Dispose removes it so other tests of
        /// the collection register their own.
        /// </summary>
        private readonly PorcServices _services = new PorcServices(typeof(PostalAddressService));
        private readonly ILocationDataProviderBase _provider;

        public LocationDataProviderTests()
        {
            LocationHelper.RegisterLocationDataProvider(LocationDataProvider.Description);
            Screen screen = new Screen();
            // Clears the cities cached by earlier tests, so the provider reads this service's
            // list.
            screen.InstanceFor(CityDataProvider.Description).ClearCache();
            _provider = screen.InstanceFor(LocationHelper.LocationDataProviderDescriptionInternal);
        }

        public void Dispose()
        {
            _services.Dispose();
        }

        [Fact]
        public void TheLookupsGetThePOProviderFilteringCitiesByPostalCodeAndGivingEachCountrysKind()
        {
            // With FRA and postal code 35, Rennes (35000) and Vitré (35500) are kept and Brest
            // (29200) is not.
            BusinessResult<List<City>> cities = _provider.GetCities(new LocationFilter { CountryCodeISO = "FRA", PostalCode = "35" }, null);

            Assert.IsType<LocationDataProvider>(_provider);
            Assert.Equal(new[] { "Rennes", "Vitré" }, cities.Value.Select(c => c.Name));
            // FRA gets postal code with city, while DEU gets a city without a code.
            Assert.Equal(LocationKinds.PostalCodeCity, _provider.GetLocationKindsForCountry("FRA"));
            Assert.Equal(LocationKinds.CityWithoutCode, _provider.GetLocationKindsForCountry("DEU"));
        }

        [Fact]
        public void ARegionTypedInIsKeptUnderANewCodeBesideTheServersRegions()
        {
            // The typed region has no code; the provider gives it one, which is returned in the
            // result.
            RegionLevel2 typed = _provider.CreateRegionLevel2(new RegionLevel2 { Name = "Pays de Brocéliande" });

            // Both lookups are for the same country: the created region is found by its new code,
            // and the service's department 35 is still there, so creating did not replace the
            // loaded list.
            Assert.Equal("Pays de Brocéliande", _provider.GetRegionLevel2(new LocationFilter { CountryCodeISO = "LDT", RegionLevel2Code = typed.Code }).Value.Name);
            Assert.Equal("Ille-et-Vilaine", _provider.GetRegionLevel2(new LocationFilter { CountryCodeISO = "LDT", RegionLevel2Code = "35" }).Value.Name);
        }
    }
}
