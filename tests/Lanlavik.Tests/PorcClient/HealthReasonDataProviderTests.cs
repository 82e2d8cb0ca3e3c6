/*
 * Checks the health reason provider's cache of one farm's reasons against a stub service that
 * returns two reasons per call and logs the farm of each call. A preload fixes the farm, and a
 * later preload for another farm is expected to add no call. Reads by list or by id are then
 * served from memory. A failed load gives an empty, failing result and is retried by the next
 * read. Clear drops both the loaded list and added reasons, and the next read loads again for the
 * same farm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Health.Lists;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    [Collection(PorcServicesCollection.Name)]
    public class HealthReasonDataProviderTests : IDisposable
    {
        /// <summary>The server's health reasons: two per farm.</summary>
        public class HealthReasonService : IHealthReasonService
        {
            public static bool Fails;
            public static readonly List<Guid> Calls = new List<Guid>();

            public BusinessResult<List<HealthReason>> LoadHealthReasons(Guid farmId)
            {
                lock (Calls)
                {
                    Calls.Add(farmId);
                }
                var result = new BusinessResult<List<HealthReason>>();
                if (Fails)
                {
                    result.Violations.Add(1, BusinessViolationLevel.Error, "Service.Unavailable");
                    return result;
                }
                // Fresh ids on each call, so a reload gives objects and ids different from the
                // ones before.
                result.Value = new List<HealthReason> { new HealthReason { Id = Guid.NewGuid(), Name = "DIA" }, new HealthReason { Id = Guid.NewGuid(), Name = "RES" } };
                return result;
            }

            public BusinessResult<HealthReason> LoadHealthReason(Guid id) { throw new NotSupportedException(); }

            public BusinessResult AddHealthReason(Guid farmId, HealthReason healthReason) { throw new NotSupportedException(); }

            public BusinessResult AddHealthReasons(Guid farmId, List<HealthReason> healthReasons) { throw new NotSupportedException(); }

            public BusinessResult UpdateHealthReason(Guid farmId, HealthReason healthReason) { throw new NotSupportedException(); }

            public BusinessResult<List<Guid>> DeleteHealthReasons(List<Guid> ids) { throw new NotSupportedException(); }

            public BusinessResult<List<RepositoryHealthReason>> LoadRepositoryHealthReasons(Guid repositoryId) { throw new NotSupportedException(); }
        }

        private sealed class Screen : BusinessDataProviderBase
        {
        }

        private readonly Guid _farm = Guid.NewGuid();
        private readonly PorcServices _services = new PorcServices(typeof(HealthReasonService));
        private readonly HealthReasonDataProvider _provider;

        public HealthReasonDataProviderTests()
        {
            // Statics are reset and the provider cleared before each test, since a cache kept from
            // another test would answer without a call.
            HealthReasonService.Fails = false;
            HealthReasonService.Calls.Clear();
            _provider = new Screen().InstanceFor(HealthReasonDataProvider.Description);
            _provider.Clear();
        }

        public void Dispose()
        {
            _services.Dispose();
        }

        [Fact]
        public void APreloadedFarmIsAskedForOnceAndServesEveryRead()
        {
            _provider.PreloadAsync(_farm);
            // Preloading a second farm makes no call of its own: the log below holds only _farm.
            _provider.PreloadAsync(Guid.NewGuid());

            BusinessResult<IEnumerable<HealthReason>> reasons = _provider.LoadHealthReasons();
            HealthReason first = reasons.Value.First();

            Assert.True(reasons.IsSuccess);
            // Sorted before comparing, so the test doesn't rely on the provider's order.
            Assert.Equal(new[] { "DIA", "RES" }, reasons.Value.Select(r => r.Name).OrderBy(c => c));
            // The very instance from the list, so the id lookup reads the same cached list.
            Assert.Same(first, _provider.LoadHealthReason(first.Id).Value);
            // An unknown id is still a success, with a null value.
            Assert.Null(_provider.LoadHealthReason(Guid.NewGuid()).Value);
            Assert.Equal(new[] { _farm }, HealthReasonService.Calls);
        }

        [Fact]
        public void AFailedLoadGivesItsErrorsAndIsAskedAgainAtTheNextRead()
        {
            HealthReasonService.Fails = true;
            // The preload fails against the stub, and the failure surfaces at the next read.
            _provider.PreloadAsync(_farm);

            BusinessResult<IEnumerable<HealthReason>> failed = _provider.LoadHealthReasons();
            HealthReasonService.Fails = false;
            // With the service back, this read retries the load, which is the second call in the
            // log, so the failing result wasn't kept.
            BusinessResult<HealthReason> missing = _provider.LoadHealthReason(Guid.NewGuid());

            Assert.False(failed.IsSuccess);
            // A failed read gives an empty sequence, not null.
            Assert.Empty(failed.Value);
            Assert.True(missing.IsSuccess);
            // Served from that retry without a third call.
            Assert.Equal(2, _provider.LoadHealthReasons().Value.Count());
            Assert.Equal(new[] { _farm, _farm }, HealthReasonService.Calls);
        }

        [Fact]
        public void ClearDropsTheListAndItsAdditionsUntilTheNextLoad()
        {
            _provider.PreloadAsync(_farm);
            var added = new HealthReason { Id = Guid.NewGuid(), Name = "NEW" };
            // AddToCache puts a reason into the loaded list, so id lookups find it without the
            // server.
            _provider.AddToCache(added);
            Assert.Same(added, _provider.LoadHealthReason(added.Id).Value);

            _provider.Clear();

            Assert.Null(_provider.LoadHealthReason(added.Id).Value);
            Assert.Equal(2, _provider.LoadHealthReasons().Value.Count());
            // After Clear the provider loads again for the same farm without a new preload, and
            // only once for both reads.
            Assert.Equal(new[] { _farm, _farm }, HealthReasonService.Calls);
        }
    }
}
