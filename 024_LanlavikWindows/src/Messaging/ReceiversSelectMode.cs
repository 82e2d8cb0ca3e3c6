using Lanlavik.Resources;
using Lanlavik.Data;

namespace Lanlavik.Windows.Messaging
{
  /// <summary>
  /// Mode de sélection des destinataires
  /// </summary>
  public enum ReceiversSelectMode
  {
    /// <summary>
    /// Standard : pas de sélection des destinataires
    /// </summary>
    Standard,

    /// <summary>
    /// Sélection à partir des types de destinataires de la tâche
    /// </summary>
    Calculated
  }
}
