using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class BatchRuleTests
    {
        // As the batch service does it for a weaned-batch schedule: the expected covering window of group 2 ends at
        // weaning - (28 + 115) days and starts the day after the previous batch's window, not 3 weeks back.
        [Fact]
        public void FirstCoveringDateFollowsThePreviousBatch()
        {
            List<DateTimeInterval> intervals = BatchRule.CalculateBatchInterval(BatchesManagementMode.WeanedBatchSchedule, new DateTime(2021, 3, 1), null, 115,
                2, 7, null, 3, null, 28, 28, new DateTime(2021, 2, 10), null);

            Assert.Equal(new DateTime(2020, 9, 21), intervals[0].StartDate);
            Assert.Equal(new DateTime(2020, 10, 9), intervals[0].EndDate);
        }

        // The irregular interval goes to the irregular group when it is shorter, else to the group after it (group 1
        // after the last); an interval given in days wins over both.
        [Theory]
        [InlineData(1, 7, 4, null, 28)]
        [InlineData(7, 7, 4, null, 21)]
        [InlineData(3, 3, 2, null, 14)]
        [InlineData(4, 3, 2, null, 21)]
        [InlineData(3, 3, 2, 10, 10)]
        public void FirstCoveringDateOfIrregularGroups(int groupNo, int irregularGroupNo, int irregularInterval, int? days, int windowDays)
        {
            DateTime last = new DateTime(2021, 5, 31);

            DateTime first = BatchRule.GetFirstCoveringDate(last, groupNo, 7, irregularGroupNo, 3, irregularInterval, days, null);

            Assert.Equal(last.AddDays(1 - windowDays), first);
        }

        // Each farrowing pattern gives back the group count and weaning age its name states.
        [Fact]
        public void FarrowingPatternsGiveTheirGroupsAndWeaningAge()
        {
            foreach (string name in Enum.GetNames(typeof(BatchFarrowing)).Where(item => item.StartsWith("BatchsWeaning")))
            {
                var pattern = (BatchFarrowing)Enum.Parse(typeof(BatchFarrowing), name);
                string[] parts = name.Substring("BatchsWeaning".Length).Replace("Days", "").Split(new[] { "At" }, StringSplitOptions.None);

                Assert.Equal(byte.Parse(parts[0]), BatchRule.GetNumberGroupOfBatchFarrowing(pattern));
                Assert.Equal(int.Parse(parts[1]), BatchRule.GetWeaningAgeBatchFarrowing(pattern));
            }
        }

        // An unset pattern is the only error; an irregular pattern needs its interval and group; a field used twice in
        // the name format is refused.
        [Theory]
        [InlineData(BatchFarrowing.Empty, "A", "BatchFarrowingMandatory")]
        [InlineData(BatchFarrowing.BatchsWeaning4At28Days, "A", "BatchScheduleIrregularIntervalMandatory BatchScheduleIrregularGroupMandatory")]
        [InlineData(BatchFarrowing.BatchsWeaning4At21Days, "A-B", "")]
        [InlineData(BatchFarrowing.BatchsWeaning4At21Days, "A-A", "BatchFormatInvalid")]
        public void BatchParametersChecked(BatchFarrowing pattern, string format, string errors)
        {
            var schedule = new BatchSchedule { BatchFarrowing = pattern, GroupNumber = 4, RegularInterval = 5, DayOfWeek = DayOfWeek.Monday, BatchFormat = format };

            var result = BatchRule.CheckBatchParameter(schedule);

            Assert.Equal(errors.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(ErrorKind), result.Violations.Select(item => item.ErrorKind));
        }

        // As the batch DAL does it in covering mode: a sow's covering, farrowing and weaning all go to the batch whose
        // covering window holds the covering; a batch id no window matches is cleared; a sow covered and farrowed in another unit is left alone.
        [Fact]
        public void BreedingEventsAllocatedToTheCoveringBatch()
        {
            Guid unit = Guid.NewGuid(), elsewhere = Guid.NewGuid(), sow = Guid.NewGuid(), lateSow = Guid.NewGuid(), otherSow = Guid.NewGuid(), old = Guid.NewGuid();
            var first = new BatchAllocate { Id = old, MinCoveringDate = new DateTime(2021, 1, 4), MaxCoveringDate = new DateTime(2021, 1, 24) };
            var second = new BatchAllocate { Id = Guid.NewGuid(), MinCoveringDate = new DateTime(2021, 1, 25), MaxCoveringDate = new DateTime(2021, 2, 14) };
            var events = new List<BreedingEvent>
            {
                Event(sow, unit, BreedingEventKind.Covering, new DateTime(2021, 1, 27), 1, null),
                Event(sow, unit, BreedingEventKind.Farrowing, new DateTime(2021, 5, 21), 1, null),
                Event(sow, unit, BreedingEventKind.Weaning, new DateTime(2021, 6, 18), 1, null),
                Event(lateSow, unit, BreedingEventKind.Covering, new DateTime(2021, 3, 30), 2, old),
                Event(otherSow, elsewhere, BreedingEventKind.Covering, new DateTime(2021, 1, 10), 1, null),
                Event(otherSow, elsewhere, BreedingEventKind.Farrowing, new DateTime(2021, 5, 4), 1, null),
            };

            var sequences = BatchRule.AllocateBatchBreedingEvents(unit, BatchesManagementMode.CoveringBatchSchedule, new List<BatchAllocate> { first, second }, events, false);

            Assert.Equal(2, sequences.Count);
            Assert.All(events.Where(item => item.BreederId == sow), item => { Assert.Equal(second.Id, item.BatchId); Assert.True(item.IsReal); });
            BreedingEvent late = events.Single(item => item.BreederId == lateSow);
            Assert.Null(late.BatchId);
            Assert.True(late.IsReal);
            Assert.All(events.Where(item => item.BreederId == otherSow), item => { Assert.Null(item.BatchId); Assert.False(item.IsReal); });
        }

        // In farrowing mode the last batch has no next batch to bound it: its expected farrowing window is one full
        // interval from its start, not cut at the day before its own start.
        [Fact]
        public void LastFarrowingBatchKeepsItsWindow()
        {
            var schedule = new BatchSchedule { DayNumber = 2, GroupNumber = 3, RegularInterval = 1, WeaningAgeRegular = 28 };
            var batches = new List<BatchAllocate> { new BatchAllocate { GroupNo = 1, EventDate = new DateTime(2021, 5, 10) }, new BatchAllocate { GroupNo = 2, EventDate = new DateTime(2021, 5, 17) } };

            BatchAllocate last = BatchRule.CreateBatchAllocate(BatchesManagementMode.FarrowingBatchSchedule, schedule, batches, 115, 28)[1];

            Assert.Equal(new DateTime(2021, 5, 15), last.MinFarrowingDate);
            Assert.Equal(new DateTime(2021, 5, 21), last.MaxFarrowingDate);
        }

        private static BreedingEvent Event(Guid breeder, Guid unit, BreedingEventKind kind, DateTime date, int parity, Guid? batch)
        {
            return new BreedingEvent { Id = Guid.NewGuid(), BreederId = breeder, ProductionUnitId = unit, Kind = kind, EventDate = date, Parity = parity, BatchId = batch };
        }

        private static int ErrorKind(string name)
        {
            return (int)typeof(BusinessErrorKindsCore).GetField(name).GetValue(null);
        }
    }
}
