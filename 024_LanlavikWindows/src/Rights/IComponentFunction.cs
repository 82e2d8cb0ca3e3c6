using System.Windows;
using System.Windows.Controls;
using Lanlavik.Rights;

namespace Lanlavik.Windows.Rights
{
  /// <summary>
  /// Interface commune aux composants soumis au protocole droits.
  /// </summary>
  public interface IComponentFunction
  {
    /// <summary>
    /// Indique que les éléments qui n'ont pas de notion de droit doivent
    /// se mettre dans l'état par defaut.
    /// </summary>
    void SetDefaultState();

    /// <summary>
    /// Met à jour la visibilité et habilitation.
    /// </summary>
    void UpdatedVisualRights(RightType rightType);

    /// <summary>
    /// Gets or sets the visibility.
    /// </summary>
    /// <value>The visibility.</value>
    Visibility Visibility { get; set; }
  }
}
