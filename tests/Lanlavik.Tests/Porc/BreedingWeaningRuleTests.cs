using System.Linq;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class BreedingWeaningRuleTests
    {
        // 12 born alive + 2 adopted - 1 removed - 1 dead - 10 weaned leaves 2 piglets unaccounted for: the input mode
        // says which count takes them (dead when adopted and removed are entered, removed when the dead are), and
        // with every count entered the weaning is refused.
        [Theory]
        [InlineData(AdoptedRemovedDeadInputMode.InputAdoptedRemoved, 3, 1, false)]
        [InlineData(AdoptedRemovedDeadInputMode.InputDead, 1, 3, false)]
        [InlineData(AdoptedRemovedDeadInputMode.InputAll, 1, 1, true)]
        public void WeaningBalanceClosedByTheInputMode(AdoptedRemovedDeadInputMode mode, int dead, int removed, bool refused)
        {
            var weaning = new BreedingWeaning { WeaningNature = BreedingEventNature.WeaningStandard, LivebornNumber = 12, AdoptedNumber = 2, RemovedNumber = 1, DeadNumber = 1, WeanedByNumber = 10 };

            var result = BreedingWeaningRule.CheckBalance(weaning, new PreferenceInputProductionUnit { AdoptedRemovedDeadInputMode = mode });

            Assert.Equal(new[] { dead, removed }, new[] { weaning.DeadNumber, weaning.RemovedNumber });
            Assert.Equal(refused ? new[] { BusinessErrorKindsCore.Weaning.IncorrectBalanceWithoutPartialWeaning } : new int[0], result.Violations.Select(item => item.ErrorKind));
        }
    }
}
