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
    }
}
