using Lanlavik.Porc.Core.Common.Repositories.Imports;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Repositories.Imports
{
    /// <summary>
    /// Les informations chargées pour les listes des causes de sortie utilisées pour les requêtes en base de données.
    /// </summary>
    public class ImportRepositoryCullingCauseLoaded : ImportRepository
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit les causes de sortie utilisées.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ImportRepositoryCullingCause> CullingCauses { get; set; }

        /// <summary>
        /// Obtient ou définit les familles des causes de sortie utilisées.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ImportRepositoryCullingCauseFamily> CullingCauseFamilies { get; set; }

        #endregion
    }
}
