using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities;
using Lanlavik.Porc.Core.Common;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class CareerIntegrityRuleTests
    {
        // The career integrity check looks each pair of events up in this table: it must build (no two keys alike)
        // and give the herd that follows, e.g. an ultrasonography after a gilt entry depends on its result.
        [Fact]
        public void EventTableGivesTheNextHerd()
        {
            var rules = CareerIntegrityRule.LoadCareerIntegrityBreedingEventRule();

            Assert.Equal(PhysiologicalHerd.Other, rules[new CareerIntegrityBreedingEventRule
            {
                PhysiologicalHerd = PhysiologicalHerd.Gestation, EventKind = BreedingEventKind.Entry, EventNature = BreedingEventNature.GiltEntry,
                NextEventKind = BreedingEventKind.Ultrasonography, NextEventNature = BreedingEventNature.Ultrasonography,
            }]);
            Assert.Equal(PhysiologicalHerd.Paro, rules[new CareerIntegrityBreedingEventRule
            {
                PhysiologicalHerd = PhysiologicalHerd.Paro, EventKind = BreedingEventKind.Exit, EventNature = BreedingEventNature.Transfer,
                NextEventKind = BreedingEventKind.Entry, NextEventNature = BreedingEventNature.ParoEntry,
            }]);
        }

        // A sow transferred out and back in with a paro entry has her later events checked too: the report holds a
        // row for each of her events.
        [Fact]
        public void EventsAfterAParoEntryAreStillChecked()
        {
            Guid unit = Guid.NewGuid();
            var sow = new CareerIntegritySow<CareerIntegrityBreedingEvent> { FarmId = Guid.NewGuid(), Id = Guid.NewGuid(), AdditionalNo = "S1", BirthDate = new DateTime(2023, 1, 1) };
            sow.BreedingEvents.Add(new CareerIntegrityBreedingEvent { ProductionUnitId = unit, Parity = 1, EventDate = new DateTime(2023, 7, 1), Kind = BreedingEventKind.Entry, Nature = BreedingEventNature.GiltEntry });
            sow.BreedingEvents.Add(new CareerIntegrityBreedingEvent { ProductionUnitId = unit, Parity = 1, EventDate = new DateTime(2023, 7, 10), Kind = BreedingEventKind.Exit, Nature = BreedingEventNature.Transfer });
            sow.BreedingEvents.Add(new CareerIntegrityBreedingEvent { ProductionUnitId = unit, Parity = 1, EventDate = new DateTime(2023, 7, 20), Kind = BreedingEventKind.Entry, Nature = BreedingEventNature.ParoEntry });
            sow.BreedingEvents.Add(new CareerIntegrityBreedingEvent { ProductionUnitId = unit, Parity = 1, EventDate = new DateTime(2023, 8, 1), Kind = BreedingEventKind.Covering, Nature = BreedingEventNature.Covering });
            var definitions = Enum.GetValues(typeof(Preference)).Cast<Preference>().Select(id => new PreferenceDefinition { PreferenceId = id }).ToList();

            List<CareerIntegrityReport> report = CareerIntegrityRule.Check(new List<CareerIntegritySow<CareerIntegrityBreedingEvent>> { sow }, CareerIntegrityRule.LoadCareerIntegrityBreedingEventRule(), false, new PreferenceLimit(), definitions, true).Value;

            Assert.Equal(new[] { BreedingEventKind.Entry, BreedingEventKind.Exit, BreedingEventKind.Entry, BreedingEventKind.Covering }, report.Select(item => item.EventKind).ToArray());
        }
    }
}
