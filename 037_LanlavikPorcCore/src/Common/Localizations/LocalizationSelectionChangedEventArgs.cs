using System;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    /// <summary>
    /// Représente les informations associées à un évènement du changement d'état d'une localisation dans l'arbre
    /// </summary>
    public class LocalizationSelectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Identifiant de la localisation
        /// </summary>
        public Guid LocalizationId { get; set; }

        /// <summary>
        /// Indique si la localisation est sélectionnée
        /// </summary>
        public bool IsSelected { get; set; }
    }
}
