using Lanlavik.Windows;
using Xunit;

namespace Lanlavik.Tests.WindowsUI
{
    public class NumberFormatTextHelperTests
    {
        // The section is picked by the sign of the typed text; a sign typed takes one more integer character.
        [Theory]
        [InlineData("#,##0.00", "12", 4, 2)]
        [InlineData("000;(000.0)", "-12", 4, 1)]
        [InlineData("000.00;;0", "-7", 4, 2)]       // empty negative section: the positive one
        [InlineData("0.00;0.0;-", "0", 0, 0)]       // zero section of three
        [InlineData("0.00;0.0", "0", 1, 2)]         // two sections: zero takes the first
        public void The_lengths_allowed_follow_the_section_of_the_value(string format, string text, int integerLength, int decimalLength)
        {
            var helper = new NumberFormatTextHelper(format, text);

            Assert.Equal(integerLength, helper.MaxLengthIntegerPart());
            Assert.Equal(decimalLength, helper.MaxLengthDecimalPart());
        }
    }
}
