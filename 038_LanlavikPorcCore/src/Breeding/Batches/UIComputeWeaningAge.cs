using System;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Weaning age of a batch computed from its last covering date and its weaning date.
    /// </summary>
    public class UIComputeWeaningAge
    {
        public Guid BatchId { get; set; }

        public DateTime? LastCoveringDate { get; set; }

        public DateTime? WeaningDate { get; set; }

        public byte? WeaningAge { get; set; }

        public bool? RegularBatch { get; set; }
    }
}
