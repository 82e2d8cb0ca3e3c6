/*
 * Checks how the covering sow provider serves the list of sows to cover and resolves a chosen row
 * from it. A stub covering service keeps, in static fields, the production unit it answers for and
 * its sows per batch, and records the date it was given. The test loads two batches in turn. It
 * expects key lookups and the cached list to reflect only the last list loaded, with the service
 * called with today's date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    /// <summary>
    /// The covering input's list of sows to cover (LookupSowsToCoverModule: LoadEntities, then KeyToEntity
    /// for the chosen row) as its data provider serves it from the covering service.
    /// </summary>
    [Collection(PorcServicesCollection.Name)]
    public class CoveringSowsToCoverTests : IDisposable
    {
        /// <summary>The server side of the covering input: the sows to cover of one unit, by batch.</summary>
        public class BreedingCoveringService : IBreedingCoveringService
        {
            /// <summary>
            /// Only loads for this production unit get sows; any other unit gets an empty list.
            /// </summary>
            public static Guid Unit;
            /// <summary>
            /// Sows per batch, replaced whole by each test. A filter with no batch looks up
            /// Guid.Empty, which is absent unless a test adds it, so it also gets an empty list.
            /// </summary>
            public static Dictionary<Guid, List<SowToCover>> SowsByBatch = new Dictionary<Guid, List<SowToCover>>();
            /// <summary>
            /// The date of the last load, kept so the test can check what the provider passed.
            /// </summary>
            public static DateTime? Today;

            public BusinessResult<List<SowToCover>> LoadSowsToCover(Guid userId, Guid productionUnitId, CoveringSowParams filter, DateTime today)
            {
                Today = today;
                List<SowToCover> sows;
                if (productionUnitId != Unit || !SowsByBatch.TryGetValue(filter.SowBatchId.GetValueOrDefault(), out sows))
                {
                    sows = new List<SowToCover>();
                }
                // A copy, so the list the provider receives is never the one held in SowsByBatch.
                return new BusinessResult<List<SowToCover>> { Value = sows.ToList() };
            }

            public BusinessResult<BreedingCoveringLoaded> LoadBreedingCoverings(Guid productionUnitId, FilterPeriod filter) { throw new NotSupportedException(); }
            public BusinessResult<BreedingCoveringSaved> SaveBreedingCoverings(int specificationId, Guid farmId, Guid productionUnitId, List<BreedingCovering> addedBreedingCoverings, List<BreedingCovering> updatedBreedingCoverings, List<BreedingCovering> deletedBreedingCoverings) { throw new NotSupportedException(); }
            public BusinessResult<List<CoveringSow>> LoadCoveringSows(Guid productionUnitId, string text, int nb) { throw new NotSupportedException(); }
            public BusinessResult<List<CoveringSow>> LoadCoveringSows(Guid productionUnitId, List<Guid> ids) { throw new NotSupportedException(); }
            public BusinessResult<DefaultValueBreedingCoveringLoaded> LoadDefaultValues(Guid productionUnitId, Guid userId) { throw new NotSupportedException(); }
            public BusinessResult SaveDefaultValue(Guid productionUnitId, Guid userId, DefaultValueBreedingCovering defaultValue) { throw new NotSupportedException(); }
        }

        private sealed class Screen : BusinessDataProviderBase
        {
        }

        private readonly PorcServices _services = new PorcServices(typeof(BreedingCoveringService));

        public void Dispose()
        {
            _services.Dispose();
        }

        [Fact]
        public void TheChosenSowResolvesFromTheLastListLoadedForTheFilterOnly()
        {
            // Batch A holds only a gilt and batch B only a sow with entry parity 3, so which id
            // resolves tells the two loads apart.
            Guid unit = Guid.NewGuid(), batchA = Guid.NewGuid(), batchB = Guid.NewGuid();
            var gilt = new SowToCover { Id = Guid.NewGuid(), RegisterNo = "101" };
            var sow = new SowToCover { Id = Guid.NewGuid(), RegisterNo = "202", EntryParity = 3 };
            BreedingCoveringService.Unit = unit;
            BreedingCoveringService.SowsByBatch = new Dictionary<Guid, List<SowToCover>> { { batchA, new List<SowToCover> { gilt } }, { batchB, new List<SowToCover> { sow } } };
            CoveringSowDataProvider provider = new Screen().InstanceFor(CoveringSowDataProvider.Description);

            BusinessResult<List<SowToCover>> first = provider.LoadSowsToCover(Guid.NewGuid(), unit, new CoveringSowParams { SowBatchId = batchA, IsSow = true });
            Assert.True(first.IsSuccess);
            Assert.Equal("101", provider.LoadSowToCover(gilt.Id).RegisterNo);
            // The caller passes no date, so the provider is expected to supply today's.
            Assert.Equal(DateTime.Today, BreedingCoveringService.Today);

            provider.LoadSowsToCover(Guid.NewGuid(), unit, new CoveringSowParams { SowBatchId = batchB, IsSow = true });

            // After loading batch B, the gilt from batch A no longer resolves: the cache keeps
            // only the last list, not a union of every load.
            Assert.Null(provider.LoadSowToCover(gilt.Id));
            Assert.Equal(3, provider.LoadSowToCover(sow.Id).EntryParity);
            // The cached list matches the batch B load exactly.
            Assert.Equal(new[] { sow.Id }, provider.LoadSowsToCoverFromCache().Select(s => s.Id).ToArray());
        }
    }
}
