/*
 * Checks the city query cache against a stub postal address service that serves each country in
 * two pages, so the number and order of server calls can be asserted. Each test gets the provider
 * through an empty screen and clears its cache, and the constructor resets the stub's static
 * state, because both outlive a single test. The expected call log shows three things. One country
 * load, followed to its last page, answers a whole-country query, a postal-code filter and a key
 * lookup. A cleared cache leads to a fresh load, and so does a failed load.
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
    /// <summary>The query cache of the cities: one load per country, narrowed per filter, found by key, cleared.</summary>
    [Collection(PorcServicesCollection.Name)]
    public class CityDataProviderTests : IDisposable
    {
        /// <summary>The server's cities, one page per call.</summary>
        public class PostalAddressService : IPostalAddressService
        {
            /// <summary>
            /// When set, the next loads return an error violation with no value and no next page;
            /// the constructor resets it.
            /// </summary>
            public static bool Fails;
            /// <summary>
            /// Records each page request as the country, a slash and the first city id. The id part
            /// is empty for the first page because a null string concatenates as empty. The list is
            /// static, so the constructor clears it, and Add is locked because every call shares
            /// the list.
            /// </summary>
            public static readonly List<string> Calls = new List<string>();

            public BusinessResult<List<City>> LoadCitiesPaginated(string country, string firstCityId, out string nextCityId)
            {
                lock (Calls)
                {
                    Calls.Add(country + "/" + firstCityId);
                }
                var result = new BusinessResult<List<City>>();
                nextCityId = null;
                if (Fails)
                {
                    result.Violations.Add(1, BusinessViolationLevel.Error, "Service.Unavailable");
                    return result;
                }
                // Each country has two pages. With no start id, the first page holds city 1 and
                // points on to id 2. The page starting at id 2 holds cities 2 and 3 and leaves
                // nextCityId null, which ends the paging. For FR this gives FR1, FR2 and FR3 in
                // two calls.
                if (firstCityId == null)
                {
                    nextCityId = country + "2";
                    result.Value = new List<City> { new City { Id = country + "1", Name = "Rennes", PostalCode = "35000" } };
                }
                else
                {
                    result.Value = new List<City> { new City { Id = firstCityId, Name = "Vitré", PostalCode = "35500" }, new City { Id = country + "3", Name = "Brest", PostalCode = "29200" } };
                }
                return result;
            }

            public BusinessResult<List<Country>> LoadCountries() { throw new NotSupportedException(); }

            public BusinessResult<Country> LoadCountry(string countryCodeIso) { throw new NotSupportedException(); }

            public BusinessResult<List<RegionLevel2>> LoadRegionsLevel2(string countryCodeISO) { throw new NotSupportedException(); }

            public BusinessResult<RegionLevel2> LoadRegionLevel2(string countryId, string regionLevel2Code) { throw new NotSupportedException(); }

            public BusinessResult<City> LoadCity(string cityId) { throw new NotSupportedException(); }
        }

        /// <summary>
        /// An empty concrete BusinessDataProviderBase, there only so the tests have something to
        /// call InstanceFor on.
        /// </summary>
        private sealed class Screen : BusinessDataProviderBase
        {
        }

        private readonly PorcServices _services = new PorcServices(typeof(PostalAddressService));
        private readonly CityDataProvider _provider;

        public CityDataProviderTests()
        {
            PostalAddressService.Fails = false;
            PostalAddressService.Calls.Clear();
            _provider = new Screen().InstanceFor(CityDataProvider.Description);
            // Cleared before each test so that cities cached by an earlier test can't answer
            // without a server call and skew the call log.
            _provider.ClearCache();
        }

        public void Dispose()
        {
            _services.Dispose();
        }

        [Fact]
        public void ACountryIsLoadedOnceAndServesEveryFilterAndKey()
        {
            BusinessResult<IEnumerable<City>> all = _provider.GetEntities(new LocationFilter { CountryCodeISO = "FR" });
            // The filter on 35 keeps Rennes (35000) and Vitré (35500) but not Brest (29200). The
            // test expects this from the country already loaded, not from another call.
            BusinessResult<IEnumerable<City>> ille = _provider.GetEntities(new LocationFilter { CountryCodeISO = "FR", PostalCode = "35" });
            BusinessResult<City> vitre = _provider.LoadEntity("FR2");

            Assert.True(all.IsSuccess);
            Assert.Equal(new[] { "FR1", "FR2", "FR3" }, all.Value.Select(c => c.Id));
            Assert.Equal(new[] { "Rennes", "Vitré" }, ille.Value.Select(c => c.Name));
            Assert.Equal("Vitré", vitre.Value.Name);
            // Exactly the two page calls of one FR load: the filter and the key lookup added none.
            Assert.Equal(new[] { "FR/", "FR/FR2" }, PostalAddressService.Calls);
        }

        [Fact]
        public void AKeyNotCachedLoadsItsCountryAndAClearedCacheLoadsAgain()
        {
            // KeyToEntity is expected to look only in the cache, so on an empty cache it gives
            // null and makes no call. LoadEntity then loads the whole BE country, two calls, to
            // find BE3.
            Assert.Null(_provider.KeyToEntity("BE3"));
            Assert.Equal("Brest", _provider.LoadEntity("BE3").Value.Name);

            _provider.ClearCache();

            Assert.Null(_provider.KeyToEntity("BE3"));
            _provider.GetEntities(new LocationFilter { CountryCodeISO = "BE" });
            // Four calls in all: two for the load behind LoadEntity and two for the reload after
            // ClearCache, which shows the clear dropped the country.
            Assert.Equal(4, PostalAddressService.Calls.Count);
        }

        [Fact]
        public void AFailedLoadIsReportedNotCachedAndTriedAgain()
        {
            PostalAddressService.Fails = true;
            BusinessResult failed;
            // With the stub failing, the out overload reports the errors in failed and returns no
            // cities. Nothing is cached, so the next identical query goes back to the server and
            // gets all three cities.
            IEnumerable<City> none = _provider.GetEntities(new LocationFilter { CountryCodeISO = "FR" }, out failed);

            PostalAddressService.Fails = false;
            BusinessResult<IEnumerable<City>> again = _provider.GetEntities(new LocationFilter { CountryCodeISO = "FR" });

            Assert.False(failed.IsSuccess);
            Assert.Null(none);
            Assert.True(again.IsSuccess);
            Assert.Equal(3, again.Value.Count());
        }
    }
}
