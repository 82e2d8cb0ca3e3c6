/*
 * Standard output event for a sow sheet. It records the culling cause, pregnancy state, leaving
 * mode, sale reason and details, recipient and weight. The constructor sets kind Output, nature
 * OutputStandard and event remarks tagged Culling.
 */
namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;
    using Lanlavik.Porc.Core.Common.Remarks;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class SowSheetBreedingOutput : SowSheetBreedingEvent
    {
        /*===========================================================================*/
        #region propriétés ...

        [DataMember]
        public Guid? CullingCauseId { get; set; }

        [DataMember]
        public PregnancyState? PregnancyState { get; set; } = null;

        /// <summary>
        /// Not nullable, unlike the sale reason below, so every output carries a leaving mode and
        /// falls back to the enum default when none is set.
        /// </summary>
        [DataMember]
        public LeavingMode LeavingReason { get; set; }

        [DataMember]
        public SaleReason? SaleReason { get; set; }

        [DataMember]
        public string InvoiceNumber { get; set; }

        [DataMember]
        public Guid? RecipientThirdId { get; set; } = null;

        [DataMember]
        public string VoucherNumber { get; set; }

        [DataMember]
        public decimal? SalePrice { get; set; }

        [DataMember]
        public decimal? Weight { get; set; }

        #endregion

        public SowSheetBreedingOutput()
            : base()
        {
            Kind = BreedingEventKind.Output;
            // The transfer output shares kind Output, so this nature is what marks an ordinary
            // exit.
            Nature = BreedingEventNature.OutputStandard;
            RemarkValues = new RemarkValues {
                ConceptKind = RemarkConceptKind.Event,
                SubConceptKind = RemarkSubConceptKind.Culling };
        }
    }
}
