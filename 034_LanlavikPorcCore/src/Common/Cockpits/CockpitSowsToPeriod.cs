using System;

namespace Lanlavik.Porc.Core.Common.Cockpits
{
    /// <summary>
    /// Cockpit Sows To period data structure.
    /// </summary>
    public class CockpitSowsToPeriod
    {
        /// <summary>
        /// Start date.
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Sows to cover number.
        /// </summary>
        public Int32 SowsToCoverNumber { get; set; }

        /// <summary>
        /// Sows to ultrasonography number.
        /// </summary>
        public Int32 SowsToUltrasonographyNumber { get; set; }

        /// <summary>
        /// Sows to farrow number.
        /// </summary>
        public Int32 SowsToFarrowNumber { get; set; }

        /// <summary>
        /// Sows to wean number.
        /// </summary>
        public Int32 SowsToWeanNumber { get; set; }
    }
}
