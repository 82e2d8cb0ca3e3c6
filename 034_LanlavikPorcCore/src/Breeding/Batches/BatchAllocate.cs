/*
 * Holds one batch's id, group number and event date, with minimum and maximum weaning, farrowing
 * and covering dates; unlike the nullable windows on Batch, every bound here is a required
 * DateTime.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    public class BatchAllocate
    {
        public Guid Id { get; set; }
        public int GroupNo { get; set; }
        public DateTime EventDate { get; set; }
        
        // sevrage
        public DateTime MinWeaningDate { get; set; }
        public DateTime MaxWeaningDate { get; set; }
        // mise bas
        public DateTime MinFarrowingDate { get; set; }
        public DateTime MaxFarrowingDate { get; set; }
        // saillie
        public DateTime MinCoveringDate { get; set; }
        public DateTime MaxCoveringDate { get; set; }
    }
}
