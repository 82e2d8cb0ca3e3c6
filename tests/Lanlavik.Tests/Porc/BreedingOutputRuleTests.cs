using System.Linq;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class BreedingOutputRuleTests
    {
        // The exit reason is required; a sow that has just farrowed is neither sold for breeding nor recorded dead.
        [Theory]
        [InlineData(LeavingMode.None, BreedingEventKind.Covering, "LeavingModeMandatory")]
        [InlineData(LeavingMode.SaleAsBreeder, BreedingEventKind.Farrowing, "SaleOfSucklingSowInvalid")]
        [InlineData(LeavingMode.Death, BreedingEventKind.Farrowing, "SaleOfSucklingSowInvalid")]
        [InlineData(LeavingMode.Sale, BreedingEventKind.Farrowing, "")]
        public void LeavingModeChecked(LeavingMode mode, BreedingEventKind lastKind, string error)
        {
            var result = BreedingOutputRule.CheckLeavingMode(mode, lastKind, BreedingEventNature.None);

            Assert.Equal(error == "" ? new int[0] : new[] { (int)typeof(BusinessErrorKindsCore).GetField(error).GetValue(null) }, result.Violations.Select(item => item.ErrorKind));
        }

        // The pregnancy state written at the exit: covered or farrowed counts as full, a negative ultrasonography as
        // empty, a sow with no such event as unknown; a boar has none.
        [Theory]
        [InlineData(BreedingEventKind.Covering, BreedingEventNature.CoveringStandard, Sex.Female, PregnancyState.Full)]
        [InlineData(BreedingEventKind.Ultrasonography, BreedingEventNature.UltrasonographyNegative, Sex.Female, PregnancyState.Empty)]
        [InlineData(BreedingEventKind.Ultrasonography, BreedingEventNature.UltrasonographyPositive, Sex.Female, PregnancyState.Full)]
        [InlineData(null, null, Sex.Female, PregnancyState.Unknown)]
        [InlineData(null, null, Sex.Male, null)]
        public void PregnancyStateAtTheExit(BreedingEventKind? kind, BreedingEventNature? nature, Sex sex, PregnancyState? expected)
        {
            Assert.Equal(expected, BreedingOutputRule.GetPregnancyState(kind, nature, sex));
        }
    }
}
