using System;

namespace Lanlavik.Data.Package
{
    /// <summary>
    /// Filtre de recherche des fichiers de sauvegarde.
    /// </summary>
    public class PackageFilter
    {
    }
}
