using Lanlavik.Data;
using System;

namespace Lanlavik.Porc.Core.Breeding.Repositories.Imports
{
    /// <summary>
    /// Représente les listes des familles de causes de sortie utilisées pour les requêtes en base de données.
    /// </summary>
    public class ImportRepositoryCullingCauseFamily
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit la clé de la famille de cause de sortie.
        /// </summary>
        [Key()]
        public Guid Id { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la ressource du libellé de la famille de cause de sortie.
        /// </summary>
        public string NameResourceId { get; set; }

        #endregion
    }
}
