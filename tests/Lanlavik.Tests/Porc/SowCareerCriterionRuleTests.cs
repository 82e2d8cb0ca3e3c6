using System.Linq;
using Lanlavik.Porc.Core.Breeding.Results;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class SowCareerCriterionRuleTests
    {
        // As the work sheet services call it: counters of the sow's events, then career results.
        [Fact]
        public void CareerResultsOfOneLitter()
        {
            var counters = SowCareerCriterionRule.CalculationCareerCriteriaCounters(SowLitter.Events(), SowLitter.Entry.AddDays(250), 125, 35, 35, true);
            var career = SowCareerCriterionRule.CalculationCareerResults(counters).Values.Single(item => item.Parity == 0);

            Assert.Equal(115m, career.AveragePregnancyDuration);
            Assert.Equal(28m, career.AverageLactationDuration);
            Assert.Equal(5m, career.AverageIntervalWeaningFirstCovering);
            Assert.Equal(12m, career.LivebornByParity);
            Assert.Equal(11m, career.WeanedByByParity);
            Assert.Equal(8.33m, decimal.Round(career.LossRateOnLiveBorn.Value, 2));
        }

        // A weaning recorded without weight must not break the results (it gave a division by zero).
        [Theory]
        [InlineData(null, null)]
        [InlineData(66.0, 6.0)]
        public void WeaningWeightAverageOnlyOverWeighedPiglets(double? weanedTotalWeight, double? expectedAverage)
        {
            var counters = SowCareerCriterionRule.CalculationCareerCriteriaCounters(SowLitter.Events((decimal?)weanedTotalWeight), SowLitter.Entry.AddDays(250), 125, 35, 35, false);
            var career = SowCareerCriterionRule.CalculationCareerResults(counters).Values.Single();

            Assert.Equal((decimal?)expectedAverage, career.WeanedByWeightAverageValue);
        }

        // A litter of 3 still born and no live piglet leaves the loss rates empty (it gave a division by zero).
        [Fact]
        public void LitterWithoutLiveBornHasNoLossRate()
        {
            var events = SowLitter.Events();
            var farrowing = events.OfType<SowCareerResultBreedingFarrowing>().Single();
            farrowing.LivebornNumber = 0;
            farrowing.StillbornNumber = 3;
            farrowing.TotalBornNumber = 3;
            events.OfType<SowCareerResultBreedingWeaning>().Single().WeanedByNumber = 0;
            var counters = SowCareerCriterionRule.CalculationCareerCriteriaCounters(events, SowLitter.Entry.AddDays(250), 125, 35, 35, true);
            var career = SowCareerCriterionRule.CalculationCareerResults(counters).Values.Single(item => item.Parity == 0);

            Assert.Equal(0m, career.LivebornByParity);
            Assert.Null(career.EarlyLossRateOnLiveBorn);
            Assert.Null(career.LossRateOnLiveBorn);
        }

        // An abortion 20 days after covering, followed by an adoptive weaning in the same parity, ends the parity: a late abortion.
        [Fact]
        public void AbortionFollowedByAdoptiveWeaningIsLate()
        {
            var counters = SowCareerCriterionRule.CalculationCareerCriteriaCounters(SowLitter.Events(null, false, true), SowLitter.Entry.AddDays(250), 125, 35, 35, false);

            Assert.Equal(1, counters.Single().LateAbortionParityNumber);
        }
    }
}
