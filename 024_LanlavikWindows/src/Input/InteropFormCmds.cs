using System;
using Lanlavik.Diagnostics;

namespace Lanlavik.Windows.Input
{
  /// <summary>
  /// Commandes standards sur les fenêtres de dialogues.
  /// </summary>
  public static class InteropFormCmds
  {
    /// <summary>
    /// Affiche le contrôle en tant que fenêtre non modale.
    /// </summary>
    /// <remarks>La commande s'affranchi du type du contrôle sur lequel peut se trouver
    /// le gestionnaire de commande en cours d'utilisation comme Form, Grid, etc. nécessaire
    /// pour obtenir la fenêtre interopérable.</remarks>
    public const String Show = "Show";
    /// <summary>
    /// Affiche le contrôle en tant que fenêtre modale.
    /// </summary>
    /// <remarks>La commande s'affranchi du type du contrôle sur lequel peut se trouver
    /// le gestionnaire de commande en cours d'utilisation comme Form, Grid, etc. nécessaire
    /// pour obtenir la fenêtre interopérable.</remarks>
    public const String ShowDialog = "ShowDialog";
  }
}
