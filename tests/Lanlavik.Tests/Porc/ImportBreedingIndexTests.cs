using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class ImportBreedingIndexTests
    {
        // The import keeps one event of a kind per sow and day, and one artificial weaning per unit, robot and day:
        // a second record of the same day at another time finds the first one.
        [Fact]
        public void ARecordOfTheSameDayAtAnotherTimeFindsTheFirstOne()
        {
            Guid farm = Guid.NewGuid(), sow = Guid.NewGuid();
            DateTime morning = new DateTime(2024, 5, 2, 8, 0, 0), evening = new DateTime(2024, 5, 2, 17, 30, 0);
            var events = new Dictionary<ImportBreedingEventIndex, int> { { new ImportBreedingEventIndex { FarmId = farm, BreederId = sow, EventDate = morning, Kind = BreedingEventKind.Weaning }, 1 } };
            var weanings = new Dictionary<ImportBreedingArtificialWeaningsIndex, int> { { new ImportBreedingArtificialWeaningsIndex { ProductionUnitId = farm, NursingRobot = "1", EventDate = morning }, 1 } };

            Assert.True(events.ContainsKey(new ImportBreedingEventIndex { FarmId = farm, BreederId = sow, EventDate = evening, Kind = BreedingEventKind.Weaning }));
            Assert.True(weanings.ContainsKey(new ImportBreedingArtificialWeaningsIndex { ProductionUnitId = farm, NursingRobot = "1", EventDate = evening }));
        }
    }
}
