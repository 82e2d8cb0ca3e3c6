using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities
{
    /// <summary>
    /// Evènement de sevrage non adoptif du contrôle des intégrités de carrière
    /// </summary>
    [DataContract]
    public class CareerIntegrityBreedingWeaning: CareerIntegrityBreedingEvent, ICareerIntegrityBreedingWeaning
    {
        /// <summary>
        /// Nombre sevré
        /// </summary>
        [DataMember]
        public int WeanedByNumber { get; set; }

        /// <summary>
        /// Nombre sevré de
        /// </summary>
        [DataMember]
        public int? WeanedOfNumber { get; set; }

        /// <summary>
        /// Poids total sevré
        /// </summary>
        [DataMember]
        public decimal? WeanedTotalWeight { get; set; }
    }
}
