using Lanlavik.Data;
using Lanlavik.Resources;
using Lanlavik.Windows.IO;

namespace Lanlavik.Windows.DocumentManagement.Attachment
{
  /// <summary>
  /// Représente le mode choisi par l'utilisateur lors de l'ajout de fichier.
  /// </summary>
  public enum AttachmentMode
  {
    /// <summary>
    /// Rechercher un fichier.
    /// </summary>
    Browse,
    
    /// <summary>
    /// Copier un fichier.
    /// </summary>
    Copy,

    /// <summary>
    /// Déplacer un fichier.
    /// </summary>
    Move,

    /// <summary>
    /// Scanner un document.    
    /// </summary>
    Scan
  }
}
