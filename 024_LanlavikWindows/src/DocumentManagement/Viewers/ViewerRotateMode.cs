using Lanlavik.Resources;
using Lanlavik.Data;

namespace Lanlavik.Windows.DocumentManagement.Viewers
{
  /// <summary>
  /// Indique le mode de rotation.
  /// </summary>
  public enum ViewerRotateMode
  {
    /// <summary>
    /// Gauche.
    /// </summary>
    Left,

    /// <summary>
    /// Droite.
    /// </summary>
    Right
  }
}
