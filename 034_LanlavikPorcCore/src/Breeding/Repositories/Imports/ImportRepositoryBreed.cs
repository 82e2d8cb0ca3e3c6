using Lanlavik.Data;
using System;

namespace Lanlavik.Porc.Core.Breeding.Repositories.Imports
{
    /// <summary>
    /// Représente les listes des races utilisées pour les requêtes en base de données.
    /// </summary>
    public class ImportRepositoryBreed
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit la clé de la race.
        /// </summary>
        [Key()]
        public Guid Id { get; set; }

        /// <summary>
        /// Obtient ou définit le code de la race.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la ressource du libellé de la race.
        /// </summary>
        public string NameResourceId { get; set; }

        /// <summary>
        /// Obtient ou définit la date de fin d'utilisation de la race.
        /// </summary>
        public DateTime? EndOfUse { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la structure de sélection de l'élévage associé.
        /// </summary>
        public Guid? PigBreedingOrganizationId { get; set; }

        #endregion
    }
}
