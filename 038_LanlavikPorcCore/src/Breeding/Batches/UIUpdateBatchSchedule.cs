using System;

namespace Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule
{
    /// <summary>
    /// Change of a batch schedule from a date: the new format and the values its fields start from.
    /// </summary>
    public class UIUpdateBatchSchedule
    {
        public DateTime? EventDate { get; set; }

        public BatchFormatField BatchFormat1 { get; set; }

        public BatchFormatSeparator BatchFormat2 { get; set; }

        public BatchFormatField BatchFormat3 { get; set; }

        public BatchFormatSeparator BatchFormat4 { get; set; }

        public BatchFormatField BatchFormat5 { get; set; }

        public byte? GroupNo { get; set; }

        public short? NumberOfCovering { get; set; }

        public short? NumberOfFarrowing { get; set; }

        public short? NumberOfWeaning { get; set; }

        public byte? Figure99 { get; set; }

        public short? Figure999 { get; set; }

        public string Letter { get; set; }
    }
}
