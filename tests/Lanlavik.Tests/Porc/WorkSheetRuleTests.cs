using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Breeding.WorkSheets;
using Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class WorkSheetRuleTests
    {
        // The weaning worksheet's week and batch lookups (its filter's choices), as its module builds them from the
        // sows loaded: one week per expected week (Monday to Sunday) and one batch per expected batch, by date, each
        // with its sow count; a sow without an expected date or batch is in neither.
        [Fact]
        public void WeaningWorksheetWeeksAndBatchesCountTheirSows()
        {
            Guid early = Guid.NewGuid(), late = Guid.NewGuid();
            var sows = new List<WorkSheetBreedingWeaning>
            {
                new WorkSheetBreedingWeaning { ExpectedWeekId = "202411", ExpectedDate = new DateTime(2024, 3, 14), ExpectedBatchId = late, ExpectedBatchName = "B2", ExpectedBatchDate = new DateTime(2024, 3, 20) },
                new WorkSheetBreedingWeaning { ExpectedWeekId = "202411", ExpectedDate = new DateTime(2024, 3, 17), ExpectedBatchId = late, ExpectedBatchName = "B2", ExpectedBatchDate = new DateTime(2024, 3, 20) },
                new WorkSheetBreedingWeaning { ExpectedWeekId = "202410", ExpectedDate = new DateTime(2024, 3, 4), ExpectedBatchId = early, ExpectedBatchName = "B1", ExpectedBatchDate = new DateTime(2024, 3, 6) },
                new WorkSheetBreedingWeaning { ExpectedWeekId = "202412" },
            };

            List<WorkSheetWeek> weeks = WorkSheetRule.InitLookupWorkSheetWeek(sows.Cast<IWorkSheetWeek>().ToList(), "FR").ToList();
            List<WorkSheetBatch> batches = WorkSheetRule.InitLookupWorkSheetBatch(sows.Cast<IWorkSheetBatch>().ToList()).ToList();

            Assert.Equal(new[] { "10", "11" }, weeks.Select(w => w.WeekNo));
            Assert.Equal(new DateTime(2024, 3, 11), weeks[1].DateFrom);
            Assert.Equal(new DateTime(2024, 3, 17), weeks[1].DateTo);
            Assert.Equal(2, weeks[1].SowsNumber);
            Assert.Equal(new Guid?[] { early, late }, batches.Select(b => b.BatchId));
            Assert.Equal(new[] { 1, 2 }, batches.Select(b => b.SowsNumber));
        }
    }
}
