using Lanlavik.Resources;
using Lanlavik.Data;

namespace Lanlavik.Windows.Input.Primitives
{
  /// <summary>
  /// Taille des icones du ToolBarControl.
  /// </summary>
  public enum ToolBarControlIconSize
  {
    /// <summary>
    /// Icones de taille normale.
    /// </summary>
    Small,

    /// <summary>
    /// Icones de taille large.
    /// </summary>
    Large,

    /// <summary>Callers' names.</summary>
    Default = Small,
    SmallIcon = Small,
    Medium = Small,
    LargeIcon = Large,
    Bigger = Large,
    RibbonLike = Large,
  }
}
