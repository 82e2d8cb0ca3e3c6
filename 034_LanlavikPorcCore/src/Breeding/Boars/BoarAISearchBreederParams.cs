using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// The list may be null when unset, since no constructor initializes it.
    /// </summary>
    public class BoarAISearchBreederParams
    {
        /// <summary>
        /// Get or set List of breeders Search
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<BoarSearch> SearchBreeders { get; set; }
    }
}
