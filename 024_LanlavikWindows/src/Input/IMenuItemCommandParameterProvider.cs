using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Input
{
  /// <summary>
  /// Décrit le contrat d'un contrôle qui supporte le fournisseur du paramètres de la commande.
  /// </summary>
  public interface IMenuItemCommandParameterProvider
  {
    /// <summary>
    /// Permet de fournir le contrôle à rendre pour la commande.
    /// </summary>
    /// <returns>Le contôle à rendre.</returns>
    UIElement ProvideCommandParameter();
  }
}
