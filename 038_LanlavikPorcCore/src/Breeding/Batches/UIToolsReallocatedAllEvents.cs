using System;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Reallocation of every event of a production unit to its batches.
    /// </summary>
    public class UIToolsReallocatedAllEvents
    {
        public Guid? ProductionUnitId { get; set; }
    }
}
