/*
 * Describes one breeder parity's date span, its reference event's date and kind, the batch it maps
 * to and the breeding events it covers.
 */
using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    public class SequenceReallocate
    {
        public Guid BreederId { get; set; }
        public int Parity { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime ReferenceEventDate { get; set; }
        public BreedingEventKind ReferenceEventKind{ get; set; }

        public BatchAllocate Batch{ get; set; }
        public List<BreedingEvent> Events{ get; set; }

        /// <summary>
        /// EndDate starts at DateTime.MaxValue, leaving the span open-ended until set, and Events
        /// starts empty; Batch stays null.
        /// </summary>
        public SequenceReallocate()
            : base()
        {
            EndDate = DateTime.MaxValue;
            Events = new List<BreedingEvent>();
        }

    }
}
