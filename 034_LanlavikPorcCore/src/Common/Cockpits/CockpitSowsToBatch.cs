using Lanlavik.Porc.Core.Breeding;
using System;

namespace Lanlavik.Porc.Core.Common.Cockpits
{
    /// <summary>
    /// Cockpit Sows To Batch.
    /// </summary>
    public class CockpitSowsToBatch
    {
        /// <summary>
        /// Batch Id.
        /// </summary>
        public Guid BatchId { get; set; }

        /// <summary>
        /// Event Kind.
        /// </summary>
        public BreedingEventKind EventKind { get; set; }

        /// <summary>
        /// Start date.
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Sows number To.
        /// </summary>
        public Int32 SowsToNumber { get; set; }
    }
}
