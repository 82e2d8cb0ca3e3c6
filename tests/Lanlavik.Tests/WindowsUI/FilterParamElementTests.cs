using System.Linq;
using Lanlavik.Windows.Controls;
using Xunit;

namespace Lanlavik.Tests.WindowsUI
{
    public class FilterParamElementTests
    {
        // A list filter drops its duplicates with Distinct: a value read as a number and the same value read as text are one entry.
        [Fact]
        public void Values_equal_by_their_text_are_one_entry_of_the_list()
        {
            var number = new FilterParamElement { OriginalValue = 1, VisualValue = "1" };
            var text = new FilterParamElement { OriginalValue = "1", VisualValue = "1" };

            Assert.Single(new[] { number, text }.Distinct());
        }
    }
}
