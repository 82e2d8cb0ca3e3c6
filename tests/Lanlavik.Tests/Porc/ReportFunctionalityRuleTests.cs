using System.Linq;
using Lanlavik.Porc.Core.Common.Reports;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class ReportFunctionalityRuleTests
    {
        // The report settings screens list their themes by id: the catalogue holds each theme once and every screen's
        // themes are in it (the screens' form ids and theme ids are the rule's own names of the report enums).
        [Fact]
        public void EveryScreenFindsItsThemes()
        {
            var themes = ReportFunctionalityRule.ReportFunctionalThemes;

            Assert.Equal(themes.Count, themes.Select(item => item.Id).Distinct().Count());
            Assert.All(ReportFunctionalityRule.ReportFunctionalities.SelectMany(item => item.FunctionalThemeIds),
                id => Assert.Contains(themes, item => item.Id == id));
            Assert.Contains(ReportFunctionalityRule.ReportFunctionalities, item => item.Id == ReportFunctionalityId.BodyConditionSummary
                && item.FunctionalThemeIds.Contains(ReportFunctionalThemeId.BodyConditionClassesSummary));
        }
    }
}
