using Lanlavik.Data;
using System;

namespace Lanlavik.Porc.Core.Breeding.Repositories.Imports
{
    /// <summary>
    /// Représente les listes des causes de sortie utilisées pour les requêtes en base de données.
    /// </summary>
    public class ImportRepositoryCullingCause
    {
        #region Propeties

        /// <summary>
        /// Obtient ou définit la clé de la cause de sortie.
        /// </summary>
        [Key()]
        public Guid Id { get; set; }

        /// <summary>
        /// Obtient ou définit le code de la cause de sortie.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la ressource du libellé de la cause de sortie.
        /// </summary>
        public string NameResourceId { get; set; }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si la cause de sortie est utilisée pour les truies.
        /// </summary>
        public bool IsUsedForSow { get; set; }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si la cause de sortie est utilisée pour les verrats.
        /// </summary>
        public bool IsUsedForBoar { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la famille de la cause de sortie.
        /// </summary>
        public Guid? FamilyId { get; set; }

        /// <summary>
        /// Obtient ou définit le mode de représentation de la cause de sortie.
        /// </summary>
        public LeavingMode Mode { get; set; }

        #endregion
    }
}
