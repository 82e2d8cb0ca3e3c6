using System;
using System.Linq;
using Lanlavik.Porc.Core.Breeding;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class LogRegisterNoSortTests
    {
        // The breeding logs and lists sort their sows on the register number's sort key: numbers in numeric order,
        // then the numbers that start with a letter, then the sows without a number.
        [Fact]
        public void LogsSortSowsByRegisterNumberNumbersFirstAndNoNumberLast()
        {
            string[] registerNos = { "12", null, "A7", "3", "100", "" };

            string[] sorted = registerNos.OrderBy(BreederRule.RegisterNoForSort, StringComparer.Ordinal).ToArray();

            Assert.Equal(new[] { "3", "12", "100", "A7" }, sorted.Take(4));
            Assert.All(sorted.Skip(4), no => Assert.True(string.IsNullOrEmpty(no)));
        }
    }
}
