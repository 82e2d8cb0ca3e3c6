using System;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Énumère les données de portées à charger
    /// </summary>
    [Flags]
    public enum BatchPart
    {
        /// <summary>
        /// Aucune donnée
        /// </summary>
        None = 0,

        /// <summary>
        /// Charge les portées
        /// </summary>
        Batches = 1,

        /// <summary>
        /// Charge les portées et leurs intervalles
        /// </summary>
        BatchesIntervals = 3,

        /// <summary>
        /// Charge les portées et les portées terminées
        /// </summary>
        EndedBatches = 5,

        /// <summary>
        /// Charge toutes les données
        /// </summary>
        All = 7,
        /// <summary>Bandes et leurs événements.</summary>
        Breedings = Batches,
    }
}
