using System;

namespace Lanlavik.Data.Package
{
    /// <summary>
    /// Fichier de sauvegarde (package) trouvé à un emplacement.
    /// </summary>
    public class PackageFileInfo
    {
    }
}
