/*
 * Checks that the return analysis preferences are shared by every provider instance. Two providers
 * are resolved from two separate screens, and an update through one is read through the other, in
 * both directions. A later update holding a single class drops the classes of the earlier set, and
 * a null update throws without clearing the set already in place.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    /// <summary>
    /// The return analysis preferences (the class limits that label the covering-on-covering and weaning-to-covering
    /// rows of the result): one set for the whole application, replaced whole by each update.
    /// </summary>
    public class PreferenceReturnAnalysisDataProviderTests
    {
        private sealed class Screen : BusinessDataProviderBase
        {
        }

        [Fact]
        public void EachUpdateReplacesTheWholeSetThatEveryScreenReads()
        {
            var first = new Screen().InstanceFor(PreferenceReturnAnalysisDataProvider.Description);
            var other = new Screen().InstanceFor(PreferenceReturnAnalysisDataProvider.Description);

            // Sets two classes through first, then reads one back through other: getting 17 there
            // shows both providers read the same set.
            first.UpdateCache(new List<PreferenceReturnAnalysis>
            {
                new PreferenceReturnAnalysis { Class = ClassPreferenceReturnAnalysis.IntervalCoveringOnCovering, MaxGroup1 = 17 },
                new PreferenceReturnAnalysis { Class = ClassPreferenceReturnAnalysis.Parity, MaxGroup1 = 1 },
            });
            Assert.Equal(17, other.LoadPreference(ClassPreferenceReturnAnalysis.IntervalCoveringOnCovering).MaxGroup1);

            // Replaces the set through other with one class: first then reads 7 for it, and
            // Parity, which was only in the old set, now reads null.
            other.UpdateCache(new List<PreferenceReturnAnalysis>
            {
                new PreferenceReturnAnalysis { Class = ClassPreferenceReturnAnalysis.IntervalWeaningFirstCovering, MaxGroup1 = 7 },
            });
            Assert.Equal(7, first.LoadPreference(ClassPreferenceReturnAnalysis.IntervalWeaningFirstCovering).MaxGroup1);
            Assert.Null(first.LoadPreference(ClassPreferenceReturnAnalysis.Parity));

            // A null list throws ArgumentNullException and leaves the previous set in place, so
            // the next read still gives 7.
            Assert.Throws<ArgumentNullException>(() => first.UpdateCache(null));
            Assert.Equal(7, first.LoadPreference(ClassPreferenceReturnAnalysis.IntervalWeaningFirstCovering).MaxGroup1);
        }
    }
}
