/*
 * Links one breeder and parity to a batch id from a given start date.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    public class ReallocateBatchSequence
    {
        public Guid BreederId { get; set; }
        public Guid BatchId { get; set; }
        public DateTime StartDate { get; set; }
        public int Parity { get; set; }
    }
}
