using System;

namespace Lanlavik.Porc.Core.Common.Modules
{
    /// <summary>
    /// Données d'application des filtres de module
    /// </summary>
    /// <typeparam name="TEntity">Type de l'entitée du filtre du module</typeparam>
    public class ApplyFiltersEventArgs<TEntity> : EventArgs
    {
        /// <summary>
        /// Récupère ou définit l'entitée du filtre du module .
        /// </summary>
        public TEntity FilterEntity { get; set; }
    }
}
