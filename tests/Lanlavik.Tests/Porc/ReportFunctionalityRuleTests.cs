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

        // The screens' preview and print commands find their functionality by the id they pass (First()): a career
        // sheet preview finds the individual sow card, a grid print its own screen's functionality.
        [Fact]
        public void ScreensFindTheFunctionalityTheyPrint()
        {
            var functionalities = ReportFunctionalityRule.ReportFunctionalities;

            Assert.Equal("xFormTitleIndividualSowCard", functionalities.First(item => item.Id == ReportFunctionalityId.SEF).Name);
            Assert.Equal("Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatmentForm.SlaveHeader",
                functionalities.First(item => item.Id == ReportFunctionalityId.HealthWorkSheetSlaveHeaderSheet).Title);
            Assert.Equal("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.FormTitle",
                functionalities.First(item => item.Id == ReportFunctionalityId.GeneTattooPRT).Title);
        }
    }
}
