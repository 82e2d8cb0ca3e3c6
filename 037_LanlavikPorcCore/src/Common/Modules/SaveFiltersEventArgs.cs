using System;

namespace Lanlavik.Porc.Core.Common.Modules
{
    /// <summary>
    /// Données d'enregistrement des filtres de module
    /// </summary>
    /// <typeparam name="TEntity">Type de l'entitée du filtre du module</typeparam>
    public class SaveFiltersEventArgs<TEntity> : EventArgs
    {
        /// <summary>
        /// Récupère ou définit l'entitée du filtre du module .
        /// </summary>
        /// <value>
        /// L'entitée du filtre.
        /// </value>
        public TEntity FilterEntity { get; set; }
    }
}
