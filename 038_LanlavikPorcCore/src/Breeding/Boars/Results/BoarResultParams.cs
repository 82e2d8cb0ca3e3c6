using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Boars.Results
{
    /// <summary>
    /// Parameters of the boar lookup of the results: the production units whose boars are listed and the covering date
    /// that the boar's label is shown for.
    /// </summary>
    public class BoarResultParams
    {
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> ProductionUnitIds { get; set; }

        public DateTime? CoveringDate { get; set; }
    }
}
