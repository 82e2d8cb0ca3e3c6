using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Windows.Host
{
  /// <summary>
  /// Puisque DialogHostButton sert aussi à l'utilisateur il faut que tout soit lisible sans avoir à rentrer dans le code...
  /// Ainsi, DialogHostButton qui désigne un double état (points d'états) peut prendre les valeurs de DialogHostFlags en plus
  /// de ces valeurs propres.
  /// </summary>
  /// <remarks>Ne pas changer la syntaxe, ça confond FXCop.</remarks>
  [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags")]
  [Flags]
  public enum DialogHostFlags
  {
    /// <summary>
    /// Aucun bouton n'appuyé.
    /// </summary>
    None = 0,
    /// <summary>
    /// Yes a été appuyé.
    /// </summary>
    Yes = 1 << 0,
    /// <summary>
    /// No a été appuyé.
    /// </summary>
    No = 1 << 1,
    /// <summary>
    /// OK a été appuyé.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "OK")]
    OK = 1 << 2,
    /// <summary>
    /// Cancel a été appuyé.
    /// </summary>
    Cancel = 1 << 3,
    /// <summary>
    /// Apply a été appuyé.
    /// </summary>
    Apply = 1 << 4,
    /// <summary>
    /// Custom-1 a été appuyé.
    /// </summary>
    Custom1 = 1 << 5,
    /// <summary>
    /// Custom-2 a été appuyé.
    /// </summary>
    Custom2 = 1 << 6,
    /// <summary>
    /// Custom-3 a été appuyé.
    /// </summary>
    Custom3 = 1 << 7
  }

}
