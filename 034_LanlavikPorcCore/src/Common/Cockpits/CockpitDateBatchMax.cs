using System;

namespace Lanlavik.Porc.Core.Common.Cockpits
{
    /// <summary>
    /// Cockpit Date batch Max data structure.
    /// </summary>
    public class CockpitDateBatchMax
    {
        /// <summary>
        /// Batch Id.
        /// </summary>
        public Nullable<Guid> BatchId { get; set; }

        /// <summary>
        /// Event date max.
        /// </summary>
        public DateTime EventDateMax { get; set; }
    }
}
