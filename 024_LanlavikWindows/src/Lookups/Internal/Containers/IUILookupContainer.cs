using System;
using System.Linq;
using Lanlavik.Windows.Lookups.Managers;
using Lanlavik.Windows.Lookups.Internal.Events;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Lookups.Internal.Containers
{
  /// <summary>
  /// Container combining a Lookup control, its manager and the control that displays the selection.
  /// </summary>
  public interface IUILookupContainer : ILookupManagerProvider
  {
    /// <summary>
    /// Le contrôle lookup utilisé par le container lookup.
    /// </summary>
    Lookup Lookup { get; }

    /// <summary>
    /// Ferme et valide le contrôle Lookup si le Lookup a le focus clavier.
    /// </summary>
    /// <returns>True si le contrôle Lookup a été fermé, false sinon.</returns>
    Boolean CloseAndCommitLookup();

    /// <summary>
    /// Le contrôle qui sert à afficher les images ou textes de la lookup sélectionnée.
    /// </summary>
    DisplayDataItemsControl DisplayDataItemsControl { get; }
  }
}
