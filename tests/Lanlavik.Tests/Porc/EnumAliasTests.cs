using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Progiciel.Data.Licence;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class EnumAliasTests
    {
        // A value that the rules also read under another name keeps its stored code: where the description gives
        // no code, the code is the first declared name, whatever name ToString picks.
        [Theory]
        [InlineData(ClientKind.Individual, "Individual")]
        [InlineData(BreedingEventKind.Covering, "S")]
        public void AliasedValueKeepsItsCode(object value, string code)
        {
            Assert.Equal(code, EnumHelper.GetDataValue((System.Enum)value));
            Assert.Equal(value, typeof(EnumHelper).GetMethod("GetValueOfEnum", new[] { typeof(string) }).MakeGenericMethod(value.GetType()).Invoke(null, new object[] { code }));
        }
    }
}
