using Lanlavik.Data;
using System;

namespace Lanlavik.Porc.Core.Breeding.Repositories.Imports
{
    /// <summary>
    /// Représente les structures de sélection pour les requêtes en base de données.
    /// </summary>
    public class ImportRepositoryPigBreedingOrganization
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit la clé de la structure de sélection.
        /// </summary>
        [Key()]
        public Guid Id { get; set; }

        /// <summary>
        /// Obtient ou définit la code de la structure de sélection.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Obtient ou définit le nom de la structure de sélection.
        /// </summary>
        public string Name { get; set; }

        #endregion
    }
}
