/*
 * Checks the client's thirds providers against the ThirdService defined here, which PorcServices
 * hosts for as long as the test instance lives. ThirdService keeps added thirds in a static list
 * that every instance shares. For that reason the constructor empties the list and clears both
 * providers' caches before each test, and Dispose releases the services. One test adds a third to
 * a farm that has not been read yet and expects it listed once. The other reads a repository's
 * partners and checks that they carry the repository id that was asked for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Thirds;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    [Collection(PorcServicesCollection.Name)]
    public class ThirdDataProviderTests : IDisposable
    {
        /// <summary>The server's thirds: what is added is then loaded with the farm.</summary>
        public class ThirdService : IThirdService
        {
            /// <summary>
            /// The list is static so that the test and any instance the hosted services create see
            /// the same data. LoadThirds returns all of it whatever farm id is asked for.
            /// </summary>
            public static readonly List<Third> Stored = new List<Third>();

            /// <summary>
            /// ToList hands out a copy, so a caller that changes the returned list leaves Stored as
            /// it was.
            /// </summary>
            public BusinessResult<List<Third>> LoadThirds(Guid farmId) { return new BusinessResult<List<Third>> { Value = Stored.ToList() }; }

            public BusinessResult AddThird(Guid farmId, Third third)
            {
                Stored.Add(third);
                return new BusinessResult();
            }

            /// <summary>
            /// The operations these tests never reach throw NotSupportedException, so any call they
            /// do not expect surfaces as an error instead of returning empty data.
            /// </summary>
            public BusinessResult<List<Third>> LoadThirdsFromIds(List<Guid> thirdIds, ThirdPart thirdPart) { throw new NotSupportedException(); }

            public BusinessResult UpdateThird(Guid farmId, Third third) { throw new NotSupportedException(); }

            public BusinessResult<List<Guid>> DeleteThirds(List<Guid> ids) { throw new NotSupportedException(); }

            public BusinessResult<List<RepositoryThird>> LoadRepositoryThirds(Guid repositoryId)
            {
                // Each call returns one partner, keyed by the repository id that was asked for
                // plus a fresh Guid. The second test checks that this id comes back unchanged
                // through the provider.
                var third = new RepositoryThird { Key = new RepositoryConceptEntityKey { RepositoryId = repositoryId, Id = Guid.NewGuid() }, Name = "Abattoir" };
                return new BusinessResult<List<RepositoryThird>> { Value = new List<RepositoryThird> { third } };
            }

            public BusinessResult<List<Third>> CopyThirds(Guid farmId, List<Guid> thirdIds) { throw new NotSupportedException(); }

            public BusinessResult<List<Third>> CopyThirdsFromRepository(Guid farmId, List<RepositoryConceptEntityKey> thirdKeys) { throw new NotSupportedException(); }
        }

        /// <summary>
        /// This empty subclass exists only to reach InstanceFor from BusinessDataProviderBase,
        /// which is how both test files obtain provider instances.
        /// </summary>
        private sealed class Screen : BusinessDataProviderBase
        {
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the services exist before the
        /// providers are obtained below.
        /// </summary>
        private readonly PorcServices _services = new PorcServices(typeof(ThirdService));
        private readonly ThirdDataProvider _provider;
        private readonly RepositoryThirdDataProvider _repositoryProvider;

        public ThirdDataProviderTests()
        {
            // Stored outlives each test instance because it is static. Clearing it keeps thirds
            // added by an earlier test out of this test's reads.
            ThirdService.Stored.Clear();
            _provider = new Screen().InstanceFor(ThirdDataProvider.Description);
            // The cache is cleared right after the provider is obtained, so the first read below
            // goes through the service rather than using entries left by an earlier test.
            _provider.ClearCache();
            _repositoryProvider = new Screen().InstanceFor(RepositoryThirdDataProvider.Description);
            _repositoryProvider.ClearCache();
        }

        public void Dispose()
        {
            _services.Dispose();
        }

        // The first third entered on a farm whose thirds were not read yet: the read after the addition already
        // brings it, and the list shows it once.
        [Fact]
        public void AThirdAddedBeforeTheFarmIsReadIsListedOnce()
        {
            var farm = Guid.NewGuid();
            var third = new Third { Id = Guid.NewGuid(), Name = "Abattoir", Visible = true };

            // The addition reaches AddThird, which appends to Stored. The read that follows goes
            // through LoadThirds, so the same third could come back both from the addition and
            // from the read; the assertion requires it exactly once.
            Assert.True(_provider.AddThird(farm, third).IsSuccess);

            Assert.Equal(new[] { third.Id }, _provider.GetEntities(new ThirdParam { FarmId = farm }).Value.Select(t => t.Id));
        }

        // The partners of a shared repository, read through the cache: the list holds the repository's partner.
        [Fact]
        public void TheThirdsOfARepositoryAreListed()
        {
            var repository = Guid.NewGuid();

            BusinessResult<IEnumerable<RepositoryThird>> thirds = _repositoryProvider.GetEntities(new RepositoryThirdParams { RepositoryId = repository });

            Assert.True(thirds.IsSuccess);
            Assert.Equal(new[] { repository }, thirds.Value.Select(t => t.Key.RepositoryId));
        }
    }
}
