namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    using Lanlavik.Data;
    using System;

    /// <summary>
    /// Représentation d'une remarques de type Liste de valeurs pour un dépôt
    /// </summary>
    public class ImportRepositoryRemarkListValue
    {
        /// <summary>
        /// Identifiant
        /// </summary>
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Identifiant de la remarque
        /// </summary>
        public Guid RemarkId { get; set; }

        /// <summary>
        /// Identifiant de la ressource de la valeur
        /// </summary>
        public string ValueResourceId { get; set; }

        /// <summary>
        /// Rang
        /// </summary>
        public int Sort { get; set; }
    }
}
