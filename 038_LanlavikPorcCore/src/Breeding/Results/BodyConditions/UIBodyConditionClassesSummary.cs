namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    using Lanlavik.Data;

    /// <summary>
    /// UI class aggregating Body Condition criteria informations.
    /// </summary>
    public class UIBodyConditionClassesSummary
    {
        /// <summary>
        /// Gets or sets the list of keys of this entity.
        /// </summary>
        [Key]
        public BodyConditionKey BodyConditionKey { get; set; }

        /// <summary>
        /// Gets or sets the kind.
        /// </summary>
        public BodyConditionSummaryKind Kind { get; set; }

        /// <summary>
        /// Gets or sets the layout of a criterion row (criterion rows only).
        /// </summary>
        public BodyConditionCriterionTablePerformanceLayoutCode BodyConditionCriterionTablePerformanceLayoutCode { get; set; }

        /// <summary>
        /// Gets or sets the element name.
        /// </summary>
        public string Name { get; set; }

        // Number Class
        /// <summary>
        /// Gets or sets the Number of bodyCondition Class01.
        /// </summary>
        public decimal? NumberClass01 { get; set; }

        /// <summary>
        /// Gets or sets the rate of bodyCondition Class01.
        /// </summary>
        public decimal? RateClass01 { get; set; }

        /// <summary>
        /// Gets or sets the Number of bodyCondition Class02.
        /// </summary>
        public decimal? NumberClass02 { get; set; }

        /// <summary>
        /// Gets or sets the rate of bodyCondition Class02.
        /// </summary>
        public decimal? RateClass02 { get; set; }

        /// <summary>
        /// Gets or sets the Number of bodyCondition Class03.
        /// </summary>
        public decimal? NumberClass03 { get; set; }

        /// <summary>
        /// Gets or sets the rate of bodyCondition Class03.
        /// </summary>
        public decimal? RateClass03 { get; set; }

        /// <summary>
        /// Gets or sets the Number of bodyCondition Class04.
        /// </summary>
        public decimal? NumberClass04 { get; set; }

        /// <summary>
        /// Gets or sets the rate of bodyCondition Class04.
        /// </summary>
        public decimal? RateClass04 { get; set; }

        /// <summary>
        /// Gets or sets the Number of bodyCondition Class05.
        /// </summary>
        public decimal? NumberClass05 { get; set; }

        /// <summary>
        /// Gets or sets the rate of bodyCondition Class05.
        /// </summary>
        public decimal? RateClass05 { get; set; }

        /// <summary>
        /// Gets or sets the Number of bodyCondition Class06.
        /// </summary>
        public decimal? NumberClass06 { get; set; }

        /// <summary>
        /// Gets or sets the rate of bodyCondition Class06.
        /// </summary>
        public decimal? RateClass06 { get; set; }

        /// <summary>
        /// Gets or sets the Number of bodyCondition Class07.
        /// </summary>
        public decimal? NumberClass07 { get; set; }

        /// <summary>
        /// Gets or sets the rate of bodyCondition Class07.
        /// </summary>
        public decimal? RateClass07 { get; set; }

        /// <summary>
        /// Gets or sets the Number of bodyCondition Class08.
        /// </summary>
        public decimal? NumberClass08 { get; set; }

        /// <summary>
        /// Gets or sets the rate of bodyCondition Class08.
        /// </summary>
        public decimal? RateClass08 { get; set; }

        /// <summary>
        /// Gets or sets the Number of bodyCondition Class09.
        /// </summary>
        public decimal? NumberClass09 { get; set; }

        /// <summary>
        /// Gets or sets the rate of bodyCondition Class09.
        /// </summary>
        public decimal? RateClass09 { get; set; }

        /// <summary>
        /// Gets or sets the Number of bodyCondition Class10.
        /// </summary>
        public decimal? NumberClass10 { get; set; }

        /// <summary>
        /// Gets or sets the rate of bodyCondition Class10.
        /// </summary>
        public decimal? RateClass10 { get; set; }

        /// <summary>
        /// Gets or sets the Average of bodyCondition.
        /// </summary>
        public decimal? BodyConditionAverage { get; set; }
    }
}
