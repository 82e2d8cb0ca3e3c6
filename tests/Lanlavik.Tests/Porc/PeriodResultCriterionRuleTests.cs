/*
 * Runs the period result chain on the one-litter sow from SowLitter.
 * CalculationOfSemiElaboratedG3TCriteria takes a map from production unit to end date, the sow's
 * events, today, the period start and end, the calculation kind and an optional parity, and
 * returns one item per class. CalculationOfSumSemiElaboratedG3TCriteria folds those items by
 * class, and CalculationG3TPeriodResults turns them into results under a specification. Each call
 * feeds the next, and the results step is always given an IFIP specification, even when the
 * criteria were built as Export. The abortion tests stop after the first step and read its parity
 * counters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;
using Lanlavik.Porc.Core.Common.Specifications;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class PeriodResultCriterionRuleTests
    {
        // As the period result service chains it: semi-elaborated criteria, their sums, then the G3T results.
        [Theory]
        [InlineData(BreedingCalculationKind.IFIP)]
        [InlineData(BreedingCalculationKind.Export)]
        public void PeriodResultsOfOneLitter(BreedingCalculationKind kind)
        {
            // Today is 250 days after entry, and the period runs from entry to the day before
            // today.
            DateTime today = SowLitter.Entry.AddDays(250);
            var semiElaborated = PeriodResultCriterionRule.CalculationOfSemiElaboratedG3TCriteria(
                new Dictionary<Guid, DateTime?> { { SowLitter.ProductionUnitId, today } }, SowLitter.Events(), today, SowLitter.Entry, today.AddDays(-1),
                kind, null, 35, 150, 100, 35, new Dictionary<Guid, int>(), new Dictionary<Guid, BatchesManagementMode>());
            // The per-class items are summed before the results are computed.
            var sums = PeriodResultCriterionRule.CalculationOfSumSemiElaboratedG3TCriteria(semiElaborated);
            // Single: without a parity argument, the one litter gives a single result row.
            var result = PeriodResultCriterionRule.CalculationG3TPeriodResults(sums, new Specification { BreedingCalculation = BreedingCalculationKind.IFIP }).Single();

            Assert.Equal(1, result.NumberFarrowings);
            // The farrowing gives 12 live born.
            Assert.Equal(12m, result.NumberLiveBornPerFarrowing);
            Assert.Equal(115m, result.AveragePregnancyDuration);
            Assert.Equal(28m, result.AverageLactationDuration);
            // 11 weaned at the one weaning.
            Assert.Equal(11m, result.NumberWeaningWeanedByPerWeaning);
            // Loss on live born is (12 - 11) / 12 = 8.33 %.
            Assert.Equal(8.33m, decimal.Round(result.LossPercentageOnLiveBorn.Value, 2));
        }

        // Results per parity over a period that ends before the first weaning: parities 1 and 2 have a weaning share of 0.
        [Fact]
        public void PeriodWithoutWeaningByParity()
        {
            DateTime today = SowLitter.Entry.AddDays(250);
            // Parity 2 splits the criteria by parity class; the period ends 160 days after entry.
            var semiElaborated = PeriodResultCriterionRule.CalculationOfSemiElaboratedG3TCriteria(
                new Dictionary<Guid, DateTime?> { { SowLitter.ProductionUnitId, today } }, SowLitter.Events(), today, SowLitter.Entry, SowLitter.Entry.AddDays(160),
                BreedingCalculationKind.IFIP, 2, 35, 150, 100, 35, new Dictionary<Guid, int>(), new Dictionary<Guid, BatchesManagementMode>());
            // The semi-elaborated items go to the results step without summing, so each class
            // keeps its own row.
            var results = PeriodResultCriterionRule.CalculationG3TPeriodResults(semiElaborated, new Specification { BreedingCalculation = BreedingCalculationKind.IFIP });

            // Only classes "01" and "02" are compared, in the order the results return them.
            Assert.Equal(new decimal?[] { 0m, 0m }, results.Where(item => item.Classe == "01" || item.Classe == "02").Select(item => item.RankNWeaningsRate));
        }

        // Summed by class, each class keeps its own dates: the second class starts with its own item.
        [Fact]
        public void SumsByClassKeepTheirDates()
        {
            // Both items end 30 days after entry.
            DateTime end = SowLitter.Entry.AddDays(30);
            // Two hand-built items of different classes, starting 10 days apart.
            var sums = PeriodResultCriterionRule.CalculationOfSumSemiElaboratedG3TCriteria(new List<PeriodResultSemiElaboratedCriterion>
            {
                new PeriodResultSemiElaboratedCriterion { Classe = "01", ProductionUnitId = SowLitter.ProductionUnitId, StartDate = SowLitter.Entry, EndDate = end },
                new PeriodResultSemiElaboratedCriterion { Classe = "02", ProductionUnitId = SowLitter.ProductionUnitId, StartDate = SowLitter.Entry.AddDays(10), EndDate = end },
            });

            // One sum per class; the second sum's start date comes from its own item, not from the
            // first class.
            Assert.Equal(new DateTime?[] { SowLitter.Entry, SowLitter.Entry.AddDays(10) }, sums.Select(item => item.StartDate));
        }

        // An abortion 20 days after covering, followed by an adoptive weaning in the same parity, ends the parity: not an early abortion.
        [Theory]
        [InlineData(BreedingCalculationKind.IFIP)]
        [InlineData(BreedingCalculationKind.Export)]
        public void AbortionFollowedByAdoptiveWeaningEndsTheParity(BreedingCalculationKind kind)
        {
            DateTime today = SowLitter.Entry.AddDays(250);
            // The same event list that the next test edits; here it is used unchanged.
            var semiElaborated = PeriodResultCriterionRule.CalculationOfSemiElaboratedG3TCriteria(
                new Dictionary<Guid, DateTime?> { { SowLitter.ProductionUnitId, today } }, SowLitter.Events(null, false, true), today, SowLitter.Entry, today.AddDays(-1),
                kind, null, 35, 150, 100, 35, new Dictionary<Guid, int>(), new Dictionary<Guid, BatchesManagementMode>());

            // Counted as an abortion of the parity…
            Assert.Equal(1, semiElaborated.Sum(item => item.AbortionParityNumber ?? 0));
            // …and not as an early abortion.
            Assert.Equal(0, semiElaborated.Sum(item => item.EarlyAbortionParityNumber ?? 0));
        }

        // An abortion 40 days after covering, followed by a return to heat in the same parity, is an early abortion.
        [Theory]
        [InlineData(BreedingCalculationKind.IFIP)]
        [InlineData(BreedingCalculationKind.Export)]
        public void AbortionFollowedByHeatIsEarly(BreedingCalculationKind kind)
        {
            DateTime today = SowLitter.Entry.AddDays(250);
            var events = SowLitter.Events(null, false, true);
            // events[2] moves to 70 days after entry and events[3] becomes a heat with no nature.
            // This gives the 40-day abortion followed by a heat that the test name describes.
            events[2].EventDate = SowLitter.Entry.AddDays(70);
            events[3].Kind = BreedingEventKind.Heat;
            events[3].Nature = BreedingEventNature.None;
            var semiElaborated = PeriodResultCriterionRule.CalculationOfSemiElaboratedG3TCriteria(
                new Dictionary<Guid, DateTime?> { { SowLitter.ProductionUnitId, today } }, events, today, SowLitter.Entry, today.AddDays(-1),
                kind, null, 35, 150, 100, 35, new Dictionary<Guid, int>(), new Dictionary<Guid, BatchesManagementMode>());

            // The counters switch over from those in the previous test: no plain abortion…
            Assert.Equal(0, semiElaborated.Sum(item => item.AbortionParityNumber ?? 0));
            // …and one early abortion.
            Assert.Equal(1, semiElaborated.Sum(item => item.EarlyAbortionParityNumber ?? 0));
        }
    }
}
