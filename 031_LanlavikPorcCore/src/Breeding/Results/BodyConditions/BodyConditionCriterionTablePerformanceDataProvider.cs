namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The criteria of the body condition analysis, as the class summary lays them out.
    /// </summary>
    public class BodyConditionCriterionTablePerformanceDataProvider
    {
        /// <summary>
        /// Gets the provider.
        /// </summary>
        public static BodyConditionCriterionTablePerformanceDataProvider Instance { get; } = new BodyConditionCriterionTablePerformanceDataProvider();

        /// <summary>
        /// Gets the criteria that the analysis computes (each kind with each performance criterion), each one a row
        /// of the class summary.
        /// </summary>
        public List<BodyConditionCriterionTablePerformance> LoadBodyConditionCriterionTablePerformances()
        {
            return BodyConditionRule.GetListPerformanceKey()
                .Select(item => new BodyConditionCriterionTablePerformance { Key = item.Key, BodyConditionCriterionTablePerformanceLayoutCode = BodyConditionCriterionTablePerformanceLayoutCode.Class })
                .ToList();
        }
    }
}
