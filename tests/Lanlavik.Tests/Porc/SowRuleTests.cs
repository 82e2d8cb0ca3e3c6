using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Breeding;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class SowRuleTests
    {
        // The herd state after a sow's events, read in date order: covered, nursing until a weaning that is not
        // partial, empty again after a negative ultrasonography.
        [Theory]
        [InlineData("Entry Covering", PhysiologicalHerd.Pregnant)]
        [InlineData("Entry Covering Farrowing", PhysiologicalHerd.Nursing)]
        [InlineData("Entry Covering Farrowing Weaning:WeaningPartial", PhysiologicalHerd.Nursing)]
        [InlineData("Entry Covering Farrowing Weaning:WeaningPartial Weaning:WeaningStandard", PhysiologicalHerd.ToCover)]
        [InlineData("Entry Covering Ultrasonography:UltrasonographyNegative", PhysiologicalHerd.ToCover)]
        public void PhysiologicalHerdFollowsTheEvents(string history, PhysiologicalHerd expected)
        {
            var events = history.Split(' ').Select((item, index) =>
            {
                string[] parts = item.Split(':');
                return new BreedingEvent
                {
                    Kind = (BreedingEventKind)Enum.Parse(typeof(BreedingEventKind), parts[0]),
                    Nature = parts.Length > 1 ? (BreedingEventNature)Enum.Parse(typeof(BreedingEventNature), parts[1]) : BreedingEventNature.None,
                    EventDate = new DateTime(2021, 1, 1).AddDays(20 * index),
                    Parity = 1
                };
            }).ToList();

            Assert.Equal(expected, SowRule.GetPhysiologicalHerd(events).PhysiologicalHerd);
        }

        // The parity goes up at the covering that follows a weaning; a weaning keeps its farrowing's parity and a
        // covering after a heat keeps the heat's.
        [Theory]
        [InlineData(BreedingEventKind.Farrowing, 1, BreedingEventKind.Weaning, 1)]
        [InlineData(BreedingEventKind.Weaning, 1, BreedingEventKind.Covering, 2)]
        [InlineData(BreedingEventKind.Heat, 2, BreedingEventKind.Covering, 2)]
        [InlineData(BreedingEventKind.Covering, 2, BreedingEventKind.Farrowing, 2)]
        public void NewParityAtTheEvent(BreedingEventKind last, int lastParity, BreedingEventKind current, int expected)
        {
            Assert.Equal(expected, SowRule.CalculateNewParity(0, last, BreedingEventNature.WeaningStandard, new DateTime(2021, 6, 1), lastParity, current, new DateTime(2021, 2, 1), 40));
        }
    }
}
