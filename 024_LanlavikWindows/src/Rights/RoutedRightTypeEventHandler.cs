using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Rights;

namespace Lanlavik.Windows.Rights
{
  /// <summary>
  /// Gestionnaire d'événement possédant des données d'événement dérivées de la classe <see cref="RightTypeEventArgs"/>.
  /// </summary>
  /// <param name="sender">Référence à la source de l'événement.</param>
  /// <param name="e">Référence <see cref="RightTypeEventArgs"/>.</param>
  public delegate void RoutedRightTypeEventHandler(Object sender, RightTypeEventArgs e);
}
