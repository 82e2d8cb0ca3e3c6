using Lanlavik.Porc.Core.Common.Repositories.Imports;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Repositories.Imports
{
    /// <summary>
    /// Les informations chargées pour les listes des types de saillie utilisées pour les requêtes en base de données.
    /// </summary>
    public class ImportRepositoryCoveringTypeLoaded : ImportRepository
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit les types de saillie utilisés.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ImportRepositoryCoveringType> CoveringTypes { get; set; }

        #endregion
    }
}
