using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// A criterion of the body condition analysis (kind and criterion) and where its results are laid out.
    /// </summary>
    public class BodyConditionCriterionTablePerformance
    {
        [Key()]
        public BodyConditionKey Key { get; set; }

        public BodyConditionCriterionTablePerformanceLayoutCode BodyConditionCriterionTablePerformanceLayoutCode { get; set; }
    }

    /// <summary>
    /// Where the results of a criterion are laid out: a row of the class summary, or the performance chart only.
    /// </summary>
    public enum BodyConditionCriterionTablePerformanceLayoutCode
    {
        Class = 0,
        Performance = 1,
    }
}
