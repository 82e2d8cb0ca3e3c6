using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Lists;
using System;

namespace Lanlavik.Porc.Core.Breeding.Repositories.Imports
{
    /// <summary>
    /// Représente les listes des types de saillie utilisés pour les requêtes en base de données.
    /// </summary>
    public class ImportRepositoryCoveringType
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit la clé de la type de saillie.
        /// </summary>
        [Key()]
        public Guid Id { get; set; }

        /// <summary>
        /// Obtient ou définit le code du type de saillie.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la ressource du libellé du type de saillie.
        /// </summary>
        public string NameResourceId { get; set; }

        /// <summary>
        /// Obtient ou définit l'option sur l'origine de verrat du type de saillie.
        /// </summary>
        public CoveringTypeBoarOrigin BoarOrigin { get; set; }

        #endregion
    }
}
