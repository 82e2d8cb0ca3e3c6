/*
 * Tests the results boar provider. Boars come from the service's text search and are turned into
 * identities carrying the register number and dates of the unit asked for. The results are then
 * cached for reads by key. The fake derives from the lookup fake and hides LoadBoars with new.
 * Because it lists IBoarService again, the interface maps that method to the new one, and calls
 * through the interface reach the filtered results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    /// <summary>
    /// The boar lookup of the results (037 Breeding/Boars): the boars the service finds, each with the register number
    /// and dates of the production unit asked for (or of its latest entry), kept in a cache that later lookups read.
    /// </summary>
    [Collection(PorcServicesCollection.Name)]
    public class BoarResultDataProviderTests : IDisposable
    {
        /// <summary>The server's boars of one farm.</summary>
        public class BoarService : BoarLookupDataProviderTests.BoarService, IBoarService
        {
            public static List<BoarResult> Results = new List<BoarResult>();

            public new BusinessResult<List<BoarResult>> LoadBoars(Guid farmId, List<Guid> productionUnitIds, string text, int nb)
            {
                // Matches the prefix of AdditionalNo, then applies Take(nb); the farm and unit
                // arguments are ignored.
                return new BusinessResult<List<BoarResult>> { Value = Results.Where(b => b.AdditionalNo.StartsWith(text)).Take(nb).ToList() };
            }
        }

        private sealed class Screen : BusinessDataProviderBase
        {
        }

        private static readonly Guid Farm = Guid.NewGuid();
        private static readonly Guid UnitA = Guid.NewGuid();
        private static readonly Guid UnitB = Guid.NewGuid();
        private readonly Guid _park = Guid.NewGuid();
        private readonly Guid _ai = Guid.NewGuid();
        private readonly PorcServices _services = new PorcServices(typeof(BoarService));
        private readonly BoarResultDataProvider _provider;

        public BoarResultDataProviderTests()
        {
            // P1 is a park boar registered in UnitA with an earlier entry, and in UnitB with a
            // later entry and an output date. P2 is an AI centre boar with no register numbers.
            BoarService.Results = new List<BoarResult>
            {
                new BoarResult
                {
                    Id = _park, AdditionalNo = "P1", Kind = BoarKind.Farm,
                    RegisterNos = new List<BoarRegisterNo>
                    {
                        new BoarRegisterNo { ProductionUnitId = UnitA, RegisterNo = "LA", EntryDate = new DateTime(2025, 3, 1) },
                        new BoarRegisterNo { ProductionUnitId = UnitB, RegisterNo = "LB", EntryDate = new DateTime(2026, 2, 1), OutputDate = new DateTime(2026, 6, 1) },
                    }
                },
                new BoarResult { Id = _ai, AdditionalNo = "P2", Kind = BoarKind.AICenter, IsBoarAI = true },
            };
            ObjectContext.Reset();
            _provider = new Screen().InstanceFor(BoarResultDataProvider.Description);
        }

        public void Dispose()
        {
            _services.Dispose();
        }

        [Fact]
        public void AParkBoarTakesTheRegisterOfItsUnitOrOfItsLatestEntry()
        {
            // With one unit asked for, P1 takes UnitA's register, LA; P2 has none, so its register
            // stays null.
            BusinessResult<List<BoarResultIdentity>> ofUnitA = _provider.LoadBoars(Farm, new List<Guid> { UnitA }, "P", 10);
            // With both units asked for, P1 takes the register of its latest entry, UnitB's LB,
            // along with that unit's output date.
            BoarResultIdentity ofBoth = _provider.LoadBoar(_park, new List<Guid> { UnitA, UnitB });

            Assert.True(ofUnitA.IsSuccess);
            Assert.Equal(new[] { "P1", "P2" }, ofUnitA.Value.Select(b => b.AdditionalNo));
            Assert.Equal("LA", ofUnitA.Value[0].RegisterNo);
            Assert.Null(ofUnitA.Value[1].RegisterNo);
            Assert.True(ofUnitA.Value[1].IsBoarAI);
            Assert.Equal("LB", ofBoth.RegisterNo);
            Assert.Equal(new DateTime(2026, 6, 1), ofBoth.OutputDate);
        }

        [Fact]
        public void OnlyABoarTheServiceReturnedIsFoundByKey()
        {
            // Before any search the cache is empty, so a key lookup gives null.
            Assert.Null(_provider.LoadBoar(_park, null));

            // The search for "P2" returns only P2, so P1 is still missing afterwards: only boars
            // the service returned enter the cache.
            _provider.LoadBoars(Farm, null, "P2", 10);

            Assert.Null(_provider.LoadBoar(_park, null));
            Assert.Equal("P2", _provider.LoadBoar(_ai, null).AdditionalNo);
        }
    }
}
