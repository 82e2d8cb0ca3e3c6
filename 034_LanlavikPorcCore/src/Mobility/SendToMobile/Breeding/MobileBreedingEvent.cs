/*
 * One breeding event for an animal, keyed by Id and LivestockId. Beside the event's own date,
 * kind, nature, parity and number it carries a snapshot of that animal's previous events. The
 * snapshot gives the last event of any kind, the last covering, the last farrowing, the last
 * weaning and the last pregnancy end. It is a plain data object with no logic, so nothing here
 * keeps the snapshot consistent with the event.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobileBreedingEvent
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid Id { get; set; }
        public Guid LivestockId { get; set; }
        /// <summary>
        /// The current event's own fields are required apart from BatchId, BackfatThickness and the
        /// string fields, which may be null.
        /// </summary>
        public DateTime EventDate { get; set; }
        public string EventKind { get; set; }
        public string EventNature { get; set; }
        public int EventParity { get; set; }
        public int EventNumber { get; set; }
        public Guid? BatchId { get; set; }
        public decimal? BackfatThickness { get; set; }
        public string PhysiologicalStage { get; set; }
        /// <summary>
        /// The last-event group is all nullable, so every value in it is null for an animal with no
        /// earlier event.
        /// </summary>
        public string LastEventKind { get; set; }
        public string LastEventNature { get; set; }
        public DateTime? LastEventDate { get; set; }
        public int? LastEventParity { get; set; }
        public int? LastEventNumber { get; set; }
        public Guid? LastEventBatchId { get; set; }
        public string LastEventFreeBatch { get; set; }
        /// <summary>
        /// The last-covering group also carries the boar breed and boar count of that covering,
        /// matching BoarBreedId and BoarNumber on MobileBreedingCovering.
        /// </summary>
        public DateTime? LastCoveringDate { get; set; }
        public int? LastCoveringParity { get; set; }
        public int? LastCoveringNumber { get; set; }
        public Guid? LastCoveringBatchId { get; set; }
        public string LastCoveringFreeBatch { get; set; }
        public Guid? LastCoveringBoarBreedId { get; set; }
        public int? LastCoveringBoarNumber { get; set; }
        /// <summary>
        /// The farrowing, weaning and pregnancy-end groups are shorter and keep only a date, plus a
        /// parity or free batch where declared.
        /// </summary>
        public DateTime? LastFarrowingDate { get; set; }
        public int? LastFarrowingParity { get; set; }
        public string LastFarrowingFreeBatch { get; set; }
        public DateTime? LastWeaningDate { get; set; }
        public DateTime? LastPregnancyEndDate { get; set; }
        public int? LastPregnancyEndParity { get; set; }
        /// <summary>
        /// Both flags are bools and read false until set.
        /// </summary>
        public bool SynchronizedEvent { get; set; }
        public bool AllowedUpDate { get; set; }
        /// <summary>
        /// FreeBatch is a string held beside the Guid BatchId, so an event can name a batch by text
        /// with or without a linked MobileBatch.
        /// </summary>
        public string FreeBatch { get; set; }
        public Guid? BreederLocalizationId { get; set; }
        #endregion Properties
    }
}
