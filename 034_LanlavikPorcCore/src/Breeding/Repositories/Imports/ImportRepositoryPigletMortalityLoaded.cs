using Lanlavik.Porc.Core.Common.Repositories.Imports;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Repositories.Imports
{
    /// <summary>
    /// Les informations chargées pour les listes des causes de mortalité des porcelets utilisées pour les requêtes en base de données.
    /// </summary>
    public class ImportRepositoryPigletMortalityLoaded : ImportRepository
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit les causes de mortalité utilisées.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ImportRepositoryPigletMortality> PigletMortalities { get; set; }

        #endregion
    }
}
