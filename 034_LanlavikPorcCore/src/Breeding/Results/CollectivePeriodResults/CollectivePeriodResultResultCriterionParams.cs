namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    /// <summary>
    /// Parameters for a collective period result criterion.
    /// </summary>
    public class CollectivePeriodResultResultCriterionParams
    {
        /// <summary>
        /// Identifiant de la déclinaison du paramétrage
        /// </summary>
        public int? SpecificationId { get; set; }
    }
}
