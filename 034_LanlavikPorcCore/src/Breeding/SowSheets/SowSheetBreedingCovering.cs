/*
 * Covering event for a sow sheet. It records the covering type, up to four boars, a boar breed, an
 * operator and the moment of day, all optional. The constructor sets kind Covering and event
 * remarks tagged Covering.
 */
namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Remarks;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class SowSheetBreedingCovering : SowSheetBreedingEvent
    {
        /*===========================================================================*/
        #region propriétés ...

        [DataMember]
        public Guid? CoveringTypeId { get; set; }

        /// <summary>
        /// Up to four boar slots, each nullable and filled independently; nothing here requires
        /// them to be filled in order.
        /// </summary>
        [DataMember]
        public Guid? BoarId1 { get; set; }

        [DataMember]
        public Guid? BoarId2 { get; set; }

        [DataMember]
        public Guid? BoarId3 { get; set; }

        [DataMember]
        public Guid? BoarId4 { get; set; }

        [DataMember]
        public Guid? OperatorThirdId { get; set; }

        [DataMember]
        public DayMoment? DayMoment { get; set; }

        [DataMember]
        public Guid? BoarBreedId { get; set; }

        #endregion

        /// <summary>
        /// Unlike most sibling events, Nature is not assigned here, so it keeps whatever value the
        /// base constructor gives it.
        /// </summary>
        public SowSheetBreedingCovering()
            : base()
        {
            Kind = BreedingEventKind.Covering;
            RemarkValues = new RemarkValues {
                ConceptKind = RemarkConceptKind.Event,
                SubConceptKind = RemarkSubConceptKind.Covering };
        }
    }
}
