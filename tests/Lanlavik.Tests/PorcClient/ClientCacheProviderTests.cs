/*
 * Exercises three client-side caches through the providers built on them, each against a stub
 * service whose static fields hold the data to serve and count the calls made. Every test resets
 * its stub's statics and clears its provider before use, since both are shared beyond one test.
 * Views must be served from the last load and replaced wholesale by a later load of the same kind.
 * Locations are loaded once per farm, and their code paths follow a saved change without a reload.
 * Repository breeds are loaded once per repository, filtered locally, and reloaded only after that
 * repository's query is cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.Views;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    /// <summary>
    /// The three kinds of client cache, each through a provider that uses it: the views (a Cache filled per load),
    /// the locations of a farm (an AsyncFullCache loaded whole) and the repository breeds (a QueryCache per repository).
    /// </summary>
    [Collection(PorcServicesCollection.Name)]
    public class ClientCacheProviderTests : IDisposable
    {
        public class ViewService : IViewService
        {
            /// <summary>
            /// One prepared answer per expected LoadViews call, handed out in order. A call beyond
            /// the list throws ArgumentOutOfRangeException, so an unexpected reload fails the test.
            /// </summary>
            public static readonly List<List<View>> Answers = new List<List<View>>();
            /// <summary>
            /// Counts LoadViews calls and indexes Answers; the test resets it to zero.
            /// </summary>
            public static int Calls;

            public BusinessResult<List<View>> LoadViews(int specificationId, Guid userId, Guid? farmGroupId, List<ViewKind> viewKinds)
            {
                return new BusinessResult<List<View>> { Value = Answers[Calls++] };
            }

            public void SaveView(Guid? userId, Guid? farmGroupId, View view) { throw new NotSupportedException(); }

            public void SaveViewLastUsed(Guid userId, string formId, Version formVersion, Guid viewId) { throw new NotSupportedException(); }

            public void DeleteView(Guid viewId) { throw new NotSupportedException(); }
        }

        public class LocalizationService : ILocalizationService
        {
            public static readonly List<Localization> Stored = new List<Localization>();
            public static int Calls;

            public BusinessResult<List<Localization>> LoadLocalizations(Guid farmId, LocalizationPart localizationPart)
            {
                Calls++;
                // Returns a fresh list on every call, so later edits to Stored don't reach a list
                // the provider already holds. Calls shows whether the provider went back to the
                // server.
                return new BusinessResult<List<Localization>> { Value = Stored.ToList() };
            }

            public BusinessResult SaveLocalizations(List<Localization> localizations)
            {
                // Reports success without storing anything, so a changed location seen afterwards
                // can only come from the provider's own cache.
                return new BusinessResult();
            }

            public BusinessResult<List<Guid>> DeleteLocalization(Guid localizationId, List<Guid> childIds, Dictionary<Guid, Guid> grandChildIds) { throw new NotSupportedException(); }

            public BusinessResult<List<ProductionUnitBreeder>> GetLocalizationUniquePlace(Guid localizationId) { throw new NotSupportedException(); }
        }

        public class BreedService : IBreedService
        {
            public static readonly List<RepositoryBreed> Stored = new List<RepositoryBreed>();
            public static readonly List<Guid> Calls = new List<Guid>();

            public BusinessResult<List<RepositoryBreed>> LoadRepositoryBreeds(Guid repositoryId)
            {
                Calls.Add(repositoryId);
                // Logs each requested repository and answers with a copy of Stored whatever the
                // id, so Calls alone tells how many loads each repository caused.
                return new BusinessResult<List<RepositoryBreed>> { Value = Stored.ToList() };
            }

            public BusinessResult<List<Breed>> LoadBreeds(Guid farmId, BreedPart breedPart) { throw new NotSupportedException(); }

            public BusinessResult<Breed> LoadBreed(Guid id) { throw new NotSupportedException(); }

            public BusinessResult AddBreed(Guid farmId, Breed breed) { throw new NotSupportedException(); }

            public BusinessResult AddBreeds(Guid farmId, List<Breed> breeds) { throw new NotSupportedException(); }

            public BusinessResult<Dictionary<RepositoryConceptEntityKey, List<Guid>>> AddRepositoryBreeds(Guid farmId, List<RepositoryConceptEntityKey> repositoryBreedIds) { throw new NotSupportedException(); }

            public BusinessResult UpdateBreed(Guid farmId, Breed breed) { throw new NotSupportedException(); }

            public BusinessResult<List<Guid>> DeleteBreeds(List<Guid> breedIds) { throw new NotSupportedException(); }

            public BusinessResult<List<RepositoryPigBreedingOrganization>> LoadRepositoryPigBreedingOrganizations(Guid repositoryId) { throw new NotSupportedException(); }

            public BusinessResult<Dictionary<RepositoryConceptEntityKey, List<Guid>>> LoadRepositoryBreedBreedLinks(Guid repositoryId, Guid? farmId) { throw new NotSupportedException(); }

            public BusinessResult<Dictionary<string, List<Guid>>> ImportBreeds(Guid farmId, Guid? repositoryId, IEnumerable<string> breedCodes, string language, string country, bool isBreedToCreate = true) { throw new NotSupportedException(); }
        }

        private sealed class Screen : BusinessDataProviderBase
        {
        }

        /// <summary>
        /// Built from the three stub types and disposed after each test.
        /// </summary>
        private readonly PorcServices _services = new PorcServices(typeof(ViewService), typeof(LocalizationService), typeof(BreedService));

        public void Dispose()
        {
            _services.Dispose();
        }

        private static View NewView(string name, bool isLastUsed)
        {
            return new View { Id = Guid.NewGuid(), Name = name, FormId = "InputFarmForm", FormVersion = new Version(1, 2, 0, 0), Kind = ViewKind.User, IsLastUsed = isLastUsed };
        }

        [Fact]
        public void ViewsAreServedByKeyAndFormVersionAndAReloadOfTheirKindReplacesThem()
        {
            View compact = NewView("Compact", false), wide = NewView("Wide", true), print = NewView("Print", false);
            ViewService.Calls = 0;
            ViewService.Answers.Clear();
            ViewService.Answers.Add(new List<View> { compact, wide });
            ViewService.Answers.Add(new List<View> { print });
            var provider = new Screen().InstanceFor(ViewDataProvider.Description);
            // Cleared first so that views left by another test can't be served.
            provider.Clear(null);

            provider.LoadViews(1, Guid.NewGuid(), null, new List<ViewKind> { ViewKind.User });

            Assert.Equal("Wide", provider.LoadDefaultView("InputFarmForm", new Version(1, 2)).Name);
            Assert.Equal("Compact", provider.LoadView(compact.Id).Name);
            // Both lookups were answered from the first load's cache.
            Assert.Equal(1, ViewService.Calls);

            // The second prepared answer holds only Print, for the same view kind.
            provider.LoadViews(1, Guid.NewGuid(), null, new List<ViewKind> { ViewKind.User });

            // Wide is gone even though the second answer never mentioned it: a reload of a kind
            // replaces its cached views rather than adding to them.
            Assert.Null(provider.LoadView(wide.Id));
            Assert.Equal(new[] { "Print" }, provider.LoadViews("InputFarmForm", new Version(1, 2)).Select(view => view.Name));
        }

        [Fact]
        public void LocationsAreLoadedOnceAndTheirPathFollowsASavedChange()
        {
            Guid unit = Guid.NewGuid();
            // A three-level tree in one production unit, stage above barn above room, linked by
            // ParentId. The expected path of the room is its ancestors' codes joined by slashes,
            // down to its own.
            var stage = new Localization { Id = Guid.NewGuid(), ProductionUnitId = unit, Code = "S", Name = "Gestation", BuildingLocationType = BuildingLocationType.Stage };
            var barn = new Localization { Id = Guid.NewGuid(), ProductionUnitId = unit, ParentId = stage.Id, Code = "B2", BuildingLocationType = BuildingLocationType.Barn };
            var room = new Localization { Id = Guid.NewGuid(), ProductionUnitId = unit, ParentId = barn.Id, Code = "R1", BuildingLocationType = BuildingLocationType.Room };
            LocalizationService.Calls = 0;
            LocalizationService.Stored.Clear();
            LocalizationService.Stored.AddRange(new[] { stage, barn, room });
            var provider = new Screen().InstanceFor(LocalizationDataProvider.Description);
            provider.Clear();
            // A single preload for a farm fills the provider; the later reads and the save must
            // not call the service again.
            provider.PreloadAsync(Guid.NewGuid());

            Assert.Equal("S/B2/R1", provider.GetFullPathCode(room.Id).Value);
            // A location with no parent is expected to show its name, Gestation, rather than its
            // code S. Inside a deeper path, the same stage contributes its code.
            Assert.Equal("Gestation", provider.GetFullPathCode(stage.Id).Value);
            Assert.Equal("S/B2", provider.GetFullPathCode(barn.Id).Value);

            Localization renamed = provider.LoadLocalization(barn.Id).Value;
            renamed.Code = "B3";
            // The saved barn now has code B3. Since the stub stores nothing, the room's new path
            // S/B3/R1 must come from the cache as updated by the save.
            provider.SaveLocalizations(new List<Localization> { renamed });

            Assert.Equal("S/B3/R1", provider.GetFullPathCode(room.Id).Value);
            // Still the single preload call.
            Assert.Equal(1, LocalizationService.Calls);
        }

        [Fact]
        public void RepositoryBreedsAreLoadedOncePerRepositoryFilteredByAvailabilityAndReloadedAfterAClear()
        {
            Guid repository = Guid.NewGuid();
            var current = new RepositoryBreed { Key = new RepositoryConceptEntityKey { Id = Guid.NewGuid(), RepositoryId = repository }, Code = "LW" };
            // An EndOfUse of today already makes this breed unavailable, while the breed with no
            // EndOfUse is available.
            var ended = new RepositoryBreed { Key = new RepositoryConceptEntityKey { Id = Guid.NewGuid(), RepositoryId = repository }, Code = "PI", EndOfUse = DateTime.Today };
            BreedService.Calls.Clear();
            BreedService.Stored.Clear();
            BreedService.Stored.AddRange(new[] { current, ended });
            var provider = new Screen().InstanceFor(RepositoryBreedDataProvider.Description);
            provider.ClearCache();

            // Both availability filters and the key lookup below are expected to be answered from
            // one load of the repository.
            var available = provider.GetEntities(new RepositoryBreedsParams { RepositoryId = repository, Availability = Availability.Available });
            var unavailable = provider.GetEntities(new RepositoryBreedsParams { RepositoryId = repository, Availability = Availability.Unavailable });

            Assert.Equal(new[] { "LW" }, available.Value.Select(breed => breed.Code));
            Assert.Equal(new[] { "PI" }, unavailable.Value.Select(breed => breed.Code));
            Assert.Equal("PI", provider.LoadEntity(ended.Key).Value.Code);
            Assert.Equal(new[] { repository }, BreedService.Calls);

            // The server loses the ended breed, but the cached repository still holds it until
            // cleared.
            BreedService.Stored.Remove(ended);
            // The query names only the repository, with no availability, and is expected to drop
            // that repository's cached breeds for both availabilities.
            provider.ClearCacheByQuery(new RepositoryBreedsParams { RepositoryId = repository });

            Assert.Empty(provider.GetEntities(new RepositoryBreedsParams { RepositoryId = repository, Availability = Availability.Unavailable }).Value);
            // The second entry is the reload forced by the clear.
            Assert.Equal(new[] { repository, repository }, BreedService.Calls);
        }
    }
}
