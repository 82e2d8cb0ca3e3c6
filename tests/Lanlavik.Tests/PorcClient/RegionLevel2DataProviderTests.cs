/*
 * Checks how the region level 2 provider caches a country's departments and filters them. The test
 * service records each country it is asked for and, unless Fails is set, returns three
 * departments, two under region 53 and one under 52; with Fails set it returns an error violation
 * and no value. The constructor resets both statics, which every test of the class shares. Each
 * test uses a country of its own, so the cache cannot answer from an earlier test. The tests
 * expect filtering and single lookups to come from one service call, and a failed call to be tried
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.Data.PostalAddress;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    [Collection(PorcServicesCollection.Name)]
    public class RegionLevel2DataProviderTests : IDisposable
    {
        /// <summary>The server's postal address reference: every country asked for has three departments.</summary>
        public class PostalAddressService : IPostalAddressService
        {
            /// <summary>
            /// Static, so a test can switch failure on or off between calls to the same registered
            /// service type.
            /// </summary>
            public static bool Fails;
            /// <summary>
            /// Countries in the order they were asked for; the tests count service calls with it.
            /// </summary>
            public static readonly List<string> Calls = new List<string>();

            public BusinessResult<List<RegionLevel2>> LoadRegionsLevel2(string countryCodeISO)
            {
                Calls.Add(countryCodeISO);
                var result = new BusinessResult<List<RegionLevel2>>();
                if (Fails)
                {
                    // An error violation and no Value: the tests expect this result to be a
                    // failure.
                    result.Violations.Add(1, BusinessViolationLevel.Error, "Service.Unavailable");
                    return result;
                }
                result.Value = new List<RegionLevel2>
                {
                    new RegionLevel2 { Code = "22", Name = "Côtes-d'Armor", RegionLevel1Code = "53" },
                    new RegionLevel2 { Code = "29", Name = "Finistère", RegionLevel1Code = "53" },
                    new RegionLevel2 { Code = "85", Name = "Vendée", RegionLevel1Code = "52" },
                };
                return result;
            }

            public BusinessResult<List<Country>> LoadCountries() { throw new NotSupportedException(); }

            public BusinessResult<Country> LoadCountry(string countryCodeIso) { throw new NotSupportedException(); }

            public BusinessResult<RegionLevel2> LoadRegionLevel2(string countryId, string regionLevel2Code) { throw new NotSupportedException(); }

            public BusinessResult<List<City>> LoadCitiesPaginated(string country, string firstCityId, out string nextCityId) { throw new NotSupportedException(); }

            public BusinessResult<City> LoadCity(string cityId) { throw new NotSupportedException(); }
        }

        private readonly PorcServices _services = new PorcServices(typeof(PostalAddressService));

        // The regions are cached for the whole application: each test asks for a country of its own.
        private readonly string _country = Guid.NewGuid().ToString("N");

        public RegionLevel2DataProviderTests()
        {
            // xUnit creates a new instance for each test, but the statics keep their values, so
            // they are reset here.
            PostalAddressService.Fails = false;
            PostalAddressService.Calls.Clear();
        }

        public void Dispose()
        {
            _services.Dispose();
        }

        /// <summary>
        /// Region 1 code and department code narrow the list: 53 keeps 22 and 29, 53 with 29 keeps
        /// 29, and 52 with 29 keeps nothing because 29 is under 53, giving an empty string.
        /// </summary>
        [Theory]
        [InlineData(null, null, "22,29,85")]
        [InlineData("53", null, "22,29")]
        [InlineData("53", "29", "29")]
        [InlineData("52", "29", "")]
        public void ACountryIsLoadedOnceThenFilteredFromTheCache(string regionLevel1Code, string regionLevel2Code, string expected)
        {
            var provider = new RegionLevel2DataProvider();

            // The first load, filtered only by country, fills the cache; the second applies the
            // theory's filter.
            provider.LoadRegionsLevel2(new LocationFilter { CountryCodeISO = _country });
            BusinessResult<IEnumerable<RegionLevel2>> result = provider.LoadRegionsLevel2(new LocationFilter { CountryCodeISO = _country, RegionLevel1Code = regionLevel1Code, RegionLevel2Code = regionLevel2Code });

            // Codes are sorted and joined, so the order of the cached list does not matter.
            Assert.Equal(expected, string.Join(",", result.Value.Select(r => r.Code).OrderBy(c => c)));
            Assert.Equal("Finistère", provider.LoadRegionLevel2(_country, "29").Value.Name);
            // An unknown code gives a null Value.
            Assert.Null(provider.LoadRegionLevel2(_country, "99").Value);
            // One service call for four lookups, so every lookup after the first was served from
            // the cache.
            Assert.Equal(new[] { _country }, PostalAddressService.Calls);
        }

        [Fact]
        public void AFailedLoadIsNotCachedAndIsTriedAgain()
        {
            var provider = new RegionLevel2DataProvider();
            PostalAddressService.Fails = true;

            // The service fails here, and the result carries the failure and no region.
            BusinessResult<RegionLevel2> failed = provider.LoadRegionLevel2(_country, "29");
            PostalAddressService.Fails = false;
            // With the service back, the same lookup calls it again, so the failed load was not
            // kept.
            BusinessResult<RegionLevel2> retried = provider.LoadRegionLevel2(_country, "29");

            Assert.False(failed.IsSuccess);
            Assert.Null(failed.Value);
            Assert.Equal("Finistère", retried.Value.Name);
            // Two calls for the same country: the failed one and the retry.
            Assert.Equal(new[] { _country, _country }, PostalAddressService.Calls);
        }
    }
}
