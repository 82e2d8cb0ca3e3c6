/*
 * Tests the gestation flow rule on the shared SowLitter events. It computes counters for one
 * covering window, from day 20 to day 40 after entry, observed at day 250, and turns them into a
 * single flow result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.GestationFlows;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class GestationFlowRuleTests
    {
        // As the gestation flow service does it without batches: counters over one covering period, then the flow results.
        [Fact]
        public void CoveredGiltsFollowedToFarrowingOrExit()
        {
            DateTime observation = SowLitter.Entry.AddDays(250);
            DateTime from = SowLitter.Entry.AddDays(20), to = SowLitter.Entry.AddDays(40);
            // The one-entry dictionary maps the window start to its end, so exactly one flow
            // result is expected.
            var counters = GestationFlowRule.CalculationGestationFlowCriteriaCounters(observation, false, from, to, SowLitter.Events(null, true), null,
                new Dictionary<DateTime?, DateTime?> { { from, to } }, false, new PreferenceLimit(), new PreferenceAverageValue());
            var flow = GestationFlowRule.CalculationGestationFlowResults(observation, new PreferenceTargetAlert(), counters.SemiElaboredCriteria).Single();

            Assert.Equal(2, flow.CoveringNumber);
            // The covering on day 31 after entry falls inside the 20 to 40 window.
            Assert.Equal(SowLitter.Entry.AddDays(31), flow.CoveringDate);
            Assert.Equal(1, flow.BatchExitNumber);
            Assert.Equal(1, flow.FarrowingNumber);
            // 1 farrowing out of 2 coverings, times 100, gives 50.
            Assert.Equal(50m, flow.FarrowingRate);
            Assert.Equal(12, flow.LiveBornNumber);
        }
    }
}
