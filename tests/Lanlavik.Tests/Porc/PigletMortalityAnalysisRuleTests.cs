/*
 * Tests the piglet mortality analysis on death rows that all point to one litter of 12 live born.
 * ComputePigletMortalityAnalyses fills the result list and several detail lists that the caller
 * supplies. The tests read only the results and the list in the changes position. The first test
 * groups deaths by cause, by age group and by farrowing month. The second groups them by batch
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class PigletMortalityAnalysisRuleTests
    {
        // As the analysis service calls it: one litter of 12 with 2 piglets crushed at 2 days and 1 weak at 10 days.
        [Fact]
        public void DeathsByCauseAgeGroupAndFarrowingMonth()
        {
            Guid litter = Guid.NewGuid();
            DateTime farrowing = new DateTime(2024, 3, 4);
            // Every row shares the litter, the farrowing date, the 12 live born and the 3 dead;
            // the death date is the farrowing date plus the age in days.
            Func<string, int, int, PigletMortalityAnalysisAnimal> dead = (cause, number, age) => new PigletMortalityAnalysisAnimal
            {
                BreederId = Guid.NewGuid(), BreedingEventId = litter, Parity = 1, FarrowingDate = farrowing, TotalLiveBorn = 12, TotalDead = 3,
                PigletMortalityId = Guid.NewGuid(), PigletMortalityCause = cause, PigletMortalityNumber = number, PigletMortalityAge = age, PigletMortalityDate = farrowing.AddDays(age)
            };
            var results = new List<PigletMortalityAnalysisResult>();
            var changes = new List<PigletMortalityAnalysisDetail>();
            // After the results list come five detail lists, and the second of them, changes, is
            // the only one checked.
            PigletMortalityAnalysisRule.ComputePigletMortalityAnalyses("FR", new List<PigletMortalityAnalysisAnimal> { dead("Crushed", 2, 2), dead("Weak", 1, 10) },
                new PreferencePigletMortality { MaxAgeGroup1 = 3, MaxAgeGroup2 = 7 }, PigletMortalityPeriodEvent.Farrowing, PigletMortalityPeriodIncrement.ByMonth, false,
                results, new List<PigletMortalityAnalysisDetail>(), changes, new List<PigletMortalityAnalysisDetail>(), new List<PigletMortalityAnalysisDetail>(), new List<PigletMortalityAnalysisDetail>());

            // Crushed comes first with 2 of the 3 deaths; 2/3 is 66.67%, and the expected 66.6
            // shows that one decimal is kept without rounding up.
            var crushed = results[0];
            Assert.Equal("Crushed", crushed.PigletMortalityCause);
            Assert.Equal(66.6m, crushed.Rate);
            // Age 2 is within MaxAgeGroup1, which is 3.
            Assert.Equal(2, crushed.AgeGroup1Number);
            // Age 10 is beyond MaxAgeGroup2, which is 7, so it falls in group 3.
            Assert.Equal(1, results[1].AgeGroup3Number);
            var crushedInMarch = changes.Single(item => item.PigletMortalityCause == "Crushed");
            // The group is the farrowing month written as year times 100 plus month: 2024 and 3
            // give 202403.
            Assert.Equal(202403, crushedInMarch.Group);
            // 2 deaths out of 12 live born is 16.67%, again kept as 16.6.
            Assert.Equal(16.6m, crushedInMarch.Rate);
        }

        // By batch: the 2 piglets crushed in a litter of 12 of batch "B10" give the batch a rate of 16.6.
        [Fact]
        public void DeathRateByBatch()
        {
            var crushed = new PigletMortalityAnalysisAnimal
            {
                BreederId = Guid.NewGuid(), BreedingEventId = Guid.NewGuid(), Parity = 1, FarrowingDate = new DateTime(2024, 3, 4), TotalLiveBorn = 12, TotalDead = 2,
                BatchId = Guid.NewGuid(), BatchName = "B10", BatchEventDate = new DateTime(2024, 3, 1),
                PigletMortalityId = Guid.NewGuid(), PigletMortalityCause = "Crushed", PigletMortalityNumber = 2, PigletMortalityAge = 2, PigletMortalityDate = new DateTime(2024, 3, 6)
            };
            var changes = new List<PigletMortalityAnalysisDetail>();
            // With a null period event and increment and the batch flag set to true, the grouping
            // is by batch rather than by month.
            PigletMortalityAnalysisRule.ComputePigletMortalityAnalyses("FR", new List<PigletMortalityAnalysisAnimal> { crushed },
                new PreferencePigletMortality { MaxAgeGroup1 = 3, MaxAgeGroup2 = 7 }, null, null, true,
                new List<PigletMortalityAnalysisResult>(), new List<PigletMortalityAnalysisDetail>(), changes, new List<PigletMortalityAnalysisDetail>(), new List<PigletMortalityAnalysisDetail>(), new List<PigletMortalityAnalysisDetail>());

            var batch = changes.Single(item => item.PigletMortalityCause == "Crushed");
            // The detail group is named after the batch.
            Assert.Equal("B10", batch.GroupName);
            Assert.Equal(16.6m, batch.Rate);
        }
    }
}
