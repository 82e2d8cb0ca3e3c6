/*
 * Checks BreedingFarrowingWeaningRule.Check on one farrowing-weaning row and the sow it belongs
 * to, whose covering events and unit stays are filled in by hand. Each test builds the sow, then
 * the row, then calls Check with a unit id and three preference objects. It then reads the error
 * kinds or message keys of the violations returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class BreedingFarrowingWeaningRuleTests
    {
        // The check the farrowing-weaning input applies to a new row: a farrowing on the day of the sow's last
        // covering is refused on its date, and the weaning and number checks are not reached.
        [Fact]
        public void FarrowingOnTheCoveringDayIsRefused()
        {
            var coveringDate = new DateTime(2026, 3, 2);
            var sow = new FarrowingWeaningSow { Id = Guid.NewGuid(), RegisterNo = "1234" };
            // The covering is real and of parity 1, the same parity as the row, so the farrowing
            // is matched to this covering.
            sow.Events.Add(new BreedingEvent { Id = Guid.NewGuid(), Kind = BreedingEventKind.Covering, EventDate = coveringDate, Parity = 1, IsReal = true });
            // The weaning comes 28 days after the farrowing, and born and weaned numbers are both
            // 12. The assertion still expects the date error alone.
            var farrowingWeaning = new BreedingFarrowingWeaning { FarrowingId = Guid.NewGuid(), WeaningId = Guid.NewGuid(), SowId = sow.Id, Parity = 1, FarrowingDate = coveringDate, WeaningDate = coveringDate.AddDays(28), LivebornNumber = 12, WeanedByNumber = 12 };

            // The sow has no presences, the unit id is new and all preferences are defaults. Even
            // so, only the farrowing-date error is expected.
            var result = BreedingFarrowingWeaningRule.Check(farrowingWeaning, sow, Guid.NewGuid(), new PreferenceInputProductionUnit(), new PreferenceLimit(), new PreferenceAverageValue());

            Assert.Equal(new[] { BusinessErrorKindsCore.FarrowingWeaning.FarrowingDateInvalid }, result.Violations.Select(item => item.ErrorKind));
        }

        // A sow that left the unit and came back farrows on her current stay, however her stays are listed.
        [Fact]
        public void FarrowingOfASowBackOnTheUnitIsAccepted()
        {
            var unitId = Guid.NewGuid();
            var sow = new FarrowingWeaningSow { Id = Guid.NewGuid(), RegisterNo = "1234" };
            // The first stay is closed by an output date. The second, added after it, has none, so
            // it is the open stay the farrowing falls in.
            sow.Presences.Add(new BreederRangePresence { ProductionUnitId = unitId, EntryDate = new DateTime(2024, 1, 10), OutputDate = new DateTime(2024, 9, 2) });
            sow.Presences.Add(new BreederRangePresence { ProductionUnitId = unitId, EntryDate = new DateTime(2025, 11, 3) });
            sow.Events.Add(new BreedingEvent { Id = Guid.NewGuid(), Kind = BreedingEventKind.Covering, EventDate = new DateTime(2025, 11, 20), Parity = 3, IsReal = true });
            var farrowingWeaning = new BreedingFarrowingWeaning { FarrowingId = Guid.NewGuid(), WeaningId = Guid.NewGuid(), SowId = sow.Id, Parity = 3, FarrowingDate = new DateTime(2026, 3, 15), WeaningDate = new DateTime(2026, 4, 12), TotalBornNumber = 12, LivebornNumber = 12, PigletsAge = 28, WeanedByNumber = 12 };
            // The covering to farrowing gap is 115 days (10 + 31 + 31 + 28 + 15), inside the
            // 110–120 window. Parity 3 stays under the 15-cycle maximum. Weaning is 28 days after
            // farrowing, matching PigletsAge.
            var limit = new PreferenceLimit { CoveringFarrowingIntervalMin = 110, CoveringFarrowingIntervalMax = 120, CyclesMaxNumber = 15 };

            var result = BreedingFarrowingWeaningRule.Check(farrowingWeaning, sow, unitId, new PreferenceInputProductionUnit(), limit, new PreferenceAverageValue());

            // Selecting MessageKey makes a failing run print which checks refused the row.
            Assert.Empty(result.Violations.Select(item => item.MessageKey));
        }
    }
}
