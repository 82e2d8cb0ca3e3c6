using System;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Start of a batch schedule: the first date, the first group number and the format's first values.
    /// </summary>
    public class UIInitBatchSchedule
    {
        public DateTime? FirstDate { get; set; }

        public byte? GroupNo { get; set; }

        public short? NumberOfCovering { get; set; }

        public short? NumberOfFarrowing { get; set; }

        public short? NumberOfWeaning { get; set; }

        public byte? Figure99 { get; set; }

        public short? Figure999 { get; set; }

        public string Letter { get; set; }
    }
}
