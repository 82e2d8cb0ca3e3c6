using System;
using Lanlavik.Porc.Core.Breeding.Inputs.CareerInit;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class AnimalCareerInitRuleTests
    {
        // A sow entered on her weaning day, 116 days after covering, with no maximum gestation or weaning age set
        // (int.MaxValue): covering + 115 or + 110 leaves no suckling day, and the entry date, inside the interval,
        // is the farrowing date.
        [Fact]
        public void UnsetMaximaStillGiveTheFarrowingDate()
        {
            var result = AnimalCareerInitRule.GetFarrowingDate(new DateTime(2024, 5, 5), new DateTime(2024, 1, 10), new DateTime(2024, 5, 5), 110, int.MaxValue, 115, int.MaxValue, 28);

            Assert.True(result.IsSuccess);
            Assert.Equal(new DateTime(2024, 5, 5), result.Value);
        }
    }
}
