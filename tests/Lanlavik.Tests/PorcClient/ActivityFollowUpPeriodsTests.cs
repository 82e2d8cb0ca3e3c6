using System;
using System.Linq;
using Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    public class ActivityFollowUpPeriodsTests
    {
        // The activity follow-up's columns are the filter's periods, ending with the month of the last activity; the
        // grid's other period columns are empty, and a click on one of them or on the total opens no log of an empty
        // period (the result module opens its logs over these periods).
        [Fact]
        public void ThreeMonthsEndingInMarchFillTheFirstThreeOfTheTwelvePeriodColumns()
        {
            var filter = new FilterActivityFollowUp
            {
                ProductionUnitId = Guid.NewGuid(),
                PeriodDuration = ActivityFollowUpPeriodDuration.Month,
                PeriodNumber = 3,
                LastActivityDate = new DateTime(2026, 3, 15),
            };

            var intervals = ActivityFollowUpRule.CreateDateTimeIntervals(filter);

            Assert.Equal(12, intervals.Count);
            Assert.Equal(new[] { new DateTime(2026, 1, 1), new DateTime(2026, 2, 1), new DateTime(2026, 3, 1) },
                intervals.Take(3).Select(interval => interval.StartDate));
            Assert.Equal(new DateTime(2026, 3, 31), intervals[2].EndDate);
            Assert.All(intervals.Skip(3), interval => Assert.Equal(DateTime.MinValue, interval.StartDate));
        }
    }
}
