/*
 * Tests a fully cached business data provider and the cache its description builds. A provider
 * taken from a context owner loads its list once through LoadEntities and then answers key lookups
 * from memory. An owner hands out one instance per description. A private cache compares keys with
 * the comparer its description carries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Xunit;

namespace Lanlavik.Tests.WindowsData
{
    public class DataProviderCacheTests
    {
        public class Provider
        {
            [Key]
            public Guid Id { get; set; }

            public string Label { get; set; }
        }

        /// <summary>A provider loading its list from a source the test controls.</summary>
        public class ProviderDataProvider : FullCachedBusinessDataProviderBase<ProviderDataProvider, Guid, Provider>
        {
            private static readonly CacheDescription<Guid, Provider> CacheDescription = new CacheDescription<Guid, Provider>(ObjectScope.Private);

            public Func<IEnumerable<Provider>> Source { get; set; }

            public int Loads { get; private set; }

            protected override CacheDescription<Guid, Provider> GetCacheDescription()
            {
                return CacheDescription;
            }

            protected override IEnumerable<Provider> LoadEntities(out BusinessResult result)
            {
                // Loads counts the calls, so the test can prove the list is read once however many
                // lookups follow.
                Loads++;
                result = new BusinessResult();
                return Source();
            }
        }

        private class Owner : DescriptableObjectContextOwnerBase
        {
        }

        [Fact]
        public void AFullCachedProviderLoadsOnceAndFindsEntitiesByKey()
        {
            var orange = new Provider { Id = Guid.NewGuid(), Label = "Orange" };
            var provider = new Owner().InstanceFor(ProviderDataProvider.Description);
            provider.Source = () => new[] { orange, new Provider { Id = Guid.NewGuid(), Label = "Free" } };

            Assert.Equal(2, provider.GetEntities().Value.Count());
            Assert.Same(orange, provider.KeyToEntity(orange.Id).Value);
            // A key absent from the loaded list gives a null value. Loads staying at 1 below shows
            // that the miss caused no second load.
            Assert.Null(provider.KeyToEntity(Guid.NewGuid()).Value);
            Assert.Equal(1, provider.Loads);
        }

        [Fact]
        public void AProviderIsSharedInItsContextButEachOneHasItsOwnPrivateCache()
        {
            var owner = new Owner();
            Assert.Same(owner.InstanceFor(ProviderDataProvider.Description), owner.InstanceFor(ProviderDataProvider.Description));

            // These two are built directly rather than through the owner. Their sources, one
            // provider and none, show that their caches stay apart.
            var first = new ProviderDataProvider { Source = () => new[] { new Provider { Id = Guid.NewGuid() } } };
            var second = new ProviderDataProvider { Source = () => new Provider[0] };
            Assert.Single(first.GetEntities().Value);
            Assert.Empty(second.GetEntities().Value);
        }

        [Fact]
        public void KeysAreComparedAsTheDescriptionSaysAndSplitIntoFoundAndMissing()
        {
            var cache = new Owner().InstanceFor(new CacheDescription<string, int>(ObjectScope.Private, StringComparer.OrdinalIgnoreCase));
            cache.Add("Sow", 1);
            cache.Add("Boar", 2);

            IEnumerable<int> found;
            IEnumerable<string> missing;
            // With OrdinalIgnoreCase, "SOW" and "boar" match "Sow" and "Boar", so found is [1, 2]
            // in request order and "gilt" goes to missing.
            cache.GetByTechnicalKeys(new[] { "SOW", "gilt", "boar" }, out found, out missing);

            Assert.Equal(new[] { 1, 2 }, found);
            Assert.Equal(new[] { "gilt" }, missing);
            // "sow" equals the stored "Sow" under the comparer, so Add sees a duplicate key and
            // throws.
            Assert.Throws<ArgumentException>(() => cache.Add("sow", 3));
            // The state is set to Loaded first, so that Clear is seen both to reset it to Empty
            // and to drop the entries.
            cache.State = CacheState.Loaded;
            cache.Clear();
            Assert.Equal(CacheState.Empty, cache.State);
            Assert.False(cache.ContainsByTechnicalKey("Sow"));
        }
    }
}
