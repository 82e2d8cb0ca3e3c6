/*
 * Standard entry event for a sow sheet. It records the origin, weight, voucher and invoice
 * numbers, delivery date, purchase price and source. The constructor sets kind Entry, nature
 * EntryStandard and event remarks tagged Entry.
 */
namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
    using Lanlavik.Porc.Core.Common.Remarks;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class SowSheetBreedingEntry : SowSheetBreedingEvent
    {
        /*===========================================================================*/
        #region propriétés ...

        [DataMember]
        public Guid? OriginThirdId { get; set; }

        [DataMember]
        public decimal? Weight { get; set; }

        [DataMember]
        public string VoucherNumber { get; set; }

        [DataMember]
        public string InvoiceNumber { get; set; }

        [DataMember]
        public DateTime? DeliveryDate { get; set; } = null;

        [DataMember]
        public decimal? PurchasePrice { get; set; }

        /// <summary>
        /// Source of the entry.
        /// </summary>
        [DataMember]
        public BreedingEntrySource Source { get; set; }

        #endregion

        public SowSheetBreedingEntry()
            : base()
        {
            Kind = BreedingEventKind.Entry;
            // The transfer entry uses the same kind, Entry, so code that tells a purchase from a
            // transfer must look at this nature value.
            Nature = BreedingEventNature.EntryStandard;
            RemarkValues = new RemarkValues {
                ConceptKind = RemarkConceptKind.Event,
                SubConceptKind = RemarkSubConceptKind.Entry };
        }
    }
}
