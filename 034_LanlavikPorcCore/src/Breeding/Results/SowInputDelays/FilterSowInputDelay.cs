namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays
{
    using System;

    /// <summary>
    /// Filtre de résultat de l'analyse du délai d'entrée / sortie des truies.
    /// </summary>
    public class FilterSowInputDelay
    {
        /// <summary>
        /// Site de production
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Type d'entrée / sortie : truies nées sur l'élevage ou introduites
        /// </summary>
        public InputDelayKind Kind { get; set; }

        /// <summary>
        /// Date du jour
        /// </summary>
        public DateTime Today { get; set; }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="FilterSowInputDelay"/>.
        /// </summary>
        public FilterSowInputDelay()
        {
            // Captured once when the filter is built, as the local date with the time at midnight.
            // A filter created just before midnight and used after it still carries the earlier
            // day, so set Today explicitly when the reference day matters.
            Today = DateTime.Today;
        }
    }
}
