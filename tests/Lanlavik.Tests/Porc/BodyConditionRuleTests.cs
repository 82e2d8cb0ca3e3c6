using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Results.BodyConditions;
using Lanlavik.Porc.Core.Common.Remarks;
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

        // The analysis as BodyConditionService runs it over a period: each sow's readings of its own parity.
        private static BodyConditionAnalysis Analyse(List<PreferenceBodyConditionClass> classes, params BodyConditionValue[] values)
        {
            var details = values.Select(value => new BodyConditionDetail
            {
                BodyConditionDetailKey = new BodyConditionDetailKey { BreederId = Guid.NewGuid(), Parity = value.Parity },
                ParitySemiElaboratedCriterion = new SowCareerResultSemiElaboratedCriterion(),
                NextParitySemiElaboratedCriterion = new SowCareerResultSemiElaboratedCriterion(),
                CareerSemiElaboratedCriterion = new SowCareerResultSemiElaboratedCriterion(),
                Values = { value }
            })
                .ToDictionary(detail => detail.BodyConditionDetailKey);
            return BodyConditionRule.CalculateBodyConditionAnalysis(details, classes, new List<PreferenceBodyConditionRemark>(), new List<Remark>(), new BodyConditionFilter { IsPeriodSelected = true }, null);
        }

        private static readonly BodyConditionKey WeaningWeight = new BodyConditionKey { BodyConditionKind = BodyConditionKind.Weight, BodyConditionEvent = BodyConditionEvent.Weaning };

        // A weight read while only backfat classes are set is in no class, yet the analysis runs and counts it in the
        // distribution's average bucket.
        [Fact]
        public void ReadingOfAKindWithoutClassesIsAnalysed()
        {
            var classes = new List<PreferenceBodyConditionClass> { new PreferenceBodyConditionClass { BodyConditionKind = BodyConditionKind.BackfatThickness, MaxGroup1 = 12, MaxGroup2 = 16 } };

            BodyConditionAnalysis analysis = Analyse(classes, new BodyConditionValue { BodyConditionKey = WeaningWeight, Value = 200m, Parity = 2, EventDate = new DateTime(2024, 5, 2), IsInclude = true });

            Assert.Equal(1m, analysis.DistributionGraphs.Single(item => item.BodyConditionKey == WeaningWeight && item.Id == "99").Number);
        }

        // The average column of the by-parity chart is the mean of all the readings of its kind.
        [Fact]
        public void ParityChartAverageIsTheMeanOfAllParities()
        {
            var classes = new List<PreferenceBodyConditionClass> { new PreferenceBodyConditionClass { BodyConditionKind = BodyConditionKind.Weight, MaxGroup1 = 180, MaxGroup2 = 240 } };

            BodyConditionAnalysis analysis = Analyse(classes,
                new BodyConditionValue { BodyConditionKey = WeaningWeight, Value = 200m, Parity = 2, EventDate = new DateTime(2024, 5, 2), IsInclude = true },
                new BodyConditionValue { BodyConditionKey = WeaningWeight, Value = 220m, Parity = 3, EventDate = new DateTime(2024, 6, 3), IsInclude = true });

            Assert.Equal(210m, analysis.ByParityGraphs.Single(item => item.BodyConditionKey == WeaningWeight && item.Id == "99").Average);
        }
    }
}
