using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results
{
    /// <summary>
    /// Evènement d'avortement
    /// </summary>
    [DataContract]
    public class SowCareerResultBreedingAbortion: SowCareerResultBreedingEvent
    {
        /// <summary>
        /// Nombre de regorgés
        /// </summary>
        [DataMember]
        public int? Runt { get; set; }
    }
}
