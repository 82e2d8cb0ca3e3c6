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
        /// The length of the file in its best unit (B, KB, MB...), written with <paramref name="format"/> ({0} the
        /// value, {1} the unit).
        /// </summary>
        public static string GetFormattedLength(FileInfo file, string format)
        {
            return (string)Lanlavik.Data.UnitHumanizerHelper.OptimizeValues(file.Length, format, Lanlavik.Data.UnitHumanizer.SizeHumanizer, null);
        }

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

        /// <summary>
        /// Copies the stream (from its start when it can seek) into a new file of the temporary
        /// directory given, creating that directory under the system temp folder on first use.
        /// </summary>
        public static string CreateTempFileFromStream(ref string tempDirectory, Stream stream)
        {
            if (string.IsNullOrEmpty(tempDirectory) || !Directory.Exists(tempDirectory))
            {
                tempDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(tempDirectory);
            }
            string path = GetUniqueFileName(tempDirectory, Guid.NewGuid());
            if (stream.CanSeek)
                stream.Seek(0, SeekOrigin.Begin);
            using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                stream.CopyTo(file);
            }
            return path;
        }
    }
}
