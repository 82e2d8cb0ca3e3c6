using Lanlavik.Porc.Core.Common;
using Lanlavik.Rights;
using Xunit;

namespace Lanlavik.Tests.WindowsPaml
{
    /// <summary>
    /// The right a user gets on a function that the application registers with the function manager: the
    /// more restrictive of the right the project grants and the right the tools side sets on the function.
    /// </summary>
    public class FunctionRightTests
    {
        [Theory]
        [InlineData(RightType.All, RightType.All, RightType.All)]
        [InlineData(RightType.ReadOnly, RightType.All, RightType.ReadOnly)]
        [InlineData(RightType.All, RightType.ReadOnly, RightType.ReadOnly)]
        [InlineData(RightType.ReadOnly, RightType.None, RightType.None)]
        [InlineData(RightType.None, RightType.All, RightType.None)]
        public void TheRightGivenIsTheMoreRestrictiveOfProjectAndTools(RightType project, RightType tools, RightType expected)
        {
            var function = new Function { Id = "PO.Sows", RightType = RightType.All };
            var poFunction = new POFunction(function);

            poFunction.RightType = project;
            function.RightType = tools;

            Assert.Equal(expected, function.RightType);
            Assert.Equal(expected, poFunction.RightType);
        }
    }
}
