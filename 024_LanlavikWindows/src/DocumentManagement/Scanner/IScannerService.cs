using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.Windows.DocumentManagement.Scanner
{
  /// <summary>
  /// Service de scan des documents
  /// </summary>
  public interface IScannerService
  {
    /// <summary>
    /// Vérifie si le service de scan est correctement configuré.
    /// </summary>
    /// <returns>Code de retour</returns>
    BusinessResult CheckConfiguration();

    /// <summary>
    /// Retourne une série de chemins correspondant aux images scannés.
    /// </summary>
    /// <returns>Résultat avec la liste des chemins des images</returns>    
    BusinessResult<System.Collections.Generic.IEnumerable<string>> Scan();
  }
}
