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
            sow.Events.Add(new BreedingEvent { Id = Guid.NewGuid(), Kind = BreedingEventKind.Covering, EventDate = coveringDate, Parity = 1, IsReal = true });
            var farrowingWeaning = new BreedingFarrowingWeaning { FarrowingId = Guid.NewGuid(), WeaningId = Guid.NewGuid(), SowId = sow.Id, Parity = 1, FarrowingDate = coveringDate, WeaningDate = coveringDate.AddDays(28), LivebornNumber = 12, WeanedByNumber = 12 };

            var result = BreedingFarrowingWeaningRule.Check(farrowingWeaning, sow, Guid.NewGuid(), new PreferenceInputProductionUnit(), new PreferenceLimit(), new PreferenceAverageValue());

            Assert.Equal(new[] { BusinessErrorKindsCore.FarrowingWeaning.FarrowingDateInvalid }, result.Violations.Select(item => item.ErrorKind));
        }
    }
}
