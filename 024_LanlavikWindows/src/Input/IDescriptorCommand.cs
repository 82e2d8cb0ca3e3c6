using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Lanlavik.Windows.Input.Primitives;
using Lanlavik.Diagnostics;
using Lanlavik.Windows.Controls;
using Lanlavik.Resources;
using System.Windows.Controls;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Controls.Primitives;

namespace Lanlavik.Windows.Input
{
  /// <summary>
  /// Adds a requery mode and a way to refresh the command's availability explicitly.
  /// </summary>
  internal interface IDescriptorCommand : ICommand
  {
    /// <summary>
    /// Permet de savoir si le mode de gestion de requery est de type <see cref="RequerySuggestedMode.Auto"/>.
    /// </summary>
    bool BasedOnRequerySuggested { get; }

    /// <summary>
    /// Permet de savoir si la commande peut forcer le rafraichissement de sa disponibilité.
    /// </summary>
    bool CanRefreshable { get; }

    /// <summary>
    /// Permet de forcer le rafraichissement de la disponibilité de la commande.
    /// </summary>
    void Refresh();
  }
}
