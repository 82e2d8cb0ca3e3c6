/*
 * Tests the livestock inventory rule on hand-built animals, using fixed closing days that cut
 * pregnancy into periods. CalculateInventory fills the inventory's totals, its batch rows, its
 * average age and its parity shares in place. The first test checks all of these on a small herd.
 * The theory checks that each pregnancy duration is counted in exactly one of the five periods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Results.LivestockInventory;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class LivestockInventoryRuleTests
    {
        /// <summary>
        /// These closing days cut pregnancy into five periods; the theory below checks 30, 31, 90,
        /// 110 and 111 as the boundary cases.
        /// </summary>
        private static readonly PreferenceLivestockInventory Periods = new PreferenceLivestockInventory { PregnancyPeriod1LastDayNo = 30, PregnancyPeriod2LastDayNo = 60, PregnancyPeriod3LastDayNo = 90, PregnancyPeriod4LastDayNo = 110 };

        // As the livestock inventory service does it once the animals are loaded: totals by herd state and gilt
        // status, one row per known batch plus one for females without batch (first), old and culled sows to
        // replace, the average age in months and each parity's share of the females.
        [Fact]
        public void HerdSummedByStateBatchAndParity()
        {
            var batch = new Batch { Id = Guid.NewGuid(), Name = "B1", EventDate = new DateTime(2021, 3, 1) };
            var inventory = new EntityLivestockInventory { Preference = Periods };
            // One boar and four females with parities 0, 3, 8 and 12; the last female's batch is
            // not in the batch list, so no batch row of its own is expected for it.
            inventory.Animals.Add(new AnimalLivestockInventory { Sex = Sex.Male });
            inventory.Animals.Add(Female(GiltStatus.None, 3, PhysiologicalHerd.Nursing, batch.Id, 730, null, 11));
            inventory.Animals.Add(Female(GiltStatus.None, 8, PhysiologicalHerd.Pregnant, batch.Id, 1461, 45, null, true));
            inventory.Animals.Add(Female(GiltStatus.Cycled, 0, PhysiologicalHerd.ToCover, null, 240, null, null));
            inventory.Animals.Add(Female(GiltStatus.None, 12, PhysiologicalHerd.Nursing, Guid.NewGuid(), null, null, null));

            LivestockInventoryRule.CalculateInventory(inventory, new List<Batch> { batch }, inventory.Preference);

            // The sows are the three females with a parity above 0; the parity-0 female is the
            // cycled gilt.
            Assert.Equal(new[] { 1, 4, 3, 1 }, new[] { inventory.TotalBoars, inventory.TotalFemales, inventory.TotalSows, inventory.TotalCycledGilts });
            // Only the first nursing female brings 11 piglets, since the other has none, and her
            // 45 days of pregnancy fall in period 2, which runs from 31 to 60.
            Assert.Equal(new[] { 1, 1, 1, 2, 11, 1 }, new[] { inventory.TotalToCover, inventory.TotalCycledGiltsToCover, inventory.TotalPregnant, inventory.TotalNursing, inventory.TotalSucklingPigletsLeft, inventory.TotalPregnancyPeriod2 });
            Assert.Equal(new[] { Guid.Empty, batch.Id }, inventory.Batches.Select(item => item.BatchId));
            BatchLivestockInventory row = inventory.Batches[1];
            // The batch row holds the nursing parity-3 female and the pregnant parity-8 female
            // that is to be culled.
            Assert.Equal(new int?[] { 2, 1, 11, 1, 1, 1, 1 }, new[] { row.FemaleTotal, row.Nursing, row.SucklingPigletsLeft, row.ParityOver, row.ToReform, row.ToReplace, row.PregnancyPeriod2 });
            // The three ages given, 730, 1461 and 240, average about 810 days, which is expected
            // as 26.6 months.
            Assert.Equal(26.6m, inventory.AverageInventoryAges);
            // Each of the four females is a 25% share; no female has parity 1, which gives 0.0.
            Assert.Equal(new decimal?[] { 25.0m, 0.0m, 25.0m, 25.0m }, new[] { 0, 1, 3, 10 }.Select(parity => inventory.Parities[parity].FemaleRate));
        }

        // Each pregnancy duration falls in one period, the limits belonging to the period they close.
        [Theory]
        [InlineData(30, 1)]
        [InlineData(31, 2)]
        [InlineData(90, 3)]
        [InlineData(110, 4)]
        [InlineData(111, 5)]
        public void PregnancyDurationInItsPeriod(int duration, int period)
        {
            var inventory = new EntityLivestockInventory();
            // A pregnant female of parity 2 that has only a pregnancy duration set.
            inventory.Animals.Add(Female(GiltStatus.None, 2, PhysiologicalHerd.Pregnant, null, null, duration, null));

            LivestockInventoryRule.CalculateInventory(inventory, new List<Batch>(), Periods);

            int[] totals = { inventory.TotalPregnancyPeriod1, inventory.TotalPregnancyPeriod2, inventory.TotalPregnancyPeriod3, inventory.TotalPregnancyPeriod4, inventory.TotalPregnancyPeriod5 };
            // Exactly one period counts the female, and all the others stay at 0.
            Assert.Equal(Enumerable.Range(1, 5).Select(item => item == period ? 1 : 0), totals);
        }

        /// <summary>
        /// The parameters are, in order: status, parity, herd state, batch id, age, pregnancy
        /// duration, piglets left and the cull flag.
        /// </summary>
        private static AnimalLivestockInventory Female(GiltStatus status, int parity, PhysiologicalHerd herd, Guid? batch, int? age, int? pregnancy, int? piglets, bool toCull = false)
        {
            return new AnimalLivestockInventory { Sex = Sex.Female, GiltStatus = status, EventParity = parity, PhysiologicalHerd = herd, BatchId = batch, InventoryAge = age, PregnancyDuration = pregnancy, SucklingPigletsLeft = piglets, ToCull = toCull };
        }
    }
}
