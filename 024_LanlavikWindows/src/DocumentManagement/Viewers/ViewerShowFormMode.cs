using Lanlavik.Resources;
using Lanlavik.Data;

namespace Lanlavik.Windows.DocumentManagement.Viewers
{
  /// <summary>
  /// Représente la méthode d'affichage de la fenêtre du viewer.
  /// </summary>
  public enum ViewerShowFormMode
  {
    /// <summary>
    /// La fenêtre n'est pas affiché.
    /// </summary>
    None,
    /// <summary>
    /// La fenêtre est affiché en parent.
    /// </summary>
    Show,
    /// <summary>
    /// La fenêtre est affiché en modale.
    /// </summary>
    ShowDialog,
  }
}
