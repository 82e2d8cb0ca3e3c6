using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Localizations;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class LocalizationRuleTests
    {
        // A breeding event may be placed only in a breeder localization of a fitting sub stage, as the event inputs ask.
        [Theory]
        [InlineData(BreedingEventKind.Farrowing, SubStageType.BreederMaternity, true)]
        [InlineData(BreedingEventKind.Covering, SubStageType.BreederWaitingCovering, true)]
        [InlineData(BreedingEventKind.Covering, SubStageType.BreederMaternity, false)]
        [InlineData(BreedingEventKind.Weaning, SubStageType.FatteningGeneral, false)]
        public void EventFitsTheSubStage(BreedingEventKind kind, SubStageType subStage, bool compatible)
        {
            Assert.Equal(compatible, LocalizationRule.IsCompatibleBreedingSubStageTypeWithEvent(kind, subStage));
            Assert.Equal(SubStageType.BreederGeneral, LocalizationRule.GetGeneralSubStageType(SubStageType.BreederMaternity));
        }
    }
}
