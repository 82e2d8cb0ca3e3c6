using Lanlavik.Resources;
using Lanlavik.Data;

namespace Lanlavik.Windows.Messaging
{
  /// <summary>
  /// Mode d'envoi
  /// </summary>
  public enum SendMode
  {
    /// <summary>
    /// Envoi via un compte Messaging.
    /// </summary>
    MessagingAccount,

    /// <summary>
    /// Envoi custom.
    /// </summary>
    Custom,

    /// <summary>
    /// Mail shown in a dialog before it is sent.
    /// </summary>
    ShowDialog
  }
}
