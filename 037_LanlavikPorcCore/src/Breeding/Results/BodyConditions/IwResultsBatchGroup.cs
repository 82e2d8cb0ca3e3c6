namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Groups of the rows of the body condition evolution summary (UIBodyConditionEvolutionSummary.Group).
    /// </summary>
    public static class IwResultsBatchGroup
    {
        /// <summary>
        /// The sows' rows.
        /// </summary>
        public const int Sow = 0;
    }
}
