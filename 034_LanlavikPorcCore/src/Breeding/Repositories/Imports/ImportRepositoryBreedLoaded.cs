using Lanlavik.Porc.Core.Common.Repositories.Imports;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Repositories.Imports
{
    /// <summary>
    /// Les informations chargées pour les listes des races utilisées pour les requêtes en base de données.
    /// </summary>
    public class ImportRepositoryBreedLoaded : ImportRepository
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit les races utilisées.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ImportRepositoryBreed> Breeds { get; set; }

        /// <summary>
        /// Obtient ou définit les races croisées utilisées.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ImportRepositoryCrossBreed> CrossBreeds { get; set; }

        /// <summary>
        /// Obtient ou définit les structures de sélection utilisées.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ImportRepositoryPigBreedingOrganization> PigBreedingOrganizations { get; set; }

        #endregion
    }
}
