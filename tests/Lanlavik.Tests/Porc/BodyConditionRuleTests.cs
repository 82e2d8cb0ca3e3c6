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
    }
}
