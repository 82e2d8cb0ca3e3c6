using System;
using System.Linq;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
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
    }
}
