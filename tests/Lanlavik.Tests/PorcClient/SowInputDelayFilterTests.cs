/*
 * Calls BreedingResultRule.GetSowInputDelays directly on three sows, each with one reference
 * event, to check which sows each delay kind keeps and which herd each sow is put in. Sow builds a
 * single-entry list for one sow; Overdue maps the three sows by breeder id and applies limits of
 * 30 days after weaning, 120 after covering and 35 after farrowing, counted from a fixed day.
 * Every sow is past its limit. The Entry kind keeps all three, while the farrowing and weaning
 * kinds each keep one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.BreedingResults;
using Lanlavik.Porc.Core.Breeding.Results.SowInputDelays;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    /// <summary>
    /// The sow input delay form (037 Breeding/Results/SowInputDelays) hands its filter's delay kind to the breeding
    /// result service, which keeps the overdue sows of that kind (BreedingResultRule.GetSowInputDelays); the form's
    /// footer then counts the returned sows by herd: Input toward covering, Waiting toward farrowing, Output toward
    /// weaning, all three for the Entry kind.
    /// </summary>
    public class SowInputDelayFilterTests
    {
        /// <summary>
        /// A fixed day passed to the rule, so the wait in days does not depend on when the test
        /// runs.
        /// </summary>
        private static readonly DateTime Today = new DateTime(2026, 6, 1);
        private static readonly Guid Open = Guid.NewGuid();
        private static readonly Guid Covered = Guid.NewGuid();
        private static readonly Guid Nursing = Guid.NewGuid();

        /// <summary>
        /// The reference event, daysAgo before Today, sets how long the sow has waited; birth and
        /// entry dates are fixed offsets from Today.
        /// </summary>
        private static List<SowInputDelay> Sow(Guid id, BreedingEventKind lastEvent, int daysAgo)
        {
            var reference = new BreedingEvent { Kind = lastEvent, EventDate = Today.AddDays(-daysAgo) };
            return new List<SowInputDelay>
            {
                new SowInputDelay
                {
                    BreederId = id, BirthDate = Today.AddYears(-2), EntryDate = Today.AddYears(-1),
                    PhysiologicalHerdResult = new PhysiologicalHerdResult { ReferenceEvent = reference },
                },
            };
        }

        private static List<SowInputDelay> Overdue(InputDelayKind kind)
        {
            var sows = new Dictionary<Guid, List<SowInputDelay>>
            {
                { Open, Sow(Open, BreedingEventKind.Weaning, 60) },
                { Covered, Sow(Covered, BreedingEventKind.Covering, 200) },
                { Nursing, Sow(Nursing, BreedingEventKind.Farrowing, 60) },
            };
            // Each limit is below its sow's wait: 60 days after weaning against 30, 200 after
            // covering against 120, and 60 after farrowing against 35.
            var delays = new DefaultValueSowInputDelay { WeaningWithoutCovering = 30, CoveringWithoutFarrowing = 120, FarrowingWithoutWeaning = 35 };
            // Only the kind changes between calls; the flag, preferences and day are the same each
            // time.
            return BreedingResultRule.GetSowInputDelays(sows, kind, delays, true, new PreferenceLimit(), new PreferenceAverageValue(), Today);
        }

        [Fact]
        public void EachDelayKindOfTheFilterGetsTheOverdueSowsItsFooterCounts()
        {
            List<SowInputDelay> entry = Overdue(InputDelayKind.Entry);
            List<SowInputDelay> toFarrow = Overdue(InputDelayKind.FarrowingDelay);
            List<SowInputDelay> toWean = Overdue(InputDelayKind.WeaningDelay);

            // Entry: the weaned sow goes to Input, the covered sow to Waiting and the farrowed sow
            // to Output.
            Assert.Equal<PhysiologicalHerd>(new[] { PhysiologicalHerd.Input, PhysiologicalHerd.Waiting, PhysiologicalHerd.Output },
                new[] { Open, Covered, Nursing }.Select(id => entry.Single(s => s.BreederId == id).PhysiologicalHerdResult.PhysiologicalHerd).ToArray());
            // The farrowing delay keeps only the covered sow, in Waiting; the weaning delay keeps
            // only the farrowed sow.
            Assert.Equal(new[] { Covered }, toFarrow.Select(s => s.BreederId));
            Assert.Equal(PhysiologicalHerd.Waiting, toFarrow[0].PhysiologicalHerdResult.PhysiologicalHerd);
            Assert.Equal(new[] { Nursing }, toWean.Select(s => s.BreederId));
        }
    }
}
