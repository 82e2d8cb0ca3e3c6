using Lanlavik.Data;
using System;

namespace Lanlavik.Porc.Core.Breeding.Repositories.Imports
{
    /// <summary>
    /// Représente les listes des causes de mortalité des porcelets utilisées pour les requêtes en base de données.
    /// </summary>
    public class ImportRepositoryPigletMortality
    {
        #region Propeties

        /// <summary>
        /// Obtient ou définit la clé de la cause de mortalité.
        /// </summary>
        [Key()]
        public Guid Id { get; set; }

        /// <summary>
        /// Obtient ou définit le code de la cause de mortalité.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la ressource du libellé de la cause de mortalité.
        /// </summary>
        public string NameResourceId { get; set; }

        #endregion
    }
}
