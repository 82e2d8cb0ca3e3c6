/*
 * Transfer entry event: same kind as a standard entry, told apart by nature EntryTransfer. Its
 * constructor assigns no remark values. It records the origin production unit and a weight.
 */
namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class SowSheetBreedingTransferEntry : SowSheetBreedingEvent
    {
        [DataMember]
        public Guid OriginProductionUnitId { get; set; } = Guid.Empty;

        [DataMember]
        public decimal? Weight { get; set; }

        public SowSheetBreedingTransferEntry()
            : base()
        {
            Kind = BreedingEventKind.Entry;
            Nature = BreedingEventNature.EntryTransfer;
        }
    }
}
