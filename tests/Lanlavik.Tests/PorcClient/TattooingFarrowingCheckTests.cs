using System;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    // The litter check that the tattooing input (037 Genetic InputTattooingFarrowingModule) runs before saving: with the
    // French identification, a short tattoo number is only taken when the production unit's site number is a full one.
    public class TattooingFarrowingCheckTests
    {
        [Fact]
        public void AShortFrenchTattooNumberIsRefusedUnlessTheSiteNumberIsAFullOne()
        {
            var litter = new TattooingFarrowing { BreedingEventId = Guid.NewGuid(), LivebornNumber = 1, FemalesTattooingNumber = 1 };
            litter.FemalesTattooings.Add(new Tattooing { TattooingNo = "00012" });

            var withShortSite = TattooingFarrowingRule.CheckTattooingFarrowing(true, litter, null, 0, 0, IdentificationKind.French, true, "123");
            var withFullSite = TattooingFarrowingRule.CheckTattooingFarrowing(true, litter, null, 0, 0, IdentificationKind.French, true, "1234567");

            Assert.True(withShortSite.HasViolations(BusinessErrorKindsCore.InputTattooingFarrowing.NumeroErrors));
            Assert.True(withFullSite.IsSuccess);
        }
    }
}
