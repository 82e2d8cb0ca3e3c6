using System.Collections.Generic;
using System.Collections;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Windows.Diagnostics.ProviderVisualizer
{
    /// <summary>
    /// Représente une méthode permettant de retourner les sous-éléments contenu dans une valeur donnée.
    /// </summary>
    /// <param name="value">Valeur dont on souhaite récupérer les enfants.</param>
    /// <returns>Collection des enfants.</returns>
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
    public delegate IEnumerable GetChildsDelegate(object value);
}
