using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Themes
{
  /// <summary>
  /// Whether a single theme or a set of themes stays loaded as resources.
  /// </summary>
  public enum ThemeMode
  {
    /// <summary>
    /// Un seul thème résident.
    /// </summary>
    Unique,

    /// <summary>
    /// Ensemble de thèmes résidents.
    /// </summary>
    Multiple,

    /// <summary>
    /// Thème Office 2003.
    /// </summary>
    Office2003,
    /// <summary>Classic look (model 2000 menus).</summary>
    Classic,
    /// <summary>The usual look (callers' name).</summary>
    Normal = Unique,
    /// <summary>Look easier on the eyes.</summary>
    Eyes = 4,
  }
}
