using System;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
    /// <summary>
    /// Objet permettant de récupérer les informations d'un point du graphe des statuts vendus
    /// </summary>
    public class UILogTattooingSoldGraph
    {
        /// <summary>
        /// Identifiant du point
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Identifiant du destinataire
        /// </summary>
        public Guid RecipientThirdId { get; set; }

        /// <summary>
        /// Nom du destinataire
        /// </summary>
        public string RecipientThirdName { get; set; }

        /// <summary>
        /// Numéro du destinataire
        /// </summary>
        public string RecipientThirdNumber { get; set; }

        /// <summary>
        /// Nombre vendus
        /// </summary>
        public int? Serie1 { get; set; }

        /// <summary>
        /// Tooltip série 1
        /// </summary>
        public string Serie1ToolTip { get; set; }
    }
}
