using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Target of a batch change: the sows moved from the source batch and the batches they may go to.
    /// </summary>
    public class UIToolsBatchChangeTarget
    {
        public Guid ProductionUnitId { get; set; }

        public Guid BatchIdSource { get; set; }

        public Guid? BatchIdTarget { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<BatchSow> BatchSows { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Batch> BatchesIntersect { get; set; }
    }
}
