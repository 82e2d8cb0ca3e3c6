using Lanlavik.Resources;
using Lanlavik.Data;

namespace Lanlavik.Windows.DocumentManagement.Viewers
{
  /// <summary>
  /// Représente l'étendue de l'impression.
  /// </summary>
  public enum ViewerPrintMode
  {
    /// <summary>
    /// Toutes les pages.
    /// </summary>
    AllPages,
    /// <summary>
    /// La page courante.
    /// </summary>
    CurrentPage,
  }
}
