/*
 * Exercises the sow fertility analysis of FertilityAnalysisRule.
 * CalculationSowFertilityAnalysisCriteriaCounters turns a list of events into per-period counters.
 * SumFertilityAnalysisCriteriaCounters adds them per unit. CalculationFertilityAnalysisCriteria
 * turns counters into rates, and CreateFertilityAnalysisGrid lays them out in rows. The Sow and
 * Filter helpers share the static Unit id, so every event falls in the unit the filter selects.
 * CheckSowFilter and InitPeriodDateEnd are also tested on their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses;
using Lanlavik.Porc.Core.Breeding.Results.LastInformations;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Results;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class FertilityAnalysisRuleTests
    {
        private static readonly Guid Unit = Guid.NewGuid();

        /// <summary>One sow's events as FertilityAnalysisDal loads them: kind, nature, date, parity, then the outcome figures.</summary>
        private static IEnumerable<FertilityAnalysisBreedingEvent> Sow(int parity, params object[] kindNatureDate)
        {
            // One new id per call, so all events passed in one call belong to a single sow. Events
            // from separate calls get different sows unless BreederId is reassigned.
            var sowId = Guid.NewGuid();
            // The arguments are read as triples. A count that is not a multiple of three throws
            // when the missing items are indexed.
            for (int i = 0; i < kindNatureDate.Length; i += 3)
            {
                var e = new FertilityAnalysisBreedingEvent
                {
                    ProductionUnitId = Unit, BreederId = sowId, IsReal = true, CoveringInUPList = true, EventParity = parity,
                    EventKind = (BreedingEventKind)kindNatureDate[i], EventNature = (BreedingEventNature)kindNatureDate[i + 1], EventDate = DateTime.Parse((string)kindNatureDate[i + 2]),
                };
                // Only a covering gets a covering event id.
                e.CoveringEventId = e.EventKind == BreedingEventKind.Covering ? Guid.NewGuid() : (Guid?)null;
                // Each farrowing gets 12 live born and 1 stillborn, which is 13 total born.
                e.LiveBorn = e.EventKind == BreedingEventKind.Farrowing ? 12 : (int?)null;
                e.StillBorn = e.EventKind == BreedingEventKind.Farrowing ? 1 : (int?)null;
                // An output is declared empty by default. Callers can overwrite this.
                e.Pregnancy = e.EventKind == BreedingEventKind.Output ? PregnancyState.Empty : (PregnancyState?)null;
                yield return e;
            }
        }

        private static FilterSowFertilityAnalysis Filter()
        {
            // Three periods of one month each, ending on the period end date. These give the
            // April, May and June columns the assertions index.
            var filter = new FilterSowFertilityAnalysis { IsPeriodSelected = true, PeriodEndDate = new DateTime(2024, 6, 30), PeriodNumber = 3, PeriodDuration = FertilityAnalysisPeriodDuration.Months };
            filter.ProductionUnitIds.Add(Unit);
            return filter;
        }

        // As SowFertilityAnalysisService computes the synthesis over three months: a gilt returns 21 days after her April
        // covering and farrows from the second one; a sow covered in May is found empty and leaves empty. The counters per
        // month are summed per unit, then turned into rates and the grid the screen shows.
        [Fact]
        public void CoveringsFollowedToTheirOutcomeGiveRatesPerMonth()
        {
            // The gilt's coverings are 21 days apart, and the farrowing comes 114 days after the
            // second. The second sow's negative scan is 30 days after covering, and her output 35
            // days after.
            var events = Sow(1, BreedingEventKind.Covering, BreedingEventNature.CoveringStandard, "2024-04-02",
                                BreedingEventKind.Covering, BreedingEventNature.CoveringStandard, "2024-04-23",
                                BreedingEventKind.Farrowing, BreedingEventNature.None, "2024-08-15")
                .Concat(Sow(2, BreedingEventKind.Covering, BreedingEventNature.CoveringStandard, "2024-05-06",
                               BreedingEventKind.Ultrasonography, BreedingEventNature.UltrasonographyNegative, "2024-06-05",
                               BreedingEventKind.Output, BreedingEventNature.OutputStandard, "2024-06-10")).ToList();
            var filter = Filter();

            // The reference date lies after every event, so each covering already has its outcome.
            // The sow dictionary and the remarks are empty.
            var loaded = FertilityAnalysisRule.CalculationSowFertilityAnalysisCriteriaCounters(new DateTime(2024, 9, 1), events, new Dictionary<FertilityAnalysisProductionUnitSow, FertilityAnalysisSow>(),
                new Dictionary<Guid, RemarkValues>(), null, filter, null, new PreferenceLimit(), true, false, false, null);
            // Single holds because every event is on one unit, so the sum yields one criterion.
            var synthesis = FertilityAnalysisRule.SumFertilityAnalysisCriteriaCounters(loaded.FertilityAnalysisSemiElaboratedCriteria, filter).Single();
            // Sorting by period start puts the month columns in date order before the grid is
            // built.
            var months = FertilityAnalysisRule.CalculationFertilityAnalysisCriteria(loaded.FertilityAnalysisSemiElaboratedCriteria.OrderBy(item => item.CoveringStartDate).ToList());
            var total = FertilityAnalysisRule.CalculationFertilityAnalysisCriteria(new List<FertilityAnalysisSemiElaboratedCriterion> { synthesis }).Single();
            var grid = FertilityAnalysisRule.CreateFertilityAnalysisGrid(months, total, new PreferenceInputProductionUnit());
            Func<Result, FertilityAnalysisDetail> row = id => grid.Single(item => item.CriterionId == id);

            // April has 2 coverings and 1 fertilizing, giving 50. May has 1 and 0, giving 0. June
            // has no covering, giving null.
            Assert.Equal(new decimal?[] { 50m, 0m, null }, row(Result.FertilityAnalysisFertilizingCoveringRate).ResultValues);
            Assert.Equal(new int?[] { 1, 0, null }, months.Select(item => item.CoveringOnCovering21Number));
            // The average is 1 fertilizing out of 3 coverings over the whole span, 33.33. It is
            // not the mean of the monthly rates (50 and 0), which would be 25.
            Assert.Equal(33.33m, Math.Round(row(Result.FertilityAnalysisFertilizingCoveringRate).Average.Value, 2));
            Assert.Equal(1m, row(Result.FertilityAnalysisFarrowingNumber).Total);
            // 12 live plus 1 stillborn gives 13 for the single farrowing.
            Assert.Equal(13m, row(Result.FertilityAnalysisTotalBornByParity).Average);
        }

        private static FertilityAnalysisSemiElaboratedCriterion May(FilterSowFertilityAnalysis filter, IEnumerable<FertilityAnalysisBreedingEvent> events)
        {
            // The reference date falls after every output date in the cases. Here the sow
            // dictionary is null rather than empty.
            var loaded = FertilityAnalysisRule.CalculationSowFertilityAnalysisCriteriaCounters(new DateTime(2024, 12, 1), events.ToList(), null,
                new Dictionary<Guid, RemarkValues>(), null, filter, null, new PreferenceLimit(), true, false, false, null);
            // Single throws if the May period is missing or listed twice.
            return loaded.FertilityAnalysisSemiElaboratedCriteria.Single(item => item.CoveringStartDate == new DateTime(2024, 5, 1));
        }

        // The output that ends a covering of 6 May is judged on the state declared at the output, the diagnosis before it, the
        // covering-farrowing maximum (122 days by default) and the 42 days to count a sow as pregnant.
        [Theory]
        [InlineData(BreedingEventNature.UltrasonographyPositive, PregnancyState.Full, "2024-06-20", "1/1 PregnantReformedNumber")]
        [InlineData(BreedingEventNature.UltrasonographyPositive, PregnancyState.Unknown, "2024-06-20", "1/1 PositiveUltrasonographyNumber")]
        [InlineData(null, PregnancyState.Unknown, "2024-06-20", "1/1 SowConsideredPregnantNumber")]
        [InlineData(null, PregnancyState.Unknown, "2024-06-10", "0/0 ReformedWithUnknownStatusNumber")]
        [InlineData(null, PregnancyState.Empty, "2024-06-10", "1/0 EmptyReformedNumber")]
        [InlineData(null, PregnancyState.Full, "2024-09-10", "1/0 OtherEmptyReasonNumber")]
        public void OutputEndsTheCovering(BreedingEventNature? diagnosis, PregnancyState atOutput, string outputDate, string expected)
        {
            var events = Sow(2, BreedingEventKind.Covering, BreedingEventNature.CoveringStandard, "2024-05-06").ToList();
            if (diagnosis.HasValue)
            {
                // The diagnosis is 30 days after the covering.
                events.AddRange(Sow(2, BreedingEventKind.Ultrasonography, diagnosis.Value, "2024-06-05"));
            }
            events.AddRange(Sow(2, BreedingEventKind.Output, BreedingEventNature.OutputStandard, outputDate));
            // The separate Sow calls made different sows, so all events are moved onto the
            // covering's sow. Only the output keeps a pregnancy state, the one given by the case.
            events.ForEach(item => { item.BreederId = events[0].BreederId; item.Pregnancy = item.EventKind == BreedingEventKind.Output ? atOutput : (PregnancyState?)null; });

            var may = May(Filter(), events);
            // The second word of expected names a property of
            // FertilityAnalysisSemiElaboratedCriterion, and that property is expected to hold 1.
            // The first word is qualified/fertilizing, with null read as 0. Without a diagnosis,
            // an output 45 days after covering reaches 42 days: the sow is counted pregnant, 1/1.
            // At 35 days an unknown state counts nowhere, 0/0, and an empty one counts 1/0. A full
            // state at 127 days passes the 122-day maximum and counts 1/0 as another empty reason.
            string counter = expected.Split(' ')[1];

            Assert.Equal(expected.Split(' ')[0], may.QualifiedCoveringNumber.GetValueOrDefault() + "/" + may.FertilizingCoveringNumber.GetValueOrDefault());
            Assert.Equal(1, (int?)typeof(FertilityAnalysisSemiElaboratedCriterion).GetProperty(counter).GetValue(may, null));
        }

        // The parity filter keeps a parity-2 covering only when the chosen comparison holds.
        [Theory]
        [InlineData(CompareOperator.Superior, 1, 1)]
        [InlineData(CompareOperator.Inferior, 2, 0)]
        [InlineData(CompareOperator.InferiorOrEqual, 2, 1)]
        [InlineData(CompareOperator.NotEqual, 2, 0)]
        public void ParityFilterSelectsCoverings(CompareOperator compare, int parity, int kept)
        {
            var filter = Filter();
            filter.OperatorParity = compare;
            filter.Parity = parity;

            // The farrowing comes 114 days after the covering, so the covering counts as a
            // farrowing when it is kept.
            var may = May(filter, Sow(2, BreedingEventKind.Covering, BreedingEventNature.CoveringStandard, "2024-05-06",
                                         BreedingEventKind.Farrowing, BreedingEventNature.None, "2024-08-28"));

            // FarrowingNumber counts whether the parity-2 covering passed the filter. 2 > 1 and 2
            // ≤ 2 keep it, while 2 < 2 and 2 ≠ 2 drop it.
            Assert.Equal(kept, may.FarrowingNumber.GetValueOrDefault());
        }

        // The filter screen refuses an incomplete or inconsistent filter, with every error at once.
        [Theory]
        [InlineData("customized", "CustomizedPeriodDurationMandatory")]
        [InlineData("13 periods", "PeriodNumberInvalid")]
        [InlineData("last batches of two units", "IsLastBatchSelectedInvalid BatchesNumberMandatory BatchesEventMandatory")]
        [InlineData("parity 3 to 2", "ParityMaxInvalid")]
        public void InconsistentFilterIsRefused(string filterCase, string expected)
        {
            var filter = Filter();
            switch (filterCase)
            {
                case "customized": filter.PeriodDuration = FertilityAnalysisPeriodDuration.Customized; break;
                case "13 periods": filter.PeriodNumber = 13; break;
                // Turning off period selection for last batches, with a second unit added, is
                // expected to raise three errors together.
                case "last batches of two units": filter.IsPeriodSelected = false; filter.IsLastBatchSelected = true; filter.ProductionUnitIds.Add(Guid.NewGuid()); break;
                case "parity 3 to 2": filter.OperatorParity = CompareOperator.Between; filter.Parity = 3; filter.ParityMax = 2; break;
            }

            var result = FertilityAnalysisRule.CheckSowFilter(filter);

            // Error names become their int values through the nested FertilityAnalysis class. The
            // sequence comparison also checks the order AllErrors returns them in.
            Assert.Equal(expected.Split(' ').Select(name => (int)typeof(BusinessErrorKindsCore.FertilityAnalysis).GetField(name).GetValue(null)), result.AllErrors().Select(item => item.ErrorKind));
        }

        // A covering is counted in the period that holds its date: two weeks, two 10-day periods or two days ending on
        // Sunday 30 June.
        [Theory]
        [InlineData(FertilityAnalysisPeriodDuration.Weeks, null, "2024-06-18", "2024-06-17")]
        [InlineData(FertilityAnalysisPeriodDuration.Weeks, null, "2024-06-22", "2024-06-17")]
        [InlineData(FertilityAnalysisPeriodDuration.Customized, 10, "2024-06-19", "2024-06-11")]
        [InlineData(FertilityAnalysisPeriodDuration.Days, null, "2024-06-29", "2024-06-29")]
        public void CoveringCountedInThePeriodHoldingItsDate(FertilityAnalysisPeriodDuration duration, int? days, string coveringDate, string periodStart)
        {
            var filter = Filter();
            filter.PeriodDuration = duration;
            filter.CustomizedPeriodDuration = days;
            filter.PeriodNumber = 2;

            // With two periods ending on Sunday 30 June: weeks are 17–23 and 24–30, 10-day periods
            // are 21–30 and 11–20, and days are the 29th and the 30th.
            var loaded = FertilityAnalysisRule.CalculationSowFertilityAnalysisCriteriaCounters(new DateTime(2024, 7, 1), Sow(1, BreedingEventKind.Covering, BreedingEventNature.CoveringStandard, coveringDate).ToList(),
                null, new Dictionary<Guid, RemarkValues>(), null, filter, null, new PreferenceLimit(), true, false, false, null);

            // Only the period holding the single covering has CoveringNumber 1, and its start is
            // compared.
            Assert.Equal(DateTime.Parse(periodStart), loaded.FertilityAnalysisSemiElaboratedCriteria.Single(item => item.CoveringNumber == 1).CoveringStartDate);
        }

        // The analysis ends on the last batch weaning of the unit's last information: the artificial weaning, a row of its
        // own in that list, does not move the end.
        [Fact]
        public void PeriodEndsOnTheLastBatchWeaning()
        {
            var lastInformations = new List<BreedingLastInformation>
            {
                new BreedingLastInformation { EventKind = LastEventKind.Weaning, EventDate = new DateTime(2024, 5, 10) },
                new BreedingLastInformation { EventKind = LastEventKind.ArtificialWeaning, EventDate = new DateTime(2024, 6, 20) },
            };

            // The expected end is the weaning date, even though the artificial weaning in the same
            // list is later.
            Assert.Equal(new DateTime(2024, 5, 10), FertilityAnalysisRule.InitPeriodDateEnd(lastInformations, FertilityAnalysisPeriodDuration.Week, "FR", new DateTime(2024, 7, 1)));
        }
    }
}
