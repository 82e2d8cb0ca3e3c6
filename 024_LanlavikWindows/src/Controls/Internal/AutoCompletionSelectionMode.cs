using System.Windows;

namespace Lanlavik.Windows.Controls.Internal
{
    /// <summary>
    /// SpecificFocus needs a position in AutoCompletionSelection; the other modes need none.
    /// </summary>
    public enum AutoCompletionSelectionMode
    {
        /// <summary>
        /// Indique qu'aucune sélection ne sera faite aprés la completion automatique
        /// </summary>
        None,
        /// <summary>
        /// Indique que le texte ajouté restera sélectionné
        /// </summary>
        AddedText,
        /// <summary>
        /// Indique que tout le texte sera sélectionné pour que le texte tapé par l'utilisateur soit écrasé s'il continue à taper
        /// </summary>
        AllText,
        /// <summary>
        /// Le focus du curseur texte est placé en fin de texte
        /// </summary>
        FocusAtEnd,
        /// <summary>
        /// Le focus du curseur texte sera placé à la position indiqué dans la propriété AutoCompletionSelection
        /// </summary>
        SpecificFocus
    }
}
