using System;
using System.IO;

namespace Lanlavik.IO
{
    /// <summary>
    /// File name helpers.
    /// </summary>
    public static class FileUtils
    {
        /// <summary>
        /// A path in the directory named after the identifier, so two identifiers never give the same file.
        /// </summary>
        public static string GetUniqueFileName(string directory, Guid id)
        {
            return Path.Combine(directory, id.ToString("N"));
        }

        /// <summary>
        /// A path in the directory named after <paramref name="name"/> followed by a new identifier, so two calls never give
        /// the same file.
        /// </summary>
        public static string GetUniqueFileName(string directory, string name)
        {
            return Path.Combine(directory, name + Guid.NewGuid().ToString("N"));
        }
    }
}
