using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Batch change tool: the source batch of a production unit and its sows.
    /// </summary>
    public class UIToolsBatchChange
    {
        public Guid? ProductionUnitId { get; set; }

        public Guid? BatchIdSource { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<BatchSow> BatchSows { get; set; }
    }
}
