using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// Parameters of the breed lookup: visible breeds only, the date of use, the breeds left out and the only breeds
    /// allowed (null: every breed).
    /// </summary>
    public class BreedParam
    {
        public bool OnlyVisible { get; set; }

        public DateTime? DateOfUse { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> ExcludeBreedIds { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> OnlyBreedIds { get; set; }
    }
}
