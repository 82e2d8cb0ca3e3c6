using System;
using System.Linq;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class PeriodResultRuleTests
    {
        // The period results screen takes its four columns left to right: period columns with dates and a unit, then at
        // most one target, difference and gauge, a gauge only after a target, and no gap before a filled column.
        [Theory]
        [InlineData("Period Target DifferenceValue DifferenceGauge", "")]
        [InlineData("Period Target Period None", "KindTargetInvalid")]
        [InlineData("Period DifferenceGauge None None", "KindTargetInvalid")]
        [InlineData("Period None Target None", "KindError")]
        [InlineData("Period Target Target None", "KindTargetInvalid")]
        public void ColumnsAreCheckedInOrder(string kinds, string expected)
        {
            var filter = new FilterPeriodResult();
            var columnKinds = kinds.Split(' ').Select(name => (PeriodResultKind)Enum.Parse(typeof(PeriodResultKind), name)).ToArray();
            for (int i = 0; i < 4; i++)
            {
                var column = filter.FilterPeriodResultColumns[i];
                column.Kind = columnKinds[i];
                column.DateFrom = new DateTime(2024, 1, 1);
                column.DateTo = new DateTime(2024, 3, 31);
                column.SowFilterResult.ProductionUnitIds.Add(Guid.NewGuid());
            }

            var result = PeriodResultRule.Check(filter);

            Assert.Equal(expected.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(name => (int)typeof(BusinessErrorKindsCore.PeriodResult).GetField(name).GetValue(null)),
                result.AllErrors().Select(item => item.ErrorKind));
        }
    }
}
