namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    using Lanlavik.Data;

    /// <summary>
    /// UI class containing Body condition criterion informations.
    /// </summary>
    public class UIBodyConditionEvolutionSummary
    {
        /// <summary>
        /// Gets or sets the list of keys of this entity.
        /// </summary>
        [Key]
        public BodyConditionKey BodyConditionKey { get; set; }

        /// <summary>
        /// Gets or sets the group id.
        /// </summary>
        public int Group { get; set; }

        /// <summary>
        /// Gets or sets the group name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the month 01 value.
        /// </summary>
        public decimal? BatchMonth01 { get; set; }

        /// <summary>
        /// Gets or sets the month 02 value
        /// </summary>
        public decimal? BatchMonth02 { get; set; }

        /// <summary>
        /// Gets or sets the month 03 value
        /// </summary>
        public decimal? BatchMonth03 { get; set; }

        /// <summary>
        /// Gets or sets the month 04 value
        /// </summary>
        public decimal? BatchMonth04 { get; set; }

        /// <summary>
        /// Gets or sets the month 05 value
        /// </summary>
        public decimal? BatchMonth05 { get; set; }

        /// <summary>
        /// Gets or sets the month 06 value
        /// </summary>
        public decimal? BatchMonth06 { get; set; }

        /// <summary>
        /// Gets or sets the month 07 value
        /// </summary>
        public decimal? BatchMonth07 { get; set; }

        /// <summary>
        /// Gets or sets the month 08 value
        /// </summary>
        public decimal? BatchMonth08 { get; set; }

        /// <summary>
        /// Gets or sets the month 09 value
        /// </summary>
        public decimal? BatchMonth09 { get; set; }

        /// <summary>
        /// Gets or sets the month 10 value
        /// </summary>
        public decimal? BatchMonth10 { get; set; }

        /// <summary>
        /// Gets or sets the month 11 value
        /// </summary>
        public decimal? BatchMonth11 { get; set; }

        /// <summary>
        /// Gets or sets the month 12 value
        /// </summary>
        public decimal? BatchMonth12 { get; set; }

        /// <summary>
        /// Gets or sets the average
        /// </summary>
        public decimal? Average { get; set; }
    }
}
