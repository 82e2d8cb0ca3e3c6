using System;

namespace Lanlavik.Data.Package
{
    /// <summary>
    /// Liste de fichiers de sauvegarde.
    /// </summary>
    public class PackageFileInfoCollection
    {
    }
}
