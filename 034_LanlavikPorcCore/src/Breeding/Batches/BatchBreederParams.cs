using System;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Représente les paramètres pour la recherche de cochettes
    /// </summary>
    public class BatchBreederParams
    {
        /// <summary>
        /// Identifiant de la bande pour laquelle on veut avoir la liste des cochettes présentes
        /// </summary>
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Indique si l'on désire avoir une liste contenant uniquement les cochettes encore présentes
        /// ou l'historique complet de toutes les cochettes qui ont été en saillies dans cette bande, présentes et sorties.
        /// </summary>
        public bool OnlyPresence { get; set; }       
    }
}
