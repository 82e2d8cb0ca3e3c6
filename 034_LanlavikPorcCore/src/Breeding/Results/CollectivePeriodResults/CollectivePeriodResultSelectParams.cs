/*
 * Wraps the list of selectable periods; the constructor creates the list empty, so a new instance
 * has a list ready to add to.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    public class CollectivePeriodResultSelectParams
    {
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<CollectivePeriodResultSelect> Periods { get; set; }

        public CollectivePeriodResultSelectParams()
        {
            this.Periods = new List<CollectivePeriodResultSelect>();
        }
    }
}
