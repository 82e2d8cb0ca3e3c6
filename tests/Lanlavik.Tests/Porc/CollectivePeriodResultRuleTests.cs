using System;
using System.Linq;
using Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class CollectivePeriodResultRuleTests
    {
        // The periods offered by the collective period results, latest first: Monday-to-Sunday weeks across a year end, calendar quarters.
        [Theory]
        [InlineData(CollectivePeriodResultKind.Week, "2021-01-04/2021-01-10 2020-12-28/2021-01-03 2020-12-21/2020-12-27 2020-12-14/2020-12-20")]
        [InlineData(CollectivePeriodResultKind.Quater, "2021-01-01/2021-03-31 2020-10-01/2020-12-31")]
        public void PeriodsCoverTheRequestedDates(CollectivePeriodResultKind kind, string expected)
        {
            var periods = CollectivePeriodResultRule.LoadCollectivePeriodSelect(kind, new DateTime(2020, 12, 20), new DateTime(2021, 1, 10), "FR");

            Assert.Equal(expected, string.Join(" ", periods.Select(item => item.StartDate.Value.ToString("yyyy-MM-dd") + "/" + item.EndDate.Value.ToString("yyyy-MM-dd"))));
        }

        // The chart bands over a min-max span of 8 step by 1, from 0 to 8.
        [Fact]
        public void MinMaxBandsOfASmallSpan()
        {
            Assert.Equal(new decimal[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }, CollectivePeriodResultRule.GetIntervalsWithMinMax(0, 8));
        }
    }
}
