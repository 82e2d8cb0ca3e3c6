namespace Lanlavik.Porc.Core.Health.Lists
{
    /// <summary>
    /// Parametres
    /// </summary>
    public class HealthProtocolEventKindParams
    {
        /// <summary>
        /// Assesseurs Population
        /// </summary>
        public HealthProtocolPopulation Population { get; set; }
    }
}
