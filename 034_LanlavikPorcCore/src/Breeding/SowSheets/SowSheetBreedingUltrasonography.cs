/*
 * Ultrasonography event for a sow sheet. It records an optional operator and preloads event
 * remarks tagged Ultrason.
 */
namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    using Lanlavik.Porc.Core.Common.Remarks;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class SowSheetBreedingUltrasonography : SowSheetBreedingEvent
    {
        /*===========================================================================*/
        #region propriétés ...

        [DataMember]
        public Guid? OperatorThirdId { get; set; }

        #endregion

        /// <summary>
        /// Nature is not assigned here, so it keeps the base constructor's value.
        /// </summary>
        public SowSheetBreedingUltrasonography()
            : base()
        {
            Kind = BreedingEventKind.Ultrasonography;
            RemarkValues = new RemarkValues {
                ConceptKind = RemarkConceptKind.Event,
                SubConceptKind = RemarkSubConceptKind.Ultrason };
        }
    }
}
