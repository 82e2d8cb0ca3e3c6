namespace Lanlavik.Porc.Core.Health.Lists
{
    /// <summary>
    /// Paramétres de récupération des motifs sanitaires
    /// </summary>
    public class HealthReasonParams
    {
        public HealthReasonParams()
        {
            // OnlyVisible defaults to true, so hidden reasons are filtered out unless the caller
            // sets the flag to false explicitly.
            this.OnlyVisible = true;
        }

        /// <summary>
        /// Assesseurs OnlyVisible
        /// </summary>
        public bool OnlyVisible { get; set; }
    }
}
