using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    public class BreedingPreferenceLimitTests
    {
        // The breeding preference screens refuse a limit that its definition makes mandatory left empty (the error
        // stands on that limit's property); an empty optional limit and a filled mandatory one pass.
        [Fact]
        public void AnEmptyMandatoryLimitIsRefusedOnItsProperty()
        {
            var definitions = new List<PreferenceDefinition>
            {
                new PreferenceDefinition { PreferenceId = Preference.LactationDurationMaxId, Mandatory = true },
                new PreferenceDefinition { PreferenceId = Preference.CyclesNumberMaxId, Mandatory = true },
                new PreferenceDefinition { PreferenceId = Preference.WeaningPigletsAgeMax, Mandatory = false },
            };

            BusinessResult result = PreferenceRule.ValidateEntityMandatory(definitions, new PreferenceLimit { CyclesMaxNumber = 12 });

            Assert.Equal("LactationDurationMax", result.AllErrors().Single().PropertyName);
            Assert.True(PreferenceRule.ValidateEntityMandatory(definitions, new PreferenceLimit { CyclesMaxNumber = 12, LactationDurationMax = 35 }).IsSuccess);
        }
    }
}
