/*
 * Tests the return analysis rule on sow careers built from day offsets. The Sow helper turns
 * groups of four values into typed breeding events for one production unit. Details runs
 * CalculationCoveringAnalysisDetails and requires it to succeed.
 * CalculationCoveringAnalysisResults then turns those details, the filter and three class
 * preferences into criterion rows, which the tests pick out by criterion and sub-criterion. The
 * tests cover return counting by parity, how an output settles a covering, how the period kind
 * attributes a return, and filter validation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Results;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class ReturnAnalysisRuleTests
    {
        /// <summary>
        /// Every event and every filter uses this one unit.
        /// </summary>
        private static readonly Guid Unit = Guid.NewGuid();
        private static readonly DateTime Day0 = new DateTime(2024, 3, 4);
        /// <summary>
        /// The covering-farrowing maximum and the minimum days to count a sow as pregnant, both
        /// used by the output cases below.
        /// </summary>
        private static readonly PreferenceLimit Limits = new PreferenceLimit { CoveringFarrowingIntervalMax = 125, NumberOfDaysToSowConsideredPregnantMin = 28 };

        /// <summary>One sow's events as ReturnAnalysisDal loads them (by sow, parity, date); day counts from Day0.</summary>
        private static List<SowCareerResultBreedingEvent> Sow(params object[] dayKindNatureParity)
        {
            // Each call creates a new sow id, so a sow built from several calls needs its ids
            // aligned afterwards.
            var sowId = Guid.NewGuid();
            var events = new List<SowCareerResultBreedingEvent>();
            // The values come in groups of four: day from Day0, kind, nature and parity; a count
            // that is not a multiple of four throws on the missing index.
            for (int i = 0; i < dayKindNatureParity.Length; i += 4)
            {
                var kind = (BreedingEventKind)dayKindNatureParity[i + 1];
                var nature = (BreedingEventNature)dayKindNatureParity[i + 2];
                // Coverings and outputs get their own subtypes; for an output, the nature slot
                // carries a PregnancyState cast to BreedingEventNature, which is cast back here.
                SowCareerResultBreedingEvent e = kind == BreedingEventKind.Covering ? new SowCareerResultBreedingCovering()
                    : kind == BreedingEventKind.Output ? new SowCareerResultBreedingOutput { PregnancyState = (PregnancyState)nature } : new SowCareerResultBreedingEvent();
                e.Id = Guid.NewGuid();
                e.BreederId = sowId;
                e.ProductionUnitEventId = Unit;
                e.EventDate = Day0.AddDays((int)dayKindNatureParity[i]);
                e.Kind = kind;
                // Because that slot carried the pregnancy state, an output's nature is always set
                // to OutputStandard.
                e.Nature = kind == BreedingEventKind.Output ? BreedingEventNature.OutputStandard : nature;
                e.Parity = (int)dayKindNatureParity[i + 3];
                events.Add(e);
            }
            return events;
        }

        private static FilterReturnAnalysis Filter(ReturnAnalysisPeriodKind kind, int fromDay, int toDay)
        {
            // Both dates are Day0 plus the given days.
            var filter = new FilterReturnAnalysis { PeriodKind = kind, DateFrom = Day0.AddDays(fromDay), DateTo = Day0.AddDays(toDay) };
            filter.ProductionUnitIds.Add(Unit);
            return filter;
        }

        private static List<CoveringAnalysisDetail> Details(List<SowCareerResultBreedingEvent> events, FilterReturnAnalysis filter, DateTime today)
        {
            // Any failure stops the test here, before the value is used.
            var result = ReturnAnalysisRule.CalculationCoveringAnalysisDetails(today, events, filter, true, Limits, new Dictionary<Guid, RemarkValues>());
            Assert.True(result.IsSuccess);
            return result.Value;
        }

        // The summary as ReturnAnalysisService.LoadCoveringAnalysisResult builds it, with the service's default classes: a sow
        // returns 21 days after her first covering as a gilt, farrows, is weaned and covered 5 days later, and returns again.
        [Fact]
        public void ReturnsCountedByParityWithTheirIntervals()
        {
            // Coverings on days 10 and 31 are 21 days apart in parity 1; farrowing is on day 146
            // and weaning on day 174; the covering on day 179 comes 5 days after weaning, and the
            // return on day 200 comes 21 days after that, in parity 2.
            var events = Sow(0, BreedingEventKind.Entry, BreedingEventNature.EntryStandard, 1,
                             10, BreedingEventKind.Covering, BreedingEventNature.CoveringStandard, 1,
                             31, BreedingEventKind.Covering, BreedingEventNature.CoveringStandard, 1,
                             146, BreedingEventKind.Farrowing, BreedingEventNature.None, 1,
                             174, BreedingEventKind.Weaning, BreedingEventNature.WeaningStandard, 1,
                             179, BreedingEventKind.Covering, BreedingEventNature.CoveringStandard, 2,
                             200, BreedingEventKind.Covering, BreedingEventNature.CoveringStandard, 2);
            var filter = Filter(ReturnAnalysisPeriodKind.Return, 0, 365);
            var details = Details(events, filter, Day0.AddDays(365));

            var results = ReturnAnalysisRule.CalculationCoveringAnalysisResults(details, filter,
                new PreferenceReturnAnalysis { MaxGroup1 = 1, MaxGroup2 = 2, MaxGroup3 = 4, MaxGroup4 = 6, MaxGroup5 = 8 },
                new PreferenceReturnAnalysis { MaxGroup1 = 17, MaxGroup2 = 25, MaxGroup3 = 37, MaxGroup4 = 46 },
                new PreferenceReturnAnalysis { MaxGroup1 = 3, MaxGroup2 = 4, MaxGroup3 = 5, MaxGroup4 = 6, MaxGroup5 = 9, MaxGroup6 = 21 });
            // Picks the single row for a criterion and sub-criterion, where null selects the
            // criterion's main row.
            Func<Result, int?, CoveringAnalysisResult> row = (id, sub) => results.Single(item => item.CriteriaId == id && item.SubCriterionIndex == sub);

            // In each parity, the second covering is both the return and the fertilizing covering.
            Assert.Equal(new[] { "1:0:False", "1:1:True", "2:0:False", "2:1:True" }, details.Select(item => item.CoveringParity + ":" + item.FertilizingCovering + ":" + item.IsCoveringOnCovering));
            // 179 minus 174.
            Assert.Equal(5, details.Last().IntervalWeaningFirstCovering);
            Assert.Equal(4m, row(Result.NumberOfCoveringAnalyzed, null).Number);
            Assert.Equal(2m, row(Result.NumberOfCoveringOnCovering, null).Number);
            // 2 returns out of 4 coverings analyzed gives 50.
            Assert.Equal(50.0m, row(Result.RateOfReturnOnCoveringByParityAndByBreedEvent, null).Rate);
            // Parities 1 and 2 each have 1 return out of 2 coverings; the four other parity
            // columns have no covering and stay null.
            Assert.Equal(new decimal?[] { 50.0m, 50.0m, null, null, null, null }, row(Result.RateOfReturnOnCoveringByParityAndByBreedEvent, null).CoveringAnalysisParityResults.Select(item => item.Rate));
            // Both 21-day intervals lie above 17 and at most 25, and they are counted under
            // sub-criterion 1.
            Assert.Equal(2m, row(Result.IntervalBetweenCoveringOnCovering, 1).Number);
            // (21 + 21) / 2.
            Assert.Equal(21.0m, row(Result.AverageIntervalBetweenCoveringOnCovering, null).Number);
            Assert.Equal(2m, row(Result.NumberOfFollowUpToCoveringOnCovering, null).Number);
            // The 5-day interval from weaning to first covering lies above 4 and at most 5, and it
            // is counted under sub-criterion 2.
            Assert.Equal(1m, row(Result.NumberOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCovering, 2).Number);
            // There is only one known interval, 5 days.
            Assert.Equal(5.0m, row(Result.AverageInterval, null).Number);
        }

        // An output closes the open covering: the pregnancy state declared at the output, the diagnosis before it, a terminal
        // disease, the covering-farrowing maximum (125 days) and the days to count a sow as pregnant (28) decide the outcome.
        [Theory]
        [InlineData(BreedingEventKind.Ultrasonography, BreedingEventNature.UltrasonographyPositive, PregnancyState.Full, 60, 1, 1, BreedingEventKind.Output)]
        [InlineData(BreedingEventKind.Ultrasonography, BreedingEventNature.UltrasonographyNegative, PregnancyState.Empty, 60, 1, 0, BreedingEventKind.Ultrasonography)]
        [InlineData(BreedingEventKind.TerminalDisease, BreedingEventNature.None, PregnancyState.Full, 40, 1, 0, BreedingEventKind.TerminalDisease)]
        [InlineData(null, BreedingEventNature.None, PregnancyState.Unknown, 150, 1, 0, BreedingEventKind.Output)]
        [InlineData(null, BreedingEventNature.None, PregnancyState.Unknown, 45, 1, 1, BreedingEventKind.Output)]
        [InlineData(null, BreedingEventNature.None, PregnancyState.Unknown, 30, 0, null, BreedingEventKind.Output)]
        public void OutputClosesTheOpenCovering(BreedingEventKind? between, BreedingEventNature betweenNature, PregnancyState atOutput, int outputDay, int qualified, int? fertilizing, BreedingEventKind nextKind)
        {
            // Covering on day 10, with a scan or disease on day 38. Positive scan, then a full
            // output on day 60: fertilizing. Negative scan: not fertilizing, and the scan is the
            // next event. Disease: not fertilizing, and the disease is the next event. Output on
            // day 150, 140 days later, beyond 125: not fertilizing. Output on day 45, 35 days
            // later, over 28: fertilizing. Output on day 30, only 20 days later: not qualified,
            // and fertilizing is left null.
            var events = Sow(10, BreedingEventKind.Covering, BreedingEventNature.CoveringStandard, 1);
            if (between.HasValue)
            {
                events.AddRange(Sow(38, between.Value, betweenNature, 1));
            }
            events.AddRange(Sow(outputDay, BreedingEventKind.Output, (BreedingEventNature)atOutput, 1));
            // Every event takes the first event's sow id, so all the calls describe one sow.
            events.ForEach(item => item.BreederId = events[0].BreederId);

            // Today, day 400, comes after every event.
            var detail = Details(events, Filter(ReturnAnalysisPeriodKind.Return, 0, 365), Day0.AddDays(400)).Single();

            Assert.Equal(qualified, detail.QualifiedCovering);
            Assert.Equal(fertilizing, detail.FertilizingCovering);
            Assert.Equal(nextKind, detail.NextEventKind);
        }

        // A return belongs to the covering it follows when the period is read by covering week, and to the return covering
        // itself when it is read by return week: a covering 20 days before the period, returning 21 days later, counts only
        // in the second reading.
        [Theory]
        [InlineData(ReturnAnalysisPeriodKind.Covering, 0, 1, Result.RateOfReturnOnCoveringByParityAndByElevageByDate, 0.0)]
        [InlineData(ReturnAnalysisPeriodKind.Return, 1, 1, Result.RateOfReturnOnCoveringByParityAndByBreedEvent, 100.0)]
        public void PeriodKindDecidesWhichCoveringCarriesTheReturn(ReturnAnalysisPeriodKind kind, int returns, int analyzed, Result rateRow, double rate)
        {
            // The covering on day -20 falls before the period, while the return covering on day 1,
            // 21 days later, falls inside it.
            var events = Sow(-20, BreedingEventKind.Covering, BreedingEventNature.CoveringStandard, 1,
                             1, BreedingEventKind.Covering, BreedingEventNature.CoveringStandard, 1);
            var filter = Filter(kind, 0, 100);
            // The same classes serve for all three class sets.
            var preference = new PreferenceReturnAnalysis { MaxGroup1 = 17, MaxGroup2 = 25, MaxGroup3 = 37, MaxGroup4 = 46 };

            var results = ReturnAnalysisRule.CalculationCoveringAnalysisResults(Details(events, filter, Day0.AddDays(200)), filter, preference, preference, preference);

            // Read by covering, the return belongs to the day -20 covering outside the period,
            // which gives 0; read by return, it counts once. In both readings the day-1 covering
            // is the one analyzed.
            Assert.Equal(returns, results.Single(item => item.CriteriaId == Result.NumberOfCoveringOnCovering).Number);
            Assert.Equal(analyzed, results.Single(item => item.CriteriaId == Result.NumberOfCoveringAnalyzed).Number);
            // Attribute arguments cannot be decimal, so the rate arrives as a double and is
            // converted here.
            Assert.Equal((decimal)rate, results.Single(item => item.CriteriaId == rateRow).Rate);
        }

        // The filter screen refuses a filter without production unit or period, or whose period ends before it starts.
        [Fact]
        public void FilterWithoutUnitOrPeriodIsRefused()
        {
            // The empty filter gives the unit error first, then the period error twice.
            var empty = ReturnAnalysisRule.CheckFilter(new FilterReturnAnalysis());
            // The period runs from day 10 back to day 0; the unit is set, so only the invalid
            // period is reported.
            var reversed = ReturnAnalysisRule.CheckFilter(Filter(ReturnAnalysisPeriodKind.Covering, 10, 0));

            Assert.Equal(new[] { BusinessErrorKindsCore.ProductionUnitIdNeeded, BusinessErrorKindsCore.ReturnAnalysis.PeriodMandatory, BusinessErrorKindsCore.ReturnAnalysis.PeriodMandatory },
                empty.AllErrors().Select(item => item.ErrorKind));
            Assert.Equal(new[] { BusinessErrorKindsCore.FilterPeriodDateInvalid }, reversed.AllErrors().Select(item => item.ErrorKind));
        }
    }
}
