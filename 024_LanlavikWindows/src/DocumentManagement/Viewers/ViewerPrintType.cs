using Lanlavik.Resources;
using Lanlavik.Data;

namespace Lanlavik.Windows.DocumentManagement.Viewers
{
  /// <summary>
  /// Représente le type d'impression.
  /// </summary>
  public enum ViewerPrintType
  {
    /// <summary>
    /// Via le Shell.
    /// </summary>
    Shell,
    /// <summary>
    /// Via le viewer.
    /// </summary>
    Viewer,
  }
}
