/*
 * Groups a breeding event's id, production unit, kind and nature with an optional batch id and
 * optional covering, farrowing and weaning dates.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    public class BatchBreedingEventParams
    {
        public Guid Id { get; set; }
        public Guid ProductionUnitId { get; set; }
        public BreedingEventKind Kind { get; set; }
        public BreedingEventNature Nature { get; set; }
        public Guid? BatchId { get; set; }
        public DateTime? CoveringDate { get; set; }
        public DateTime? FarrowingDate { get; set; }
        public DateTime? WeaningDate { get; set; }
        /// <summary>
        /// Optional id of the batch the event belonged to before.
        /// </summary>
        public Guid? PreviousBatchId { get; set; }        
    }
}
