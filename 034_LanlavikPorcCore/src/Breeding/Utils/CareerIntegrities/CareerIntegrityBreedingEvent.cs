using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities
{
    /// <summary>
    /// Evènement de carrière du contrôle des intégrités de carrière
    /// </summary>
    [DataContract]
    public class CareerIntegrityBreedingEvent : ICareerIntegrityBreedingEvent
    {
        /// <summary>
        /// L'identifiant
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Identifiant de l'unité de production concernée par l'évènement
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Date de l'évènement
        /// </summary>
        [DataMember]
        public DateTime? EventDate { get; set; }

        /// <summary>
        /// Le type de l'évènement
        /// </summary>
        [DataMember]
        public BreedingEventKind Kind { get; set; }

        /// <summary>
        /// La nature de l'évènement
        /// </summary>
        [DataMember]
        public BreedingEventNature Nature { get; set; }

        /// <summary>
        /// La parité à l'évènement
        /// </summary>
        [DataMember]
        public int? Parity { get; set; }

        /// <summary>
        /// Le numéro de séquence pour le tri des évènements
        /// </summary>
        [DataMember]
        public int SequenceNumberForSorting { get; set; }
    }
}
