using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    /// <summary>
    /// Paramètres de recherche d'élevage
    /// </summary>
    public class EntrySearchBreederParams
    {
        /// <summary>
        /// Élevages trouvés
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<EntrySearchBreeder> EntrySearchBreeders { get; set; }
    }
}
