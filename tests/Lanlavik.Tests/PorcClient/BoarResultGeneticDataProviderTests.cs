/*
 * Tests the genetics-log boar cache, which is filled only through UpdateCache with no service
 * behind it. The test therefore needs neither the services wrapper nor the shared collection.
 * Resetting the context before creating the provider gives it an empty cache.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Genetic.Logs;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    /// <summary>
    /// The boars of the genetics logs (037 Genetic/Logs): the boars a log loaded are kept once each, and a boar is
    /// read back with the register number of the production unit asked for.
    /// </summary>
    public class BoarResultGeneticDataProviderTests
    {
        private sealed class Screen : BusinessDataProviderBase
        {
        }

        [Fact]
        public void ACachedBoarIsReadWithTheRegisterOfItsUnitAndTheFirstCopyWins()
        {
            Guid boar = Guid.NewGuid(), unitA = Guid.NewGuid(), unitB = Guid.NewGuid();
            ObjectContext.Reset();
            BoarResultGeneticDataProvider provider = new Screen().InstanceFor(BoarResultGeneticDataProvider.Description);
            provider.UpdateCache(new List<BoarResultGenetic>
            {
                new BoarResultGenetic
                {
                    Id = boar, Name = "Duke", Kind = BoarKind.Fixed,
                    RegisterNos = new List<BoarRegisterNo>
                    {
                        new BoarRegisterNo { ProductionUnitId = unitA, RegisterNo = "LA", EntryDate = new DateTime(2025, 3, 1) },
                        new BoarRegisterNo { ProductionUnitId = unitB, RegisterNo = "LB", EntryDate = new DateTime(2026, 2, 1), OutputDate = new DateTime(2026, 6, 1) },
                    }
                },
            });
            // A second copy with the same id and another name is ignored: the first copy wins, and
            // Name stays "Duke".
            provider.UpdateCache(new List<BoarResultGenetic> { new BoarResultGenetic { Id = boar, Name = "Other" } });

            // Asking for UnitB gives register LB and the output date from that unit's entry.
            BoarResultGeneticIdentity ofUnitB = provider.LoadBoar(boar, unitB);

            Assert.Equal("Duke", ofUnitB.Name);
            Assert.Equal("LB", ofUnitB.RegisterNo);
            Assert.Equal(new DateTime(2026, 6, 1), ofUnitB.OutputDate);
            // An unknown unit gives an identity with a null register, and an unknown boar gives no
            // identity. A null list throws ArgumentNullException.
            Assert.Null(provider.LoadBoar(boar, Guid.NewGuid()).RegisterNo);
            Assert.Null(provider.LoadBoar(Guid.NewGuid(), unitA));
            Assert.Throws<ArgumentNullException>(() => provider.UpdateCache(null));
        }
    }
}
