using System;
using System.IO;
using System.Reflection;

namespace Lanlavik.IO
{
    /// <summary>
    /// Chemins utiles à l'application.
    /// </summary>
    public static class PathUtils
    {
        /// <summary>
        /// Répertoire contenant l'assembly courante.
        /// </summary>
        public static string GetCurrentAssemblyPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// Chemin physique absolu d'un chemin (relatif, ou URI "file:").
        /// </summary>
        public static string GetPhysicalPath(string path)
        {
            if (Uri.TryCreate(path, UriKind.Absolute, out Uri uri) && uri.IsFile)
            {
                path = uri.LocalPath;
            }
            return Path.GetFullPath(path);
        }
    }
}
