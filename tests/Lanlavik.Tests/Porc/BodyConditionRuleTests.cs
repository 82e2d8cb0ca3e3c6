using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Results.BodyConditions;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class BodyConditionRuleTests
    {
        // Batch graphs are keyed by the batch date (yyMMdd), as the evolution counters build them: a reading of a batch
        // already charted is found, one of another batch is not.
        [Fact]
        public void ReadingOfAChartedBatchExists()
        {
            var key = new BodyConditionKey { BodyConditionKind = BodyConditionKind.Weight, BodyConditionEvent = BodyConditionEvent.Weaning };
            var charted = new Batch { Id = Guid.NewGuid(), EventDate = new DateTime(2024, 3, 5) };
            var other = new Batch { Id = Guid.NewGuid(), EventDate = new DateTime(2024, 4, 2) };
            var graphs = new List<BodyConditionGraph> { new BodyConditionGraph { BodyConditionKey = key, Id = "240305" } };
            var batches = new List<Batch> { charted, other };

            Assert.True(BodyConditionRule.Exits(new BodyConditionValue { BodyConditionKey = key, BatchId = charted.Id }, graphs, batches));
            Assert.False(BodyConditionRule.Exits(new BodyConditionValue { BodyConditionKey = key, BatchId = other.Id }, graphs, batches));
        }

        // A double click on a bar of the class chart (ResultBodyConditionModule, code 0) lists the sows whose reading of
        // the bar's kind and event, at their own parity, falls in the bar's class; sows gone out are left out on demand.
        [Fact]
        public void ClassBarListsTheSowsOfItsClass()
        {
            var key = new BodyConditionKey { BodyConditionKind = BodyConditionKind.BackfatThickness, BodyConditionEvent = BodyConditionEvent.Weaning };
            var classes = new PreferenceBodyConditionClass { MaxGroup1 = 12, MaxGroup2 = 16, MaxGroup3 = 20 };
            Func<int, decimal, DateTime?, BodyConditionDetail> sow = (parity, value, output) => new BodyConditionDetail
            {
                BodyConditionDetailKey = new BodyConditionDetailKey { BreederId = Guid.NewGuid(), Parity = parity },
                OutputDate = output,
                Values = { new BodyConditionValue { BodyConditionKey = key, Value = value, Parity = 2, IsInclude = true } }
            };
            var inClass2 = sow(2, 14m, null);
            var gone = sow(2, 15m, new DateTime(2024, 5, 1));
            var details = new List<BodyConditionDetail> { inClass2, gone, sow(2, 10m, null), sow(3, 14m, null) };

            Assert.Equal(new[] { inClass2 }, BodyConditionRule.GetBodyConditionDetailGraphClass(details, classes, true, key, "02"));
            Assert.Equal(2, BodyConditionRule.GetBodyConditionDetailGraphClass(details, classes, false, key, "02").Count);
        }
    }
}
