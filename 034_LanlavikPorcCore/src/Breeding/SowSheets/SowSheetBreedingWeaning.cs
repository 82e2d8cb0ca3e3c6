/*
 * Plain weaning event for a sow sheet, also exposed through the weaning career-integrity
 * interface. It records the weaned-by count, an optional weaned-of count, a total weight and an
 * operator. The constructor sets kind Weaning and event remarks tagged Weaning.
 */
using Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities;
using Lanlavik.Porc.Core.Common.Remarks;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    [DataContract]
    public class SowSheetBreedingWeaning : SowSheetBreedingEvent
      , ICareerIntegrityBreedingWeaning
    {
        /*===========================================================================*/
        #region propriétés ...

        [DataMember]
        public int WeanedByNumber { get; set; }

        [DataMember]
        public int? WeanedOfNumber { get; set; }

        [DataMember]
        public decimal? WeanedTotalWeight { get; set; }

        [DataMember]
        public Guid? OperatorThirdId { get; set; }

        #endregion

        /// <summary>
        /// Nature is left to the base; the adoptive weaning shares this kind and sets
        /// WeaningAdoptif explicitly.
        /// </summary>
        public SowSheetBreedingWeaning() : base()
        {
            Kind = BreedingEventKind.Weaning;
            RemarkValues = new RemarkValues {
                ConceptKind = RemarkConceptKind.Event,
                SubConceptKind = RemarkSubConceptKind.Weaning };
        }
    }
}
