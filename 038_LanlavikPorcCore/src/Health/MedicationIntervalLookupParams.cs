namespace Lanlavik.Porc.Core.Health
{
    /// <summary>
    /// Paramètres de recherches des intervalles de médication (utilisés en lookup)
    /// </summary>
    /// <seealso cref="Lanlavik.Porc.Core.Health.MedicationIntervalLookup"/>	
    public class MedicationIntervalLookupParams
    {
        /// <summary>
        /// Durée de postmédication, en jours (peut être nulle)
        /// </summary>
        public int? Duration { get; set; }
    }
}
