/*
 * Extends HealthTreatment with the fields a health projection works with: protocol id, real or
 * proposed status, breeder and breeding event links, piglet and weaning counts and dates, parity,
 * location, the previous breeding event's parity, kind, nature and date, and breeder status flags.
 * It is a WCF data contract, and all but two of its own properties are DataMember.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Health.Inputs;

namespace Lanlavik.Porc.Core.Health.Projections
{
    [DataContract]
    public class ProjectionHealthTreatment : HealthTreatment
    {
        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public Guid? HealthProtocolId { get; set; }

        [DataMember]
        public DateTime? SaveDate { get; set; }

        [DataMember]
        public bool IsReal { get; set; }

        [DataMember]
        public bool ProposedAgain { get; set; }

        [DataMember]
        public bool IsBreeder { get; set; }

        /// <summary>
        /// Nullable Guid, the same type as the non-null BreedingEventId on the farrowing, weaning
        /// and adoptive weaning projection records.
        /// </summary>
        [DataMember]
        public Guid? BreedingEventId { get; set; }

        [DataMember]
        public int? MaxPigletsNumber { get; set; }

        [DataMember]
        public int? EstimatedPigletsNumber { get; set; }

        [DataMember]
        public DateTime? PartialWeaningDate { get; set; }

        [DataMember]
        public int? PartialWeaningNumber { get; set; }

        [DataMember]
        public DateTime? WeaningDate { get; set; }

        [DataMember]
        public int? WeaningByNumber { get; set; }

        [DataMember]
        public DateTime? RealTreatmentdate { get; set; }

        /// <summary>
        /// No DataMember here or on TreatmentOnCoveringDateProjection, so DataContractSerializer
        /// leaves both out and a deserialized instance has them false.
        /// </summary>
        public bool TreatmentAtFixedDateProjection { get; set; }

        public bool TreatmentOnCoveringDateProjection { get; set; }

        [DataMember]
        public int? Parity { get; set; }

        [DataMember]
        public Guid? LocalizationId { get; set; }

        [DataMember]
        public int? PreviousEventParity { get; set; }

        [DataMember]
        public BreedingEventKind? PreviousEventKind { get; set; }

        [DataMember]
        public BreedingEventNature? PreviousEventNature { get; set; }

        [DataMember]
        public DateTime? PreviousEventDate { get; set; }

        [DataMember]
        public bool WaitingCovering { get; set; }

        [DataMember]
        public bool Pregnant { get; set; }

        [DataMember]
        public bool Suckler { get; set; }

        [DataMember]
        public bool HasCovering { get; set; }

        [DataMember]
        public bool GiltStatus { get; set; }

        [DataMember]
        public DateTime? FertilizingCoveringDate { get; set; }
    }
}
