using System;
using System.Linq;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class BreedingCoveringRuleTests
    {
        // A sow is covered after a weaning, a heat, an abortion, an ultrasonography or another covering, never
        // while farrowed and never once she has left.
        [Theory]
        [InlineData(BreedingEventKind.Weaning, false, true)]
        [InlineData(BreedingEventKind.Heat, false, true)]
        [InlineData(BreedingEventKind.Ultrasonography, false, true)]
        [InlineData(BreedingEventKind.Farrowing, false, false)]
        [InlineData(BreedingEventKind.Weaning, true, false)]
        public void CoveringAllowedAfterTheLastEvent(BreedingEventKind last, bool left, bool allowed)
        {
            var result = BreedingCoveringRule.CheckLastEventLastParity(last, BreedingEventNature.None, left ? new DateTime(2021, 5, 1) : (DateTime?)null);

            Assert.Equal(allowed ? new int[0] : new[] { BusinessErrorKindsCore.LastEventKindCoveringSow }, result.Violations.Select(item => item.ErrorKind));
        }

        // A sow whose birth date was never recorded is covered: the covering is checked, her age at covering is not.
        [Fact]
        public void CoveringOfASowWithoutBirthDateIsChecked()
        {
            var sow = new CoveringSow { Id = Guid.NewGuid(), RegisterNo = "1234", EntryDate = new DateTime(2025, 9, 1) };
            var covering = new BreedingCovering { Id = Guid.NewGuid(), SowId = sow.Id, CoveringDate = new DateTime(2026, 1, 12), Parity = 1 };

            var result = BreedingCoveringRule.CheckCovering(covering, 1, sow, new PreferenceLimit { CyclesMaxNumber = 15, CoveringsByParityMaxNumber = 3 }, true);

            Assert.Empty(result.Violations.Select(item => item.MessageKey));
        }
    }
}
