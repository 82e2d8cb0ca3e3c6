using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class BreederRuleTests
    {
        // A number that is not a full French one has no year to decode: the year-and-end mode writes "00" before
        // the number's end.
        [Fact]
        public void RegisterNoFromFreeNumberTakesYearZero()
        {
            Assert.Equal("003456", BreederRule.CreateRegisterNo("ES0123456", RegisterNoCreationMode.YearAndEndOfAdditionalNo, 6));
        }
    }
}
