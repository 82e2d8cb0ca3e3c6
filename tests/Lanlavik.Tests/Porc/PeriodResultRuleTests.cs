using System;
using System.Linq;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Results;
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

        // The period results screen's gauge column: column 1's value less the criterion's target, in standard
        // deviations, turned by the criterion's direction; no gauge for a criterion without a deviation.
        [Theory]
        [InlineData(11.5, 0.5, -1, 1.0)]
        [InlineData(13.0, 0.5, null, 2.0)]
        [InlineData(13.0, null, 1, null)]
        public void GaugeIsTheDeviationFromTheTarget(double value, double? deviation, int? direction, double? expected)
        {
            var row = new PeriodResultCriterion { Classe = "XX", NumberLiveBornPerFarrowing = (decimal)value };
            var criterion = new ResultCriterion
            {
                PropertyName = "NumberLiveBornPerFarrowing",
                TargetPreference = Preference.CareerLivebornNumberByLitterTarget,
                StandardDeviation = (decimal?)deviation,
                StandardDeviationDirection = direction
            };
            var alert = new PreferenceTargetAlert { CareerLivebornNumberByLitterTarget = 12m };

            Assert.Equal((decimal?)expected, PeriodResultRule.CalculateDifferenceGauge(row, criterion, alert));
        }
    }
}
