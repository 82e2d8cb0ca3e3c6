using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities;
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
    }
}
