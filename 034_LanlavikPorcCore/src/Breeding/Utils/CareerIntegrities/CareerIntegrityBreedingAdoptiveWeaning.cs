using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities
{
    /// <summary>
    /// Evènement de sevrage adoptif du contrôle des intégrités de carrière
    /// </summary>
    [DataContract]
    public class CareerIntegrityBreedingAdoptiveWeaning : CareerIntegrityBreedingEvent, ICareerIntegrityBreedingAdoptiveWeaning
    {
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
        /// Nombre mort
        /// </summary>
        [DataMember]
        public int DeadNumber { get; set; }

        /// <summary>
        /// Nombre sevré
        /// </summary>
        [DataMember]
        public int WeanedByNumber { get; set; }

        /// <summary>
        /// Age moyen
        /// </summary>
        [DataMember]
        public int? WeanedAverageAge { get; set; }

        /// <summary>
        /// Poids total sevré
        /// </summary>
        [DataMember]
        public decimal? WeanedTotalWeight { get; set; }
    }
}
