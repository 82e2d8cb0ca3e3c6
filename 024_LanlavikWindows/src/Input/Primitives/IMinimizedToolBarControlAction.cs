using System.Windows;

namespace Lanlavik.Windows.Input.Primitives
{
  /// <summary>
  /// Gives the control shown for the linked command when the ribbon is minimised.
  /// </summary>
  internal interface IMinimizedToolBarControlAction
  {
    /// <summary>
    /// Retrouve le contrôle à afficher pour la commande liée.
    /// </summary>
    /// <returns>Le contrôle.</returns>
    System.Windows.FrameworkElement GetMinimizedRibbonControl();
  }
}
