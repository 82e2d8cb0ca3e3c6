using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Tests.Porc
{
    /// <summary>
    /// One gilt's career as the services load it: entry, covering 30 days later, farrowing after
    /// 115 days of pregnancy (12 live born, 1 still born), weaning of 11 piglets at 28 days and a
    /// new covering 5 days after weaning.
    /// </summary>
    internal static class SowLitter
    {
        public static readonly Guid ProductionUnitId = Guid.NewGuid();
        public static readonly DateTime Entry = new DateTime(2024, 1, 1);

        public static List<SowCareerResultBreedingEvent> Events(decimal? weanedTotalWeight = null)
        {
            return Events(weanedTotalWeight, false);
        }

        /// <summary>
        /// The same litter; with <paramref name="withEmptySow"/> a second gilt, covered on day 32,
        /// is found empty by ultrasonography on day 60. With <paramref name="withAbortion"/> the gilt
        /// aborts on day 50 instead of farrowing, then is weaned as an adoptive sow on day 80, in
        /// the same parity.
        /// </summary>
        public static List<SowCareerResultBreedingEvent> Events(decimal? weanedTotalWeight, bool withEmptySow, bool withAbortion = false)
        {
            Guid sowId = Guid.NewGuid();
            Func<SowCareerResultBreedingEvent, int, BreedingEventKind, BreedingEventNature, int, SowCareerResultBreedingEvent> set = (e, day, kind, nature, parity) =>
            {
                e.ProductionUnitId = ProductionUnitId;
                e.BreederId = sowId;
                e.Sex = Sex.Female;
                e.EventInUP = true;
                e.BirthDate = Entry.AddDays(-200);
                e.EventDate = Entry.AddDays(day);
                e.Kind = kind;
                e.Nature = nature;
                e.Parity = parity;
                return e;
            };
            var events = new List<SowCareerResultBreedingEvent>
            {
                set(new SowCareerResultBreedingEvent(), 0, BreedingEventKind.Entry, BreedingEventNature.EntryStandard, 1),
                set(new SowCareerResultBreedingCovering(), 30, BreedingEventKind.Covering, BreedingEventNature.CoveringStandard, 1),
                set(new SowCareerResultBreedingFarrowing { LivebornNumber = 12, StillbornNumber = 1, TotalBornNumber = 13 }, 145, BreedingEventKind.Farrowing, BreedingEventNature.None, 1),
                set(new SowCareerResultBreedingWeaning { WeanedByNumber = 11, WeanedTotalWeight = weanedTotalWeight }, 173, BreedingEventKind.Weaning, BreedingEventNature.WeaningStandard, 1),
                set(new SowCareerResultBreedingCovering(), 178, BreedingEventKind.Covering, BreedingEventNature.CoveringStandard, 2),
            };
            if (withAbortion)
            {
                events.RemoveRange(2, 3);
                events.Add(set(new SowCareerResultBreedingAbortion(), 50, BreedingEventKind.Abortion, BreedingEventNature.None, 1));
                events.Add(set(new SowCareerResultBreedingAdoptiveWeaning { AdoptedNumber = 10, WeanedByNumber = 10 }, 80, BreedingEventKind.Weaning, BreedingEventNature.WeaningAdoptif, 1));
            }
            if (withEmptySow)
            {
                sowId = Guid.NewGuid();
                events.Add(set(new SowCareerResultBreedingEvent(), 0, BreedingEventKind.Entry, BreedingEventNature.EntryStandard, 1));
                events.Add(set(new SowCareerResultBreedingCovering(), 32, BreedingEventKind.Covering, BreedingEventNature.CoveringStandard, 1));
                events.Add(set(new SowCareerResultBreedingEvent(), 60, BreedingEventKind.Ultrasonography, BreedingEventNature.UltrasonographyNegative, 1));
            }
            return events;
        }
    }
}
