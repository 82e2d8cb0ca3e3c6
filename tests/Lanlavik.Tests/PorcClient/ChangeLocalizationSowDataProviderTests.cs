/*
 * Tests the sow provider of the change of localisation, whose cache holds the sows of one unit at
 * a time. The fake service filters its static sows by ordinal prefix or by ids, and answers sows
 * only for its Unit. It logs each call and can be switched to fail. Each test resets the fake and
 * clears the provider before use, because the context is not reset here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.ChangeLocalizations;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    [Collection(PorcServicesCollection.Name)]
    public class ChangeLocalizationSowDataProviderTests : IDisposable
    {
        /// <summary>The server side of the change of localisation, holding the sows of one unit.</summary>
        public class ChangeLocalizationService : IChangeLocalizationService
        {
            public static Guid Unit;
            public static List<ChangeLocalizationSow> Sows = new List<ChangeLocalizationSow>();
            public static bool Fails;
            public static readonly List<string> Calls = new List<string>();

            public BusinessResult UpdateSowsLocalization(Guid productionUnitId, List<ChangeLocalization> localizationSows)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// The call is logged as "search " plus the text, so the tests can tell searches from
            /// loads by id.
            /// </summary>
            public BusinessResult<List<ChangeLocalizationSow>> LoadSows(Guid productionUnitId, string text, int nb)
            {
                Calls.Add("search " + text);
                return Answer(productionUnitId, Sows.Where(s => s.AdditionalNo.StartsWith(text, StringComparison.Ordinal)).Take(nb));
            }

            public BusinessResult<List<ChangeLocalizationSow>> LoadSows(Guid productionUnitId, List<Guid> ids)
            {
                // Logs the number of ids asked for, not the number found.
                Calls.Add("ids " + ids.Count);
                return Answer(productionUnitId, Sows.Where(s => ids.Contains(s.Id)));
            }

            private static BusinessResult<List<ChangeLocalizationSow>> Answer(Guid productionUnitId, IEnumerable<ChangeLocalizationSow> sows)
            {
                var result = new BusinessResult<List<ChangeLocalizationSow>>();
                if (Fails)
                {
                    result.Violations.Add(1, BusinessViolationLevel.Error, "Service.Unavailable");
                    return result;
                }
                // A unit other than Unit gets an empty list, which is still a success.
                result.Value = productionUnitId == Unit ? sows.ToList() : new List<ChangeLocalizationSow>();
                return result;
            }
        }

        private sealed class Screen : BusinessDataProviderBase
        {
        }

        private static readonly Guid UnitA = Guid.NewGuid();
        private static readonly Guid UnitB = Guid.NewGuid();
        /// <summary>
        /// "12" and "125" both match the prefixes "1" and "12", so one search fills the cache with
        /// both.
        /// </summary>
        private readonly ChangeLocalizationSow _sow12 = new ChangeLocalizationSow { Id = Guid.NewGuid(), AdditionalNo = "12" };
        private readonly ChangeLocalizationSow _sow125 = new ChangeLocalizationSow { Id = Guid.NewGuid(), AdditionalNo = "125" };
        private readonly PorcServices _services = new PorcServices(typeof(ChangeLocalizationService));
        private readonly ChangeLocalizationSowDataProvider _provider;

        public ChangeLocalizationSowDataProviderTests()
        {
            ChangeLocalizationService.Unit = UnitA;
            ChangeLocalizationService.Sows = new List<ChangeLocalizationSow> { _sow12, _sow125 };
            ChangeLocalizationService.Fails = false;
            ChangeLocalizationService.Calls.Clear();
            _provider = new Screen().InstanceFor(ChangeLocalizationSowDataProvider.Description);
            // Empties any cache left by earlier tests, since the provider instance comes from the
            // shared context.
            _provider.Clear();
        }

        public void Dispose()
        {
            _services.Dispose();
        }

        [Fact]
        public void SearchReachesTheServiceInProcessAndFillsTheCache()
        {
            BusinessResult<List<ChangeLocalizationSow>> result = _provider.LoadSows(UnitA, "12", 10);

            Assert.True(result.IsSuccess);
            Assert.Equal(new[] { "12", "125" }, result.Value.Select(s => s.AdditionalNo));
            Assert.Equal(new[] { "search 12" }, ChangeLocalizationService.Calls);
            // Same object: the search result and the read by id share the cached instance.
            Assert.Same(result.Value[1], _provider.LoadSow(_sow125.Id));
        }

        [Fact]
        public void ASowMissingFromTheCacheIsAskedForOnceByItsId()
        {
            // The overload without a unit only reads the cache; the overload with a unit asks the
            // service for a missing id.
            Assert.Null(_provider.LoadSow(_sow12.Id));

            // The first call loads a single id, logged as "ids 1"; the second finds it cached and
            // makes no call.
            ChangeLocalizationSow first = _provider.LoadSow(UnitA, _sow12.Id);
            ChangeLocalizationSow second = _provider.LoadSow(UnitA, _sow12.Id);

            Assert.Equal("12", first.AdditionalNo);
            Assert.Same(first, second);
            Assert.Equal(new[] { "ids 1" }, ChangeLocalizationService.Calls);
            Assert.Null(_provider.LoadSow(UnitA, Guid.NewGuid()));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SearchingAnotherUnitDropsTheSowsOfTheFormerOne(bool searchFails)
        {
            _provider.LoadSows(UnitA, "1", 10);
            ChangeLocalizationService.Fails = searchFails;

            // Either outcome drops UnitA's sows. A successful UnitB search returns nothing, since
            // the fake answers only for UnitA, and a failed one returns an error. In both cases 12
            // and 125 can no longer be found.
            BusinessResult<List<ChangeLocalizationSow>> result = _provider.LoadSows(UnitB, "1", 10);

            Assert.Equal(!searchFails, result.IsSuccess);
            Assert.Null(_provider.LoadSow(_sow12.Id));
            Assert.Null(_provider.LoadSow(_sow125.Id));
        }

        [Fact]
        public void ASowAddedForAnotherUnitReplacesTheCachedOnes()
        {
            _provider.LoadSows(UnitA, "1", 10);
            var other = new ChangeLocalizationSow { Id = Guid.NewGuid(), AdditionalNo = "7" };

            // Adding a sow for UnitB evicts UnitA's sows and caches only the new one; a null sow
            // throws ArgumentNullException.
            _provider.AddToCache(UnitB, other);

            Assert.Null(_provider.LoadSow(_sow12.Id));
            Assert.Same(other, _provider.LoadSow(other.Id));
            Assert.Throws<ArgumentNullException>(() => _provider.AddToCache(UnitB, null));
        }
    }
}
