using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health
{
    /// <summary>
    /// Intervalles de médication
    /// </summary>
    /// <seealso cref="Lanlavik.Porc.Core.Health.MedicationIntervalLookup"/>	
    public class MedicationIntervalLookupEntity
    {
        /// <summary>
        /// Durée en heure
        /// </summary>
        [Key]
        public int? Value { get; set; }
    }
}
