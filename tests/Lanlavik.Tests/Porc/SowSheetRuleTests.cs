/*
 * Checks that the sow sheet rule refuses a parity whose events break the career sequence. Each
 * case builds a sheet holding one real entry at parity 0 on a single unit. It turns the given
 * kinds into real parity-1 events, one day apart. Every other input is an empty or default lookup,
 * so only the order of the events can raise a violation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowSheets;
using Lanlavik.Porc.Core.Genetic.Lists;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class SowSheetRuleTests
    {
        // A parity opens on a heat or a covering; an ultrasonography first, or one straight after a heat, is refused
        // by the career sequence the sow sheet service checks each parity against.
        [Theory]
        [InlineData(new[] { BreedingEventKind.Heat, BreedingEventKind.Covering }, false)]
        [InlineData(new[] { BreedingEventKind.Ultrasonography }, true)]
        [InlineData(new[] { BreedingEventKind.Heat, BreedingEventKind.Ultrasonography }, true)]
        public void ParityFollowsTheCareerSequence(BreedingEventKind[] kinds, bool refused)
        {
            var unit = Guid.NewGuid();
            var sheet = new SowSheet
            {
                FarmIdentity = new SowSheetFarmIdentity { BirthDate = new DateTime(2020, 1, 1) },
                ProductionUnitIdentities = new List<SowSheetProductionUnitIdentity>
                {
                    new SowSheetProductionUnitIdentity { ProductionUnitId = unit, Entry = new SowSheetBreedingEntry { Id = Guid.NewGuid(), ProductionUnitId = unit, EventDate = new DateTime(2020, 6, 1), Parity = 0, IsReal = true } },
                },
                BreedingEvents = new List<SowSheetBreedingEvent>(),
            };
            // Using the index as a day offset keeps the events in the order given, so a heat
            // always precedes the ultrasonography that follows it.
            var events = kinds.Select((kind, i) =>
            {
                // Only heat, covering and ultrasonography appear in the cases; any other kind
                // would fall through to an ultrasonography.
                SowSheetBreedingEvent item = kind == BreedingEventKind.Heat ? new SowSheetBreedingHeat()
                    : kind == BreedingEventKind.Covering ? new SowSheetBreedingCovering { Nature = BreedingEventNature.CoveringStandard }
                    : (SowSheetBreedingEvent)new SowSheetBreedingUltrasonography { Nature = BreedingEventNature.UltrasonographyPositive };
                item.Id = Guid.NewGuid();
                item.ProductionUnitId = unit;
                item.EventDate = new DateTime(2020, 9, 1).AddDays(i);
                item.Parity = 1;
                item.IsReal = true;
                return item;
            }).ToList();

            // Every dictionary is keyed by the same unit as the events. A limit of 2 coverings per
            // parity keeps the single covering of the first case within bounds.
            var result = SowSheetRule.CheckParity(sheet, unit, 1, events, new List<CoveringType>(), new List<Breed>(), new Dictionary<Guid, List<BoarLookup>>(),
                new Dictionary<Guid, BatchSchedule> { { unit, new BatchSchedule() } }, new Dictionary<Guid, List<CrossBreed>>(), new PreferenceLimit { CoveringsByParityMaxNumber = 2 },
                new Dictionary<Guid, PreferenceInputProductionUnit> { { unit, new PreferenceInputProductionUnit() } },
                new Dictionary<Guid, PreferenceAverageValue> { { unit, new PreferenceAverageValue() } },
                new Dictionary<Guid, PreferenceBatchesManagement> { { unit, new PreferenceBatchesManagement() } });

            // The whole list of error kinds is compared. A refused case must raise exactly one
            // EventNotCompatible and nothing else, and the accepted case must raise none.
            Assert.Equal(refused ? new[] { BusinessErrorKindsCore.SowSheet.EventNotCompatible } : new int[0], result.Violations.Select(item => item.ErrorKind));
        }
    }
}
