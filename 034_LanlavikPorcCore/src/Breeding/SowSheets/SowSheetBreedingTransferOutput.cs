/*
 * Transfer output event: same kind as a standard output, told apart by nature OutputTransfer. It
 * records the destination unit, register and ear-tag numbers, weight and two confirmation flags.
 */
namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class SowSheetBreedingTransferOutput : SowSheetBreedingEvent
    {
        /// <summary>
        /// Not nullable, so an unset destination reads as Guid.Empty rather than null.
        /// </summary>
        [DataMember]
        public Guid DestinationProductionUnitId { get; set; }

        [DataMember]
        public string RegisterNo { get; set; }

        [DataMember]
        public string EarTagNo { get; set; }

        [DataMember]
        public decimal? Weight { get; set; }

        [DataMember]
        public bool HasConfirmRegisterNoUpdate { get; set; }

        [DataMember]
        public bool HasConfirmEarTagNoUpdate { get; set; }

        public SowSheetBreedingTransferOutput()
            : base()
        {
            Kind = BreedingEventKind.Output;
            Nature = BreedingEventNature.OutputTransfer;
        }
    }
}
