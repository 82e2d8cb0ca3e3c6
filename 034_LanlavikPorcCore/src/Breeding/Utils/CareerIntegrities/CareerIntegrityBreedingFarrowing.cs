using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities
{
    /// <summary>
    /// Evènement de mise-bas du contrôle des intégrités de carrière
    /// </summary>
    [DataContract]
    public class CareerIntegrityBreedingFarrowing: CareerIntegrityBreedingEvent, ICareerIntegrityBreedingFarrowing
    {
        /// <summary>
        /// Nombre de nés vivants
        /// </summary>
        [DataMember]
        public int LivebornNumber { get; set; }

        /// <summary>
        /// Nombre de nés mort
        /// </summary>
        [DataMember]
        public int StillbornNumber { get; set; }

        /// <summary>
        /// Nombre de nés momifiés
        /// </summary>
        [DataMember]
        public int? MummifiedNumber { get; set; }

        /// <summary>
        /// Nombre adopté
        /// </summary>
        [DataMember]
        public int AdoptedNumber { get; set; }

        /// <summary>
        /// Nombre sorti
        /// </summary>
        [DataMember]
        public int RemovedNumber { get; set; }

        /// <summary>
        /// Nombre mort dans les 72h
        /// </summary>
        [DataMember]
        public int DeadNumber { get; set; }
    }
}
