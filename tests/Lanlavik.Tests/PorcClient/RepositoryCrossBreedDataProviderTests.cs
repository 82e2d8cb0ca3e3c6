/*
 * Checks that the repository cross-breed provider keeps a repository's cross-breeds apart for each
 * farm. The test service returns one cross-breed per call, with ChildBreedId set to the farm id it
 * was asked with, so each result shows which farm it was loaded for. The provider is resolved once
 * per test instance, and its cache is cleared in both the constructor and Dispose, so no entries
 * are shared with other tests. The test loads the same repository for two farms and expects the
 * second answer to carry the second farm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Genetic.Lists;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    /// <summary>The cross-breeds of a repository, linked by the server to the breeds of the farm asked for.</summary>
    [Collection(PorcServicesCollection.Name)]
    public class RepositoryCrossBreedDataProviderTests : IDisposable
    {
        public class CrossBreedService : ICrossBreedService
        {
            /// <summary>
            /// Static and fixed for the run, so the key id and the child breed key id are the same
            /// in every call.
            /// </summary>
            public static readonly Guid ChildRepositoryBreedId = Guid.NewGuid();

            public BusinessResult<List<RepositoryCrossBreed>> LoadRepositoryCrossBreeds(Guid repositoryId, Guid? farmId)
            {
                // The farm's breed linked to the repository's breed: here the farm's id itself.
                var crossBreed = new RepositoryCrossBreed
                {
                    Key = new RepositoryConceptEntityKey { RepositoryId = repositoryId, Id = ChildRepositoryBreedId },
                    ChildRepositoryBreedId = new RepositoryConceptEntityKey { RepositoryId = repositoryId, Id = ChildRepositoryBreedId },
                    ChildBreedId = farmId,
                };
                // Always one cross-breed per call, whatever repository is asked for.
                return new BusinessResult<List<RepositoryCrossBreed>> { Value = new List<RepositoryCrossBreed> { crossBreed } };
            }

            /// <summary>
            /// Every other member throws, so a call the test does not expect fails it.
            /// </summary>
            public BusinessResult<List<CrossBreed>> LoadCrossBreeds(Guid productionUnitId, bool withRepository) { throw new NotSupportedException(); }

            public BusinessResult<CrossBreed> LoadCrossBreed(Guid crossBreedId, bool withRepository) { throw new NotSupportedException(); }

            public BusinessResult AddCrossBreed(int specificationId, Guid farmId, Guid productionUnitId, CrossBreed crossBreed) { throw new NotSupportedException(); }

            public BusinessResult<List<CrossBreed>> AddCrossBreeds(int specificationId, Guid farmId, Guid productionUnitId, List<CrossBreed> crossBreeds) { throw new NotSupportedException(); }

            public BusinessResult UpdateCrossBreed(int specificationId, Guid farmId, Guid productionUnitId, CrossBreed crossBreed) { throw new NotSupportedException(); }

            public BusinessResult DeleteCrossBreeds(List<Guid> ids) { throw new NotSupportedException(); }

            public BusinessResult<List<RepositoryBreed>> LoadRepositoryBreedsInCrossBreed(Guid repositoryId) { throw new NotSupportedException(); }

            public BusinessResult SaveLastRepository(Guid farmId, Guid repositoryId) { throw new NotSupportedException(); }

            public BusinessResult<Guid> LoadLastRepository(Guid farmId) { throw new NotSupportedException(); }
        }

        private sealed class Screen : BusinessDataProviderBase
        {
        }

        /// <summary>
        /// Field initialisers run in the order they are written, so the service is registered
        /// before the provider below is resolved.
        /// </summary>
        private readonly PorcServices _services = new PorcServices(typeof(CrossBreedService));
        /// <summary>
        /// Resolved through an empty screen, as a screen would get it; the constructor body runs
        /// after this initialiser and clears the provider's cache.
        /// </summary>
        private readonly RepositoryCrossBreedDataProvider _provider = new Screen().InstanceFor(RepositoryCrossBreedDataProvider.Description);

        public RepositoryCrossBreedDataProviderTests()
        {
            // Clears entries left by earlier tests.
            _provider.ClearCache();
        }

        public void Dispose()
        {
            // Cleared again so this test's entries do not reach the next test.
            _provider.ClearCache();
            _services.Dispose();
        }

        [Fact]
        public void TheSameRepositoryIsLoadedAgainForAnotherFarm()
        {
            Guid repositoryId = Guid.NewGuid();
            Guid firstFarm = Guid.NewGuid();
            Guid secondFarm = Guid.NewGuid();

            // The first farm's load; if the provider answered by repository alone, the next call
            // would return this farm's cross-breed.
            _provider.GetEntities(new RepositoryCrossBreedParams { RepositoryId = repositoryId, FarmId = firstFarm });
            BusinessResult<IEnumerable<RepositoryCrossBreed>> crossBreeds = _provider.GetEntities(new RepositoryCrossBreedParams { RepositoryId = repositoryId, FarmId = secondFarm });

            Assert.True(crossBreeds.IsSuccess);
            // A ChildBreedId equal to the second farm shows that the second call reached the
            // service with that farm.
            Assert.Equal(new Guid?[] { secondFarm }, crossBreeds.Value.Select(crossBreed => crossBreed.ChildBreedId));
        }
    }
}
