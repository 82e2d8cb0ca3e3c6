/*
 * Tests that combining two rights gives the more restrictive one, ranking All, then ReadOnly, then
 * None, in whichever order the two come.
 */
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;
using Xunit;

namespace Lanlavik.Tests.WindowsData
{
    public class RightsTests
    {
        [Theory]
        [InlineData(RightType.All, RightType.All, RightType.All)]
        [InlineData(RightType.All, RightType.ReadOnly, RightType.ReadOnly)]
        [InlineData(RightType.ReadOnly, RightType.None, RightType.None)]
        [InlineData(RightType.None, RightType.All, RightType.None)]
        public void TheMoreRestrictiveRightWins(RightType first, RightType second, RightType expected)
        {
            // Each case is checked both ways round, so the result must not depend on argument
            // order.
            Assert.Equal(expected, RightTypeHelper.GetMoreRestritive(first, second));
            Assert.Equal(expected, RightTypeHelper.GetMoreRestritive(second, first));
        }
    }
}
