using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    public class BatchScheduleAverageValueTests
    {
        // The batch schedule's average values (farrowing interval, weaning age) are refused, on their own field, while
        // a preference the specification makes mandatory has no value; the others may stay empty.
        [Fact]
        public void MandatoryAverageValuesMustBeFilled()
        {
            var definitions = new List<PreferenceDefinition>
            {
                new PreferenceDefinition { PreferenceId = Preference.CoveringFarrowingAverageValue, Mandatory = true },
                new PreferenceDefinition { PreferenceId = Preference.AverageAgeInTheWeaning, Mandatory = true },
                new PreferenceDefinition { PreferenceId = Preference.AverageAgeInTheEntry, Mandatory = false },
            };

            BusinessResult result = PreferenceRule.ValidateEntityMandatory(definitions, new PreferenceAverageValue { AverageAgeInTheWeaning = 28 });

            Assert.False(result.IsSuccess);
            Assert.Equal(new[] { "CoveringFarrowingAverageValue" }, result.Violations.Select(v => v.PropertyName).ToArray());
            Assert.True(PreferenceRule.ValidateEntityMandatory(definitions, new PreferenceAverageValue { CoveringFarrowingAverageValue = 115, AverageAgeInTheWeaning = 28 }).IsSuccess);
        }
    }
}
